using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using GalveRix;
using About;
using Recorder;

using System.Resources;

namespace PXProg_LinienschreiberLib
{
      public partial class UC_Linienschreiber : System.Windows.Forms.UserControl
      {
            private System.ComponentModel.IContainer components;
            private Recorder.LineRecorder lineRecorder;
		private System.Windows.Forms.Button btn_Start;
            private System.Windows.Forms.Button btn_Stop;
            private System.Windows.Forms.Label label_ConnectionState;
            private System.Windows.Forms.Button btn_Connect;
		private System.Windows.Forms.Label lbl_Message;
            private MenuStrip menuStrip;
            private ToolStripMenuItem menu_File;
            private ToolStripMenuItem menu_Extras;
            private ToolStripMenuItem menu_Edit_Speed;
            private ToolStripMenuItem menu_Edit_Speed_VeryFast;
            private ToolStripMenuItem menu_Edit_Speed_Fast;
            private ToolStripMenuItem menu_Edit_Speed_Mid;
            private ToolStripMenuItem menu_Edit_Speed_Slow;
            private ToolStripMenuItem menu_Edit_Speed_VerySlow;
            private ToolStripContainer toolStripContainer1;
            private ToolStrip toolStrip1;
            private ToolStripButton tsBtn_AutomaticScale;
            private ToolStripComboBox tsCBox_ManualScale;
            private ToolStripLabel tsLbl_CM;
            private ToolStripMenuItem menu_File_Close;
            private ToolStripMenuItem menu_View;
            private ToolStripMenuItem menu_View_Fullscreen;
            private ToolStripMenuItem menu_View_Normal;
            private Label lbl_RangeText;
            private ToolStripMenuItem menu_Help;
            private ToolStripMenuItem menu_Extras_Logging;
            private ToolStripMenuItem menu_Extras_MesswertTelegramme;
            private ToolStripMenuItem menu_Extras_Messwert_Messwert;
            private ToolStripMenuItem menu_Extras_Messwert_Echo5;
            private ToolStripSeparator toolStripSeparator1;
            private ToolStripLabel tslbl_LoggingState;
            private ToolStripMenuItem menu_Help_Hilfe;
            private BackgroundWorker backgroundWorker1;

            /// <summary> 
            /// Verwendete Ressourcen bereinigen.
            /// </summary>
            /// <param name="disposing">True, wenn verwaltete 
            /// Ressourcen gelöscht werden sollen; andernfalls False.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

		#region Vom Komponenten-Designer generierter Code

