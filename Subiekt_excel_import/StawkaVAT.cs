namespace Subiekt_excel_import
{
    /// <summary>
    /// Describes a VAT rate by ID, name, numeric rate and symbol.
    /// </summary>
    public class StawkaVAT
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public decimal Stawka { get; set; }
        public string Symbol { get; set; }

        /// <summary>
        /// Defaults to the basic 23% rate, with Stawka 23 and Symbol "23"; ID stays 0.
        /// </summary>
        public StawkaVAT()
        {
            this.Nazwa = "Podstawowy podatek VAT 23%";
            this.Stawka = 23;
            this.Symbol = "23";
        }

        /// <summary>
        /// Copies all four values as given, without checks.
        /// </summary>
        public StawkaVAT(int ID, string Nazwa, decimal Stawka, string Symbol)
        {
            this.ID = ID;
            this.Nazwa = Nazwa;
            this.Stawka = Stawka;
            this.Symbol = Symbol;
        }
    }
}
