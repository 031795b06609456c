using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        static readonly string[] sensorParams = { "TEST-SENSOR", "0x210402010312", "20%", "50%", "First echo" };

        [Fact]
        public void RecordsStreamUntilStop()
        {
            Run(false, false, (lib, uc, rec) =>
            {
                Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 3));
                Assert.Contains("300", Find<Label>(uc, "lbl_RangeText").Text);
                int distance = Values(rec, Lang.MESSWERT)[Values(rec, Lang.MESSWERT).Count - 1].Value;
                Assert.InRange(distance, 400, 2400);
                Assert.Equal(90 - distance / 50, DialValue(rec, "ampli1"));

                Find<Button>(uc, "btn_Stop").PerformClick();
                Assert.True(Ui.Pump(() => Find<Button>(uc, "btn_Start").Enabled));
                Assert.False(lib.Communicating);
                Assert.Equal(Lang.LS_BEREIT, Find<Label>(uc, "lbl_Message").Text);
                Ui.Wait(300);
                int count = Values(rec, Lang.MESSWERT).Count;
                Ui.Wait(500);
                Assert.Equal(count, Values(rec, Lang.MESSWERT).Count);
            });
        }

        [Fact]
        public void ContinuesCollectorOfMainWindow()
        {
            Run(true, true, (lib, uc, rec) =>
            {
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 2));
                Assert.True(Find<Button>(uc, "btn_Stop").Enabled);
                Assert.Contains("300", Find<Label>(uc, "lbl_RangeText").Text);
            });
        }

        [Fact]
        public void SpeedAndTelegramTypeSwitch()
        {
            Run(false, false, (lib, uc, rec) =>
            {
                Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 1));

                Menu(uc, "menu_Edit_Speed_Fast").PerformClick();
                Assert.Equal(100, rec.PixPerSec);
                Assert.False(Menu(uc, "menu_Edit_Speed_Mid").Checked);

                // the running collector stops, five channels replace the measured value
                Menu(uc, "menu_Extras_Messwert_Echo5").PerformClick();
                Assert.True(Ui.Pump(() => Find<Button>(uc, "btn_Start").Enabled));
                Assert.False(lib.Communicating);
                Assert.Throws<InvalidOperationException>(() => Values(rec, Lang.MESSWERT));

                Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.ECHO5).Count >= 1));
                int echo1 = Values(rec, Lang.ECHO1)[Values(rec, Lang.ECHO1).Count - 1].Value;
                Assert.Equal(echo1 + 4 * 150, Values(rec, Lang.ECHO5)[Values(rec, Lang.ECHO5).Count - 1].Value);
                Assert.Equal(DialValue(rec, "ampli1") - 40, DialValue(rec, "ampli5"));
            });
        }

        [Fact]
        public void LoggingWritesCsvThroughServer()
        {
            string log = Path.Combine(Path.GetTempPath(), "echolog" + Guid.NewGuid().ToString("N") + ".csv");
            Run(false, false, (lib, uc, rec) =>
            {
                Menu(uc, "menu_Extras_Logging").PerformClick();
                Assert.Equal(Lang.LS_LOG_LBL_EIN, Find<ToolStrip>(uc, "toolStrip1").Items["tslbl_LoggingState"].Text);
                Find<Button>(uc, "btn_Start").PerformClick();
                Assert.True(Ui.Pump(() => Values(rec, Lang.MESSWERT).Count >= 5));

                // Stop asks whether to save, then for the file
                AnswerSaveDialogs(log);
                Find<Button>(uc, "btn_Stop").PerformClick();
            });
            string[] lines = File.ReadAllLines(log);
            File.Delete(log);
            Assert.Equal(sensorParams, lines.Take(5));
            Assert.True(lines.Length >= 5 + 1 + 5);
            Assert.Equal(3, lines[lines.Length - 1].Split(';').Length);
        }

        [Fact]
        public void SensorErrorAnswerShowsErrorMemory()
        {
            Run(true, false, (lib, uc, rec) =>
            {
                // an error answer of the sensor (to a write of the read-only SensorID) arrives while the recorder waits for the range
                lib.PXPROG_GwObj_TXRX_Write(8, new byte[] { 0, 0 });
                Find<Button>(uc, "btn_Start").PerformClick();
                string error = ErrorDescription.GetDescription(Error.ECC_ERROR);
                Assert.True(Ui.Pump(() => Find<Label>(uc, "lbl_Message").Text == error));
                Assert.True(Ui.Pump(() => !Find<Label>(uc, "lbl_Message").Enabled));
                Assert.Empty(Values(rec, Lang.MESSWERT));
                Assert.False(lib.Communicating);
            });
        }

        /// <summary>
        /// main window: lib started, dongle connected (sensor opened, collector running); the recorder in its host form as GalveRix_Linienschreiber does
        /// </summary>
        static void Run(bool sensorOpened, bool collRunning, Action<PXProg_Lib, UC_Linienschreiber, LineRecorder> test)
        {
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
                    lib.PXPROG_CollObj_Start(0x10, 7);
                Form host = new Form();
                UC_Linienschreiber uc = new UC_Linienschreiber(lib, host, collRunning, (ushort)(collRunning ? 3000 : 0), false, sensorParams);
                host.ClientSize = uc.Size;
                uc.Dock = DockStyle.Fill;
                host.Controls.Add(uc);
                host.Show();
                try
                {
                    test(lib, uc, Find<LineRecorder>(uc, "lineRecorder"));
                }
                finally
                {
                    host.Controls.Remove(uc);
                    uc.ReleaseLibrary();
                    host.Dispose();
                }
            }
            finally
            {
                lib.Dispose();
            }
        }

        static T Find<T>(Control uc, string name) where T : Control
        {
            return (T)uc.Controls.Find(name, true)[0];
        }

        static ToolStripMenuItem Menu(Control uc, string name)
        {
            return (ToolStripMenuItem)Field(uc, name);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static List<KeyValuePair<DateTime, int>> Values(LineRecorder rec, string channel)
        {
            foreach (object c in (IList)Field(rec, "channels"))
                if ((string)Field(c, "Name") == channel)
                    return (List<KeyValuePair<DateTime, int>>)Field(c, "Values");
            throw new InvalidOperationException("no channel " + channel);
        }

        static int DialValue(LineRecorder rec, string dial)
        {
            foreach (object c in (IList)Field(Field(rec, "dial"), "clocks"))
                if ((string)Field(c, "name") == dial)
                    return (int)Field(c, "value");
            throw new InvalidOperationException("no dial " + dial);
        }

        /// <summary>
        /// answers the modal question with yes and the save dialog with the file
        /// </summary>
        static void AnswerSaveDialogs(string file)
        {
            Timer answer = new Timer();
            answer.Interval = 200;
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Text == Lang.MESSAGE_FRAGE)
                    {
                        f.DialogResult = DialogResult.Yes;
                        return;
                    }
                    if (f.Modal)
                    {
                        foreach (Control c in f.Controls)
                            if (c is ComboBox && c.Text == "echolog.csv")
                                c.Text = file;
                        answer.Dispose();
                        ((Button)f.AcceptButton).PerformClick();
                        return;
                    }
                }
            };
            answer.Enabled = true;
        }
    }
}
