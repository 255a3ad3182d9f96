using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using InsERT;
using Subiekt_excel_import;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The wizard as Program.Main builds it, on its own UI thread, over a new stand-in database in
    /// a fresh folder. The window is not shown: Wizard_Load's demo notice would wait for a click,
    /// so the combos are set as Wizard_Load sets them.
    /// </summary>
    sealed class Kreator
    {
        public readonly string Katalog = Path.Combine(Path.GetTempPath(), "kreator-" + Guid.NewGuid().ToString("N"));
        public readonly Wizard Okno;

        private Kreator(string[] sqlPrzedStartem)
        {
            Directory.CreateDirectory(Katalog);
            Environment.CurrentDirectory = Katalog;
            if (sqlPrzedStartem.Length > 0)
            {
                Subiekt baza = (Subiekt)new GT().Uruchom(0, 2);
                foreach (string sql in sqlPrzedStartem)
                {
                    object ile, parametry = Type.Missing;
                    new ADODB.Command { ActiveConnection = baza.Baza.Polaczenie, CommandText = sql }.Execute(out ile, ref parametry, 0);
                }
                baza.Zakoncz();
            }
            Okno = new Wizard(!UstawieniaGlobalne.CzyWaznaLicencja("demo"), "demo");
            Pole<ComboBox>("comboRodzaj").SelectedIndex = 0;
            Pole<ComboBox>("rozpoznajCombo").SelectedIndex = 0;
            Pole<ComboBox>("comboBoxTimerRodzajOperacji").SelectedIndex = 0;
        }

        // Mono's Windows Forms keeps its message queue with the first UI thread, so every test
        // runs on this one STA thread.
        private static readonly BlockingCollection<Action> kolejka = new BlockingCollection<Action>();

        static Kreator()
        {
            Thread watek = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action zadanie in kolejka.GetConsumingEnumerable())
                {
                    zadanie();
                }
            });
            watek.IsBackground = true;
            watek.SetApartmentState(ApartmentState.STA);
            watek.Start();
        }

        /// <summary>
        /// Runs the test body on the UI thread, as the program's own code runs.
        /// </summary>
        public static void Uruchom(Action<Kreator> test, params string[] sqlPrzedStartem)
        {
            ExceptionDispatchInfo blad = null;
            using (ManualResetEventSlim koniec = new ManualResetEventSlim())
            {
                kolejka.Add(() =>
                {
                    try
                    {
                        Kreator k = new Kreator(sqlPrzedStartem);
                        try
                        {
                            test(k);
                        }
                        finally
                        {
                            k.Wywolaj("Wizard_FormClosing", null, null);
                            k.Okno.Dispose();
                        }
                    }
                    catch (Exception e)
                    {
                        blad = ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e);
                    }
                    koniec.Set();
                });
                koniec.Wait();
            }
            if (blad != null)
            {
                blad.Throw();
            }
        }

        public T Pole<T>(string nazwa)
        {
            return (T)typeof(Wizard).GetField(nazwa, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Okno);
        }

        public void UstawPole(string nazwa, object wartosc)
        {
            typeof(Wizard).GetField(nazwa, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(Okno, wartosc);
        }

        public object Wywolaj(string metoda, params object[] argumenty)
        {
            return typeof(Wizard).GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Okno, argumenty);
        }

        public void Zaznacz(string poleWyboru, bool zaznaczone = true)
        {
            Pole<CheckBox>(poleWyboru).Checked = zaznaczone;
        }

        /// <summary>
        /// Writes the file, loads it as the Wczytaj button does when the timer calls it (no
        /// dialogs), and maps its columns in order; a null mapping keeps "(nie importuj)".
        /// </summary>
        public void Wczytaj(string plik, string tresc, params string[] mapowanie)
        {
            if (tresc != null)
            {
                File.WriteAllText(Path.Combine(Katalog, plik), tresc);
            }
            Pole<TextBox>("textBoxSciezkaPliku").Text = Path.Combine(Katalog, plik);
            Wywolaj("wczytajbt_Click", null, null);
            Mapuj(mapowanie);
        }

        public void Mapuj(params string[] mapowanie)
        {
            for (int i = 0; i < mapowanie.Length; i++)
            {
                if (mapowanie[i] != null)
                {
                    Okno.dataGridView1.Rows[i].Cells[1].Value = mapowanie[i];
                }
            }
        }

        /// <summary>
        /// Clicks an operation's button as the timer does (sender null), then pumps the message
        /// queue until its worker has finished and reported every row.
        /// </summary>
        public void Wykonaj(string przycisk)
        {
            Wywolaj(przycisk, null, null);
            Czekaj();
        }

        public void Czekaj()
        {
            BackgroundWorker[] workery = { Okno.updateWorker, Okno.updImpWorker, Okno.importWorker };
            DateTime koniec = DateTime.Now.AddSeconds(60);
            while (workery.Any(w => w.IsBusy))
            {
                Assert.True(DateTime.Now < koniec, "operacja nie skończyła się w minutę");
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The report window's lines: symbol, name, result, message.
        /// </summary>
        public List<string[]> Raport()
        {
            ListView lista = (ListView)typeof(CheckListForm).GetField("listaRaportu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Okno.checkFrom);
            return lista.Items.Cast<ListViewItem>().Select(p => p.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
        }

        public TowaryManager Towary
        {
            get { return Pole<Subiekt>("sub").TowaryManager; }
        }
    }
}
