/*
 * Drives the main window PXProg_Frm through whole sensor jobs and checks the text it writes to its
 * output. The tests reach its private controls, fields and handlers by name through Window. Each
 * test opens a window, connects through Connect, and closes the window in finally so that a failed
 * assertion still frees it. Connect clicks the infrared button, then waits until the library
 * reports the sensor opened and Idle finds no telegram under way. Output checks first take the
 * output length as a mark and look only at text after it, so lines from the connect or earlier
 * steps do not count. Edit and Tab find a tab's control and call its Leave handler directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalveRix.UsrCtrls;
using GalveRix.UsrCtrls.SensorView;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// main window, sensor jobs against the dongle stand-in: IR session, Upload, Download, editing,
    /// distance, Poti live, sensor menu, expert mode
    /// </summary>
    public class SensorJobTests
    {
        [Fact]
        public void ConnectFindsSensorTypeShowsViewAndReadsParameters()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                SensorViewPanel panel = Window.Get<SensorViewPanel>(frm, "sensorViewPanel");
                // The label, sensor name and description all come from the description matched to
                // the connected sensor during Connect.
                Assert.Equal(Lang.IR_SENSOR_VERBUNDEN, Window.Get<ToolStripLabel>(frm, "tsb_lbl_SensorConnected").Text);
                Assert.Equal("ULTRA-M30-6000-2S1A", Window.Get<TextBox>(frm, "tb_Sensorname").Text);
                Assert.Contains("Ultraschallsensor M30", Window.Get<RichTextBox>(frm, "rtb_describtion").Text);
                // Tab titles are compared as an ordered sequence, so a reordered or added page
                // fails here; Tab<T>(frm, n) relies on this order, so Tab<ParameterSchalt>(frm, 1)
                // is the page titled SCHALTAUSGANG + " 2".
                Assert.Equal(new[] { Lang.SCHALTAUSGANG + " 1", Lang.SCHALTAUSGANG + " 2", Lang.ANALOGAUSGANG + " 1", Lang.ERFASSUNGSBEREICH, Lang.EINGANGSVERHALTEN, Lang.AUSWERTUNG },
                    panel.tabCtrl.TabPages.Cast<TabPage>().Select(p => p.Text));
                // Every value read on connect is logged; this one is SP1 of the second switch
                // output, whose 1500 must also appear in that page's txt_SP1.
                Assert.Contains(Lang.GELESEN + ": " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP1 + ": 1500 mm", Window.Output(frm));
                Assert.Equal("1500", Window.Get<TextBox>(Tab<ParameterSchalt>(frm, 1), "txt_SP1").Text);

                // disconnect, the button connects again
                Window.Click(frm, "tsb_ConnectInfrarot", "tsb_ConnectInfrarot_Click");
                // Clicking the button while a session is open closes it; the wait also needs the
                // private clicked flag cleared, because Connect refuses to start while it is set.
                Assert.True(Ui.Pump(() => !Window.Lib(frm).SensorOpened && !Window.Get<bool>(frm, "clicked")));
                Assert.Equal(Lang.IR_VERBINDE_SENSOR, Window.Get<ToolStripButton>(frm, "tsb_ConnectInfrarot").Text);
                // EndsWith with the trailing newline requires the close message to be the last
                // line, so nothing was logged after the session closed.
                Assert.EndsWith(Lang.IR_SESSION_GESCHLOSSEN + "\n", Window.Output(frm));
                Connect(frm);
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void SensorIdInNoDescriptionGivesMessageAndFreesButton()
        {
            // The sensors folder is moved aside so that no description matches the ID read on
            // connect; finally moves it back if the test stops early, so later tests still find
            // it.
            string sensors = Path.Combine(Application.StartupPath, "sensors");
            PXProg_Frm frm = Window.Open();
            List<string> messages = new List<string>();
            // Message box texts are only reachable through a private field, so open forms are
            // polled by a timer until recorder is disposed.
            Timer recorder = Messages(messages);
            try
            {
                Directory.Move(sensors, sensors + ".aside");
                // OK is preset as the answer for the message box that the failed lookup raises.
                Window.Answer(DialogResult.OK);
                // With opens false Connect only clicks; waiting for SensorOpened would fail
                // because the session closes again once no description is found.
                Connect(frm, false);
                // The wait ends only when the session is closed, the button is unlocked and
                // exactly one message box has been seen.
                Assert.True(Ui.Pump(() => !Window.Lib(frm).SensorOpened && !Window.Get<bool>(frm, "clicked") && messages.Count == 1));
                Assert.Equal(Lang.SENSOR_DB_NICHT_GEFUNDEN, messages[0]);
                // With no description loaded, the sensor menu, Upload and Download must stay
                // disabled.
                Assert.False(Window.Get<ToolStripMenuItem>(frm, "menu_Sensor").Enabled);
                Assert.False(Window.Get<ToolStripButton>(frm, "tsb_Upload").Enabled);
                Assert.False(Window.Get<ToolStripButton>(frm, "tsb_Download").Enabled);
                // Restoring the folder and connecting again shows the same window recovers without
                // being reopened.
                Directory.Move(sensors + ".aside", sensors);
                Connect(frm);
            }
            finally
            {
                recorder.Dispose();
                if (Directory.Exists(sensors + ".aside"))
                    Directory.Move(sensors + ".aside", sensors);
                Window.Close(frm);
            }
        }

        [Fact]
        public void UploadReadsSensorIntoView()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                // With SofortSchreiben off, the edit changes only the loaded description and is
                // not sent, so the sensor keeps its own value.
                SofortSchreiben(frm, false);
                ParamCtrl auswertung = Tab<ParamCtrl>(frm);
                Edit(auswertung, "txt_Mindestamplitude", "40", "txt_MinAmpli_Leave");
                // Mindestamplitude reads the window's in-memory description, so 40 here shows the
                // edit reached the model but says nothing about the sensor.
                Assert.Equal(40, Mindestamplitude(frm));

                Window.Click(frm, "tsb_Upload", "tsb_Upload_Click");
                Idle(frm);
                // Upload reads every value back from the sensor, so the unsent 40 is replaced by
                // the sensor's 20 in both the model and the text box.
                Assert.Equal(20, Mindestamplitude(frm));
                Assert.Equal("20", Window.Get<TextBox>(auswertung, "txt_Mindestamplitude").Text);
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void DownloadWritesAllVerifiedByReadBack()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                SofortSchreiben(frm, false);
                ParameterSchalt s2 = Tab<ParameterSchalt>(frm, 1);
                // Both hysteresis edits on output 2 are held back because SofortSchreiben is off,
                // so the Download that follows is what sends them.
                Edit(s2, "txt_HystereseSP1Wert", "35", "txt_HystereseSP1Wert_Leave");
                Edit(s2, "txt_HystereseSP2Wert", "45", "txt_HystereseSP2Wert_Leave");

                int mark = Window.Output(frm).Length;
                Window.Click(frm, "tsb_Download", "tsb_Download_Click");
                Idle(frm);
                string output = Window.Output(frm).Substring(mark);
                // Download writes each value and reads it back, and no line may report a failed
                // verification. The unedited Mindestamplitude is also reported verified, so
                // Download sends the whole set and not only the changed values.
                Assert.DoesNotContain(Lang.VER_NICHT_ERFOLGREICH, output);
                Assert.Contains(Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP1 + "; " + Lang.VER_ERFOLGREICH, output);
                Assert.Contains(Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP2 + "; " + Lang.VER_ERFOLGREICH, output);
                Assert.Contains(Lang.MINDESTAMPLI + "; " + Lang.VER_ERFOLGREICH, output);

                mark = Window.Output(frm).Length;
                // A fresh Upload must read the SP2 hysteresis as 45, which shows the value reached
                // the sensor and not only the view.
                Window.Click(frm, "tsb_Upload", "tsb_Upload_Click");
                Idle(frm);
                Assert.Contains(Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP2 + " :45", Window.Output(frm).Substring(mark));
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void EditInEachTabIsWrittenOnceAndMarksTitle()
        {
            string file = Path.Combine(Path.GetTempPath(), "SensorJobTests.xml");
            // A copy of the shipped description is opened from the temp folder, so the title can
            // name it and the file can be deleted without touching the database.
            File.Copy(Path.Combine(Path.Combine(Application.StartupPath, "sensors"), "ULTRA-M30-6000-2S1A.xml"), file, true);
            PXProg_Frm frm = Window.Open();
            try
            {
                // a set from a file, written with Download, which opens the session
                Window.Answer(file);
                Window.Click(frm, "tsb_Oeffnen", "tsb_Oeffnen_Click");
                Window.Click(frm, "tsb_Download", "tsb_Download_Click");
                // Download opens the session itself when none is open; SensorOpened is awaited
                // before Idle because Idle alone could pass before the first telegram is queued.
                Assert.True(Ui.Pump(() => Window.Lib(frm).SensorOpened));
                Idle(frm);
                // After opening a file, the title carries its path with no change mark yet.
                Assert.Equal("ULTRA-PROG-IR - " + file, frm.Text);

                int mark = Window.Output(frm).Length;
                // SofortSchreiben is not switched off here, so each Leave handler sends its value
                // at once; Idle after each edit lets that write and verification finish before the
                // next edit.
                Edit(Tab<ParamCtrl>(frm), "txt_Mindestamplitude", "30", "txt_MinAmpli_Leave");
                Idle(frm);
                Edit(Tab<ParamCtrl2>(frm), "txt_Blindzone", "250", "txt_Blindzone_Leave");
                Idle(frm);
                Edit(Tab<ParameterSchalt>(frm), "txt_SP1", "1100", "txt_SP1_Leave");
                Idle(frm);
                Edit(Tab<AnalogCtrl>(frm), "txt_AnfangAnalog", "300", "txt_AnfangAnalog_Leave");
                Idle(frm);
                Edit(Tab<Eingangsverhalten>(frm), "txt_EB_Anfang", "300", "txt_EB_Anfang_Leave");
                Idle(frm);
                string output = Window.Output(frm).Substring(mark);
                // Lines counts whole output lines equal to the text, so Assert.Single shows each
                // parameter was verified exactly once; a second write of the same value would give
                // two lines.
                foreach (string param in new[] { Lang.MINDESTAMPLI, Lang.BLINDZONE, Lang.SCHALTAUSGANG + " 1 " + Lang.SCHALT_SP1,
                                                 Lang.ANALOGAUSGANG + " " + Lang.ANFANG, Lang.POT_EINSTELLBEREICH + " " + Lang.ANFANG })
                    Assert.Single(Lines(output, param + "; " + Lang.VER_ERFOLGREICH));
                Assert.Equal(30, Mindestamplitude(frm));
                // After the edits the title ends in " *", which marks unsaved changes.
                Assert.Equal("ULTRA-PROG-IR - " + file + " *", frm.Text);
            }
            finally
            {
                // changed set: do not save
                Window.Answer(DialogResult.No);
                Window.Close(frm);
                // File.Delete does not throw when the file is absent, so cleanup also works if the
                // copy step failed.
                File.Delete(file);
            }
        }

        [Fact]
        public void EditRulesOutOfRangeAndSofortSchreiben()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                ParamCtrl auswertung = Tab<ParamCtrl>(frm);
                // written is the log text for a successful programming of Mindestamplitude, so its
                // absence shows nothing was sent.
                string written = Lang.MINDESTAMPLI + " " + Lang.PROGRAMMIERT;

                // outside MIN/MAX: refused, nothing written
                int mark = Window.Output(frm).Length;
                Edit(auswertung, "txt_Mindestamplitude", "500", "txt_MinAmpli_Leave");
                Idle(frm);
                Assert.Contains(Lang.MIN_MAX_FEHLER, Window.Output(frm).Substring(mark));
                Assert.DoesNotContain(written, Window.Output(frm).Substring(mark));
                // The model still holds 20, so a refused value reaches neither the sensor nor the
                // model.
                Assert.Equal(20, Mindestamplitude(frm));

                // beyond 16 bits: refused as an invalid value
                Edit(Tab<ParameterSchalt>(frm), "txt_SP1", "70000", "txt_SP1_Leave");
                // 70000 is above 65535, the largest UInt16, so SP1 reports an invalid value
                // instead of a range error.
                Assert.Contains(Lang.SCHALT_SP1 + " " + Lang.UNGUELTIGER_WERT, Window.Output(frm).Substring(mark));

                // "Sofort schreiben" off holds the write back; on again: Cancel keeps it off
                SofortSchreiben(frm, false);
                Edit(auswertung, "txt_Mindestamplitude", "30", "txt_MinAmpli_Leave");
                Idle(frm);
                // The mark is not moved, so this check also covers the refused edits above.
                Assert.DoesNotContain(written, Window.Output(frm).Substring(mark));
                Window.Answer(DialogResult.Cancel);
                SofortSchreiben(frm, true);
                // Cancel answers the question raised by switching on, leaves the box unchecked and
                // keeps the held edit of 30 unsent.
                Assert.False(Window.Get<MyToolStripCheckBox>(frm, "tsb_cbo_SofortSchreiben").Checked);

                // on again, SendDirect: Download
                Window.Answer("");
                SofortSchreiben(frm, true);
                Idle(frm);
                // After switching on, the held Mindestamplitude edit is reported verified and the
                // box stays checked.
                Assert.Contains(Lang.MINDESTAMPLI + "; " + Lang.VER_ERFOLGREICH, Window.Output(frm).Substring(mark));
                Assert.True(Window.Get<MyToolStripCheckBox>(frm, "tsb_cbo_SofortSchreiben").Checked);
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void DistanceShowsEchoesAndEcho5Telegram()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                SensorView view = Window.Get<SensorViewPanel>(frm, "sensorViewPanel").sensorView;
                // tsb_Abstand toggles the distance display; echo1Str is filled once the first echo
                // arrives, and echo1 must lie in 400..2400 inclusive.
                Window.Get<ToolStripButton>(frm, "tsb_Abstand").PerformClick();
                Assert.True(Ui.Pump(() => Window.Get<string>(view, "echo1Str") != ""));
                Assert.InRange(Window.Get<ushort>(view, "echo1"), 400, 2400);
                Assert.True(view.ShowDistance);

                // an edit pauses the measurement, is written and verified, then the echoes go on
                Edit(Tab<ParamCtrl>(frm), "txt_Mindestamplitude", "30", "txt_MinAmpli_Leave");
                // The write succeeds while measurement runs; the wait ends once its verification
                // is the last output line.
                Assert.True(Ui.Pump(() => Window.Output(frm).EndsWith(Lang.MINDESTAMPLI + "; " + Lang.VER_ERFOLGREICH + "\n")));
                // Clearing echo1Str and waiting for it to refill shows the measurement resumed
                // after the write.
                Window.Set(view, "echo1Str", "");
                Assert.True(Ui.Pump(() => Window.Get<string>(view, "echo1Str") != ""));

                // Choosing the Echo5 telegram shows numUpDown for the echo count; with 5 set,
                // echo5Str must fill and the fifth echo must be farther than the first.
                Window.Click(frm, "menu_Extras_MesswertTelegramme_Echo5", "menu_Extras_MesswertTelegramme_Click");
                NumericUpDown echos = Window.Get<NumericUpDown>(view, "numUpDown");
                Assert.True(echos.Visible);
                echos.Value = 5;
                Assert.True(Ui.Pump(() => Window.Get<string>(view, "echo5Str") != ""));
                Assert.True(Window.Get<ushort>(view, "echo5") > Window.Get<ushort>(view, "echo1"));
                // Switching back to the measured-value telegram hides the echo count selector.
                Window.Click(frm, "menu_Extras_MesswertTelegramme_Messwert", "menu_Extras_MesswertTelegramme_Click");
                Assert.False(echos.Visible);
                // the maximum is raised before the echo count is set
                view.InitEchoNumUpDown(true, 3, 5);
                Assert.Equal(3, echos.Value);

                // A second press of tsb_Abstand stops the distance display.
                Window.Get<ToolStripButton>(frm, "tsb_Abstand").PerformClick();
                Assert.False(view.ShowDistance);
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void PotiLivePollsPotentiometerValues()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                SofortSchreiben(frm, false);
                ParameterSchalt s1 = Tab<ParameterSchalt>(frm);
                // SofortSchreiben is off, so the 1234 typed into SP1 of the first switch output
                // stays in the view only.
                Edit(s1, "txt_SP1", "1234", "txt_SP1_Leave");

                Eingangsverhalten eingang = Tab<Eingangsverhalten>(frm);
                CheckBox live = Window.Get<CheckBox>(eingang, "cbo_PotiLive");
                Assert.True(live.Enabled);
                live.Checked = true;
                // The wait passes once Poti live polling overwrites the typed 1234 with 1000 read
                // from the sensor.
                Assert.True(Ui.Pump(() => Window.Get<TextBox>(s1, "txt_SP1").Text == "1000"));
                live.Checked = false;
                // Unchecking must stop the private onlinePotiTimer of the tab and also clear
                // onlinePotiFlag in the window; both are checked because they live in different
                // objects.
                Assert.True(Ui.Pump(() => !Window.Get<Timer>(eingang, "onlinePotiTimer").Enabled));
                Assert.False(Window.Get<bool>(frm, "onlinePotiFlag"));
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void SensorMenuAnswersInOutput()
        {
            PXProg_Frm frm = Window.Open();
            try
            {
                Connect(frm);
                // Each Menu call marks the output and returns only the new text, so every item's
                // answer is checked on its own.
                Assert.Contains(Lang.GELESEN + ": " + Lang.IR_SENSOR_ID + ": ", Menu(frm, "menu_Sensor_SensorId"));
                Assert.Contains(Lang.GELESEN + ": " + Lang.STATUS_MESSUNG, Menu(frm, "menu_Sensor_StatusMessung"));
                Assert.Contains(Lang.GESPEICHERTER_FEHLER + ": ", Menu(frm, "menu_Sensor_Fehlerspeicher"));
                Assert.Contains(Lang.FEHLER_ZURUECKGESETZT, Menu(frm, "menu_Sensor_FehlerspeicherZurueck"));

                // A written edit of 30 gives the factory reset below something to undo.
                Edit(Tab<ParamCtrl>(frm), "txt_Mindestamplitude", "30", "txt_MinAmpli_Leave");
                Idle(frm);
                // Yes confirms the reset question; afterwards the sensor reports Mindestamplitude
                // 20, and that value also returns to the text box.
                Window.Answer(DialogResult.Yes);
                Assert.Contains(Lang.GELESEN + ": " + Lang.MINDESTAMPLI + ": 20", Menu(frm, "menu_Sensor_Werkseinstellung"));
                Assert.Equal("20", Window.Get<TextBox>(Tab<ParamCtrl>(frm), "txt_Mindestamplitude").Text);
            }
            finally
            {
                Window.Close(frm);
            }
        }

        [Fact]
        public void ExpertModeShowsExpertTabWithSensorBytes()
        {
            PXProg_Frm frm = Window.Open();
            About.AboutBox about = null;
            try
            {
                Connect(frm);
                // Without expert mode, the calibration status is not read on connect.
                Assert.DoesNotContain(Lang.STATUS_ABGLEICH, Window.Output(frm));
                Window.Click(frm, "menu_Hilfe_Info", "menu_Hilfe_Info_Click");
                about = Window.Get<About.AboutBox>(frm, "about");
                // Releasing B on the about box panel switches expert mode on; OnKeyUp is protected
                // on Control, so it is invoked by name.
                Window.Call(Window.Get<Panel>(about, "panel"), "OnKeyUp", new KeyEventArgs(Keys.B));

                // Single fails unless exactly one tab titled EXPERTENANZEIGE exists in
                // tec_DescNotice, and its first control must be the window's expertTab.
                TabPage page = Window.Get<TabControl>(frm, "tec_DescNotice").TabPages.Cast<TabPage>().Single(p => p.Text == Lang.EXPERTENANZEIGE);
                ExpertTab expert = Window.Get<ExpertTab>(frm, "expertTab");
                Assert.Same(expert, page.Controls[0]);
                Assert.True(Window.Get<SensorViewPanel>(frm, "sensorViewPanel").Expertmode);

                // The label is cleared first, so the text checked below can only come from this
                // Upload.
                Window.Get<Label>(expert, "lbl_Abgleich").Text = "";
                Window.Click(frm, "tsb_Upload", "tsb_Upload_Click");
                Idle(frm);
                // In expert mode Upload also reads the calibration status, shown with the error
                // status as one hex byte each.
                Assert.Contains(Lang.GELESEN + ": " + Lang.STATUS_ABGLEICH, Window.Output(frm));
                Assert.Equal(Lang.EXP_ABGLEICH + ": 0x00", Window.Get<Label>(expert, "lbl_Abgleich").Text);
                Assert.Equal(Lang.EXP_FEHLERSTATUS + ": 0x00", Window.Get<Label>(expert, "lbl_Fehler").Text);
            }
            finally
            {
                // about stays null if the test stopped before the Info dialog was opened.
                if (about != null)
                    about.Close();
                Window.Close(frm);
            }
        }

        /// <summary>
        /// "Verbinde Sensor" (once the stale session of the start is closed) and waits until all is read
        /// </summary>
        private static void Connect(PXProg_Frm frm, bool opens = true)
        {
            // The assertion fails with "button locked" if the clicked flag from an earlier click
            // never clears.
            Assert.True(Ui.Pump(() => !Window.Get<bool>(frm, "clicked")), "button locked");
            Window.Click(frm, "tsb_ConnectInfrarot", "tsb_ConnectInfrarot_Click");
            // Callers that expect the connect to fail return right after the click.
            if (!opens)
                return;
            // SensorOpened is awaited first, since Idle alone could hold before the first telegram
            // is queued.
            Assert.True(Ui.Pump(() => Window.Lib(frm).SensorOpened));
            Idle(frm);
        }

        /// <summary>
        /// waits until no telegram is under way
        /// </summary>
        private static void Idle(PXProg_Frm frm)
        {
            // All three conditions must hold together: the library is not communicating, no wait
            // dialog is open and the send queue is empty. A queued telegram while the library is
            // briefly idle still counts as busy.
            Assert.True(Ui.Pump(() => !Window.Lib(frm).Communicating && Wait.waitdialog == null
                && !Window.Get<SendQueue>(frm, "sendQueue").SendStuffAvailable()), "telegrams under way");
        }

        private static void SofortSchreiben(PXProg_Frm frm, bool on)
        {
            Window.Get<MyToolStripCheckBox>(frm, "tsb_cbo_SofortSchreiben").Checked = on;
        }

        /// <summary>
        /// the control in the n-th tab page of its kind
        /// </summary>
        private static T Tab<T>(PXProg_Frm frm, int n = 0) where T : Control
        {
            // Pages are taken in tab order and filtered by the type of their first control, so n
            // counts only pages of type T; ParameterSchalt with n = 1 is the second switch output
            // page.
            return Window.Get<SensorViewPanel>(frm, "sensorViewPanel").tabCtrl.TabPages.Cast<TabPage>()
                .Select(p => p.Controls[0]).OfType<T>().ElementAt(n);
        }

        /// <summary>
        /// the user types a value and leaves the text box
        /// </summary>
        private static void Edit(Control ctrl, string textbox, string value, string leave)
        {
            TextBox box = Window.Get<TextBox>(ctrl, textbox);
            box.Text = value;
            // Setting Text alone writes nothing; calling the Leave handler with the box as sender
            // runs the check and the write, as leaving the box would.
            Window.Call(ctrl, leave, box, EventArgs.Empty);
        }

        private static int Mindestamplitude(PXProg_Frm frm)
        {
            MinMaxDef value = new MinMaxDef();
            bool uprog = false;
            // The value comes from the window's in-memory description, not from the sensor; uprog
            // only satisfies the signature.
            Window.Get<PXSonicSensor>(frm, "xmlSensor").GetMindestamplitude(ref value, ref uprog);
            // Actual is cast to UInt16, so the result lies in 0..65535.
            return (UInt16)value.Actual;
        }

        /// <summary>
        /// a Sensor menu item; returns the output it gives
        /// </summary>
        private static string Menu(PXProg_Frm frm, string item)
        {
            int mark = Window.Output(frm).Length;
            Window.Click(frm, item, "menu_Sensor_Click");
            Idle(frm);
            return Window.Output(frm).Substring(mark);
        }

        private static IEnumerable<string> Lines(string output, string text)
        {
            // Only lines equal to text count, not lines that merely contain it, so a longer line
            // with the same prefix does not match.
            return output.Split('\n').Where(l => l == text);
        }

        /// <summary>
        /// records the texts of the message boxes shown from now on
        /// </summary>
        private static Timer Messages(List<string> texts)
        {
            // seen records each form once, so a box still open at the next tick is not counted
            // twice; a form counts as a message box when it has a private instance field
            // msgbox_text.
            List<Form> seen = new List<Form>();
            Timer timer = new Timer();
            // A Windows Forms Timer ticks on the UI thread's message loop, so polling happens only
            // while messages are pumped.
            timer.Interval = 20;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null && !seen.Contains(f))
                    {
                        seen.Add(f);
                        texts.Add((string)text.GetValue(f));
                    }
                }
            };
            // The caller owns the timer and must dispose it, or it goes on polling during later
            // tests.
            timer.Enabled = true;
            return timer;
        }
    }
}
