using AlraTor;
using CyrillicCleanerSupport;
using InsERT;
using Subiekt_excel_import;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that the jobs rest on, outside the window: the Cyrillic cleaner, the error
    /// translator, the JPK_VAT marking and the licence check.
    /// </summary>
    public class ZasadyTests
    {
        [Fact]
        public void ClearFromCyrillic_ZamieniaTylkoLitery_PodobneDoLacinskich()
        {
            // "ТВ-Кос-01" with Cyrillic Т, В, К, о, с; the Polish and digit characters stay.
            Assert.Equal("TB-Koc-01 żółć Ж", new CyrillicCleaner().ClearFromCyrillic("\u0422\u0412-\u041a\u043e\u0441-01 żółć Ж"));
        }

        [Fact]
        public void ZnajdzBlad_TlumaczyKodyZListy_IStaleKomunikaty()
        {
            HResultTlumacz tlumacz = new HResultTlumacz();
            Assert.StartsWith("Subiekt zwrócił błąd: Nieokreślony błąd", tlumacz.ZnajdzBlad("Wyjątek od HRESULT: 0x80004005"));
            Assert.StartsWith("Komunikacja z Subiektem została niespodziewanie zerwana", tlumacz.ZnajdzBlad("Serwer RPC jest niedostępny. (Wyjątek od HRESULT: 0x800706BA)"));
            Assert.StartsWith("Odmowa dostępu - zalogowany operator", tlumacz.ZnajdzBlad("Wyjątek od HRESULT: 0x80070005 (E_ACCESSDENIED)"));
            Assert.Equal("0x8004FFFF (nieznany)", tlumacz.ZnajdzBlad("Wyjątek od HRESULT: 0x8004FFFF (nieznany)"));
        }

        [Fact]
        public void SzukaczOznaczeniaJpkVat_PierwszaRegulaWygrywa_BezPolskichZnakow()
        {
            Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat02_Paliwa, SzukaczOznaczeniaJpkVat.Znajdz(" PALIWA "));
            Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat12_UslNiemat, SzukaczOznaczeniaJpkVat.Znajdz("Usługi niematerialne"));
            // "2010" holds "01" and "10": the earlier rule wins.
            Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat01_NapojeAlk, SzukaczOznaczeniaJpkVat.Znajdz("2010"));
            // A category hint beats "brak", which only applies last.
            Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat09_Leki, SzukaczOznaczeniaJpkVat.Znajdz("brak - leki"));
            Assert.Equal(OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat00_NieOznaczaj, SzukaczOznaczeniaJpkVat.Znajdz("brak"));
            Assert.Null(SzukaczOznaczeniaJpkVat.Znajdz(""));
            Assert.Null(SzukaczOznaczeniaJpkVat.Znajdz("owoce"));
        }

        [Fact]
        public void CzyWaznaLicencja_SerwisOdmawia_ProgramDzialaWDemo()
        {
            Assert.False(UstawieniaGlobalne.CzyWaznaLicencja("123-456-78-90"));
        }
    }
}
