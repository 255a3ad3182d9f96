namespace Subiekt_excel_import
{
    partial class Wizard
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelWersja = new System.Windows.Forms.LinkLabel();
            this.linkLabelKup = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panelWyslij = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.labelZglosBlad = new System.Windows.Forms.Label();
            this.labelWyslijSugestie = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colExcel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubiekt = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonOtworzSchemat = new System.Windows.Forms.Button();
            this.buttonZapiszSchemat = new System.Windows.Forms.Button();
            this.buttonWyczysc = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxSciezkaPliku = new System.Windows.Forms.TextBox();
            this.przegladajbt = new System.Windows.Forms.Button();
            this.wczytajbt = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.arkuszeCombo = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboRodzaj = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.boxStawkaVat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.boxJM = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.rozpoznajCombo = new System.Windows.Forms.ComboBox();
            this.checkBoxSkracaj = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxZostawSymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxZostawNazwe = new System.Windows.Forms.CheckBox();
            this.checkBoxUsunCechy = new System.Windows.Forms.CheckBox();
            this.checkBoxUsunZdjecia = new System.Windows.Forms.CheckBox();
            this.checkBoxUsunKody = new System.Windows.Forms.CheckBox();
            this.checkBoxCzyscKomplet = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBoxNieImportujGdyIstnieje = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkBoxTimerUruchamiaj = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.labelTimerPozostaloCzasu = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxTimerRodzajOperacji = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.numericTimerCzas = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.importBtn = new System.Windows.Forms.Button();
            this.updateBtn = new System.Windows.Forms.Button();
            this.updInsBtn = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.zatrzymajButton = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pokazRaportBtn = new System.Windows.Forms.Button();
            this.openExcelFile = new System.Windows.Forms.OpenFileDialog();
            this.twTowarBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerAutoOperacji = new System.Windows.Forms.Timer(this.components);
            this.updateWorker = new System.ComponentModel.BackgroundWorker();
            this.updImpWorker = new System.ComponentModel.BackgroundWorker();
            this.importWorker = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelWyslij.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimerCzas)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.twTowarBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.labelWersja);
            this.panel1.Controls.Add(this.linkLabelKup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1080, 60);
            this.panel1.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(10, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(66, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(420, 20);
            this.label10.TabIndex = 1;
            this.label10.Text = "Import towarów do Subiekta GT z pliku Excel / CSV";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(68, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(560, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Wczytaj plik, przypisz jego kolumny do pól Subiekta, ustaw opcje i wybierz operację.";
            // 
            // labelWersja
            // 
            this.labelWersja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWersja.AutoSize = true;
            this.labelWersja.Location = new System.Drawing.Point(820, 10);
            this.labelWersja.Name = "labelWersja";
            this.labelWersja.Size = new System.Drawing.Size(48, 13);
            this.labelWersja.TabIndex = 3;
            this.labelWersja.TabStop = true;
            this.labelWersja.Text = "Wersja: ";
            this.labelWersja.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelWersja_LinkClicked);
            // 
            // linkLabelKup
            // 
            this.linkLabelKup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelKup.AutoSize = true;
            this.linkLabelKup.LinkColor = System.Drawing.Color.DarkRed;
            this.linkLabelKup.Location = new System.Drawing.Point(820, 35);
            this.linkLabelKup.Name = "linkLabelKup";
            this.linkLabelKup.Size = new System.Drawing.Size(160, 13);
            this.linkLabelKup.TabIndex = 4;
            this.linkLabelKup.TabStop = true;
            this.linkLabelKup.Text = "Kup licencję na pełną wersję";
            this.linkLabelKup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKup_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Controls.Add(this.panelWyslij);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 834);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1080, 46);
            this.panel2.TabIndex = 2;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel1.Location = new System.Drawing.Point(10, 6);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(520, 13);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.Text = "Import wymaga pól Symbol (chyba że Subiekt nadaje symbole automatycznie) i Nazwa.";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel2.Location = new System.Drawing.Point(10, 25);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(520, 13);
            this.linkLabel2.TabIndex = 1;
            this.linkLabel2.Text = "Aktualizacja wymaga w schemacie pola wybranego w „Rozpoznaj towary według”.";
            // 
            // panelWyslij
            // 
            this.panelWyslij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWyslij.Controls.Add(this.label20);
            this.panelWyslij.Controls.Add(this.labelZglosBlad);
            this.panelWyslij.Controls.Add(this.labelWyslijSugestie);
            this.panelWyslij.Location = new System.Drawing.Point(740, 0);
            this.panelWyslij.Name = "panelWyslij";
            this.panelWyslij.Size = new System.Drawing.Size(340, 46);
            this.panelWyslij.TabIndex = 2;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 6);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(150, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Błąd lub pomysł?";
            // 
            // labelZglosBlad
            // 
            this.labelZglosBlad.AutoSize = true;
            this.labelZglosBlad.Location = new System.Drawing.Point(120, 6);
            this.labelZglosBlad.Name = "labelZglosBlad";
            this.labelZglosBlad.Size = new System.Drawing.Size(200, 13);
            this.labelZglosBlad.TabIndex = 1;
            this.labelZglosBlad.Text = "Zgłoś go przez stronę programu";
            // 
            // labelWyslijSugestie
            // 
            this.labelWyslijSugestie.AutoSize = true;
            this.labelWyslijSugestie.Location = new System.Drawing.Point(120, 25);
            this.labelWyslijSugestie.Name = "labelWyslijSugestie";
            this.labelWyslijSugestie.Size = new System.Drawing.Size(200, 13);
            this.labelWyslijSugestie.TabIndex = 2;
            this.labelWyslijSugestie.Text = "(link „Wersja” w nagłówku okna).";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 60);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.panel3.Size = new System.Drawing.Size(660, 774);
            this.panel3.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.panel5);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(8, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBox2.Size = new System.Drawing.Size(648, 674);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2. Schemat: przypisanie kolumn pliku do pól Subiekta";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colExcel,
            this.colSubiekt});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(8, 47);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(632, 583);
            this.dataGridView1.TabIndex = 1;
            // 
            // colExcel
            // 
            this.colExcel.HeaderText = "Kolumna w pliku";
            this.colExcel.Name = "colExcel";
            this.colExcel.ReadOnly = true;
            this.colExcel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colExcel.Width = 250;
            // 
            // colSubiekt
            // 
            this.colSubiekt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSubiekt.HeaderText = "Pole w Subiekcie";
            this.colSubiekt.Name = "colSubiekt";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonOtworzSchemat);
            this.panel5.Controls.Add(this.buttonZapiszSchemat);
            this.panel5.Controls.Add(this.buttonWyczysc);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(8, 630);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(632, 40);
            this.panel5.TabIndex = 2;
            // 
            // buttonOtworzSchemat
            // 
            this.buttonOtworzSchemat.Location = new System.Drawing.Point(0, 7);
            this.buttonOtworzSchemat.Name = "buttonOtworzSchemat";
            this.buttonOtworzSchemat.Size = new System.Drawing.Size(160, 28);
            this.buttonOtworzSchemat.TabIndex = 0;
            this.buttonOtworzSchemat.Text = "Otwórz schemat...";
            this.buttonOtworzSchemat.UseVisualStyleBackColor = true;
            this.buttonOtworzSchemat.Click += new System.EventHandler(this.buttonOtworzSchemat_Click);
            // 
            // buttonZapiszSchemat
            // 
            this.buttonZapiszSchemat.Location = new System.Drawing.Point(168, 7);
            this.buttonZapiszSchemat.Name = "buttonZapiszSchemat";
            this.buttonZapiszSchemat.Size = new System.Drawing.Size(160, 28);
            this.buttonZapiszSchemat.TabIndex = 1;
            this.buttonZapiszSchemat.Text = "Zapisz schemat...";
            this.buttonZapiszSchemat.UseVisualStyleBackColor = true;
            this.buttonZapiszSchemat.Click += new System.EventHandler(this.buttonZapiszSchemat_Click);
            // 
            // buttonWyczysc
            // 
            this.buttonWyczysc.Location = new System.Drawing.Point(336, 7);
            this.buttonWyczysc.Name = "buttonWyczysc";
            this.buttonWyczysc.Size = new System.Drawing.Size(180, 28);
            this.buttonWyczysc.TabIndex = 2;
            this.buttonWyczysc.Text = "Wyczyść przypisania";
            this.buttonWyczysc.UseVisualStyleBackColor = true;
            this.buttonWyczysc.Click += new System.EventHandler(this.buttonWyczysc_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(632, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dla każdej kolumny pliku wybierz pole Subiekta, do którego trafią jej dane.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxSciezkaPliku);
            this.groupBox1.Controls.Add(this.przegladajbt);
            this.groupBox1.Controls.Add(this.wczytajbt);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.arkuszeCombo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1. Plik z danymi (CSV, XLSX, XLS)";
            // 
            // textBoxSciezkaPliku
            // 
            this.textBoxSciezkaPliku.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSciezkaPliku.Location = new System.Drawing.Point(12, 26);
            this.textBoxSciezkaPliku.Name = "textBoxSciezkaPliku";
            this.textBoxSciezkaPliku.Size = new System.Drawing.Size(380, 20);
            this.textBoxSciezkaPliku.TabIndex = 0;
            // 
            // przegladajbt
            // 
            this.przegladajbt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.przegladajbt.Location = new System.Drawing.Point(400, 22);
            this.przegladajbt.Name = "przegladajbt";
            this.przegladajbt.Size = new System.Drawing.Size(114, 28);
            this.przegladajbt.TabIndex = 1;
            this.przegladajbt.Text = "Przeglądaj...";
            this.przegladajbt.UseVisualStyleBackColor = true;
            this.przegladajbt.Click += new System.EventHandler(this.przegladajbt_Click);
            // 
            // wczytajbt
            // 
            this.wczytajbt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.wczytajbt.Location = new System.Drawing.Point(522, 22);
            this.wczytajbt.Name = "wczytajbt";
            this.wczytajbt.Size = new System.Drawing.Size(114, 28);
            this.wczytajbt.TabIndex = 2;
            this.wczytajbt.Text = "Wczytaj";
            this.wczytajbt.UseVisualStyleBackColor = true;
            this.wczytajbt.Click += new System.EventHandler(this.wczytajbt_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Arkusz:";
            // 
            // arkuszeCombo
            // 
            this.arkuszeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.arkuszeCombo.FormattingEnabled = true;
            this.arkuszeCombo.Location = new System.Drawing.Point(80, 58);
            this.arkuszeCombo.Name = "arkuszeCombo";
            this.arkuszeCombo.Size = new System.Drawing.Size(300, 21);
            this.arkuszeCombo.TabIndex = 4;
            this.arkuszeCombo.SelectedIndexChanged += new System.EventHandler(this.arkuszeCombo_SelectedIndexChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox3);
            this.panel4.Controls.Add(this.groupBox4);
            this.panel4.Controls.Add(this.groupBox6);
            this.panel4.Controls.Add(this.groupBox5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(660, 60);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(420, 774);
            this.panel4.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.comboRodzaj);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.boxStawkaVat);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.boxJM);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(4, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(412, 136);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "3. Wartości wspólne";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 22);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(300, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Ustaw wszystkim towarom z pliku:";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Rodzaj towaru:";
            // 
            // comboRodzaj
            // 
            this.comboRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRodzaj.FormattingEnabled = true;
            this.comboRodzaj.Items.AddRange(new object[] {
            "Towar",
            "Usługa",
            "Opakowanie zwrotne",
            "Komplet"});
            this.comboRodzaj.Location = new System.Drawing.Point(150, 47);
            this.comboRodzaj.Name = "comboRodzaj";
            this.comboRodzaj.Size = new System.Drawing.Size(150, 21);
            this.comboRodzaj.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label5.Location = new System.Drawing.Point(308, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "nowe towary";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Stawka VAT:";
            // 
            // boxStawkaVat
            // 
            this.boxStawkaVat.Location = new System.Drawing.Point(150, 76);
            this.boxStawkaVat.Name = "boxStawkaVat";
            this.boxStawkaVat.Size = new System.Drawing.Size(80, 20);
            this.boxStawkaVat.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Location = new System.Drawing.Point(238, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "symbol stawki, np. 23";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 108);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Jednostka miary:";
            // 
            // boxJM
            // 
            this.boxJM.Location = new System.Drawing.Point(150, 104);
            this.boxJM.Name = "boxJM";
            this.boxJM.Size = new System.Drawing.Size(80, 20);
            this.boxJM.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label4.Location = new System.Drawing.Point(238, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "np. szt.";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.rozpoznajCombo);
            this.groupBox4.Controls.Add(this.checkBoxSkracaj);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.checkBoxZostawSymbol);
            this.groupBox4.Controls.Add(this.checkBoxZostawNazwe);
            this.groupBox4.Controls.Add(this.checkBoxUsunCechy);
            this.groupBox4.Controls.Add(this.checkBoxUsunZdjecia);
            this.groupBox4.Controls.Add(this.checkBoxUsunKody);
            this.groupBox4.Controls.Add(this.checkBoxCzyscKomplet);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.checkBoxNieImportujGdyIstnieje);
            this.groupBox4.Location = new System.Drawing.Point(4, 148);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(412, 290);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "4. Opcje aktualizacji i importu";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(140, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Rozpoznaj towary według:";
            // 
            // rozpoznajCombo
            // 
            this.rozpoznajCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rozpoznajCombo.FormattingEnabled = true;
            this.rozpoznajCombo.Items.AddRange(new object[] {
            "Symbol",
            "SymbolUDostawcy",
            "Nazwa",
            "KodKreskowyPodstawowy",
            "Pole1",
            "Pole2",
            "Pole3",
            "Pole4",
            "Pole5",
            "Pole6",
            "Pole7",
            "Pole8"});
            this.rozpoznajCombo.Location = new System.Drawing.Point(190, 23);
            this.rozpoznajCombo.Name = "rozpoznajCombo";
            this.rozpoznajCombo.Size = new System.Drawing.Size(200, 21);
            this.rozpoznajCombo.TabIndex = 1;
            // 
            // checkBoxSkracaj
            // 
            this.checkBoxSkracaj.AutoSize = true;
            this.checkBoxSkracaj.Location = new System.Drawing.Point(12, 54);
            this.checkBoxSkracaj.Name = "checkBoxSkracaj";
            this.checkBoxSkracaj.Size = new System.Drawing.Size(220, 17);
            this.checkBoxSkracaj.TabIndex = 2;
            this.checkBoxSkracaj.Text = "Skracaj nazwy dłuższe niż 50 znaków";
            this.checkBoxSkracaj.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label17.Location = new System.Drawing.Point(12, 82);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(220, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Przy aktualizacji istniejących towarów:";
            // 
            // checkBoxZostawSymbol
            // 
            this.checkBoxZostawSymbol.AutoSize = true;
            this.checkBoxZostawSymbol.Location = new System.Drawing.Point(24, 102);
            this.checkBoxZostawSymbol.Name = "checkBoxZostawSymbol";
            this.checkBoxZostawSymbol.Size = new System.Drawing.Size(140, 17);
            this.checkBoxZostawSymbol.TabIndex = 4;
            this.checkBoxZostawSymbol.Text = "Nie zmieniaj symbolu";
            this.checkBoxZostawSymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxZostawNazwe
            // 
            this.checkBoxZostawNazwe.AutoSize = true;
            this.checkBoxZostawNazwe.Location = new System.Drawing.Point(24, 124);
            this.checkBoxZostawNazwe.Name = "checkBoxZostawNazwe";
            this.checkBoxZostawNazwe.Size = new System.Drawing.Size(130, 17);
            this.checkBoxZostawNazwe.TabIndex = 5;
            this.checkBoxZostawNazwe.Text = "Nie zmieniaj nazwy";
            this.checkBoxZostawNazwe.UseVisualStyleBackColor = true;
            // 
            // checkBoxUsunCechy
            // 
            this.checkBoxUsunCechy.AutoSize = true;
            this.checkBoxUsunCechy.Location = new System.Drawing.Point(24, 146);
            this.checkBoxUsunCechy.Name = "checkBoxUsunCechy";
            this.checkBoxUsunCechy.Size = new System.Drawing.Size(160, 17);
            this.checkBoxUsunCechy.TabIndex = 6;
            this.checkBoxUsunCechy.Text = "Usuń dotychczasowe cechy";
            this.checkBoxUsunCechy.UseVisualStyleBackColor = true;
            // 
            // checkBoxUsunZdjecia
            // 
            this.checkBoxUsunZdjecia.AutoSize = true;
            this.checkBoxUsunZdjecia.Location = new System.Drawing.Point(24, 168);
            this.checkBoxUsunZdjecia.Name = "checkBoxUsunZdjecia";
            this.checkBoxUsunZdjecia.Size = new System.Drawing.Size(165, 17);
            this.checkBoxUsunZdjecia.TabIndex = 7;
            this.checkBoxUsunZdjecia.Text = "Usuń dotychczasowe zdjęcia";
            this.checkBoxUsunZdjecia.UseVisualStyleBackColor = true;
            // 
            // checkBoxUsunKody
            // 
            this.checkBoxUsunKody.AutoSize = true;
            this.checkBoxUsunKody.Location = new System.Drawing.Point(24, 190);
            this.checkBoxUsunKody.Name = "checkBoxUsunKody";
            this.checkBoxUsunKody.Size = new System.Drawing.Size(200, 17);
            this.checkBoxUsunKody.TabIndex = 8;
            this.checkBoxUsunKody.Text = "Usuń dotychczasowe kody kreskowe";
            this.checkBoxUsunKody.UseVisualStyleBackColor = true;
            // 
            // checkBoxCzyscKomplet
            // 
            this.checkBoxCzyscKomplet.AutoSize = true;
            this.checkBoxCzyscKomplet.Location = new System.Drawing.Point(24, 212);
            this.checkBoxCzyscKomplet.Name = "checkBoxCzyscKomplet";
            this.checkBoxCzyscKomplet.Size = new System.Drawing.Size(220, 17);
            this.checkBoxCzyscKomplet.TabIndex = 9;
            this.checkBoxCzyscKomplet.Text = "Usuń dotychczasowe składniki kompletu";
            this.checkBoxCzyscKomplet.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label18.Location = new System.Drawing.Point(12, 240);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 13);
            this.label18.TabIndex = 10;
            this.label18.Text = "Przy imporcie:";
            // 
            // checkBoxNieImportujGdyIstnieje
            // 
            this.checkBoxNieImportujGdyIstnieje.AutoSize = true;
            this.checkBoxNieImportujGdyIstnieje.Location = new System.Drawing.Point(24, 260);
            this.checkBoxNieImportujGdyIstnieje.Name = "checkBoxNieImportujGdyIstnieje";
            this.checkBoxNieImportujGdyIstnieje.Size = new System.Drawing.Size(240, 17);
            this.checkBoxNieImportujGdyIstnieje.TabIndex = 11;
            this.checkBoxNieImportujGdyIstnieje.Text = "Nie importuj towaru, który już istnieje";
            this.checkBoxNieImportujGdyIstnieje.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkBoxTimerUruchamiaj);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.labelTimerPozostaloCzasu);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.comboBoxTimerRodzajOperacji);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.numericTimerCzas);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Location = new System.Drawing.Point(4, 446);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(412, 112);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "5. Automatyczne wykonywanie";
            // 
            // checkBoxTimerUruchamiaj
            // 
            this.checkBoxTimerUruchamiaj.AutoSize = true;
            this.checkBoxTimerUruchamiaj.Location = new System.Drawing.Point(12, 24);
            this.checkBoxTimerUruchamiaj.Name = "checkBoxTimerUruchamiaj";
            this.checkBoxTimerUruchamiaj.Size = new System.Drawing.Size(160, 17);
            this.checkBoxTimerUruchamiaj.TabIndex = 0;
            this.checkBoxTimerUruchamiaj.Text = "Uruchamiaj automatycznie";
            this.checkBoxTimerUruchamiaj.UseVisualStyleBackColor = true;
            this.checkBoxTimerUruchamiaj.CheckedChanged += new System.EventHandler(this.checkBoxTimerUruchamiaj_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(220, 26);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 13);
            this.label23.TabIndex = 1;
            this.label23.Text = "Pozostało:";
            // 
            // labelTimerPozostaloCzasu
            // 
            this.labelTimerPozostaloCzasu.AutoSize = true;
            this.labelTimerPozostaloCzasu.Location = new System.Drawing.Point(295, 26);
            this.labelTimerPozostaloCzasu.Name = "labelTimerPozostaloCzasu";
            this.labelTimerPozostaloCzasu.Size = new System.Drawing.Size(10, 13);
            this.labelTimerPozostaloCzasu.TabIndex = 2;
            this.labelTimerPozostaloCzasu.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Operacja:";
            // 
            // comboBoxTimerRodzajOperacji
            // 
            this.comboBoxTimerRodzajOperacji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimerRodzajOperacji.FormattingEnabled = true;
            this.comboBoxTimerRodzajOperacji.Items.AddRange(new object[] {
            "TYLKO AKTUALIZUJ",
            "TYLKO IMPORTUJ",
            "AKTUALIZUJ I IMPORTUJ"});
            this.comboBoxTimerRodzajOperacji.Location = new System.Drawing.Point(100, 51);
            this.comboBoxTimerRodzajOperacji.Name = "comboBoxTimerRodzajOperacji";
            this.comboBoxTimerRodzajOperacji.Size = new System.Drawing.Size(200, 21);
            this.comboBoxTimerRodzajOperacji.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 84);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(24, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Co:";
            // 
            // numericTimerCzas
            // 
            this.numericTimerCzas.Location = new System.Drawing.Point(100, 80);
            this.numericTimerCzas.Maximum = new decimal(new int[] {
            10080,
            0,
            0,
            0});
            this.numericTimerCzas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTimerCzas.Name = "numericTimerCzas";
            this.numericTimerCzas.Size = new System.Drawing.Size(70, 20);
            this.numericTimerCzas.TabIndex = 6;
            this.numericTimerCzas.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericTimerCzas.ValueChanged += new System.EventHandler(this.numericTimerCzas_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(178, 84);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 13);
            this.label22.TabIndex = 7;
            this.label22.Text = "minut";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.tableLayoutPanel1);
            this.groupBox5.Controls.Add(this.progressBar1);
            this.groupBox5.Controls.Add(this.zatrzymajButton);
            this.groupBox5.Controls.Add(this.panel6);
            this.groupBox5.Controls.Add(this.pokazRaportBtn);
            this.groupBox5.Location = new System.Drawing.Point(4, 566);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(412, 164);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "6. Wykonaj";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Operacja na towarach z pliku:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.importBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.updateBtn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.updInsBtn, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 40);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 40);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // importBtn
            // 
            this.importBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.importBtn.Location = new System.Drawing.Point(3, 3);
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(112, 34);
            this.importBtn.TabIndex = 0;
            this.importBtn.Text = "Importuj";
            this.importBtn.UseVisualStyleBackColor = true;
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            // 
            // updateBtn
            // 
            this.updateBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.updateBtn.Location = new System.Drawing.Point(121, 3);
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.Size = new System.Drawing.Size(112, 34);
            this.updateBtn.TabIndex = 1;
            this.updateBtn.Text = "Aktualizuj";
            this.updateBtn.UseVisualStyleBackColor = true;
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            // 
            // updInsBtn
            // 
            this.updInsBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.updInsBtn.Location = new System.Drawing.Point(239, 3);
            this.updInsBtn.Name = "updInsBtn";
            this.updInsBtn.Size = new System.Drawing.Size(152, 34);
            this.updInsBtn.TabIndex = 2;
            this.updInsBtn.Text = "Aktualizuj i importuj";
            this.updInsBtn.UseVisualStyleBackColor = true;
            this.updInsBtn.Click += new System.EventHandler(this.updInsBtn_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 92);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(270, 24);
            this.progressBar1.TabIndex = 2;
            // 
            // zatrzymajButton
            // 
            this.zatrzymajButton.Enabled = false;
            this.zatrzymajButton.Location = new System.Drawing.Point(290, 90);
            this.zatrzymajButton.Name = "zatrzymajButton";
            this.zatrzymajButton.Size = new System.Drawing.Size(110, 28);
            this.zatrzymajButton.TabIndex = 3;
            this.zatrzymajButton.Text = "Zatrzymaj";
            this.zatrzymajButton.UseVisualStyleBackColor = true;
            this.zatrzymajButton.Click += new System.EventHandler(this.zatrzymajButton_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.label15);
            this.panel6.Controls.Add(this.label16);
            this.panel6.Location = new System.Drawing.Point(12, 126);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(270, 24);
            this.panel6.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Poprawnie:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.ForeColor = System.Drawing.Color.DarkGreen;
            this.label13.Location = new System.Drawing.Point(90, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(14, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(150, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "Błędy:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label16.ForeColor = System.Drawing.Color.DarkRed;
            this.label16.Location = new System.Drawing.Point(200, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(14, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "0";
            // 
            // pokazRaportBtn
            // 
            this.pokazRaportBtn.Location = new System.Drawing.Point(290, 124);
            this.pokazRaportBtn.Name = "pokazRaportBtn";
            this.pokazRaportBtn.Size = new System.Drawing.Size(110, 28);
            this.pokazRaportBtn.TabIndex = 5;
            this.pokazRaportBtn.Text = "Pokaż raport";
            this.pokazRaportBtn.UseVisualStyleBackColor = true;
            this.pokazRaportBtn.Click += new System.EventHandler(this.pokazRaportBtn_Click);
            // 
            // openExcelFile
            // 
            this.openExcelFile.Filter = "Pliki z danymi (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv|Wszystkie pliki (*.*)|*.*";
            this.openExcelFile.Title = "Wybierz plik z towarami";
            // 
            // timerAutoOperacji
            // 
            this.timerAutoOperacji.Interval = 1000;
            this.timerAutoOperacji.Tick += new System.EventHandler(this.timerAutoOperacji_Tick);
            // 
            // updateWorker
            // 
            this.updateWorker.WorkerReportsProgress = true;
            this.updateWorker.WorkerSupportsCancellation = true;
            this.updateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updateWorker_DoWork);
            this.updateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.updateWorker_ProgressChanged);
            this.updateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.updateWorker_RunWorkerCompleted);
            // 
            // updImpWorker
            // 
            this.updImpWorker.WorkerReportsProgress = true;
            this.updImpWorker.WorkerSupportsCancellation = true;
            this.updImpWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updImpWorker_DoWork);
            this.updImpWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.updImpWorker_ProgressChanged);
            this.updImpWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.updImpWorker_RunWorkerCompleted);
            // 
            // importWorker
            // 
            this.importWorker.WorkerReportsProgress = true;
            this.importWorker.WorkerSupportsCancellation = true;
            this.importWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.importWorker_DoWork);
            this.importWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.updImpWorker_ProgressChanged);
            this.importWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.updImpWorker_RunWorkerCompleted);
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 880);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(900, 880);
            this.Name = "Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import towarów z Excela do Subiekta GT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Wizard_FormClosing);
            this.Load += new System.EventHandler(this.Wizard_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelWyslij.ResumeLayout(false);
            this.panelWyslij.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimerCzas)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.twTowarBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
