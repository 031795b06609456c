namespace GalveRix.UsrCtrls
{
    partial class AnalogCtrl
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
            this.lbl_AnfangAnalog = new System.Windows.Forms.Label();
            this.lbl_EndeAnalog = new System.Windows.Forms.Label();
            this.txt_EndeAnalog = new System.Windows.Forms.TextBox();
            this.rdbut_KeinEcho_Max = new System.Windows.Forms.RadioButton();
            this.rdbut_KeinEcho_Min = new System.Windows.Forms.RadioButton();
            this.rdbut_Nah_Max = new System.Windows.Forms.RadioButton();
            this.rdbut_Nah_Min = new System.Windows.Forms.RadioButton();
            this.rdbut_Fern_Max = new System.Windows.Forms.RadioButton();
            this.rdbut_Fern_Min = new System.Windows.Forms.RadioButton();
            this.rdbut_FrequHoch = new System.Windows.Forms.RadioButton();
            this.rdbut_FreqNiedrig = new System.Windows.Forms.RadioButton();
            this.rdbut_KennlinieSteigend = new System.Windows.Forms.RadioButton();
            this.rdbut_KennlinieFallend = new System.Windows.Forms.RadioButton();
            this.cbo_AnalogBetriebsart = new System.Windows.Forms.ComboBox();
            this.tlp_AnalogParamter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Nahbereich = new System.Windows.Forms.Label();
            this.lbl_Fernbereich = new System.Windows.Forms.Label();
            this.lbl_AnalogBetriebsart = new System.Windows.Forms.Label();
            this.lbl_Frequenzaufloesung = new System.Windows.Forms.Label();
            this.lbl_Kennlinie = new System.Windows.Forms.Label();
            this.lbl_KeinEcho = new System.Windows.Forms.Label();
            this.lbl_AusgabeAusserhalb = new System.Windows.Forms.Label();
            this.txt_AnfangAnalog = new System.Windows.Forms.TextBox();
            this.lbl_StarTextAnalog = new System.Windows.Forms.Label();
            this.lbl_StarAnfangAnalog = new System.Windows.Forms.Label();
            this.lbl_StarEndeAnalog = new System.Windows.Forms.Label();
            this.lbl_AnfangAnalog_mm = new System.Windows.Forms.Label();
            this.lbl_EndeAnalog_mm = new System.Windows.Forms.Label();
            this.lbl_StarAnalog = new System.Windows.Forms.Label();
            this.tlp_AnalogParamter.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_AnfangAnalog
            // 
            this.lbl_AnfangAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_AnfangAnalog.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_AnfangAnalog, 2);
            this.lbl_AnfangAnalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_AnfangAnalog.Location = new System.Drawing.Point(44, 46);
            this.lbl_AnfangAnalog.Name = "lbl_AnfangAnalog";
            this.lbl_AnfangAnalog.Size = new System.Drawing.Size(139, 13);
            this.lbl_AnfangAnalog.TabIndex = 0;
            this.lbl_AnfangAnalog.Text = "_Anfang Analogbereich";
            // 
            // lbl_EndeAnalog
            // 
            this.lbl_EndeAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_EndeAnalog.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_EndeAnalog, 2);
            this.lbl_EndeAnalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_EndeAnalog.Location = new System.Drawing.Point(403, 46);
            this.lbl_EndeAnalog.Name = "lbl_EndeAnalog";
            this.lbl_EndeAnalog.Size = new System.Drawing.Size(128, 13);
            this.lbl_EndeAnalog.TabIndex = 2;
            this.lbl_EndeAnalog.Text = "_Ende Analogbereich";
            // 
            // txt_EndeAnalog
            // 
            this.txt_EndeAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txt_EndeAnalog.Location = new System.Drawing.Point(535, 42);
            this.txt_EndeAnalog.Margin = new System.Windows.Forms.Padding(1);
            this.txt_EndeAnalog.Name = "txt_EndeAnalog";
            this.txt_EndeAnalog.Size = new System.Drawing.Size(57, 20);
            this.txt_EndeAnalog.TabIndex = 3;
            this.txt_EndeAnalog.Leave += new System.EventHandler(this.txt_EndeAnalog_Leave);
            this.txt_EndeAnalog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // rdbut_KeinEcho_Max
            // 
            this.rdbut_KeinEcho_Max.AutoSize = true;
            this.rdbut_KeinEcho_Max.Location = new System.Drawing.Point(3, 3);
            this.rdbut_KeinEcho_Max.Name = "rdbut_KeinEcho_Max";
            this.rdbut_KeinEcho_Max.Size = new System.Drawing.Size(134, 17);
            this.rdbut_KeinEcho_Max.TabIndex = 0;
            this.rdbut_KeinEcho_Max.TabStop = true;
            this.rdbut_KeinEcho_Max.Text = "_Maximaler Analogwert";
            this.rdbut_KeinEcho_Max.UseVisualStyleBackColor = true;
            this.rdbut_KeinEcho_Max.CheckedChanged += new System.EventHandler(this.rdbut_KeinEcho_CheckedChanged);
            // 
            // rdbut_KeinEcho_Min
            // 
            this.rdbut_KeinEcho_Min.AutoSize = true;
            this.rdbut_KeinEcho_Min.Location = new System.Drawing.Point(3, 26);
            this.rdbut_KeinEcho_Min.Name = "rdbut_KeinEcho_Min";
            this.rdbut_KeinEcho_Min.Size = new System.Drawing.Size(131, 17);
            this.rdbut_KeinEcho_Min.TabIndex = 1;
            this.rdbut_KeinEcho_Min.TabStop = true;
            this.rdbut_KeinEcho_Min.Text = "_Minimaler Analogwert";
            this.rdbut_KeinEcho_Min.UseVisualStyleBackColor = true;
            this.rdbut_KeinEcho_Min.CheckedChanged += new System.EventHandler(this.rdbut_KeinEcho_CheckedChanged);
            // 
            // rdbut_Nah_Max
            // 
            this.rdbut_Nah_Max.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.rdbut_Nah_Max, 2);
            this.rdbut_Nah_Max.Location = new System.Drawing.Point(3, 3);
            this.rdbut_Nah_Max.Name = "rdbut_Nah_Max";
            this.rdbut_Nah_Max.Size = new System.Drawing.Size(134, 17);
            this.rdbut_Nah_Max.TabIndex = 0;
            this.rdbut_Nah_Max.TabStop = true;
            this.rdbut_Nah_Max.Text = "_Maximaler Analogwert";
            this.rdbut_Nah_Max.UseVisualStyleBackColor = true;
            this.rdbut_Nah_Max.CheckedChanged += new System.EventHandler(this.rdbut_Nah_CheckedChanged);
            // 
            // rdbut_Nah_Min
            // 
            this.rdbut_Nah_Min.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.rdbut_Nah_Min, 2);
            this.rdbut_Nah_Min.Location = new System.Drawing.Point(3, 26);
            this.rdbut_Nah_Min.Name = "rdbut_Nah_Min";
            this.rdbut_Nah_Min.Size = new System.Drawing.Size(131, 17);
            this.rdbut_Nah_Min.TabIndex = 1;
            this.rdbut_Nah_Min.TabStop = true;
            this.rdbut_Nah_Min.Text = "_Minimaler Analogwert";
            this.rdbut_Nah_Min.UseVisualStyleBackColor = true;
            this.rdbut_Nah_Min.CheckedChanged += new System.EventHandler(this.rdbut_Nah_CheckedChanged);
            // 
            // rdbut_Fern_Max
            // 
            this.rdbut_Fern_Max.AutoSize = true;
            this.rdbut_Fern_Max.Location = new System.Drawing.Point(3, 3);
            this.rdbut_Fern_Max.Name = "rdbut_Fern_Max";
            this.rdbut_Fern_Max.Size = new System.Drawing.Size(134, 17);
            this.rdbut_Fern_Max.TabIndex = 0;
            this.rdbut_Fern_Max.TabStop = true;
            this.rdbut_Fern_Max.Text = "_Maximaler Analogwert";
            this.rdbut_Fern_Max.UseVisualStyleBackColor = true;
            this.rdbut_Fern_Max.CheckedChanged += new System.EventHandler(this.rdbut_Fern_CheckedChanged);
            // 
            // rdbut_Fern_Min
            // 
            this.rdbut_Fern_Min.AutoSize = true;
            this.rdbut_Fern_Min.Location = new System.Drawing.Point(3, 26);
            this.rdbut_Fern_Min.Name = "rdbut_Fern_Min";
            this.rdbut_Fern_Min.Size = new System.Drawing.Size(131, 17);
            this.rdbut_Fern_Min.TabIndex = 1;
            this.rdbut_Fern_Min.TabStop = true;
            this.rdbut_Fern_Min.Text = "_Minimaler Analogwert";
            this.rdbut_Fern_Min.UseVisualStyleBackColor = true;
            this.rdbut_Fern_Min.CheckedChanged += new System.EventHandler(this.rdbut_Fern_CheckedChanged);
            // 
            // rdbut_FrequHoch
            // 
            this.rdbut_FrequHoch.AutoSize = true;
            this.rdbut_FrequHoch.Location = new System.Drawing.Point(3, 26);
            this.rdbut_FrequHoch.Name = "rdbut_FrequHoch";
            this.rdbut_FrequHoch.Size = new System.Drawing.Size(107, 17);
            this.rdbut_FrequHoch.TabIndex = 1;
            this.rdbut_FrequHoch.TabStop = true;
            this.rdbut_FrequHoch.Text = "_Hohe Auflösung";
            this.rdbut_FrequHoch.UseVisualStyleBackColor = true;
            this.rdbut_FrequHoch.CheckedChanged += new System.EventHandler(this.rdbut_Freq_CheckedChanged);
            // 
            // rdbut_FreqNiedrig
            // 
            this.rdbut_FreqNiedrig.AutoSize = true;
            this.rdbut_FreqNiedrig.Location = new System.Drawing.Point(3, 3);
            this.rdbut_FreqNiedrig.Name = "rdbut_FreqNiedrig";
            this.rdbut_FreqNiedrig.Size = new System.Drawing.Size(120, 17);
            this.rdbut_FreqNiedrig.TabIndex = 0;
            this.rdbut_FreqNiedrig.TabStop = true;
            this.rdbut_FreqNiedrig.Text = "_Niedrige Auflösung";
            this.rdbut_FreqNiedrig.UseVisualStyleBackColor = true;
            this.rdbut_FreqNiedrig.CheckedChanged += new System.EventHandler(this.rdbut_Freq_CheckedChanged);
            // 
            // rdbut_KennlinieSteigend
            // 
            this.rdbut_KennlinieSteigend.AutoSize = true;
            this.rdbut_KennlinieSteigend.Location = new System.Drawing.Point(3, 3);
            this.rdbut_KennlinieSteigend.Name = "rdbut_KennlinieSteigend";
            this.rdbut_KennlinieSteigend.Size = new System.Drawing.Size(73, 17);
            this.rdbut_KennlinieSteigend.TabIndex = 0;
            this.rdbut_KennlinieSteigend.TabStop = true;
            this.rdbut_KennlinieSteigend.Text = "_Steigend";
            this.rdbut_KennlinieSteigend.UseVisualStyleBackColor = true;
            this.rdbut_KennlinieSteigend.CheckedChanged += new System.EventHandler(this.rdbut_Kennlinie_CheckedChanged);
            // 
            // rdbut_KennlinieFallend
            // 
            this.rdbut_KennlinieFallend.AutoSize = true;
            this.rdbut_KennlinieFallend.Location = new System.Drawing.Point(3, 26);
            this.rdbut_KennlinieFallend.Name = "rdbut_KennlinieFallend";
            this.rdbut_KennlinieFallend.Size = new System.Drawing.Size(65, 17);
            this.rdbut_KennlinieFallend.TabIndex = 1;
            this.rdbut_KennlinieFallend.TabStop = true;
            this.rdbut_KennlinieFallend.Text = "_Fallend";
            this.rdbut_KennlinieFallend.UseVisualStyleBackColor = true;
            this.rdbut_KennlinieFallend.CheckedChanged += new System.EventHandler(this.rdbut_Kennlinie_CheckedChanged);
            // 
            // cbo_AnalogBetriebsart
            // 
            this.tlp_AnalogParamter.SetColumnSpan(this.cbo_AnalogBetriebsart, 3);
            this.cbo_AnalogBetriebsart.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_AnalogBetriebsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_AnalogBetriebsart.FormattingEnabled = true;
            this.cbo_AnalogBetriebsart.Location = new System.Drawing.Point(449, 98);
            this.cbo_AnalogBetriebsart.Margin = new System.Windows.Forms.Padding(1);
            this.cbo_AnalogBetriebsart.Name = "cbo_AnalogBetriebsart";
            this.cbo_AnalogBetriebsart.Size = new System.Drawing.Size(144, 21);
            this.cbo_AnalogBetriebsart.TabIndex = 13;
            this.cbo_AnalogBetriebsart.SelectedIndexChanged += new System.EventHandler(this.cbo_AnalogBetriebsart_SelectedIndexChanged);
            // 
            // tlp_AnalogParamter
            // 
            this.tlp_AnalogParamter.ColumnCount = 8;
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tlp_AnalogParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tlp_AnalogParamter.Controls.Add(this.tableLayoutPanel6, 5, 8);
            this.tlp_AnalogParamter.Controls.Add(this.tableLayoutPanel5, 3, 8);
            this.tlp_AnalogParamter.Controls.Add(this.tableLayoutPanel4, 1, 8);
            this.tlp_AnalogParamter.Controls.Add(this.tableLayoutPanel3, 3, 4);
            this.tlp_AnalogParamter.Controls.Add(this.tableLayoutPanel2, 1, 4);
            this.tlp_AnalogParamter.Controls.Add(this.cbo_AnalogBetriebsart, 5, 4);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_Nahbereich, 3, 7);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_Fernbereich, 5, 7);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_AnalogBetriebsart, 5, 3);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_Frequenzaufloesung, 3, 3);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_Kennlinie, 1, 3);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_KeinEcho, 1, 7);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_AusgabeAusserhalb, 1, 6);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_AnfangAnalog, 0, 1);
            this.tlp_AnalogParamter.Controls.Add(this.txt_AnfangAnalog, 1, 1);
            this.tlp_AnalogParamter.Controls.Add(this.txt_EndeAnalog, 6, 1);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_StarTextAnalog, 2, 9);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_StarAnfangAnalog, 3, 0);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_StarEndeAnalog, 7, 0);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_AnfangAnalog_mm, 3, 1);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_EndeAnalog_mm, 7, 1);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_EndeAnalog, 4, 1);
            this.tlp_AnalogParamter.Controls.Add(this.lbl_StarAnalog, 1, 9);
            this.tlp_AnalogParamter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_AnalogParamter.Location = new System.Drawing.Point(0, 0);
            this.tlp_AnalogParamter.Name = "tlp_AnalogParamter";
            this.tlp_AnalogParamter.RowCount = 10;
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlp_AnalogParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tlp_AnalogParamter.Size = new System.Drawing.Size(642, 292);
            this.tlp_AnalogParamter.TabIndex = 0;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tlp_AnalogParamter.SetColumnSpan(this.tableLayoutPanel6, 3);
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.rdbut_Fern_Max, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.rdbut_Fern_Min, 0, 1);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(448, 194);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(162, 46);
            this.tableLayoutPanel6.TabIndex = 15;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tlp_AnalogParamter.SetColumnSpan(this.tableLayoutPanel5, 2);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.rdbut_Nah_Max, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.rdbut_Nah_Min, 0, 1);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(246, 194);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(162, 46);
            this.tableLayoutPanel5.TabIndex = 11;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tlp_AnalogParamter.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.rdbut_KeinEcho_Max, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.rdbut_KeinEcho_Min, 0, 1);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(40, 194);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(152, 46);
            this.tableLayoutPanel4.TabIndex = 7;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tlp_AnalogParamter.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.rdbut_FrequHoch, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.rdbut_FreqNiedrig, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(246, 97);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tlp_AnalogParamter.SetRowSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(162, 46);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tlp_AnalogParamter.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.rdbut_KennlinieSteigend, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rdbut_KennlinieFallend, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(40, 97);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tlp_AnalogParamter.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(152, 46);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // lbl_Nahbereich
            // 
            this.lbl_Nahbereich.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Nahbereich.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_Nahbereich, 2);
            this.lbl_Nahbereich.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Nahbereich.Location = new System.Drawing.Point(249, 176);
            this.lbl_Nahbereich.Name = "lbl_Nahbereich";
            this.lbl_Nahbereich.Size = new System.Drawing.Size(79, 13);
            this.lbl_Nahbereich.TabIndex = 10;
            this.lbl_Nahbereich.Text = "_Nahbereich";
            // 
            // lbl_Fernbereich
            // 
            this.lbl_Fernbereich.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Fernbereich.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_Fernbereich, 3);
            this.lbl_Fernbereich.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Fernbereich.Location = new System.Drawing.Point(451, 176);
            this.lbl_Fernbereich.Name = "lbl_Fernbereich";
            this.lbl_Fernbereich.Size = new System.Drawing.Size(81, 13);
            this.lbl_Fernbereich.TabIndex = 14;
            this.lbl_Fernbereich.Text = "_Fernbereich";
            // 
            // lbl_AnalogBetriebsart
            // 
            this.lbl_AnalogBetriebsart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_AnalogBetriebsart.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_AnalogBetriebsart, 3);
            this.lbl_AnalogBetriebsart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_AnalogBetriebsart.Location = new System.Drawing.Point(451, 79);
            this.lbl_AnalogBetriebsart.Name = "lbl_AnalogBetriebsart";
            this.lbl_AnalogBetriebsart.Size = new System.Drawing.Size(114, 13);
            this.lbl_AnalogBetriebsart.TabIndex = 12;
            this.lbl_AnalogBetriebsart.Text = "_AnalogBetriebsart";
            // 
            // lbl_Frequenzaufloesung
            // 
            this.lbl_Frequenzaufloesung.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Frequenzaufloesung.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_Frequenzaufloesung, 2);
            this.lbl_Frequenzaufloesung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Frequenzaufloesung.Location = new System.Drawing.Point(249, 79);
            this.lbl_Frequenzaufloesung.Name = "lbl_Frequenzaufloesung";
            this.lbl_Frequenzaufloesung.Size = new System.Drawing.Size(121, 13);
            this.lbl_Frequenzaufloesung.TabIndex = 8;
            this.lbl_Frequenzaufloesung.Text = "_Frequenzauflösung";
            // 
            // lbl_Kennlinie
            // 
            this.lbl_Kennlinie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Kennlinie.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_Kennlinie, 2);
            this.lbl_Kennlinie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Kennlinie.Location = new System.Drawing.Point(43, 79);
            this.lbl_Kennlinie.Name = "lbl_Kennlinie";
            this.lbl_Kennlinie.Size = new System.Drawing.Size(66, 13);
            this.lbl_Kennlinie.TabIndex = 4;
            this.lbl_Kennlinie.Text = "_Kennlinie";
            // 
            // lbl_KeinEcho
            // 
            this.lbl_KeinEcho.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_KeinEcho.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_KeinEcho, 2);
            this.lbl_KeinEcho.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_KeinEcho.Location = new System.Drawing.Point(43, 176);
            this.lbl_KeinEcho.Name = "lbl_KeinEcho";
            this.lbl_KeinEcho.Size = new System.Drawing.Size(71, 13);
            this.lbl_KeinEcho.TabIndex = 6;
            this.lbl_KeinEcho.Text = "_kein Echo";
            // 
            // lbl_AusgabeAusserhalb
            // 
            this.lbl_AusgabeAusserhalb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_AusgabeAusserhalb.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_AusgabeAusserhalb, 7);
            this.lbl_AusgabeAusserhalb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_AusgabeAusserhalb.Location = new System.Drawing.Point(43, 158);
            this.lbl_AusgabeAusserhalb.Name = "lbl_AusgabeAusserhalb";
            this.lbl_AusgabeAusserhalb.Size = new System.Drawing.Size(187, 13);
            this.lbl_AusgabeAusserhalb.TabIndex = 16;
            this.lbl_AusgabeAusserhalb.Text = "_AnalogwertausgabeAusserhalb";
            // 
            // txt_AnfangAnalog
            // 
            this.txt_AnfangAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txt_AnfangAnalog.Location = new System.Drawing.Point(187, 42);
            this.txt_AnfangAnalog.Margin = new System.Windows.Forms.Padding(1);
            this.txt_AnfangAnalog.Name = "txt_AnfangAnalog";
            this.txt_AnfangAnalog.Size = new System.Drawing.Size(58, 20);
            this.txt_AnfangAnalog.TabIndex = 1;
            this.txt_AnfangAnalog.Leave += new System.EventHandler(this.txt_AnfangAnalog_Leave);
            this.txt_AnfangAnalog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_StarTextAnalog
            // 
            this.lbl_StarTextAnalog.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_StarTextAnalog.AutoSize = true;
            this.tlp_AnalogParamter.SetColumnSpan(this.lbl_StarTextAnalog, 5);
            this.lbl_StarTextAnalog.Location = new System.Drawing.Point(189, 259);
            this.lbl_StarTextAnalog.Name = "lbl_StarTextAnalog";
            this.lbl_StarTextAnalog.Size = new System.Drawing.Size(164, 13);
            this.lbl_StarTextAnalog.TabIndex = 18;
            this.lbl_StarTextAnalog.Text = "_poti-einstellung in tab 'Einstellart'";
            // 
            // lbl_StarAnfangAnalog
            // 
            this.lbl_StarAnfangAnalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_StarAnfangAnalog.AutoSize = true;
            this.lbl_StarAnfangAnalog.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarAnfangAnalog.Location = new System.Drawing.Point(249, 29);
            this.lbl_StarAnfangAnalog.Name = "lbl_StarAnfangAnalog";
            this.lbl_StarAnfangAnalog.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarAnfangAnalog.TabIndex = 17;
            this.lbl_StarAnfangAnalog.Text = "1)";
            // 
            // lbl_StarEndeAnalog
            // 
            this.lbl_StarEndeAnalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_StarEndeAnalog.AutoSize = true;
            this.lbl_StarEndeAnalog.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarEndeAnalog.Location = new System.Drawing.Point(596, 29);
            this.lbl_StarEndeAnalog.Name = "lbl_StarEndeAnalog";
            this.lbl_StarEndeAnalog.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarEndeAnalog.TabIndex = 19;
            this.lbl_StarEndeAnalog.Text = "1)";
            // 
            // lbl_AnfangAnalog_mm
            // 
            this.lbl_AnfangAnalog_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_AnfangAnalog_mm.AutoSize = true;
            this.lbl_AnfangAnalog_mm.Location = new System.Drawing.Point(249, 46);
            this.lbl_AnfangAnalog_mm.Name = "lbl_AnfangAnalog_mm";
            this.lbl_AnfangAnalog_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_AnfangAnalog_mm.TabIndex = 20;
            this.lbl_AnfangAnalog_mm.Text = "mm";
            // 
            // lbl_EndeAnalog_mm
            // 
            this.lbl_EndeAnalog_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_EndeAnalog_mm.AutoSize = true;
            this.lbl_EndeAnalog_mm.Location = new System.Drawing.Point(596, 46);
            this.lbl_EndeAnalog_mm.Name = "lbl_EndeAnalog_mm";
            this.lbl_EndeAnalog_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_EndeAnalog_mm.TabIndex = 21;
            this.lbl_EndeAnalog_mm.Text = "mm";
            // 
            // lbl_StarAnalog
            // 
            this.lbl_StarAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_StarAnalog.AutoSize = true;
            this.lbl_StarAnalog.Font = new System.Drawing.Font("Courier New", 7F);
            this.lbl_StarAnalog.Location = new System.Drawing.Point(166, 260);
            this.lbl_StarAnalog.Name = "lbl_StarAnalog";
            this.lbl_StarAnalog.Size = new System.Drawing.Size(17, 12);
            this.lbl_StarAnalog.TabIndex = 22;
            this.lbl_StarAnalog.Text = "1)";
            // 
            // AnalogCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_AnalogParamter);
            this.Name = "AnalogCtrl";
            this.Size = new System.Drawing.Size(642, 292);
            this.tlp_AnalogParamter.ResumeLayout(false);
            this.tlp_AnalogParamter.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_AnfangAnalog;
        private System.Windows.Forms.Label lbl_EndeAnalog;
        private System.Windows.Forms.TextBox txt_EndeAnalog;
        private System.Windows.Forms.RadioButton rdbut_KeinEcho_Max;
        private System.Windows.Forms.RadioButton rdbut_KeinEcho_Min;
        private System.Windows.Forms.RadioButton rdbut_Nah_Max;
        private System.Windows.Forms.RadioButton rdbut_Nah_Min;
        private System.Windows.Forms.RadioButton rdbut_Fern_Max;
        private System.Windows.Forms.RadioButton rdbut_Fern_Min;
        private System.Windows.Forms.RadioButton rdbut_FrequHoch;
        private System.Windows.Forms.RadioButton rdbut_FreqNiedrig;
        private System.Windows.Forms.RadioButton rdbut_KennlinieSteigend;
        private System.Windows.Forms.RadioButton rdbut_KennlinieFallend;
        private System.Windows.Forms.ComboBox cbo_AnalogBetriebsart;
        private System.Windows.Forms.TableLayoutPanel tlp_AnalogParamter;
        private System.Windows.Forms.Label lbl_Frequenzaufloesung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lbl_Kennlinie;
        private System.Windows.Forms.Label lbl_KeinEcho;
        private System.Windows.Forms.Label lbl_Nahbereich;
        private System.Windows.Forms.Label lbl_Fernbereich;
        private System.Windows.Forms.Label lbl_AnalogBetriebsart;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label lbl_AusgabeAusserhalb;
        private System.Windows.Forms.TextBox txt_AnfangAnalog;
        private System.Windows.Forms.Label lbl_StarAnfangAnalog;
        private System.Windows.Forms.Label lbl_StarEndeAnalog;
        public System.Windows.Forms.Label lbl_StarTextAnalog;
        private System.Windows.Forms.Label lbl_AnfangAnalog_mm;
        private System.Windows.Forms.Label lbl_EndeAnalog_mm;
        private System.Windows.Forms.Label lbl_StarAnalog;
    }
}
