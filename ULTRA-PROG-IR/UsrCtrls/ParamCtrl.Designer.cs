namespace GalveRix.UsrCtrls
{
    partial class ParamCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txt_Zykluszeit = new System.Windows.Forms.TextBox();
            this.lbl_EchobreiteMin_us = new System.Windows.Forms.Label();
            this.lbl_Mindestamplitude_p100 = new System.Windows.Forms.Label();
            this.lbl_Zykluszeit_ms = new System.Windows.Forms.Label();
            this.lbl_Mindestamplitude = new System.Windows.Forms.Label();
            this.txt_Mindestamplitude = new System.Windows.Forms.TextBox();
            this.lbl_Echotoleranz = new System.Windows.Forms.Label();
            this.txt_Echotoleranz = new System.Windows.Forms.TextBox();
            this.lbl_Echotoleranz_us = new System.Windows.Forms.Label();
            this.lbl_Filtertiefe = new System.Windows.Forms.Label();
            this.lbl_EchobreiteMin = new System.Windows.Forms.Label();
            this.txt_Filtertiefe = new System.Windows.Forms.TextBox();
            this.txt_EchobreiteMin = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbut_OhneMesswertfilter = new System.Windows.Forms.RadioButton();
            this.rdbut_MitMesswertfilter = new System.Windows.Forms.RadioButton();
            this.lbl_Betriebsart = new System.Windows.Forms.Label();
            this.cbo_Betriebsart = new System.Windows.Forms.ComboBox();
            this.lbl_Messwertfilterung = new System.Windows.Forms.Label();
            this.cbo_Auswertemethode = new System.Windows.Forms.ComboBox();
            this.rdbut_TempKompAus = new System.Windows.Forms.RadioButton();
            this.rdbut_TempKompEin = new System.Windows.Forms.RadioButton();
            this.lbl_Auswertemethode = new System.Windows.Forms.Label();
            this.lbl_TempKomp = new System.Windows.Forms.Label();
            this.tlp_Parameter = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Schallkeule_p100 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_Messfunktion = new System.Windows.Forms.Label();
            this.lbl_Zykluszeit = new System.Windows.Forms.Label();
            this.lbl_Echoauswertung = new System.Windows.Forms.Label();
            this.lbl_Sonderfunktion = new System.Windows.Forms.Label();
            this.txt_Sonderfunktion = new System.Windows.Forms.TextBox();
            this.lbl_Sonderfunktion_mm = new System.Windows.Forms.Label();
            this.lbl_Schallkeule = new System.Windows.Forms.Label();
            this.txt_Schallkeule = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.tlp_Parameter.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_Zykluszeit
            // 
            this.txt_Zykluszeit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Zykluszeit.Location = new System.Drawing.Point(151, 139);
            this.txt_Zykluszeit.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Zykluszeit.Name = "txt_Zykluszeit";
            this.txt_Zykluszeit.Size = new System.Drawing.Size(105, 20);
            this.txt_Zykluszeit.TabIndex = 8;
            this.txt_Zykluszeit.Leave += new System.EventHandler(this.txt_Zykluszeit_Leave);
            this.txt_Zykluszeit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_EchobreiteMin_us
            // 
            this.lbl_EchobreiteMin_us.AutoSize = true;
            this.lbl_EchobreiteMin_us.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_EchobreiteMin_us.Location = new System.Drawing.Point(570, 163);
            this.lbl_EchobreiteMin_us.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_EchobreiteMin_us.Name = "lbl_EchobreiteMin_us";
            this.lbl_EchobreiteMin_us.Size = new System.Drawing.Size(59, 23);
            this.lbl_EchobreiteMin_us.TabIndex = 20;
            this.lbl_EchobreiteMin_us.Text = "µs";
            this.lbl_EchobreiteMin_us.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Mindestamplitude_p100
            // 
            this.lbl_Mindestamplitude_p100.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Mindestamplitude_p100.AutoSize = true;
            this.lbl_Mindestamplitude_p100.Location = new System.Drawing.Point(258, 93);
            this.lbl_Mindestamplitude_p100.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Mindestamplitude_p100.Name = "lbl_Mindestamplitude_p100";
            this.lbl_Mindestamplitude_p100.Size = new System.Drawing.Size(15, 13);
            this.lbl_Mindestamplitude_p100.TabIndex = 18;
            this.lbl_Mindestamplitude_p100.Text = "%";
            this.lbl_Mindestamplitude_p100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Zykluszeit_ms
            // 
            this.lbl_Zykluszeit_ms.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Zykluszeit_ms.AutoSize = true;
            this.lbl_Zykluszeit_ms.Location = new System.Drawing.Point(258, 143);
            this.lbl_Zykluszeit_ms.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Zykluszeit_ms.Name = "lbl_Zykluszeit_ms";
            this.lbl_Zykluszeit_ms.Size = new System.Drawing.Size(20, 13);
            this.lbl_Zykluszeit_ms.TabIndex = 15;
            this.lbl_Zykluszeit_ms.Text = "ms";
            this.lbl_Zykluszeit_ms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Mindestamplitude
            // 
            this.lbl_Mindestamplitude.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Mindestamplitude.AutoSize = true;
            this.lbl_Mindestamplitude.Location = new System.Drawing.Point(52, 93);
            this.lbl_Mindestamplitude.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Mindestamplitude.Name = "lbl_Mindestamplitude";
            this.lbl_Mindestamplitude.Size = new System.Drawing.Size(95, 13);
            this.lbl_Mindestamplitude.TabIndex = 4;
            this.lbl_Mindestamplitude.Text = "_Mindestamplitude";
            this.lbl_Mindestamplitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Mindestamplitude
            // 
            this.txt_Mindestamplitude.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Mindestamplitude.Location = new System.Drawing.Point(151, 89);
            this.txt_Mindestamplitude.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Mindestamplitude.Name = "txt_Mindestamplitude";
            this.txt_Mindestamplitude.Size = new System.Drawing.Size(105, 20);
            this.txt_Mindestamplitude.TabIndex = 11;
            this.txt_Mindestamplitude.Leave += new System.EventHandler(this.txt_MinAmpli_Leave);
            this.txt_Mindestamplitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Echotoleranz
            // 
            this.lbl_Echotoleranz.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Echotoleranz.AutoSize = true;
            this.lbl_Echotoleranz.Location = new System.Drawing.Point(377, 143);
            this.lbl_Echotoleranz.Name = "lbl_Echotoleranz";
            this.lbl_Echotoleranz.Size = new System.Drawing.Size(75, 13);
            this.lbl_Echotoleranz.TabIndex = 5;
            this.lbl_Echotoleranz.Text = "_Echotoleranz";
            this.lbl_Echotoleranz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Echotoleranz
            // 
            this.txt_Echotoleranz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Echotoleranz.Location = new System.Drawing.Point(456, 139);
            this.txt_Echotoleranz.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Echotoleranz.Name = "txt_Echotoleranz";
            this.txt_Echotoleranz.Size = new System.Drawing.Size(112, 20);
            this.txt_Echotoleranz.TabIndex = 12;
            this.txt_Echotoleranz.Leave += new System.EventHandler(this.txt_Echotoleranz_Leave);
            this.txt_Echotoleranz.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Echotoleranz_us
            // 
            this.lbl_Echotoleranz_us.AutoSize = true;
            this.lbl_Echotoleranz_us.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Echotoleranz_us.Location = new System.Drawing.Point(570, 138);
            this.lbl_Echotoleranz_us.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Echotoleranz_us.Name = "lbl_Echotoleranz_us";
            this.lbl_Echotoleranz_us.Size = new System.Drawing.Size(59, 23);
            this.lbl_Echotoleranz_us.TabIndex = 19;
            this.lbl_Echotoleranz_us.Text = "µs";
            this.lbl_Echotoleranz_us.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Filtertiefe
            // 
            this.lbl_Filtertiefe.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Filtertiefe.AutoSize = true;
            this.lbl_Filtertiefe.Location = new System.Drawing.Point(397, 68);
            this.lbl_Filtertiefe.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Filtertiefe.Name = "lbl_Filtertiefe";
            this.lbl_Filtertiefe.Size = new System.Drawing.Size(55, 13);
            this.lbl_Filtertiefe.TabIndex = 7;
            this.lbl_Filtertiefe.Text = "_Filtertiefe";
            this.lbl_Filtertiefe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_EchobreiteMin
            // 
            this.lbl_EchobreiteMin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_EchobreiteMin.AutoSize = true;
            this.lbl_EchobreiteMin.Location = new System.Drawing.Point(368, 168);
            this.lbl_EchobreiteMin.Name = "lbl_EchobreiteMin";
            this.lbl_EchobreiteMin.Size = new System.Drawing.Size(84, 13);
            this.lbl_EchobreiteMin.TabIndex = 6;
            this.lbl_EchobreiteMin.Text = "_Echobreite Min";
            this.lbl_EchobreiteMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Filtertiefe
            // 
            this.txt_Filtertiefe.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Filtertiefe.Location = new System.Drawing.Point(456, 64);
            this.txt_Filtertiefe.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Filtertiefe.Name = "txt_Filtertiefe";
            this.txt_Filtertiefe.Size = new System.Drawing.Size(112, 20);
            this.txt_Filtertiefe.TabIndex = 14;
            this.txt_Filtertiefe.Leave += new System.EventHandler(this.txt_Filtertiefe_Leave);
            this.txt_Filtertiefe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_EchobreiteMin
            // 
            this.txt_EchobreiteMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_EchobreiteMin.Location = new System.Drawing.Point(456, 164);
            this.txt_EchobreiteMin.Margin = new System.Windows.Forms.Padding(1);
            this.txt_EchobreiteMin.Name = "txt_EchobreiteMin";
            this.txt_EchobreiteMin.Size = new System.Drawing.Size(112, 20);
            this.txt_EchobreiteMin.TabIndex = 13;
            this.txt_EchobreiteMin.Leave += new System.EventHandler(this.txt_EchobreiteMin_Leave);
            this.txt_EchobreiteMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_Parameter.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.rdbut_OhneMesswertfilter);
            this.panel1.Controls.Add(this.rdbut_MitMesswertfilter);
            this.panel1.Location = new System.Drawing.Point(455, 87);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.tlp_Parameter.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new System.Drawing.Size(144, 49);
            this.panel1.TabIndex = 32;
            // 
            // rdbut_OhneMesswertfilter
            // 
            this.rdbut_OhneMesswertfilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbut_OhneMesswertfilter.AutoSize = true;
            this.rdbut_OhneMesswertfilter.Location = new System.Drawing.Point(3, 24);
            this.rdbut_OhneMesswertfilter.Name = "rdbut_OhneMesswertfilter";
            this.rdbut_OhneMesswertfilter.Size = new System.Drawing.Size(142, 17);
            this.rdbut_OhneMesswertfilter.TabIndex = 1;
            this.rdbut_OhneMesswertfilter.TabStop = true;
            this.rdbut_OhneMesswertfilter.Text = "_Ohne Messwertfilterung";
            this.rdbut_OhneMesswertfilter.UseVisualStyleBackColor = true;
            // 
            // rdbut_MitMesswertfilter
            // 
            this.rdbut_MitMesswertfilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbut_MitMesswertfilter.AutoSize = true;
            this.rdbut_MitMesswertfilter.Location = new System.Drawing.Point(3, 3);
            this.rdbut_MitMesswertfilter.Name = "rdbut_MitMesswertfilter";
            this.rdbut_MitMesswertfilter.Size = new System.Drawing.Size(112, 17);
            this.rdbut_MitMesswertfilter.TabIndex = 0;
            this.rdbut_MitMesswertfilter.TabStop = true;
            this.rdbut_MitMesswertfilter.Text = "_Mit 3 Messzyklen";
            this.rdbut_MitMesswertfilter.UseVisualStyleBackColor = true;
            this.rdbut_MitMesswertfilter.CheckedChanged += new System.EventHandler(this.rdbut_MitMesswertfilter_CheckedChanged);
            // 
            // lbl_Betriebsart
            // 
            this.lbl_Betriebsart.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Betriebsart.AutoSize = true;
            this.lbl_Betriebsart.Location = new System.Drawing.Point(84, 43);
            this.lbl_Betriebsart.Name = "lbl_Betriebsart";
            this.lbl_Betriebsart.Size = new System.Drawing.Size(63, 13);
            this.lbl_Betriebsart.TabIndex = 24;
            this.lbl_Betriebsart.Text = "_Betriebsart";
            this.lbl_Betriebsart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo_Betriebsart
            // 
            this.cbo_Betriebsart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_Parameter.SetColumnSpan(this.cbo_Betriebsart, 3);
            this.cbo_Betriebsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Betriebsart.FormattingEnabled = true;
            this.cbo_Betriebsart.Location = new System.Drawing.Point(151, 39);
            this.cbo_Betriebsart.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_Betriebsart.Name = "cbo_Betriebsart";
            this.cbo_Betriebsart.Size = new System.Drawing.Size(196, 21);
            this.cbo_Betriebsart.TabIndex = 29;
            this.cbo_Betriebsart.SelectedIndexChanged += new System.EventHandler(this.cbo_Betriebsart_SelectedIndexChanged);
            // 
            // lbl_Messwertfilterung
            // 
            this.lbl_Messwertfilterung.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Messwertfilterung.AutoSize = true;
            this.lbl_Messwertfilterung.Location = new System.Drawing.Point(357, 93);
            this.lbl_Messwertfilterung.Name = "lbl_Messwertfilterung";
            this.lbl_Messwertfilterung.Size = new System.Drawing.Size(95, 13);
            this.lbl_Messwertfilterung.TabIndex = 26;
            this.lbl_Messwertfilterung.Text = "_Messwertfilterung";
            this.lbl_Messwertfilterung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo_Auswertemethode
            // 
            this.cbo_Auswertemethode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_Parameter.SetColumnSpan(this.cbo_Auswertemethode, 2);
            this.cbo_Auswertemethode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Auswertemethode.FormattingEnabled = true;
            this.cbo_Auswertemethode.Location = new System.Drawing.Point(456, 39);
            this.cbo_Auswertemethode.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_Auswertemethode.Name = "cbo_Auswertemethode";
            this.cbo_Auswertemethode.Size = new System.Drawing.Size(171, 21);
            this.cbo_Auswertemethode.TabIndex = 28;
            this.cbo_Auswertemethode.SelectedIndexChanged += new System.EventHandler(this.cbo_Auswertemethode_SelectedIndexChanged);
            // 
            // rdbut_TempKompAus
            // 
            this.rdbut_TempKompAus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbut_TempKompAus.AutoSize = true;
            this.rdbut_TempKompAus.Location = new System.Drawing.Point(55, 2);
            this.rdbut_TempKompAus.Name = "rdbut_TempKompAus";
            this.rdbut_TempKompAus.Size = new System.Drawing.Size(49, 17);
            this.rdbut_TempKompAus.TabIndex = 1;
            this.rdbut_TempKompAus.TabStop = true;
            this.rdbut_TempKompAus.Text = "_Aus";
            this.rdbut_TempKompAus.UseVisualStyleBackColor = true;
            // 
            // rdbut_TempKompEin
            // 
            this.rdbut_TempKompEin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbut_TempKompEin.AutoSize = true;
            this.rdbut_TempKompEin.Location = new System.Drawing.Point(3, 2);
            this.rdbut_TempKompEin.Name = "rdbut_TempKompEin";
            this.rdbut_TempKompEin.Size = new System.Drawing.Size(46, 17);
            this.rdbut_TempKompEin.TabIndex = 0;
            this.rdbut_TempKompEin.TabStop = true;
            this.rdbut_TempKompEin.Text = "_Ein";
            this.rdbut_TempKompEin.UseVisualStyleBackColor = true;
            this.rdbut_TempKompEin.CheckedChanged += new System.EventHandler(this.rdbut_TempKompEin_CheckedChanged);
            // 
            // lbl_Auswertemethode
            // 
            this.lbl_Auswertemethode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Auswertemethode.AutoSize = true;
            this.lbl_Auswertemethode.Location = new System.Drawing.Point(354, 43);
            this.lbl_Auswertemethode.Name = "lbl_Auswertemethode";
            this.lbl_Auswertemethode.Size = new System.Drawing.Size(98, 13);
            this.lbl_Auswertemethode.TabIndex = 23;
            this.lbl_Auswertemethode.Text = "_Auswertemethode";
            this.lbl_Auswertemethode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_TempKomp
            // 
            this.lbl_TempKomp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_TempKomp.AutoSize = true;
            this.lbl_TempKomp.Location = new System.Drawing.Point(14, 68);
            this.lbl_TempKomp.Name = "lbl_TempKomp";
            this.lbl_TempKomp.Size = new System.Drawing.Size(133, 13);
            this.lbl_TempKomp.TabIndex = 22;
            this.lbl_TempKomp.Text = "_Temperaturkompensation";
            this.lbl_TempKomp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlp_Parameter
            // 
            this.tlp_Parameter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlp_Parameter.ColumnCount = 9;
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.80645F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.80646F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tlp_Parameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.3871F));
            this.tlp_Parameter.Controls.Add(this.lbl_Schallkeule_p100, 3, 5);
            this.tlp_Parameter.Controls.Add(this.lbl_Betriebsart, 1, 2);
            this.tlp_Parameter.Controls.Add(this.panel2, 2, 3);
            this.tlp_Parameter.Controls.Add(this.cbo_Betriebsart, 2, 2);
            this.tlp_Parameter.Controls.Add(this.lbl_EchobreiteMin_us, 7, 7);
            this.tlp_Parameter.Controls.Add(this.lbl_Messfunktion, 2, 1);
            this.tlp_Parameter.Controls.Add(this.lbl_Echotoleranz_us, 7, 6);
            this.tlp_Parameter.Controls.Add(this.cbo_Auswertemethode, 6, 2);
            this.tlp_Parameter.Controls.Add(this.lbl_Mindestamplitude_p100, 3, 4);
            this.tlp_Parameter.Controls.Add(this.lbl_Auswertemethode, 5, 2);
            this.tlp_Parameter.Controls.Add(this.lbl_Zykluszeit, 1, 6);
            this.tlp_Parameter.Controls.Add(this.lbl_Mindestamplitude, 1, 4);
            this.tlp_Parameter.Controls.Add(this.txt_Echotoleranz, 6, 6);
            this.tlp_Parameter.Controls.Add(this.lbl_TempKomp, 1, 3);
            this.tlp_Parameter.Controls.Add(this.txt_Filtertiefe, 6, 3);
            this.tlp_Parameter.Controls.Add(this.lbl_Filtertiefe, 5, 3);
            this.tlp_Parameter.Controls.Add(this.lbl_Echotoleranz, 5, 6);
            this.tlp_Parameter.Controls.Add(this.lbl_EchobreiteMin, 5, 7);
            this.tlp_Parameter.Controls.Add(this.txt_EchobreiteMin, 6, 7);
            this.tlp_Parameter.Controls.Add(this.txt_Mindestamplitude, 2, 4);
            this.tlp_Parameter.Controls.Add(this.lbl_Zykluszeit_ms, 3, 6);
            this.tlp_Parameter.Controls.Add(this.txt_Zykluszeit, 2, 6);
            this.tlp_Parameter.Controls.Add(this.lbl_Echoauswertung, 6, 1);
            this.tlp_Parameter.Controls.Add(this.lbl_Messwertfilterung, 5, 4);
            this.tlp_Parameter.Controls.Add(this.panel1, 6, 4);
            this.tlp_Parameter.Controls.Add(this.lbl_Sonderfunktion, 1, 7);
            this.tlp_Parameter.Controls.Add(this.txt_Sonderfunktion, 2, 7);
            this.tlp_Parameter.Controls.Add(this.lbl_Sonderfunktion_mm, 3, 7);
            this.tlp_Parameter.Controls.Add(this.lbl_Schallkeule, 1, 5);
            this.tlp_Parameter.Controls.Add(this.txt_Schallkeule, 2, 5);
            this.tlp_Parameter.Location = new System.Drawing.Point(0, 0);
            this.tlp_Parameter.Name = "tlp_Parameter";
            this.tlp_Parameter.RowCount = 10;
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_Parameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Parameter.Size = new System.Drawing.Size(642, 225);
            this.tlp_Parameter.TabIndex = 0;
            // 
            // lbl_Schallkeule_p100
            // 
            this.lbl_Schallkeule_p100.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Schallkeule_p100.AutoSize = true;
            this.lbl_Schallkeule_p100.Location = new System.Drawing.Point(258, 118);
            this.lbl_Schallkeule_p100.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Schallkeule_p100.Name = "lbl_Schallkeule_p100";
            this.lbl_Schallkeule_p100.Size = new System.Drawing.Size(15, 13);
            this.lbl_Schallkeule_p100.TabIndex = 34;
            this.lbl_Schallkeule_p100.Text = "%";
            this.lbl_Schallkeule_p100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel2.Controls.Add(this.rdbut_TempKompEin);
            this.panel2.Controls.Add(this.rdbut_TempKompAus);
            this.panel2.Location = new System.Drawing.Point(153, 65);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(104, 22);
            this.panel2.TabIndex = 27;
            // 
            // lbl_Messfunktion
            // 
            this.lbl_Messfunktion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Messfunktion.AutoSize = true;
            this.tlp_Parameter.SetColumnSpan(this.lbl_Messfunktion, 2);
            this.lbl_Messfunktion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Messfunktion.Location = new System.Drawing.Point(153, 18);
            this.lbl_Messfunktion.Name = "lbl_Messfunktion";
            this.lbl_Messfunktion.Size = new System.Drawing.Size(89, 13);
            this.lbl_Messfunktion.TabIndex = 0;
            this.lbl_Messfunktion.Text = "_Messfunktion";
            this.lbl_Messfunktion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Zykluszeit
            // 
            this.lbl_Zykluszeit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Zykluszeit.AutoSize = true;
            this.lbl_Zykluszeit.Location = new System.Drawing.Point(87, 143);
            this.lbl_Zykluszeit.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Zykluszeit.Name = "lbl_Zykluszeit";
            this.lbl_Zykluszeit.Size = new System.Drawing.Size(60, 13);
            this.lbl_Zykluszeit.TabIndex = 1;
            this.lbl_Zykluszeit.Text = "_Zykluszeit";
            this.lbl_Zykluszeit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Echoauswertung
            // 
            this.lbl_Echoauswertung.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Echoauswertung.AutoSize = true;
            this.tlp_Parameter.SetColumnSpan(this.lbl_Echoauswertung, 3);
            this.lbl_Echoauswertung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Echoauswertung.Location = new System.Drawing.Point(458, 18);
            this.lbl_Echoauswertung.Name = "lbl_Echoauswertung";
            this.lbl_Echoauswertung.Size = new System.Drawing.Size(108, 13);
            this.lbl_Echoauswertung.TabIndex = 21;
            this.lbl_Echoauswertung.Text = "_Echoauswertung";
            this.lbl_Echoauswertung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Sonderfunktion
            // 
            this.lbl_Sonderfunktion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Sonderfunktion.AutoSize = true;
            this.lbl_Sonderfunktion.Location = new System.Drawing.Point(62, 168);
            this.lbl_Sonderfunktion.Name = "lbl_Sonderfunktion";
            this.lbl_Sonderfunktion.Size = new System.Drawing.Size(85, 13);
            this.lbl_Sonderfunktion.TabIndex = 25;
            this.lbl_Sonderfunktion.Text = "_Sonderfunktion";
            this.lbl_Sonderfunktion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Sonderfunktion
            // 
            this.txt_Sonderfunktion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Sonderfunktion.Location = new System.Drawing.Point(151, 164);
            this.txt_Sonderfunktion.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Sonderfunktion.Name = "txt_Sonderfunktion";
            this.txt_Sonderfunktion.Size = new System.Drawing.Size(105, 20);
            this.txt_Sonderfunktion.TabIndex = 30;
            this.txt_Sonderfunktion.Leave += new System.EventHandler(this.txt_Sonderfunktion_Leave);
            this.txt_Sonderfunktion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Sonderfunktion_mm
            // 
            this.lbl_Sonderfunktion_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Sonderfunktion_mm.AutoSize = true;
            this.lbl_Sonderfunktion_mm.Location = new System.Drawing.Point(258, 168);
            this.lbl_Sonderfunktion_mm.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Sonderfunktion_mm.Name = "lbl_Sonderfunktion_mm";
            this.lbl_Sonderfunktion_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Sonderfunktion_mm.TabIndex = 31;
            this.lbl_Sonderfunktion_mm.Text = "mm";
            this.lbl_Sonderfunktion_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Schallkeule
            // 
            this.lbl_Schallkeule.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Schallkeule.AutoSize = true;
            this.lbl_Schallkeule.Location = new System.Drawing.Point(47, 118);
            this.lbl_Schallkeule.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Schallkeule.Name = "lbl_Schallkeule";
            this.lbl_Schallkeule.Size = new System.Drawing.Size(100, 13);
            this.lbl_Schallkeule.TabIndex = 33;
            this.lbl_Schallkeule.Text = "_Schallkeulenbreite";
            this.lbl_Schallkeule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Schallkeule
            // 
            this.txt_Schallkeule.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Schallkeule.Location = new System.Drawing.Point(151, 114);
            this.txt_Schallkeule.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Schallkeule.Name = "txt_Schallkeule";
            this.txt_Schallkeule.Size = new System.Drawing.Size(105, 20);
            this.txt_Schallkeule.TabIndex = 35;
            this.txt_Schallkeule.Leave += new System.EventHandler(this.txt_Schallkeule_Leave);
            this.txt_Schallkeule.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // ParamCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_Parameter);
            this.Name = "ParamCtrl";
            this.Size = new System.Drawing.Size(642, 225);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlp_Parameter.ResumeLayout(false);
            this.tlp_Parameter.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txt_Zykluszeit;
        private System.Windows.Forms.Label lbl_Zykluszeit_ms;
        private System.Windows.Forms.Label lbl_Mindestamplitude;
        private System.Windows.Forms.Label lbl_Filtertiefe;
        private System.Windows.Forms.TextBox txt_Mindestamplitude;
        private System.Windows.Forms.Label lbl_Mindestamplitude_p100;
        private System.Windows.Forms.TextBox txt_Filtertiefe;
        private System.Windows.Forms.RadioButton rdbut_TempKompEin;
        private System.Windows.Forms.Label lbl_Auswertemethode;
        private System.Windows.Forms.Label lbl_TempKomp;
        private System.Windows.Forms.RadioButton rdbut_TempKompAus;
        private System.Windows.Forms.ComboBox cbo_Auswertemethode;
        private System.Windows.Forms.Label lbl_Betriebsart;
        private System.Windows.Forms.ComboBox cbo_Betriebsart;
        private System.Windows.Forms.RadioButton rdbut_MitMesswertfilter;
        private System.Windows.Forms.RadioButton rdbut_OhneMesswertfilter;
        private System.Windows.Forms.Label lbl_Messwertfilterung;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Echotoleranz;
        private System.Windows.Forms.TextBox txt_Echotoleranz;
        private System.Windows.Forms.Label lbl_Echotoleranz_us;
        private System.Windows.Forms.Label lbl_EchobreiteMin_us;
        private System.Windows.Forms.Label lbl_EchobreiteMin;
        private System.Windows.Forms.TextBox txt_EchobreiteMin;
        private System.Windows.Forms.TableLayoutPanel tlp_Parameter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_Messfunktion;
        private System.Windows.Forms.Label lbl_Echoauswertung;
        private System.Windows.Forms.Label lbl_Sonderfunktion;
        private System.Windows.Forms.TextBox txt_Sonderfunktion;
        private System.Windows.Forms.Label lbl_Sonderfunktion_mm;
        private System.Windows.Forms.Label lbl_Zykluszeit;
        private System.Windows.Forms.Label lbl_Schallkeule;
        private System.Windows.Forms.Label lbl_Schallkeule_p100;
        private System.Windows.Forms.TextBox txt_Schallkeule;
    }
}
