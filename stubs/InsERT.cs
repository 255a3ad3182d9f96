// Stand-in for the host ERP's COM automation library (InsERT, the "Sfera" of Subiekt GT), which
// can't be had here: a plain library that keeps all its data in the SQLite database (schema.sql)
// opened through the ADODB stand-in. Only the members that the program calls are here, written
// from its call sites.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace InsERT
{
    public enum ProduktEnum
    {
        gtaProduktSubiekt = 1
    }

    public enum AutentykacjaEnum
    {
        gtaAutentykacjaWindows = 0,
        gtaAutentykacjaMieszana = 1
    }

    public enum TowarParamWyszukEnum
    {
        gtaTowarWgSymbolu = 1
    }

    public enum OznaczenieTowJpkVatEnum
    {
        gtaOznaczTowJpkVat00_NieOznaczaj = 0,
        gtaOznaczTowJpkVat01_NapojeAlk = 1,
        gtaOznaczTowJpkVat02_Paliwa = 2,
        gtaOznaczTowJpkVat03_OlejeOpal = 3,
        gtaOznaczTowJpkVat04_Tyton = 4,
        gtaOznaczTowJpkVat05_Odpady = 5,
        gtaOznaczTowJpkVat06_UrzElektr = 6,
        gtaOznaczTowJpkVat07_Pojazdy = 7,
        gtaOznaczTowJpkVat08_MetSzla = 8,
        gtaOznaczTowJpkVat09_Leki = 9,
        gtaOznaczTowJpkVat10_Budynki = 10,
        gtaOznaczTowJpkVat11_UslPrzenoUprGaz = 11,
        gtaOznaczTowJpkVat12_UslNiemat = 12,
        gtaOznaczTowJpkVat13_UslTransIMag = 13
    }

    /// <summary>
    /// Starts the stand-in: Baza is the SQLite file (relative to the current directory,
    /// "subiekt.db" when none is set). Serwer and the authentication data are only recorded.
    /// </summary>
    public class GT
    {
        public ProduktEnum Produkt { get; set; }
        public string Baza { get; set; }
        public string Serwer { get; set; }
        public AutentykacjaEnum Autentykacja { get; set; }
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }

        /// <summary>
        /// Opens the database, creating it from schema.sql when the file does not exist, and
        /// returns a started Subiekt.
        /// </summary>
        public object Uruchom(int operatorId, int opcje)
        {
            string plik = Path.GetFullPath(string.IsNullOrEmpty(Baza) ? "subiekt.db" : Baza);
            bool nowa = !File.Exists(plik);
            ADODB.Connection polaczenie = new ADODB.Connection();
            polaczenie.Otworz(plik);
            if (nowa)
            {
                using (Stream s = typeof(GT).Assembly.GetManifestResourceStream("schema.sql"))
                using (StreamReader r = new StreamReader(s, Encoding.UTF8))
                {
                    polaczenie.Wykonaj(r.ReadToEnd());
                }
            }
            return new Subiekt(polaczenie, Operator);
        }
    }

    public class Dodatki
    {
        /// <summary>
        /// Reversible encoding only (Base64 of UTF-8).
        /// </summary>
        public string Szyfruj(string tekst)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(tekst ?? ""));
        }
    }

    public class Subiekt
    {
        public Subiekt()
        {
            Okno = new Okno();
            Baza = new Baza();
        }

        internal Subiekt(ADODB.Connection polaczenie, string operatorNazwa) : this()
        {
            Baza.Polaczenie = polaczenie;
            OperatorNazwa = operatorNazwa;
            TowaryManager = new TowaryManager(polaczenie);
        }

        public Okno Okno { get; private set; }

        public Baza Baza { get; private set; }

        public string OperatorNazwa { get; private set; }

        public string Wersja
        {
            // A fixed text, whereas the real property reports the version of the installed
            // program.
            get { return "stand-in 1.0"; }
        }

        public TowaryManager TowaryManager { get; private set; }

        /// <summary>
        /// The company's name (adr__Ewid row with adr_TypAdresu = 8), null when there is none.
        /// </summary>
        public string PodmiotNazwa
        {
            get
            {
                List<object[]> w = Podmiot();
                return w.Count == 0 || w[0][0] == DBNull.Value ? null : w[0][0].ToString();
            }
        }

        /// <summary>
        /// The company's name and NIP; empty strings when there is no company row.
        /// </summary>
        public DanePodmiotu DanePodmiotu
        {
            get
            {
                List<object[]> w = Podmiot();
                DanePodmiotu dane = new DanePodmiotu { Nazwa = "", NIP = "" };
                if (w.Count > 0)
                {
                    dane.Nazwa = w[0][0].ToString();
                    dane.NIP = w[0][1].ToString();
                }
                return dane;
            }
        }

        public void Zakoncz()
        {
            // Only closes the SQLite connection, whereas in Sfera this also ends the started
            // Subiekt GT instance.
            Baza.Polaczenie.Zamknij();
        }

        private List<object[]> Podmiot()
        {
            return Baza.Polaczenie.Czytaj("SELECT adr_Nazwa, adr_NIP FROM adr__Ewid WHERE adr_TypAdresu = ?", 8);
        }
    }

    public class Okno
    {
        public Okno()
        {
            Widoczne = true;
        }

        /// <summary>
        /// Only stored, because there is no window here; in Sfera it shows or hides the program's
        /// window.
        /// </summary>
        public bool Widoczne { get; set; }
    }

    public class Baza
    {
        public ADODB.Connection Polaczenie { get; internal set; }
    }

    public class DanePodmiotu
    {
        public string Nazwa { get; internal set; }
        public string NIP { get; internal set; }
    }

    public class TowaryManager
    {
        private readonly ADODB.Connection baza;

        internal TowaryManager(ADODB.Connection baza)
        {
            this.baza = baza;
        }

        public Towar DodajTowar()
        {
            return new Towar(baza, 1);
        }

        public Towar DodajUsluge()
        {
            return new Towar(baza, 2);
        }

        public Towar DodajOpakowanie()
        {
            return new Towar(baza, 4);
        }

        public Towar DodajKomplet()
        {
            return new Towar(baza, 8);
        }

        /// <summary>
        /// towar is a tw_Id (a number), or a string: a symbol, else a basic barcode.
        /// </summary>
        public bool Istnieje(object towar)
        {
            return ZnajdzId(towar) != 0;
        }

        public Towar Wczytaj(object towar)
        {
            int id = ZnajdzId(towar);
            if (id == 0)
            {
                throw new Exception("Nie znaleziono towaru (" + towar + ").");
            }
            return Towar.Wczytaj(baza, id);
        }

        public bool IstniejeWg(string wartosc, TowarParamWyszukEnum wg)
        {
            // wg is not read, so every lookup goes by tw_Symbol, whereas in Sfera the argument
            // selects which field is searched.
            return IdWgSymbolu(wartosc) != 0;
        }

        public Towar WczytajTowarWg(string wartosc, TowarParamWyszukEnum wg)
        {
            int id = IdWgSymbolu(wartosc);
            if (id == 0)
            {
                throw new Exception("Nie znaleziono towaru o symbolu (" + wartosc + ").");
            }
            return Towar.Wczytaj(baza, id);
        }

        private int IdWgSymbolu(string symbol)
        {
            return Convert.ToInt32(baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ?", symbol) ?? 0);
        }

        private int ZnajdzId(object towar)
        {
            string tekst = towar as string;
            if (tekst == null)
            {
                return Convert.ToInt32(baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Id = ?", Convert.ToInt32(towar)) ?? 0);
            }
            if (tekst == "")
            {
                return 0;
            }
            int id = IdWgSymbolu(tekst);
            if (id == 0)
            {
                id = Convert.ToInt32(baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_KodKreskowyPodstawowy = ?", tekst) ?? 0);
            }
            return id;
        }
    }

    /// <summary>
    /// A product. Identyfikator is tw_Id, 0 until the first Zapisz.
    /// </summary>
    public class Towar
    {
        private readonly ADODB.Connection baza;
        private object sprzedazVatId;

        internal Towar(ADODB.Connection baza, int rodzaj)
        {
            this.baza = baza;
            Rodzaj = rodzaj;
            Symbol = "";
            Nazwa = "";
            KodKreskowyPodstawowy = "";
            SymbolUDostawcy = "";
            Pole1 = Pole2 = Pole3 = Pole4 = Pole5 = Pole6 = Pole7 = Pole8 = "";
            OznaczenieJpkVat = OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat00_NieOznaczaj;
            Miary = new TwMiary();
            Ceny = new TwCeny();
            foreach (object[] w in baza.Czytaj("SELECT pc_Id, pc_Nazwa FROM sl_PoziomCeny ORDER BY pc_Id"))
            {
                Ceny.Dolacz(new TwCena(Convert.ToInt32(w[0]), w[1].ToString()));
            }
            Cechy = new TwCechy();
            Zdjecia = new TwZdjecia();
            KodyKreskowe = new TwKodyKreskowe();
            Skladniki = new TwSkladniki();
            Import = new TwImport();
            PolaRozszerzone = new TwPolaRozszerzone();
        }

        public int Identyfikator { get; private set; }
        /// <summary>1 product, 2 service, 4 returnable packaging, 8 set.</summary>
        public int Rodzaj { get; private set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string KodKreskowyPodstawowy { get; set; }
        public string SymbolUDostawcy { get; set; }
        public string Pole1 { get; set; }
        public string Pole2 { get; set; }
        public string Pole3 { get; set; }
        public string Pole4 { get; set; }
        public string Pole5 { get; set; }
        public string Pole6 { get; set; }
        public string Pole7 { get; set; }
        public string Pole8 { get; set; }
        public int? GrupaId { get; set; }
        public int? RabatId { get; set; }
        public int? DostawcaId { get; set; }
        public int? KrajPochodzeniaId { get; set; }
        public int? JmSprzedazyId { get; set; }
        public int? ModelId { get; set; }
        public OznaczenieTowJpkVatEnum OznaczenieJpkVat { get; set; }
        public decimal CenaKartotekowa { get; set; }
        public TwMiary Miary { get; private set; }
        public TwCeny Ceny { get; private set; }
        public TwCechy Cechy { get; private set; }
        public TwZdjecia Zdjecia { get; private set; }
        public TwKodyKreskowe KodyKreskowe { get; private set; }
        public TwSkladniki Skladniki { get; private set; }
        public TwImport Import { get; private set; }
        public TwPolaRozszerzone PolaRozszerzone { get; private set; }

        /// <summary>
        /// The sales VAT rate's vat_Id. Takes an id, or a string that is a rate's symbol or name
        /// (e.g. "23"); an unknown string throws.
        /// </summary>
        public object SprzedazVatId
        {
            get { return sprzedazVatId; }
            set
            {
                string tekst = value as string;
                if (tekst == null)
                {
                    sprzedazVatId = value == null ? null : (object)Convert.ToInt32(value);
                    return;
                }
                object id = baza.Wartosc("SELECT vat_Id FROM sl_StawkaVAT WHERE vat_Symbol = ? OR vat_Nazwa = ?", tekst, tekst);
                if (id == null)
                {
                    throw new Exception("Nie znaleziono stawki VAT (" + tekst + ").");
                }
                sprzedazVatId = Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// Writes the product and all its collections. Refuses an empty symbol (unless
        /// tw_Parametr.twp_SymbolAuto is set, then one is generated) and a symbol used by another
        /// product.
        /// </summary>
        public void Zapisz()
        {
            bool auto = Convert.ToBoolean(baza.Wartosc("SELECT twp_SymbolAuto FROM tw_Parametr") ?? false);
            if (string.IsNullOrEmpty(Symbol))
            {
                if (!auto)
                {
                    throw new Exception("Symbol towaru nie może być pusty.");
                }
            }
            else if (baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ? AND tw_Id <> ?", Symbol, Identyfikator) != null)
            {
                throw new Exception("Towar o symbolu " + Symbol + " już istnieje.");
            }

            int id = Identyfikator;
            string symbol = Symbol;
            List<KeyValuePair<TwJm, int>> noweJm = new List<KeyValuePair<TwJm, int>>();
            WTransakcji(() =>
            {
                if (id == 0)
                {
                    id = Convert.ToInt32(baza.Wartosc("SELECT COALESCE(MAX(tw_Id), 0) + 1 FROM tw__Towar"));
                    baza.Wykonaj("INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol) VALUES (?, ?, '')", id, Rodzaj);
                }
                if (string.IsNullOrEmpty(symbol))
                {
                    int n = id;
                    while (baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ?", n.ToString()) != null)
                    {
                        n++;
                    }
                    symbol = n.ToString();
                }
                baza.Wykonaj("UPDATE tw__Towar SET tw_Symbol = ?, tw_Nazwa = ?, tw_DostSymbol = ?, tw_KodKreskowyPodstawowy = ?, "
                    + "tw_JmPodstawowa = ?, tw_Pole1 = ?, tw_Pole2 = ?, tw_Pole3 = ?, tw_Pole4 = ?, tw_Pole5 = ?, tw_Pole6 = ?, "
                    + "tw_Pole7 = ?, tw_Pole8 = ?, tw_GrupaId = ?, tw_RabatId = ?, tw_DostawcaId = ?, tw_KrajPochodzeniaId = ?, "
                    + "tw_JmSprzedazyId = ?, tw_ModelId = ?, tw_SprzedazVatId = ?, tw_OznaczenieJpkVat = ?, tw_CenaKartotekowa = ?, "
                    + "tw_ImportWartoscPLN = ?, tw_ImportNarzutCelny = ? WHERE tw_Id = ?",
                    symbol, Nazwa, SymbolUDostawcy, KodKreskowyPodstawowy, Miary.Podstawowa, Pole1, Pole2, Pole3, Pole4,
                    Pole5, Pole6, Pole7, Pole8, GrupaId, RabatId, DostawcaId, KrajPochodzeniaId, JmSprzedazyId, ModelId,
                    sprzedazVatId, (int)OznaczenieJpkVat, CenaKartotekowa, Import.WartoscPLN, Import.Narzuty[1].Wartosc, id);

                // Units keep their jm_Id across saves (JmSprzedazyId points at one).
                foreach (object[] w in baza.Czytaj("SELECT jm_Id FROM tw_JednMiary WHERE jm_IdTowar = ?", id))
                {
                    int jmId = Convert.ToInt32(w[0]);
                    if (!Miary.Elementy.Exists(m => m.Id == jmId))
                    {
                        baza.Wykonaj("DELETE FROM tw_JednMiary WHERE jm_Id = ?", jmId);
                    }
                }
                foreach (TwJm jm in Miary.Elementy)
                {
                    if (jm.Id == 0)
                    {
                        int jmId = Convert.ToInt32(baza.Wartosc("SELECT COALESCE(MAX(jm_Id), 0) + 1 FROM tw_JednMiary"));
                        baza.Wykonaj("INSERT INTO tw_JednMiary (jm_Id, jm_IdJednMiary, jm_IdTowar, jm_Przelicznik, jm_JednostkaPorownawcza) VALUES (?, ?, ?, ?, ?)",
                            jmId, jm.Kod, id, jm.Przelicznik, jm.JednostkaPorownawcza);
                        noweJm.Add(new KeyValuePair<TwJm, int>(jm, jmId));
                    }
                    else
                    {
                        baza.Wykonaj("UPDATE tw_JednMiary SET jm_IdJednMiary = ?, jm_Przelicznik = ?, jm_JednostkaPorownawcza = ? WHERE jm_Id = ?",
                            jm.Kod, jm.Przelicznik, jm.JednostkaPorownawcza, jm.Id);
                    }
                }

                UsunWiersze(id, false);
                foreach (TwCena c in Ceny.Elementy)
                {
                    baza.Wykonaj("INSERT INTO tw_Cena (tc_IdTowar, tc_IdPoziom, tc_Netto, tc_Brutto) VALUES (?, ?, ?, ?)",
                        id, c.PoziomId, (decimal)c.Netto, (decimal)c.Brutto);
                }
                foreach (TwCecha c in Cechy.Elementy)
                {
                    baza.Wykonaj("INSERT INTO tw_Cecha (cht_IdTowar, cht_IdCecha) VALUES (?, ?)", id, c.Id);
                }
                foreach (TwZdjecie z in Zdjecia.Elementy)
                {
                    baza.Wykonaj("INSERT INTO tw_Zdjecie (zd_IdTowar, zd_Sciezka, zd_Dane) VALUES (?, ?, ?)", id, z.Sciezka, z.Dane);
                }
                foreach (TwKodKreskowy k in KodyKreskowe.Elementy)
                {
                    baza.Wykonaj("INSERT INTO tw_KodKreskowy (kk_IdTowar, kk_Kod) VALUES (?, ?)", id, k.Kod);
                }
                foreach (TwSkladnik s in Skladniki.Elementy)
                {
                    baza.Wykonaj("INSERT INTO tw_Skladnik (skl_IdKomplet, skl_IdTowar, skl_Ilosc) VALUES (?, ?, ?)", id, s.TowarId, s.Ilosc);
                }
                foreach (KeyValuePair<string, object> p in PolaRozszerzone.Wartosci)
                {
                    baza.Wykonaj("INSERT INTO tw_PoleRozszerzone (tpr_IdTowar, tpr_Nazwa, tpr_Wartosc) VALUES (?, ?, ?)", id, p.Key, p.Value);
                }
            });
            Identyfikator = id;
            Symbol = symbol;
            foreach (KeyValuePair<TwJm, int> p in noweJm)
            {
                p.Key.Id = p.Value;
            }
        }

        /// <summary>
        /// Deletes the saved product with all its rows (and its use as a kit part). The flag is
        /// ignored: there is no window to ask in.
        /// </summary>
        public void Usun(bool pytaj)
        {
            if (Identyfikator == 0)
            {
                return;
            }
            int id = Identyfikator;
            WTransakcji(() =>
            {
                UsunWiersze(id, true);
                baza.Wykonaj("DELETE FROM tw_JednMiary WHERE jm_IdTowar = ?", id);
                baza.Wykonaj("DELETE FROM tw__Towar WHERE tw_Id = ?", id);
            });
            Identyfikator = 0;
        }

        /// <summary>
        /// Releases the object; nothing to release here.
        /// </summary>
        public void Zamknij()
        {
        }

        internal static Towar Wczytaj(ADODB.Connection baza, int id)
        {
            object[] w = baza.Czytaj("SELECT tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_DostSymbol, tw_KodKreskowyPodstawowy, tw_JmPodstawowa, "
                + "tw_Pole1, tw_Pole2, tw_Pole3, tw_Pole4, tw_Pole5, tw_Pole6, tw_Pole7, tw_Pole8, tw_GrupaId, tw_RabatId, "
                + "tw_DostawcaId, tw_KrajPochodzeniaId, tw_JmSprzedazyId, tw_ModelId, tw_SprzedazVatId, tw_OznaczenieJpkVat, "
                + "tw_CenaKartotekowa, tw_ImportWartoscPLN, tw_ImportNarzutCelny FROM tw__Towar WHERE tw_Id = ?", id)[0];
            Towar t = new Towar(baza, Convert.ToInt32(w[0]));
            t.Identyfikator = id;
            t.Symbol = Tekst(w[1]);
            t.Nazwa = Tekst(w[2]);
            t.SymbolUDostawcy = Tekst(w[3]);
            t.KodKreskowyPodstawowy = Tekst(w[4]);
            t.Miary.Podstawowa = Tekst(w[5]);
            t.Pole1 = Tekst(w[6]);
            t.Pole2 = Tekst(w[7]);
            t.Pole3 = Tekst(w[8]);
            t.Pole4 = Tekst(w[9]);
            t.Pole5 = Tekst(w[10]);
            t.Pole6 = Tekst(w[11]);
            t.Pole7 = Tekst(w[12]);
            t.Pole8 = Tekst(w[13]);
            t.GrupaId = Id(w[14]);
            t.RabatId = Id(w[15]);
            t.DostawcaId = Id(w[16]);
            t.KrajPochodzeniaId = Id(w[17]);
            t.JmSprzedazyId = Id(w[18]);
            t.ModelId = Id(w[19]);
            t.sprzedazVatId = Id(w[20]);
            t.OznaczenieJpkVat = (OznaczenieTowJpkVatEnum)(Id(w[21]) ?? 0);
            t.CenaKartotekowa = Kwota(w[22]);
            t.Import.WartoscPLN = Kwota(w[23]);
            t.Import.Narzuty[1].Wartosc = Kwota(w[24]);

            foreach (object[] r in baza.Czytaj("SELECT jm_Id, jm_IdJednMiary, jm_Przelicznik, jm_JednostkaPorownawcza FROM tw_JednMiary WHERE jm_IdTowar = ? ORDER BY jm_Id", id))
            {
                TwJm jm = t.Miary.Dolacz(new TwJm(r[1].ToString()));
                jm.Id = Convert.ToInt32(r[0]);
                jm.Przelicznik = Convert.ToDouble(r[2]);
                jm.JednostkaPorownawcza = Convert.ToBoolean(r[3]);
            }
            foreach (object[] r in baza.Czytaj("SELECT tc_IdPoziom, tc_Netto, tc_Brutto FROM tw_Cena WHERE tc_IdTowar = ?", id))
            {
                TwCena c = t.Ceny.Elementy.Find(x => x.PoziomId == Convert.ToInt32(r[0]));
                if (c != null)
                {
                    c.Netto = (float)Kwota(r[1]);
                    c.Brutto = (float)Kwota(r[2]);
                }
            }
            foreach (object[] r in baza.Czytaj("SELECT cht_IdCecha FROM tw_Cecha WHERE cht_IdTowar = ? ORDER BY rowid", id))
            {
                t.Cechy.Dolacz(new TwCecha(Convert.ToInt32(r[0])));
            }
            foreach (object[] r in baza.Czytaj("SELECT zd_Sciezka, zd_Dane FROM tw_Zdjecie WHERE zd_IdTowar = ? ORDER BY rowid", id))
            {
                t.Zdjecia.Dolacz(new TwZdjecie(Tekst(r[0]), r[1] as byte[]));
            }
            foreach (object[] r in baza.Czytaj("SELECT kk_Kod FROM tw_KodKreskowy WHERE kk_IdTowar = ? ORDER BY rowid", id))
            {
                t.KodyKreskowe.Dolacz(new TwKodKreskowy(r[0].ToString()));
            }
            foreach (object[] r in baza.Czytaj("SELECT skl_IdTowar, skl_Ilosc FROM tw_Skladnik WHERE skl_IdKomplet = ? ORDER BY rowid", id))
            {
                TwSkladnik s = t.Skladniki.Dolacz(new TwSkladnik(Convert.ToInt32(r[0])));
                s.Ilosc = Convert.ToDouble(r[1]);
            }
            foreach (object[] r in baza.Czytaj("SELECT tpr_Nazwa, tpr_Wartosc FROM tw_PoleRozszerzone WHERE tpr_IdTowar = ? ORDER BY rowid", id))
            {
                t.PolaRozszerzone[r[0].ToString()] = r[1] is long ? (object)Convert.ToInt32(r[1]) : r[1];
            }
            return t;
        }

        /// <summary>
        /// Deletes the rows of the rewritten collections; with jakoSkladnik also the rows where
        /// this product is a part of a kit.
        /// </summary>
        private void UsunWiersze(int id, bool jakoSkladnik)
        {
            baza.Wykonaj("DELETE FROM tw_Cena WHERE tc_IdTowar = ?", id);
            baza.Wykonaj("DELETE FROM tw_Cecha WHERE cht_IdTowar = ?", id);
            baza.Wykonaj("DELETE FROM tw_Zdjecie WHERE zd_IdTowar = ?", id);
            baza.Wykonaj("DELETE FROM tw_KodKreskowy WHERE kk_IdTowar = ?", id);
            baza.Wykonaj("DELETE FROM tw_Skladnik WHERE skl_IdKomplet = ?", id);
            baza.Wykonaj("DELETE FROM tw_PoleRozszerzone WHERE tpr_IdTowar = ?", id);
            if (jakoSkladnik)
            {
                baza.Wykonaj("DELETE FROM tw_Skladnik WHERE skl_IdTowar = ?", id);
            }
        }

        private void WTransakcji(Action dzialanie)
        {
            baza.Wykonaj("BEGIN");
            try
            {
                dzialanie();
                baza.Wykonaj("COMMIT");
            }
            catch
            {
                baza.Wykonaj("ROLLBACK");
                throw;
            }
        }

        private static string Tekst(object o)
        {
            return o == DBNull.Value ? "" : o.ToString();
        }

        private static int? Id(object o)
        {
            return o == DBNull.Value ? (int?)null : Convert.ToInt32(o);
        }

        private static decimal Kwota(object o)
        {
            return o == DBNull.Value ? 0 : Convert.ToDecimal(o);
        }
    }

    /// <summary>
    /// A product's collection, indexed from 1. foreach walks a copy, so items may be removed
    /// (Usun) inside the loop.
    /// </summary>
    public class TwKolekcja<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> Elementy = new List<T>();

        public int Liczba
        {
            get { return Elementy.Count; }
        }

        public T this[int numer]
        {
            get { return Elementy[numer - 1]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(Elementy).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal T Dolacz(T element)
        {
            TwElement e = element as TwElement;
            if (e != null)
            {
                e.Wlasciciel = Elementy;
            }
            Elementy.Add(element);
            return element;
        }
    }

    /// <summary>
    /// An item that can take itself out of its collection.
    /// </summary>
    public abstract class TwElement
    {
        internal IList Wlasciciel;

        public void Usun()
        {
            Wlasciciel.Remove(this);
        }
    }

    /// <summary>
    /// Units of measure: Podstawowa is the basic unit, the items are the extra units.
    /// </summary>
    public class TwMiary : TwKolekcja<TwJm>
    {
        internal TwMiary()
        {
            Podstawowa = "szt.";
        }

        public string Podstawowa { get; set; }

        public TwJm Dodaj(string kod)
        {
            if (string.IsNullOrEmpty(kod))
            {
                throw new Exception("Kod jednostki miary nie może być pusty.");
            }
            if (kod == Podstawowa || Elementy.Exists(m => m.Kod == kod))
            {
                throw new Exception("Towar ma już jednostkę miary " + kod + ".");
            }
            return Dolacz(new TwJm(kod));
        }
    }

    public class TwJm : TwElement
    {
        internal TwJm(string kod)
        {
            Kod = kod;
            Przelicznik = 1;
        }

        /// <summary>jm_Id in tw_JednMiary, 0 until saved.</summary>
        public int Id { get; internal set; }
        public string Kod { get; private set; }
        public double Przelicznik { get; set; }
        public bool JednostkaPorownawcza { get; set; }
    }

    /// <summary>
    /// One price for each price level (sl_PoziomCeny).
    /// </summary>
    public class TwCeny : TwKolekcja<TwCena>
    {
    }

    public class TwCena
    {
        internal TwCena(int poziomId, string nazwa)
        {
            PoziomId = poziomId;
            Nazwa = nazwa;
        }

        public int PoziomId { get; private set; }
        public string Nazwa { get; private set; }
        public float Netto { get; set; }
        public float Brutto { get; set; }
    }

    public class TwCechy : TwKolekcja<TwCecha>
    {
        /// <summary>
        /// Adds the feature with the given ctw_Id; one already there is not added again.
        /// </summary>
        public TwCecha Dodaj(int idCechy)
        {
            TwCecha jest = Elementy.Find(c => c.Id == idCechy);
            return jest ?? Dolacz(new TwCecha(idCechy));
        }
    }

    public class TwCecha : TwElement
    {
        internal TwCecha(int id)
        {
            Id = id;
        }

        /// <summary>The feature's ctw_Id.</summary>
        public int Id { get; private set; }
    }

    public class TwZdjecia : TwKolekcja<TwZdjecie>
    {
        /// <summary>
        /// Reads the file at once; a missing file throws.
        /// </summary>
        public TwZdjecie Dodaj(string sciezka)
        {
            if (!File.Exists(sciezka))
            {
                throw new FileNotFoundException("Nie znaleziono pliku zdjęcia (" + sciezka + ").", sciezka);
            }
            return Dolacz(new TwZdjecie(sciezka, File.ReadAllBytes(sciezka)));
        }
    }

    public class TwZdjecie : TwElement
    {
        internal TwZdjecie(string sciezka, byte[] dane)
        {
            Sciezka = sciezka;
            Dane = dane;
        }

        public string Sciezka { get; private set; }
        public byte[] Dane { get; private set; }
    }

    public class TwKodyKreskowe : TwKolekcja<TwKodKreskowy>
    {
        public TwKodKreskowy Dodaj(string kod)
        {
            return Dolacz(new TwKodKreskowy(kod));
        }
    }

    public class TwKodKreskowy : TwElement
    {
        internal TwKodKreskowy(string kod)
        {
            Kod = kod;
        }

        public string Kod { get; private set; }
    }

    public class TwSkladniki : TwKolekcja<TwSkladnik>
    {
        /// <summary>
        /// Adds a saved product as a part, quantity 1.
        /// </summary>
        public TwSkladnik Dodaj(Towar towar)
        {
            if (towar.Identyfikator == 0)
            {
                throw new Exception("Składnikiem kompletu może być tylko zapisany towar.");
            }
            return Dolacz(new TwSkladnik(towar.Identyfikator));
        }
    }

    public class TwSkladnik : TwElement
    {
        internal TwSkladnik(int towarId)
        {
            TowarId = towarId;
            Ilosc = 1;
        }

        /// <summary>The part's tw_Id.</summary>
        public int TowarId { get; private set; }
        public double Ilosc { get; set; }
    }

    /// <summary>
    /// Import data: the value in PLN and the surcharges, entry 1 being the customs duty.
    /// </summary>
    public class TwImport
    {
        internal TwImport()
        {
            Narzuty = new TwNarzuty();
            Narzuty.Dolacz(new TwNarzut());
        }

        public decimal WartoscPLN { get; set; }
        public TwNarzuty Narzuty { get; private set; }
    }

    public class TwNarzuty : TwKolekcja<TwNarzut>
    {
    }

    public class TwNarzut
    {
        public decimal Wartosc { get; set; }
    }

    /// <summary>
    /// Extended field values by field name: a text or a dictionary id. An unset field is null.
    /// </summary>
    public class TwPolaRozszerzone
    {
        internal readonly Dictionary<string, object> Wartosci = new Dictionary<string, object>();

        public object this[string nazwa]
        {
            get
            {
                object wartosc;
                return Wartosci.TryGetValue(nazwa, out wartosc) ? wartosc : null;
            }
            set { Wartosci[nazwa] = value; }
        }
    }
}