            /// <summary> 
            /// Erforderliche Methode für die Designerunterstützung. 
            /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
            /// </summary>
            private void InitializeComponent()
            {
                ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Linienschreiber));
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.label_ConnectionState = new System.Windows.Forms.Label();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_File_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Extras = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed_VeryFast = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed_Fast = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed_Mid = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed_Slow = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit_Speed_VerySlow = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Extras_Logging = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Extras_MesswertTelegramme = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Extras_Messwert_Messwert = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Extras_Messwert_Echo5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_View = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_View_Fullscreen = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_View_Normal = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help_Hilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.lbl_RangeText = new System.Windows.Forms.Label();
            this.lineRecorder = new Recorder.LineRecorder();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_AutomaticScale = new System.Windows.Forms.ToolStripButton();
            this.tsCBox_ManualScale = new System.Windows.Forms.ToolStripComboBox();
            this.tsLbl_CM = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslbl_LoggingState = new System.Windows.Forms.ToolStripLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Start
            // 
            this.btn_Start.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_Start.Location = new System.Drawing.Point(496, 376);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(75, 23);
            this.btn_Start.TabIndex = 1;
            this.btn_Start.Text = "_Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_Stop.Location = new System.Drawing.Point(583, 376);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(75, 23);
            this.btn_Stop.TabIndex = 2;
            this.btn_Stop.Text = "_Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // label_ConnectionState
            // 
            this.label_ConnectionState.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label_ConnectionState.AutoSize = true;
            this.label_ConnectionState.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, ((FontStyle)((FontStyle.Bold))), GraphicsUnit.Point, ((byte)(0)));
            this.label_ConnectionState.ForeColor = System.Drawing.Color.Tomato;
            this.label_ConnectionState.Location = new System.Drawing.Point(93, 377);
            this.label_ConnectionState.Name = "label_ConnectionState";
            this.label_ConnectionState.Size = new System.Drawing.Size(33, 19);
            this.label_ConnectionState.TabIndex = 3;
            this.label_ConnectionState.Text = "---";
            // 
            // btn_Connect
            // 
            this.btn_Connect.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btn_Connect.Location = new System.Drawing.Point(12, 376);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(75, 23);
            this.btn_Connect.TabIndex = 4;
            this.btn_Connect.Text = "_Verbinden";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // lbl_Message
            // 
            this.lbl_Message.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lbl_Message.AutoSize = true;
            this.lbl_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((FontStyle)((FontStyle.Bold))), GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Message.Location = new System.Drawing.Point(279, 383);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.RightToLeft = RightToLeft.No;
            this.lbl_Message.Size = new System.Drawing.Size(11, 13);
            this.lbl_Message.TabIndex = 5;
            this.lbl_Message.Text = " ";
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = DockStyle.None;
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.menu_File,
            this.menu_Extras,
            this.menu_View,
            this.menu_Help});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(670, 24);
            this.menuStrip.TabIndex = 7;
            this.menuStrip.Text = "menu";
            // 
            // menu_File
            // 
            this.menu_File.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_File_Close});
            this.menu_File.Name = "menu_File";
            this.menu_File.Size = new System.Drawing.Size(50, 20);
            this.menu_File.Text = "_Datei";
            // 
            // menu_File_Close
            // 
            this.menu_File_Close.Name = "menu_File_Close";
            this.menu_File_Close.Size = new System.Drawing.Size(133, 22);
            this.menu_File_Close.Text = "_Beenden";
            this.menu_File_Close.Click += new System.EventHandler(this.menu_File_Close_Click);
            // 
            // menu_Extras
            // 
            this.menu_Extras.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_Edit_Speed,
            this.menu_Extras_Logging,
            this.menu_Extras_MesswertTelegramme});
            this.menu_Extras.Name = "menu_Extras";
            this.menu_Extras.Size = new System.Drawing.Size(56, 20);
            this.menu_Extras.Text = "_Extras";
            // 
            // menu_Edit_Speed
            // 
            this.menu_Edit_Speed.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_Edit_Speed_VeryFast,
            this.menu_Edit_Speed_Fast,
            this.menu_Edit_Speed_Mid,
            this.menu_Edit_Speed_Slow,
            this.menu_Edit_Speed_VerySlow});
            this.menu_Edit_Speed.Name = "menu_Edit_Speed";
            this.menu_Edit_Speed.Size = new System.Drawing.Size(199, 22);
            this.menu_Edit_Speed.Text = "_Geschwindigkeit";
            // 
            // menu_Edit_Speed_VeryFast
            // 
            this.menu_Edit_Speed_VeryFast.CheckOnClick = true;
            this.menu_Edit_Speed_VeryFast.Name = "menu_Edit_Speed_VeryFast";
            this.menu_Edit_Speed_VeryFast.Size = new System.Drawing.Size(158, 22);
            this.menu_Edit_Speed_VeryFast.Text = "_Sehr Schnell";
            this.menu_Edit_Speed_VeryFast.Click += new System.EventHandler(this.menuitem_Click);
            // 
            // menu_Edit_Speed_Fast
            // 
            this.menu_Edit_Speed_Fast.CheckOnClick = true;
            this.menu_Edit_Speed_Fast.Name = "menu_Edit_Speed_Fast";
            this.menu_Edit_Speed_Fast.Size = new System.Drawing.Size(158, 22);
            this.menu_Edit_Speed_Fast.Text = "_Schnell";
            this.menu_Edit_Speed_Fast.Click += new System.EventHandler(this.menuitem_Click);
            // 
            // menu_Edit_Speed_Mid
            // 
            this.menu_Edit_Speed_Mid.Checked = true;
            this.menu_Edit_Speed_Mid.CheckOnClick = true;
            this.menu_Edit_Speed_Mid.CheckState = CheckState.Checked;
            this.menu_Edit_Speed_Mid.Name = "menu_Edit_Speed_Mid";
            this.menu_Edit_Speed_Mid.Size = new System.Drawing.Size(158, 22);
            this.menu_Edit_Speed_Mid.Text = "_Mittel";
            this.menu_Edit_Speed_Mid.Click += new System.EventHandler(this.menuitem_Click);
            // 
            // menu_Edit_Speed_Slow
            // 
            this.menu_Edit_Speed_Slow.CheckOnClick = true;
            this.menu_Edit_Speed_Slow.Name = "menu_Edit_Speed_Slow";
            this.menu_Edit_Speed_Slow.Size = new System.Drawing.Size(158, 22);
            this.menu_Edit_Speed_Slow.Text = "_Langsam";
            this.menu_Edit_Speed_Slow.Click += new System.EventHandler(this.menuitem_Click);
            // 
            // menu_Edit_Speed_VerySlow
            // 
            this.menu_Edit_Speed_VerySlow.CheckOnClick = true;
            this.menu_Edit_Speed_VerySlow.Name = "menu_Edit_Speed_VerySlow";
            this.menu_Edit_Speed_VerySlow.Size = new System.Drawing.Size(158, 22);
            this.menu_Edit_Speed_VerySlow.Text = "_Sehr Langsam";
            this.menu_Edit_Speed_VerySlow.Click += new System.EventHandler(this.menuitem_Click);
            // 
            // menu_Extras_Logging
            // 
            this.menu_Extras_Logging.CheckOnClick = true;
            this.menu_Extras_Logging.Name = "menu_Extras_Logging";
            this.menu_Extras_Logging.Size = new System.Drawing.Size(199, 22);
            this.menu_Extras_Logging.Text = "_Logging ein";
            this.menu_Extras_Logging.Click += new System.EventHandler(this.menu_Extras_Logging_Click);
            // 
            // menu_Extras_MesswertTelegramme
            // 
            this.menu_Extras_MesswertTelegramme.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_Extras_Messwert_Messwert,
            this.menu_Extras_Messwert_Echo5});
            this.menu_Extras_MesswertTelegramme.Name = "menu_Extras_MesswertTelegramme";
            this.menu_Extras_MesswertTelegramme.Size = new System.Drawing.Size(199, 22);
            this.menu_Extras_MesswertTelegramme.Text = "_Messwert-Telegramme";
            // 
            // menu_Extras_Messwert_Messwert
            // 
            this.menu_Extras_Messwert_Messwert.Checked = true;
            this.menu_Extras_Messwert_Messwert.CheckOnClick = true;
            this.menu_Extras_Messwert_Messwert.CheckState = CheckState.Checked;
            this.menu_Extras_Messwert_Messwert.Name = "menu_Extras_Messwert_Messwert";
            this.menu_Extras_Messwert_Messwert.Size = new System.Drawing.Size(152, 22);
            this.menu_Extras_Messwert_Messwert.Text = "_Messwert";
            this.menu_Extras_Messwert_Messwert.Click += new System.EventHandler(this.menu_Messwert_TelegramClicked);
            // 
            // menu_Extras_Messwert_Echo5
            // 
            this.menu_Extras_Messwert_Echo5.CheckOnClick = true;
            this.menu_Extras_Messwert_Echo5.Name = "menu_Extras_Messwert_Echo5";
            this.menu_Extras_Messwert_Echo5.Size = new System.Drawing.Size(152, 22);
            this.menu_Extras_Messwert_Echo5.Text = "_Echo 5";
            this.menu_Extras_Messwert_Echo5.Click += new System.EventHandler(this.menu_Messwert_TelegramClicked);
            // 
            // menu_View
            // 
            this.menu_View.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_View_Fullscreen,
            this.menu_View_Normal});
            this.menu_View.Name = "menu_View";
            this.menu_View.Size = new System.Drawing.Size(60, 20);
            this.menu_View.Text = "_Ansicht";
            // 
            // menu_View_Fullscreen
            // 
            this.menu_View_Fullscreen.Name = "menu_View_Fullscreen";
            this.menu_View_Fullscreen.Size = new System.Drawing.Size(152, 22);
            this.menu_View_Fullscreen.Text = "_Vollbild";
            this.menu_View_Fullscreen.Click += new System.EventHandler(this.menu_View_Fullscreen_Click);
            // 
            // menu_View_Normal
            // 
            this.menu_View_Normal.Enabled = false;
            this.menu_View_Normal.Name = "menu_View_Normal";
            this.menu_View_Normal.Size = new System.Drawing.Size(152, 22);
            this.menu_View_Normal.Text = "_Normal";
            this.menu_View_Normal.Click += new System.EventHandler(this.menu_View_Normal_Click);
            // 
            // menu_Help
            // 
            this.menu_Help.DropDownItems.AddRange(new ToolStripItem[] {
            this.menu_Help_Hilfe});
            this.menu_Help.Name = "menu_Help";
            this.menu_Help.Size = new System.Drawing.Size(46, 20);
            this.menu_Help.Text = "_Hilfe";
            // 
            // menu_Help_Hilfe
            // 
            this.menu_Help_Hilfe.Name = "menu_Help_Hilfe";
            this.menu_Help_Hilfe.Size = new System.Drawing.Size(112, 22);
            this.menu_Help_Hilfe.Text = "_Hilfe";
            this.menu_Help_Hilfe.Click += new System.EventHandler(this.menu_Help_Hilfe_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lbl_RangeText);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lbl_Message);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btn_Connect);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label_ConnectionState);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btn_Stop);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btn_Start);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lineRecorder);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(670, 411);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(670, 460);
            this.toolStripContainer1.TabIndex = 8;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // lbl_RangeText
            // 
            this.lbl_RangeText.AutoSize = true;
            this.lbl_RangeText.Location = new System.Drawing.Point(12, 11);
            this.lbl_RangeText.Name = "lbl_RangeText";
            this.lbl_RangeText.Size = new System.Drawing.Size(16, 13);
            this.lbl_RangeText.TabIndex = 6;
            this.lbl_RangeText.Text = "---";
            // 
            // lineRecorder
            // 
            this.lineRecorder.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right))));
            this.lineRecorder.BorderStyle = BorderStyle.FixedSingle;
            this.lineRecorder.Location = new System.Drawing.Point(12, 27);
            this.lineRecorder.Name = "lineRecorder";
            this.lineRecorder.PixPerSec = 75;
            this.lineRecorder.Size = new System.Drawing.Size(646, 343);
            this.lineRecorder.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsBtn_AutomaticScale,
            this.tsCBox_ManualScale,
            this.tsLbl_CM,
            this.toolStripSeparator1,
            this.tslbl_LoggingState});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(330, 25);
            this.toolStrip1.TabIndex = 8;
            // 
            // tsBtn_AutomaticScale
            // 
            this.tsBtn_AutomaticScale.Checked = true;
            this.tsBtn_AutomaticScale.CheckOnClick = true;
            this.tsBtn_AutomaticScale.CheckState = CheckState.Checked;
            this.tsBtn_AutomaticScale.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsBtn_AutomaticScale.Image = ((Image)(resources.GetObject("tsBtn_AutomaticScale.Image")));
            this.tsBtn_AutomaticScale.ImageTransparentColor = Color.Magenta;
            this.tsBtn_AutomaticScale.Name = "tsBtn_AutomaticScale";
            this.tsBtn_AutomaticScale.Size = new System.Drawing.Size(76, 22);
            this.tsBtn_AutomaticScale.Text = "_Automatisch";
            this.tsBtn_AutomaticScale.ToolTipText = "_Automatische Skalierung";
            this.tsBtn_AutomaticScale.Click += new System.EventHandler(this.tsBtn_AutomaticScale_Click);
            // 
            // tsCBox_ManualScale
            // 
            this.tsCBox_ManualScale.Enabled = false;
            this.tsCBox_ManualScale.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "99"});
            this.tsCBox_ManualScale.Name = "tsCBox_ManualScale";
            this.tsCBox_ManualScale.Size = new System.Drawing.Size(75, 25);
            this.tsCBox_ManualScale.Text = "10";
            this.tsCBox_ManualScale.ToolTipText = "_Manuelle Skalierung, 1500 max";
            this.tsCBox_ManualScale.TextChanged += new System.EventHandler(this.tsCBox_ManualScale_TextChanged);
            // 
            // tsLbl_CM
            // 
            this.tsLbl_CM.Enabled = false;
            this.tsLbl_CM.Name = "tsLbl_CM";
            this.tsLbl_CM.Size = new System.Drawing.Size(20, 22);
            this.tsLbl_CM.Text = "cm";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslbl_LoggingState
            // 
            this.tslbl_LoggingState.Font = new System.Drawing.Font("Tahoma", 8.25F, ((FontStyle)((FontStyle.Bold))), GraphicsUnit.Point, ((byte)(0)));
            this.tslbl_LoggingState.Name = "tslbl_LoggingState";
            this.tslbl_LoggingState.Size = new System.Drawing.Size(141, 22);
            this.tslbl_LoggingState.Text = "_Logging ausgeschaltet";
            // 
            // UC_Linienschreiber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.MinimumSize = new System.Drawing.Size(670, 460);
            this.Name = "UC_Linienschreiber";
            this.Size = new System.Drawing.Size(670, 460);
            this.Resize += new System.EventHandler(this.PXProg_LineRecorder_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

            #endregion
		}
	}
}
