/*
 * Collects CSV reading options into the public fields column, text and encode, plus the header
 * check box, for the caller to read. The constructor loads the remembered settings into the
 * controls and converts them into the fields at once. OK converts the controls again and writes
 * them back to the settings. The tab separator is shown as "Tabulator", held as the '\t' character
 * and stored as a two-character text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    /// <summary>
    /// Ustawienia odczytu pliku CSV: separator, kwalifikator tekstu, kodowanie i wiersz nagłówka.
    /// Wybory są zapamiętywane w ustawieniach; tabulator jest zapisywany jako tekst "\t".
    /// </summary>
    public class CsvSettingsForm : Form
    {
        /// <summary>
        /// Display name for the tab separator; naZnak and wczytajUstawienia translate it to and
        /// from the stored text and the '\t' character.
        /// </summary>
        private const string Tabulator = "Tabulator";

        /// <summary>
        /// These start as a semicolon, a double quote and utf-8, but the constructor overwrites
        /// them from the saved settings.
        /// </summary>
        public char column = ';';
        public char text = '"';
        public string encode = "utf-8";
        public CheckBox checkBoxPierwszyJakoNaglowek;

        private Wizard wizard;
        private Label labelPlik;
        private Label labelSeparator;
        private ComboBox comboBoxSeparator;
        private Label labelKwalifikator;
        private ComboBox comboBoxKwalifikator;
        private Label labelKodowanie;
        private ComboBox comboBoxKodowanie;
        private Button buttonOK;
        private Button buttonAnuluj;

        public CsvSettingsForm(Wizard wizard, string path)
        {
            this.wizard = wizard;
            // InitializeComponent must run before labelPlik and the combo boxes are used, since it
            // creates them.
            InitializeComponent();
            labelPlik.Text = "Plik: " + path;
            wczytajUstawienia();
        }

        private void InitializeComponent()
        {
            this.labelPlik = new Label();
            this.labelSeparator = new Label();
            this.comboBoxSeparator = new ComboBox();
            this.labelKwalifikator = new Label();
            this.comboBoxKwalifikator = new ComboBox();
            this.labelKodowanie = new Label();
            this.comboBoxKodowanie = new ComboBox();
            this.checkBoxPierwszyJakoNaglowek = new CheckBox();
            this.buttonOK = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            // 
            // labelPlik
            // 
            this.labelPlik.AutoEllipsis = true;
            this.labelPlik.Location = new Point(12, 12);
            this.labelPlik.Name = "labelPlik";
            this.labelPlik.Size = new Size(396, 20);
            // 
            // labelSeparator
            // 
            this.labelSeparator.AutoSize = true;
            this.labelSeparator.Location = new Point(12, 46);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Text = "Separator kolumn:";
            // 
            // comboBoxSeparator
            // 
            this.comboBoxSeparator.Items.AddRange(new object[] { ";", ",", Tabulator, "|" });
            this.comboBoxSeparator.Location = new Point(170, 42);
            this.comboBoxSeparator.Name = "comboBoxSeparator";
            this.comboBoxSeparator.Size = new Size(150, 21);
            this.comboBoxSeparator.TabIndex = 0;
            // 
            // labelKwalifikator
            // 
            this.labelKwalifikator.AutoSize = true;
            this.labelKwalifikator.Location = new Point(12, 76);
            this.labelKwalifikator.Name = "labelKwalifikator";
            this.labelKwalifikator.Text = "Kwalifikator tekstu:";
            // 
            // comboBoxKwalifikator
            // 
            this.comboBoxKwalifikator.Items.AddRange(new object[] { "\"", "'" });
            this.comboBoxKwalifikator.Location = new Point(170, 72);
            this.comboBoxKwalifikator.Name = "comboBoxKwalifikator";
            this.comboBoxKwalifikator.Size = new Size(150, 21);
            this.comboBoxKwalifikator.TabIndex = 1;
            // 
            // labelKodowanie
            // 
            this.labelKodowanie.AutoSize = true;
            this.labelKodowanie.Location = new Point(12, 106);
            this.labelKodowanie.Name = "labelKodowanie";
            this.labelKodowanie.Text = "Kodowanie znaków:";
            // 
            // comboBoxKodowanie
            // 
            this.comboBoxKodowanie.Items.AddRange(new object[] { "utf-8", "windows-1250", "iso-8859-2", "utf-16" });
            this.comboBoxKodowanie.Location = new Point(170, 102);
            this.comboBoxKodowanie.Name = "comboBoxKodowanie";
            this.comboBoxKodowanie.Size = new Size(150, 21);
            this.comboBoxKodowanie.TabIndex = 2;
            // 
            // checkBoxPierwszyJakoNaglowek
            // 
            this.checkBoxPierwszyJakoNaglowek.AutoSize = true;
            this.checkBoxPierwszyJakoNaglowek.Location = new Point(15, 136);
            this.checkBoxPierwszyJakoNaglowek.Name = "checkBoxPierwszyJakoNaglowek";
            this.checkBoxPierwszyJakoNaglowek.TabIndex = 3;
            this.checkBoxPierwszyJakoNaglowek.Text = "Pierwszy wiersz zawiera nazwy kolumn";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(196, 172);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(100, 28);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new Point(304, 172);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new Size(100, 28);
            this.buttonAnuluj.TabIndex = 5;
            this.buttonAnuluj.Text = "Anuluj";
            // 
            // CsvSettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new Size(420, 214);
            this.Controls.Add(this.labelPlik);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.comboBoxSeparator);
            this.Controls.Add(this.labelKwalifikator);
            this.Controls.Add(this.comboBoxKwalifikator);
            this.Controls.Add(this.labelKodowanie);
            this.Controls.Add(this.comboBoxKodowanie);
            this.Controls.Add(this.checkBoxPierwszyJakoNaglowek);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CsvSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ustawienia pliku CSV";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Loads the remembered choices into the fields and the controls without showing the dialog.
        /// </summary>
        public void wczytajUstawienia()
        {
            Properties.Settings ustawienia = Properties.Settings.Default;
            // The stored tab text is shown as the Tabulator entry; any other stored text is shown
            // unchanged, even when it is not one of the list items.
            comboBoxSeparator.Text = ustawienia.CSV_Separator == "\\t" ? Tabulator : ustawienia.CSV_Separator;
            comboBoxKwalifikator.Text = ustawienia.CSV_Kwalifikator;
            comboBoxKodowanie.Text = ustawienia.CSV_Kodowanie;
            checkBoxPierwszyJakoNaglowek.Checked = ustawienia.CSV_PierwszyJakoNaglowek;
            // Converting here makes the fields match the settings even when the dialog is
            // cancelled or never shown.
            ustawPola();
        }

        private void ustawPola()
        {
            // Only the first character is kept: ", " gives ',', "Tabulator" gives '\t', and empty
            // text gives ';'.
            column = naZnak(comboBoxSeparator.Text, ';');
            text = naZnak(comboBoxKwalifikator.Text, '"');
            // Encoding text that is blank or only spaces falls back to utf-8; any other text is
            // kept as typed, trimmed.
            encode = comboBoxKodowanie.Text.Trim() != "" ? comboBoxKodowanie.Text.Trim() : "utf-8";
        }

        private static char naZnak(string wartosc, char domyslny)
        {
            // Both the display name and a hand-typed backslash-t map to the tab character.
            if (wartosc == Tabulator || wartosc == "\\t")
                return '\t';
            return string.IsNullOrEmpty(wartosc) ? domyslny : wartosc[0];
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Converting first means the saved values come from the fields, not the raw combo
            // text; for example, an empty qualifier is saved as a double quote.
            ustawPola();
            Properties.Settings ustawienia = Properties.Settings.Default;
            // A tab is written back as the two-character text, which wczytajUstawienia turns into
            // Tabulator again.
            ustawienia.CSV_Separator = column == '\t' ? "\\t" : column.ToString();
            ustawienia.CSV_Kwalifikator = text.ToString();
            ustawienia.CSV_Kodowanie = encode;
            ustawienia.CSV_PierwszyJakoNaglowek = checkBoxPierwszyJakoNaglowek.Checked;
            // A failed save is swallowed: the dialog still closes with OK through the button's
            // DialogResult, and the fields and in-memory settings keep the new values.
            try
            {
                ustawienia.Save();
            }
            catch { }
        }
    }
}
