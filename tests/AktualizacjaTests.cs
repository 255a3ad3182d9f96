/*
 * Tests for the update jobs, started by updateBtn_Click and updInsBtn_Click, which find an
 * existing product by the key chosen in rozpoznajCombo and write the mapped columns into it. Each
 * test runs inside Kreator.Uruchom on a fresh database, and some tests seed it with Slowniki.
 * Products are stored with Zapisz, the CSV is written and mapped column by column with Wczytaj,
 * and the handler runs to completion through Wykonaj. Then the report lines (symbol, name, result,
 * message) and the reloaded products are checked.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InsERT;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Aktualizuj and Aktualizuj i importuj jobs, and znajdzCeche's fields under them.
    /// </summary>
    public class AktualizacjaTests
    {
        // Dictionaries that the ERP's users fill in themselves: a contractor, a discount, and two
        // extended fields, one plain and one with a dictionary. The countries come with the database.
        private static readonly string[] Slowniki =
        {
            "INSERT INTO kh__Kontrahent (kh_Id, kh_Symbol) VALUES (5, 'DOST')",
            "INSERT INTO sl_Rabat (rt_id, rt_Nazwa, rt_Procent) VALUES (7, 'Stały', 12.5)",
            "CREATE TABLE slownik_rozmiar (id INT, wartosc TEXT)",
            "INSERT INTO slownik_rozmiar (id, wartosc) VALUES (41, 'M'), (42, 'L')",
            "INSERT INTO pw_Pole (pwp_Nazwa, pwp_Select, pwp_TypObiektu) VALUES ('Kolor', '', -14)",
            "INSERT INTO pw_Pole (pwp_Nazwa, pwp_Select, pwp_TypObiektu) VALUES ('Rozmiar', 'SELECT id, wartosc FROM slownik_rozmiar', -14)",
        };

        /// <summary>
        /// Stores a product with a single unit, kg, so Miary[1] always exists. The JmS column in
        /// the first test resolves to that unit.
        /// </summary>
        private static void Zapisz(Kreator k, string symbol, string nazwa, string symbolUDostawcy = "")
        {
            Towar towar = k.Towary.DodajTowar();
            towar.Symbol = symbol;
            towar.Nazwa = nazwa;
            towar.SymbolUDostawcy = symbolUDostawcy;
            towar.Miary.Dodaj("kg");
            towar.Zapisz();
        }

        [Fact]
        public void Aktualizacja_WgSymbolu_UstawiaKazdePole()
        {
            Kreator.Uruchom(k =>
            {
                Zapisz(k, "A1", "Stara nazwa");
                // The Foto column holds this file's path, so the import reads real bytes that the
                // test can compare afterwards.
                File.WriteAllBytes(Path.Combine(k.Katalog, "foto.jpg"), new byte[] { 1, 2, 3 });
                // Columns are mapped by position, not by header, so EAN goes to
                // KodKreskowyPodstawowy, P1 to Pole1, and so on. The Rabat value 12,5 is expected
                // to find the discount with 12.5 percent (id 7), DOST the contractor with id 5,
                // and L the dictionary row with id 42.
                k.Wczytaj("towary.csv",
                    "Symbol;Nazwa;EAN;EAN2;SymDost;P1;P8;Cecha;Grupa;Rabat;Dostawca;VAT;Kraj;JmS;Model;Foto;JPK;Kolor;Rozmiar\n"
                    + "A1;Nowa nazwa;5901234;5909999;DS-1;p1;p8;Nowość;Śruby;12,5;DOST;0.08;DE;kg;M-1;" + Path.Combine(k.Katalog, "foto.jpg") + ";paliwa;czerwony;L\n",
                    "Symbol", "Nazwa", "KodKreskowyPodstawowy", "KodKreskowyDodatkowy", "SymbolUDostawcy", "Pole1", "Pole8", "Cecha", "Grupa", "Rabat",
                    "Dostawca", "StawkaVAT", "KrajPochodzenia", "JmSprzedazy", "Model", "Zdjecie", "OznaczenieJpkVat", "Kolor", "Rozmiar");

                k.Wykonaj("updateBtn_Click");

                // One report line with an empty message: the row was found and no field raised a
                // warning.
                Assert.Equal(new[] { "A1", "Nowa nazwa", "zaktualizowano", "" }, k.Raport().Single());
                Towar towar = k.Towary.Wczytaj("A1");
                Assert.Equal("Nowa nazwa", towar.Nazwa);
                Assert.Equal("5901234", towar.KodKreskowyPodstawowy);
                Assert.Equal("5909999", towar.KodyKreskowe[1].Kod);
                Assert.Equal("DS-1", towar.SymbolUDostawcy);
                Assert.Equal("p1", towar.Pole1);
                Assert.Equal("p8", towar.Pole8);
                // The expected id comes from the wizard's own getIDCechy, called by reflection.
                // The collections here are indexed from 1.
                Assert.Equal(k.Wywolaj("getIDCechy", "Nowość"), towar.Cechy[1].Id);
                Assert.Equal(k.Wywolaj("getIDGrupy", "Śruby"), towar.GrupaId);
                Assert.Equal(7, towar.RabatId);
                Assert.Equal(5, towar.DostawcaId);
                Assert.Equal(2, towar.SprzedazVatId);
                Assert.Equal(2, towar.KrajPochodzeniaId);
                // The sales unit must be the kg unit that Zapisz added, not a new one.
                Assert.Equal(towar.Miary[1].Id, towar.JmSprzedazyId);
                Assert.Equal(1, towar.ModelId);
                Assert.Equal(new byte[] { 1, 2, 3 }, towar.Zdjecia[1].Dane);
                Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat02_Paliwa, towar.OznaczenieJpkVat);
                Assert.Equal("czerwony", towar.PolaRozszerzone["Kolor"]);
                // Rozmiar has a dictionary query, so the stored value is the id of L (42). Kolor
                // has none and keeps the text as written.
                Assert.Equal(42, towar.PolaRozszerzone["Rozmiar"]);
            }, Slowniki);
        }

        [Fact]
        public void Aktualizacja_PrzeliczaCeneZImportu_ZCłemIBezCła()
        {
            Kreator.Uruchom(k =>
            {
                // Both products get an import value of 1000 and a first surcharge of 120, so
                // recalculating with duty gives 1120 and without it 1000.
                foreach (string symbol in new[] { "A1", "A2" })
                {
                    Zapisz(k, symbol, "Śruba");
                    Towar towar = k.Towary.Wczytaj(symbol);
                    towar.Import.WartoscPLN = 1000;
                    towar.Import.Narzuty[1].Wartosc = 120;
                    towar.Zapisz();
                }
                // A1 asks for the price with duty (1), A2 for the price without duty (tak), and a
                // third row repeats A1 with the unreadable value x.
                k.Wczytaj("towary.csv", "Symbol;BezCla;ZClem\nA1;nie;1\nA2;tak;0\nA1;x;0\n", "Symbol", "ImportPrzeliczBezCła", "ImportPrzeliczZCłem");

                k.Wykonaj("updateBtn_Click");

                // 1000 + 120 = 1120. The third row's error leaves A1's price where the first row
                // put it.
                Assert.Equal(1120m, k.Towary.Wczytaj("A1").CenaKartotekowa);
                Assert.Equal(1000m, k.Towary.Wczytaj("A2").CenaKartotekowa);
                // Index 2 is the report line of the third CSV row.
                Assert.Contains("Błędna wartość pola ImportPrzeliczBezCła", k.Raport()[2][3]);
            });
        }

        [Fact]
        public void Aktualizacja_DodajeDoKompletuZIloscia_BrakKompletuToKomunikat()
        {
            Kreator.Uruchom(k =>
            {
                Zapisz(k, "A1", "Śruba");
                // The set must exist before the update. The zKompletu column names the set that
                // the row's product is added to.
                Towar komplet = k.Towary.DodajKomplet();
                komplet.Symbol = "K1";
                komplet.Nazwa = "Zestaw";
                komplet.Zapisz();
                // The quantity 2,5 uses a decimal comma and is expected to come out as 2.5. K9
                // names no set.
                k.Wczytaj("towary.csv", "Symbol;Komplet;Ilosc\nA1;K1;2,5\nA1;K9;1\n", "Symbol", "zKompletu", "zKompletuIlosc");

                k.Wykonaj("updateBtn_Click");

                // Single confirms that the K9 row added nothing to any set.
                TwSkladnik skladnik = k.Towary.Wczytaj("K1").Skladniki.Single();
                Assert.Equal(k.Towary.Wczytaj("A1").Identyfikator, skladnik.TowarId);
                Assert.Equal(2.5, skladnik.Ilosc);
                Assert.Contains("Nie znaleziono takiego kompletu (K9)", k.Raport()[1][3]);
            });
        }

        [Fact]
        public void Aktualizacja_UsuwaDotychczasoweCechyZdjeciaKodyISkladniki_ZostawiaNowe()
        {
            Kreator.Uruchom(k =>
            {
                // Two photos with different bytes, so the test can tell which one stayed.
                File.WriteAllBytes(Path.Combine(k.Katalog, "stare.jpg"), new byte[] { 1 });
                File.WriteAllBytes(Path.Combine(k.Katalog, "nowe.jpg"), new byte[] { 2 });
                string[] mapowanie = { "Symbol", "Nazwa", "Rodzaj", "Cecha", "Zdjecie", "KodKreskowyDodatkowy", "zKompletu" };
                string naglowek = "Symbol;Nazwa;Rodzaj;Cecha;Foto;EAN2;Komplet\n";
                // The first import creates K1 with a feature, a photo and barcode 111, plus the
                // plain products P1 and P2. Its Komplet fields are empty.
                k.Wczytaj("towary.csv", naglowek + "K1;Zestaw;komplet;Stara;" + Path.Combine(k.Katalog, "stare.jpg") + ";111;\nP1;Śruba;towar;;;;\nP2;Nakrętka;towar;;;;\n", mapowanie);
                k.Wykonaj("importBtn_Click");
                Towar komplet = k.Towary.Wczytaj("K1");
                // P1 becomes a part of K1 outside the CSV, so there is a part for the clearing
                // option to remove.
                komplet.Skladniki.Dodaj(k.Towary.Wczytaj("P1"));
                komplet.Zapisz();
                // These options make the update clear the existing features, photos, barcodes and
                // parts before it writes the row's new ones.
                foreach (string pole in new[] { "checkBoxUsunCechy", "checkBoxUsunZdjecia", "checkBoxUsunKody", "checkBoxCzyscKomplet" })
                {
                    k.Zaznacz(pole);
                }
                // P2's row comes after K1's, so the part it adds stays.
                k.Wczytaj("towary.csv", naglowek + "K1;Zestaw;komplet;Nowa;" + Path.Combine(k.Katalog, "nowe.jpg") + ";222;\nP2;Nakrętka;towar;;;;K1\n", mapowanie);

                k.Wykonaj("updateBtn_Click");

                komplet = k.Towary.Wczytaj("K1");
                // Single proves that Stara, the old photo, code 111 and part P1 are all gone and
                // only the new ones remain.
                Assert.Equal(k.Wywolaj("getIDCechy", "Nowa"), komplet.Cechy.Single().Id);
                Assert.Equal(new byte[] { 2 }, komplet.Zdjecia.Single().Dane);
                Assert.Equal("222", komplet.KodyKreskowe.Single().Kod);
                Assert.Equal(k.Towary.Wczytaj("P2").Identyfikator, komplet.Skladniki.Single().TowarId);
            });
        }

        [Fact]
        public void AktualizacjaIImport_AktualizujeZnany_DodajeNowy()
        {
            Kreator.Uruchom(k =>
            {
                Zapisz(k, "A1", "Stara nazwa");
                // A1 is in the database and B2 is not, so one row should update and the other add.
                k.Wczytaj("towary.csv", "Symbol;Nazwa\nA1;Nowa nazwa\nB2;Nakrętka\n", "Symbol", "Nazwa");

                k.Wykonaj("updInsBtn_Click");

                Assert.Equal(new[] { "zaktualizowano", "dodano" }, k.Raport().Select(r => r[2]).ToArray());
                Assert.Equal("Nowa nazwa", k.Towary.Wczytaj("A1").Nazwa);
                Assert.Equal("Nakrętka", k.Towary.Wczytaj("B2").Nazwa);
            });
        }

        [Fact]
        public void AktualizacjaIImport_ZnajdujeTowarWgKazdegoKlucza()
        {
            Kreator.Uruchom(k =>
            {
                // A1 gets a supplier symbol, a barcode and Pole1 matching the CSV, so every key
                // that can be chosen finds it.
                Zapisz(k, "A1", "Śruba", "D1");
                Towar towar = k.Towary.Wczytaj("A1");
                towar.KodKreskowyPodstawowy = "590";
                towar.Pole1 = "P-1";
                towar.Zapisz();
                k.Wczytaj("towary.csv", "Symbol;Nazwa;SymDost;EAN;P1\nA1;Śruba;D1;590;P-1\n",
                    "Symbol", "Nazwa", "SymbolUDostawcy", "KodKreskowyPodstawowy", "Pole1");

                // Each pass picks another key and reruns the same file. The report is rebuilt each
                // time, so Single checks only the latest run.
                foreach (string klucz in new[] { "Symbol", "Nazwa", "SymbolUDostawcy", "KodKreskowyPodstawowy", "Pole1" })
                {
                    k.Pole<ComboBox>("rozpoznajCombo").SelectedItem = klucz;
                    k.Wykonaj("updInsBtn_Click");
                    Assert.Equal(new[] { "A1", "Śruba", "zaktualizowano", "" }, k.Raport().Single());
                }
            });
        }

        [Fact]
        public void Aktualizacja_WgSymboluDostawcy_DwaTowary_Blad()
        {
            Kreator.Uruchom(k =>
            {
                // Two products share the supplier symbol D1, so a lookup by that key is ambiguous.
                Zapisz(k, "A1", "Śruba", "D1");
                Zapisz(k, "A2", "Śruba 2", "D1");
                k.Pole<ComboBox>("rozpoznajCombo").SelectedItem = "SymbolUDostawcy";
                k.Wczytaj("towary.csv", "SymbolUDostawcy;Nazwa\nD1;Nowa\n", "SymbolUDostawcy", "Nazwa");

                k.Wykonaj("updateBtn_Click");

                string[] wiersz = k.Raport().Single();
                Assert.Equal("błąd", wiersz[2]);
                Assert.Contains("Istnieje kilka towarów (2)", wiersz[3]);
                // The ambiguous row changes neither product.
                Assert.Equal("Śruba", k.Towary.Wczytaj("A1").Nazwa);
            });
        }

        [Fact]
        public void Aktualizacja_ZleWartosci_DajaKomunikaty_UsunKasuje()
        {
            Kreator.Uruchom(k =>
            {
                Zapisz(k, "A1", "Śruba");
                Zapisz(k, "A2", "Nakrętka");
                // 60 characters, over the 50 the name may hold.
                string dluga = new string('x', 60);
                // Each field in A1's row is invalid in its own way: the name is too long, VAT 17
                // is unknown, contractor BRAK does not exist, XXL is not in Rozmiar's dictionary
                // and the factor abc cannot be read. A2's row asks for deletion.
                k.Wczytaj("towary.csv", "Symbol;Nazwa;VAT;Dostawca;Rozmiar;Usun;JmD;Przel\nA1;" + dluga + ";17;BRAK;XXL;nie;op;abc\nA2;Nakrętka;23;DOST;M;tak;;\n",
                    "Symbol", "Nazwa", "StawkaVAT", "Dostawca", "Rozmiar", "Usun", "DodatkowaJednostkaMiary", "DodatkowaJmPrzelicznik");

                k.Wykonaj("updateBtn_Click");

                string[] a1 = k.Raport()[0];
                // Bad fields do not fail the row. It is still updated, and the messages are joined
                // in the fourth column.
                Assert.Equal("zaktualizowano", a1[2]);
                Assert.Contains("Nazwa jest dłuższa niż 50 znaków", a1[3]);
                Assert.Contains("Nie znaleziono stawki VAT (17)", a1[3]);
                Assert.Contains("Nie znaleziono kontrahenta o symbolu (BRAK)", a1[3]);
                Assert.Contains("Brak wartości (XXL) w słowniku pola Rozmiar", a1[3]);
                Assert.Contains("Błąd przy odczycie DodatkowaJmPrzelicznik", a1[3]);
                // A name that is too long is not written unless the shortening option is checked.
                Assert.Equal("Śruba", k.Towary.Wczytaj("A1").Nazwa);
                // The unit op from JmD is added as the second unit. The unreadable factor leaves
                // it at 1.
                Assert.Equal(1, k.Towary.Wczytaj("A1").Miary[2].Przelicznik);
                Assert.Equal("usunięto", k.Raport()[1][2]);
                Assert.False(k.Towary.Istnieje("A2"));

                // The same file and mapping are run again with shortening on, so the name is cut
                // to its first 50 characters.
                k.Zaznacz("checkBoxSkracaj");
                k.Wykonaj("updateBtn_Click");
                Assert.Equal(new string('x', 50), k.Towary.Wczytaj("A1").Nazwa);
            }, Slowniki);
        }
    }
}
