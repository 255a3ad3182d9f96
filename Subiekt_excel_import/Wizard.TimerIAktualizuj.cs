/*
 * Runs the wizard's automatic periodic operation and starts the product update run. The tick
 * handler counts in timerAutoOperacji_Sekund up to ustawionoSekund, which is the minutes from
 * numericTimerCzas times 60. When the count is reached, it saves the grid schema to a temp file,
 * reloads the source file and reapplies the schema. It then calls the update, import or combined
 * handler chosen in the combo box. The checkbox handler checks that data is loaded and the file
 * exists before enabling the timer, and changing the interval restarts the timer through that
 * handler. The timer calls handlers with a null sender, which updateBtn_Click uses to suppress its
 * message boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        //
        // Timer autoamtycznej operacji
        //
        #region timer
        private void timerAutoOperacji_Tick(object sender, EventArgs e)
        {
            string rodzajOperacji = "";

            try
            {
                // Read on each tick, so the combo box value at the moment the count is reached
                // decides which handler runs.
                rodzajOperacji = comboBoxTimerRodzajOperacji.Text;
                //liczneik ruszajacy timer

                timerAutoOperacji_Sekund++;
                // With a 5-minute interval ustawionoSekund is 300, so the operation fires on the
                // tick that brings the counter to 300; using <= also fires at once if the interval
                // was lowered below the current count.
                if(ustawionoSekund <= timerAutoOperacji_Sekund)
                {
                    timerAutoOperacji_Sekund = 0;
                    // The timer is switched off before the long operation starts, so further ticks
                    // cannot start a second run on top of it. A run that starts turns it back on
                    // when it completes; otherwise it is turned back on after the switch below.
                    timerAutoOperacji.Enabled = false; //zatrzymaj timer na czas operacji

                    // The current grid schema is captured into wczytanySchematDT before
                    // wczytajbt_Click reloads the source file, and WczytajSchematNaDGV runs only
                    // after the reload.
                    ZapiszSchematLokalnie();
                    wczytajbt_Click(null, null);
                    WczytajSchematNaDGV(false);


                    // Combo text that matches no case runs nothing, and the timer is then turned
                    // back on below if the box is still checked.
                    switch (rodzajOperacji)
                    {
                        case "TYLKO AKTUALIZUJ":
                            //aktualizuj operacja
                            updateBtn_Click(null, null);
                            break;
                        case "TYLKO IMPORTUJ":
                            //importuj operacja
                            importBtn_Click(null, null);
                            break;
                        case "AKTUALIZUJ I IMPORTUJ":
                            //aktualizuj i importuj operacja 
                            updInsBtn_Click(null, null);
                            break;
                    }
                    if (checkBoxTimerUruchamiaj.Checked && !updateWorker.IsBusy && !updImpWorker.IsBusy && !importWorker.IsBusy)
                    {
                        timerAutoOperacji.Enabled = true;
                    }
                }

                //czas pozostaly
                TimeSpan ts = TimeSpan.FromSeconds(ustawionoSekund - timerAutoOperacji_Sekund);
                // Right after a run the counter is 0, so the full interval is shown; for example
                // 5300 seconds left gives "0d 01g 28m 20s".
                string s = string.Format("{0:D1}d {1:D2}g {2:D2}m {3:D2}s",
                                        ts.Days,
                                        ts.Hours,
                                        ts.Minutes,
                                        ts.Seconds);

                labelTimerPozostaloCzasu.Text = s;
            }
            catch (Exception ex)
            {
                // Any exception in the tick, including one from the reload or a handler, stops the
                // timer and unchecks the box, and unchecking raises CheckedChanged, which saves
                // the UI state.
                timerAutoOperacji.Enabled = false;
                checkBoxTimerUruchamiaj.Checked = false;
                MessageBox.Show($"Wystąpił błąd podczas operacji timera, " +
                    $"dlatego został on wstrzymany.\nSzczegóły błędu:\n" +
                    $"\n{ex.Message}", "Błąd podczas operacji timera", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// If UI_Zaladowane is false, the checked branch does nothing after the data check, so the
        /// box can stay checked while the timer stays off.
        /// </summary>
        private void checkBoxTimerUruchamiaj_CheckedChanged(object sender, EventArgs e)
        {
            //sprawdzenie czy nacisnieto w celu wlaczenia
            if (checkBoxTimerUruchamiaj.Checked)
            {
                if (dTable != null && dataGridView1.Rows.Count > 0)//sprawdzenie czy cokolwiek jest wczytane na liste, w celu pozmniejszenia bledu nullreferenceexpect
                {
                    //zaktualizuj dane w formie
                    if (UI_Zaladowane)
                    {
                        UI_Zapisz();
                        // For example, 15 in numericTimerCzas gives 900 seconds.
                        ustawionoSekund = (int)numericTimerCzas.Value * 60;

                        if (File.Exists(textBoxSciezkaPliku.Text))
                        {
                            //uruchom timer jezeli plik istnieje
                            if (!timerAutoOperacji.Enabled)
                            {
                                // The counter is reset only when the timer is newly enabled; if
                                // the timer was already running, the count carries on, so
                                // numericTimerCzas_ValueChanged disables it first.
                                timerAutoOperacji.Enabled = true;
                                timerAutoOperacji_Sekund = 0;
                            }
                        }
                        else
                        {
                            //przy pierwszym braku uruchomienia timera nie wylacza i zapisuje ustawienia poniewaz is brak pliku i tak nie mozna sczytac
                            ileWyswietlonoRazyMsgBoxZTimera++;
                            // The message is shown while the counter is below 2, and the counter
                            // is then set back to 0; the box stays checked and the timer is not
                            // started.
                            if (ileWyswietlonoRazyMsgBoxZTimera < 2)
                            {
                                MessageBox.Show("Plik z podanej ścieżki nie istnieje. Wczytaj poprawny plik i zaznacz ponownie to pole.");
                                ileWyswietlonoRazyMsgBoxZTimera = 0;

                            }
                        }
                    }

                }
                else
                {
                    MessageBox.Show("Przed uruchomieniem timera należy wczytać plik i ustawić schemat wedle potrzeb.", "Wczytaj plik", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Unchecking re-enters this handler through the else branch, which saves the
                    // UI state and disables the timer.
                    checkBoxTimerUruchamiaj.Checked = false;
                }
            }
            else
            {
                if (UI_Zaladowane)
                {
                    UI_Zapisz();
                    //wylaczenie timera
                    timerAutoOperacji.Enabled = false;
                }
            }
        }

        private void numericTimerCzas_ValueChanged(object sender, EventArgs e)
        {
            if (checkBoxTimerUruchamiaj.Checked)
            {
                // Because the timer is disabled first, the checked handler finds it stopped,
                // re-enables it and resets the counter to 0, which restarts the countdown with the
                // new interval.
                timerAutoOperacji.Enabled = false;
                checkBoxTimerUruchamiaj_CheckedChanged(null, null);
            }

            // Also set while the box is unchecked, so a later start uses the new value; for
            // example 10 minutes gives 600.
            ustawionoSekund = (int)numericTimerCzas.Value * 60;
        }

        /// <summary>
        /// Builds one line from column 1 of every grid row, quoted and separated by semicolons,
        /// then parses it back into wczytanySchematDT; for example, rows Symbol and Nazwa give
        /// "Symbol";"Nazwa".
        /// </summary>
        private void ZapiszSchematLokalnie()
        {
            string nowySchemat = "";
            // The flag is false while the schema is built and set true at the end even if writing
            // or parsing failed, because those exceptions are swallowed.
            ZapisanoSchematLokalnie = false;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                // A null Value in cell 1 throws here, outside the try; when called from the tick,
                // the tick's catch handles it.
                nowySchemat += "\"" + dataGridView1.Rows[i].Cells[1].Value.ToString() + "\";";
            }

            // With no rows the string is empty and Remove(-1) throws, also outside the try.
            nowySchemat = nowySchemat.Remove(nowySchemat.Length - 1); //usuniecie ostatniego srednika

            try
            {
                // The same temp file is overwritten on every call and read back with ';' as the
                // separator and '"' as the quote, which matches the format built above.
                File.WriteAllText(Path.GetTempPath() + "//schematTEMP.txt", nowySchemat);
                wczytanySchematDT = GetDataTableFromCsv(Path.GetTempPath() + "//schematTEMP.txt", ';', '\"', "utf-8", false);
            }
            catch (Exception) { }

            ZapisanoSchematLokalnie = true;
        }
        #endregion
        //
        // Aktualizowanie
        //
        #region Aktualizuj
        private void updateBtn_Click(object sender, EventArgs e)
        {

            NieZmieniajNazwy = checkBoxZostawNazwe.Checked; //jeżeli nie aktualizować pola 'Nazwa Towaru'

            if (rozpoznajCombo.SelectedItem == null)
            {
                // A null sender, as from the timer, returns silently without the message box.
                if(sender != null)
                    MessageBox.Show("Musisz wybrać według jakiego pola rozpoznawane będą towary, aby móc je zaktualizować (np. Symbol, Symbol Dostawcy, Nazwa Towaru, Kod Kreskowy). " +
                    "\n\n(Opcja \"Rozpoznaj towary według:\")", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return;
            }

            bool CzyZaznaczonoNaSchemacie = false;
            // The loop runs over dTable's column count but reads grid rows, so the grid needs at
            // least that many rows and schemat at least that many slots; it also refreshes schemat
            // from the grid before the run.
            for (int i = 0; i < dTable.Columns.Count; i++)
            {
                schemat[i] = dataGridView1.Rows[i].Cells[1].Value.ToString();

                if (schemat[i].Equals(rozpoznajCombo.SelectedItem.ToString()))
                {
                    CzyZaznaczonoNaSchemacie = true;
                }
            }
            
            if (CzyZaznaczonoNaSchemacie)
            {
                // If the worker is already running, the call does nothing and shows no message.
                if (!updateWorker.IsBusy)
                {
                    checkFrom = new CheckListForm();

                    // Each branch assigns the same text it compared against, so for string items
                    // kluczUpdatu always ends up as the selected item's text.
                    if (rozpoznajCombo.SelectedItem.Equals("Symbol"))
                    {
                        kluczUpdatu = "Symbol";
                    }
                    else if (rozpoznajCombo.SelectedItem.Equals("SymbolUDostawcy"))
                    {
                        kluczUpdatu = "SymbolUDostawcy";
                    }
                    else if (rozpoznajCombo.SelectedItem.Equals("Nazwa"))
                    {
                        kluczUpdatu = "Nazwa";
                    }
                    else if (rozpoznajCombo.SelectedItem.Equals("KodKreskowyPodstawowy"))
                    {
                        kluczUpdatu = "KodKreskowyPodstawowy";
                    }
                    else
                    {
                        kluczUpdatu = rozpoznajCombo.SelectedItem.ToString();

                    }

                    label13.Text = "0";
                    label16.Text = "0";

                    zablokujInterfejs();
            

                    try
                    {
                        // If reading the connection fails, the error is ignored and subConn keeps
                        // its previous value.
                        subConn = sub.Baza.Polaczenie;
                    }
                    catch { }

                    //sprawdź czy posiada ważną licencję przy odpaleniu aktualizacji i czy aktualnie nie działa w demo
                    if (!demo && !UstawieniaGlobalne.CzyWaznaLicencja(nip))
                    {
                        // A failed licence check switches the session to demo and shows
                        // linkLabelKup, and the update still starts below with demo set.
                        demo = true;

                        linkLabelKup.Visible = true;

                        if (sender != null)
                            MessageBox.Show("Nie udało się pobrać danych licencji. Być może w trakcie działania programu licencja " +
                                "właśnie wygasła lub nastąpił problem z połączeniem internetowym " +
                                "lub chwilowo nie działa serwer licencji.\n\n" +
                                "Program przechodzi w tryb demo. Jeżeli posiadasz aktywną licencję, uruchom program ponownie i sprawdź status licencji.", "Błąd licencji", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    updateWorker.RunWorkerAsync();
                }

            }
            else
            {
                // Reached when the chosen recognition field is not assigned to any schema row; it
                // is silent when the timer calls it.
                if (sender != null)
                    MessageBox.Show("Na schemacie nie wybrano pola, które zaznaczono w opcji \"Rozpoznaj towary według:\".", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

      
        #endregion
    }
}
