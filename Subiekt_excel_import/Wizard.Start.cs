/*
 * Runs the main import wizard form: it opens a hidden InsERT session, reads a CSV, XLS or XLSX
 * file into a DataTable, and shows its columns for mapping. The constructor starts the session
 * through `gt` from saved settings and keeps `sub` and its ADODB connection for later work. It
 * then checks the version and sends a usage log in the background. `Wizard_Load` enforces demo or
 * NIP rules and restores saved UI choices. The three loaders fill `dTable` and `arkuszeCombo` and
 * put one mapping row per source column into `dataGridView1`. A background worker reports each
 * processed item through `updImpWorker_ProgressChanged`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using InsERT;
using AlraTor;
using CyrillicCleanerSupport;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using ADODB;
using OfficeOpenXml;
using System.Data.OleDb;
using ApiNexoDodatki;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Shared state for the loaders and the grid: `dTable` holds the most recently loaded
        /// sheet, and `ComboboxLista` supplies the items for the mapping combo in column 1 of every
        /// grid row.
        /// </summary>
        Subiekt subiekt = new Subiekt();
        DataTable dTable = new DataTable();
        List<String> ComboboxLista = new List<String>();
        String[] schemat = new string[350];
        List<String> ceny = new List<string>();

        string kluczUpdatu = "";
        string nip = "demo";
        string nazwaWczytanegoPliku = "";

        AlraTor.HResultTlumacz HResultTlumacz = new AlraTor.HResultTlumacz();
        CyrillicCleanerSupport.CyrillicCleaner CyrillicCleaner = new CyrillicCleaner();

        ADODB.Connection subConn = new ADODB.Connection();
        InsERT.GT gt = new InsERT.GT();

        /// <summary>
        /// A launch failure is rethrown with a prefixed message, so the caller gets one exception
        /// and no half-built form. `nip` is kept for the NIP check in `Wizard_Load` and for the
        /// usage log.
        /// </summary>
        public Wizard(bool demo, string nip)
        {
            InitializeComponent();

            labelWersja.Text = "Wersja: " + UstawieniaGlobalne.Wersja;
            this.demo = demo;
            this.nip = nip;

            // Runs before `Wizard_Load`, so any newer-version note is already in
            // `labelWersja.Text` when the link range is built there.
            PobierzInfoOWersji();


            try
            {
                gt.Produkt = InsERT.ProduktEnum.gtaProduktSubiekt;
                int operatorid = 0;

                // With `autoUruchom` set, `Uruchom` runs with no server, database or credentials
                // set on `gt`. Otherwise, all of those are copied from user settings first.
                if (Properties.Settings.Default.autoUruchom == true)
                {
                    int uruchomOpcje = 2;

                    sub = (InsERT.Subiekt)gt.Uruchom(operatorid, uruchomOpcje);
                }
                else
                {
                    int uruchomOpcje = 2;

                    gt.Baza = Properties.Settings.Default.db;
                    gt.Serwer = Properties.Settings.Default.server;


                    // The Windows authentication choice sets only the mode. Mixed authentication
                    // also needs the SQL user and password.
                    if (Properties.Settings.Default.autentykacja == true)
                    { //model Windows
                        gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                    }
                    else
                    {
                        gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                        gt.Uzytkownik = Properties.Settings.Default.user;
                        gt.UzytkownikHaslo = Properties.Settings.Default.pass;
                    }

                    Dodatki dodatki = new InsERT.Dodatki();

                    gt.Operator = Properties.Settings.Default.InsUser.ToString();
                    // The stored operator password goes through `Dodatki.Szyfruj` before it is
                    // assigned, instead of being passed as plain text.
                    gt.OperatorHaslo = dodatki.Szyfruj(Properties.Settings.Default.InsHaslo);
                    sub = (InsERT.Subiekt)gt.Uruchom(operatorid, uruchomOpcje);
                }



                // The session runs with its window hidden; only this form is shown to the user.
                sub.Okno.Widoczne = false;

                // The session's own ADODB connection is reused, so queries through `subConn` run
                // against the same database as `sub`.
                subConn = sub.Baza.Polaczenie;
                // The title suffix is cosmetic, so any failure reading operator, entity or version
                // data is ignored and the form still opens.
                try
                {
                    this.Text += " ("+sub.OperatorNazwa+" - "+sub.DanePodmiotu.Nazwa+" ["+sub.Wersja+"])";
                }
                catch(Exception)
                {

                }
                WypelnijListePol();
            }
            catch(Exception x)
            {

                throw new Exception("Błąd uruchamiania Sfery Subiekta: " + x.Message);
            }


            // `WyslijLog` is async void and is not awaited, so the constructor finishes while the
            // IP lookup and log upload run. Errors there never reach this code.
            WyslijLog();



            // A combo box cell in a `DataGridView` normally keeps its new value uncommitted until
            // the cell loses focus. Committing on the dirty-state change makes a mapping choice
            // take effect as soon as it is picked.
            dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
        }

        void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        
        /// <summary>
        /// Compares the local version with the first entry of `UstawieniaGlobalne.InfoOWersji`
        /// after removing dots, so "1.2.3" becomes 123. For example, local "1.2.3" against latest
        /// "1.2.4" compares 123 &lt; 124: the link turns dark red and shows "(jest już 1.2.4)".
        /// </summary>
        private void PobierzInfoOWersji()
        {
            
            
            try
            {
                // A missing or unparsable version leaves `CzyJestNowszaWersja` and the link colour
                // unchanged. A local number higher than the latest also changes nothing.
                if(UstawieniaGlobalne.InfoOWersji != null && UstawieniaGlobalne.InfoOWersji[0] != null)
                {
                    try
                    {
                        int wersjaLokalna = int.Parse(UstawieniaGlobalne.Wersja.Replace(".", ""));
                        int wersjaNajnowsza = int.Parse(UstawieniaGlobalne.InfoOWersji[0].Replace(".", ""));
                        if (wersjaNajnowsza == wersjaLokalna)
                        {
                            labelWersja.LinkColor = Color.DarkGreen;
                            CzyJestNowszaWersja = false;
                        }
                        else if (wersjaLokalna < wersjaNajnowsza)
                        {
                            CzyJestNowszaWersja = true;
                            labelWersja.LinkColor = Color.DarkRed;
                            labelWersja.Text = labelWersja.Text + " (jest już " + UstawieniaGlobalne.InfoOWersji[0] + ")";
                        }
                    }
                    catch { }
                }


            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Builds a usage record and sends it with `ApiZenrilor.WyslijLog`. The record holds the
        /// add-on symbol, the entered NIP, the version, the IP, the host name and the entity name.
        /// </summary>
        private async void WyslijLog()
        {
            IPHostEntry host;
            string ip = "nie pobrano";
            // The public IP is fetched on a worker thread. If that throws, the first local IPv4
            // address is used. If there is none, `ip` keeps its placeholder text.
            try
            {
                ip = await Task.Run(() => { return ApiZenrilor.GetPublicIP(); });
            }
            catch
            {
                var ipLokalne = Dns.GetHostEntry(Dns.GetHostName())
            .AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork)
            .FirstOrDefault();
                if (ipLokalne != null) { ip = ipLokalne.ToString(); }
            }

            try
            {
                host = Dns.GetHostEntry(Dns.GetHostName());
                string podmiot = "";
                if (sub.PodmiotNazwa != null)
                {
                    podmiot = sub.PodmiotNazwa;
                }
                else
                {
                    podmiot = getNazwaPodmiotu();
                }

                // When the NIP formatted from the open entity differs from the entered one, the
                // real NIP is appended to the entity name in parentheses. A failure reading it
                // leaves the name unchanged.
                try
                {
                    string nipFaktyczny = sub.DanePodmiotu.NIP;
                    if (ApiZenrilor.FormatujNip(nipFaktyczny) != ApiZenrilor.FormatujNip(nip))
                    {
                        podmiot += "(" + nipFaktyczny + ")";
                    }
                }
                catch { }
                await Task.Run(() => {
                    ApiZenrilor.WyslijLog(
                UstawieniaGlobalne.Pobierz_DaneDodatku().Symbol, nip, UstawieniaGlobalne.Wersja, ip, host.HostName, podmiot);
                });
            }
            catch { }
        }

        /// <summary>
        /// The `SelectedIndex` values set first are defaults. `UI_Zaladuj` later overrides
        /// `comboBoxTimerRodzajOperacji` from settings.
        /// </summary>
        private void Wizard_Load(object sender, System.EventArgs e)
        {
            comboRodzaj.SelectedIndex = 0;
            rozpoznajCombo.SelectedIndex = 0;
            comboBoxTimerRodzajOperacji.SelectedIndex = 0;
            

            if (demo)
            {
                
                MessageBox.Show("Program działa w wersji demo. \n\nTo znaczy, że można importować / aktualizować do 5 towarów. \nJeśli chcesz skorzystać z pełnej funkcjonalności musisz zakupić licencję.", "Wersja demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                linkLabelKup.Visible = true;
            }
            else
            {
                // In licensed mode, a NIP that does not match the open entity ends the whole
                // process with `Environment.Exit(0)`, not just this form.
                if (!czyNipPoprawny(nip))
                {
                    MessageBox.Show("Podany NIP nie odpowiada numerowi NIP wybranego podmiotu w Subiekcie. Sprawdź poprawność numeru NIP. \n\nAby skorzystaj z wersji demonstracyjnej wpisz \"demo\" w pola NIP i Klucz.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                }
                linkLabelKup.Visible = false;
            }

            // The link covers the full label text, including any newer-version suffix, so clicking
            // anywhere on it opens the address from `PobierzAdresWWW`.
            LinkLabel.Link link = new LinkLabel.Link(0, labelWersja.Text.Length);
            link.LinkData = UstawieniaGlobalne.PobierzAdresWWW;
            labelWersja.Links.Add(link);


            UI_Zaladuj();
            // `UI_Zapisz` saves only once this flag is true, so values put into controls by
            // `UI_Zaladuj` are not written back while loading.
            UI_Zaladowane = true;
        }

        
        //tworzy dataTable z csv
        public DataTable GetDataTableFromCsv(string path, char column, char text, string kodowanie = "utf-8", bool firstRowHeader = true)
        {
            // The GenericParsing adapter reads the whole file (`MaxRows` 0) using the chosen
            // delimiter, text qualifier and encoding. If `firstRowHeader` is false, the first line
            // becomes data instead of column names.
            DataTable dtbl = null;
            using (GenericParsing.GenericParserAdapter adapter = new GenericParsing.GenericParserAdapter(path))
            {
                adapter.MaxBufferSize = 98000;
                adapter.MaxRows = 0;
                var encoding = Encoding.GetEncoding(kodowanie);
                adapter.SetDataSource(path, encoding);
                // csv delimiter
                adapter.ColumnDelimiter = column;
                adapter.TextQualifier = text;
                adapter.FirstRowHasHeader = firstRowHeader;
                dtbl = adapter.GetDataTable();
            }

            // `Rows[0]` is read here, so a file with no data rows raises an exception. Callers
            // turn it into a message box or rethrow it.
            DataRow row = dtbl.NewRow();
            for (int i = 0; i < dtbl.Columns.Count; i++)
            {                
                row[i] = dtbl.Rows[0][i].ToString();
            }

            return dtbl;
        }


        /// <summary>
        /// In interactive mode the settings dialog decides whether loading goes ahead. In silent
        /// mode the saved settings are loaded and the result stays OK, so loading always continues.
        /// Silent mode rethrows errors instead of showing them.
        /// </summary>
        private void wczytajCSV(string source, bool wyswietlajMessageBox = true)
        {
            using (CsvSettingsForm csvSettings = new CsvSettingsForm(this,source))
            {
                DialogResult dResult = DialogResult.OK;

                if(wyswietlajMessageBox == true)
                {
                    dResult = csvSettings.ShowDialog();
                }
                else
                {
                    csvSettings.wczytajUstawienia();
                }

                if (dResult == DialogResult.OK)
                {
                    dataGridView1.Rows.Clear();
                    try
                    {
                        dTable = this.GetDataTableFromCsv(source, csvSettings.column, csvSettings.text,csvSettings.encode,csvSettings.checkBoxPierwszyJakoNaglowek.Checked);
                        // `LadowaniePliku` is true only while `arkuszeCombo` gets its single "CSV"
                        // entry and that entry is selected.
                        LadowaniePliku = true;

                        if (arkuszeCombo.Items.Count == 0)
                        {
                            arkuszeCombo.Items.Add("CSV");
                            arkuszeCombo.SelectedIndex = 0;
                        }
                        LadowaniePliku = false;
                        // Each source column becomes one grid row, with its name in the first cell
                        // and the mapping combo in column 1. Row index i therefore matches column
                        // index i of `dTable`.
                        for (int i = 0; i < dTable.Columns.Count; i++)
                        {
                            dataGridView1.Rows.Add(dTable.Columns[i].ColumnName);

                            setCellComboBoxItems(dataGridView1, i, 1, ComboboxLista);
                        }
                        dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;


                        if (wyswietlajMessageBox == true)
                        {
                            MessageBox.Show("Otwarto plik pomyślnie", "Otwarto pomyślnie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception x)
                    {
                        if (wyswietlajMessageBox == true)
                        {
                            MessageBox.Show(x.Message);
                        }
                        else
                        {
                            throw x;
                        }
                        
                    }
                }
            }
        }


        private void wczytajXLS(string source, bool wyswietlajMessageBox = true)
        {
            if (wyswietlajMessageBox == true)
            {
                MessageBox.Show("Starszy format XLS jest niezalecany, ponieważ może powodować błędy w niektórych sytuacjach.\n\nZalecamy zapisanie pliku do nowszego formatu - XLSX.", "Zalecany format XLSX", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            dataGridView1.Rows.Clear();
            System.Data.DataTable sheet = null;
            try
            {
                // The Jet provider reads legacy workbooks. `HDR=YES` takes the first row as column
                // names, and `IMEX=1` makes the provider treat columns with mixed types as text.
                string excelConnectionString = @"Provider=Microsoft.Jet.OleDb.4.0; data source=" + source + "; Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                //Create the connection object
                excelConn = new OleDbConnection(excelConnectionString);
                excelConn.Open();

                sheet = excelConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                // The sheet list is built only when the combo is empty. Otherwise the sheet
                // already selected there is read.
                if(arkuszeCombo.Items.Count == 0)
                {
                    for (int i = 0; i < sheet.Rows.Count; i++)
                    {
                        arkuszeCombo.Items.Add(sheet.Rows[i]["TABLE_NAME"].ToString());
                    }
                    arkuszeCombo.SelectedIndex = 0;
                }
                // Closing brackets are removed from the table name so it can be wrapped in [ ] in
                // the query without ending the identifier early.
                string obecnyArkusz = arkuszeCombo.Text.Replace("]", "");

                string query = " select * from [" + obecnyArkusz + "]";

                // Create the OLEDatadapter, to execute the query
                OleDbDataAdapter adapter = new OleDbDataAdapter(query, excelConn);

                //Creates the  dataset table 
                DataSet dt = new DataSet();
                // The DataSet table is named with the same bracketed name, so the lookup two lines
                // below finds it.
                adapter.Fill(dt, "[" + obecnyArkusz + "]");

                excelConn.Close();
                dTable = dt.Tables["[" + obecnyArkusz + "]"];

                for (int i = 0; i < dTable.Columns.Count; i++)
                {
                    dataGridView1.Rows.Add(dTable.Columns[i].ColumnName);
                    setCellComboBoxItems(dataGridView1, i, 1, ComboboxLista);
                }
                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            catch (Exception ex)
            {
                if (wyswietlajMessageBox == true)
                {
                    MessageBox.Show(ex.Message);
                }
                else
                {
                    throw ex;
                }
                
            }
            finally
            {
                // Closed after an error too, so the file is not left open.
                if (excelConn != null)
                {
                    excelConn.Close();
                }
            }
        }

        /// <summary>
        /// The EPPlus package is disposed by the using block, so the file is released after one
        /// read. Worksheets are addressed from 1, which is why both the loop and the selected-index
        /// lookup add 1.
        /// </summary>
        private void wczytajXLSX(string source, bool wyswietlajMessageBox = true)
        {
            dataGridView1.Rows.Clear();
            try
            {
                using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(source)))
                {
                    if (arkuszeCombo.Items.Count == 0)
                    {
                        for (int i = 0; i < excelPackage.Workbook.Worksheets.Count; i++)
                        {
                            arkuszeCombo.Items.Add(excelPackage.Workbook.Worksheets[i + 1].Name);
                        }
                        arkuszeCombo.SelectedIndex = 0;
                    }
                    dTable = this.WorksheetToDataTable(excelPackage.Workbook.Worksheets[arkuszeCombo.SelectedIndex + 1]);
                    for (int i = 0; i < dTable.Columns.Count; i++)
                    {
                        dataGridView1.Rows.Add(dTable.Columns[i].ColumnName);
                        setCellComboBoxItems(dataGridView1, i, 1, ComboboxLista);
                    }
                }
                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            catch (Exception ex)
            {
                if (wyswietlajMessageBox == true)
                {
                    MessageBox.Show(ex.Message);
                }
                else
                {
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Converts a worksheet to an all-string DataTable. Row 1 supplies the column names, and
        /// every later row becomes one DataRow in which empty cells hold "".
        /// </summary>
        private DataTable WorksheetToDataTable(ExcelWorksheet oSheet)
        {
            int totalRows = oSheet.Dimension.End.Row;
            int totalCols = oSheet.Dimension.End.Column;
            DataTable dt = new DataTable(oSheet.Name);
            DataRow dr = null;
            // A column is added for every header cell, even a blank one, so the table always has
            // `totalCols` columns and `dr[j - 1]` stays in range.
            for (int i = 1; i <= totalRows; i++)
            {
                if (i > 1) dr = dt.Rows.Add();
                for (int j = 1; j <= totalCols; j++)
                {
                    if (i == 1)
                    {
                        if(!String.IsNullOrWhiteSpace(oSheet.Cells[i, j].Value?.ToString()))
                        {
                            string nazwaKolumny = oSheet.Cells[i, j].Value.ToString();
                            bool czyIstniejeKolumna = dt.Columns.Contains(nazwaKolumny);
                            int poprzedniaProba = 1;
                            string przedostatniaNazwa = nazwaKolumny;
                            // Duplicate header names get the first free numeric suffix. For
                            // headers "Cena", "Cena", "Cena": the second finds "Cena" taken and
                            // becomes "Cena_1". The third finds "Cena" and "Cena_1" taken and
                            // becomes "Cena_2".
                            while (czyIstniejeKolumna)
                            {
                                przedostatniaNazwa = nazwaKolumny+"_"+poprzedniaProba.ToString();
                                czyIstniejeKolumna = dt.Columns.Contains(przedostatniaNazwa);
                                poprzedniaProba++;
                            }
                            dt.Columns.Add(przedostatniaNazwa);
                        }
                        else
                        {
                            // A blank name lets the DataTable assign its own default column name.
                            dt.Columns.Add("");
                        }
                        
                    }
                    else
                    {
                        if(oSheet.Cells[i, j].Value != null)
                        {
                            dr[j - 1] = oSheet.Cells[i, j].Value.ToString();
                        }
                        else
                        {
                            dr[j - 1] = "";
                        }
                    }
                 }
             }
             return dt;
         }

        /// <summary>
        /// Runs on the UI thread for each item the worker reports. The bar is forced to 100 on the
        /// last item, whatever percentage was reported. Success and error totals are kept as
        /// integers in the texts of `label13` and `label16`.
        /// </summary>
        private void updImpWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progress = e.UserState as WiadomoscDoBG;
            progressBar1.Value = e.ProgressPercentage;

            if (progress.nr == progress.suma)
            {
                progressBar1.Value = 100;
            }

            if(progress.sukces == true)
            {
                // A successful item is recorded in one of three ways: as deleted, as plain success
                // when there is no message, or as success with a message. A failure is recorded
                // with its message and counted as an error.
                if(progress.usuniety == true)
                {
                    checkFrom.dodajInfo(progress.symbolTw, progress.nazwaTw, progress.typ, true);
                }
                else if(progress.wiadomosc == null || progress.wiadomosc == "")
                {
                    checkFrom.dodajInfo(progress.symbolTw, progress.nazwaTw, progress.typ);
                }else
                {
                    checkFrom.dodajInfo(progress.symbolTw, progress.nazwaTw, progress.typ, progress.wiadomosc);
                }
                int importPoprawnych = int.Parse(label13.Text);
                label13.Text = (importPoprawnych + 1).ToString();
            }
            else
            {
                checkFrom.dodajInfo(progress.symbolTw, progress.nazwaTw, progress.wiadomosc);
                int importBledow = int.Parse(label16.Text);
                label16.Text = (importBledow + 1).ToString();
            }
            // The message on the progress object is cleared once it has been recorded.
            progress.czyscMsg();
        }

        private void updImpWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 100;
            odblokujInterfejs();
            // When timed operation is enabled and the timer is stopped, the timer is restarted and
            // the results window is not shown.
            if(checkBoxTimerUruchamiaj.Checked == true && timerAutoOperacji.Enabled == false)
            {
                timerAutoOperacji.Enabled = true;
            }
            else
            {
                checkFrom.Show();
            }

            
            
        }



        /// <summary>
        /// Ends the session started in the constructor. Errors are ignored so that closing the form
        /// never fails.
        /// </summary>
        private void Wizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                sub.Zakoncz();
            }
            catch { }
        }

        /// <summary>
        /// The operation type is saved as `SelectedIndex` + 1, so the first item is stored as 1.
        /// All errors are ignored.
        /// </summary>
        private void UI_Zapisz()
        {
            try{
                if(UI_Zaladowane == true)
                {
                    Properties.Settings.Default.UI_autoSkracanie = checkBoxSkracaj.Checked;
                    Properties.Settings.Default.UI_TimerCo = (int)numericTimerCzas.Value;
                    Properties.Settings.Default.UI_TimerRodzajOperacji = comboBoxTimerRodzajOperacji.SelectedIndex + 1;
                    Properties.Settings.Default.Save();
                }

            }
            catch(Exception)
            {
                
            }
        }

        private void UI_Zaladuj()
        {
            try
            {
                checkBoxSkracaj.Checked = Properties.Settings.Default.UI_autoSkracanie;
                numericTimerCzas.Value = Properties.Settings.Default.UI_TimerCo;
                // Only stored values 1 to 3 map back to combo indexes 0 to 2. Anything else, such
                // as 0 on a fresh install, selects index 2, the third item.
                if (Properties.Settings.Default.UI_TimerRodzajOperacji >= 1 && Properties.Settings.Default.UI_TimerRodzajOperacji <= 3)
                {
                    comboBoxTimerRodzajOperacji.SelectedIndex = Properties.Settings.Default.UI_TimerRodzajOperacji-1;
                }
                else
                {
                    comboBoxTimerRodzajOperacji.SelectedIndex = 2;
                }

            }
            catch (Exception)
            {

            }
        }
    }
} 
