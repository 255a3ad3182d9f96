/*
 * Tests that drive the import window through the helper handed to Kreator.Uruchom, which reads its
 * controls and private fields with Pole, sets fields with UstawPole and calls private handlers by
 * name with Wywolaj. Each test puts a file into k.Katalog, loads it with Wczytaj and checks the
 * mapping grid. Column 0 of the grid holds the source column names and column 1 holds the chosen
 * target. The stop test holds the first row's photo download on a local TCP listener, so that the
 * stop button is pressed while a run is still going.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The window's own jobs: loading a file into the mapping grid, the schema, the timer, stopping a run.
    /// </summary>
    public class OknoTests
    {
        /// <summary>
        /// Returns column 0 of every grid row, one row per source column; a cell whose Value is
        /// null would throw on ToString.
        /// </summary>
        private static string[] Kolumny(Kreator k)
        {
            return k.Okno.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
        }

        /// <summary>
        /// Returns column 1, the target chosen per source column, where "(nie importuj)" marks a
        /// column left unmapped.
        /// </summary>
        private static string[] Mapowanie(Kreator k)
        {
            return k.Okno.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray();
        }

        [Fact]
        public void WczytanieCsv_DajeWierszSchematuNaKazdaKolumne()
        {
            Kreator.Uruchom(k =>
            {
                // Given no mapping arguments, every column stays unmapped; the second data field
                // has a semicolon inside quotes.
                k.Wczytaj("towary.csv", "Symbol;Nazwa;Opis\nA1;\"Śruba; M6\";x\n");

                Assert.Equal(new[] { "Symbol", "Nazwa", "Opis" }, Kolumny(k));
                Assert.Equal(new[] { "(nie importuj)", "(nie importuj)", "(nie importuj)" }, Mapowanie(k));
                // The quoted field keeps its delimiter.
                Assert.Equal("Śruba; M6", k.Pole<DataTable>("dTable").Rows[0][1]);
                // A CSV file has no sheets, so the sheet box shows "CSV" instead of sheet names.
                Assert.Equal("CSV", k.Pole<ComboBox>("arkuszeCombo").Text);
            });
        }

        [Fact]
        public void WczytanieXlsx_ListujeArkusze_IWczytujeWybrany()
        {
            Kreator.Uruchom(k =>
            {
                string plik = Path.Combine(k.Katalog, "towary.xlsx");
                // The workbook is saved and disposed before Wczytaj opens the file, which is why
                // null text is passed to it.
                using (ExcelPackage paczka = new ExcelPackage(new FileInfo(plik)))
                {
                    ExcelWorksheet pierwszy = paczka.Workbook.Worksheets.Add("Towary");
                    pierwszy.Cells[1, 1].Value = "Symbol";
                    pierwszy.Cells[2, 1].Value = "A1";
                    ExcelWorksheet drugi = paczka.Workbook.Worksheets.Add("Ceny");
                    drugi.Cells[1, 1].Value = "Kod";
                    drugi.Cells[1, 2].Value = "Cena";
                    drugi.Cells[2, 1].Value = "B2";
                    drugi.Cells[2, 2].Value = 12.5;
                    paczka.Save();
                }
                k.Wczytaj("towary.xlsx", null);
                ComboBox arkusze = k.Pole<ComboBox>("arkuszeCombo");
                Assert.Equal(new[] { "Towary", "Ceny" }, arkusze.Items.Cast<string>().ToArray());
                // Only the first sheet, "Towary", is read at first, giving a single column.
                Assert.Equal(new[] { "Symbol" }, Kolumny(k));

                // Changing the sheet reloads the grid and the table from "Ceny": two columns, and
                // "B2" in the first data row.
                arkusze.SelectedIndex = 1;

                Assert.Equal(new[] { "Kod", "Cena" }, Kolumny(k));
                Assert.Equal("B2", k.Pole<DataTable>("dTable").Rows[0][0]);
            });
        }

        [Fact]
        public void Schemat_ZapisanyWyczyszczonyIOtwarty_PrzywracaMapowanie()
        {
            Kreator.Uruchom(k =>
            {
                // Maps the first two columns to Symbol and Nazwa and leaves Opis unmapped, so the
                // restored mapping shows that the third row was kept unmapped too.
                k.Wczytaj("towary.csv", "Symbol;Nazwa;Opis\nA1;Śruba;x\n", "Symbol", "Nazwa");
                k.Wywolaj("ZapiszSchematLokalnie");

                k.Wywolaj("buttonWyczysc_Click", null, null);
                Assert.Equal(new[] { "(nie importuj)", "(nie importuj)", "(nie importuj)" }, Mapowanie(k));

                // The open button's path, from the file that the save button writes.
                k.UstawPole("wczytanySchematDT", k.Okno.GetDataTableFromCsv(Path.GetTempPath() + "//schematTEMP.txt", ';', '"', "utf-8", false));
                // Applies the table just read from the saved schema back onto the grid rows.
                k.Wywolaj("WczytajSchematNaDGV", false);
                Assert.Equal(new[] { "Symbol", "Nazwa", "(nie importuj)" }, Mapowanie(k));
            });
        }

        [Fact]
        public void Zatrzymaj_PoPierwszymWierszu_KolejneNieWykonane_PrzyciskiWracaja()
        {
            Kreator.Uruchom(k =>
            {
                // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
                TcpListener serwer = new TcpListener(IPAddress.Loopback, 0);
                serwer.Start();
                try
                {
                    int port = ((IPEndPoint)serwer.LocalEndpoint).Port;
                    // Only A1 has a photo URL, and it points at this listener; B2 and C3 have
                    // none.
                    k.Wczytaj("towary.csv", "Symbol;Nazwa;Foto\nA1;Śruba;http://127.0.0.1:" + port + "/a.jpg\nB2;Nakrętka;\nC3;Podkładka;\n", "Symbol", "Nazwa", "Zdjecie");
                    k.Wywolaj("importBtn_Click", null, null);

                    // The first row waits for its photo until Zatrzymaj has been pressed.
                    Task<TcpClient> polaczenie = serwer.AcceptTcpClientAsync();
                    // The 30-second limit makes a run that never asks for the photo fail instead
                    // of hanging.
                    Assert.True(polaczenie.Wait(30000), "pierwszy wiersz nie pobrał zdjęcia");
                    Assert.True(k.Pole<Button>("zatrzymajButton").Enabled);
                    k.Wywolaj("zatrzymajButton_Click", null, null);
                    using (TcpClient klient = polaczenie.Result)
                    {
                        NetworkStream strumien = klient.GetStream();
                        StreamReader zadanie = new StreamReader(strumien);
                        // Skips the request headers up to the blank line that ends them, then
                        // answers with a one-byte body so that A1's download can finish.
                        while (zadanie.ReadLine() != "")
                        {
                        }
                        byte[] odpowiedz = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 1\r\n\r\nx");
                        strumien.Write(odpowiedz, 0, odpowiedz.Length);
                    }
                    // Because the stop came before A1 finished, A1 is the only reported row and B2
                    // was never written.
                    k.Czekaj();

                    Assert.Equal(new[] { "A1", "Śruba", "dodano", "" }, k.Raport().Single());
                    Assert.False(k.Towary.Istnieje("B2"));
                    Assert.True(k.Pole<Button>("importBtn").Enabled);
                    Assert.False(k.Pole<Button>("zatrzymajButton").Enabled);
                }
                finally
                {
                    serwer.Stop();
                }
            });
        }

        [Fact]
        public void Timer_PoUplywieCzasu_WczytujePlikPonownie_IWykonujeOperacje()
        {
            Kreator.Uruchom(k =>
            {
                k.Wczytaj("towary.csv", "Symbol;Nazwa\nA1;Śruba\n", "Symbol", "Nazwa");
                // The row is appended after the load, so only a reload of the file can bring in
                // B2.
                File.AppendAllText(Path.Combine(k.Katalog, "towary.csv"), "B2;Nakrętka\n");
                k.Pole<ComboBox>("comboBoxTimerRodzajOperacji").SelectedItem = "TYLKO IMPORTUJ";
                // With ustawionoSekund at 1, a single tick is enough to reload the file and run
                // the import, as the checks below show.
                k.UstawPole("ustawionoSekund", 1);

                k.Wywolaj("timerAutoOperacji_Tick", null, null);
                k.Czekaj();

                // Two rows prove that the file was read again, and the mapping survived the
                // reload.
                Assert.Equal(2, k.Pole<DataTable>("dTable").Rows.Count);
                Assert.Equal(new[] { "Symbol", "Nazwa" }, Mapowanie(k));
                Assert.True(k.Towary.Istnieje("A1"));
                Assert.Equal("Nakrętka", k.Towary.Wczytaj("B2").Nazwa);

                // A run that can't start, here an update with no key chosen, leaves the timer on.
                k.Zaznacz("checkBoxTimerUruchamiaj");
                k.Pole<ComboBox>("comboBoxTimerRodzajOperacji").SelectedItem = "TYLKO AKTUALIZUJ";
                // An index of -1 leaves no key chosen, so the update cannot start.
                k.Pole<ComboBox>("rozpoznajCombo").SelectedIndex = -1;
                k.Wywolaj("timerAutoOperacji_Tick", null, null);
                Assert.True(k.Pole<Timer>("timerAutoOperacji").Enabled);
            });
        }
    }
}
