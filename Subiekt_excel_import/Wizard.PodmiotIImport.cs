/*
 * Reads the first name and NIP from the address table rows with adr_TypAdresu 8, and handles the
 * import button. The click handler checks that the column mapping has Symbol and Nazwa, records
 * the mapping and the update key, and locks the interface. It then checks the licence and starts
 * importWorker.
 */
using ADODB;
using ApiNexoDodatki;
using GenericParsing;
using OfficeOpenXml;
using Subiekt_excel_import.Properties;
using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {

        /// <summary>
        /// Opens a server-side, forward-only, read-only recordset and takes adr_Nazwa from the
        /// first row only, because the loop breaks at once. If no row matches, it returns an empty
        /// string. It also refreshes the shared subConn from sub.Baza.Polaczenie.
        /// </summary>
        string getNazwaPodmiotu() {
            string nazwaPodmiotu = "";
            subConn = sub.Baza.Polaczenie;
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            string strSQL = "SELECT adr_Nazwa, adr_NIP FROM adr__Ewid WHERE adr_TypAdresu = 8";

            rs.CursorLocation = ADODB.CursorLocationEnum.adUseServer;
            rs.Open(strSQL, subConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!rs.EOF)
            {
                nazwaPodmiotu = rs.Fields["adr_Nazwa"].Value.ToString();
                break;
            }
            rs.Close();
            return nazwaPodmiotu;

        }

        /// <summary>
        /// Runs the same query as getNazwaPodmiotu but returns adr_NIP of the first row, or an
        /// empty string if there are no rows.
        /// </summary>
        string getNipPodmiotu()
        {
            string nipPodmiotu = "";
            subConn = sub.Baza.Polaczenie;
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            string strSQL = "SELECT adr_Nazwa, adr_NIP FROM adr__Ewid WHERE adr_TypAdresu = 8";

            rs.CursorLocation = ADODB.CursorLocationEnum.adUseServer;
            rs.Open(strSQL, subConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!rs.EOF)
            {
                nipPodmiotu = rs.Fields["adr_NIP"].Value.ToString();
                break;
            }
            rs.Close();
            return nipPodmiotu;

        }



        /// <summary>
        /// A null sender marks a call made from code rather than a click; in that case every
        /// message box is skipped.
        /// </summary>
        private void importBtn_Click(object sender, EventArgs e)
        {
            bool czySymbol = false, czyNazwa = false;
            NieZmieniajNazwy = checkBoxZostawNazwe.Checked;

            // The Symbol requirement starts from CzyAutoSymbole, so automatic symbols satisfy it
            // even when no column is mapped to Symbol.
            czySymbol = CzyAutoSymbole();

            // Assumes the grid has one row per table column; cell 1 holds the target field copied
            // into schemat.
            for (int i = 0; i < this.dTable.Columns.Count; i++)
            {
                this.schemat[i] = this.dataGridView1.Rows[i].Cells[1].Value.ToString();
                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Symbol"))
                {
                    czySymbol = true;
                }
                else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Nazwa"))
                {
                    czyNazwa = true;
                }
            }
            if ((czySymbol) & (czyNazwa))
            {
                // While a previous import is still running, the click does nothing.
                if (!this.importWorker.IsBusy)
                {
                    this.checkFrom = new CheckListForm();
                    this.label13.Text = "0";
                    this.label16.Text = "0";
                    this.allRodzaj = this.comboRodzaj.SelectedItem.ToString();
                    // If the selection matches none of the four keys, kluczUpdatu keeps its
                    // previous value.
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



                    this.zablokujInterfejs();
                    // A failure to get the connection is swallowed, and subConn keeps its earlier
                    // value.
                    try { subConn = sub.Baza.Polaczenie;} catch {}
                    // The licence is checked only outside demo mode. A failed check switches the
                    // program to demo and shows the buy link.
                    if ((!demo) && (!UstawieniaGlobalne.CzyWaznaLicencja(nip)))
                    {
                        demo = true;
                        linkLabelKup.Visible = true;
                        if (sender != null) MessageBox.Show("Nie udało się pobrać danych licencji. Być może w trakcie działania programu licencja właśnie wygasła lub nastąpił problem z połączeniem internetowym lub chwilowo nie działa serwer licencji.\n\nProgram przechodzi w tryb demo. Jeżeli posiadasz aktywną licencję, uruchom program ponownie i sprawdź status licencji.","Błąd licencji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // The import starts in both full and demo mode.
                    this.importWorker.RunWorkerAsync();
                    return;
                }
            }
            else
            {
                if (sender != null) MessageBox.Show("Nie wybrano wszystkich obowiązkowych pól: Symbol i Nazwa Towaru.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
