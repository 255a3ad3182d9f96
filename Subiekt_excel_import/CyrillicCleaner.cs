using System.Text;

namespace CyrillicCleanerSupport
{
    /// <summary>
    /// Replaces Cyrillic letters that look like Latin ones (often pasted into symbols and names)
    /// with those Latin letters; every other character is kept.
    /// </summary>
    public class CyrillicCleaner
    {
        private const string Cyrylica = "АВСЕНКМОРТХЅІЈаеорсхуѕіј";
        private const string Lacina = "ABCEHKMOPTXSIJaeopcxysij";

        public string ClearFromCyrillic(string tekst)
        {
            StringBuilder wynik = new StringBuilder(tekst);
            for (int i = 0; i < wynik.Length; i++)
            {
                int poz = Cyrylica.IndexOf(wynik[i]);
                if (poz >= 0)
                {
                    wynik[i] = Lacina[poz];
                }
            }
            return wynik.ToString();
        }
    }
}
