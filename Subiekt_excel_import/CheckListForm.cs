/*
 * Shows a read-only report grid in which each public dodajInfo overload turns a result into a
 * wynik word and a colour, then passes it to the private dodaj, which appends one row with a
 * tooltip. Closing the window by the user only hides it, so rows from earlier calls stay and the
 * form can be shown again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    /// <summary>
    /// Raport z operacji: jeden wiersz na wiersz pliku (symbol, nazwa, wynik, komunikat).
    /// </summary>
    public class CheckListForm : Form
    {
        /// <summary>
        /// No shown method removes rows, so each later call appends to the rows already listed.
        /// </summary>
        private ListView listaRaportu;
        private ColumnHeader colSymbol;
        private ColumnHeader colNazwa;
        private ColumnHeader colWynik;
        private ColumnHeader colKomunikat;

        public CheckListForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listaRaportu = new ListView();
            this.colSymbol = new ColumnHeader();
            this.colNazwa = new ColumnHeader();
            this.colWynik = new ColumnHeader();
            this.colKomunikat = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listaRaportu
            // 
            this.listaRaportu.Columns.AddRange(new ColumnHeader[] { this.colSymbol, this.colNazwa, this.colWynik, this.colKomunikat });
            this.listaRaportu.Dock = DockStyle.Fill;
            this.listaRaportu.FullRowSelect = true;
            this.listaRaportu.GridLines = true;
            this.listaRaportu.HideSelection = false;
            this.listaRaportu.Name = "listaRaportu";
            this.listaRaportu.ShowItemToolTips = true;
            this.listaRaportu.UseCompatibleStateImageBehavior = false;
            this.listaRaportu.View = View.Details;
            this.colSymbol.Text = "Symbol";
            this.colSymbol.Width = 140;
            this.colNazwa.Text = "Nazwa";
            this.colNazwa.Width = 280;
            this.colWynik.Text = "Wynik";
            this.colWynik.Width = 110;
            this.colKomunikat.Text = "Komunikat";
            this.colKomunikat.Width = 420;
            // 
            // CheckListForm
            // 
            this.ClientSize = new Size(980, 520);
            this.Controls.Add(this.listaRaportu);
            this.Name = "CheckListForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Raport operacji";
            this.ResumeLayout(false);
        }

        // Closing with the window's X only hides the report, so "Pokaż raport" can show it again.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only UserClosing is turned into a hide; closing for other reasons, such as Windows
            // shutdown, still closes the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            // The base call still runs after Cancel is set, so FormClosing subscribers see
            // e.Cancel already true.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Builds the four subitems in column order; a null symbol, name or message becomes empty
        /// text, while wynik is always a literal chosen by an overload.
        /// </summary>
        private void dodaj(string symbol, string nazwa, string wynik, string wiadomosc, Color kolor)
        {
            ListViewItem pozycja = new ListViewItem(new string[] { symbol ?? "", nazwa ?? "", wynik, wiadomosc ?? "" });
            pozycja.ForeColor = kolor;
            // The tooltip repeats the full message, which may be cut off in the 420-pixel
            // Komunikat column.
            pozycja.ToolTipText = wiadomosc ?? "";
            listaRaportu.Items.Add(pozycja);
        }

        /// <summary>typ: true - zaktualizowano, false - dodano.</summary>
        public void dodajInfo(string symbol, string nazwa, bool typ)
        {
            dodajInfo(symbol, nazwa, typ, "");
        }

        public void dodajInfo(string symbol, string nazwa, bool typ, string wiadomosc)
        {
            // Example: dodajInfo("A1", "Śruba", true) adds a row with wynik "zaktualizowano" in
            // the default text colour and an empty message.
            dodaj(symbol, nazwa, typ ? "zaktualizowano" : "dodano", wiadomosc, SystemColors.WindowText);
        }

        public void dodajInfo(string symbol, string nazwa, bool typ, bool usuniety)
        {
            // usuniety takes precedence: when it is true, typ is ignored and the row gets no
            // message.
            if (usuniety)
                dodaj(symbol, nazwa, "usunięto", "", SystemColors.WindowText);
            else
                dodajInfo(symbol, nazwa, typ, "");
        }

        /// <summary>Wiersz z błędem.</summary>
        public void dodajInfo(string symbol, string nazwa, string wiadomosc)
        {
            // Error rows are the only ones drawn in dark red.
            dodaj(symbol, nazwa, "błąd", wiadomosc, Color.DarkRed);
        }
    }
}
