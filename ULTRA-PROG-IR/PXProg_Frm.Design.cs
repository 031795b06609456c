using System;
using System.Windows.Forms;
using System.Drawing;

namespace GalveRix
{
    public partial class PXProg_Frm : System.Windows.Forms.Form
    {
        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PXProg_Frm));
            /*1)*/this.status_MainForm = new System.Windows.Forms.StatusStrip();
            /*2)*/this.spc_MainLower = new System.Windows.Forms.SplitContainer();
            /*3)*/this.spc_MainUpper = new System.Windows.Forms.SplitContainer();
            /*4)*/this.spc_LeftView = new System.Windows.Forms.SplitContainer();
            /*UL)*/this.tb_Sensorname = new TextBox();
            /*UL)*/this.txt_SensornameLabel = new System.Windows.Forms.TextBox();
            /*4.1)*/this.tec_DescNotice = new TabControl();
            /*4.1.1)*/this.tab_Description = new TabPage();
            /*4.1.1.1)*/this.rtb_describtion = new RichTextBox();
            /*6)*/this.rtb_Output = new RichTextBox();
            /*8)*/this.imageList = new ImageList(this.components);
            /*9)*/this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            /*10)*/this.menu = new System.Windows.Forms.MenuStrip();
            /*File-Menu*/this.dateiToolStripMenuItem = new ToolStripMenuItem();
            ///*File-Unter-Menus*/
            /*LN*/this.menu_Datei_Neu = new ToolStripMenuItem();
            /*Öffnen*/this.menu_Datei_Oeffnen = new ToolStripMenuItem();
            /*SENOPN*/this.menu_Datei_SensorOeffnen = new ToolStripMenuItem();
            /*TS2*/this.toolStripSeparator2 = new ToolStripSeparator();
            /*SA*/this.menu_Datei_Speichern = new ToolStripMenuItem();
            /*SU*/this.menu_Datei_SpeichernUnter = new ToolStripMenuItem();
            /*TS3*/this.toolStripSeparator3 = new ToolStripSeparator();
            /*DRUCK*/this.menu_Datei_Drucken = new ToolStripMenuItem();
            /*TS4*/this.toolStripSeparator4 = new ToolStripSeparator();
            /*EXIT*/this.menu_Datei_Beenden = new ToolStripMenuItem();

            /*SENSOR-Menu*/this.menu_Sensor = new ToolStripMenuItem();
            ///*SENSOR-Unter-Menus*/

            /*INFO-SENSOR*/this.menu_Sensor_SensorId = new ToolStripMenuItem();
            /*INFO-STATUS*/this.menu_Sensor_StatusMessung = new ToolStripMenuItem();
            /*INFO-FEHLER*/this.menu_Sensor_Fehlerspeicher = new ToolStripMenuItem();
            /*CLR-FEHLER*/this.menu_Sensor_FehlerspeicherZurueck = new ToolStripMenuItem();
            /*CLR-WF*/this.menu_Sensor_Werkseinstellung = new ToolStripMenuItem();

            /*EXTRAS-Menu*/this.extrasToolStripMenuItem = new ToolStripMenuItem();
            /*EMULATOR*/this.menu_Extras_Linienschreiber = new ToolStripMenuItem();
            /*TELE-CHOOSE*/this.menu_Extras_MesswertTelegramme = new ToolStripMenuItem();
            /*MESSWERT*/this.menu_Extras_MesswertTelegramme_Messwert = new ToolStripMenuItem();
            /*ECHO*/this.menu_Extras_MesswertTelegramme_Echo5 = new ToolStripMenuItem();
            /*SIMULATION*/this.menu_Extras_Simulation = new ToolStripMenuItem();

            /*HILFE-Menu*/
            this.hilfeToolStripMenuItem = new ToolStripMenuItem();
            ///*HILFE-Unter-Menus*/
            /*HELP*/
            this.menu_Hilfe_Hilfe = new ToolStripMenuItem();
            /*INFO*/
            this.menu_Hilfe_Info = new ToolStripMenuItem();

            /*11)*/this.toolStrip = new System.Windows.Forms.ToolStrip();
            /*TSB-DEFINITIONEN*/
            /*TSB-1*/this.tsb_BtnNeu = new ToolStripButton();
            /*TSB-2*/this.tsb_Oeffnen = new ToolStripButton();
            /*TSB-3*/this.tsb_Speichern = new ToolStripButton();
            /*TSB-S1*/this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            /*TSB-lblS1*/this.toolStripLabel1 = new ToolStripLabel();
            /*TSB-4*/this.tsb_lbl_USBConnected = new ToolStripLabel();
            /*TSB-S8*/this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            /*TSB-5*/this.tsb_ConnectInfrarot = new ToolStripButton();
            /*TSB-6*/this.tsb_lbl_SensorConnected = new ToolStripLabel();
            /*TSB-7*/this.tsb_ProgressInfrarotSession = new System.Windows.Forms.ToolStripProgressBar();
            /*TSB-9*/this.tsb_Abstand = new ToolStripButton();
            /*TSB-S9*/this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            /*TSB-10*/this.tsb_Upload = new ToolStripButton();
            /*TSB-11*/this.tsb_Download = new ToolStripButton();
            /*TSB-S5*/this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            /*TSB-Instant*/this.tsb_cbo_SofortSchreiben = new MyToolStripCheckBox();

            /*SONSTIGE KOMPONENTEN*/
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            spc_MainLower.Panel1.SuspendLayout();
            spc_MainLower.Panel2.SuspendLayout();
            spc_MainLower.SuspendLayout();
            spc_MainUpper.Panel1.SuspendLayout();
            spc_MainUpper.SuspendLayout();
            spc_LeftView.Panel1.SuspendLayout();
            spc_LeftView.Panel2.SuspendLayout();
            spc_LeftView.SuspendLayout();
            tec_DescNotice.SuspendLayout();
            tab_Description.SuspendLayout();
            toolStripContainer.ContentPanel.SuspendLayout();
            toolStripContainer.TopToolStripPanel.SuspendLayout();
            toolStripContainer.SuspendLayout();
            menu.SuspendLayout();
            toolStrip.SuspendLayout();
            this.SuspendLayout();

            //StatusForm
            this.status_MainForm.Location = new System.Drawing.Point(0, 714);
            this.status_MainForm.Name = "status_MainForm";
            this.status_MainForm.Size = new System.Drawing.Size(1055, 22);
            this.status_MainForm.TabIndex = 1;
            this.status_MainForm.Text = "statusStrip1";

            //spc_MainLower
            this.spc_MainLower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spc_MainLower.Location = new System.Drawing.Point(0, 0);
            this.spc_MainLower.Name = "spc_MainLower";
            this.spc_MainLower.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //spc_MainLower-P1:
            this.spc_MainLower.Panel1.Controls.Add(this.spc_MainUpper);
            //spc_MainLower-P2:
            this.spc_MainLower.Panel2.Controls.Add(this.rtb_Output);
            this.spc_MainLower.Size = new System.Drawing.Size(1055, 665);
            this.spc_MainLower.SplitterDistance = 565;
            this.spc_MainLower.TabIndex = 2;

            //spc_MainUpper:
            this.spc_MainUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spc_MainUpper.Location = new System.Drawing.Point(0, 0);
            this.spc_MainUpper.Name = "spc_MainUpper";
            //spc_MainUpper-P1:
            this.spc_MainUpper.Panel1.Controls.Add(this.spc_LeftView);
            //spc_MainUpper-P2:
            this.spc_MainUpper.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.spc_MainUpper.Size = new System.Drawing.Size(1055, 565);
            this.spc_MainUpper.SplitterDistance = 287;
            this.spc_MainUpper.TabIndex = 0;

            //spc_LeftView:
            this.spc_LeftView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spc_LeftView.IsSplitterFixed = true;
            this.spc_LeftView.Location = new System.Drawing.Point(0, 0);
            this.spc_LeftView.Name = "spc_LeftView";
            this.spc_LeftView.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //spc_LeftView-P1:
            this.spc_LeftView.Panel1.Controls.Add(this.tb_Sensorname);
            this.spc_LeftView.Panel1.Controls.Add(this.txt_SensornameLabel);
            //spc_LeftView-P2:
            this.spc_LeftView.Panel2.Controls.Add(this.tec_DescNotice);
            this.spc_LeftView.Size = new System.Drawing.Size(287, 565);
            this.spc_LeftView.SplitterDistance = 56;
            this.spc_LeftView.TabIndex = 0;

            //tb_Sensorname
            this.tb_Sensorname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.tb_Sensorname.BackColor = System.Drawing.SystemColors.Info;
            this.tb_Sensorname.Location = new System.Drawing.Point(3, 29);
            this.tb_Sensorname.Name = "tb_Sensorname";
            this.tb_Sensorname.ReadOnly = true;
            this.tb_Sensorname.Size = new System.Drawing.Size(288, 20);
            this.tb_Sensorname.TabIndex = 1;
            this.tb_Sensorname.TextAlign = HorizontalAlignment.Center;

            ////txt_SensorName
            this.txt_SensornameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txt_SensornameLabel.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txt_SensornameLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.txt_SensornameLabel.Location = new System.Drawing.Point(3, 3);
            this.txt_SensornameLabel.Name = "txt_SensornameLabel";
            this.txt_SensornameLabel.ReadOnly = true;
            this.txt_SensornameLabel.Size = new System.Drawing.Size(288, 20);
            this.txt_SensornameLabel.TabIndex = 0;
            this.txt_SensornameLabel.Text = "_Sensor";
            this.txt_SensornameLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            //tec_DescNotice
            this.tec_DescNotice.Controls.Add(this.tab_Description);
            this.tec_DescNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tec_DescNotice.Location = new System.Drawing.Point(0, 0);
            this.tec_DescNotice.Name = "tec_DescNotice";
            this.tec_DescNotice.SelectedIndex = 0;
            this.tec_DescNotice.Size = new System.Drawing.Size(287, 505);
            this.tec_DescNotice.TabIndex = 0;
            //tab_Description
            this.tab_Description.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tab_Description.Controls.Add(this.rtb_describtion);
            this.tab_Description.Location = new System.Drawing.Point(4, 22);
            this.tab_Description.Name = "tab_Description";
            this.tab_Description.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Description.Size = new System.Drawing.Size(279, 479);
            this.tab_Description.TabIndex = 0;
            this.tab_Description.Text = "_Beschreibung";
            ////rtb_describtion
            this.rtb_describtion.BackColor = System.Drawing.SystemColors.Info;
            this.rtb_describtion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtb_describtion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_describtion.Location = new System.Drawing.Point(3, 3);
            this.rtb_describtion.Name = "rtb_describtion";
            this.rtb_describtion.ReadOnly = true;
            this.rtb_describtion.Size = new System.Drawing.Size(273, 473);
            this.rtb_describtion.TabIndex = 0;
            this.rtb_describtion.Text = "";
            this.rtb_describtion.WordWrap = false;

            /////rtb_Output
            this.rtb_Output.BackColor = System.Drawing.SystemColors.Info;
            this.rtb_Output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_Output.Location = new System.Drawing.Point(0, 0);
            this.rtb_Output.Name = "rtb_Output";
            this.rtb_Output.ReadOnly = true;
            this.rtb_Output.Size = new System.Drawing.Size(1055, 96);
            this.rtb_Output.TabIndex = 0;
            this.rtb_Output.Text = "";

            //imageList
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;


            //toolStripContainer
            this.toolStripContainer.ContentPanel.Controls.Add(this.spc_MainLower);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(1055, 665);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(1055, 714);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer1";
            //tS_Container_TopToolStripPanel
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menu);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);

            //menu
            this.menu.Dock = System.Windows.Forms.DockStyle.None;
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.menu_Sensor,
            this.extrasToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1055, 24);
            this.menu.TabIndex = 0;
            this.menu.Text = "menuStrip1";

            //File-Menu-Unter-Knoten bauen:
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Datei_Neu,
            this.menu_Datei_Oeffnen,
            this.menu_Datei_SensorOeffnen,
            this.toolStripSeparator2,
            this.menu_Datei_Speichern,
            this.menu_Datei_SpeichernUnter,
            this.toolStripSeparator3,
            this.menu_Datei_Drucken,
            this.toolStripSeparator4,
            this.menu_Datei_Beenden});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.dateiToolStripMenuItem.Text = "&Datei_";

            //Unterknoten File: NEUES DOKUMENT
            this.menu_Datei_Neu.Image = ((System.Drawing.Image)(resources.GetObject("menu_Datei_Neu.Image")));
            this.menu_Datei_Neu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menu_Datei_Neu.Name = "menu_Datei_Neu";
            this.menu_Datei_Neu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.menu_Datei_Neu.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_Neu.Text = "&Neu";
            this.menu_Datei_Neu.Click += new System.EventHandler(this.tsb_Neu_Click);
            //
            this.menu_Datei_Oeffnen.Image = ((System.Drawing.Image)(resources.GetObject("menu_Datei_Oeffnen.Image")));
            this.menu_Datei_Oeffnen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menu_Datei_Oeffnen.Name = "menu_Datei_Oeffnen";
            this.menu_Datei_Oeffnen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.menu_Datei_Oeffnen.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_Oeffnen.Text = "Ö&ffnen";
            //
            this.menu_Datei_Oeffnen.Click += new System.EventHandler(this.tsb_Oeffnen_Click);
            //
            this.menu_Datei_SensorOeffnen.Name = "menu_Datei_SensorOeffnen";
            this.menu_Datei_SensorOeffnen.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_SensorOeffnen.Text = "Sensor laden";
            this.menu_Datei_SensorOeffnen.Click += new System.EventHandler(this.menu_Datei_SensorOeffnen_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            //
            this.menu_Datei_Speichern.Enabled = false;
            this.menu_Datei_Speichern.Image = ((System.Drawing.Image)(resources.GetObject("menu_Datei_Speichern.Image")));
            this.menu_Datei_Speichern.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menu_Datei_Speichern.Name = "menu_Datei_Speichern";
            this.menu_Datei_Speichern.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menu_Datei_Speichern.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_Speichern.Text = "&Speichern";
            this.menu_Datei_Speichern.Click += new System.EventHandler(this.menu_Datei_Speichern_Click);
            //
            this.menu_Datei_SpeichernUnter.Enabled = false;
            this.menu_Datei_SpeichernUnter.Name = "menu_Datei_SpeichernUnter";
            this.menu_Datei_SpeichernUnter.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_SpeichernUnter.Text = "Speichern &unter";
            //
            this.menu_Datei_SpeichernUnter.Click += new System.EventHandler(this.menu_Datei_SpeichernUnter_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
            //
            this.menu_Datei_Drucken.Enabled = false;
            this.menu_Datei_Drucken.Image = ((System.Drawing.Image)(resources.GetObject("menu_Datei_Drucken.Image")));
            this.menu_Datei_Drucken.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menu_Datei_Drucken.Name = "menu_Datei_Drucken";
            this.menu_Datei_Drucken.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.menu_Datei_Drucken.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_Drucken.Text = "&Drucken";
            //
            this.menu_Datei_Drucken.Click += new System.EventHandler(this.menu_Datei_Drucken_Click);

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(167, 6);
            //
            this.menu_Datei_Beenden.Name = "menu_Datei_Beenden";
            this.menu_Datei_Beenden.Size = new System.Drawing.Size(170, 22);
            this.menu_Datei_Beenden.Text = "&Beenden";
            //
            this.menu_Datei_Beenden.Click += new System.EventHandler(this.menu_Datei_Beenden_Click);
            
            //File-Menu-Unter-Knoten FINISHED

            //Sensor-Menu-Unter-Knoten bauen:
            this.menu_Sensor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Sensor_SensorId,
            this.menu_Sensor_StatusMessung,
            this.menu_Sensor_Fehlerspeicher,
            this.menu_Sensor_FehlerspeicherZurueck,
            this.menu_Sensor_Werkseinstellung});
            this.menu_Sensor.Enabled = false;
            this.menu_Sensor.Name = "menu_Sensor";
            this.menu_Sensor.Size = new System.Drawing.Size(58, 20);
            this.menu_Sensor.Text = "&Sensor_";
            //Unterknoten Sensor: Identify
            this.menu_Sensor_SensorId.Name = "menu_Sensor_SensorId";
            this.menu_Sensor_SensorId.Size = new System.Drawing.Size(226, 22);
            this.menu_Sensor_SensorId.Text = "_SensorID / Firmware lesen";
            this.menu_Sensor_SensorId.Click += new System.EventHandler(this.menu_Sensor_Click);

            //Sensor: Get Status
            this.menu_Sensor_StatusMessung.Name = "menu_Sensor_StatusMessung";
            this.menu_Sensor_StatusMessung.Size = new System.Drawing.Size(226, 22);
            this.menu_Sensor_StatusMessung.Text = "_Status Messung lesen";
            this.menu_Sensor_StatusMessung.Click += new System.EventHandler(this.menu_Sensor_Click);
            
            //Sensor: GET FAULTSTORE
            this.menu_Sensor_Fehlerspeicher.Name = "menu_Sensor_Fehlerspeicher";
            this.menu_Sensor_Fehlerspeicher.Size = new System.Drawing.Size(226, 22);
            this.menu_Sensor_Fehlerspeicher.Text = "_Fehlerspeicher lesen";
            this.menu_Sensor_Fehlerspeicher.Click += new System.EventHandler(this.menu_Sensor_Click);
            
            //Sensor: DEL FAULTSTORE
            this.menu_Sensor_FehlerspeicherZurueck.Name = "menu_Sensor_FehlerspeicherZurueck";
            this.menu_Sensor_FehlerspeicherZurueck.Size = new System.Drawing.Size(226, 22);
            this.menu_Sensor_FehlerspeicherZurueck.Text = "_Fehlerspeicher zurückstellen";
            this.menu_Sensor_FehlerspeicherZurueck.Click += new System.EventHandler(this.menu_Sensor_Click);

            //Sensor: CLEAR SENSORDATA
            this.menu_Sensor_Werkseinstellung.Name = "menu_Sensor_Werkseinstellung";
            this.menu_Sensor_Werkseinstellung.Size = new System.Drawing.Size(226, 22);
            this.menu_Sensor_Werkseinstellung.Text = "_Auf Werkseinstellung zurück";
            this.menu_Sensor_Werkseinstellung.Click += new System.EventHandler(this.menu_Sensor_Click);
            //Sensor-Menu-Unter-Knoten FINISHED

            //Extras-Menu-Unter-Knoten bauen:
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menu_Extras_Linienschreiber,
                this.menu_Extras_MesswertTelegramme,
                this.menu_Extras_Simulation
            });
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.extrasToolStripMenuItem.Text = "E&xtras_";
            //Inner Extra: Emulator
            this.menu_Extras_Linienschreiber.Enabled = false;
            this.menu_Extras_Linienschreiber.Name = "menu_Extras_Linienschreiber";
            this.menu_Extras_Linienschreiber.Size = new System.Drawing.Size(199, 22);
            this.menu_Extras_Linienschreiber.Text = "_Linienschreiber";
            this.menu_Extras_Linienschreiber.Click += new System.EventHandler(this.menu_Extras_Linienschreiber_Click);
            //Inner Extra: Messwert+Echo5-Telegramme
            this.menu_Extras_MesswertTelegramme.DropDownItems.AddRange(new ToolStripItem[] { this.menu_Extras_MesswertTelegramme_Messwert, this.menu_Extras_MesswertTelegramme_Echo5 });
            this.menu_Extras_MesswertTelegramme.Enabled = false;
            this.menu_Extras_MesswertTelegramme.Name = "menu_Extras_MesswertTelegramme";
            this.menu_Extras_MesswertTelegramme.Size = new System.Drawing.Size(199, 22);
            this.menu_Extras_MesswertTelegramme.Text = "_Messwert-Telegramme";
            this.menu_Extras_MesswertTelegramme.Click += new System.EventHandler(this.menu_Extras_MesswertTelegramme_Click);
            //Messwert
            this.menu_Extras_MesswertTelegramme_Messwert.Checked = true;
            this.menu_Extras_MesswertTelegramme_Messwert.CheckOnClick = true;
            this.menu_Extras_MesswertTelegramme_Messwert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_Extras_MesswertTelegramme_Messwert.Name = "menu_Extras_MesswertTelegramme_Messwert";
            this.menu_Extras_MesswertTelegramme_Messwert.Size = new System.Drawing.Size(137, 22);
            this.menu_Extras_MesswertTelegramme_Messwert.Text = "_Messwert";
            this.menu_Extras_MesswertTelegramme_Messwert.Click += new System.EventHandler(this.menu_Extras_MesswertTelegramme_Click);
            //Echo5
            this.menu_Extras_MesswertTelegramme_Echo5.CheckOnClick = true;
            this.menu_Extras_MesswertTelegramme_Echo5.Name = "menu_Extras_MesswertTelegramme_Echo5";
            this.menu_Extras_MesswertTelegramme_Echo5.Size = new System.Drawing.Size(137, 22);
            this.menu_Extras_MesswertTelegramme_Echo5.Text = "_Echo 5";
            this.menu_Extras_MesswertTelegramme_Echo5.Click += new System.EventHandler(this.menu_Extras_MesswertTelegramme_Click);
            //Innerextra: SIMULATION
            this.menu_Extras_Simulation.CheckOnClick = true;
            this.menu_Extras_Simulation.Enabled = false;
            this.menu_Extras_Simulation.Name = "menu_Extras_Simulation";
            this.menu_Extras_Simulation.Size = new System.Drawing.Size(199, 22);
            this.menu_Extras_Simulation.Text = "_Simulation starten";
            this.menu_Extras_Simulation.Click += new System.EventHandler(this.menu_Extras_Simulation_Click);


            //HILFE-Menu-Unter-Knoten bauen:
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Hilfe_Hilfe,
            this.menu_Hilfe_Info});

            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.hilfeToolStripMenuItem.Text = "&Hilfe_";

            ////Unterknoten Hilfe: Hilfe
            this.menu_Hilfe_Hilfe.Name = "menu_Hilfe_Hilfe";
            this.menu_Hilfe_Hilfe.Size = new System.Drawing.Size(112, 22);
            this.menu_Hilfe_Hilfe.Text = "_Hilfe";
            this.menu_Hilfe_Hilfe.Click += new System.EventHandler(this.menu_Hilfe_Hilfe_Click);
            ////Unterknoten Hilfe: Info
            this.menu_Hilfe_Info.Name = "menu_Hilfe_Info";
            this.menu_Hilfe_Info.Size = new System.Drawing.Size(112, 22);
            this.menu_Hilfe_Info.Text = "_Info";
            this.menu_Hilfe_Info.Click += new System.EventHandler(this.menu_Hilfe_Info_Click);
            

            //toolStrip
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            //drinnen alle Buttons
            this.tsb_BtnNeu,          //Neuer Button 1
            this.tsb_Oeffnen,     //Neuer Button
            this.tsb_Speichern,          //Neuer Button 2
            this.toolStripSeparator,
            //Serial
            this.toolStripLabel1,
            this.tsb_lbl_USBConnected,
            this.toolStripSeparator8,

            this.tsb_ConnectInfrarot,
            this.tsb_lbl_SensorConnected,
            this.tsb_ProgressInfrarotSession,
            this.tsb_Abstand,

            this.toolStripSeparator9,

            this.tsb_Upload,
            this.tsb_Download,

            this.toolStripSeparator5,

            this.tsb_cbo_SofortSchreiben
            });
            this.toolStrip.Location = new System.Drawing.Point(3, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(909, 25);
            this.toolStrip.TabIndex = 1;

            //tsb
            /*neuerButton 1*/
            this.tsb_BtnNeu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_BtnNeu.Image = ((System.Drawing.Image)(resources.GetObject("tsb_BtnNeu.Image")));
            this.tsb_BtnNeu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_BtnNeu.Name = "tsb_BtnNeu";
            this.tsb_BtnNeu.Size = new System.Drawing.Size(23, 22);
            this.tsb_BtnNeu.Text = "&Neu";
            this.tsb_BtnNeu.Click += new System.EventHandler(this.tsb_Neu_Click);
            /*neuerButton 2*/
            this.tsb_Oeffnen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_Oeffnen.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Oeffnen.Image")));
            this.tsb_Oeffnen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Oeffnen.Name = "tsb_Oeffnen";
            this.tsb_Oeffnen.Size = new System.Drawing.Size(23, 22);
            this.tsb_Oeffnen.Text = "Ö&ffnen";
            this.tsb_Oeffnen.Click += new System.EventHandler(this.tsb_Oeffnen_Click);
            /*neuerButton 3*/
            this.tsb_Speichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_Speichern.Enabled = false;
            this.tsb_Speichern.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Speichern.Image")));
            this.tsb_Speichern.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Speichern.Name = "tsb_Speichern";
            this.tsb_Speichern.Size = new System.Drawing.Size(23, 22);
            this.tsb_Speichern.Text = "&Speichern";
            this.tsb_Speichern.Click += new System.EventHandler(this.tsb_Speichern_Click);


            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            /////////////////////////////////SERIAL-INTERFACE/////////////////
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(84, 22);
            this.toolStripLabel1.Text = "_USB Interface:";
            this.tsb_lbl_USBConnected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsb_lbl_USBConnected.ForeColor = System.Drawing.Color.Tomato;
            this.tsb_lbl_USBConnected.Name = "tsb_lbl_USBConnected";
            this.tsb_lbl_USBConnected.Size = new System.Drawing.Size(106, 22);
            this.tsb_lbl_USBConnected.Text = "_Nicht Verbunden";

            ////////////////////////INTERFACE SEP///////////////////////////////
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);

            ////////////////////////INFRARED-CTRLS//////////////////////////////
            this.tsb_ConnectInfrarot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_ConnectInfrarot.Enabled = false;
            this.tsb_ConnectInfrarot.Image = ((System.Drawing.Image)(resources.GetObject("tsb_ConnectInfrarot.Image")));
            this.tsb_ConnectInfrarot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_ConnectInfrarot.Name = "tsb_ConnectInfrarot";
            this.tsb_ConnectInfrarot.Size = new System.Drawing.Size(95, 22);
            this.tsb_ConnectInfrarot.Text = "_Verbinde Sensor";
            this.tsb_ConnectInfrarot.Click += new System.EventHandler(this.tsb_ConnectInfrarot_Click);

            this.tsb_lbl_SensorConnected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsb_lbl_SensorConnected.ForeColor = System.Drawing.Color.Tomato;
            this.tsb_lbl_SensorConnected.Name = "tsb_lbl_SensorConnected";
            this.tsb_lbl_SensorConnected.Size = new System.Drawing.Size(106, 22);
            this.tsb_lbl_SensorConnected.Text = "_Nicht Verbunden";


            this.tsb_ProgressInfrarotSession.Name = "tsb_ProgressInfrarotSession";
            this.tsb_ProgressInfrarotSession.Size = new System.Drawing.Size(100, 22);

            this.tsb_Abstand.CheckOnClick = true;
            this.tsb_Abstand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Abstand.Enabled = false;
            this.tsb_Abstand.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Abstand.Image")));
            this.tsb_Abstand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Abstand.Name = "tsb_Abstand";
            this.tsb_Abstand.Size = new System.Drawing.Size(57, 22);
            this.tsb_Abstand.Text = "_Abstand";
            this.tsb_Abstand.Click += new System.EventHandler(this.tsb_Abstand_Click);

            ////////////////////////INFRARED-SEP///////////////////////////////
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);

            //////////do Stuff in SENSOR
            this.tsb_Upload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Upload.Enabled = false;
            this.tsb_Upload.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Upload.Image")));
            this.tsb_Upload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Upload.Name = "tsb_Upload";
            this.tsb_Upload.Size = new System.Drawing.Size(50, 22);
            this.tsb_Upload.Text = "_Upload";
            this.tsb_Upload.Click += new System.EventHandler(this.tsb_Upload_Click);

            this.tsb_Download.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Download.Enabled = false;
            this.tsb_Download.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Download.Image")));
            this.tsb_Download.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Download.Name = "tsb_Download";
            this.tsb_Download.Size = new System.Drawing.Size(64, 22);
            this.tsb_Download.Text = "_Download";
            this.tsb_Download.Click += new System.EventHandler(this.tsb_Download_Click);
            ////////////////////////END INFRARED-CTRLS//////////////////////////////
            ////////////////////////SEP///////////////////////////////
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            //////////////////INSTANT-UPLOAD///////////
            // 
            // tsb_cbo_SofortSchreiben
            // 
            this.tsb_cbo_SofortSchreiben.BackColor = System.Drawing.Color.Transparent;
            this.tsb_cbo_SofortSchreiben.Checked = true;
            // 
            // tsb_cbo_SofortSchreiben.MyCheckBox
            // 
            this.tsb_cbo_SofortSchreiben.MyCheckBox.AccessibleName = "tsb_cbo_SofortSchreiben";
            this.tsb_cbo_SofortSchreiben.MyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.tsb_cbo_SofortSchreiben.MyCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsb_cbo_SofortSchreiben.MyCheckBox.Checked = true;
            this.tsb_cbo_SofortSchreiben.MyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb_cbo_SofortSchreiben.MyCheckBox.Location = new System.Drawing.Point(764, 1);
            this.tsb_cbo_SofortSchreiben.MyCheckBox.Name = "tsb_cbo_SofortSchreiben";
            this.tsb_cbo_SofortSchreiben.MyCheckBox.Size = new System.Drawing.Size(111, 22);
            this.tsb_cbo_SofortSchreiben.MyCheckBox.TabIndex = 1;
            this.tsb_cbo_SofortSchreiben.MyCheckBox.Text = "_Sofort schreiben";
            this.tsb_cbo_SofortSchreiben.MyCheckBox.UseVisualStyleBackColor = false;
            this.tsb_cbo_SofortSchreiben.Name = "tsb_cbo_SofortSchreiben";
            this.tsb_cbo_SofortSchreiben.Size = new System.Drawing.Size(111, 22);
            this.tsb_cbo_SofortSchreiben.Text = "_Sofort schreiben";
            this.tsb_cbo_SofortSchreiben.CheckedChanged += new MyToolStripCheckBox.CheckedChangedDel(this.tsb_cbo_SofortSchreiben_CheckedChanged);
            ///////////////////////////////////////FINISH///////////////////////
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";

            // 
            // PXProg_Frm
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1055, 736);
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(this.status_MainForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "PXProg_Frm";
            this.Text = "ULTRA-PROG-IR";
            this.Load += new System.EventHandler(this.PXProg_Frm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PXProg_Frm_FormClosing);
            spc_MainLower.Panel1.ResumeLayout(false);
            spc_MainLower.Panel2.ResumeLayout(false);
            spc_MainLower.ResumeLayout(false);
            spc_MainUpper.Panel1.ResumeLayout(false);
            spc_MainUpper.ResumeLayout(false);
            spc_LeftView.Panel1.ResumeLayout(false);
            spc_LeftView.Panel1.PerformLayout();
            spc_LeftView.Panel2.ResumeLayout(false);
            spc_LeftView.ResumeLayout(false);
            tec_DescNotice.ResumeLayout(false);
            tab_Description.ResumeLayout(false);
            toolStripContainer.ContentPanel.ResumeLayout(false);
            toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer.TopToolStripPanel.PerformLayout();
            toolStripContainer.ResumeLayout(false);
            toolStripContainer.PerformLayout();
            menu.ResumeLayout(false);
            menu.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
