/*
 * Tests for the import job started by importBtn_Click, where every CSV row is expected to become a
 * new product. They cover how the kind and price are read, what happens when a symbol already
 * exists (with and without checkBoxNieImportujGdyIstnieje), the row limit in demo mode, and the
 * refusal to start without a column mapped to Nazwa.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Importuj button's job: every row a new product.
    /// </summary>
    public class ImportTests
    {
        [Fact]
        public void Import_TworzyTowaryZRodzajemICena()
        {
            Kreator.Uruchom(k =>
            {
                // The prices use a decimal comma, a whole number and a decimal point with a PLN
                // suffix, and each is expected to parse into the first price's net value. The
                // kinds towar, usługa and komplet are expected to become 1, 2 and 8.
                k.Wczytaj("towary.csv", "Symbol;Nazwa;Rodzaj;Cena\nT1;Śruba;towar;12,50\nU1;Montaż;usługa;100\nK1;Zestaw;komplet;7.25 PLN\n",
                    "Symbol", "Nazwa", "Rodzaj", "Cena Detaliczna netto");

                k.Wykonaj("importBtn_Click");

                Assert.Equal(new[] { "dodano", "dodano", "dodano" }, k.Raport().Select(r => r[2]).ToArray());
                Assert.Equal(1, k.Towary.Wczytaj("T1").Rodzaj);
                Assert.Equal(12.5f, k.Towary.Wczytaj("T1").Ceny[1].Netto);
                Assert.Equal(2, k.Towary.Wczytaj("U1").Rodzaj);
                Assert.Equal(100f, k.Towary.Wczytaj("U1").Ceny[1].Netto);
                Assert.Equal(8, k.Towary.Wczytaj("K1").Rodzaj);
                Assert.Equal(7.25f, k.Towary.Wczytaj("K1").Ceny[1].Netto);
            });
        }

        [Fact]
        public void Import_IstniejacegoTowaru_OdmowionyZOpcja_BladZapisuBezNiej()
        {
            Kreator.Uruchom(k =>
            {
                // The first import creates A1. The second file tries the same symbol under another
                // name.
                k.Wczytaj("towary.csv", "Symbol;Nazwa\nA1;Śruba\n", "Symbol", "Nazwa");
                k.Wykonaj("importBtn_Click");
                k.Wczytaj("towary.csv", "Symbol;Nazwa\nA1;Inna śruba\n", "Symbol", "Nazwa");

                k.Zaznacz("checkBoxNieImportujGdyIstnieje");
                k.Wykonaj("importBtn_Click");
                string[] odmowa = k.Raport().Single();
                // The report shows the stored name, Śruba, not the name from the file.
                Assert.Equal(new[] { "A1", "Śruba", "błąd" }, odmowa.Take(3).ToArray());
                Assert.Contains("już istnieje - nie zaimportowano", odmowa[3]);

                // With the option off, the row is still attempted, fails on save with an error,
                // and leaves the stored name unchanged.
                k.Zaznacz("checkBoxNieImportujGdyIstnieje", false);
                k.Wykonaj("importBtn_Click");
                string[] blad = k.Raport().Single();
                Assert.Equal("błąd", blad[2]);
                Assert.Contains("A1 już istnieje", blad[3]);
                Assert.Equal("Śruba", k.Towary.Wczytaj("A1").Nazwa);
            });
        }

        [Fact]
        public void Import_WDemo_KonczySiePoPieciuWierszach()
        {
            Kreator.Uruchom(k =>
            {
                // Seven rows, S1 to S7, for a wizard that Kreator starts in demo mode here. Only
                // the first five are expected to be imported.
                k.Wczytaj("towary.csv", "Symbol;Nazwa\n" + string.Concat(Enumerable.Range(1, 7).Select(i => "S" + i + ";Towar " + i + "\n")), "Symbol", "Nazwa");

                k.Wykonaj("importBtn_Click");

                Assert.Equal(5, k.Raport().Count);
                Assert.True(k.Towary.Istnieje("S5"));
                Assert.False(k.Towary.Istnieje("S6"));
            });
        }

        [Fact]
        public void Import_BezKolumnyNazwa_NieStartuje()
        {
            Kreator.Uruchom(k =>
            {
                // Only the first column is mapped, so Nazwa stays unmapped and the import must not
                // start. checkFrom, the report window, is never created.
                k.Wczytaj("towary.csv", "Symbol;Nazwa\nA1;Śruba\n", "Symbol");

                k.Wykonaj("importBtn_Click");

                Assert.Null(k.Okno.checkFrom);
                Assert.False(k.Towary.Istnieje("A1"));
            });
        }
    }
}
