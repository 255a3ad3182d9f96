using ApiNexoDodatki;

namespace Subiekt_excel_import
{
    /*
     * class UstawieniaGlobalne
     * wersja programu, dane dodatku i licencja pobierana z serwisu
     */
    public static class UstawieniaGlobalne
    {
        public class DaneDodatku
        {
            public string Symbol { get; set; }
        }

        public static string Wersja = "1.0.0";

        /// <summary>
        /// The page that the version and buy links open.
        /// </summary>
        public static string PobierzAdresWWW = "http://localhost/";

        /// <summary>
        /// Newest version from the service (element 0), or null when it gives none.
        /// </summary>
        public static string[] InfoOWersji = ApiZenrilor.PobierzInfoOWersji(Pobierz_DaneDodatku().Symbol);

        public static DaneDodatku Pobierz_DaneDodatku()
        {
            return new DaneDodatku() { Symbol = "EXCELIMPORT" };
        }

        /// <summary>
        /// Asks the licence service whether this NIP holds a valid licence for the add-on.
        /// </summary>
        public static bool CzyWaznaLicencja(string nip)
        {
            return ApiZenrilor.SprawdzLicencje(Pobierz_DaneDodatku().Symbol, nip);
        }
    }
}
