namespace GalveRix.UsrCtrls.SensorView
{
    partial class ParameterSchalt
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdbut_Output_NPN = new System.Windows.Forms.RadioButton();
            this.rdbut_Output_PNP = new System.Windows.Forms.RadioButton();
            this.txt_SP1 = new System.Windows.Forms.TextBox();
            this.lbl_SP2 = new System.Windows.Forms.Label();
            this.txt_SP2 = new System.Windows.Forms.TextBox();
            this.lbl_SP1 = new System.Windows.Forms.Label();
            this.rdbut_Output_Opener = new System.Windows.Forms.RadioButton();
            this.rdbut_Output_Closer = new System.Windows.Forms.RadioButton();
            this.lbl_Hyst_SP2_mm = new System.Windows.Forms.Label();
            this.cbo_HystereseSP2Typ = new System.Windows.Forms.ComboBox();
            this.lbl_HystEnde_Typ = new System.Windows.Forms.Label();
            this.lbl_HystEnde_Wert = new System.Windows.Forms.Label();
            this.txt_HystereseSP2Wert = new System.Windows.Forms.TextBox();
            this.txt_AusVerz = new System.Windows.Forms.TextBox();
            this.txt_EinVerz = new System.Windows.Forms.TextBox();
            this.lbl_Ausschaltverz = new System.Windows.Forms.Label();
            this.lbl_Einschaltverz = new System.Windows.Forms.Label();
            this.cbo_Schaltpunkte = new System.Windows.Forms.ComboBox();
            this.lbl_EchoalarmAmpl_percent = new System.Windows.Forms.Label();
            this.lbl_EchoAmpliAlarm = new System.Windows.Forms.Label();
            this.txt_EchoAmpliAlarm = new System.Windows.Forms.TextBox();
            this.tlp_SchaltParamter = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_AusgangsartPnpNpn = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_SchliesserOeffner = new System.Windows.Forms.Label();
            this.lbl_Echoamplitude = new System.Windows.Forms.Label();
            this.lbl_Schaltausgang = new System.Windows.Forms.Label();
            this.lbl_sp2_mm = new System.Windows.Forms.Label();
            this.lbl_sp1_mm = new System.Windows.Forms.Label();
            this.lbl_Hyst_SP1_mm = new System.Windows.Forms.Label();
            this.cbo_HystereseSP1Typ = new System.Windows.Forms.ComboBox();
            this.txt_HystereseSP1Wert = new System.Windows.Forms.TextBox();
            this.lbl_HystAnfang_Typ = new System.Windows.Forms.Label();
            this.lbl_HystAnfang_Wert = new System.Windows.Forms.Label();
            this.lbl_Schaltverzoegerung = new System.Windows.Forms.Label();
            this.lbl_HystSchaltpunkt2 = new System.Windows.Forms.Label();
            this.lbl_Hysterese = new System.Windows.Forms.Label();
            this.lbl_HystSchaltpunkt1 = new System.Windows.Forms.Label();
            this.lbl_einvz = new System.Windows.Forms.Label();
            this.lbl_ausvz = new System.Windows.Forms.Label();
            this.lbl_StarTextSchalt = new System.Windows.Forms.Label();
            this.lbl_StarSP2 = new System.Windows.Forms.Label();
            this.lbl_StarSP1 = new System.Windows.Forms.Label();
            this.lbl_StarSchalt = new System.Windows.Forms.Label();
            this.tlp_SchaltParamter.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbut_Output_NPN
            // 
            this.rdbut_Output_NPN.AutoSize = true;
            this.rdbut_Output_NPN.Location = new System.Drawing.Point(100, 2);
            this.rdbut_Output_NPN.Margin = new System.Windows.Forms.Padding(0);
            this.rdbut_Output_NPN.Name = "rdbut_Output_NPN";
            this.rdbut_Output_NPN.Size = new System.Drawing.Size(54, 17);
            this.rdbut_Output_NPN.TabIndex = 1;
            this.rdbut_Output_NPN.Text = "_NPN";
            this.rdbut_Output_NPN.UseVisualStyleBackColor = true;
            // 
            // rdbut_Output_PNP
            // 
            this.rdbut_Output_PNP.AutoSize = true;
            this.rdbut_Output_PNP.Checked = true;
            this.rdbut_Output_PNP.Location = new System.Drawing.Point(3, 2);
            this.rdbut_Output_PNP.Margin = new System.Windows.Forms.Padding(0);
            this.rdbut_Output_PNP.Name = "rdbut_Output_PNP";
            this.rdbut_Output_PNP.Size = new System.Drawing.Size(53, 17);
            this.rdbut_Output_PNP.TabIndex = 0;
            this.rdbut_Output_PNP.TabStop = true;
            this.rdbut_Output_PNP.Text = "_PNP";
            this.rdbut_Output_PNP.UseVisualStyleBackColor = true;
            this.rdbut_Output_PNP.CheckedChanged += new System.EventHandler(this.PNP_Changed);
            // 
            // txt_SP1
            // 
            this.txt_SP1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_SP1.Location = new System.Drawing.Point(131, 75);
            this.txt_SP1.Margin = new System.Windows.Forms.Padding(1);
            this.txt_SP1.Name = "txt_SP1";
            this.txt_SP1.Size = new System.Drawing.Size(78, 20);
            this.txt_SP1.TabIndex = 1;
            this.txt_SP1.Leave += new System.EventHandler(this.txt_SP1_Leave);
            this.txt_SP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_SP2
            // 
            this.lbl_SP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_SP2.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_SP2, 2);
            this.lbl_SP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SP2.Location = new System.Drawing.Point(371, 51);
            this.lbl_SP2.Name = "lbl_SP2";
            this.lbl_SP2.Size = new System.Drawing.Size(93, 13);
            this.lbl_SP2.TabIndex = 3;
            this.lbl_SP2.Text = "_Schaltpunkt 2";
            this.lbl_SP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_SP2
            // 
            this.txt_SP2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_SP2.Location = new System.Drawing.Point(393, 75);
            this.txt_SP2.Margin = new System.Windows.Forms.Padding(1);
            this.txt_SP2.Name = "txt_SP2";
            this.txt_SP2.Size = new System.Drawing.Size(73, 20);
            this.txt_SP2.TabIndex = 4;
            this.txt_SP2.Leave += new System.EventHandler(this.txt_SP2_Leave);
            this.txt_SP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_SP1
            // 
            this.lbl_SP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_SP1.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_SP1, 2);
            this.lbl_SP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SP1.Location = new System.Drawing.Point(114, 51);
            this.lbl_SP1.Name = "lbl_SP1";
            this.lbl_SP1.Size = new System.Drawing.Size(93, 13);
            this.lbl_SP1.TabIndex = 0;
            this.lbl_SP1.Text = "_Schaltpunkt 1";
            this.lbl_SP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdbut_Output_Opener
            // 
            this.rdbut_Output_Opener.AutoSize = true;
            this.rdbut_Output_Opener.Location = new System.Drawing.Point(100, 2);
            this.rdbut_Output_Opener.Margin = new System.Windows.Forms.Padding(0);
            this.rdbut_Output_Opener.Name = "rdbut_Output_Opener";
            this.rdbut_Output_Opener.Size = new System.Drawing.Size(60, 17);
            this.rdbut_Output_Opener.TabIndex = 1;
            this.rdbut_Output_Opener.Text = "_Öffner";
            this.rdbut_Output_Opener.UseVisualStyleBackColor = true;
            // 
            // rdbut_Output_Closer
            // 
            this.rdbut_Output_Closer.AutoSize = true;
            this.rdbut_Output_Closer.Checked = true;
            this.rdbut_Output_Closer.Location = new System.Drawing.Point(3, 2);
            this.rdbut_Output_Closer.Margin = new System.Windows.Forms.Padding(0);
            this.rdbut_Output_Closer.Name = "rdbut_Output_Closer";
            this.rdbut_Output_Closer.Size = new System.Drawing.Size(79, 17);
            this.rdbut_Output_Closer.TabIndex = 0;
            this.rdbut_Output_Closer.TabStop = true;
            this.rdbut_Output_Closer.Text = "_Schliesser";
            this.rdbut_Output_Closer.UseVisualStyleBackColor = true;
            this.rdbut_Output_Closer.CheckedChanged += new System.EventHandler(this.Output_Changed);
            // 
            // lbl_Hyst_SP2_mm
            // 
            this.lbl_Hyst_SP2_mm.AutoSize = true;
            this.lbl_Hyst_SP2_mm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Hyst_SP2_mm.Location = new System.Drawing.Point(213, 212);
            this.lbl_Hyst_SP2_mm.Name = "lbl_Hyst_SP2_mm";
            this.lbl_Hyst_SP2_mm.Size = new System.Drawing.Size(38, 23);
            this.lbl_Hyst_SP2_mm.TabIndex = 18;
            this.lbl_Hyst_SP2_mm.Text = "mm";
            this.lbl_Hyst_SP2_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo_HystereseSP2Typ
            // 
            this.cbo_HystereseSP2Typ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_HystereseSP2Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_HystereseSP2Typ.FormattingEnabled = true;
            this.cbo_HystereseSP2Typ.Location = new System.Drawing.Point(131, 236);
            this.cbo_HystereseSP2Typ.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_HystereseSP2Typ.Name = "cbo_HystereseSP2Typ";
            this.cbo_HystereseSP2Typ.Size = new System.Drawing.Size(78, 21);
            this.cbo_HystereseSP2Typ.TabIndex = 17;
            this.cbo_HystereseSP2Typ.SelectedIndexChanged += new System.EventHandler(this.cbo_HystereseSP2Typ_SelectedIndexChanged);
            // 
            // lbl_HystEnde_Typ
            // 
            this.lbl_HystEnde_Typ.AutoSize = true;
            this.lbl_HystEnde_Typ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystEnde_Typ.Location = new System.Drawing.Point(33, 235);
            this.lbl_HystEnde_Typ.Name = "lbl_HystEnde_Typ";
            this.lbl_HystEnde_Typ.Size = new System.Drawing.Size(94, 23);
            this.lbl_HystEnde_Typ.TabIndex = 15;
            this.lbl_HystEnde_Typ.Text = "_Typ";
            this.lbl_HystEnde_Typ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_HystEnde_Wert
            // 
            this.lbl_HystEnde_Wert.AutoSize = true;
            this.lbl_HystEnde_Wert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystEnde_Wert.Location = new System.Drawing.Point(33, 212);
            this.lbl_HystEnde_Wert.Name = "lbl_HystEnde_Wert";
            this.lbl_HystEnde_Wert.Size = new System.Drawing.Size(94, 23);
            this.lbl_HystEnde_Wert.TabIndex = 14;
            this.lbl_HystEnde_Wert.Text = "_Wert";
            this.lbl_HystEnde_Wert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_HystereseSP2Wert
            // 
            this.txt_HystereseSP2Wert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_HystereseSP2Wert.Location = new System.Drawing.Point(131, 213);
            this.txt_HystereseSP2Wert.Margin = new System.Windows.Forms.Padding(1);
            this.txt_HystereseSP2Wert.Name = "txt_HystereseSP2Wert";
            this.txt_HystereseSP2Wert.Size = new System.Drawing.Size(78, 20);
            this.txt_HystereseSP2Wert.TabIndex = 16;
            this.txt_HystereseSP2Wert.Leave += new System.EventHandler(this.txt_HystereseSP2Wert_Leave);
            this.txt_HystereseSP2Wert.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_AusVerz
            // 
            this.txt_AusVerz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_AusVerz.Location = new System.Drawing.Point(393, 167);
            this.txt_AusVerz.Margin = new System.Windows.Forms.Padding(1);
            this.txt_AusVerz.Name = "txt_AusVerz";
            this.txt_AusVerz.Size = new System.Drawing.Size(73, 20);
            this.txt_AusVerz.TabIndex = 23;
            this.txt_AusVerz.Leave += new System.EventHandler(this.txt_AusVerz_Leave);
            this.txt_AusVerz.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_EinVerz
            // 
            this.txt_EinVerz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_EinVerz.Location = new System.Drawing.Point(393, 144);
            this.txt_EinVerz.Margin = new System.Windows.Forms.Padding(1);
            this.txt_EinVerz.Name = "txt_EinVerz";
            this.txt_EinVerz.Size = new System.Drawing.Size(73, 20);
            this.txt_EinVerz.TabIndex = 22;
            this.txt_EinVerz.Leave += new System.EventHandler(this.txt_EinVerz_Leave);
            this.txt_EinVerz.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Ausschaltverz
            // 
            this.lbl_Ausschaltverz.AutoSize = true;
            this.lbl_Ausschaltverz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Ausschaltverz.Location = new System.Drawing.Point(287, 166);
            this.lbl_Ausschaltverz.Name = "lbl_Ausschaltverz";
            this.lbl_Ausschaltverz.Size = new System.Drawing.Size(102, 23);
            this.lbl_Ausschaltverz.TabIndex = 21;
            this.lbl_Ausschaltverz.Text = "_Ausschaltverz.";
            this.lbl_Ausschaltverz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Einschaltverz
            // 
            this.lbl_Einschaltverz.AutoSize = true;
            this.lbl_Einschaltverz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Einschaltverz.Location = new System.Drawing.Point(287, 143);
            this.lbl_Einschaltverz.Name = "lbl_Einschaltverz";
            this.lbl_Einschaltverz.Size = new System.Drawing.Size(102, 23);
            this.lbl_Einschaltverz.TabIndex = 20;
            this.lbl_Einschaltverz.Text = "_Einschaltverz.";
            this.lbl_Einschaltverz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo_Schaltpunkte
            // 
            this.tlp_SchaltParamter.SetColumnSpan(this.cbo_Schaltpunkte, 2);
            this.cbo_Schaltpunkte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_Schaltpunkte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Schaltpunkte.FormattingEnabled = true;
            this.cbo_Schaltpunkte.Location = new System.Drawing.Point(555, 75);
            this.cbo_Schaltpunkte.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_Schaltpunkte.Name = "cbo_Schaltpunkte";
            this.cbo_Schaltpunkte.Size = new System.Drawing.Size(169, 21);
            this.cbo_Schaltpunkte.TabIndex = 29;
            this.cbo_Schaltpunkte.SelectedIndexChanged += new System.EventHandler(this.cbo_Schaltpunkte_SelectedIndexChanged);
            // 
            // lbl_EchoalarmAmpl_percent
            // 
            this.lbl_EchoalarmAmpl_percent.AutoSize = true;
            this.lbl_EchoalarmAmpl_percent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_EchoalarmAmpl_percent.Location = new System.Drawing.Point(470, 235);
            this.lbl_EchoalarmAmpl_percent.Name = "lbl_EchoalarmAmpl_percent";
            this.lbl_EchoalarmAmpl_percent.Size = new System.Drawing.Size(51, 23);
            this.lbl_EchoalarmAmpl_percent.TabIndex = 27;
            this.lbl_EchoalarmAmpl_percent.Text = "%";
            this.lbl_EchoalarmAmpl_percent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_EchoAmpliAlarm
            // 
            this.lbl_EchoAmpliAlarm.AutoSize = true;
            this.lbl_EchoAmpliAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_EchoAmpliAlarm.Location = new System.Drawing.Point(287, 235);
            this.lbl_EchoAmpliAlarm.Name = "lbl_EchoAmpliAlarm";
            this.lbl_EchoAmpliAlarm.Size = new System.Drawing.Size(102, 23);
            this.lbl_EchoAmpliAlarm.TabIndex = 25;
            this.lbl_EchoAmpliAlarm.Text = "_Amplitude";
            this.lbl_EchoAmpliAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_EchoAmpliAlarm
            // 
            this.txt_EchoAmpliAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_EchoAmpliAlarm.Location = new System.Drawing.Point(393, 236);
            this.txt_EchoAmpliAlarm.Margin = new System.Windows.Forms.Padding(1);
            this.txt_EchoAmpliAlarm.Name = "txt_EchoAmpliAlarm";
            this.txt_EchoAmpliAlarm.Size = new System.Drawing.Size(73, 20);
            this.txt_EchoAmpliAlarm.TabIndex = 26;
            this.txt_EchoAmpliAlarm.Leave += new System.EventHandler(this.txt_EchoAmpliAlarm_Leave);
            this.txt_EchoAmpliAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // tlp_SchaltParamter
            // 
            this.tlp_SchaltParamter.ColumnCount = 12;
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tlp_SchaltParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp_SchaltParamter.Controls.Add(this.panel2, 9, 9);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_AusgangsartPnpNpn, 9, 8);
            this.tlp_SchaltParamter.Controls.Add(this.panel1, 9, 5);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_SchliesserOeffner, 9, 4);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_EchoAmpliAlarm, 5, 9);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Echoamplitude, 5, 8);
            this.tlp_SchaltParamter.Controls.Add(this.cbo_Schaltpunkte, 9, 2);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Schaltausgang, 9, 1);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_sp2_mm, 7, 2);
            this.tlp_SchaltParamter.Controls.Add(this.txt_SP2, 6, 2);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_sp1_mm, 3, 2);
            this.tlp_SchaltParamter.Controls.Add(this.txt_SP1, 2, 2);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Hyst_SP1_mm, 3, 5);
            this.tlp_SchaltParamter.Controls.Add(this.cbo_HystereseSP1Typ, 2, 6);
            this.tlp_SchaltParamter.Controls.Add(this.txt_HystereseSP1Wert, 2, 5);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystAnfang_Typ, 1, 6);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystAnfang_Wert, 1, 5);
            this.tlp_SchaltParamter.Controls.Add(this.txt_EchoAmpliAlarm, 6, 9);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_EchoalarmAmpl_percent, 7, 9);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Schaltverzoegerung, 5, 4);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Einschaltverz, 5, 5);
            this.tlp_SchaltParamter.Controls.Add(this.txt_EinVerz, 6, 5);
            this.tlp_SchaltParamter.Controls.Add(this.txt_AusVerz, 6, 6);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Ausschaltverz, 5, 6);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystSchaltpunkt2, 1, 7);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Hysterese, 1, 3);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystEnde_Wert, 1, 8);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystEnde_Typ, 1, 9);
            this.tlp_SchaltParamter.Controls.Add(this.txt_HystereseSP2Wert, 2, 8);
            this.tlp_SchaltParamter.Controls.Add(this.cbo_HystereseSP2Typ, 2, 9);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_Hyst_SP2_mm, 3, 8);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_HystSchaltpunkt1, 1, 4);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_einvz, 7, 5);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_ausvz, 7, 6);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_StarTextSchalt, 4, 10);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_SP1, 1, 1);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_SP2, 5, 1);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_StarSP2, 7, 1);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_StarSP1, 3, 1);
            this.tlp_SchaltParamter.Controls.Add(this.lbl_StarSchalt, 3, 10);
            this.tlp_SchaltParamter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_SchaltParamter.Location = new System.Drawing.Point(0, 0);
            this.tlp_SchaltParamter.Name = "tlp_SchaltParamter";
            this.tlp_SchaltParamter.RowCount = 11;
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_SchaltParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tlp_SchaltParamter.Size = new System.Drawing.Size(755, 322);
            this.tlp_SchaltParamter.TabIndex = 0;
            // 
            // panel2
            // 
            this.tlp_SchaltParamter.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.rdbut_Output_NPN);
            this.panel2.Controls.Add(this.rdbut_Output_PNP);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(554, 235);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(171, 23);
            this.panel2.TabIndex = 33;
            // 
            // lbl_AusgangsartPnpNpn
            // 
            this.lbl_AusgangsartPnpNpn.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_AusgangsartPnpNpn, 2);
            this.lbl_AusgangsartPnpNpn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_AusgangsartPnpNpn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_AusgangsartPnpNpn.Location = new System.Drawing.Point(557, 212);
            this.lbl_AusgangsartPnpNpn.Name = "lbl_AusgangsartPnpNpn";
            this.lbl_AusgangsartPnpNpn.Size = new System.Drawing.Size(165, 23);
            this.lbl_AusgangsartPnpNpn.TabIndex = 32;
            this.lbl_AusgangsartPnpNpn.Text = "_Ausgangsart";
            this.lbl_AusgangsartPnpNpn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.tlp_SchaltParamter.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.rdbut_Output_Opener);
            this.panel1.Controls.Add(this.rdbut_Output_Closer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(554, 143);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(171, 23);
            this.panel1.TabIndex = 31;
            // 
            // lbl_SchliesserOeffner
            // 
            this.lbl_SchliesserOeffner.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_SchliesserOeffner, 2);
            this.lbl_SchliesserOeffner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_SchliesserOeffner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SchliesserOeffner.Location = new System.Drawing.Point(557, 120);
            this.lbl_SchliesserOeffner.Name = "lbl_SchliesserOeffner";
            this.lbl_SchliesserOeffner.Size = new System.Drawing.Size(165, 23);
            this.lbl_SchliesserOeffner.TabIndex = 30;
            this.lbl_SchliesserOeffner.Text = "_Schaltverhalten";
            this.lbl_SchliesserOeffner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Echoamplitude
            // 
            this.lbl_Echoamplitude.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_Echoamplitude, 2);
            this.lbl_Echoamplitude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Echoamplitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Echoamplitude.Location = new System.Drawing.Point(287, 212);
            this.lbl_Echoamplitude.Name = "lbl_Echoamplitude";
            this.lbl_Echoamplitude.Size = new System.Drawing.Size(177, 23);
            this.lbl_Echoamplitude.TabIndex = 24;
            this.lbl_Echoamplitude.Text = "_Echoamplitude Alarm";
            this.lbl_Echoamplitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Schaltausgang
            // 
            this.lbl_Schaltausgang.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_Schaltausgang, 2);
            this.lbl_Schaltausgang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Schaltausgang.Location = new System.Drawing.Point(557, 51);
            this.lbl_Schaltausgang.Name = "lbl_Schaltausgang";
            this.lbl_Schaltausgang.Size = new System.Drawing.Size(98, 13);
            this.lbl_Schaltausgang.TabIndex = 28;
            this.lbl_Schaltausgang.Text = "_Schaltausgang";
            this.lbl_Schaltausgang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_sp2_mm
            // 
            this.lbl_sp2_mm.AutoSize = true;
            this.lbl_sp2_mm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_sp2_mm.Location = new System.Drawing.Point(470, 74);
            this.lbl_sp2_mm.Name = "lbl_sp2_mm";
            this.lbl_sp2_mm.Size = new System.Drawing.Size(51, 23);
            this.lbl_sp2_mm.TabIndex = 5;
            this.lbl_sp2_mm.Text = "mm";
            this.lbl_sp2_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_sp1_mm
            // 
            this.lbl_sp1_mm.AutoSize = true;
            this.lbl_sp1_mm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_sp1_mm.Location = new System.Drawing.Point(213, 74);
            this.lbl_sp1_mm.Name = "lbl_sp1_mm";
            this.lbl_sp1_mm.Size = new System.Drawing.Size(38, 23);
            this.lbl_sp1_mm.TabIndex = 2;
            this.lbl_sp1_mm.Text = "mm";
            this.lbl_sp1_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Hyst_SP1_mm
            // 
            this.lbl_Hyst_SP1_mm.AutoSize = true;
            this.lbl_Hyst_SP1_mm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Hyst_SP1_mm.Location = new System.Drawing.Point(213, 143);
            this.lbl_Hyst_SP1_mm.Name = "lbl_Hyst_SP1_mm";
            this.lbl_Hyst_SP1_mm.Size = new System.Drawing.Size(38, 23);
            this.lbl_Hyst_SP1_mm.TabIndex = 12;
            this.lbl_Hyst_SP1_mm.Text = "mm";
            this.lbl_Hyst_SP1_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo_HystereseSP1Typ
            // 
            this.cbo_HystereseSP1Typ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_HystereseSP1Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_HystereseSP1Typ.FormattingEnabled = true;
            this.cbo_HystereseSP1Typ.Location = new System.Drawing.Point(131, 167);
            this.cbo_HystereseSP1Typ.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_HystereseSP1Typ.Name = "cbo_HystereseSP1Typ";
            this.cbo_HystereseSP1Typ.Size = new System.Drawing.Size(78, 21);
            this.cbo_HystereseSP1Typ.TabIndex = 11;
            this.cbo_HystereseSP1Typ.SelectedIndexChanged += new System.EventHandler(this.cbo_HystereseSP1Typ_SelectedIndexChanged);
            // 
            // txt_HystereseSP1Wert
            // 
            this.txt_HystereseSP1Wert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_HystereseSP1Wert.Location = new System.Drawing.Point(131, 144);
            this.txt_HystereseSP1Wert.Margin = new System.Windows.Forms.Padding(1);
            this.txt_HystereseSP1Wert.Name = "txt_HystereseSP1Wert";
            this.txt_HystereseSP1Wert.Size = new System.Drawing.Size(78, 20);
            this.txt_HystereseSP1Wert.TabIndex = 10;
            this.txt_HystereseSP1Wert.Leave += new System.EventHandler(this.txt_HystereseSP1Wert_Leave);
            this.txt_HystereseSP1Wert.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_HystAnfang_Typ
            // 
            this.lbl_HystAnfang_Typ.AutoSize = true;
            this.lbl_HystAnfang_Typ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystAnfang_Typ.Location = new System.Drawing.Point(33, 166);
            this.lbl_HystAnfang_Typ.Name = "lbl_HystAnfang_Typ";
            this.lbl_HystAnfang_Typ.Size = new System.Drawing.Size(94, 23);
            this.lbl_HystAnfang_Typ.TabIndex = 9;
            this.lbl_HystAnfang_Typ.Text = "_Typ";
            this.lbl_HystAnfang_Typ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_HystAnfang_Wert
            // 
            this.lbl_HystAnfang_Wert.AutoSize = true;
            this.lbl_HystAnfang_Wert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystAnfang_Wert.Location = new System.Drawing.Point(33, 143);
            this.lbl_HystAnfang_Wert.Name = "lbl_HystAnfang_Wert";
            this.lbl_HystAnfang_Wert.Size = new System.Drawing.Size(94, 23);
            this.lbl_HystAnfang_Wert.TabIndex = 8;
            this.lbl_HystAnfang_Wert.Text = "_Wert";
            this.lbl_HystAnfang_Wert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Schaltverzoegerung
            // 
            this.lbl_Schaltverzoegerung.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_Schaltverzoegerung, 2);
            this.lbl_Schaltverzoegerung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Schaltverzoegerung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Schaltverzoegerung.Location = new System.Drawing.Point(287, 120);
            this.lbl_Schaltverzoegerung.Name = "lbl_Schaltverzoegerung";
            this.lbl_Schaltverzoegerung.Size = new System.Drawing.Size(177, 23);
            this.lbl_Schaltverzoegerung.TabIndex = 19;
            this.lbl_Schaltverzoegerung.Text = "_Schaltverzögerung";
            this.lbl_Schaltverzoegerung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_HystSchaltpunkt2
            // 
            this.lbl_HystSchaltpunkt2.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_HystSchaltpunkt2, 2);
            this.lbl_HystSchaltpunkt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystSchaltpunkt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_HystSchaltpunkt2.Location = new System.Drawing.Point(33, 189);
            this.lbl_HystSchaltpunkt2.Name = "lbl_HystSchaltpunkt2";
            this.lbl_HystSchaltpunkt2.Size = new System.Drawing.Size(174, 23);
            this.lbl_HystSchaltpunkt2.TabIndex = 13;
            this.lbl_HystSchaltpunkt2.Text = "_hysterese_sp2";
            this.lbl_HystSchaltpunkt2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Hysterese
            // 
            this.lbl_Hysterese.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Hysterese.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_Hysterese, 2);
            this.lbl_Hysterese.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Hysterese.Location = new System.Drawing.Point(33, 102);
            this.lbl_Hysterese.Name = "lbl_Hysterese";
            this.lbl_Hysterese.Size = new System.Drawing.Size(70, 13);
            this.lbl_Hysterese.TabIndex = 6;
            this.lbl_Hysterese.Text = "_Hysterese";
            this.lbl_Hysterese.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_HystSchaltpunkt1
            // 
            this.lbl_HystSchaltpunkt1.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_HystSchaltpunkt1, 2);
            this.lbl_HystSchaltpunkt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_HystSchaltpunkt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_HystSchaltpunkt1.Location = new System.Drawing.Point(33, 120);
            this.lbl_HystSchaltpunkt1.Name = "lbl_HystSchaltpunkt1";
            this.lbl_HystSchaltpunkt1.Size = new System.Drawing.Size(174, 23);
            this.lbl_HystSchaltpunkt1.TabIndex = 7;
            this.lbl_HystSchaltpunkt1.Text = "_hysterese_sp1";
            // 
            // lbl_einvz
            // 
            this.lbl_einvz.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_einvz, 2);
            this.lbl_einvz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_einvz.Location = new System.Drawing.Point(470, 143);
            this.lbl_einvz.Name = "lbl_einvz";
            this.lbl_einvz.Size = new System.Drawing.Size(81, 23);
            this.lbl_einvz.TabIndex = 34;
            this.lbl_einvz.Text = "_Zyk.";
            this.lbl_einvz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ausvz
            // 
            this.lbl_ausvz.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_ausvz, 2);
            this.lbl_ausvz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ausvz.Location = new System.Drawing.Point(470, 166);
            this.lbl_ausvz.Name = "lbl_ausvz";
            this.lbl_ausvz.Size = new System.Drawing.Size(81, 23);
            this.lbl_ausvz.TabIndex = 35;
            this.lbl_ausvz.Text = "_Zyk.";
            this.lbl_ausvz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_StarTextSchalt
            // 
            this.lbl_StarTextSchalt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_StarTextSchalt.AutoSize = true;
            this.tlp_SchaltParamter.SetColumnSpan(this.lbl_StarTextSchalt, 6);
            this.lbl_StarTextSchalt.Location = new System.Drawing.Point(257, 283);
            this.lbl_StarTextSchalt.Name = "lbl_StarTextSchalt";
            this.lbl_StarTextSchalt.Size = new System.Drawing.Size(182, 13);
            this.lbl_StarTextSchalt.TabIndex = 38;
            this.lbl_StarTextSchalt.Text = "_einstellung per poti in tab \'Einstellart\'";
            // 
            // lbl_StarSP2
            // 
            this.lbl_StarSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_StarSP2.AutoSize = true;
            this.lbl_StarSP2.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarSP2.Location = new System.Drawing.Point(470, 62);
            this.lbl_StarSP2.Name = "lbl_StarSP2";
            this.lbl_StarSP2.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarSP2.TabIndex = 37;
            this.lbl_StarSP2.Text = "1)";
            // 
            // lbl_StarSP1
            // 
            this.lbl_StarSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_StarSP1.AutoSize = true;
            this.lbl_StarSP1.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarSP1.Location = new System.Drawing.Point(213, 62);
            this.lbl_StarSP1.Name = "lbl_StarSP1";
            this.lbl_StarSP1.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarSP1.TabIndex = 36;
            this.lbl_StarSP1.Text = "1)";
            // 
            // lbl_StarSchalt
            // 
            this.lbl_StarSchalt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_StarSchalt.AutoSize = true;
            this.lbl_StarSchalt.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarSchalt.Location = new System.Drawing.Point(234, 284);
            this.lbl_StarSchalt.Name = "lbl_StarSchalt";
            this.lbl_StarSchalt.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarSchalt.TabIndex = 39;
            this.lbl_StarSchalt.Text = "1)";
            // 
            // ParameterSchalt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_SchaltParamter);
            this.Name = "ParameterSchalt";
            this.Size = new System.Drawing.Size(755, 322);
            this.tlp_SchaltParamter.ResumeLayout(false);
            this.tlp_SchaltParamter.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txt_SP1;
        private System.Windows.Forms.Label lbl_SP2;
        private System.Windows.Forms.TextBox txt_SP2;
        private System.Windows.Forms.Label lbl_SP1;
        private System.Windows.Forms.RadioButton rdbut_Output_Opener;
        private System.Windows.Forms.RadioButton rdbut_Output_Closer;
        private System.Windows.Forms.RadioButton rdbut_Output_NPN;
        private System.Windows.Forms.RadioButton rdbut_Output_PNP;
        private System.Windows.Forms.ComboBox cbo_HystereseSP1Typ;
        private System.Windows.Forms.Label lbl_HystAnfang_Typ;
        private System.Windows.Forms.Label lbl_HystAnfang_Wert;
        private System.Windows.Forms.TextBox txt_HystereseSP1Wert;
        private System.Windows.Forms.ComboBox cbo_HystereseSP2Typ;
        private System.Windows.Forms.Label lbl_HystEnde_Typ;
        private System.Windows.Forms.Label lbl_HystEnde_Wert;
        private System.Windows.Forms.TextBox txt_HystereseSP2Wert;
        private System.Windows.Forms.Label lbl_Hyst_SP1_mm;
        private System.Windows.Forms.Label lbl_Hyst_SP2_mm;
        private System.Windows.Forms.TextBox txt_AusVerz;
        private System.Windows.Forms.TextBox txt_EinVerz;
        private System.Windows.Forms.Label lbl_Ausschaltverz;
        private System.Windows.Forms.Label lbl_Einschaltverz;
        private System.Windows.Forms.ComboBox cbo_Schaltpunkte;
        private System.Windows.Forms.Label lbl_EchoalarmAmpl_percent;
        private System.Windows.Forms.Label lbl_EchoAmpliAlarm;
        private System.Windows.Forms.TextBox txt_EchoAmpliAlarm;
        private System.Windows.Forms.TableLayoutPanel tlp_SchaltParamter;
        private System.Windows.Forms.Label lbl_Hysterese;
        private System.Windows.Forms.Label lbl_HystSchaltpunkt2;
        private System.Windows.Forms.Label lbl_Schaltverzoegerung;
        private System.Windows.Forms.Label lbl_Echoamplitude;
        private System.Windows.Forms.Label lbl_sp1_mm;
        private System.Windows.Forms.Label lbl_sp2_mm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Schaltausgang;
        private System.Windows.Forms.Label lbl_SchliesserOeffner;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_AusgangsartPnpNpn;
        private System.Windows.Forms.Label lbl_HystSchaltpunkt1;
        private System.Windows.Forms.Label lbl_einvz;
        private System.Windows.Forms.Label lbl_ausvz;
        private System.Windows.Forms.Label lbl_StarSP1;
        private System.Windows.Forms.Label lbl_StarSP2;
        private System.Windows.Forms.Label lbl_StarTextSchalt;
        private System.Windows.Forms.Label lbl_StarSchalt;


    }
}
