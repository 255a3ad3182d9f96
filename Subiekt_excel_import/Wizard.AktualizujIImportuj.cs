/*
 * Part of the import wizard that validates the column schema, starts the background update/import
 * worker and shows its results. The click handler checks that the key field and the required
 * Symbol and Nazwa columns are mapped, copies the grid mapping into schemat and resets both
 * counters. It then locks the interface and starts updImpWorker. Each progress report adds a row
 * to checkFrom and bumps the success or error counter. On completion the interface is unlocked,
 * and the result list is either shown or the auto-operation timer is re-armed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using InsERT;
using System.Data.OleDb;
using ADODB;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        #region GUI

        /// <summary>
        /// aktualizuj progress bar oraz zapisz informacje w tabelce z wykonanych operacji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the WiadomoscDoBG the worker sent; it is read here on the UI thread and
            // cleared at the end with czyscMsg.
            WiadomoscDoBG raport = e.UserState as WiadomoscDoBG;
            progressBar1.Value = e.ProgressPercentage;
            // When the last item is reported (nr equals suma), the bar is forced to 100 in case
            // the reported percentage rounded down, e.g. 99.
            if (raport.nr == raport.suma)
            {
                progressBar1.Value = 100;
            }
            if (raport.sukces == true)
            {
                // Successful items go to the list three ways: flagged as removed, plain, or with
                // an extra message when wiadomosc is non-empty.
                if (raport.usuniety)
                    checkFrom.dodajInfo(raport.symbolTw, raport.nazwaTw, raport.typ, true);
                else
                {
                    if (raport.wiadomosc == null || raport.wiadomosc == "")
                        checkFrom.dodajInfo(raport.symbolTw, raport.nazwaTw, raport.typ);
                    else
                        checkFrom.dodajInfo(raport.symbolTw, raport.nazwaTw, raport.typ, raport.wiadomosc);
                }
                // label13 holds the success count as text and is parsed and incremented per
                // report; it relies on being reset to "0" before the worker starts.
                Int32 ileDodano = Int32.Parse(this.label13.Text);
                this.label13.Text = (ileDodano + 1).ToString();
            }
            else
            {
                // Failed items are listed with their error message and counted in label16.
                checkFrom.dodajInfo(raport.symbolTw, raport.nazwaTw, raport.wiadomosc);
                Int32 ileBD = Int32.Parse(this.label16.Text);
                this.label16.Text = (ileBD + 1).ToString();
            }
            raport.czyscMsg();
        }

        /// <summary>
        /// koniec procesu aktualizacji plikow; uaktywnienie buttonow itp;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 100;
            odblokujInterfejs();
            // In timer-driven mode the result window is not shown; the timer is only re-enabled,
            // so the next automatic run can start.
            if (checkBoxTimerUruchamiaj.Checked && !timerAutoOperacji.Enabled)
            {
                timerAutoOperacji.Enabled = true;
                return;
            }
            checkFrom.Show();
        }

        #endregion

        #region Assign

        /// <summary>
        /// zacznij swoj proces aktualizacji / dodawania niewidzialnym watkiem w programie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updInsBtn_Click(object sender, EventArgs e)
        {
            bool czyJestSymbol = false;
            bool czyJestNazwa = false;

            // Settings are copied into fields before the worker runs, so the background thread
            // does not read controls.
            NieZmieniajNazwy = checkBoxZostawNazwe.Checked;
            // If symbols are generated automatically, a mapped Symbol column is not required.
            czyJestSymbol = CzyAutoSymbole();

            if (rozpoznajCombo.SelectedItem == null)
            {
                // A null sender marks a call without a user click; validation then fails silently
                // without message boxes.
                if (sender != null)
                    MessageBox.Show("Musisz wybrać według jakiego pola rozpoznawane będą towary, aby móc je zaktualizować (np. Symbol, Symbol Dostawcy, Nazwa Towaru, Kod kreskowy). \n\n(Opcja \"Rozpoznaj towary według:\")", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool czyJestZaznaczoneRozpoznawaniePol = false;
            // Each source column has one grid row whose second cell names the target field; that
            // mapping is copied into schemat by index.
            for (int i = 0; i < dTable.Columns.Count; i++)
            {
                schemat[i] = this.dataGridView1.Rows[i].Cells[1].Value.ToString(); // z gabeli do tablicy
                if (schemat[i].Equals(rozpoznajCombo.SelectedItem.ToString()))
                    czyJestZaznaczoneRozpoznawaniePol = true;
                if (this.dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Symbol"))
                    czyJestSymbol = true;
                if (this.dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Nazwa"))
                    czyJestNazwa = true;
            }
            if (!(czyJestSymbol && czyJestNazwa)) // wymagane pola
            {
                if (sender != null)
                {
                    MessageBox.Show("Nie wybrałeś wszystkich obowiązkowych pól, które mogą być potrzebne podczas dodawania towaru: Symbol i Nazwa Towaru.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                if (czyJestZaznaczoneRozpoznawaniePol)
                {
                    // A click while the worker is still running does nothing.
                    if (!updImpWorker.IsBusy)
                    {
                        checkFrom = new CheckListForm();
                        // Whichever branch matches, kluczUpdatu ends up holding the selected key
                        // field's text.
                        if (rozpoznajCombo.SelectedItem.Equals("Symbol"))
                            kluczUpdatu = "Symbol";
                        else
                            if (rozpoznajCombo.SelectedItem.Equals("SymbolDostawcy"))
                                kluczUpdatu = "SymbolDostawcy";
                        else
                            if (rozpoznajCombo.SelectedItem.Equals("Nazwa"))
                                kluczUpdatu = "Nazwa";
                        else
                            if (rozpoznajCombo.SelectedItem.Equals("KodKreskowyPodstawowy"))
                                kluczUpdatu = "KodKreskowyPodstawowy";
                        else
                            kluczUpdatu = rozpoznajCombo.SelectedItem.ToString();
                        // Counters are reset here because the progress handler increments them by
                        // parsing the label text.
                        label13.Text = "0";
                        label16.Text = "0";

                        allRodzaj = comboRodzaj.SelectedItem.ToString();

                        // The interface stays locked until updateWorker_RunWorkerCompleted calls
                        // odblokujInterfejs.
                        zablokujInterfejs();

                        try
                        {
                            // Any exception from reading the connection is swallowed, so the
                            // worker starts anyway.
                            subConn = sub.Baza.Polaczenie; //test czy baza odblokowana wybrana; mozliwy nullpointer
                        }
                        catch
                        {

                        }

                        if (!demo)
                        {
                            // A failed licence check switches to demo mode and shows the buy link,
                            // but does not stop the run below.
                            if (!UstawieniaGlobalne.CzyWaznaLicencja(nip))
                            {
                                demo = true;
                                linkLabelKup.Visible = true;
                                if (sender != null)
                                    MessageBox.Show("Nie udało się pobrać danych licencji. Być może w trakcie działania programu licencja właśnie wygasła lub nastąpił problem z połączeniem internetowym lub chwilowo nie działa serwer licencji.\n\nProgram przechodzi w tryb demo. Jeżeli posiadasz aktywną licencję, uruchom program ponownie i sprawdź status licencji.", "Błąd licencji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        updImpWorker.RunWorkerAsync();
                    }
                }
                else
                {
                    if (sender != null)
                        MessageBox.Show("Na schemacie nie wybrano pola, które zaznaczono w opcji \"Rozpoznaj towary według:\".", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion
    }
}
