/*
 * Part of the import wizard form that reads and writes Subiekt's SQL dictionary tables through the
 * ADODB connection subConn and recalculates a product's record price from its import data. Lookup
 * helpers build a SELECT, read only the first row and return its id, or -1 when nothing matches or
 * the query throws, so callers treat -1 as "missing". The three creators for features, groups and
 * models share one pattern: read the next free id from ins_ident, insert the row with that id,
 * then store id + 1 back. The VAT helpers load the visible rates once into stawkiVAT and then
 * match a cell value by symbol, name or percentage. Errors found while importing a row are
 * appended to wdBG.wiadomosc rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using InsERT;
using System.Data.Odbc;
using System.Data.OleDb;
using OfficeOpenXml;
using ADODB;
using GenericParsing;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Reflection;
using System.Security.Principal;
using System.Data.SqlClient;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        OleDbConnection excelConn;
        private List<String> pwRoz;
        public CheckListForm checkFrom;
        string allRodzaj;
        bool demo;
        public bool bladSubiekta = false;
        private bool UI_Zaladowane = false;
        private bool NieZmieniajNazwy = false;
        private bool CzyJestNowszaWersja = false;
        /// <summary>
        /// COM entry point to Subiekt; dodajCecheDoSGT asks its TowaryManager for a product object,
        /// while the SQL helpers below go through subConn instead.
        /// </summary>
        private InsERT.Subiekt sub;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button wczytajbt;
        private System.Windows.Forms.TextBox textBoxSciezkaPliku;
        private System.Windows.Forms.Button przegladajbt;
        private System.Windows.Forms.OpenFileDialog openExcelFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.BindingSource twTowarBindingSource;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox boxStawkaVat;
        private System.Windows.Forms.ComboBox comboRodzaj;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox boxJM;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button importBtn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox rozpoznajCombo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button updateBtn;
        private System.Windows.Forms.Button updInsBtn;
        public System.ComponentModel.BackgroundWorker updateWorker;
        private System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button zatrzymajButton;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        public System.ComponentModel.BackgroundWorker importWorker;
        public System.ComponentModel.BackgroundWorker updImpWorker;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Button pokazRaportBtn;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxUsunCechy;
        private System.Windows.Forms.CheckBox checkBoxUsunZdjecia;
        private System.Windows.Forms.CheckBox checkBoxUsunKody;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox arkuszeCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxSkracaj;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox checkBoxZostawSymbol;
        private System.Windows.Forms.LinkLabel linkLabelKup;
        private System.Windows.Forms.CheckBox checkBoxCzyscKomplet;
        private System.Windows.Forms.Button buttonOtworzSchemat;
        private System.Windows.Forms.Button buttonZapiszSchemat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkBoxNieImportujGdyIstnieje;
        private System.Windows.Forms.LinkLabel labelWersja;
        private System.Windows.Forms.Panel panelWyslij;
        private System.Windows.Forms.Label labelZglosBlad;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labelWyslijSugestie;
        private System.Windows.Forms.Button buttonWyczysc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExcel;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSubiekt;
        private System.Windows.Forms.CheckBox checkBoxZostawNazwe;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label labelTimerPozostaloCzasu;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numericTimerCzas;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboBoxTimerRodzajOperacji;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxTimerUruchamiaj;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timerAutoOperacji;

        /// <summary>
        /// For row k of dTable, looks at every column whose grid mapping (row i of dataGridView1,
        /// cell 1) names one of the two import recalculation flags and, when the flag is true,
        /// overwrites tw.CenaKartotekowa. The loop uses the same index i for dTable columns and
        /// grid rows, so grid row i must describe dTable column i. If both flags are mapped and
        /// true, the one in the later column wins because it is applied last.
        /// </summary>
        private void sprawdzPrzeliczanieImport(int k, InsERT.Towar tw, WiadomoscDoBG wdBG)
        {
            // sprawdza wartosci ImportPrzeliczBezCła pliku w celu wykonania ew. kalkulacji
            for (int i = 0; i < dTable.Columns.Count; i++)
            {

                // True is "1", "TAK", "TRUE", "T" or "Y" and false is "0", "NIE", "FALSE", "F" or
                // "N", compared without regard to case. Anything else, an empty cell included,
                // only adds an error message and leaves the price alone.
                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("ImportPrzeliczBezCła"))
                {
                    string temp = dTable.Rows[k].ItemArray[i].ToString();
                    if (temp.Equals("1") || temp.ToUpper().Equals("TAK") || temp.ToUpper().Equals("TRUE") || temp.ToUpper().Equals("T") || temp.ToUpper().Equals("Y"))
                    {
                        // wyliczenie ceny kartotekowej: CenaKartotekowa = ImportWartoscPLN

                        try
                        {
                            // The price becomes the import value in PLN with no surcharge. A
                            // failure is recorded in the row message and the loop carries on with
                            // the next column.
                            tw.CenaKartotekowa = tw.Import.WartoscPLN;
                        }
                        catch (Exception e5)
                        {
                            wdBG.wiadomosc += "Błąd podczas przeliczania ceny kartotekowej z importu: " + e5.Message + ";";
                        }
                    }
                    else if (!temp.Equals("0") && !temp.ToUpper().Equals("NIE") && !temp.ToUpper().Equals("FALSE") && !temp.ToUpper().Equals("F") && !temp.ToUpper().Equals("N"))
                    {
                        // Messages end with "; " so several errors for one row can be concatenated
                        // into one string.
                        wdBG.wiadomosc += "Błędna wartość pola ImportPrzeliczBezCła - musi być: 0/1/TAK/NIE/TRUE/FALSE; ";
                    }
                }
                else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("ImportPrzeliczZCłem"))
                {
                    string temp = dTable.Rows[k].ItemArray[i].ToString();
                    if (temp.Equals("1") || temp.ToUpper().Equals("TAK") || temp.ToUpper().Equals("TRUE") || temp.ToUpper().Equals("T") || temp.ToUpper().Equals("Y"))
                    {
                        // wyliczenie ceny kartotekowej: CenaKartotekowa = ImportWartoscPLN + narzut cła
                        // pobranie wartosci z narzutu celnego
                        try
                        {
                            // Takes the surcharge at index 1 of tw.Import.Narzuty and adds its
                            // Wartosc to the PLN value; for example 100.00 + 23.00 gives a record
                            // price of 123.00. Any error, such as no entry at that index, is
                            // caught and reported in the row message.
                            TwNarzut narzutCelny = tw.Import.Narzuty[1];
                            tw.CenaKartotekowa = tw.Import.WartoscPLN + narzutCelny.Wartosc;
                        }
                        catch (Exception e5)
                        {
                            wdBG.wiadomosc += "Błąd podczas przeliczania ceny kartotekowej z cłem: " + e5.Message + ";";
                        }

                    }
                    else if (!temp.Equals("0") && !temp.ToUpper().Equals("NIE") && !temp.ToUpper().Equals("FALSE") && !temp.ToUpper().Equals("F") && !temp.ToUpper().Equals("N"))
                    {
                        wdBG.wiadomosc += "Błędna wartość pola ImportPrzeliczZCłem - musi być: 0/1/TAK/NIE/TRUE/FALSE; ";
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new product feature named nazwaCechy to sl_CechaTW and returns true, or false on
        /// any exception. It uses the ins_ident counter for 'sl_CechaTw' as the new id, so the id
        /// is not read back from the table.
        /// </summary>
        private bool dodajCecheDoSGT(string nazwaCechy)
        {
            Towar tw = sub.TowaryManager.DodajTowar();
            ADODB.Recordset rs = new ADODB.Recordset();
            try
            {
                // ins_ident holds the next id to hand out; with a client-side cursor the recordset
                // stays readable after the commands below run on the same connection.
                string query = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                int id = 0;
                // The loop reads only the first row; if there is none, id stays 0 and the insert
                // uses 0.
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["ido_wartosc"].Value;
                    break;
                }

                // The insert runs before the counter is raised, so if it fails the counter keeps
                // its value and the next attempt reuses the same id.
                string sql = @"INSERT INTO sl_CechaTW (ctw_Id,ctw_Nazwa) VALUES(?,?);";

                ADODB.Command command = new ADODB.Command();
                command.ActiveConnection = subConn;
                command.CommandText = sql;
                command.CommandType = CommandTypeEnum.adCmdText;
                ADODB.Parameter nId = command.CreateParameter("ctw_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id);
                command.Parameters.Append(nId);
                // The name parameter is declared as 50 characters; longer names are cut by the
                // caller, as for groups.
                ADODB.Parameter nName = command.CreateParameter("ctw_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwaCechy);
                command.Parameters.Append(nName);
                Object o = Type.Missing;
                Object o2 = Type.Missing;
                command.Execute(out o, ref o2, (int)ExecuteOptionEnum.adExecuteNoRecords);

                // Moves the counter on by one; for example a counter of 15 gives the new feature
                // id 15 and leaves 16 for the next caller.
                ADODB.Command command2 = new ADODB.Command();
                command2.ActiveConnection = subConn;
                string sql2 = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_CechaTw';";
                command2.CommandText = sql2;
                command2.CommandType = CommandTypeEnum.adCmdText;
                ADODB.Parameter nId2 = command2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id + 1);
                o = Type.Missing;
                o2 = Type.Missing;
                command2.Parameters.Append(nId2);
                command2.Execute(out o, ref o2, (int)ExecuteOptionEnum.adExecuteNoRecords);

                rs.Close();
                return true;
            }
            catch (Exception)
            {
                // Only the recordset is closed here; statements that already ran are not rolled
                // back, so a failure after the insert leaves the row in place.
                if (rs != null)
                    if (rs.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        rs.Close();
                return false;
            }
        }

        /// <summary>
        /// Adds a product group to sl_GrupaTW with the same counter scheme as dodajCecheDoSGT,
        /// reading and bumping the 'sl_GrupaTw' entry in ins_ident. Returns true on success and
        /// false on any exception.
        /// </summary>
        private bool dodajGrupeDoSGT(string nazwa)
        {
            // Count() here counts characters, so a name longer than 50 is cut to its first 50 to
            // fit the declared 50-character parameter.
            if (nazwa.Count() > 50)
                nazwa = nazwa.Substring(0, 50);

            ADODB.Recordset rs = new ADODB.Recordset();
            try
            {
                string query = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                int id = 0;
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["ido_wartosc"].Value;
                    break;
                }

                string sql = @"INSERT INTO sl_GrupaTW (grt_Id,grt_Nazwa) VALUES(?,?);";

                ADODB.Command command = new ADODB.Command();
                command.ActiveConnection = subConn;
                command.CommandText = sql;
                command.CommandType = CommandTypeEnum.adCmdText;
                ADODB.Parameter nId = command.CreateParameter("grt_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id);
                command.Parameters.Append(nId);
                ADODB.Parameter nName = command.CreateParameter("grt_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwa);
                command.Parameters.Append(nName);
                Object o = Type.Missing;
                Object o2 = Type.Missing;
                command.Execute(out o, ref o2, (int)ExecuteOptionEnum.adExecuteNoRecords);

                ADODB.Command command2 = new ADODB.Command();
                command2.ActiveConnection = subConn;
                // Stores id + 1 so the next group gets a fresh id; a counter of 7 gives this group
                // id 7 and leaves 8.
                string sql2 = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_GrupaTw';";
                command2.CommandText = sql2;
                command2.CommandType = CommandTypeEnum.adCmdText;
                ADODB.Parameter nId2 = command2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id + 1);
                o = Type.Missing;
                o2 = Type.Missing;
                command2.Parameters.Append(nId2);
                command2.Execute(out o, ref o2, (int)ExecuteOptionEnum.adExecuteNoRecords);

                rs.Close();
                return true;
            }
            catch (Exception)
            {
                // The recordset may still be open if the exception came from one of the commands,
                // so it is closed before reporting failure.
                if (rs != null)
                    if (rs.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        rs.Close();

                return false;
            }
        }

        /// <summary>
        /// Returns the ctw_Id of the first feature with exactly this name, or -1 when there is none
        /// or the query fails.
        /// </summary>
        private int getIDCechy(string nazwa)
        {
            int result = -1;
            try
            {
                // Doubling apostrophes keeps the name inside the SQL string literal; for example
                // Kid's becomes Kid''s.
                nazwa = nazwa.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT ctw_Id FROM sl_CechaTw WHERE ctw_Nazwa = '" + nazwa + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["ctw_Id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Same lookup as getIDCechy against the group dictionary; -1 means not found or error, and
        /// callers such as an import can use it to decide whether to call dodajGrupeDoSGT.
        /// </summary>
        private int getIDGrupy(string nazwa)
        {
            int result = -1;
            try
            {
                nazwa = nazwa.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT grt_Id FROM sl_GrupaTw WHERE grt_Nazwa = '" + nazwa + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["grt_Id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Finds a discount by its name in sl_Rabat; returns the first matching rt_id or -1.
        /// </summary>
        private int getIDRabatu(string nazwa)
        {
            int result = -1;
            try
            {
                nazwa = nazwa.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT rt_id FROM sl_Rabat WHERE rt_Nazwa = '" + nazwa + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["rt_id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Looks up a discount by percentage. The value is formatted with a decimal point whatever
        /// the culture, so 5.5 becomes the string '5.5', which the server converts to a number.
        /// </summary>
        private int getIDRabatu(double procent)
        {
            int result = -1;
            try
            {
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT rt_id FROM sl_Rabat WHERE rt_Procent = '" + procent.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                // Only the first matching discount is used; when several share a percentage, the
                // one the server returns first wins.
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["rt_id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Maps a contractor symbol to its kh_Id in kh__Kontrahent; -1 when the symbol is unknown
        /// or the query fails.
        /// </summary>
        private int getIdPodmiotu(string symbol)
        {
            int result = -1;
            try {
                symbol = symbol.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = '" + symbol + "'";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["kh_Id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }
        
        /// <summary>
        /// Returns the value list for an extra field: it first reads the SQL text stored in
        /// pw_Pole.pwp_Select for the field named nazwaPola, then runs that SQL and turns each row
        /// into a PW_SlownikObj. An empty list means no such field, no stored query, or an error.
        /// </summary>
        private List<PW_SlownikObj> getPW_SlownikObjs(string nazwaPola)
        {
            List<PW_SlownikObj> result = new List<PW_SlownikObj>();
            string query = "";
            try
            {
                nazwaPola = nazwaPola.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query2 = "SELECT pwp_Nazwa, pwp_Select FROM pw_Pole WHERE pwp_Nazwa = '" + nazwaPola + "'";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query2, subConn);
                while (!rs.EOF)
                {
                    // Only the first definition is taken; a DBNull value turns into an empty
                    // string through ToString and so skips the second step.
                    query = (rs.Fields["pwp_Select"].Value).ToString();

                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            // The stored query runs only when it is non-empty.
            if(query != null && query != "")
            {
                try
                {
                    ADODB.Recordset rs = new ADODB.Recordset();
                    rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                    rs.Open(query, subConn);
                    while (!rs.EOF)
                    {
                        PW_SlownikObj row = new PW_SlownikObj();
                        // Column 0 must hold an int id and column 1 the displayed value. If a cast
                        // fails, the exception is swallowed and the rows already added are still
                        // returned.
                        row.Id = (int)rs.Fields[0].Value;
                        row.Wartosc = rs.Fields[1].Value.ToString();
                        result.Add(row);
                        rs.MoveNext();
                    }
                    rs.Close();
                }
                catch(Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all VAT rates with vat_CzyWidoczna = 1 into StawkaVAT objects. There is no catch
        /// here, so a database error reaches the caller.
        /// </summary>
        public List<StawkaVAT> getStawkiVAT()
        {
            List<StawkaVAT> result = new List<StawkaVAT>();
            ADODB.Recordset rs = new ADODB.Recordset();
            string query2 = "SELECT vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol FROM sl_StawkaVAT WHERE vat_CzyWidoczna=1";
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(query2, subConn);
            while (!rs.EOF)
            {
                result.Add(new StawkaVAT((int)rs.Fields["vat_Id"].Value, rs.Fields["vat_Nazwa"].Value.ToString(), (decimal)rs.Fields["vat_Stawka"].Value, rs.Fields["vat_Symbol"].Value.ToString()));
                rs.MoveNext();
            }
            rs.Close();
            return result;
        }

        /// <summary>
        /// Resolves a VAT cell value to a rate, first by symbol or name and then by percentage;
        /// returns null when nothing matches.
        /// </summary>
        private StawkaVAT ZnajdzStawke(string wartosc)
        {
            // The rate list is loaded on first use and loaded again whenever it is empty.
            if (stawkiVAT == null || (stawkiVAT != null && stawkiVAT.Count == 0))
                stawkiVAT = getStawkiVAT();

            // All spaces are removed, not only the outer ones, so "23 %" becomes "23%" before
            // matching.
            wartosc = wartosc.Trim().Replace(" ", "");
            // Symbol and name are compared case-insensitively; the first rate in load order that
            // matches is returned.
            StawkaVAT result = stawkiVAT.Where(s => s.Symbol.ToLower() == wartosc.ToLower() || s.Nazwa.ToLower() == wartosc.ToLower()).FirstOrDefault();

            if (result == null)
            {
                decimal stawkaDec = -1;
                // Dots are turned into commas and '%' is dropped before parsing, so this path
                // expects the current culture to read a comma as the decimal separator. For
                // example "0.23" becomes "0,23", parses as 0.23 and is raised to 23 below, while
                // "23%" parses as 23 directly.
                if (decimal.TryParse(wartosc.Replace(".", ",").Replace("%", ""), out stawkaDec))
                {
                    // Values below 1 are taken as fractions and multiplied by 100; 0 stays 0, so a
                    // zero rate still matches.
                    if (stawkaDec < 1)
                        stawkaDec = stawkaDec * 100;
                    result = stawkiVAT.Where(s => s.Stawka == stawkaDec).FirstOrDefault();
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the names of the extra fields in pw_Pole whose pwp_TypObiektu equals -14, using
        /// the connection passed in rather than subConn. Any error yields the names read so far.
        /// </summary>
        private List<String> getNazwyRozszPW(ADODB.Connection sqlConn)
        {
            List<String> lista = new List<string>();
            try
            {
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT pwp_Nazwa FROM pw_Pole WHERE pwp_TypObiektu=-14";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, sqlConn);
                while (!rs.EOF)
                {
                    lista.Add((String)rs.Fields["pwp_Nazwa"].Value);
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception)
            {

            }
            return lista;
        }

        /// <summary>
        /// Maps a country-of-origin code to its krp_Id; -1 when the code is unknown or the query
        /// fails.
        /// </summary>
        private int getIDKrajuPochodzenia(string kod)
        {
            int result = -1;
            try
            {
                kod = kod.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT krp_Id FROM sl_KrajPochodzenia WHERE krp_Kod = '" + kod + "'";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["krp_Id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Finds the id of an additional unit of measure for one product: the unit code must match
        /// jm_IdJednMiary and the row must belong to product idTw. Returns -1 when that product has
        /// no such unit.
        /// </summary>
        private int getIDDodatkowejJm(string jm, int idTw)
        {
            int result = -1;
            try
            {
                jm = jm.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                // idTw is an int, so it is written into the SQL as a number with no quoting.
                string query = "SELECT jm_Id FROM tw_JednMiary WHERE jm_IdJednMiary = '" + jm + "' AND jm_IdTowar = " + idTw.ToString();
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (int)rs.Fields["jm_Id"].Value;
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Adds a product model to sl_ModelTw with the same counter scheme as the group and feature
        /// creators, using the 'sl_ModelTw' entry in ins_ident. Names over 50 characters are cut
        /// first, and the method returns false on any exception.
        /// </summary>
        public bool UtworzModel(string nazwa)
        {
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);
            ADODB.Recordset rs = new ADODB.Recordset();
            try
            {

                string query = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_ModelTw'";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                int id = 0;
                while (!rs.EOF)
                {
                    // As in the other creators, a missing counter row leaves id at 0.
                    id = (int)rs.Fields["ido_wartosc"].Value;
                    break;
                }

                string sql = @"INSERT INTO sl_ModelTw (mdt_Id,mdt_Nazwa) VALUES(?,?);";

                ADODB.Command command = new ADODB.Command();
                command.ActiveConnection = subConn;
                command.CommandText = sql;
                command.CommandType = ADODB.CommandTypeEnum.adCmdText;
                ADODB.Parameter nId = command.CreateParameter("mdt_Id", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 10000, id);
                command.Parameters.Append(nId);
                ADODB.Parameter nName = command.CreateParameter("mdt_Nazwa", ADODB.DataTypeEnum.adVarChar, ADODB.ParameterDirectionEnum.adParamInput, 50, nazwa);
                command.Parameters.Append(nName);
                Object o = Type.Missing;
                Object o2 = Type.Missing;
                command.Execute(out o, ref o2, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                ADODB.Command command2 = new ADODB.Command();
                command2.ActiveConnection = subConn;
                string sql2 = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_ModelTw';";
                command2.CommandText = sql2;
                command2.CommandType = ADODB.CommandTypeEnum.adCmdText;
                // The counter is raised only after the insert has succeeded.
                ADODB.Parameter nId2 = command2.CreateParameter("ido_wartosc", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 10000, id + 1);
                o = Type.Missing;
                o2 = Type.Missing;
                command2.Parameters.Append(nId2);
                command2.Execute(out o, ref o2, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                rs.Close();
                return true;
            }
            catch (Exception)
            {
                if (rs != null)
                    if (rs.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        rs.Close();
                return false;
            }
        }

        /// <summary>
        /// Returns every model as an id and name pair. Unlike the lookups above, it rethrows a
        /// failure as a new Exception whose message starts with a Polish description and ends with
        /// the original message.
        /// </summary>
        public List<DbResult> PobierzSlownikModeli()
        {
            List<DbResult> result = new List<DbResult>();
            try
            {
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT mdt_Id, mdt_Nazwa FROM sl_ModelTw";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    int id = (int)rs.Fields["mdt_Id"].Value;
                    string nazwa = rs.Fields["mdt_Nazwa"].Value.ToString();
                    result.Add(new DbResult() { Id = id, Nazwa = nazwa });

                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania modeli z bazy Subiekta: " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Reads the first row of tw_Parametr and returns its twp_SymbolAuto flag, which tells
        /// whether Subiekt assigns product symbols itself. Returns false when the table is empty or
        /// the read fails, for example when the value is not a bool.
        /// </summary>
        private bool CzyAutoSymbole()
        {
            bool result = false;
            try
            {
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT twp_SymbolAuto FROM tw_Parametr";
                rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
                rs.Open(query, subConn);
                while (!rs.EOF)
                {
                    result = (bool)rs.Fields["twp_SymbolAuto"].Value;
                    rs.MoveNext();
                    break;
                }
                rs.Close();
            }
            catch (Exception)
            {

            }
            return result;
        }

    }
}
