/*
 * Handles choosing and loading the data file, reading and saving the column mapping schema,
 * locking the interface while background work runs, and a few helpers. wczytajbt_Click checks the
 * path and hands it to WczytajPlik, which picks a loader by extension.
 * arkuszeCombo_SelectedIndexChanged reloads the remembered path when the user picks another sheet.
 * Both set WczytywanieExcela inside try/finally, so a sheet-list change made during a load does
 * not start a second, nested load. A schema is a one-row semicolon-separated text file read into
 * wczytanySchematDT; its column i sets the combo cell of grid row i.
 */
using ApiNexoDodatki;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        #region Plik

        /// <summary>
        /// Loads the file from the path box by its extension. A null sender (timer) loads
        /// silently and lets errors through to the caller.
        /// </summary>
        private void wczytajbt_Click(object sender, EventArgs e)
        {
            // When true, failures show a dialog and return; when false, they are thrown so the
            // caller decides how to report them.
            bool wyswietlajMessageBox = sender != null;
            string sciezka = textBoxSciezkaPliku.Text.Trim();

            // A missing file stops before any state changes, so nazwaWczytanegoPliku and the sheet
            // list still describe the previous load.
            if (!File.Exists(sciezka))
            {
                if (wyswietlajMessageBox)
                {
                    MessageBox.Show("Nie znaleziono pliku: " + sciezka, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                throw new FileNotFoundException("Nie znaleziono pliku: " + sciezka);
            }

            // WczytywanieExcela stops arkuszeCombo_SelectedIndexChanged from reloading the file
            // while the loaders fill the sheet list.
            WczytywanieExcela = true;
            // The finally always clears the flag, even when a silent load throws; otherwise every
            // later sheet change would be ignored.
            try
            {
                // A different file gets its own sheet list; the same file keeps the chosen sheet.
                if (!sciezka.Equals(nazwaWczytanegoPliku))
                {
                    arkuszeCombo.Items.Clear();
                }
                // Stored before loading, so the sheet handler will reload this path even if the
                // load below throws.
                nazwaWczytanegoPliku = sciezka;
                WczytajPlik(sciezka, wyswietlajMessageBox);
            }
            finally
            {
                WczytywanieExcela = false;
            }
        }

        /// <summary>
        /// Picks the loader by the file's extension.
        /// </summary>
        private void WczytajPlik(string sciezka, bool wyswietlajMessageBox)
        {
            // The comparison ignores case, so "DANE.XLSX" goes to wczytajXLSX; a path with no
            // extension gives "" and falls to default.
            switch (Path.GetExtension(sciezka).ToLower())
            {
                case ".csv":
                    wczytajCSV(sciezka, wyswietlajMessageBox);
                    break;
                case ".xlsx":
                    wczytajXLSX(sciezka, wyswietlajMessageBox);
                    break;
                case ".xls":
                    wczytajXLS(sciezka, wyswietlajMessageBox);
                    break;
                default:
                    // Interactive calls get a dialog and silent calls get an exception, the same
                    // split as in wczytajbt_Click.
                    if (wyswietlajMessageBox)
                        MessageBox.Show("Nieobsługiwany format pliku. Wybierz plik CSV, XLSX lub XLS.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        throw new Exception("Nieobsługiwany format pliku: " + sciezka);
                    break;
            }
        }

        private void przegladajbt_Click(object sender, EventArgs e)
        {
            if (openExcelFile.ShowDialog() == DialogResult.OK)
            {
                // Setting the text does not load anything; loading happens only in
                // wczytajbt_Click.
                textBoxSciezkaPliku.Text = openExcelFile.FileName;
            }
        }

        /// <summary>
        /// Reloads the loaded file with the sheet chosen by the user. Changes made while a loader
        /// fills the list are ignored.
        /// </summary>
        private void arkuszeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after Items.Clear, and an empty name means no file has been
            // loaded yet, so there is nothing to reload.
            if (LadowaniePliku || WczytywanieExcela || arkuszeCombo.SelectedIndex < 0 || nazwaWczytanegoPliku == "")
            {
                return;
            }

            WczytywanieExcela = true;
            try
            {
                // Always interactive, because this path starts from a user's sheet pick.
                WczytajPlik(nazwaWczytanegoPliku, true);
            }
            finally
            {
                WczytywanieExcela = false;
            }
        }

        #endregion

        #region Schemat

        /// <summary>
        /// Fills the combo cell with the given items and selects the first one, so no mapping
        /// cell stays null.
        /// </summary>
        private void setCellComboBoxItems(DataGridView dataGrid, int rowIndex, int colIndex, List<string> itemsToAdd)
        {
            // The cast requires a combo column at colIndex; any other cell type throws
            // InvalidCastException.
            DataGridViewComboBoxCell komorka = (DataGridViewComboBoxCell)dataGrid.Rows[rowIndex].Cells[colIndex];
            komorka.Items.Clear();
            komorka.Items.AddRange(itemsToAdd.ToArray());
            if (komorka.Items.Count > 0)
            {
                // With an empty list the cell's previous Value is left as it was.
                komorka.Value = komorka.Items[0];
            }
        }

        /// <summary>
        /// Applies wczytanySchematDT (one row; column i holds the mapping of grid row i) to the
        /// grid. Values that the cell does not offer are skipped.
        /// </summary>
        private void WczytajSchematNaDGV(bool wyswietlajKomunikaty)
        {
            if (wczytanySchematDT == null || wczytanySchematDT.Rows.Count == 0)
            {
                if (wyswietlajKomunikaty)
                    MessageBox.Show("Schemat jest pusty.", "Schemat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dataGridView1.Rows.Count == 0)
            {
                if (wyswietlajKomunikaty)
                    MessageBox.Show("Najpierw wczytaj plik z danymi, a potem schemat.", "Schemat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the first row is read; any further rows in the schema are ignored.
            DataRow wiersz = wczytanySchematDT.Rows[0];
            // The shorter side bounds the loop. A 12-column schema on a 10-row grid applies 10
            // columns and drops 2; an 8-column schema leaves rows 8 and 9 with their current
            // choice.
            int ile = Math.Min(wczytanySchematDT.Columns.Count, dataGridView1.Rows.Count);
            List<string> pominiete = new List<string>();
            for (int i = 0; i < ile; i++)
            {
                string wartosc = wiersz[i].ToString();
                DataGridViewComboBoxCell komorka = (DataGridViewComboBoxCell)dataGridView1.Rows[i].Cells[1];
                // Items holds strings, so the match is exact and case-sensitive; a value missing
                // from the list keeps the cell's current choice.
                if (komorka.Items.Contains(wartosc))
                {
                    komorka.Value = wartosc;
                }
                else
                {
                    // Cell 0 names the row in the list of skipped entries; a null value there
                    // concatenates as empty.
                    pominiete.Add(dataGridView1.Rows[i].Cells[0].Value + ": " + wartosc);
                }
            }

            if (wyswietlajKomunikaty)
            {
                string info = "Wczytano schemat.";
                // A count mismatch is only reported; the overlapping part was already applied
                // above.
                if (wczytanySchematDT.Columns.Count != dataGridView1.Rows.Count)
                {
                    info += "\n\nLiczba pozycji schematu (" + wczytanySchematDT.Columns.Count + ") różni się od liczby kolumn pliku (" + dataGridView1.Rows.Count + ").";
                }
                if (pominiete.Count > 0)
                {
                    info += "\n\nPominięto pola, których nie ma na liście:\n" + string.Join("\n", pominiete);
                }
                MessageBox.Show(info, "Schemat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonZapiszSchemat_Click(object sender, EventArgs e)
        {
            // With no rows there is no mapping to write.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("Najpierw wczytaj plik z danymi.", "Schemat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Schemat (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                dialog.DefaultExt = "txt";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // ZapiszSchematLokalnie writes the schema text to the temp file; that file is
                    // the one saved here.
                    ZapiszSchematLokalnie();
                    // The third argument overwrites an existing target. A failure in either step
                    // ends in the catch dialog.
                    File.Copy(Path.GetTempPath() + "//schematTEMP.txt", dialog.FileName, true);
                    MessageBox.Show("Zapisano schemat.", "Schemat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nie udało się zapisać schematu: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonOtworzSchemat_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Schemat (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Read with ';' as separator, '"' as quote and UTF-8. If parsing throws, the
                    // assignment never happens and the previous schema stays in wczytanySchematDT.
                    wczytanySchematDT = GetDataTableFromCsv(dialog.FileName, ';', '"', "utf-8", false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nie udało się wczytać schematu: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Kept outside the try so its own dialogs can report an empty schema or a grid
                // without data.
                WczytajSchematNaDGV(true);
            }
        }

        private void buttonWyczysc_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow wiersz in dataGridView1.Rows)
            {
                // Every row goes back to item 0 of its combo, the same default
                // setCellComboBoxItems picks; a row with an empty list keeps its value.
                DataGridViewComboBoxCell komorka = (DataGridViewComboBoxCell)wiersz.Cells[1];
                if (komorka.Items.Count > 0)
                {
                    komorka.Value = komorka.Items[0];
                }
            }
        }

        #endregion

        #region Operacje

        private void zatrzymajButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only asks for cancellation; each worker's loop has to check
            // CancellationPending and stop on its own.
            if (updateWorker.IsBusy)
                updateWorker.CancelAsync();
            if (updImpWorker.IsBusy)
                updImpWorker.CancelAsync();
            if (importWorker.IsBusy)
                importWorker.CancelAsync();
        }

        private void pokazRaportBtn_Click(object sender, EventArgs e)
        {
            // checkFrom stays null until an operation creates it; a null sender marks a
            // programmatic call, which returns without a dialog.
            if (checkFrom == null)
            {
                if (sender != null)
                    MessageBox.Show("Brak raportu - nie wykonano jeszcze żadnej operacji.", "Raport", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Activate after Show brings an already open report window to the front.
            checkFrom.Show();
            checkFrom.Activate();
        }

        /// <summary>
        /// Blocks the buttons, the sheet list and the grid while a worker runs; only the stop
        /// button stays active.
        /// </summary>
        private void zablokujInterfejs()
        {
            ustawInterfejs(false);
        }

        private void odblokujInterfejs()
        {
            ustawInterfejs(true);
        }

        /// <summary>
        /// One setter keeps both states consistent: the stop button is always the opposite of the
        /// other controls, so only one side is usable at a time.
        /// </summary>
        private void ustawInterfejs(bool aktywny)
        {
            wczytajbt.Enabled = aktywny;
            przegladajbt.Enabled = aktywny;
            arkuszeCombo.Enabled = aktywny;
            dataGridView1.Enabled = aktywny;
            buttonOtworzSchemat.Enabled = aktywny;
            buttonZapiszSchemat.Enabled = aktywny;
            buttonWyczysc.Enabled = aktywny;
            importBtn.Enabled = aktywny;
            updateBtn.Enabled = aktywny;
            updInsBtn.Enabled = aktywny;
            zatrzymajButton.Enabled = !aktywny;
        }

        #endregion

        #region Inne

        private bool czyNipPoprawny(string nip)
        {
            // Both numbers pass through the same ApiZenrilor.FormatujNip call, so the result
            // depends only on what it returns for each side.
            return ApiZenrilor.FormatujNip(nip) == ApiZenrilor.FormatujNip(getNipPodmiotu());
        }

        /// <summary>
        /// Deletes the downloaded photo files; a file that can't be deleted is left alone.
        /// </summary>
        private void UsunZdjeciaTemp()
        {
            foreach (string sciezka in zdjeciaLocalPath)
            {
                // A file that is locked or already gone is skipped, so the remaining files are
                // still tried.
                try
                {
                    File.Delete(sciezka);
                }
                catch { }
            }
            // The list is emptied even for files that could not be deleted, so those are not tried
            // again.
            zdjeciaLocalPath.Clear();
        }

        private void labelWersja_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OtworzStrone();
        }

        private void linkLabelKup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OtworzStrone();
        }

        private void OtworzStrone()
        {
            // Any failure to open the address is swallowed, and the link then does nothing.
            try
            {
                Process.Start(UstawieniaGlobalne.PobierzAdresWWW);
            }
            catch { }
        }

        #endregion
    }
}
