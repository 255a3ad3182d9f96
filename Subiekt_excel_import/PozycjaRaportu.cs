/*
 * Pairs one InsERT Towar with a report message and a removal flag. All three are set only through
 * a constructor and are then just read back.
 */
using InsERT;

namespace Subiekt_excel_import
{
    /*
   * class PozycjaRaportu
   * przechowuje informacje o objętym raportem produkcie
   */
    public class PozycjaRaportu
    {
        private Towar towar;
        private string wiadomosc;
        private bool usun;

        /// <summary>
        /// Sets the message to an empty string rather than null.
        /// </summary>
        public PozycjaRaportu(Towar towar)
        {
            this.towar = towar;
            this.wiadomosc = "";
        }

        /// <summary>
        /// usun keeps its default false, so czyUsunac reports no removal.
        /// </summary>
        public PozycjaRaportu(Towar towar, string wiadomosc)
        {
            this.towar = towar;
            this.wiadomosc = wiadomosc;
        }

        public PozycjaRaportu(Towar towar, string wiadomosc, bool usun)
        {
            this.towar = towar;
            this.wiadomosc = wiadomosc;
            this.usun = usun;
        }

        public Towar getTowar()
        {
            return towar;
        }

        public string getWiadomosc()
        {
            return wiadomosc;
        }

        public bool czyUsunac()
        {
            return usun;
        }
    }
}
