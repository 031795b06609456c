 namespace GalveRix
 {
    public partial class PXProg_Frm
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

        private System.Windows.Forms.StatusStrip status_MainForm;
        private System.Windows.Forms.SplitContainer spc_MainLower;
        private System.Windows.Forms.SplitContainer spc_MainUpper;
        private System.Windows.Forms.RichTextBox rtb_Output;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.RichTextBox rtb_describtion;
        private System.Windows.Forms.SplitContainer spc_LeftView;
        private System.Windows.Forms.TabControl tec_DescNotice;
        private System.Windows.Forms.TabPage tab_Description;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsb_BtnNeu;
        private System.Windows.Forms.ToolStripButton tsb_Oeffnen;
        private System.Windows.Forms.ToolStripButton tsb_Speichern;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripLabel tsb_lbl_USBConnected;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_Neu;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_Oeffnen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_Speichern;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_SpeichernUnter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_Drucken;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_Beenden;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_Hilfe_Info;
        private System.Windows.Forms.ToolStripMenuItem menu_Extras_Linienschreiber;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsb_ConnectInfrarot;
        private System.Windows.Forms.ToolStripProgressBar tsb_ProgressInfrarotSession;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.TextBox tb_Sensorname;
        private System.Windows.Forms.TextBox txt_SensornameLabel;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem menu_Datei_SensorOeffnen;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton tsb_Abstand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private MyToolStripCheckBox tsb_cbo_SofortSchreiben;
        private System.Windows.Forms.ToolStripButton tsb_Upload;
        private System.Windows.Forms.ToolStripButton tsb_Download;
        private System.Windows.Forms.ToolStripMenuItem menu_Extras_MesswertTelegramme;
        private System.Windows.Forms.ToolStripMenuItem menu_Extras_MesswertTelegramme_Messwert;
        private System.Windows.Forms.ToolStripMenuItem menu_Extras_MesswertTelegramme_Echo5;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor_SensorId;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor_Werkseinstellung;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor_Fehlerspeicher;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor_StatusMessung;
        private System.Windows.Forms.ToolStripMenuItem menu_Sensor_FehlerspeicherZurueck;
        private System.Windows.Forms.ToolStripLabel tsb_lbl_SensorConnected;
        private System.Windows.Forms.ToolStripMenuItem menu_Extras_Simulation;
        private System.Windows.Forms.ToolStripMenuItem menu_Hilfe_Hilfe;
    }
 }
