/*
 * Runs on a background worker and updates existing products in the Subiekt database from the rows
 * of dTable. Each dTable column i is mapped to a target field by the text in
 * dataGridView1.Rows[i].Cells[1], and that mapping decides which column supplies the lookup key
 * and which columns set units, custom values, prices and kit membership. For each row, the product
 * is found by the key chosen in kluczUpdatu. Optional checkboxes clear its features, photos,
 * barcodes or components, and the mapped values are then applied. The product is then saved and
 * closed, or deleted when znajdzCeche asks for it. Every row, whether it succeeds or fails, is
 * reported through ReportProgress with a WiadomoscDoBG message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ADODB;
using GenericParsing;
using System.ComponentModel;
using System.Threading;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {

        private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The current priority is saved so it can be restored once the row loop ends, whether
            // the loop ends by cancellation, the demo limit or running out of rows.
            ThreadPriority priorytet = Thread.CurrentThread.Priority;
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            InsERT.Towar towar;
            InsERT.TowaryManager subTm = sub.TowaryManager;

            // The object created here is only a starting value, so that the catch block always has
            // something to close; it is closed at once, and closing it again there fails silently.
            // Every successful key lookup below replaces it with the loaded product.
            towar = subTm.DodajTowar();
            towar.Zamknij();

            // A failing row never stops the loop: the catch block reports it and moves on to the
            // next row.
            for (int r = 0; r < dTable.Rows.Count; r++)
            {
                // In demo mode only the rows with indexes 0 to 4 are processed, so five rows at
                // most. The check runs before the try, so a break here skips the finally cleanup
                // for that iteration.
                if (worker.CancellationPending || (demo && r >= 5))
                {
                    break;
                }
                WiadomoscDoBG wiadomoscDoBG = new WiadomoscDoBG();
                wiadomoscDoBG.typ = true;
                try
                {
                    // Each case scans the mapped columns for the one whose field name equals the
                    // key, then loads the matching product into towar. The inner break leaves the
                    // column loop and the outer break leaves the switch. A missing product or an
                    // empty key throws, which sends the row to the catch block as a failure.
                    switch (kluczUpdatu)
                    {
                        case "Symbol":
                            for (int i = 0; i < dTable.Columns.Count; i++)
                            {
                                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Symbol"))
                                {
                                    string symbol = dTable.Rows[r].ItemArray[i].ToString();
                                    // Only an empty string is rejected here, and the value is
                                    // cleaned of Cyrillic characters only after that check.
                                    if (symbol != "")
                                    {
                                        symbol = CyrillicCleaner.ClearFromCyrillic(symbol);
                                        if (subTm.IstniejeWg(symbol, InsERT.TowarParamWyszukEnum.gtaTowarWgSymbolu))
                                        {
                                            towar = subTm.WczytajTowarWg(symbol, InsERT.TowarParamWyszukEnum.gtaTowarWgSymbolu);
                                            break;
                                        }
                                        else
                                        {
                                            throw new SystemException("Nie znaleziono towaru o takim symbolu (" + symbol + "); ");
                                        }
                                    }
                                    else
                                    {
                                        throw new SystemException("Puste pole symbol; ");
                                    }
                                }
                            }
                            break;
                        case "KodKreskowyPodstawowy":
                            for (int i = 0; i < dTable.Columns.Count; i++)
                            {
                                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("KodKreskowyPodstawowy"))
                                {
                                    string KodKreskowyPodstawowy = dTable.Rows[r].ItemArray[i].ToString();
                                    if (KodKreskowyPodstawowy != "")
                                    {
                                        KodKreskowyPodstawowy = CyrillicCleaner.ClearFromCyrillic(KodKreskowyPodstawowy);
                                        // The barcode is looked up through the same
                                        // Istnieje/Wczytaj pair that is used for kit products
                                        // further down.
                                        if (subTm.Istnieje(KodKreskowyPodstawowy))
                                        {
                                            towar = subTm.Wczytaj(KodKreskowyPodstawowy);
                                            break;
                                        }
                                        else
                                        {
                                            throw new SystemException("Nie znaleziono towaru o takim kodzie kreskowym (" + KodKreskowyPodstawowy + "); ");
                                        }
                                    }
                                    else
                                    {
                                        throw new SystemException("Puste pole KodKreskowyPodstawowy; ");
                                    }
                                }
                            }
                            break;
                        case "SymbolUDostawcy":
                            // The for has no braces, so the whole if block is its body. Unlike the
                            // Symbol case, an empty value is not rejected here and is queried as
                            // an empty string.
                            for (int i = 0; i < dTable.Columns.Count; i++)
                                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("SymbolUDostawcy"))
                                {

                                    string SymbolUDostawcy = dTable.Rows[r].ItemArray[i].ToString();
                                    SymbolUDostawcy = CyrillicCleaner.ClearFromCyrillic(SymbolUDostawcy);
                                    // Single quotes are doubled so that the value can sit inside
                                    // the SQL string literal; for example O'Neil becomes O''Neil.
                                    SymbolUDostawcy = SymbolUDostawcy.Replace("'", "''");

                                    Recordset rs1 = new Recordset();
                                    string sql = "SELECT tw_Id FROM tw__Towar WHERE tw_DostSymbol = '" + SymbolUDostawcy + "'";
                                    rs1.CursorLocation = CursorLocationEnum.adUseClient;
                                    rs1.Open(sql, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                                    int j = 0;
                                    // Every match is loaded so that j counts them, and the one
                                    // before it closed. With more than one match, towar ends up
                                    // holding the last one read, but the row is rejected anyway by
                                    // the j > 1 check below.
                                    while (!rs1.EOF)
                                    {
                                        if (j > 0)
                                        {
                                            towar.Zamknij();
                                        }
                                        towar = subTm.Wczytaj(rs1.Fields["tw_Id"].Value);
                                        j++;
                                        rs1.MoveNext();
                                    }
                                    rs1.Close();

                                    // Exactly one match (j == 1) is accepted. The break then
                                    // leaves the column loop with that product still open in
                                    // towar.
                                    if (j == 0)
                                    {
                                        throw new SystemException("Nie znaleziono towaru o takim symbolu dostawcy (" + SymbolUDostawcy + ")");
                                    }
                                    else if (j > 1)
                                    {
                                        throw new SystemException("Istnieje kilka towarów (" + j + ") o takim samym symbolu dostawcy (" + SymbolUDostawcy + ")");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            break;
                        case "Nazwa":
                            for (int i = 0; i < dTable.Columns.Count; i++)
                            {
                                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("Nazwa"))
                                {
                                    string nazwa = dTable.Rows[r].ItemArray[i].ToString();
                                    // No emptiness check is made for names either, and the quote
                                    // doubling below is what ends up in nazwaTw for failures, so
                                    // the report shows the escaped form.
                                    nazwa = CyrillicCleaner.ClearFromCyrillic(nazwa);
                                    nazwa = nazwa.Replace("'", "''");

                                    Recordset rs1 = new Recordset();
                                    string sql = "SELECT tw_Id FROM tw__Towar WHERE tw_Nazwa = '" + nazwa + "'";
                                    rs1.CursorLocation = CursorLocationEnum.adUseClient;
                                    rs1.Open(sql, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                                    int j = 0;
                                    while (!rs1.EOF)
                                    {
                                        if (j > 0)
                                        {
                                            towar.Zamknij();
                                        }
                                        towar = subTm.Wczytaj(rs1.Fields["tw_Id"].Value);
                                        j++;
                                        rs1.MoveNext();
                                    }
                                    rs1.Close();

                                    if (j == 0)
                                    {
                                        // nazwaTw is set before throwing so that the failure
                                        // report shows the searched name and not the "(---)"
                                        // placeholder.
                                        wiadomoscDoBG.nazwaTw = nazwa;
                                        throw new SystemException("Nie znaleziono towaru o takiej nazwie");
                                    }
                                    else if (j > 1)
                                    {
                                        wiadomoscDoBG.nazwaTw = nazwa;
                                        throw new SystemException("Istnieje kilka towarów (" + j + ") o takiej nazwie");
                                    }
                                    break;
                                }
                            }
                            break;
                        default:
                            // A key starting with "Pole" names a custom field and is turned into a
                            // column name by prefixing "tw_"; for example "Pole1" queries
                            // tw_Pole1. Only the value is quote-escaped, not the key.
                            if (kluczUpdatu != null && kluczUpdatu.StartsWith("Pole"))
                            {
                                for (int i = 0; i < dTable.Columns.Count; i++)
                                {
                                    if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals(kluczUpdatu))
                                    {
                                        string wartosc = dTable.Rows[r].ItemArray[i].ToString();
                                        // Whitespace-only values are rejected here, which is
                                        // stricter than the empty-string checks in the Symbol and
                                        // barcode cases.
                                        if (string.IsNullOrWhiteSpace(wartosc))
                                        {
                                            throw new Exception("Wartość ustawiona do rozpoznawania nie może być pusta");
                                        }
                                        wartosc = CyrillicCleaner.ClearFromCyrillic(wartosc);
                                        wartosc = wartosc.Replace("'", "''");


                                        Recordset rs1 = new Recordset();
                                        string sql = "SELECT tw_Id FROM tw__Towar WHERE tw_" + kluczUpdatu + " =  '" + wartosc + "'";
                                        rs1.CursorLocation = CursorLocationEnum.adUseClient;
                                        rs1.Open(sql, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                                        int j = 0;
                                        while (!rs1.EOF)
                                        {
                                            if (j > 0)
                                            {
                                                towar.Zamknij();
                                            }
                                            towar = subTm.Wczytaj(rs1.Fields["tw_Id"].Value);
                                            j++;
                                            rs1.MoveNext();
                                        }
                                        rs1.Close();

                                        if (j == 0)
                                        {
                                            throw new SystemException("Nie znaleziono towaru o takim polu własnym " + kluczUpdatu + " (" + wartosc + ")");
                                        }
                                        else if (j > 1)
                                        {
                                            throw new SystemException("Istnieje kilka towarów (" + j + ") o takim samym polu własnym " + kluczUpdatu + " (" + wartosc + ")");
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The text added here is overwritten in the catch block, which
                                // replaces wiadomosc with the translated exception message.
                                wiadomoscDoBG.wiadomosc += "Nie znaleziono klucza według, którego ma być wyszukiwany towar; ";
                                throw new Exception(wiadomoscDoBG.wiadomosc);

                            }
                            break;
                    }
                    // When execution reaches this point, towar holds the product found by the key,
                    // so its symbol is recorded for the report.
                    wiadomoscDoBG.symbolTw = towar.Symbol;

                    // The clearing steps run before any imported values are applied, so features,
                    // photos, barcodes and components given in the row replace the existing ones
                    // rather than adding to them.
                    if (checkBoxUsunCechy.Checked)
                    {
                        foreach (InsERT.TwCecha cecha in towar.Cechy)
                        {
                            cecha.Usun();
                        }
                    }
                    if (checkBoxUsunZdjecia.Checked)
                    {
                        foreach (InsERT.TwZdjecie zdj in towar.Zdjecia)
                        {
                            zdj.Usun();
                        }
                    }
                    if (checkBoxUsunKody.Checked)
                    {
                        foreach (InsERT.TwKodKreskowy kod in towar.KodyKreskowe)
                        {
                            kod.Usun();
                        }
                    }
                    if (checkBoxCzyscKomplet.Checked)
                    {
                        foreach (InsERT.TwSkladnik skladnik in towar.Skladniki)
                        {
                            skladnik.Usun();
                        }
                    }

                    // The conversion factor defaults to 1.0, and that default is kept when the
                    // DodatkowaJmPrzelicznik column is absent or empty.
                    double przelicznik = 1.0;
                    string jm = "";
                    string jmPodstawowa = "";
                    bool jmPorownawcza = false;
                    string zkomplet = "";
                    string zkompletIlosc = "";
                    // This pass only gathers the unit and kit values. They are applied after the
                    // loop, so the order of the columns does not matter.
                    for (int i = 0; i < dTable.Columns.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("JednostkaMiary"))
                        {
                            jmPodstawowa = dTable.Rows[r].ItemArray[i].ToString();
                        }
                        else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("DodatkowaJednostkaMiary"))
                        {
                            jm = dTable.Rows[r].ItemArray[i].ToString();
                        }
                        else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("DodatkowaJmPrzelicznik"))
                        {
                            if (dTable.Rows[r].ItemArray[i].ToString() == "")
                            {
                                wiadomoscDoBG.wiadomosc += "Puste pole DodatkowaJmPrzelicznik; ";
                            }
                            else if (!double.TryParse(dTable.Rows[r].ItemArray[i].ToString(), out przelicznik))
                            {
                                przelicznik = 1.0;
                                wiadomoscDoBG.wiadomosc += "Błąd przy odczycie DodatkowaJmPrzelicznik; ";
                            }
                        }
                        else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("DodatkowaJmPorownawcza"))
                        {

                            // Matching is case-insensitive because the value is lowercased first;
                            // for example "Tak" is read as true. Any other value leaves the flag
                            // false and adds a warning.
                            string jmP = dTable.Rows[r].ItemArray[i].ToString().ToLower();
                            if (jmP == "1" || jmP == "tak" || jmP == "true" || jmP == "t")
                            {
                                jmPorownawcza = true;
                            }
                            else if (jmP == "0" || jmP == "nie" || jmP == "false" || jmP == "n")
                            {
                                jmPorownawcza = false;
                            }
                            else
                            {
                                wiadomoscDoBG.wiadomosc += "Błąd przy odczycie DodatkowaJmPorownawcza - dozwolone wartości, to: tak/nie, 1/0, true/false; ";
                            }
                        }

                        else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("zKompletu"))
                        {
                            zkomplet = dTable.Rows[r].ItemArray[i].ToString();
                        }

                        else if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals("zKompletuIlosc"))
                        {
                            zkompletIlosc = dTable.Rows[r].ItemArray[i].ToString();
                        }
                    }
                    // An empty base-unit cell keeps the product's current base unit.
                    towar.Miary.Podstawowa = (jmPodstawowa != "" ? jmPodstawowa : towar.Miary.Podstawowa);

                    if (jm != "")
                    {
                        bool istniejeJM = false;
                        // Miary is indexed from 1 to Liczba. Every existing unit with the given
                        // code gets the new factor and comparison flag.
                        for (int miara = 1; miara <= towar.Miary.Liczba; miara++)
                        {
                            if (towar.Miary[miara].Kod == jm)
                            {
                                towar.Miary[miara].Przelicznik = przelicznik;
                                towar.Miary[miara].JednostkaPorownawcza = jmPorownawcza;
                                istniejeJM = true;
                            }
                        }
                        if (!istniejeJM)
                        {
                            // A failure when adding the unit is only reported as a warning, and
                            // processing of the row continues.
                            try
                            {
                                InsERT.TwJm towarMiara = towar.Miary.Dodaj(jm);

                                towarMiara.Przelicznik = przelicznik;
                                towarMiara.JednostkaPorownawcza = jmPorownawcza;
                            }
                            catch (Exception exMiara)
                            {
                                wiadomoscDoBG.wiadomosc += "Błąd dodawania dodatkowej jednostki miary (\"" + jm + "\"): " + exMiara.Message + "; ";
                            }
                        }
                    }
                    // Each znajdzCeche call receives the product returned by the previous call, so
                    // the changes for all columns build up on one object. Their messages are
                    // appended to the row report, and a delete request from any column marks the
                    // product for deletion.
                    PozycjaRaportu pozycja = new PozycjaRaportu(towar);

                    bool usunac = false;

                    for (int i = 0; i < dTable.Columns.Count; i++)
                    {
                        pozycja = znajdzCeche(dataGridView1.Rows[i].Cells[1].Value.ToString(), dTable.Rows[r].ItemArray[i].ToString(), pozycja.getTowar(), false);
                        wiadomoscDoBG.wiadomosc += pozycja.getWiadomosc();
                        if (pozycja.czyUsunac())
                        {
                            usunac = true;
                        }

                    }


                    // The product that comes out of the column chain replaces towar, so the later
                    // steps and the save act on it.
                    towar = pozycja.getTowar();


                    // For every column and every price level, the field name is compared with
                    // "Cena <level name> netto" and "Cena <level name> brutto". A column can
                    // therefore set the net or gross price of any level by its name.
                    for (int i = 0; i < dTable.Columns.Count; i++)
                    {
                        for (int j = 1; j <= towar.Ceny.Liczba; j++)
                        {
                            string nazwaPola = "Cena " + towar.Ceny[j].Nazwa + " netto";
                            string nazwaPola2 = "Cena " + towar.Ceny[j].Nazwa + " brutto";
                            string towarValue = dTable.Rows[r].ItemArray[i].ToString();
                            // Dots become commas and "PLN" is removed before parsing with the
                            // current culture. For example, "12.50 PLN" becomes "12,50 ", which
                            // parses as 12.5 when the comma is the decimal separator.
                            towarValue = towarValue.Replace(".", ","); towarValue = towarValue.Replace("PLN", "");
                            if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals(nazwaPola))
                            {
                                float cenaA = 0;
                                if (float.TryParse(towarValue, out cenaA))
                                {
                                    towar.Ceny[j].Netto = cenaA;
                                }
                                else
                                {
                                    wiadomoscDoBG.wiadomosc += "Błąd przy odczycie ceny " + nazwaPola + "; ";
                                }
                            }

                            if (dataGridView1.Rows[i].Cells[1].Value.ToString().Equals(nazwaPola2))
                            {
                                float cenaA = 0;
                                if (float.TryParse(towarValue, out cenaA))
                                {
                                    towar.Ceny[j].Brutto = cenaA;
                                }
                                else
                                {
                                    wiadomoscDoBG.wiadomosc += "Błąd przy odczycie ceny " + nazwaPola2 + "; ";
                                }
                            }
                        }
                    }
                    // The row's product is added as a component of the kit product named in
                    // zKompletu. The kit is saved and closed separately from towar.
                    if (zkomplet != "")
                    {
                        InsERT.Towar towarKomplet = null;
                        try
                        {
                            if (subTm.Istnieje(zkomplet))
                            {
                                towarKomplet = subTm.Wczytaj(zkomplet);
                                InsERT.TwSkladnik dodanySkl = towarKomplet.Skladniki.Dodaj(towar);
                                double ilosc;
                                // A missing or unparsable quantity, including an empty cell, gives
                                // a quantity of 1.
                                if (double.TryParse(zkompletIlosc, out ilosc))
                                {
                                    dodanySkl.Ilosc = ilosc;
                                }
                                else
                                {
                                    dodanySkl.Ilosc = 1;
                                }
                                towarKomplet.Zapisz();
                                towarKomplet.Zamknij();
                            }
                            else
                            {
                                wiadomoscDoBG.wiadomosc += "Nie znaleziono takiego kompletu (" + zkomplet + "); ";
                            }
                        }
                        catch (Exception exKomplet)
                        {
                            wiadomoscDoBG.wiadomosc += exKomplet.Message + "; ";
                            if (towarKomplet != null)
                            {
                                try { towarKomplet.Zamknij(); } catch { }
                            }
                        }
                    }

                    // These overrides run after the JednostkaMiary column was applied, so the
                    // form's values take the place of the spreadsheet's base unit.
                    if (checkBox1.Checked)
                    {
                        towar.SprzedazVatId = boxStawkaVat.Text;
                        towar.Miary.Podstawowa = boxJM.Text;
                    }
                    // Row numbers in the report start at 1, while r starts at 0.
                    wiadomoscDoBG.nr = r + 1;

                    wiadomoscDoBG.nazwaTw = towar.Nazwa;
                    wiadomoscDoBG.suma = dTable.Rows.Count;
                    // A product marked for deletion is deleted and neither saved nor closed, and
                    // the row still counts as a success.
                    if (usunac)
                    {
                        wiadomoscDoBG.usuniety = true;
                        towar.Usun(false);
                        wiadomoscDoBG.sukces = true;

                    }
                    else
                    {
                        // The conversion check runs before the save, so anything it changes on
                        // towar is saved with the product.
                        sprawdzPrzeliczanieImport(r, towar, wiadomoscDoBG);
                        towar.Zapisz();
                        towar.Zamknij();
                        wiadomoscDoBG.sukces = true;
                    }
                    // Integer division sets the percentage; for example, with 200 rows the last
                    // row (r = 199) reports 99. Rows.Count is at least 1 inside the loop, so the
                    // division never divides by zero.
                    worker.ReportProgress((r * 100) / dTable.Rows.Count, wiadomoscDoBG);
                    continue;
                }
                catch (Exception error)
                {
                    // towar may already be closed, either by the save path or by the starting
                    // value, so errors from closing it are ignored.
                    try
                    {
                        towar.Zamknij();
                    }
                    catch
                    {

                    }
                    wiadomoscDoBG.nr = r + 1;
                    if (wiadomoscDoBG.nazwaTw == null)
                    {
                        wiadomoscDoBG.nazwaTw = "(---)";
                    }
                    // The translated error replaces the whole message, so any warnings gathered
                    // earlier in the row are dropped from a failure report.
                    wiadomoscDoBG.wiadomosc = HResultTlumacz.ZnajdzBlad(error.Message);
                    wiadomoscDoBG.sukces = false;
                    worker.ReportProgress((r * 100) / dTable.Rows.Count, wiadomoscDoBG);
                    continue;
                }
                finally
                {
                    // Temporary photo files are removed after every processed row, whether it
                    // succeeded or failed.
                    UsunZdjeciaTemp();
                }
            }
            // The priority saved at the start is restored only after the loop exits normally; an
            // exception thrown outside the per-row try would skip this line.
            Thread.CurrentThread.Priority = priorytet;
        }
    }
}
