/*
 * Tests drive the UC_Linienschreiber recorder control inside a plain host form, on top of a
 * started library with the dongle connected, and check its recorded channel values, dial readings,
 * labels and buttons. Run prepares the library state a test asks for, optionally opening the
 * sensor and starting the collector before the control is created, then hosts the control. It
 * hands the library, the control and its LineRecorder to the test body and tears everything down
 * in reverse order. Values and DialValue read the recorder's non-public "channels" list and "dial"
 * clocks by name, so the assertions see what was recorded rather than what was drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PXProg_LinienschreiberLib;
using Recorder;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// UC_Linienschreiber in its host form, with the main window's PXProg_Lib -> PXProg_ISI -> dongle stand-in
    /// </summary>
    public class LineRecorderTests
    {
        /// <summary>
        /// Passed to the control as its sensor parameters and expected, in this order, as the first
        /// five lines of the logged CSV file.
        /// </summary>
        static readonly string[] sensorParams = { "TEST-SENSOR", "0x210402010312", "20%", "50%", "First echo" };

        [Fact]
        public void RecordsStreamUntilStop()
        {
            // Neither sensor nor collector is started, so the control comes up idle and recording
            // begins only with the Start click.
            Run(false, false, (lib, uc, rec) =>
            {
                Window.Find<Button>(uc, "btn_Start").PerformClick();
                // Asking for three values proves a continuing stream rather than a single reply.
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 3));
                Assert.Contains("300", Window.Find<Label>(uc, "lbl_RangeText").Text);
                // The newest value is the last entry of the channel list.
                int distance = Values(rec, Lang.MESSWERT)[Values(rec, Lang.MESSWERT).Count - 1].Value;
                Assert.InRange(distance, 400, 2400);
                // Dial ampli1 follows the distance as 90 - distance / 50 with integer division; a
                // distance of 1200 gives 90 - 24 = 66, and 2400 gives 42.
                Assert.Equal(90 - distance / 50, DialValue(rec, "ampli1"));

                Window.Find<Button>(uc, "btn_Stop").PerformClick();
                // The start button is enabled again only after stopping has completed, so waiting
                // on it orders the checks that follow.
                Assert.True(Ui.Pump(() => Window.Find<Button>(uc, "btn_Start").Enabled));
                Assert.False(lib.Communicating);
                Assert.Equal(Lang.LS_BEREIT, Window.Find<Label>(uc, "lbl_Message").Text);
                // The first pause lets telegrams already under way arrive; the count taken
                // afterwards must not grow during the next 500 ms, which shows that recording
                // really ended.
                Ui.Wait(300);
                int count = Values(rec, Lang.MESSWERT).Count;
                Ui.Wait(500);
                Assert.Equal(count, Values(rec, Lang.MESSWERT).Count);
            });
        }

        [Fact]
        public void ContinuesCollectorOfMainWindow()
        {
            // Sensor opened and collector started before the control exists, so the control takes
            // over the running collector without a Start click.
            Run(true, true, (lib, uc, rec) =>
            {
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 2));
                // An enabled Stop button shows the control treats itself as recording from the
                // start.
                Assert.True(Window.Find<Button>(uc, "btn_Stop").Enabled);
                Assert.Contains("300", Window.Find<Label>(uc, "lbl_RangeText").Text);
            });
        }

        [Fact]
        public void SpeedAndTelegramTypeSwitch()
        {
            Run(false, false, (lib, uc, rec) =>
            {
                Window.Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 1));

                Menu(uc, "menu_Edit_Speed_Fast").PerformClick();
                // The Fast item sets 100 pixels per second and unchecks Mid, so the speed items
                // behave as one exclusive choice.
                Assert.Equal(100, rec.PixPerSec);
                Assert.False(Menu(uc, "menu_Edit_Speed_Mid").Checked);

                // the running collector stops, five channels replace the measured value
                Menu(uc, "menu_Extras_Messwert_Echo5").PerformClick();
                // Switching the telegram type ends the collector; recording has to be restarted by
                // hand.
                Assert.True(Ui.Pump(() => Window.Find<Button>(uc, "btn_Start").Enabled));
                Assert.False(lib.Communicating);
                // Values throws when no channel has the name, so this proves the measured value
                // channel is gone.
                Assert.Throws<InvalidOperationException>(() => Values(rec, Lang.MESSWERT));

                Window.Find<Button>(uc, "btn_Start").PerformClick();
                // Once ECHO5 has a value, the last ECHO1 value is read for comparison.
                Assert.True(Ui.Pump(() => Values(rec, Lang.ECHO5).Count >= 1));
                int echo1 = Values(rec, Lang.ECHO1)[Values(rec, Lang.ECHO1).Count - 1].Value;
                // Echoes are expected 150 apart: with echo1 at 1000, echo5 must be 1000 + 4 * 150
                // = 1600.
                Assert.Equal(echo1 + 4 * 150, Values(rec, Lang.ECHO5)[Values(rec, Lang.ECHO5).Count - 1].Value);
                // The fifth amplitude dial reads 40 below the first.
                Assert.Equal(DialValue(rec, "ampli1") - 40, DialValue(rec, "ampli5"));
            });
        }

        [Fact]
        public void LoggingWritesCsvThroughServer()
        {
            // A GUID in "N" format makes the file name unique, so parallel or repeated runs never
            // share a log file.
            string log = Path.Combine(Path.GetTempPath(), "echolog" + Guid.NewGuid().ToString("N") + ".csv");
            Run(false, false, (lib, uc, rec) =>
            {
                Menu(uc, "menu_Extras_Logging").PerformClick();
                // The toolstrip state label shows logging as switched on before any value is
                // recorded.
                Assert.Equal(Lang.LS_LOG_LBL_EIN, Window.Find<ToolStrip>(uc, "toolStrip1").Items["tslbl_LoggingState"].Text);
                Window.Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 5));

                // Stop asks whether to save, then for the file
                Window.Answer(DialogResult.Yes, log);
                Window.Find<Button>(uc, "btn_Stop").PerformClick();
            });
            // The file is read only after Run has returned, that is after the control, host and
            // library are released.
            string[] lines = File.ReadAllLines(log);
            File.Delete(log);
            // The log begins with the five sensor parameters exactly as passed to the control.
            Assert.Equal(sensorParams, lines.Take(5));
            // Five parameter lines, one more line, and at least five value lines, matching the
            // five values awaited before Stop.
            Assert.True(lines.Length >= 5 + 1 + 5);
            // Each value line has three semicolon-separated fields.
            Assert.Equal(3, lines[lines.Length - 1].Split(';').Length);
        }

        [Fact]
        public void SensorErrorAnswerShowsErrorMemory()
        {
            Run(true, false, (lib, uc, rec) =>
            {
                // an error answer of the sensor (to a write of the read-only SensorID) arrives while the recorder waits for the range
                lib.PXPROG_GwObj_TXRX_Write(PXSonicSensor.OBJ_SENSOR_ID, new byte[] { 0, 0 });
                Window.Find<Button>(uc, "btn_Start").PerformClick();
                // The message label must show the library's description of ECC_ERROR.
                string error = ErrorDescription.GetDescription(Error.ECC_ERROR);
                Assert.True(Ui.Pump(() => Window.Find<Label>(uc, "lbl_Message").Text == error));
                // After the error the message label turns disabled.
                Assert.True(Ui.Pump(() => !Window.Find<Label>(uc, "lbl_Message").Enabled));
                // No value is recorded and communication has ended, so the error stops the start
                // sequence.
                Assert.Empty(Values(rec, Lang.MESSWERT));
                Assert.False(lib.Communicating);
            });
        }

        /// <summary>
        /// main window: lib started, dongle connected (sensor opened, collector running); the recorder in its host form as GalveRix_Linienschreiber does
        /// </summary>
        static void Run(bool sensorOpened, bool collRunning, Action<PXProg_Lib, UC_Linienschreiber, LineRecorder> test)
        {
            // Order matters: LibStart, then USBConnect, and only after USBConnected turns true can
            // the sensor be opened.
            PXProg_Lib lib = Ui.NewLib();
            try
            {
                Assert.True(lib.LibStart());
                Assert.True(lib.USBConnect());
                Assert.True(Ui.Pump(() => lib.USBConnected));
                if (sensorOpened)
                {
                    lib.PXPROG_GwObj_Open();
                    Assert.True(Ui.Pump(() => lib.SensorOpened));
                }
                if (collRunning)
                    lib.PXPROG_CollObj_Start(PXSonicSensor.OBJ_MESSWERT, PXSonicSensor.OBJ_MESSWERT_EXP);
                Form host = new Form();
                UC_Linienschreiber uc = new UC_Linienschreiber(lib, host, collRunning, (ushort)(collRunning ? 3000 : 0), false, sensorParams);
                // The host takes the control's designed size before docking, so Fill keeps that
                // size.
                host.ClientSize = uc.Size;
                uc.Dock = DockStyle.Fill;
                host.Controls.Add(uc);
                host.Show();
                try
                {
                    // The LineRecorder is looked up by name inside the control.
                    test(lib, uc, Window.Find<LineRecorder>(uc, "lineRecorder"));
                }
                finally
                {
                    // Removing the control first keeps host.Dispose from disposing it;
                    // ReleaseLibrary lets go of the library before the outer finally disposes it.
                    host.Controls.Remove(uc);
                    uc.ReleaseLibrary();
                    host.Dispose();
                }
            }
            finally
            {
                // The library is disposed even when a start assertion fails before the host
                // exists.
                lib.Dispose();
            }
        }

        static ToolStripMenuItem Menu(Control uc, string name)
        {
            return Window.Get<ToolStripMenuItem>(uc, name);
        }

        /// <summary>
        /// Throws InvalidOperationException when no channel has the given name, which
        /// SpeedAndTelegramTypeSwitch relies on.
        /// </summary>
        static List<KeyValuePair<DateTime, int>> Values(LineRecorder rec, string channel)
        {
            foreach (object c in Window.Get<IList>(rec, "channels"))
                if (Window.Get<string>(c, "Name") == channel)
                    return Window.Get<List<KeyValuePair<DateTime, int>>>(c, "Values");
            throw new InvalidOperationException("no channel " + channel);
        }

        /// <summary>
        /// Reads the recorder's "dial" field, then its "clocks" list, matching each clock's "name";
        /// throws when none matches.
        /// </summary>
        static int DialValue(LineRecorder rec, string dial)
        {
            foreach (object c in Window.Get<IList>(Window.Get<object>(rec, "dial"), "clocks"))
                if (Window.Get<string>(c, "name") == dial)
                    return Window.Get<int>(c, "value");
            throw new InvalidOperationException("no dial " + dial);
        }
    }
}
