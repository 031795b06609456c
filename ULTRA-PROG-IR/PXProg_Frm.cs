/*
 * Main window for editing sensor parameter sets and exchanging them with a sensor over an infrared
 * session. The session runs through a PXProg_Lib object whose events drive most of the UI.
 * Parameter sets come from user XML files or from a sensor database, are shown in an embedded
 * SensorViewPanel, and are saved back to files. On startup the form connects the USB interface or
 * polls for it every second. Once connected it can open a session, and the open callback chooses
 * between upload, download or a plain read. Every reply arrives in one callback that dispatches by
 * command group to handler arrays, then either sends the next queued telegram or restarts
 * measured-value collection. Every library callback returns early while linienschreiber is set,
 * and most also while formclosing is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices.ComTypes;

namespace GalveRix
{
    ///
    /// Zusammenfassung für PXProg_Frm.
    ///
    public partial class PXProg_Frm : System.Windows.Forms.Form
    {
        #region Konstruktor, Start und Ende

        /// <summary>
        /// Creates the view panel, timers and send queue in code, fills the reply dispatch arrays,
        /// then creates the library and subscribes to all of its events. No connection is attempted
        /// here; that starts in the Load handler.
        /// </summary>
        public PXProg_Frm()
        {
            Lang.SetLanguages();
            InitializeComponent();

            // The sensor view panel is built in code rather than by the designer. It is docked
            // into Panel2 of the upper split container, and its error messages are routed to the
            // red error output.
            this.sensorViewPanel = new GalveRix.UsrCtrls.SensorView.SensorViewPanel();
            this.sensorViewPanel.Dock = DockStyle.Fill;
            this.sensorViewPanel.ErrorMessage += new GalveRix.UsrCtrls.SensorView.SensorViewPanel.ErrorMessageDel(sensorViewPanel_ErrorMessage);
            this.spc_MainUpper.Panel2.Controls.Add(this.sensorViewPanel);
            this.expertTab = new UsrCtrls.ExpertTab();
            // Holds telegrams waiting to be sent. The reply callback drains it one entry per
            // received reply through QueueSend.
            this.sendQueue = new SendQueue();

            // opensessionTimer gets its 1000 ms interval only when a session is requested. If no
            // open callback disables it first, its tick reports that there is no connection.
            this.opensessionTimer = new System.Windows.Forms.Timer();
            this.opensessionTimer.Tick += new System.EventHandler(this.opensessionTimer_Tick);
            this.connectTimer = new System.Windows.Forms.Timer();
            // Polls the USB interface once per second while it is not connected. It is started by
            // Load and DeviceNotConnected, and stopped by DeviceConnected and by the first IPC
            // error.
            this.connectTimer.Interval = 1000;
            this.connectTimer.Tick += new System.EventHandler(this.connectTimer_Tick);
            this.simulationTimer = new System.Windows.Forms.Timer();
            this.simulationTimer.Tick += new System.EventHandler(this.simulationTimer_Tick);
            this.infoTimer = new System.Windows.Forms.Timer();
            this.infoTimer.Tick += new System.EventHandler(this.infoTimer_Tick);
            this.linienschreiberCloseTim = new System.Windows.Forms.Timer();
            this.linienschreiberCloseTim.Tick += new System.EventHandler(this.linienschreiberCloseTim_Tick);
            Application.AddMessageFilter(new KeyStateFilter());

            // The handler arrays must be filled before the library exists, because the reply
            // callback indexes them directly by command bits.
            InitFuncArrays();

            // The library is created after InitializeComponent has built controls, so
            // SynchronizationContext.Current is the context WinForms installs on the UI thread,
            // and the library is given that context.
            this.pxprog_lib = new PXProg_Lib(SynchronizationContext.Current, "ULTRA-PROG-IR");
            this.pxprog_lib.OnLibErrorOccured += new PXProg_Lib.OnLibErrorOccuredDel(pxprog_lib_OnLibErrorOccured);
            this.pxprog_lib.OnUSBDongleError += new PXProg_Lib.OnUSBDongleErrorDel(pxprog_lib_OnUSBDongleError);
            this.pxprog_lib.OnPXPROG_GwObj_Close += new PXProg_Lib.OnPXPROG_GwObj_CloseDel(pxprog_lib_OnPXPROG_GwObj_Close);
            this.pxprog_lib.OnPXPROG_GwObj_Open += new PXProg_Lib.OnPXPROG_GwObj_OpenDel(pxprog_lib_OnPXPROG_GwObj_Open);
            this.pxprog_lib.DeviceConnected += new PXProg_Lib.DeviceConnectedDel(pxprog_lib_DeviceConnected);
            this.pxprog_lib.DeviceNotConnected += new PXProg_Lib.DeviceNotConnectedDel(pxprog_lib_DeviceNotConnected);
            this.pxprog_lib.OnPXPROG_CollObj_Stop += new PXProg_Lib.OnPXPROG_CollObj_StopDel(pxprog_lib_OnPXPROG_CollObj_Stop);
            this.pxprog_lib.OnPXPROG_GwObj_TXRX += new PXProg_Lib.OnPXPROG_GwObj_TXRXDel(pxprog_lib_OnPXPROG_GwObj_TXRX);
            this.pxprog_lib.OnUSBPXP_SysObj_Vendor += new PXProg_Lib.OnUSBPXP_SysObj_VendorDel(pxprog_lib_OnUSBPXP_SysObj_Vendor);
            this.pxprog_lib.OnUSBPXP_SysObj_Version += new PXProg_Lib.OnUSBPXP_SysObj_VersionDel(pxprog_lib_OnUSBPXP_SysObj_Version);
            this.pxprog_lib.OnUSBPXP_SysObj_Name += new PXProg_Lib.OnUSBPXP_SysObj_NameDel(pxprog_lib_OnUSBPXP_SysObj_Name);
            this.pxprog_lib.OnUSBPXP_SysObj_Device += new PXProg_Lib.OnUSBPXP_SysObj_DeviceDel(pxprog_lib_OnUSBPXP_SysObj_Device);
        }

        private void PXProg_Frm_Load(object sender, EventArgs e)
        {
            // eine beim letzten Mal offen gebliebene Sitzung wird nach dem Verbinden geschlossen
            this.stopOnFormStarting = true;
            // USBConnect runs only if LibStart succeeded. Polling is skipped only when both
            // succeed. Otherwise connectTimer retries USBConnect alone every second, and LibStart
            // is not repeated.
            if (this.pxprog_lib.LibStart() && this.pxprog_lib.USBConnect())
                return;
            this.connectTimer.Enabled = true;
        }

        private void PXProg_Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved changes: Yes saves and cancels closing if the save fails, No closes without
            // saving, and Cancel keeps the form open.
            if (this.saved == false)
            {
                DialogResult ret = MessageBox.Show(Lang.MESSAGE_GEAENDERTE_DATEI_SPEICH, Lang.MESSAGE_FRAGE, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!save())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (ret == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // From here on, most library callbacks return at once, so events raised while the
            // session is shut down no longer touch the form.
            formclosing = true;
            this.connectTimer.Enabled = false;
            this.simulationTimer.Enabled = false;
            // A running collection is stopped before the session is closed. Both happen only when
            // a session is open, and the library is disposed in every case.
            if (this.pxprog_lib.SensorOpened)
            {
                if (this.collector != Collector.None)
                    this.pxprog_lib.PXPROG_CollObj_Stop();
                this.pxprog_lib.PXPROG_GwObj_Close();
            }
            this.pxprog_lib.Dispose();
        }

        private void connectTimer_Tick(object sender, EventArgs e)
        {
            // Only the USB connection is retried. A successful connect ends polling through the
            // DeviceConnected callback.
            if (!this.pxprog_lib.USBConnected)
                this.pxprog_lib.USBConnect();
        }

        private void opensessionTimer_Tick(object sender, EventArgs e)
        {
            // keine Antwort auf das Oeffnen der Sitzung
            this.opensessionTimer.Enabled = false;
            // Releases the click guard and unchecks the connect button, so the user can try
            // opening the session again after the timeout.
            this.clicked = false;
            this.tsb_ConnectInfrarot.Checked = false;
            AddTextOutput(TextOutputSeverity.Error, Lang.SENSOR_KEINE_VERBINDUNG);
        }

        private void linienschreiberCloseTim_Tick(object sender, EventArgs e)
        {
            // One-shot timer started 500 ms after the Linienschreiber dialog closes. Until it
            // fires, linienschreiber stays true, and library callbacks arriving in that window are
            // still ignored.
            this.linienschreiberCloseTim.Enabled = false;
            this.linienschreiber = false;
        }

        void sensorViewPanel_ErrorMessage(GalveRix.UsrCtrls.SensorView.SensorViewPanel obj, string message)
        {
            AddTextOutput(TextOutputSeverity.Error, message);
        }

        #endregion

        #region Ausgabe

        private void AddTextOutput(string text)
        {
            AddTextOutput(TextOutputSeverity.Message, text);
        }

        /// <summary>
        /// Appends one line to the output box in a colour chosen by severity: black for messages,
        /// dark orange with a translated warning prefix for warnings, and red for errors.
        /// </summary>
        private void AddTextOutput(TextOutputSeverity severity, string text)
        {
            Color color = Color.Black;
            if (severity == TextOutputSeverity.Warning)
            {
                color = Color.DarkOrange;
                text = Lang.WARNUNG + ": " + text;
            }
            else if (severity == TextOutputSeverity.Error)
            {
                color = Color.Red;
            }
            // The selection is moved to the end and coloured before AppendText, so only the newly
            // appended text takes the colour and earlier lines keep theirs.
            this.rtb_Output.SelectionStart = this.rtb_Output.TextLength;
            this.rtb_Output.SelectionColor = color;
            this.rtb_Output.AppendText(text + "\n");
            this.rtb_Output.ScrollToCaret();
        }

        #endregion

        #region Sensor, Datei

        /// <summary>
        /// gibt die Menues frei, die einen Sensor brauchen
        /// </summary>
        private void setSensor()
        {
            // The default object name is passed by ref. If the sensor reports a different maximum
            // measured-value object, the 5-echo telegram is offered; otherwise it stays disabled.
            string maxMesswert = "MMO_MESSWERT";
            xmlSensor.GetMaxMesswertObjekt(ref maxMesswert);
            menu_Extras_Linienschreiber.Enabled = true;
            menu_Extras_Simulation.Enabled = true;
            menu_Extras_MesswertTelegramme.Enabled = true;
            menu_Extras_MesswertTelegramme_Echo5.Enabled = (maxMesswert != "MMO_MESSWERT");
            // Every newly shown sensor starts with the single measured-value telegram (command 16,
            // value 7) and one echo, matching the Messwert branch of the telegram menu.
            menu_Extras_MesswertTelegramme_Messwert.Checked = true;
            menu_Extras_MesswertTelegramme_Echo5.Checked = false;
            collectorCommand = 16;
            collectorExp = 7;
            sensorViewPanel.MaxEchos = 1;
            menu_Datei_SpeichernUnter.Enabled = true;
            menu_Datei_Drucken.Enabled = true;
        }

        private string getSensorTranslatedDescriptiontext()
        {
            // An empty description yields a fixed database error text instead of translating an
            // empty string.
            if (xmlSensor.Beschreibung == "")
                return Lang.SENSOR_DB_BESCHREIBUNG_FEHLER;
            return Lang.TranslateXML(xmlSensor.Beschreibung);
        }

        /// <summary>
        /// zeigt einen geladenen Parametersatz an
        /// </summary>
        /// <param name="sensor">Sensor aus Datei oder Datenbank</param>
        /// <param name="path">Datei des Anwenders, "" bei Datenbank</param>
        private void showSensor(PXSonicSensor sensor, string path)
        {
            // The path argument decides file versus database origin. An empty path leaves Save
            // disabled and the title bar plain, so a database sensor can only be written through
            // Save As.
            this.xmlSensor = sensor;
            this.setSensor();
            this.sensorViewPanel.Sensor = xmlSensor;
            this.rtb_describtion.Text = getSensorTranslatedDescriptiontext();
            this.tb_Sensorname.Text = xmlSensor.MLFB;
            // connectEvents is called again for each newly shown sensor.
            this.connectEvents();
            this.sensorPath = path;
            this.Text = (path != "") ? "ULTRA-PROG-IR - " + path : "ULTRA-PROG-IR";
            this.menu_Datei_Speichern.Enabled = (path != "");
            this.tsb_Speichern.Enabled = true;
            // Download is offered only while the USB interface is connected. Upload is left as it
            // was.
            this.tsb_Download.Enabled = this.pxprog_lib.USBConnected;
        }

        private void openFile()
        {
            openFileDialog1.Filter = Lang.DATEIEN_SENSOR + " *.xml|*.xml|" + Lang.DATEIEN_ALLE + " *.*|*.*";
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openFileDialog1.FileName = "";
            // A cancelled dialog changes nothing. A file that cannot be parsed gives an error box
            // and leaves the previously shown sensor in place.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            PXSonicSensor sensor = PXProg_FileMgmt.LoadSensorFile(openFileDialog1.FileName);
            if (sensor == null)
            {
                MessageBox.Show(Lang.MESSAGE_DATEI_LADEN_FEHLER, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            showSensor(sensor, openFileDialog1.FileName);
            // A freshly opened file counts as unmodified.
            ResetAsterisk();
        }

        private bool save()
        {
            // Without a file path, saving goes through the Save As dialog. The result is whatever
            // the saved field holds afterwards, so cancelling that dialog leaves saved as it was.
            if (sensorPath == "")
            {
                menu_Datei_SpeichernUnter_Click(null, null);
                return saved;
            }
            try
            {
                // Writes the current parameter set to the known path. Any exception is shown as a
                // save error and reported as false, which makes FormClosing and the New button
                // abort.
                PXProg_FileMgmt.SaveSensor(sensorPath, xmlSensor.GetPXSensor());
                ResetAsterisk();
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(Lang.SPEICHERNFEHLER, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// verwirft laufende Uebertragungen
        /// </summary>
        private void rollback()
        {
            // Clears every pending transfer request flag. This keeps a later open callback from
            // starting an upload or download that belonged to an earlier request.
            this.verifyRunning = false;
            this.doVerify = false;
            this.doUpload = false;
            this.doDownload = false;
        }

        /// <summary>
        /// Anzeige nach Verlust der IR-Verbindung
        /// </summary>
        private void resetOnIRConnectionLost()
        {
            // Returns the session-related UI to its disconnected state: collection stopped, the
            // tsb_Abstand button off and disabled, progress bar empty, sensor menu disabled,
            // connect button unchecked. It also releases the click guard and ends any wait dialog.
            this.collector = Collector.None;
            this.tsb_Abstand.Checked = false;
            this.tsb_Abstand.Enabled = false;
            this.sensorViewPanel.ShowDistance = false;
            this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Blocks;
            this.tsb_ProgressInfrarotSession.Value = 0;
            this.menu_Sensor.Enabled = false;
            this.tsb_lbl_SensorConnected.ForeColor = Color.Tomato;
            this.tsb_lbl_SensorConnected.Text = Lang.IR_SENSOR_NICHT_VERBUNDEN;
            this.tsb_ConnectInfrarot.Checked = false;
            this.tsb_ConnectInfrarot.Text = Lang.IR_VERBINDE_SENSOR;
            this.opensessionTimer.Enabled = false;
            this.clicked = false;
            Wait.EndDialog();
        }

        #endregion

        #region Menue

        private void menu_Datei_SensorOeffnen_Click(object sender, EventArgs e)
        {
            // A missing or empty list of database sensor files is treated as a database error
            // before the catalog is shown.
            List<string> files = PXProg_FileMgmt.GetSensorFiles();
            if (files == null || files.Count == 0)
            {
                MessageBox.Show(Lang.SENSOR_DB_FEHLER, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // A null name means the catalog was closed without a choice.
            string name = SensorKatalog.ShowModal(files);
            if (name == null)
                return;
            PXSonicSensor sensor = PXProg_FileMgmt.LoadSensor(name);
            if (sensor == null)
            {
                MessageBox.Show(Lang.MESSAGE_DATEI_LADEN_FEHLER, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            AddTextOutput(Lang.LADE_SENSORBESCHREIBUNG + ": " + sensor.MLFB);
            // Database sensors are shown with an empty path, so a later Save goes through Save As.
            showSensor(sensor, "");
        }

        private void menu_Datei_Beenden_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menu_Hilfe_Hilfe_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help page under the start directory's help folder. Any failure, such
                // as a missing file, is swallowed without a message.
                Process.Start(Path.Combine(Path.Combine(Application.StartupPath, "help"), "ULTRA-PROG-IR.htm"));
            }
            catch (Exception)
            {
            }
        }

        private void menu_Hilfe_Info_Click(object sender, EventArgs e)
        {
            // When the device name is still unknown and USB is connected, the about box first
            // shows an animation. A chain of device queries starts (Device, then Vendor, Version
            // and Name), and the final Name callback shows the box.
            about = new About.AboutBox();
            about.AktivateExpertMode += new About.AboutBox.AktivateExpertModeDel(about_AktivateExpertMode);
            if (pxprog_device_name == "" && pxprog_lib.USBConnected)
            {
                about.ShowAnimation(Lang.ABOUT_GERAET_WIRD_ABGEFRAGT);
                pxprog_lib.USBPXP_SysObj_Device();
                // The 5000 ms info timer shows the box anyway if the query chain does not finish
                // in time.
                infoTimer.Interval = 5000;
                infoTimer.Enabled = true;
            }
            else
            {
                ShowAboutBox();
            }
        }

        #endregion

        #region Simulation

        private void simulationTimer_Tick(object sender, EventArgs e)
        {
            // Pfeiltasten: links/rechts verschiebt das Echo, auf/ab aendert die Amplitude
            ushort step = (ushort)Math.Max(1, (UInt16)simu_erfassung.Actual / 100);
            // Runs every 40 ms while simulating. The step is one hundredth of the
            // Erfassungsbereich, but never below 1: a range of 600 moves echo 1 by 6 per tick, and
            // a range of 50 gives 50/100 = 0, so the step becomes 1.
            if (GetAsyncKeyState(Keys.Left) != 0)
                simuE1 = (ushort)Math.Max(0, simuE1 - step);
            if (GetAsyncKeyState(Keys.Right) != 0)
                simuE1 = (ushort)Math.Min((UInt16)simu_erfassung.Actual, simuE1 + step);
            // The amplitude moves by one per tick and stays within 0 to 100.
            if (GetAsyncKeyState(Keys.Up) != 0 && simuA1 < 100)
                simuA1++;
            if (GetAsyncKeyState(Keys.Down) != 0 && simuA1 > 0)
                simuA1--;
            // Only echo 1 is driven by the keys. Echoes 2 to 5 stay at the zero values set when
            // the simulation started.
            sensorViewPanel.SetSimuData(simuE1, simuA1, simuE2, simuA2, simuE3, simuA3, simuE4, simuA4, simuE5, simuA5);
        }

        private void EndeSimulation()
        {
            // Stopping the timer ends key polling. The following lines restore the enable states
            // saved in the tmp_ fields when the simulation started, so the order of start and end
            // must stay paired.
            simulationRunning = false;
            this.simulationTimer.Enabled = false;
            tsb_Download.Enabled = tmp_DownloadEnable;
            tsb_Upload.Enabled = tmp_UploadEnable;
            tsb_Abstand.Enabled = tmp_AbstandEnable;
            tsb_ConnectInfrarot.Enabled = tmp_ConnectIREnable;
            menu_Extras_Linienschreiber.Enabled = tmp_LinienschrEnable;
            menu_Datei_Speichern.Enabled = tmp_SpeichernEnable;
            tsb_Speichern.Enabled = tmp_tsb_SpeichernEnable;
            menu_Datei_SpeichernUnter.Enabled = tmp_SpeichernUnterEnable;
            menu_Datei_Drucken.Enabled = tmp_DruckenEnable;
            // Restores the echo count that was replaced by 1 during the simulation.
            this.sensorViewPanel.MaxEchos = this.tmp_maxEchos;
            menu_Extras_Simulation.Text = Lang.SIMU_STARTEN;
            menu_Extras_Simulation.Checked = false;
            sensorViewPanel.ShowDistance = false;
            this.AddTextOutput(Lang.SIMU_BEENDET);
        }

        #endregion

        private void menu_Extras_MesswertTelegramme_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuitem = (ToolStripMenuItem)sender;

            // Switching back to the single measured value first stores the echo count currently
            // chosen in the view. Entering 5-echo mode later passes that count back to the up/down
            // control.
            if (menuitem.Equals(menu_Extras_MesswertTelegramme_Messwert)) // Auswahl Messwerttelegramm
            {
                act_echos = sensorViewPanel.sensorView.GetEchoNumUpDown();
                collectorCommand = 16; // Befehl fuer Messwert Intervall abgleich
                collectorExp = 7;
                menu_Extras_MesswertTelegramme_Messwert.Checked = true;
                menu_Extras_MesswertTelegramme_Echo5.Checked = false;
                this.sensorViewPanel.MaxEchos = 1;
                sensorViewPanel.sensorView.InitEchoNumUpDown(false);
            }

            if (menuitem.Equals(menu_Extras_MesswertTelegramme_Echo5)) // Auswahl Echo5 Telegramm
            {
                // The 5-echo telegram sends command 19 with value 26 and allows up to five echoes
                // in the view.
                collectorCommand = 19; // Befehl fuer 5-Echo Messwert 
                collectorExp = 26;
                menu_Extras_MesswertTelegramme_Messwert.Checked = false;
                menu_Extras_MesswertTelegramme_Echo5.Checked = true;
                this.sensorViewPanel.MaxEchos = 5;
                sensorViewPanel.sensorView.InitEchoNumUpDown(true, act_echos, 5);
            }

            // A running measurement has to be restarted for the new command and value to take
            // effect. The handler is called with Checked false to stop it, and again with Checked
            // true to start it, with a 200 ms pause between.
            if (tsb_Abstand.Checked) // Wenn Messwert/-telegramm Messung aktiv ist
            {
                tsb_Abstand.Checked = false;
                tsb_Abstand_Click(null, null);
                Thread.Sleep(200);
                tsb_Abstand.Checked = true;
                tsb_Abstand_Click(null, null);
            }
        }

        private void menu_Sensor_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuitem = (ToolStripMenuItem)sender;

            // Each sensor menu item maps to a fixed read or write request. The two numbers passed
            // are specific to each request.
            if (menuitem.Equals(menu_Sensor_SensorId))
            {
                gwObj_Read(8, 8);
                // send id request
            }
            if (menuitem.Equals(menu_Sensor_Fehlerspeicher))
            {
                // ErrorRead is set only for the error memory read.
                ErrorRead = true;
                gwObj_Read(14, 9);
            }
            if (menuitem.Equals(menu_Sensor_FehlerspeicherZurueck))
            {
                // Resetting the error memory writes the same pair as the read, with an empty
                // payload.
                gwObj_Write(14, 9, new byte[0]);
            }
            if (menuitem.Equals(menu_Sensor_StatusMessung))
            {
                gwObj_Read(112, 3);
            }
            if (menuitem.Equals(menu_Sensor_Werkseinstellung))
            {
                if (MessageBox.Show(Lang.MESSGAE_WIRKLICH_WERSEINSTELLUNG, Lang.MESSAGE_FRAGE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // A reset to factory settings first stops a running measurement, then clears
                    // the send queue so that no queued write follows the reset telegram.
                    if (tsb_Abstand.Checked) // Wenn Messwert/-telegramm Messung aktiv ist
                    {
                        tsb_Abstand.Checked = false;
                        tsb_Abstand_Click(null, null);
                        Thread.Sleep(200);
                    }
                    QueueClear();
                    pxprog_lib.PXPROG_GwObj_TXRX_Write(0xC, new byte[0]);
                }
            }
        }

        private void menu_Extras_Linienschreiber_Click(object sender, EventArgs e)
        {
            // While linienschreiber is true, every library callback of this form returns early,
            // because the modal Linienschreiber dialog uses the same library object.
            linienschreiber = true;
            bool startsession = false;
            // If measured-value collection was running, the dialog is told to take over the
            // session, and collection is resumed afterwards.
            if (collector == Collector.CollRunning)
                startsession = true;
            MinMaxDef erfassung = new MinMaxDef();
            bool uprg = false;
            if (xmlSensor != null)
                xmlSensor.GetErfassungsbereich(ref erfassung, ref uprg);
            // Header texts for the dialog: type name, the first 12 characters of the sensor ID
            // string with a 0x prefix, minimum amplitude, Schallkeule, and evaluation method.
            // Values that cannot be read are shown with question marks.
            string[] items = new string[5];
            items[0] = xmlSensor.MLFB;
            // IDs whose string form has fewer than 12 characters are shown as 0x???.
            if (xmlSensor.SensorID.ToString().Length >= 12)
                items[1] = "0x" + xmlSensor.SensorID.ToString().Substring(0, 12);
            else
                items[1] = "0x???";
            bool uprog = false;
            MinMaxDef amplitude = new MinMaxDef();
            if (xmlSensor.GetMindestamplitude(ref amplitude, ref uprog))
            {
                items[2] = amplitude.Actual.ToString() + "%";
            }
            else
            {
                items[2] = "???%";
            }
            // The amplitude variable is reused for the Schallkeule value, after the minimum
            // amplitude has already been copied into items[2].
            if (xmlSensor.GetSchallkeule(ref amplitude, ref uprog)) // Anzeige der Schallkeule
            {
                items[3] = amplitude.Actual.ToString() + "%";
            }
            else
            {
                items[3] = "???%";
            }

            List<string> methode = new List<string>();
            string actmethode = "???";
            if (xmlSensor.GetAuswertemethode(ref methode, ref actmethode, ref uprog)) // Anzeige der Auswertemethode
            {
                // Only the three known method names are mapped to English text. Any other value
                // shows ??, and a failed read shows ???.
                if (actmethode == "AM_ERSTES_ECHO")
                {
                    items[4] = "First echo";
                }
                else if (actmethode == "AM_GROESSTE_AMPL")
                {
                    items[4] = "Maximum amplitude";
                }
                else if (actmethode == "AM_STABIL_ECHO")
                {
                    items[4] = "Most stable echo";
                }
                else
                {
                    items[4] = "??";
                }
            }
            else
            {
                items[4] = "???";
            }

            // The Erfassungsbereich stays at its default MinMaxDef value if no sensor is loaded.
            bool retVal = GalveRix_Linienschreiber.ShowModal(pxprog_lib, startsession, (UInt16)erfassung.Actual, expertMode, items);
            // If the dialog reports true and no session is open on the library side,
            // linienschreiber is cleared first, so the close callback that follows updates this
            // form.
            if (retVal && pxprog_lib.SensorOpened == false)
            {
                linienschreiber = false;
                pxprog_lib.PXPROG_GwObj_Close();
            }
            if (tsb_Abstand.Checked)
            {
                tsb_Abstand.PerformClick();
            }
            // When collection was running before the dialog and linienschreiber is still set,
            // tsb_Abstand is clicked again after 50 ms to resume it.
            if (startsession && linienschreiber)
            {
                Thread.Sleep(50);
                tsb_Abstand.PerformClick();
            }

            // linienschreiber is cleared 500 ms later by linienschreiberCloseTim, not here.
            this.linienschreiberCloseTim.Interval = 500;
            this.linienschreiberCloseTim.Enabled = true;
        }

        private void menu_Datei_Speichern_Click(object sender, EventArgs e)
        {
            save();
        }

        private void menu_Datei_SpeichernUnter_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Lang.DATEIEN_SENSOR + " *.xml|*.xml|" + Lang.DATEIEN_ALLE + " *.*|*.*";
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The suggested file name is the type name with .xml appended.
            sfd.FileName = xmlSensor.MLFB + ".xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string dir = Path.GetDirectoryName(sfd.FileName);
                    // Writing into the sensor database folder is refused. The comparison is an
                    // exact string match of the directory paths.
                    if (dir == PXProg_FileMgmt.GetSensorDatabasePath())
                    {
                        MessageBox.Show(Lang.SPEICHERORTGLEICHDB, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    PXProg_FileMgmt.SaveSensor(sfd.FileName, xmlSensor.GetPXSensor());
                    // After a successful save, the chosen file becomes the target of plain Save,
                    // and the title shows it.
                    sensorPath = sfd.FileName;
                    ResetAsterisk();
                    Text = "ULTRA-PROG-IR - " + sensorPath;
                    menu_Datei_Speichern.Enabled = true;
                    menu_Datei_Drucken.Enabled = true;
                }
                catch (Exception)
                {
                    // A failed save disables plain Save.
                    menu_Datei_Speichern.Enabled = false;
                    MessageBox.Show(Lang.SPEICHERNFEHLER, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void menu_Datei_Drucken_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void menu_Extras_Simulation_Click(object sender, EventArgs e)
        {
            if (xmlSensor != null)
            {
                // Blindzone and Erfassungsbereich are read into fields shared with the timer tick.
                // Both reads share the same uprg flag. Without a sensor the click does nothing.
                xmlSensor.GetBlindzone(ref this.simu_blindzone, ref this.simu_uprg);
                xmlSensor.GetErfassungsbereich(ref this.simu_erfassung, ref this.simu_uprg);
            }
            else
            {
                return;
            }
            //Erstwerte
            this.simuE1 = (ushort)((UInt16)this.simu_erfassung.Actual / 2);
            this.simuE2 = 0;
            this.simuE3 = 0;
            this.simuE4 = 0;
            this.simuE5 = 0;

            // Start values: echo 1 at half the Erfassungsbereich (600 gives 300) with amplitude
            // 75; echoes 2 to 5 at zero.
            this.simuA1 = 75; // STANDARD
            this.simuA2 = 0;
            this.simuA3 = 0;
            this.simuA4 = 0;
            this.simuA5 = 0;

            // The menu item's Checked state when the click is handled decides the action. Checked
            // starts the simulation; otherwise EndeSimulation restores the saved UI.
            if (menu_Extras_Simulation.Checked)
            {
                simulationRunning = true;
                // Each enable state is stored before being disabled, so EndeSimulation can put
                // back exactly what was active. This includes items that were already disabled.
                tmp_DownloadEnable = tsb_Download.Enabled;
                tmp_UploadEnable = tsb_Upload.Enabled;
                tmp_AbstandEnable = tsb_Abstand.Enabled;
                tmp_ConnectIREnable = tsb_ConnectInfrarot.Enabled;
                tmp_LinienschrEnable = menu_Extras_Linienschreiber.Enabled;
                tmp_SpeichernEnable = menu_Datei_Speichern.Enabled;
                tmp_tsb_SpeichernEnable = tsb_Speichern.Enabled;
                tmp_SpeichernUnterEnable = menu_Datei_SpeichernUnter.Enabled;
                tmp_DruckenEnable = menu_Datei_Drucken.Enabled;
                tsb_Download.Enabled = false;
                tsb_Upload.Enabled = false;
                tsb_Abstand.Enabled = false;
                tsb_ConnectInfrarot.Enabled = false;
                menu_Extras_Linienschreiber.Enabled = false;
                menu_Datei_Speichern.Enabled = false;
                tsb_Speichern.Enabled = false;
                menu_Datei_SpeichernUnter.Enabled = false;
                menu_Datei_Drucken.Enabled = false;
                this.tmp_maxEchos = sensorViewPanel.MaxEchos;
                this.sensorViewPanel.MaxEchos = 1;
                menu_Extras_Simulation.Text = Lang.SIMU_BEENDEN;
                sensorViewPanel.ShowDistance = true;
                // The 40 ms tick polls the arrow keys directly through GetAsyncKeyState, so focus
                // is moved to a label to keep the keys from acting on an input control.
                this.simulationTimer.Interval = 40;
                this.simulationTimer.Enabled = true;
                this.AddTextOutput(Lang.SIMU_GESTARTET);
                txt_SensornameLabel.Focus();
            }
            else
            {
                EndeSimulation();
            }
        }

        private void tsb_ConnectInfrarot_Click(object sender, EventArgs e)
        {
            // clicked guards against a second click while a session request is pending. The open
            // callback, the close callback, the timeout tick, connection loss and exceptions all
            // reset it.
            if (this.clicked == true)
            {
                return;
            }
            this.clicked = true;
            try
            {
                // Unchecked means no session is open yet, so this click opens one. Otherwise it
                // closes the current session.
                if (tsb_ConnectInfrarot.Checked == false)
                {
                    if (this.saved == false)
                    {
                        DialogResult ret = MessageBox.Show(Lang.MESSAGE_GEAENDERTE_DATEI_SPEICH, Lang.MESSAGE_FRAGE, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                        if (ret == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (!save())
                            {
                                this.clicked = false;
                                return;
                            }
                        }
                        else if (ret == System.Windows.Forms.DialogResult.No)
                        {
                            // Answering No discards the changes by marking them saved, so the
                            // prompt does not come back for the same edit.
                            this.saved = true;
                        }
                        else if (ret == System.Windows.Forms.DialogResult.Cancel)
                        {
                            clicked = false;
                            return;
                        }
                    }
                    // The queue and all pending transfer flags are cleared before opening. The
                    // open callback therefore finds neither doUpload nor doDownload set and takes
                    // its plain read path.
                    QueueClear();
                    this.rollback();
                    this.pxprog_lib.PXPROG_GwObj_Open();
                    this.tsb_Upload.Enabled = true;
                    this.tsb_Download.Enabled = true;
                    this.menu_Datei_SpeichernUnter.Enabled = true;
                    this.menu_Datei_Speichern.Enabled = false;
                    this.tsb_Speichern.Enabled = true;
                    this.menu_Datei_Drucken.Enabled = false;
                    this.menu_Extras_Simulation.Enabled = false;
                    // If the open callback does not arrive within 1000 ms, opensessionTimer_Tick
                    // reports that there is no connection.
                    this.opensessionTimer.Interval = 1000;
                    this.opensessionTimer.Enabled = true;
                }
                else
                {
                    // Simulation becomes available again as soon as closing is requested. The rest
                    // of the UI is updated by the close callback.
                    this.menu_Extras_Simulation.Enabled = true;
                    this.pxprog_lib.PXPROG_GwObj_Close(); //Button Schließen
                }
            }
            catch (PX_Exception ex)
            {
                // A library exception while opening or closing releases the guard, disables saving
                // and printing, and writes the translated error text to the output box.
                this.clicked = false;
                this.menu_Datei_SpeichernUnter.Enabled = false;
                this.menu_Datei_Speichern.Enabled = false;
                this.tsb_Speichern.Enabled = false;
                this.menu_Datei_Drucken.Enabled = false;
                this.AddTextOutput(Lang.FEHLER + ": " + ErrorDescription.GetDescription(ex.Error) + "\n");
            }
        }

        private void tsb_Upload_Click(object sender, EventArgs e)
        {
            // With a session already open, the sensor is read at once. Otherwise doUpload is set
            // and the session is opened, and the open callback checks the sensor ID before
            // reading.
            if (this.pxprog_lib.SensorOpened)
            {
                this.ReadSensor();
                return;
            }
            QueueClear();
            this.doUpload = true;
            this.pxprog_lib.PXPROG_GwObj_Open();
        }

        private void tsb_Download_Click(object sender, EventArgs e)
        {
            // Like upload: program at once if a session is open, or else set doDownload so the
            // open callback programs the sensor after the ID check.
            if (this.pxprog_lib.SensorOpened)
            {
                this.ProgramSensor();
                return;
            }
            QueueClear();
            this.doDownload = true;
            this.pxprog_lib.PXPROG_GwObj_Open();
        }


        public bool tsb_Abstand_isChk()
        {
            return this.tsb_Abstand.Checked;
        }

        public void tsb_Abstand_Chk(bool chk)
        {
            this.tsb_Abstand.Checked = chk;
        }

        /// <summary>
        /// Acts on the Checked state of tsb_Abstand as it is when the handler runs. For that
        /// reason, callers in this file set Checked before calling it with null arguments.
        /// </summary>
        public void tsb_Abstand_Click(object sender, EventArgs e)
        {

            if (this.tsb_Abstand.Checked)
            {
                doVerify = false;
                this.sensorViewPanel.ShowDistance = true;
                // While onlinePotiFlag is set, no collector is started. Only the distance display
                // is switched on, and the progress bar shows a fixed 25.
                if (this.onlinePotiFlag)
                {
                    this.onlinePotiAbstandFlag = true;
                    this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Continuous;
                    this.tsb_ProgressInfrarotSession.Value = 25;
                }
                else
                {
                    // The collector state is set before the start call. Replies received from then
                    // on are not used to drain the send queue.
                    collector = Collector.CollRunning;
                    this.pxprog_lib.PXPROG_CollObj_Start(collectorCommand, collectorExp);
                    this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Marquee;
                    this.tsb_ProgressInfrarotSession.Value = 50;
                }
                return;
            }
            // Turning measurement off sets doVerify true, whereas turning it on clears doVerify.
            doVerify = true;
            this.sensorViewPanel.ShowDistance = false;
            if (this.onlinePotiAbstandFlag)
            {
                this.onlinePotiAbstandFlag = false;
                this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Blocks;
                this.tsb_ProgressInfrarotSession.Value = 0;
            }
            else
            {
                collector = Collector.None;
                this.pxprog_lib.PXPROG_CollObj_Stop();
                this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Blocks;
                this.tsb_ProgressInfrarotSession.Value = 0;
            }
            return;
        }
        private void tsb_Neu_Click(object sender, EventArgs e)
        {
            // The same save prompt as for closing. No discards the changes by marking them saved,
            // and a failed save or Cancel aborts the reset.
            if (this.saved == false)
            {
                DialogResult ret = MessageBox.Show(Lang.MESSAGE_GEAENDERTE_DATEI_SPEICH, Lang.MESSAGE_FRAGE, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!save())
                    {
                        return;
                    }
                }
                else if (ret == System.Windows.Forms.DialogResult.No)
                {
                    this.saved = true;
                }
                else if (ret == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }
            if (this.pxprog_lib != null)
            {
                this.pxprog_lib.PXPROG_GwObj_Close();
                // Waits 300 ms after requesting the close, before the local state is cleared.
                Thread.Sleep(300);
            }
            QueueClear();
            this.rollback();
            this.writeSensor = false;
            this.xmlSensor = null;
            this.sensorViewPanel.Sensor = null;
            this.rtb_describtion.Text = "";
            this.tb_Sensorname.Text = "";
            // Sensor, path and title are reset together, and resetOnIRConnectionLost also stops
            // collection, so the form is in the same state as after startup without a sensor.
            this.resetOnIRConnectionLost();
            menu_Extras_Linienschreiber.Enabled = false;
            menu_Extras_MesswertTelegramme.Enabled = false;
            menu_Extras_Simulation.Enabled = false;
            menu_Datei_SpeichernUnter.Enabled = false;
            menu_Datei_Speichern.Enabled = false;
            tsb_Speichern.Enabled = false;
            menu_Datei_Drucken.Enabled = false;
            tsb_Upload.Enabled = false;
            tsb_Download.Enabled = false;
            saved = true;
            sensorPath = "";
            this.Text = "ULTRA-PROG-IR";
            // Unlike the other resets, New also clears the output box.
            this.rtb_Output.Clear(); //buttonNeu

        }

        private void tsb_Oeffnen_Click(object sender, EventArgs e)
        {
            openFile();
        }

        private void tsb_Speichern_Click(object sender, EventArgs e)
        {
            // Plain Save is enabled only when a file path is known. Otherwise the toolbar button
            // acts as Save As.
            if (menu_Datei_Speichern.Enabled == true)
            {
                this.menu_Datei_Speichern_Click(sender, e);
            }
            else
            {
                this.menu_Datei_SpeichernUnter_Click(sender, e);
            }
        }

        private void tsb_cbo_SofortSchreiben_CheckedChanged(object sender, EventArgs e)
        {
            // guilock blocks re-entry when this handler changes Checked itself. It also ignores
            // changes made while the reply callback is running.
            if (guilock)
            {
                return;
            }
            guilock = true;
            // The dialog appears only when switching immediate writing on while writeSensor is
            // set. In every other case only verzoegertSchreiben is updated.
            if (tsb_cbo_SofortSchreiben.Checked && writeSensor)
            {
                SendDirect.SendDialogResult sdret = SendDirect.ShowModal();
                if (sdret == SendDirect.SendDialogResult.Cancel) // Abbrechen
                {
                    // Cancel reverts the checkbox. Because guilock is still set, the
                    // CheckedChanged event this raises returns at once.
                    this.tsb_cbo_SofortSchreiben.Checked = false;
                }
                else if (sdret == SendDirect.SendDialogResult.Download) // Download
                {
                    if (this.pxprog_lib.SensorOpened == true)
                    {
                        this.ProgramSensor();
                    }
                    else
                    {
                        QueueClear();
                        this.doDownload = true;
                        this.pxprog_lib.PXPROG_GwObj_Open();
                    }
                }
                else if (sdret == SendDirect.SendDialogResult.Upload) // Upload
                {
                    // Without a session, an upload is requested through the open callback. guilock
                    // is released before this early return, and verzoegertSchreiben is left
                    // unchanged on this path.
                    if (this.pxprog_lib.SensorOpened == false)
                    {
                        QueueClear();
                        this.doUpload = true;
                        this.pxprog_lib.PXPROG_GwObj_Open();
                        guilock = false;
                        return;
                    }
                    else
                    {
                        // With an open session, the sensor is read only if the library is not busy
                        // communicating.
                        if (this.pxprog_lib.Communicating == false)
                        {
                            this.ReadSensor();
                        }
                    }
                }
            }
            // Delayed writing is the inverse of the immediate-write checkbox.
            verzoegertSchreiben = !tsb_cbo_SofortSchreiben.Checked;
            guilock = false;
        } //buttonSofort
        //######################################################################################################################
        //#################################################### Library-Callbacks ###############################################
        //######################################################################################################################

        private void pxprog_lib_OnPXPROG_CollObj_Stop()
        {
            // When collection was stopped in the CollSwitchToWait state, the collector becomes
            // CollWaiting and the first queued telegram is sent. Later replies in the reply
            // callback send the rest.
            if (formclosing) return;
            if (linienschreiber) return;
            if (collector == Collector.CollSwitchToWait)
            {
                collector = Collector.CollWaiting;
                QueueSend();
            }
        }


        private void pxprog_lib_OnPXPROG_GwObj_TXRX(byte command, byte[] received, int timestamp, double dTimeDiff)
        {
            if (formclosing) return;
            if (linienschreiber) return;

            // guilock stays set while the reply handlers run, so checkbox changes they cause do
            // not trigger the immediate-write dialog.
            guilock = true;
            byte gruppe = Convert.ToByte(0x70); // Gruppe (& = AND Verknüpfung)
            byte mask = Convert.ToByte(0x0F);

            // Bits 4 to 6 of the command select the group, and the low nibble selects the handler.
            // For example, 0x23 gives group 0x20 and runs Func_SensorparamArr[3]. Bit 7 is
            // ignored, and group 0x30 matches no case, so no handler runs for it.
            switch (gruppe & command) // AND-Verknuepfung
            {
                case 0x0: // Gruppe Betriebssystem
                    Func_BetriebssystemArr[command & mask](received, timestamp, dTimeDiff);
                    break;
                case 0x10: // Gruppe Messwerte
                    Func_MesswerteArr[command & mask](received, timestamp, dTimeDiff);
                    break;
                case 0x20: // Gruppe Sensorparameter
                    Func_SensorparamArr[command & mask](received, timestamp, dTimeDiff);
                    break;
                case 0x40: // Gruppe Ausgangsverhalten
                    Func_AusgangsverhaltenArr[command & mask](received, timestamp, dTimeDiff);
                    break;
                // Group 0x50 ignores the low nibble and always runs slot 0x10 of
                // Func_AusgangsverhaltenArr.
                case 0x50: // Gruppe Ausgangsverhalten
                    Func_AusgangsverhaltenArr[0x10](received, timestamp, dTimeDiff);
                    break;
                case 0x60: // Gruppe Eingangsverhalten
                    Func_EingangsverhaltenArr[command & mask](received, timestamp, dTimeDiff);
                    break;
                case 0x70:
                    Func_StatusregisterArr[command & mask](received, timestamp, dTimeDiff);
                    break;
            }
            //-------------------
            switch (collector)
            {
                // With no collection running and no verify in progress, each reply triggers the
                // next queued send. The progress bar is cleared when nothing is left to send.
                case Collector.None:
                    {
                        if (verifyRunning == false)
                        {
                            if (!this.sendQueue.SendStuffAvailable())
                            {
                                this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Blocks;
                                this.tsb_ProgressInfrarotSession.Value = 0;
                            }
                            QueueSend();
                        }
                    }
                    break;
                case Collector.CollWaiting:
                    {
                        // In CollWaiting, queued telegrams are sent one per reply. Once the queue
                        // is empty, the wait dialog is closed and collection restarts with the
                        // current command and value.
                        if (verifyRunning == false)
                        {
                            if (this.sendQueue.SendStuffAvailable())
                            {
                                QueueSend();
                            }
                            else
                            {
                                Wait.EndDialog();
                                collector = Collector.CollRunning;
                                this.pxprog_lib.PXPROG_CollObj_Start(collectorCommand, collectorExp);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            //-------------------
            guilock = false;
        }

        private void pxprog_lib_OnLibErrorOccured(Error error, string what)
        {
            if (formclosing) return;
            if (linienschreiber) return;
            // Errors are ignored while onlinePotiFlag or onlinePotiAbstandFlag is set, so an
            // ongoing online adjustment is not reset.
            if (onlinePotiFlag || onlinePotiAbstandFlag)
                return;

            // Any other library error stops collection and verification, resets the session UI and
            // reports the error text.
            this.collector = Collector.None;
            this.verifyRunning = false;
            resetOnIRConnectionLost();
            AddTextOutput(Lang.FEHLER + ": " + ErrorDescription.GetDescription(error));
            Wait.EndDialog();
            if (error == Error.DEVICE_NAME_MISSMATCH)
            {
                MessageBox.Show(ErrorDescription.GetDescription(error), Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // An IPC error is handled only once, because ipc_error_occurred stays set. Polling
            // stops, a message is shown, and after 350 ms the form closes itself.
            if (error == Error.IpcError)
            {
                if (this.ipc_error_occurred)
                {
                    return;
                }
                this.ipc_error_occurred = true;
                this.connectTimer.Enabled = false;
                MessageBox.Show(ErrorDescription.GetDescription(error), Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Thread.Sleep(350);
                Close();
            }
        }
        private void pxprog_lib_OnUSBDongleError(Error ErrorCode)
        {
            if (formclosing) return;
            if (linienschreiber) return;

            // A dongle error resets the session UI like a lost connection, and also unchecks
            // tsb_Abstand.
            this.collector = Collector.None;
            resetOnIRConnectionLost();
            AddTextOutput(Lang.FEHLER + ": " + ErrorDescription.GetDescription(ErrorCode));
            if (tsb_Abstand.Checked)
            {
                tsb_Abstand.Checked = false;
            }
            Wait.EndDialog();
        }

        private void pxprog_lib_OnPXPROG_GwObj_Close()
        {
            if (formclosing) return;
            if (linienschreiber) return;

            // Every close callback resets the session UI before the checks below decide whether a
            // message is written.
            this.collector = Collector.None;
            this.resetOnIRConnectionLost();
            PXDebug.WriteLine("pxprog_lib_OnPXPROG_GwObj_Close()");
            // surpressCloseMessage skips the remaining updates and the session-closed message.
            if (surpressCloseMessage)
            {
                return;
            }
            // The first close after startup answers the close request sent in DeviceConnected for
            // a session left open earlier. The flag is cleared and no message is shown.
            if (this.stopOnFormStarting)
            {
                this.stopOnFormStarting = false;
                PXDebug.WriteLine("pxprog_lib_OnPXPROG_GwObj_Close(): Stop gesendet");
                return;
            }

            this.tsb_ConnectInfrarot.Checked = false;
            this.tsb_ConnectInfrarot.Text = Lang.IR_VERBINDE_SENSOR;
            this.opensessionTimer.Enabled = false;
            this.clicked = false;
            AddTextOutput(Lang.IR_SESSION_GESCHLOSSEN);
            Wait.EndDialog();
        }

        private void pxprog_lib_OnPXPROG_GwObj_Open(UInt32 SessionId, SensorID SensorId)
        {
            if (formclosing) return;
            if (linienschreiber) return;

            // The open callback ends the timeout, releases the click guard and enables measuring,
            // upload, download and the sensor menu.
            this.opensessionTimer.Enabled = false;
            this.clicked = false;
            this.tsb_ConnectInfrarot.Checked = true;
            this.tsb_ConnectInfrarot.Text = Lang.IR_TRENNE_SENSOR;
            this.tsb_lbl_SensorConnected.ForeColor = Color.Green;
            this.tsb_lbl_SensorConnected.Text = Lang.IR_SENSOR_VERBUNDEN;
            this.tsb_Abstand.Enabled = true;
            this.tsb_Upload.Enabled = true;
            this.tsb_Download.Enabled = true;
            this.menu_Sensor.Enabled = true;
            this.collector = Collector.None;
            // The session ID is written in upper-case hex, so 0x1a2b appears as 0x1A2B.
            AddTextOutput(Lang.IR_SESSION_GEOEFFNET + ", " + Lang.IR_SESSION_ID + " 0x" + string.Format("{0:x}", SessionId).ToUpper());
            AddTextOutput(Lang.IR_SENSOR_ID + " 0x" + SensorId.ToString());
            try
            {
                PXDebug.WriteLine("pxprog_lib_OnPXPROG_GwObj_Open() doUpload: " + doUpload);
                // An upload request is carried out only if the loaded parameter set has the same
                // sensor ID as the connected sensor. Otherwise an error box appears and the
                // session is closed again.
                if (this.doUpload)
                {
                    this.doUpload = false;
                    if (this.xmlSensor != null && this.xmlSensor.SensorID == SensorId)
                    {
                        menu_Datei_SpeichernUnter.Enabled = true;
                        this.ReadSensor();
                    }
                    else
                    {
                        MessageBox.Show(Lang.MESSAGE_SENSORID_STIMMT_NICHT, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        pxprog_lib.PXPROG_GwObj_Close();
                    }
                    return;
                }
                PXDebug.WriteLine("pxprog_lib_OnPXPROG_GwObj_Open() doDownload: " + doDownload);
                // A download likewise needs matching IDs. On a mismatch, saving, printing and both
                // transfer buttons are disabled before the session is closed.
                if (this.doDownload)
                {
                    this.doDownload = false;
                    if (xmlSensor != null && xmlSensor.SensorID == SensorId)
                    {
                        this.ProgramSensor();
                        this.tsb_Upload.Enabled = true;
                    }
                    else
                    {
                        this.menu_Datei_SpeichernUnter.Enabled = false;
                        this.menu_Datei_Speichern.Enabled = false;
                        this.menu_Datei_Drucken.Enabled = false;
                        this.tsb_Upload.Enabled = false;
                        this.tsb_Download.Enabled = false;
                        this.tsb_Speichern.Enabled = false;
                        MessageBox.Show(Lang.MESSAGE_SENSORID_STIMMT_NICHT, Lang.FEHLER, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        pxprog_lib.PXPROG_GwObj_Close();
                    }
                    return;
                }

                // Without a matching loaded set, the sensor is looked up in the database by its
                // ID. If it is not found, the UI is reset and the session is closed.
                if (this.xmlSensor == null || this.xmlSensor.SensorID != SensorId)
                {
                    this.xmlSensor = PXProg_FileMgmt.SearchSensor(SensorId);
                    if (xmlSensor == null)
                    {
                        this.resetOnIRConnectionLost();
                        this.menu_Datei_SpeichernUnter.Enabled = false;
                        this.menu_Datei_Speichern.Enabled = false;
                        this.tsb_Speichern.Enabled = false;
                        this.menu_Datei_Drucken.Enabled = false;
                        this.tsb_Upload.Enabled = false;
                        this.tsb_Download.Enabled = false;
                        pxprog_lib.PXPROG_GwObj_Close();
                        MessageBox.Show(Lang.SENSOR_DB_NICHT_GEFUNDEN, Lang.FEHLER, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return;
                    }
                    // The view is rebuilt only when the type name differs. A sensor with the same
                    // type keeps its current display, but connectEvents runs in both cases.
                    if (sensorViewPanel.Sensor == null || sensorViewPanel.Sensor.MLFB != this.xmlSensor.MLFB)
                    {
                        this.setSensor();
                        this.sensorViewPanel.Sensor = xmlSensor;
                        this.rtb_describtion.Text = getSensorTranslatedDescriptiontext();
                        this.tb_Sensorname.Text = xmlSensor.MLFB;
                    }
                    this.connectEvents();
                }
                // The plain open path reads the sensor and clears the file path, so the values now
                // belong to the connected sensor rather than to a file.
                ReadSensor();
                this.tsb_Download.Enabled = true;
                this.tsb_Upload.Enabled = true;
                this.sensorPath = "";
                this.Text = "ULTRA-PROG-IR";
            }
            catch (PX_Exception ex)
            {
                // Any library exception in this callback drops the loaded sensor, disables its
                // menus, reports the error, closes the session and clears all pending transfers. A
                // parse error also shows the detail text.
                this.xmlSensor = null;
                this.resetOnIRConnectionLost();
                menu_Extras_Linienschreiber.Enabled = false;
                menu_Extras_MesswertTelegramme.Enabled = false;
                menu_Extras_Simulation.Enabled = false;
                menu_Datei_SpeichernUnter.Enabled = false;
                menu_Datei_Speichern.Enabled = false;
                tsb_Speichern.Enabled = false;
                menu_Datei_Drucken.Enabled = false;
                if (ex.Error == Error.PARSEXMLSENSOR)
                {
                    this.AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, ErrorDescription.GetDescription(ex.Error) + ": " + ex.What);
                }
                else
                {
                    this.AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, ErrorDescription.GetDescription(ex.Error));
                }
                this.pxprog_lib.PXPROG_GwObj_Close();
                QueueClear();
                rollback();
            }
        }


        private void pxprog_lib_DeviceConnected()
        {
            if (formclosing) return;
            if (linienschreiber) return;

            // A connected interface stops polling and enables the connect button. Download is
            // offered only if a parameter set is loaded.
            this.connectTimer.Enabled = false;
            this.tsb_lbl_USBConnected.Text = Lang.INTERFACE_VERBUNDEN;
            this.tsb_lbl_USBConnected.ForeColor = Color.Green;
            this.tsb_ConnectInfrarot.Enabled = true;
            if (this.xmlSensor != null)
            {
                this.tsb_Download.Enabled = true;
            }
            // While stopOnFormStarting is still set, a session left open earlier is closed. Its
            // close callback then clears the flag silently.
            if (stopOnFormStarting)
            {
                this.pxprog_lib.PXPROG_GwObj_Close();
            }
        }

        private void pxprog_lib_DeviceNotConnected(object sender, EventArgs e)
        {
            if (formclosing) return;
            if (linienschreiber == true) return;

            // Losing the interface resets the session UI, disables every transfer and connect
            // control, and restarts one-second polling.
            resetOnIRConnectionLost();
            tsb_Upload.Enabled = false;
            tsb_Download.Enabled = false;
            this.connectTimer.Enabled = true;
            this.tsb_lbl_USBConnected.Text = Lang.INTERFACE_NICHT_VERBUNDEN;
            this.tsb_lbl_USBConnected.ForeColor = Color.Tomato;
            tsb_ConnectInfrarot.Checked = false;
            tsb_ConnectInfrarot.Text = Lang.IR_VERBINDE_SENSOR;
            this.tsb_lbl_SensorConnected.ForeColor = Color.Tomato;
            this.tsb_lbl_SensorConnected.Text = Lang.IR_SENSOR_NICHT_VERBUNDEN;
            tsb_Abstand.Enabled = false;
            tsb_ConnectInfrarot.Enabled = false;
            opensessionTimer.Enabled = false;
            clicked = false;
        }
        /// <summary>
        /// Vendor reply: the vendor ID is stored and the version is requested next.
        /// </summary>
        private void pxprog_lib_OnUSBPXP_SysObj_Vendor(string vendor_id)
        {
            if (linienschreiber) return;
            this.pxprog_device_vendor_id = vendor_id;
            this.pxprog_lib.USBPXP_SysObj_Version();
        }

        /// <summary>
        /// Version reply: the version is stored and the name is requested next.
        /// </summary>
        private void pxprog_lib_OnUSBPXP_SysObj_Version(string version)
        {
            if (linienschreiber) return;
            this.pxprog_device_version_id = version;
            this.pxprog_lib.USBPXP_SysObj_Name();
        }

        /// <summary>
        /// The name completes the query chain. The info timer is stopped so that the fallback does
        /// not show a second about box.
        /// </summary>
        private void pxprog_lib_OnUSBPXP_SysObj_Name(string name)
        {
            if (linienschreiber) return;
            this.pxprog_device_name = name;
            this.infoTimer.Enabled = false;
            ShowAboutBox();
        }

        /// <summary>
        /// The product ID reply is the first step of the chain started from the Info menu. It leads
        /// on to the vendor query.
        /// </summary>
        private void pxprog_lib_OnUSBPXP_SysObj_Device(string product_id)
        {
            if (linienschreiber) return;
            this.pxprog_device_product_id = product_id;
            this.pxprog_lib.USBPXP_SysObj_Vendor();
        }
        private void infoTimer_Tick(object sender, EventArgs e)
        {
            // Returns without showing the box if the timer was already disabled, so the box is
            // shown only once.
            if (!infoTimer.Enabled)
            {
                return;
            }
            infoTimer.Enabled = false;
            ShowAboutBox();
        }
        private void about_AktivateExpertMode()
        {
            // Runs only once. Expert mode adds a single expert tab to the description tab control
            // and restyles the sensor name label; it is never switched off again.
            if (!expertMode)
            {
                expertMode = true;
                sensorViewPanel.Expertmode = true;
                TabPage EnPage = new TabPage();
                EnPage.Name = Lang.EXPERTENANZEIGE;
                EnPage.Text = Lang.EXPERTENANZEIGE;
                expertTab.Dock = DockStyle.Fill;
                EnPage.Controls.Add(expertTab);
                this.tec_DescNotice.TabPages.Add(EnPage);
                txt_SensornameLabel.Text = Lang.EXPERTENMODUS;
                txt_SensornameLabel.BackColor = Color.DarkGreen;
                txt_SensornameLabel.ForeColor = Color.Silver;
                txt_SensornameLabel.Font = new Font(this.Font, FontStyle.Bold);
            }
        }
    }
}
