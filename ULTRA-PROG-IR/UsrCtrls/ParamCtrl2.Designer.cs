namespace GalveRix.UsrCtrls
{
    partial class ParamCtrl2
    {
        /// <summary>
        /// required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_Blindbereich1Ende_mm = new System.Windows.Forms.Label();
            this.lbl_Blindbereich1Anfang_mm = new System.Windows.Forms.Label();
            this.txt_Blindbereich1Ende = new System.Windows.Forms.TextBox();
            this.txt_Blindbereich1Anfang = new System.Windows.Forms.TextBox();
            this.lbl_Blindbereich1Ende = new System.Windows.Forms.Label();
            this.lbl_Blindbereich1Anfang = new System.Windows.Forms.Label();
            this.lbl_Blindbereich2Ende_mm = new System.Windows.Forms.Label();
            this.lbl_Blindbereich2Anfang_mm = new System.Windows.Forms.Label();
            this.txt_Blindbereich2Ende = new System.Windows.Forms.TextBox();
            this.txt_Blindbereich2Anfang = new System.Windows.Forms.TextBox();
            this.lbl_Blindbereich2Ende = new System.Windows.Forms.Label();
            this.lbl_Blindbereich2Anfang = new System.Windows.Forms.Label();
            this.tlp_BBParameter = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Erfassungsbereich = new System.Windows.Forms.Label();
            this.lbl_Blindzone_mm = new System.Windows.Forms.Label();
            this.txt_Erfassungsbereich = new System.Windows.Forms.TextBox();
            this.lbl_Erfassungsbereich_mm = new System.Windows.Forms.Label();
            this.txt_Blindzone = new System.Windows.Forms.TextBox();
            this.lbl_Blindzone = new System.Windows.Forms.Label();
            this.lbl_Blindbereich1 = new System.Windows.Forms.Label();
            this.lbl_Blindbereich2 = new System.Windows.Forms.Label();
            this.btn_BB1Loeschen = new System.Windows.Forms.Button();
            this.btn_BB2Loeschen = new System.Windows.Forms.Button();
            this.btn_InBlindzone = new System.Windows.Forms.Button();
            this.tlp_BBParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Blindbereich1Ende_mm
            // 
            this.lbl_Blindbereich1Ende_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Blindbereich1Ende_mm.AutoSize = true;
            this.lbl_Blindbereich1Ende_mm.Location = new System.Drawing.Point(224, 145);
            this.lbl_Blindbereich1Ende_mm.Name = "lbl_Blindbereich1Ende_mm";
            this.lbl_Blindbereich1Ende_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Blindbereich1Ende_mm.TabIndex = 8;
            this.lbl_Blindbereich1Ende_mm.Text = "mm";
            // 
            // lbl_Blindbereich1Anfang_mm
            // 
            this.lbl_Blindbereich1Anfang_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Blindbereich1Anfang_mm.AutoSize = true;
            this.lbl_Blindbereich1Anfang_mm.Location = new System.Drawing.Point(224, 115);
            this.lbl_Blindbereich1Anfang_mm.Name = "lbl_Blindbereich1Anfang_mm";
            this.lbl_Blindbereich1Anfang_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Blindbereich1Anfang_mm.TabIndex = 7;
            this.lbl_Blindbereich1Anfang_mm.Text = "mm";
            // 
            // txt_Blindbereich1Ende
            // 
            this.txt_Blindbereich1Ende.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Blindbereich1Ende.Location = new System.Drawing.Point(140, 141);
            this.txt_Blindbereich1Ende.Name = "txt_Blindbereich1Ende";
            this.txt_Blindbereich1Ende.Size = new System.Drawing.Size(78, 20);
            this.txt_Blindbereich1Ende.TabIndex = 4;
            this.txt_Blindbereich1Ende.Leave += new System.EventHandler(this.txt_Blindbereich1Ende_Leave);
            this.txt_Blindbereich1Ende.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_Blindbereich1Anfang
            // 
            this.txt_Blindbereich1Anfang.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Blindbereich1Anfang.Location = new System.Drawing.Point(140, 112);
            this.txt_Blindbereich1Anfang.Name = "txt_Blindbereich1Anfang";
            this.txt_Blindbereich1Anfang.Size = new System.Drawing.Size(78, 20);
            this.txt_Blindbereich1Anfang.TabIndex = 3;
            this.txt_Blindbereich1Anfang.Leave += new System.EventHandler(this.txt_Blindbereich1Anfang_Leave);
            this.txt_Blindbereich1Anfang.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Blindbereich1Ende
            // 
            this.lbl_Blindbereich1Ende.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Blindbereich1Ende.AutoSize = true;
            this.lbl_Blindbereich1Ende.Location = new System.Drawing.Point(96, 145);
            this.lbl_Blindbereich1Ende.Name = "lbl_Blindbereich1Ende";
            this.lbl_Blindbereich1Ende.Size = new System.Drawing.Size(38, 13);
            this.lbl_Blindbereich1Ende.TabIndex = 2;
            this.lbl_Blindbereich1Ende.Text = "_Ende";
            // 
            // lbl_Blindbereich1Anfang
            // 
            this.lbl_Blindbereich1Anfang.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Blindbereich1Anfang.AutoSize = true;
            this.lbl_Blindbereich1Anfang.Location = new System.Drawing.Point(87, 115);
            this.lbl_Blindbereich1Anfang.Name = "lbl_Blindbereich1Anfang";
            this.lbl_Blindbereich1Anfang.Size = new System.Drawing.Size(47, 13);
            this.lbl_Blindbereich1Anfang.TabIndex = 1;
            this.lbl_Blindbereich1Anfang.Text = "_Anfang";
            // 
            // lbl_Blindbereich2Ende_mm
            // 
            this.lbl_Blindbereich2Ende_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Blindbereich2Ende_mm.AutoSize = true;
            this.lbl_Blindbereich2Ende_mm.Location = new System.Drawing.Point(485, 145);
            this.lbl_Blindbereich2Ende_mm.Name = "lbl_Blindbereich2Ende_mm";
            this.lbl_Blindbereich2Ende_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Blindbereich2Ende_mm.TabIndex = 15;
            this.lbl_Blindbereich2Ende_mm.Text = "mm";
            // 
            // lbl_Blindbereich2Anfang_mm
            // 
            this.lbl_Blindbereich2Anfang_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Blindbereich2Anfang_mm.AutoSize = true;
            this.lbl_Blindbereich2Anfang_mm.Location = new System.Drawing.Point(485, 115);
            this.lbl_Blindbereich2Anfang_mm.Name = "lbl_Blindbereich2Anfang_mm";
            this.lbl_Blindbereich2Anfang_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Blindbereich2Anfang_mm.TabIndex = 14;
            this.lbl_Blindbereich2Anfang_mm.Text = "mm";
            // 
            // txt_Blindbereich2Ende
            // 
            this.txt_Blindbereich2Ende.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Blindbereich2Ende.Location = new System.Drawing.Point(422, 141);
            this.txt_Blindbereich2Ende.Name = "txt_Blindbereich2Ende";
            this.txt_Blindbereich2Ende.Size = new System.Drawing.Size(57, 20);
            this.txt_Blindbereich2Ende.TabIndex = 13;
            this.txt_Blindbereich2Ende.Leave += new System.EventHandler(this.txt_Blindbereich2Ende_Leave);
            this.txt_Blindbereich2Ende.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_Blindbereich2Anfang
            // 
            this.txt_Blindbereich2Anfang.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Blindbereich2Anfang.Location = new System.Drawing.Point(422, 112);
            this.txt_Blindbereich2Anfang.Name = "txt_Blindbereich2Anfang";
            this.txt_Blindbereich2Anfang.Size = new System.Drawing.Size(57, 20);
            this.txt_Blindbereich2Anfang.TabIndex = 12;
            this.txt_Blindbereich2Anfang.Leave += new System.EventHandler(this.txt_Blindbereich2Anfang_Leave);
            this.txt_Blindbereich2Anfang.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Blindbereich2Ende
            // 
            this.lbl_Blindbereich2Ende.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Blindbereich2Ende.AutoSize = true;
            this.lbl_Blindbereich2Ende.Location = new System.Drawing.Point(378, 145);
            this.lbl_Blindbereich2Ende.Name = "lbl_Blindbereich2Ende";
            this.lbl_Blindbereich2Ende.Size = new System.Drawing.Size(38, 13);
            this.lbl_Blindbereich2Ende.TabIndex = 11;
            this.lbl_Blindbereich2Ende.Text = "_Ende";
            // 
            // lbl_Blindbereich2Anfang
            // 
            this.lbl_Blindbereich2Anfang.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Blindbereich2Anfang.AutoSize = true;
            this.lbl_Blindbereich2Anfang.Location = new System.Drawing.Point(369, 115);
            this.lbl_Blindbereich2Anfang.Name = "lbl_Blindbereich2Anfang";
            this.lbl_Blindbereich2Anfang.Size = new System.Drawing.Size(47, 13);
            this.lbl_Blindbereich2Anfang.TabIndex = 10;
            this.lbl_Blindbereich2Anfang.Text = "_Anfang";
            // 
            // tlp_BBParameter
            // 
            this.tlp_BBParameter.ColumnCount = 9;
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlp_BBParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp_BBParameter.Controls.Add(this.lbl_Erfassungsbereich, 5, 1);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindzone_mm, 3, 1);
            this.tlp_BBParameter.Controls.Add(this.txt_Erfassungsbereich, 6, 1);
            this.tlp_BBParameter.Controls.Add(this.lbl_Erfassungsbereich_mm, 7, 1);
            this.tlp_BBParameter.Controls.Add(this.txt_Blindzone, 2, 1);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindzone, 1, 1);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich2Ende_mm, 7, 5);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich2Anfang_mm, 7, 4);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich1, 1, 3);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich2Ende, 5, 5);
            this.tlp_BBParameter.Controls.Add(this.txt_Blindbereich2Anfang, 6, 4);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich2Anfang, 5, 4);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich1Ende, 1, 5);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich1Ende_mm, 3, 5);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich2, 5, 3);
            this.tlp_BBParameter.Controls.Add(this.txt_Blindbereich1Ende, 2, 5);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich1Anfang_mm, 3, 4);
            this.tlp_BBParameter.Controls.Add(this.lbl_Blindbereich1Anfang, 1, 4);
            this.tlp_BBParameter.Controls.Add(this.txt_Blindbereich1Anfang, 2, 4);
            this.tlp_BBParameter.Controls.Add(this.txt_Blindbereich2Ende, 6, 5);
            this.tlp_BBParameter.Controls.Add(this.btn_BB1Loeschen, 1, 6);
            this.tlp_BBParameter.Controls.Add(this.btn_BB2Loeschen, 5, 6);
            this.tlp_BBParameter.Controls.Add(this.btn_InBlindzone, 1, 7);
            this.tlp_BBParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_BBParameter.Location = new System.Drawing.Point(0, 0);
            this.tlp_BBParameter.Name = "tlp_BBParameter";
            this.tlp_BBParameter.RowCount = 9;
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlp_BBParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_BBParameter.Size = new System.Drawing.Size(557, 274);
            this.tlp_BBParameter.TabIndex = 0;
            // 
            // lbl_Erfassungsbereich
            // 
            this.lbl_Erfassungsbereich.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Erfassungsbereich.AutoSize = true;
            this.lbl_Erfassungsbereich.Location = new System.Drawing.Point(316, 45);
            this.lbl_Erfassungsbereich.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Erfassungsbereich.Name = "lbl_Erfassungsbereich";
            this.lbl_Erfassungsbereich.Size = new System.Drawing.Size(100, 13);
            this.lbl_Erfassungsbereich.TabIndex = 26;
            this.lbl_Erfassungsbereich.Text = "_Erfassungsbereich";
            this.lbl_Erfassungsbereich.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Blindzone_mm
            // 
            this.lbl_Blindzone_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Blindzone_mm.AutoSize = true;
            this.lbl_Blindzone_mm.Location = new System.Drawing.Point(222, 45);
            this.lbl_Blindzone_mm.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Blindzone_mm.Name = "lbl_Blindzone_mm";
            this.lbl_Blindzone_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Blindzone_mm.TabIndex = 25;
            this.lbl_Blindzone_mm.Text = "mm";
            this.lbl_Blindzone_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Erfassungsbereich
            // 
            this.txt_Erfassungsbereich.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Erfassungsbereich.Location = new System.Drawing.Point(420, 41);
            this.txt_Erfassungsbereich.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Erfassungsbereich.Name = "txt_Erfassungsbereich";
            this.txt_Erfassungsbereich.Size = new System.Drawing.Size(61, 20);
            this.txt_Erfassungsbereich.TabIndex = 24;
            this.txt_Erfassungsbereich.Leave += new System.EventHandler(this.txt_Erfassungsbereich_Leave);
            this.txt_Erfassungsbereich.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Erfassungsbereich_mm
            // 
            this.lbl_Erfassungsbereich_mm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Erfassungsbereich_mm.AutoSize = true;
            this.lbl_Erfassungsbereich_mm.Location = new System.Drawing.Point(483, 45);
            this.lbl_Erfassungsbereich_mm.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Erfassungsbereich_mm.Name = "lbl_Erfassungsbereich_mm";
            this.lbl_Erfassungsbereich_mm.Size = new System.Drawing.Size(23, 13);
            this.lbl_Erfassungsbereich_mm.TabIndex = 22;
            this.lbl_Erfassungsbereich_mm.Text = "mm";
            this.lbl_Erfassungsbereich_mm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Blindzone
            // 
            this.txt_Blindzone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txt_Blindzone.Location = new System.Drawing.Point(138, 41);
            this.txt_Blindzone.Margin = new System.Windows.Forms.Padding(1);
            this.txt_Blindzone.Name = "txt_Blindzone";
            this.txt_Blindzone.Size = new System.Drawing.Size(78, 20);
            this.txt_Blindzone.TabIndex = 20;
            this.txt_Blindzone.Leave += new System.EventHandler(this.txt_Blindzone_Leave);
            this.txt_Blindzone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Blindzone
            // 
            this.lbl_Blindzone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Blindzone.AutoSize = true;
            this.lbl_Blindzone.Location = new System.Drawing.Point(75, 45);
            this.lbl_Blindzone.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_Blindzone.Name = "lbl_Blindzone";
            this.lbl_Blindzone.Size = new System.Drawing.Size(59, 13);
            this.lbl_Blindzone.TabIndex = 19;
            this.lbl_Blindzone.Text = "_Blindzone";
            this.lbl_Blindzone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Blindbereich1
            // 
            this.lbl_Blindbereich1.AutoSize = true;
            this.tlp_BBParameter.SetColumnSpan(this.lbl_Blindbereich1, 3);
            this.lbl_Blindbereich1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Blindbereich1.Location = new System.Drawing.Point(41, 87);
            this.lbl_Blindbereich1.Name = "lbl_Blindbereich1";
            this.lbl_Blindbereich1.Size = new System.Drawing.Size(115, 13);
            this.lbl_Blindbereich1.TabIndex = 0;
            this.lbl_Blindbereich1.Text = "_Ausblendbereich1";
            // 
            // lbl_Blindbereich2
            // 
            this.lbl_Blindbereich2.AutoSize = true;
            this.tlp_BBParameter.SetColumnSpan(this.lbl_Blindbereich2, 3);
            this.lbl_Blindbereich2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Blindbereich2.Location = new System.Drawing.Point(297, 87);
            this.lbl_Blindbereich2.Name = "lbl_Blindbereich2";
            this.lbl_Blindbereich2.Size = new System.Drawing.Size(119, 13);
            this.lbl_Blindbereich2.TabIndex = 9;
            this.lbl_Blindbereich2.Text = "_Ausblendbereich 2";
            // 
            // btn_BB1Loeschen
            // 
            this.tlp_BBParameter.SetColumnSpan(this.btn_BB1Loeschen, 2);
            this.btn_BB1Loeschen.Location = new System.Drawing.Point(41, 170);
            this.btn_BB1Loeschen.Name = "btn_BB1Loeschen";
            this.btn_BB1Loeschen.Size = new System.Drawing.Size(177, 23);
            this.btn_BB1Loeschen.TabIndex = 6;
            this.btn_BB1Loeschen.Text = "_Ausblendbereich 1 abschalten";
            this.btn_BB1Loeschen.UseVisualStyleBackColor = true;
            this.btn_BB1Loeschen.Click += new System.EventHandler(this.btn_BB1Loeschen_Click);
            // 
            // btn_BB2Loeschen
            // 
            this.tlp_BBParameter.SetColumnSpan(this.btn_BB2Loeschen, 2);
            this.btn_BB2Loeschen.Location = new System.Drawing.Point(297, 170);
            this.btn_BB2Loeschen.Name = "btn_BB2Loeschen";
            this.btn_BB2Loeschen.Size = new System.Drawing.Size(182, 23);
            this.btn_BB2Loeschen.TabIndex = 16;
            this.btn_BB2Loeschen.Text = "_Ausblendbereich 2 abschalten";
            this.btn_BB2Loeschen.UseVisualStyleBackColor = true;
            this.btn_BB2Loeschen.Click += new System.EventHandler(this.btn_BB2Loeschen_Click);
            // 
            // btn_InBlindzone
            // 
            this.tlp_BBParameter.SetColumnSpan(this.btn_InBlindzone, 2);
            this.btn_InBlindzone.Location = new System.Drawing.Point(41, 201);
            this.btn_InBlindzone.Name = "btn_InBlindzone";
            this.btn_InBlindzone.Size = new System.Drawing.Size(177, 23);
            this.btn_InBlindzone.TabIndex = 5;
            this.btn_InBlindzone.Text = "_In Blindzone setzen";
            this.btn_InBlindzone.UseVisualStyleBackColor = true;
            this.btn_InBlindzone.Click += new System.EventHandler(this.btn_InBlindzone_Click);
            // 
            // ParamCtrl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_BBParameter);
            this.Name = "ParamCtrl2";
            this.Size = new System.Drawing.Size(557, 274);
            this.tlp_BBParameter.ResumeLayout(false);
            this.tlp_BBParameter.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txt_Blindbereich1Ende;
        private System.Windows.Forms.TextBox txt_Blindbereich1Anfang;
        private System.Windows.Forms.Label lbl_Blindbereich1Ende;
        private System.Windows.Forms.Label lbl_Blindbereich1Anfang;
        private System.Windows.Forms.TextBox txt_Blindbereich2Ende;
        private System.Windows.Forms.TextBox txt_Blindbereich2Anfang;
        private System.Windows.Forms.Label lbl_Blindbereich2Ende;
        private System.Windows.Forms.Label lbl_Blindbereich2Anfang;
        private System.Windows.Forms.Label lbl_Blindbereich1Ende_mm;
        private System.Windows.Forms.Label lbl_Blindbereich1Anfang_mm;
        private System.Windows.Forms.Label lbl_Blindbereich2Ende_mm;
        private System.Windows.Forms.Label lbl_Blindbereich2Anfang_mm;
        private System.Windows.Forms.TableLayoutPanel tlp_BBParameter;
        private System.Windows.Forms.Label lbl_Blindbereich1;
        private System.Windows.Forms.Label lbl_Blindbereich2;
        private System.Windows.Forms.Button btn_InBlindzone;
        private System.Windows.Forms.Label lbl_Blindzone;
        private System.Windows.Forms.TextBox txt_Blindzone;
        private System.Windows.Forms.Label lbl_Erfassungsbereich_mm;
        private System.Windows.Forms.TextBox txt_Erfassungsbereich;
        private System.Windows.Forms.Label lbl_Blindzone_mm;
        private System.Windows.Forms.Label lbl_Erfassungsbereich;
        private System.Windows.Forms.Button btn_BB1Loeschen;
        private System.Windows.Forms.Button btn_BB2Loeschen;
    }
}
