/*
 * Builds the list of field names offered in the mapping grid and writes one mapped cell value into
 * a product. WypelnijListePol fills ComboboxLista, ceny and pwRoz, reading the price-level names
 * from a temporary new product. znajdzCeche switches on those same names, so a list entry and its
 * case label must match character for character. It returns a PozycjaRaportu holding the product,
 * the accumulated messages and a delete flag. Feature, group and model values that are missing are
 * created and looked up again, while other dictionaries only report a message. importWorker_DoWork
 * reuses the update-or-import loop.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using InsERT;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Fills the list of fields offered in the mapping grid: "(nie importuj)", the product
        /// fields, a netto and a brutto column for each price level of a new product, and the
        /// extended fields.
        /// </summary>
        private void WypelnijListePol()
        {
            // Added first so it is item 0, which the grid helpers select by default.
            ComboboxLista.Add("(nie importuj)");
            ComboboxLista.AddRange(new string[] { "Symbol", "Nazwa", "Rodzaj", "JednostkaMiary", "DodatkowaJednostkaMiary",
                "DodatkowaJmPrzelicznik", "DodatkowaJmPorownawcza", "JmSprzedazy", "KodKreskowyPodstawowy", "KodKreskowyDodatkowy",
                "SymbolUDostawcy", "Dostawca", "Cecha", "Grupa", "Rabat", "StawkaVAT", "KrajPochodzenia", "Model", "Zdjecie",
                "OznaczenieJpkVat", "zKompletu", "zKompletuIlosc", "ImportPrzeliczBezCła", "ImportPrzeliczZCłem", "Usun",
                "Pole1", "Pole2", "Pole3", "Pole4", "Pole5", "Pole6", "Pole7", "Pole8" });

            // A new product is created only to read the price levels; Ceny is indexed from 1 to
            // Liczba inclusive.
            Towar towar = sub.TowaryManager.DodajTowar();
            for (int k = 1; k <= towar.Ceny.Liczba; k++)
            {
                // For levels named A and B this adds "Cena A netto", "Cena A brutto", "Cena B
                // netto", "Cena B brutto", while ceny keeps "A", "B" in the same order.
                ceny.Add(towar.Ceny[k].Nazwa);
                ComboboxLista.Add("Cena " + towar.Ceny[k].Nazwa + " netto");
                ComboboxLista.Add("Cena " + towar.Ceny[k].Nazwa + " brutto");
            }
            // Closed right after reading; none of its fields are set.
            towar.Zamknij();

            // Extended field names go last and are also kept in pwRoz, which the default branch of
            // znajdzCeche checks.
            pwRoz = getNazwyRozszPW(subConn);
            ComboboxLista.AddRange(pwRoz);
        }

        /// <summary>
        /// Sets the product field mapped as pole to wartosc. A value that can't be used gives a
        /// message ending in "; " instead of an exception. Fields that the workers handle
        /// themselves (kind, units, kit, import recalculation, prices) are left alone here.
        /// </summary>
        private PozycjaRaportu znajdzCeche(string pole, string wartosc, Towar towar, bool nowy)
        {
            // Messages are appended with a "; " separator; an empty string in the result means
            // nothing went wrong.
            string wiadomosc = "";
            bool usun = false;
            // Every case uses the cleaned text except Zdjecie, which takes the raw wartosc so a
            // path or address reaches the download unchanged.
            string tekst = CyrillicCleaner.ClearFromCyrillic(wartosc);

            // An empty cell leaves the dictionary fields as they are.
            string[] slownikowe = { "KodKreskowyDodatkowy", "Cecha", "Grupa", "Rabat", "Dostawca", "StawkaVAT", "KrajPochodzenia",
                "JmSprzedazy", "Model", "Zdjecie", "OznaczenieJpkVat" };
            if (tekst == "" && slownikowe.Contains(pole))
            {
                // Returned with no message and no delete flag; the product is not touched.
                return new PozycjaRaportu(towar);
            }

            try
            {
                switch (pole)
                {
                    case "Symbol":
                        // With automatic symbols an empty cell leaves the symbol to the save.
                        if ((nowy || !checkBoxZostawSymbol.Checked) && !(tekst == "" && CzyAutoSymbole()))
                        {
                            towar.Symbol = tekst;
                        }
                        break;
                    case "Nazwa":
                        // NieZmieniajNazwy protects only existing products; a new product always
                        // gets a name from the cell.
                        if (nowy || !NieZmieniajNazwy)
                        {
                            // For a 62-character name: with checkBoxSkracaj unchecked the name is
                            // left unchanged and a message is added; when it is checked, the first
                            // 50 characters are stored.
                            if (tekst.Length > 50 && !checkBoxSkracaj.Checked)
                            {
                                wiadomosc += "Nazwa jest dłuższa niż 50 znaków (" + tekst.Length + "); ";
                            }
                            else
                            {
                                towar.Nazwa = tekst.Length > 50 ? tekst.Substring(0, 50) : tekst;
                            }
                        }
                        break;
                    case "KodKreskowyPodstawowy":
                        towar.KodKreskowyPodstawowy = tekst;
                        break;
                    case "KodKreskowyDodatkowy":
                        towar.KodyKreskowe.Dodaj(tekst);
                        break;
                    case "SymbolUDostawcy":
                        towar.SymbolUDostawcy = tekst;
                        break;
                    case "Pole1":
                        towar.Pole1 = tekst;
                        break;
                    case "Pole2":
                        towar.Pole2 = tekst;
                        break;
                    case "Pole3":
                        towar.Pole3 = tekst;
                        break;
                    case "Pole4":
                        towar.Pole4 = tekst;
                        break;
                    case "Pole5":
                        towar.Pole5 = tekst;
                        break;
                    case "Pole6":
                        towar.Pole6 = tekst;
                        break;
                    case "Pole7":
                        towar.Pole7 = tekst;
                        break;
                    case "Pole8":
                        towar.Pole8 = tekst;
                        break;
                    case "Cecha":
                        {
                            // Cut to 50 characters first, so the lookup, the creation and the
                            // second lookup all use the same name.
                            tekst = tekst.Length > 50 ? tekst.Substring(0, 50) : tekst;
                            int idCechy = getIDCechy(tekst);
                            // When the first lookup fails the feature is created and looked up
                            // again; -1 after that means both steps failed.
                            if (idCechy == -1 && dodajCecheDoSGT(tekst))
                            {
                                idCechy = getIDCechy(tekst);
                            }
                            if (idCechy == -1)
                            {
                                wiadomosc += "Nie udało się dodać cechy (" + tekst + "); ";
                            }
                            else
                            {
                                towar.Cechy.Dodaj(idCechy);
                            }
                            break;
                        }
                    case "Grupa":
                        {
                            string grupa = tekst.Length > 50 ? tekst.Substring(0, 50) : tekst;
                            int idGrupy = getIDGrupy(grupa);
                            if (idGrupy == -1 && dodajGrupeDoSGT(grupa))
                            {
                                idGrupy = getIDGrupy(grupa);
                            }
                            if (idGrupy == -1)
                            {
                                wiadomosc += "Nie udało się dodać grupy (" + grupa + "); ";
                            }
                            else
                            {
                                towar.GrupaId = idGrupy;
                            }
                            break;
                        }
                    case "Rabat":
                        {
                            double procent;
                            // The text is first tried as a number with '.' turned into ',' and '%'
                            // removed, parsed with the current culture: "5%" becomes "5" and then
                            // 5.0 for the numeric overload. Text that does not parse goes to the
                            // string overload.
                            int idRabatu = double.TryParse(tekst.Replace(".", ",").Replace("%", ""), out procent) ? getIDRabatu(procent) : getIDRabatu(tekst);
                            if (idRabatu == -1)
                            {
                                wiadomosc += "Nie znaleziono rabatu (" + tekst + "); ";
                            }
                            else
                            {
                                towar.RabatId = idRabatu;
                            }
                            break;
                        }
                    case "Dostawca":
                        {
                            int idDostawcy = getIdPodmiotu(tekst);
                            if (idDostawcy == -1)
                            {
                                wiadomosc += "Nie znaleziono kontrahenta o symbolu (" + tekst + "); ";
                            }
                            else
                            {
                                towar.DostawcaId = idDostawcy;
                            }
                            break;
                        }
                    case "StawkaVAT":
                        {
                            StawkaVAT stawka = ZnajdzStawke(tekst);
                            if (stawka == null)
                            {
                                wiadomosc += "Nie znaleziono stawki VAT (" + tekst + "); ";
                            }
                            else
                            {
                                towar.SprzedazVatId = stawka.ID;
                            }
                            break;
                        }
                    case "KrajPochodzenia":
                        {
                            int idKraju = getIDKrajuPochodzenia(tekst);
                            if (idKraju == -1)
                            {
                                wiadomosc += "Nie znaleziono kraju pochodzenia (" + tekst + "); ";
                            }
                            else
                            {
                                towar.KrajPochodzeniaId = idKraju;
                            }
                            break;
                        }
                    case "JmSprzedazy":
                        {
                            // Looked up against towar.Identyfikator, so the unit must already
                            // belong to this product.
                            int idJm = getIDDodatkowejJm(tekst, towar.Identyfikator);
                            if (idJm == -1)
                            {
                                wiadomosc += "Towar nie ma dodatkowej jednostki miary (" + tekst + "); ";
                            }
                            else
                            {
                                towar.JmSprzedazyId = idJm;
                            }
                            break;
                        }
                    case "Model":
                        {
                            string model = tekst.Length > 50 ? tekst.Substring(0, 50) : tekst;
                            // The model list is loaded on first use and reloaded only after a
                            // model is created, so later rows see the new entry.
                            if (modele == null)
                            {
                                modele = PobierzSlownikModeli();
                            }
                            // Nazwa is compared exactly and case-sensitively against the truncated
                            // name.
                            DbResult znaleziony = modele.FirstOrDefault(m => m.Nazwa == model);
                            if (znaleziony == null && UtworzModel(model))
                            {
                                modele = PobierzSlownikModeli();
                                znaleziony = modele.FirstOrDefault(m => m.Nazwa == model);
                            }
                            if (znaleziony == null)
                            {
                                wiadomosc += "Nie udało się dodać modelu (" + model + "); ";
                            }
                            else
                            {
                                towar.ModelId = znaleziony.Id;
                            }
                            break;
                        }
                    case "Zdjecie":
                        {
                            string sciezka = wartosc;
                            // A web address is downloaded to a temporary file, removed after the row.
                            if (wartosc.StartsWith("http://") || wartosc.StartsWith("https://"))
                            {
                                // GetTempFileName creates the file, and its path is recorded
                                // before the download, so UsunZdjeciaTemp removes it even if the
                                // download throws.
                                sciezka = Path.GetTempFileName();
                                zdjeciaLocalPath.Add(sciezka);
                                using (WebClient klient = new WebClient())
                                {
                                    // A failed download throws into the catch below and becomes a
                                    // "Błąd pola Zdjecie" message.
                                    klient.DownloadFile(wartosc, sciezka);
                                }
                            }
                            towar.Zdjecia.Dodaj(sciezka);
                            break;
                        }
                    case "OznaczenieJpkVat":
                        {
                            OznaczenieTowJpkVatEnum? oznaczenie = SzukaczOznaczeniaJpkVat.Znajdz(tekst);
                            // A null from Znajdz means the text matched no marking.
                            if (oznaczenie == null)
                            {
                                wiadomosc += "Nieznane oznaczenie JPK_VAT (" + tekst + "); ";
                            }
                            else
                            {
                                towar.OznaczenieJpkVat = oznaczenie.Value;
                            }
                            break;
                        }
                    case "Usun":
                        {
                            string usunTekst = tekst.ToLower();
                            // Compared after ToLower, so "TAK", "True", "T" and "1" all mark the
                            // row; anything else, including an empty cell, leaves the flag false.
                            usun = usunTekst == "1" || usunTekst == "tak" || usunTekst == "true" || usunTekst == "t";
                            break;
                        }
                    default:
                        // Extended fields: a plain one takes the text, a dictionary one the id of
                        // the matching value.
                        if (pwRoz != null && pwRoz.Contains(pole))
                        {
                            var slownik = getPW_SlownikObjs(pole);
                            // An empty dictionary marks a plain field, which takes the text
                            // directly.
                            if (slownik.Count == 0)
                            {
                                towar.PolaRozszerzone[pole] = tekst;
                            }
                            else
                            {
                                // Wartosc has to match exactly; the field then stores the entry's
                                // Id, not its text.
                                PW_SlownikObj pozycja = slownik.FirstOrDefault(s => s.Wartosc == tekst);
                                if (pozycja == null)
                                {
                                    wiadomosc += "Brak wartości (" + tekst + ") w słowniku pola " + pole + "; ";
                                }
                                else
                                {
                                    towar.PolaRozszerzone[pole] = pozycja.Id;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from any setter or helper becomes a message with the raw value, so
                // one bad cell does not stop the rest of the row.
                wiadomosc += "Błąd pola " + pole + " (" + wartosc + "): " + ex.Message + "; ";
            }
            // usun is true only when the Usun field was mapped and its value matched.
            return new PozycjaRaportu(towar, wiadomosc, usun);
        }

        /// <summary>
        /// Import only: runs the update-or-import loop, which makes every row a new product when
        /// started by importWorker.
        /// </summary>
        private void importWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // sender is passed on unchanged, which lets the loop tell that importWorker started
            // it; e carries that worker's cancellation and result.
            updImpWorker_DoWork(sender, e);
        }
    }
}
