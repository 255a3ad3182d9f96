/*
 * Runs the background pass that turns the spreadsheet rows held in dTable into products, one row
 * at a time, through the TowaryManager of sub. For each row it finds the product to update by the
 * key in kluczUpdatu, either through Istnieje/Wczytaj or through a read-only ADODB query over
 * subConn built by OtworzTowaryWgKolumny, or it creates a new product of the kind given by the
 * form or the row. It then applies the columns mapped in dataGridView1 (grid row j describes table
 * column j) for units, for features through znajdzCeche, and for prices, and then saves or deletes
 * the product. Each row's outcome goes to the UI as one WiadomoscDoBG through ReportProgress. Row
 * failures are caught, so one bad row does not stop the loop, while cancellation and demo mode end
 * it early.
 */
using Subiekt_excel_import.Properties;
using System;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Returns a recordset of tw_Id values for the products whose given column equals wartosc.
        /// The column text goes into the SQL as is, while the value is bound to the single ?
        /// placeholder. Every caller here reads the rows once with EOF/MoveNext and then closes the
        /// recordset.
        /// </summary>
        private ADODB.Recordset OtworzTowaryWgKolumny(string kolumna, string wartosc)
        {
            ADODB.Command cmd = new ADODB.Command();
            cmd.ActiveConnection = subConn;
            cmd.CommandText = "SELECT tw_Id FROM tw__Towar WHERE " + kolumna + " = ?";
            // The declared size is the value's length but never below 1, so an empty value still
            // gets a positive size. The supplier-symbol and name keys can pass an empty value. For
            // example, "" gives size 1 and "AB-12" gives size 5.
            cmd.Parameters.Append(cmd.CreateParameter("wartosc", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(wartosc.Length, 1), wartosc));
            ADODB.Recordset rs = new ADODB.Recordset();
            // A client-side cursor opened forward-only and read-only fits the single pass the
            // callers make over the matches.
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly);
            return rs;
        }

            /// <summary>
            /// Worker body shared by the update worker and importWorker. It raises the thread to
            /// Highest priority for the whole loop and restores the saved priority afterwards.
            /// Results reach the UI only through ReportProgress.
            /// </summary>
            private void updImpWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            // Saved so the last line can return the worker thread to the priority it had before
            // this run.
            System.Threading.ThreadPriority priorytet = System.Threading.Thread.CurrentThread.Priority;
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
            InsERT.Towar towar = null;
            InsERT.TowaryManager tMan = sub.TowaryManager;
            // importWorker runs this loop too: every row then makes a new product.
            bool tylkoImport = worker == importWorker;

            // Grid row j in dataGridView1 holds the mapping name for table column j in Cells[1].
            // The grid must therefore have a row with a non-null value there for every table
            // column, or the row fails with an exception.
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                // Checked only between rows, so a row already started is finished and reported
                // before the loop stops.
                if (worker.CancellationPending)
                {
                    break;
                }
                // Demo mode handles rows 0 to 4 only. For example, with 20 rows, the remaining 15
                // are never touched or reported.
                if (demo & i >= 5)
                {
                    break;
                }
                // typ starts true, meaning "update an existing product". Each lookup below sets it
                // to false when nothing matches, and the row then creates a new product. An import
                // looks the product up only to refuse one that exists.
                WiadomoscDoBG wiadomosc = new WiadomoscDoBG()
                {
                    typ = !tylkoImport || checkBoxNieImportujGdyIstnieje.Checked
                };
                // Cleared so that if this row fails before anything is loaded, the catch block
                // does not close the previous row's product again, since that product was already
                // closed.
                towar = null;
                try
                {
                    if (wiadomosc.typ)
                    // Each key case uses the first column whose mapping in dataGridView1 names
                    // that key. If no column is mapped to it, typ stays true and towar stays null,
                    // so the row fails.
                    switch (kluczUpdatu)
                    {
                        // Symbol key: an empty cell fails the row. Otherwise the cleaned symbol is
                        // checked with Istnieje and loaded with Wczytaj, and a symbol that does
                        // not exist switches the row to creating a product.
                        case "Symbol":
                            {
                                for (int j = 0; j < dTable.Columns.Count; j++)
                                {
                                    if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals("Symbol"))
                                    {
                                        string symbolTw = dTable.Rows[i].ItemArray[j].ToString();
                                        if (symbolTw != "")
                                        {
                                            symbolTw = CyrillicCleaner.ClearFromCyrillic(symbolTw);
                                            if (tMan.Istnieje(symbolTw))
                                            {
                                                towar = tMan.Wczytaj(symbolTw);
                                            }
                                            else
                                            {
                                                wiadomosc.typ = false;
                                            }
                                        }
                                        else
                                        {
                                            throw new SystemException("Puste pole symbol; ");
                                        }
                                        break;
                                    }
                                }

                                break;
                            }
                        // Barcode key: uses the same Istnieje/Wczytaj calls as the symbol key,
                        // passing the cleaned barcode text. An empty cell fails the row, and no
                        // match makes the row create a product.
                        case "KodKreskowyPodstawowy":
                            {
                                for (int j = 0; j < dTable.Columns.Count; j++)
                                {
                                    if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals("KodKreskowyPodstawowy"))
                                    {
                                        string kod = dTable.Rows[i].ItemArray[j].ToString();
                                        if (kod != "")
                                        {
                                            kod = CyrillicCleaner.ClearFromCyrillic(kod);
                                            if (tMan.Istnieje(kod))
                                            {
                                                towar = tMan.Wczytaj(kod);
                                            }
                                            else
                                            {
                                                wiadomosc.typ = false;
                                            }
                                        }
                                        else
                                        {
                                            throw new SystemException("Puste pole KodKreskowyPodstawowy; ");
                                        }
                                        break;
                                    }
                                }

                                break;
                            }
                        // Supplier-symbol key: queries tw_DostSymbol directly. No match creates a
                        // product, exactly one match is updated, and several matches fail the row.
                        // An empty cell is not rejected and is searched as an empty string.
                        case "SymbolUDostawcy":
                            {
                                for (int j = 0; j < dTable.Columns.Count; j++)
                                {
                                    if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals("SymbolUDostawcy"))
                                    {
                                        string symbUDost = dTable.Rows[i].ItemArray[j].ToString();
                                        symbUDost = CyrillicCleaner.ClearFromCyrillic(symbUDost);
                                        ADODB.Recordset rs = OtworzTowaryWgKolumny("tw_DostSymbol", symbUDost);
                                        int licz = 0;
                                        // Every match is loaded in turn and the one before it
                                        // closed, so with several matches towar ends up as the
                                        // last one. The count below then rejects that case.
                                        while (!rs.EOF)
                                        {
                                            if (licz > 0)
                                            {
                                                towar.Zamknij();
                                            }
                                            towar = tMan.Wczytaj(rs.Fields["tw_Id"].Value);
                                            licz++;
                                            rs.MoveNext();
                                        }
                                        rs.Close();
                                        // With no match towar is still null, and clearing typ
                                        // sends the row down the creation branch below.
                                        if (licz == 0)
                                        {
                                            wiadomosc.typ = false;
                                        }
                                        else
                                            if (licz > 1)
                                        {
                                            // towar still holds the last loaded match at this
                                            // point, and the catch block closes it.
                                            throw new SystemException("Istnieje kilka towarów (" + licz + ") o takim samym symbolu dostawcy (" + symbUDost + ")");
                                        }
                                        break;
                                    }
                                }

                                break;
                            }
                        // Name key: works like the supplier-symbol key, but on tw_Nazwa.
                        case "Nazwa":
                            {
                                for (int j = 0; j < dTable.Columns.Count; j++)
                                {
                                    if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals("Nazwa"))
                                    {
                                        string nazwaTw = dTable.Rows[i].ItemArray[j].ToString();
                                        nazwaTw = CyrillicCleaner.ClearFromCyrillic(nazwaTw);
                                        ADODB.Recordset rs = OtworzTowaryWgKolumny("tw_Nazwa", nazwaTw);
                                        int licz = 0;
                                        while (!rs.EOF)
                                        {
                                            if (licz > 0)
                                            {
                                                towar.Zamknij();
                                            }
                                            towar = tMan.Wczytaj(rs.Fields["tw_Id"].Value);
                                            licz++;
                                            rs.MoveNext();
                                        }
                                        rs.Close();
                                        if (licz == 0)
                                        {
                                            wiadomosc.typ = false;
                                        }
                                        else
                                            if (licz > 1)
                                        {
                                            // Set before throwing so the failure report shows the
                                            // ambiguous name instead of the "(---)" placeholder.
                                            wiadomosc.nazwaTw = nazwaTw;
                                            throw new SystemException("Istnieje kilka towarów (" + licz + ") o takiej nazwie");
                                        }
                                        break;
                                    }
                                }

                                break;
                            }
                        // Any other key that starts with "Pole" is matched against the product
                        // column named tw_ plus the key. Anything else, including a null key,
                        // skips the lookup and creates a new product.
                        default:
                            {
                                if (kluczUpdatu != null && kluczUpdatu.StartsWith("Pole"))
                                {
                                    for (int j = 0; j < dTable.Columns.Count; j++)
                                    {
                                        if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals(kluczUpdatu))
                                        {
                                            string wartoscPolaWlasnego = dTable.Rows[i].ItemArray[j].ToString();
                                            // IsNullOrWhiteSpace also rejects a cell holding only
                                            // spaces, whereas the symbol and barcode keys reject
                                            // only an exactly empty string.
                                            if (string.IsNullOrWhiteSpace(wartoscPolaWlasnego))
                                            {
                                                throw new Exception("Wartość ustawiona do rozpoznawania nie może być pusta");
                                            }
                                            wartoscPolaWlasnego = CyrillicCleaner.ClearFromCyrillic(wartoscPolaWlasnego);
                                            // The column name is bracketed, with any ']' doubled,
                                            // so a key such as "Pole1" queries [tw_Pole1].
                                            ADODB.Recordset rs = OtworzTowaryWgKolumny("[tw_" + kluczUpdatu.Replace("]", "]]") + "]", wartoscPolaWlasnego);
                                            int licz = 0;
                                            while (!rs.EOF)
                                            {
                                                if (licz > 0)
                                                {
                                                    towar.Zamknij();
                                                }
                                                towar = tMan.Wczytaj(rs.Fields["tw_Id"].Value);
                                                licz++;
                                                rs.MoveNext();
                                            }
                                            rs.Close();
                                            // Unlike the other keys, a custom-field key never
                                            // creates a product: zero matches fail the row, just
                                            // as several matches do.
                                            if (licz == 0)
                                            {
                                                throw new SystemException("Nie znaleziono towaru o takim polu własnym " + kluczUpdatu + " (" + wartoscPolaWlasnego + ")");
                                            }
                                            else
                                                if (licz > 1)
                                            {
                                                throw new SystemException("Istnieje kilka towarów (" + licz + ") o takim samym polu własnym " + kluczUpdatu + " (" + wartoscPolaWlasnego + ")");
                                            }
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    wiadomosc.typ = false;
                                }

                                break;
                            }
                    }
                    // An import with the "do not import if it exists" box checked refuses any
                    // product it finds. The product's symbol and name are recorded first so the
                    // report identifies it.
                    if (tylkoImport && wiadomosc.typ)
                    {
                        wiadomosc.symbolTw = towar.Symbol;
                        wiadomosc.nazwaTw = towar.Nazwa;
                        throw new SystemException("Towar o takim kluczu (" + kluczUpdatu + ") już istnieje - nie zaimportowano; ");
                    }
                    // Updating an existing product: each checked box removes every item of that
                    // collection (features, photos, barcodes or set components) before the row's
                    // columns are applied below.
                    if (wiadomosc.typ)
                    {
                        if (checkBoxUsunCechy.Checked)
                        {
                            foreach (InsERT.TwCecha item in towar.Cechy)
                            {
                                item.Usun();
                            }
                        }
                        if (checkBoxUsunZdjecia.Checked)
                        {
                            foreach (InsERT.TwZdjecie item in towar.Zdjecia)
                            {
                                item.Usun();
                            }
                        }
                        if (checkBoxUsunKody.Checked)
                        {
                            foreach (InsERT.TwKodKreskowy item in towar.KodyKreskowe)
                            {
                                item.Usun();
                            }
                        }
                        if (checkBoxCzyscKomplet.Checked)
                        {
                            foreach (InsERT.TwSkladnik item in towar.Skladniki)
                            {
                                item.Usun();
                            }
                        }
                    }
                    else
                    {
                        // New product: the kind code is 1 (product), 2 (service), 4 (returnable
                        // packaging) or 8 (set). With checkBox1 checked, allRodzaj from the form
                        // decides for every row. Otherwise the first column mapped to "Rodzaj"
                        // decides, and with no such column the kind stays 1.
                        int rodzajTowaru = 1;
                        if (checkBox1.Checked)
                        {
                            switch (allRodzaj)
                            {
                                case "Towar":
                                    rodzajTowaru = 1;
                                    break;
                                case "Usługa":
                                    rodzajTowaru = 2;
                                    break;
                                case "Opakowanie zwrotne":
                                    rodzajTowaru = 4;
                                    break;
                                case "Komplet":
                                    rodzajTowaru = 8;
                                    break;
                                default:
                                    rodzajTowaru = 1;
                                    break;
                            }
                        }
                        else
                            for (int j = 0; j < dTable.Columns.Count; j++)
                        {
                            if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals("Rodzaj"))
                            {
                                string rodzaj = dTable.Rows[i].ItemArray[j].ToString();
                                // Text is compared in lower case and accepted with or without the
                                // Polish letter. For example, "Usluga" becomes "usluga" and gives
                                // 2.
                                if (rodzaj.ToLower() == "towar")
                                {
                                    rodzajTowaru = 1;
                                    break;
                                }
                                else if (rodzaj.ToLower() == "usługa" || rodzaj.ToLower() == "usluga")
                                {
                                    rodzajTowaru = 2;
                                    break;
                                }
                                else if (rodzaj.ToLower() == "opakowanie zwrotne" || rodzaj.ToLower() == "opakowanie")
                                {
                                    rodzajTowaru = 4;
                                    break;
                                }
                                else if (rodzaj.ToLower() == "komplet")
                                {
                                    rodzajTowaru = 8;
                                    break;
                                }
                                else
                                {
                                    // A value that is not one of the names must be a numeric code.
                                    // "8" gives 8, while "3" or "x" fails the row, and the message
                                    // naming the allowed values becomes the exception text.
                                    int intRodz = 1;
                                    if (int.TryParse(dTable.Rows[i].ItemArray[j].ToString(), out intRodz))
                                    {
                                        if (intRodz == 1 || intRodz == 2 || intRodz == 4 || intRodz == 8)
                                        {
                                            rodzajTowaru = intRodz;
                                            break;
                                        }
                                        else
                                        {
                                            wiadomosc.wiadomosc += "Nieprawidłowa wartość. Dopuszczalne wartości, to: 1, 2, 4 lub 8); ";
                                            throw new Exception(wiadomosc.wiadomosc);
                                        }

                                    }
                                    else
                                    {
                                        wiadomosc.wiadomosc += "Błąd przy odczycie Rodzaj Towaru (dopuszczalne wartości, to: 1, 2, 4 lub 8); ";
                                        throw new Exception(wiadomosc.wiadomosc);
                                    }
                                }
                            }
                        }
                        // Each code maps to its own Dodaj call. The default branch falls back to a
                        // plain product.
                        switch (rodzajTowaru)
                        {
                            case 1:
                                towar = tMan.DodajTowar();
                                break;
                            case 2:
                                towar = tMan.DodajUsluge();
                                break;
                            case 4:
                                towar = tMan.DodajOpakowanie();
                                break;
                            case 8:
                                towar = tMan.DodajKomplet();
                                break;
                            default:
                                towar = tMan.DodajTowar();
                                break;
                        }
                    }

                    //parametry pobierane z tabelki

                    double przelicznik = 1;
                    // Unit settings are gathered from the row with no break, so when several
                    // columns map to the same option, the last one wins.
                    string dodatkowaJM = "";
                    bool dodatkowaJMporownawcza = false;
                    string podstJM = "";
                    for (int j = 0; j < dTable.Columns.Count; j++)
                    {
                        string opcja = dataGridView1.Rows[j].Cells[1].Value.ToString();
                        if (opcja.Equals("JednostkaMiary"))
                        {
                            podstJM = dTable.Rows[i].ItemArray[j].ToString();
                        }
                        else if (opcja.Equals("DodatkowaJednostkaMiary"))
                        {
                            dodatkowaJM = dTable.Rows[i].ItemArray[j].ToString();
                        }
                        else if (opcja.Equals("DodatkowaJmPrzelicznik"))
                        {
                            // An empty multiplier only adds a warning and keeps the current value,
                            // which is 1 unless an earlier column set it.
                            if (dTable.Rows[i].ItemArray[j].ToString() == "")
                            {
                                wiadomosc.wiadomosc += "Puste pole DodatkowaJmPrzelicznik; ";
                            }
                            else
                                if (!double.TryParse(dTable.Rows[i].ItemArray[j].ToString(), out przelicznik))
                            {
                                // double.TryParse sets its output to 0 when it fails, so the
                                // multiplier is put back to 1. Parsing follows the current
                                // culture.
                                przelicznik = 1;
                                wiadomosc.wiadomosc += "Błąd przy odczycie DodatkowaJmPrzelicznik; ";
                            }
                        }
                        else if (opcja.Equals("DodatkowaJmPorownawcza"))
                        {
                            // Lower-cased, so "TAK", "True" or "N" are accepted. Any other text
                            // leaves the flag false and adds a warning without failing the row.
                            string wynik = dTable.Rows[i].ItemArray[j].ToString().ToLower();
                            if (wynik == "1" || wynik == "tak" || wynik == "true" || wynik == "t")
                            {
                                dodatkowaJMporownawcza = true;
                            }
                            else if (wynik == "0" || wynik == "nie" || wynik == "false" || wynik == "n")
                            {
                                dodatkowaJMporownawcza = false;
                            }
                            else
                            {
                                wiadomosc.wiadomosc += "Błąd przy odczycie DodatkowaJmPorownawcza - dozwolone wartości, to: tak/nie, 1/0, true/false; ";
                            }
                        }
                    }
                    //jednostki miary
                    towar.Miary.Podstawowa = podstJM != "" ? podstJM : towar.Miary.Podstawowa;
                    // The extra unit is looked up by code among the product's units, which are
                    // indexed 1 to Liczba. A match is changed only when updating, so for a new
                    // product an existing unit is left as it is. A missing unit is added, and a
                    // failure to add it is only a warning.
                    if (dodatkowaJM != "")
                    {
                        bool istniejeJM = false;
                        for (int j = 1; j <= towar.Miary.Liczba; j++)
                        {
                            if (towar.Miary[j].Kod == dodatkowaJM)
                            {
                                istniejeJM = true;
                                if (wiadomosc.typ)
                                {
                                    towar.Miary[j].Przelicznik = przelicznik;
                                    towar.Miary[j].JednostkaPorownawcza = dodatkowaJMporownawcza;
                                }
                            }
                        }
                        if (!istniejeJM)
                        {
                            try
                            {
                                InsERT.TwJm tj = towar.Miary.Dodaj(dodatkowaJM);
                                tj.Przelicznik = przelicznik;
                                tj.JednostkaPorownawcza = dodatkowaJMporownawcza;
                            }
                            catch (Exception e1)
                            {
                                wiadomosc.wiadomosc += "Błąd dodawania dodatkowej jednostki miary (\"" + dodatkowaJM + "\"): " + e1.Message + "; ";
                            }
                        }
                    }

                    // Each mapped column goes to znajdzCeche with its mapping name, its cell text,
                    // the current product and a flag that is true for a new product. The product
                    // it returns is passed to the next column, and its warnings accumulate. Any
                    // single column asking for deletion marks the whole row for deletion.
                    PozycjaRaportu pr = new PozycjaRaportu(towar);
                    bool usunac = false;
                    for (int j = 0; j < dTable.Columns.Count; j++)
                    {
                        pr = znajdzCeche(dataGridView1.Rows[j].Cells[1].Value.ToString(), dTable.Rows[i].ItemArray[j].ToString(),
                            pr.getTowar(), !wiadomosc.typ);
                        wiadomosc.wiadomosc += pr.getWiadomosc();
                        if (pr.czyUsunac())
                        {
                            usunac = true;
                        }
                    }
                    // The product returned by the last znajdzCeche call is the one that is priced,
                    // saved or deleted below.
                    towar = pr.getTowar();

                    //ceny
                    for (int j = 0; j < dTable.Columns.Count; j++)
                    {
                        // Every column is tested against every price level, indexed 1 to Liczba. A
                        // column mapped to "Cena <level name> netto" or "Cena <level name> brutto"
                        // sets that level's net or gross price.
                        for (int k = 1; k <= towar.Ceny.Liczba; k++)
                        {
                            string nettoColName = "Cena " + towar.Ceny[k].Nazwa + " netto";
                            string bruttoColName = "Cena " + towar.Ceny[k].Nazwa + " brutto";

                            string pierwotnaCena = dTable.Rows[i].ItemArray[j].ToString();
                            // The text is normalised before parsing. For example, "12.50 PLN"
                            // becomes "12,50 ", which float.TryParse reads as 12.5 under a culture
                            // with a comma decimal separator. A failed parse only adds a warning.
                            pierwotnaCena = pierwotnaCena.Replace(".", ",");
                            pierwotnaCena = pierwotnaCena.Replace("PLN", "");
                            if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals(nettoColName))
                            {
                                float tmpPar;
                                if (float.TryParse(pierwotnaCena, out tmpPar))
                                {
                                    towar.Ceny[k].Netto = tmpPar;
                                }
                                else
                                {
                                    wiadomosc.wiadomosc += "Błąd przy odczycie ceny " + nettoColName + "; ";
                                }
                            }
                            if (dataGridView1.Rows[j].Cells[1].Value.ToString().Equals(bruttoColName))
                            {
                                float tmpPar;
                                if (float.TryParse(pierwotnaCena, out tmpPar))
                                {
                                    towar.Ceny[k].Brutto = tmpPar;
                                }
                                else
                                {
                                    wiadomosc.wiadomosc += "Błąd przy odczycie ceny " + bruttoColName + "; ";
                                }
                            }
                        }
                    }

                    //vat, jm
                    if (checkBox1.Checked)
                    {
                        // With checkBox1 checked, the form's VAT rate and base unit are written
                        // after the row's columns, so for every row they override a JednostkaMiary
                        // column.
                        towar.SprzedazVatId = boxStawkaVat.Text;
                        towar.Miary.Podstawowa = boxJM.Text;
                    }

                    // nr is 1-based for the report. suma is the full row count, even in demo mode
                    // where fewer rows run.
                    wiadomosc.nr = i + 1;
                    wiadomosc.symbolTw = towar.Symbol;
                    wiadomosc.nazwaTw = towar.Nazwa;
                    wiadomosc.suma = dTable.Rows.Count;
                    // A row marked for deletion deletes the product instead of saving it. It is
                    // still reported as a success, flagged as deleted.
                    if (usunac)
                    {
                        towar.Usun(false);
                        wiadomosc.sukces = true;
                        wiadomosc.usuniety = true;
                    }
                    else
                    {
                        //przeliczanie
                        sprawdzPrzeliczanieImport(i, towar, wiadomosc);

                        // Saved only after sprawdzPrzeliczanieImport has handled the product. It
                        // is then closed, so no product stays open into the next row.
                        towar.Zapisz();
                        towar.Zamknij();
                        wiadomosc.sukces = true;
                    }


                    // The percentage uses integer division on the row index before the row is
                    // counted. For example, with 8 rows, row i=3 reports 300/8 = 37 and the last
                    // row reports 87, never 100.
                    worker.ReportProgress(i * 100 / dTable.Rows.Count, wiadomosc);
                }
                catch (Exception ex1)
                {
                    // towar may be null here, so any failure while closing is swallowed and the
                    // row is still reported.
                    try
                    {
                        towar.Zamknij();
                    }
                    catch
                    {
                        //ignored, bo pewnie wystąpił wyjątek na towar i nie ma zmiennej towar
                    }


                    wiadomosc.nr = i + 1;
                    // The name is already set only for a name found on several products, a product
                    // that an import finds existing, or a row that got as far as its save.
                    // Otherwise placeholders are shown.
                    if (wiadomosc.nazwaTw == null)
                    {
                        wiadomosc.symbolTw = "(---)";
                        wiadomosc.nazwaTw = "(---)";
                    }
                    // The error text replaces, rather than extends, any warnings gathered for this
                    // row. A failed row therefore shows only its error, as translated by
                    // HResultTlumacz.ZnajdzBlad.
                    wiadomosc.wiadomosc = HResultTlumacz.ZnajdzBlad(ex1.Message);
                    wiadomosc.sukces = false;
                    worker.ReportProgress(i * 100 / dTable.Rows.Count, wiadomosc);
                }
                finally
                {
                    // Runs after every row that entered the try, whether it succeeded or failed.
                    // An iteration that breaks for cancellation or the demo limit never reaches
                    // it.
                    UsunZdjeciaTemp();
                }

            }
            // Reached once the loop ends by completion, cancellation or the demo limit, because
            // each row's exceptions are caught inside the loop.
            System.Threading.Thread.CurrentThread.Priority = priorytet;
        }
    }
}
