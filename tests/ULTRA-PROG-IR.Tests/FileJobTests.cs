/*
 * Tests that drive the main window PXProg_Frm through its menus and toolbar the way a user would,
 * checking the title, menu states, private fields and the files written. Window.Click runs a
 * handler, and a handler that opens a modal dialog returns only after that dialog closes, so every
 * test registers its answers beforehand, either with Window.Answer or with Dialogs, whose timer
 * finds each dialog and replies to it. Most tests start from the shipped catalogue sensor or a
 * temporary file, and every test ends in Close, which marks the set saved so that no save question
 * blocks teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PXProg_LinienschreiberLib;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// main window: the jobs of the file menu, the extras simulation and line recorder, help and info
    /// </summary>
    public class FileJobTests
    {
        /// <summary>
        /// The only entry the sensor catalogue is expected to list.
        /// </summary>
        const string Shipped = "ULTRA-M30-6000-2S1A";

        [Fact]
        public void SensorLadenListsCatalogueAndLoadsChoice()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                // The line recorder stays disabled until a set is loaded.
                Assert.False(Window.Get<ToolStripMenuItem>(frm, "menu_Extras_Linienschreiber").Enabled);
                string[] listed = null;
                string shown = null;
                // The catalogue dialog is modal, so this action runs inside it: it records the
                // list and the description shown for the chosen entry and then accepts the dialog.
                Dialogs((Action<Form>)(f =>
                {
                    ListBox list = Window.Find<ListBox>(f, "lb_Sensoren");
                    listed = list.Items.Cast<string>().ToArray();
                    list.SelectedItem = Shipped;
                    shown = Window.Find<TextBox>(f, "tb_Beschreibung").Text;
                    ((Button)f.AcceptButton).PerformClick();
                }));
                Window.Click(frm, "menu_Datei_SensorOeffnen", "menu_Datei_SensorOeffnen_Click");

                PXSonicSensor db = PXProg_FileMgmt.LoadSensor(Shipped);
                string description = Lang.TranslateXML(db.Beschreibung);
                Assert.Equal(new[] { Shipped }, listed);
                // The description box starts with the MLFB, a blank line and the first 20
                // characters of the translated description.
                Assert.StartsWith(db.MLFB + "\r\n\r\n" + description.Substring(0, 20), shown);
                PXSonicSensor sensor = Window.Get<PXSonicSensor>(frm, "xmlSensor");
                // The view panel must show the very same object as the window, not a copy.
                Assert.Same(sensor, Window.Get<UsrCtrls.SensorView.SensorViewPanel>(frm, "sensorViewPanel").Sensor);
                Assert.Equal(db.MLFB, Window.Get<TextBox>(frm, "tb_Sensorname").Text);
                Assert.Equal(description, Window.Get<RichTextBox>(frm, "rtb_describtion").Text);
                Assert.Equal("ULTRA-PROG-IR", frm.Text);
                Assert.True(Window.Get<ToolStripMenuItem>(frm, "menu_Extras_Linienschreiber").Enabled);
                Assert.True(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Drucken").Enabled);
                // Save stays disabled because a set from the catalogue has no file path yet.
                Assert.False(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Speichern").Enabled);
            }
            finally
            {
                Close(frm);
            }
        }

        [Fact]
        public void OpenLoadsSavedSetAndConnectsItsEvents()
        {
            string file = Temp("open.xml");
            // The saved file is written from the catalogue sensor before the window opens.
            PXProg_FileMgmt.SaveSensor(file, PXProg_FileMgmt.LoadSensor(Shipped).GetPXSensor());
            PXProg_Frm frm = Window.Open();
            try
            {
                Window.Answer(file);
                Window.Click(frm, "menu_Datei_Oeffnen", "tsb_Oeffnen_Click");

                PXSonicSensor sensor = Window.Get<PXSonicSensor>(frm, "xmlSensor");
                Assert.Equal(Shipped, sensor.MLFB);
                Assert.Same(sensor, Window.Get<UsrCtrls.SensorView.SensorViewPanel>(frm, "sensorViewPanel").Sensor);
                Assert.Equal(Shipped, Window.Get<TextBox>(frm, "tb_Sensorname").Text);
                // A set loaded from a file puts " - " and its path into the title.
                Assert.Equal("ULTRA-PROG-IR - " + file, frm.Text);
                Assert.True(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Speichern").Enabled);

                // a change in the model reaches the window: the set is marked changed
                Change(sensor);
                Assert.Equal("ULTRA-PROG-IR - " + file + " *", frm.Text);
                Assert.False(Window.Get<bool>(frm, "saved"));

                // Open cancelled: the set stays marked changed
                Window.Answer(DialogResult.Cancel);
                // The file dialog is answered with Cancel, so neither the set nor its change mark
                // may change.
                Window.Click(frm, "tsb_Oeffnen", "tsb_Oeffnen_Click");
                Assert.Equal("ULTRA-PROG-IR - " + file + " *", frm.Text);
                Assert.False(Window.Get<bool>(frm, "saved"));
            }
            finally
            {
                Close(frm);
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveAsWritesSetAndSaveClearsChangeMark()
        {
            string file = Temp("saveas.xml");
            PXProg_Frm frm = Window.Open();
            try
            {
                PXSonicSensor sensor = LoadFromCatalogue(frm);
                SaveAs(frm, file);
                // Reading the file back proves the set was written.
                Assert.Equal(Shipped, PXProg_FileMgmt.LoadSensorFile(file).MLFB);
                Assert.Equal("ULTRA-PROG-IR - " + file, frm.Text);
                Assert.True(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Speichern").Enabled);

                ushort blindzone = Change(sensor);
                // Save writes to the path remembered from Save as, without a dialog.
                Window.Click(frm, "tsb_Speichern", "tsb_Speichern_Click");
                Assert.Equal("ULTRA-PROG-IR - " + file, frm.Text);
                Assert.True(Window.Get<bool>(frm, "saved"));
                // The reloaded file carries the blind zone raised by 10.
                Assert.Equal(blindzone, Blindzone(PXProg_FileMgmt.LoadSensorFile(file)));
            }
            finally
            {
                Close(frm);
                File.Delete(file);
            }
        }

        [Fact]
        public void BrokenFileAndDatabaseFolderGetTheCodesMessages()
        {
            string broken = Temp("broken.xml");
            // An unclosed root element cannot be read as a set.
            File.WriteAllText(broken, "<PXSensor>");
            string intoDb = Path.Combine(PXProg_FileMgmt.GetSensorDatabasePath(), "copy.xml");
            PXProg_Frm frm = Window.Open();
            try
            {
                // The first dialog, the file dialog, gets the path; the second, the error message,
                // gets OK; Skip(1) drops the file dialog's text.
                List<string> shown = Dialogs(broken, DialogResult.OK);
                Window.Click(frm, "tsb_Oeffnen", "tsb_Oeffnen_Click");
                Assert.Equal(new[] { Lang.MESSAGE_DATEI_LADEN_FEHLER }, shown.Skip(1));
                // A failed load leaves no set and the plain title.
                Assert.Null(Window.Get<PXSonicSensor>(frm, "xmlSensor"));
                Assert.Equal("ULTRA-PROG-IR", frm.Text);

                // Save as refuses the sensor database
                LoadFromCatalogue(frm);
                // The target path lies inside the sensor database folder, which Save as must
                // refuse.
                shown = Dialogs(intoDb, DialogResult.OK);
                Window.Click(frm, "menu_Datei_SpeichernUnter", "menu_Datei_SpeichernUnter_Click");
                Assert.Equal(new[] { Lang.SPEICHERORTGLEICHDB }, shown.Skip(1));
                Assert.False(File.Exists(intoDb));
                // The refused target is neither written nor remembered as the set's path.
                Assert.Equal("", Window.Get<string>(frm, "sensorPath"));
            }
            finally
            {
                Close(frm);
                File.Delete(broken);
            }
        }

        [Fact]
        public void NewAsksClosesSessionAndClearsView()
        {
            string file = Temp("new.xml");
            PXProg_Frm frm = Window.Open();
            PXProg_Lib lib = Window.Lib(frm);
            try
            {
                Window.Click(frm, "tsb_ConnectInfrarot", "tsb_ConnectInfrarot_Click");
                // Connecting reads the set from the sensor; up to 10000 is allowed for the
                // session, the closed wait dialog and the loaded set.
                Assert.True(Ui.Pump(() => lib.SensorOpened && Wait.waitdialog == null && Window.Get<PXSonicSensor>(frm, "xmlSensor") != null, 10000));
                SaveAs(frm, file);
                Change(Window.Get<PXSonicSensor>(frm, "xmlSensor"));

                // No to the save question discards the change and lets New go on.
                List<string> shown = Dialogs(DialogResult.No);
                Window.Click(frm, "tsb_BtnNeu", "tsb_Neu_Click");
                // Exactly one dialog appears: the question about saving the changed set.
                Assert.Equal(new[] { Lang.MESSAGE_GEAENDERTE_DATEI_SPEICH }, shown);
                // New also closes the sensor session, which happens asynchronously.
                Assert.True(Ui.Pump(() => !lib.SensorOpened));
                Assert.Null(Window.Get<PXSonicSensor>(frm, "xmlSensor"));
                Assert.Null(Window.Get<UsrCtrls.SensorView.SensorViewPanel>(frm, "sensorViewPanel").Sensor);
                Assert.Equal("", Window.Get<TextBox>(frm, "tb_Sensorname").Text);
                Assert.Equal("ULTRA-PROG-IR", frm.Text);
                Assert.DoesNotContain(Lang.IR_SESSION_GEOEFFNET, Window.Output(frm));
                Assert.Equal(Lang.IR_SENSOR_NICHT_VERBUNDEN, Window.Get<ToolStripLabel>(frm, "tsb_lbl_SensorConnected").Text);
                Assert.False(Window.Get<ToolStripMenuItem>(frm, "menu_Extras_Simulation").Enabled);
                // without a set there is nothing to up- or download
                Assert.False(Window.Get<ToolStripButton>(frm, "tsb_Upload").Enabled);
                Assert.False(Window.Get<ToolStripButton>(frm, "tsb_Download").Enabled);
                // Without a set there is nothing left unsaved.
                Assert.True(Window.Get<bool>(frm, "saved"));
            }
            finally
            {
                Close(frm);
                File.Delete(file);
            }
        }

        [Fact]
        public void PrintSavesReportWhereNoViewerStarts()
        {
            string report = Temp("report.txt");
            PXProg_Frm frm = Window.Open();
            try
            {
                PXSonicSensor sensor = LoadFromCatalogue(frm);
                // Yes to the first dialog, which reports that the report cannot be shown, then the
                // report path for the save dialog.
                List<string> shown = Dialogs(DialogResult.Yes, report);
                Window.Click(frm, "menu_Datei_Drucken", "menu_Datei_Drucken_Click");
                Assert.Equal(Lang.PRINT_FEHLER_ANZEIGEN, shown[0]);
                string text = File.ReadAllText(report);
                // The report must contain the header, the sensor line with the shipped name, an
                // operating mode line and the first line of the description.
                Assert.Contains("## " + Lang.PRINT_HEAD, text);
                Assert.Contains("## " + Lang.PRINT_SENSOR + ": " + Shipped, text);
                Assert.Contains("\t # " + Lang.BETRIEBSART, text);
                Assert.Contains(Lang.TranslateXML(sensor.Beschreibung).Split('\n')[0].Trim(), text);
            }
            finally
            {
                Close(frm);
                File.Delete(report);
                // The test also removes pxprog.tmp from the application data folder.
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "pxprog.tmp"));
            }
        }

        [Fact]
        public void ExitAsksForChangedSetCancelKeepsWindowYesSaves()
        {
            string file = Temp("exit.xml");
            PXProg_Frm frm = Window.Open();
            try
            {
                PXSonicSensor sensor = LoadFromCatalogue(frm);
                SaveAs(frm, file);
                ushort blindzone = Change(sensor);

                // Cancel on the save question must stop the exit.
                List<string> shown = Dialogs(DialogResult.Cancel);
                Window.Click(frm, "menu_Datei_Beenden", "menu_Datei_Beenden_Click");
                Assert.Equal(new[] { Lang.MESSAGE_GEAENDERTE_DATEI_SPEICH }, shown);
                Assert.False(frm.IsDisposed);
                Assert.True(frm.Visible);
                // A cancelled exit leaves the USB connection in place.
                Assert.True(Window.Lib(frm).USBConnected);

                // closing the window: Yes saves the set, then the window closes
                Window.Answer(DialogResult.Yes);
                // Closing the window answers the save question with Yes, so the set is written
                // before the window is disposed.
                Window.Close(frm);
                Assert.True(frm.IsDisposed);
                // The file holds the changed blind zone, proving the save ran before the close.
                Assert.Equal(blindzone, Blindzone(PXProg_FileMgmt.LoadSensorFile(file)));
            }
            finally
            {
                Close(frm);
                File.Delete(file);
            }
        }

        [Fact]
        public void SimulationMovesEchoWithArrowKeysAndRestoresWindow()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                LoadFromCatalogue(frm);
                ToolStripMenuItem simulation = Window.Get<ToolStripMenuItem>(frm, "menu_Extras_Simulation");
                // While the simulation runs, infrared connection and printing are disabled.
                simulation.PerformClick();
                Assert.True(frm.simulationRunning);
                Assert.Equal(Lang.SIMU_BEENDEN, simulation.Text);
                Assert.False(Window.Get<ToolStripButton>(frm, "tsb_ConnectInfrarot").Enabled);
                Assert.False(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Drucken").Enabled);

                ushort start = Window.Get<ushort>(frm, "simuE1");
                // 0x100 and 0x101 are the Windows key-down and key-up messages; Right held for 300
                // ms must move the first echo further out.
                Key(frm, 0x100, Keys.Right);
                Ui.Wait(300);
                Key(frm, 0x101, Keys.Right);
                ushort moved = Window.Get<ushort>(frm, "simuE1");
                Assert.True(moved > start);
                // 200 ms after the key-up the echo must not move any more, and the view must show
                // the same value.
                Ui.Wait(200);
                Assert.Equal(moved, Window.Get<ushort>(frm, "simuE1"));
                Assert.Equal(moved, Window.Get<ushort>(Window.Get<UsrCtrls.SensorView.SensorViewPanel>(frm, "sensorViewPanel").sensorView, "echo1"));

                // A second click ends the simulation, stops its timer and restores the menu text
                // and buttons.
                simulation.PerformClick();
                Assert.False(frm.simulationRunning);
                Assert.False(Window.Get<Timer>(frm, "simulationTimer").Enabled);
                Assert.Equal(Lang.SIMU_STARTEN, simulation.Text);
                Assert.True(Window.Get<ToolStripButton>(frm, "tsb_ConnectInfrarot").Enabled);
                Assert.True(Window.Get<ToolStripMenuItem>(frm, "menu_Datei_Drucken").Enabled);
                // The output window ends with the end-of-simulation text and a newline.
                Assert.EndsWith(Lang.SIMU_BEENDET + "\n", Window.Output(frm));
            }
            finally
            {
                Close(frm);
            }
        }

        [Fact]
        public void LineRecorderRecordsClosesAndHandsWindowBack()
        {
            PXProg_Frm frm = Window.Open();
            PXProg_Lib lib = Window.Lib(frm);
            try
            {
                LoadFromCatalogue(frm);
                int recorded = 0;
                // Runs inside the modal recorder window: it starts recording, waits for at least
                // three values in the first channel, stops, waits until the library no longer
                // communicates, and closes the window.
                Dialogs((Action<Form>)(f =>
                {
                    Assert.IsType<GalveRix_Linienschreiber>(f);
                    UC_Linienschreiber uc = (UC_Linienschreiber)f.Controls[0];
                    Window.Find<Button>(uc, "btn_Start").PerformClick();
                    IList channels = Window.Get<IList>(Window.Find<Recorder.LineRecorder>(uc, "lineRecorder"), "channels");
                    // The count is assigned inside the condition so it is still known after the
                    // dialog returns.
                    Ui.Pump(() => (recorded = Window.Get<IList>(channels[0], "Values").Count) >= 3);
                    Window.Find<Button>(uc, "btn_Stop").PerformClick();
                    Ui.Pump(() => !lib.Communicating);
                    f.Close();
                }));
                Window.Click(frm, "menu_Extras_Linienschreiber", "menu_Extras_Linienschreiber_Click");
                Assert.True(recorded >= 3);
                // The linienschreiber flag is cleared only after the window closes, so the test
                // pumps until it turns false.
                Assert.True(Ui.Pump(() => !Window.Get<bool>(frm, "linienschreiber")));

                // a second time: one close timer handler, not one per opening
                Dialogs((Action<Form>)(f => f.Close()));
                Window.Click(frm, "menu_Extras_Linienschreiber", "menu_Extras_Linienschreiber_Click");
                Timer closeTimer = Window.Get<Timer>(frm, "linienschreiberCloseTim");
                // Opening the recorder twice must leave exactly one Tick handler on the close
                // timer.
                Assert.Single(Window.Get<EventHandler>(closeTimer, "Tick").GetInvocationList());
                Assert.True(Ui.Pump(() => !Window.Get<bool>(frm, "linienschreiber")));

                // the window's own handlers take the library back: the session opens
                Window.Click(frm, "tsb_ConnectInfrarot", "tsb_ConnectInfrarot_Click");
                // After the recorder closes, the window's own handlers must get the library back,
                // so connecting shows the sensor as connected.
                Assert.True(Ui.Pump(() => Window.Get<ToolStripLabel>(frm, "tsb_lbl_SensorConnected").Text == Lang.IR_SENSOR_VERBUNDEN));
                Assert.True(Ui.Pump(() => Wait.waitdialog == null, 10000));
            }
            finally
            {
                Close(frm);
            }
        }

        [Fact]
        public void HelpNamesShippedPageAndInfoShowsDongle()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                // the page the code opens (Mono on Linux opens no .htm; the code swallows that)
                Window.Click(frm, "menu_Hilfe_Hilfe", "menu_Hilfe_Hilfe_Click");
                // The test checks the help page on disk, since opening it may fail without error.
                string page = Path.Combine(Path.Combine(Application.StartupPath, "help"), "ULTRA-PROG-IR.htm");
                Assert.Contains("<title>ULTRA-PROG-IR", File.ReadAllText(page));

                Window.Click(frm, "menu_Hilfe_Info", "menu_Hilfe_Info_Click");
                About.AboutBox about = Window.Get<About.AboutBox>(frm, "about");
                Label text = Window.Find<Label>(about, "lbl_Text");
                // The dongle text arrives asynchronously, so the test waits until it appears.
                Assert.True(Ui.Pump(() => text.Text.Contains("ULTRA-PROG-IR USB")));
                Assert.True(about.Visible);
                Assert.Contains(Lang.ABOUT_GERAETBESCHREIBUNG + ": ULTRA-PROG-IR USB\nV1.07\n", text.Text);
                Assert.Contains(Lang.ABOUT_USB_PRODUCT + ": 0x", text.Text);
                Assert.Contains(Lang.ABOUT_USB_VENDOR + ": 0x23A1", text.Text);
                Assert.Contains("ULTRA-PROG-IR\n" + Lang.ABOUT_VERSION + ": 1.07.0.0", text.Text);
                about.Close();
            }
            finally
            {
                Close(frm);
            }
        }

        /// <summary>
        /// Datei > Sensor laden with the shipped description chosen in the catalogue
        /// </summary>
        static PXSonicSensor LoadFromCatalogue(PXProg_Frm frm)
        {
            // Chooses the shipped entry in the catalogue dialog and accepts it; the loaded set is
            // read from the window's field.
            Dialogs((Action<Form>)(f =>
            {
                Window.Find<ListBox>(f, "lb_Sensoren").SelectedItem = Shipped;
                ((Button)f.AcceptButton).PerformClick();
            }));
            Window.Click(frm, "menu_Datei_SensorOeffnen", "menu_Datei_SensorOeffnen_Click");
            return Window.Get<PXSonicSensor>(frm, "xmlSensor");
        }

        /// <summary>
        /// Datei > Speichern unter, the file name typed into the dialog
        /// </summary>
        static void SaveAs(PXProg_Frm frm, string file)
        {
            // The path is set before the click because the save dialog blocks until answered.
            Window.Answer(file);
            Window.Click(frm, "menu_Datei_SpeichernUnter", "menu_Datei_SpeichernUnter_Click");
        }

        /// <summary>
        /// the next modal dialogs in turn: keeps the text each shows, then answers it as Window.Answer does
        /// or hands it to an Action
        /// </summary>
        static List<string> Dialogs(params object[] steps)
        {
            // Returns at once; shown fills in later as the timer sees dialogs, so callers read it
            // after the click that opened them.
            List<string> shown = new List<string>();
            Queue<object> queue = new Queue<object>(steps);
            Form last = null;
            // Every 50 ms the timer checks the open forms for a new modal dialog.
            Timer seen = new Timer();
            seen.Interval = 50;
            seen.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // last keeps a dialog that is still open from being counted again on the next
                    // tick.
                    if (!f.Modal || !f.Visible || f == last)
                        continue;
                    last = f;
                    // Message boxes keep their text in the private field msgbox_text; any other
                    // dialog is recorded by its title.
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown.Add(message != null ? (string)message.GetValue(f) : f.Text);
                    object step = queue.Dequeue();
                    // The timer is disposed before the last step runs, so no further tick can fire
                    // while that step waits.
                    if (queue.Count == 0)
                        seen.Dispose();
                    if (step is Action<Form>)
                        ((Action<Form>)step)(f);
                    else
                        Window.Answer(step);
                    // Only one dialog is handled per tick.
                    return;
                }
            };
            seen.Enabled = true;
            return shown;
        }

        /// <summary>
        /// a key message handed to the application's message filters, as its message loop does
        /// </summary>
        static void Key(PXProg_Frm frm, int msg, Keys key)
        {
            // The key goes into WParam; each message filter of the application gets the message,
            // and their results are ignored.
            Message m = Message.Create(frm.Handle, msg, (IntPtr)key, IntPtr.Zero);
            foreach (IMessageFilter filter in (ArrayList)typeof(Application).GetField("message_filters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                filter.PreFilterMessage(ref m);
        }

        /// <summary>
        /// a parameter change in the model; returns the new blind zone
        /// </summary>
        static ushort Change(PXSonicSensor sensor)
        {
            // Raises the blind zone by 10, e.g. 100 becomes 110; SetBlindzone must accept the
            // value.
            MinMaxDef value = new MinMaxDef();
            bool prog = false;
            sensor.GetBlindzone(ref value, ref prog);
            value.Actual = (ushort)(value.Actual + 10);
            Assert.True(sensor.SetBlindzone(value));
            return (ushort)value.Actual;
        }

        /// <summary>
        /// Reads the current blind zone; the flag set by GetBlindzone is not used.
        /// </summary>
        static ushort Blindzone(PXSonicSensor sensor)
        {
            MinMaxDef value = new MinMaxDef();
            bool prog = false;
            sensor.GetBlindzone(ref value, ref prog);
            return (ushort)value.Actual;
        }

        static string Temp(string name)
        {
            // The 32 hex digits of a new GUID in front of the name keep temporary files from
            // different tests apart.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
        }

        /// <summary>
        /// closes the window unless the test did; a changed set is given up
        /// </summary>
        static void Close(PXProg_Frm frm)
        {
            // Nothing to do if the test already closed the window.
            if (frm.IsDisposed)
                return;
            // Marking the set saved keeps the close from asking about unsaved changes.
            Window.Set(frm, "saved", true);
            Window.Close(frm);
        }
    }
}
