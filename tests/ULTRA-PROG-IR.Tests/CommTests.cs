/*
 * Tests that drive PXProg_Lib from start through USB connection, device queries, a sensor session,
 * reads and writes, a logged collection run, closing and disposal, plus two error paths. Every
 * answer comes through an event, so each test hooks local variables to the events first, sends a
 * request, and then waits with Ui.Pump until the variable is set before asserting. The tests
 * depend on call order: LibStart before USBConnect, a connection before requests, and an open
 * session before object transfers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// PXProg_Lib -> PXProg_ISI -> PX_CommWrapper -> dongle stand-in
    /// </summary>
    public class CommTests
    {
        /// <summary>
        /// Keeps the received bytes and the time difference of each TXRX event; the other two
        /// arguments are not kept.
        /// </summary>
        class Answer
        {
            public byte[] Received;
            public double TimeDiff;
        }

        [Fact]
        public void LibTalksToDongleAndSensorThroughServer()
        {
            // All handlers are attached before LibStart, so no event raised during start or
            // connection is missed.
            PXProg_Lib lib = Ui.NewLib();
            bool connected = false, closed = false, stopped = false;
            string version = null, name = null, vendor = null, device = null;
            uint session = 0;
            SensorID id = null;
            List<Answer> answers = new List<Answer>();
            lib.DeviceConnected += () => connected = true;
            lib.OnUSBPXP_SysObj_Version += v => version = v;
            lib.OnUSBPXP_SysObj_Name += n => name = n;
            lib.OnUSBPXP_SysObj_Vendor += v => vendor = v;
            lib.OnUSBPXP_SysObj_Device += d => device = d;
            lib.OnPXPROG_GwObj_Open += (s, sensor) => { session = s; id = sensor; };
            lib.OnPXPROG_GwObj_Close += () => closed = true;
            lib.OnPXPROG_CollObj_Stop += () => stopped = true;
            lib.OnPXPROG_GwObj_TXRX += (c, r, t, d) => answers.Add(new Answer { Received = r, TimeDiff = d });

            // Each system object request is waited for on its own before the next one is sent.
            Assert.True(lib.LibStart());
            Assert.True(lib.USBConnect());
            Assert.True(Ui.Pump(() => connected));
            Assert.True(lib.USBConnected);

            lib.USBPXP_SysObj_Version();
            Assert.True(Ui.Pump(() => version != null));
            lib.USBPXP_SysObj_Name();
            Assert.True(Ui.Pump(() => name != null));
            lib.USBPXP_SysObj_Vendor();
            Assert.True(Ui.Pump(() => vendor != null));
            lib.USBPXP_SysObj_Device();
            Assert.True(Ui.Pump(() => device != null));
            Assert.Equal("0x23A1", vendor);
            Assert.Equal("0x0102", device);
            Assert.StartsWith("V", version);
            Assert.NotEqual("", name);

            lib.PXPROG_GwObj_Open();
            Assert.True(Ui.Pump(() => id != null));
            Assert.True(lib.SensorOpened);
            Assert.NotEqual(0u, session);
            // The first six characters of the sensor ID must not all be zeros.
            Assert.NotEqual("000000", id.ToString().Substring(0, 6));

            lib.PXPROG_GwObj_TXRX_Write(PXSonicSensor.OBJ_SONDERFUNKTION, new byte[] { 0x34, 0x12 });
            Assert.True(Ui.Pump(() => answers.Count == 1));
            // The write is answered with the single byte 46; the read answer begins with that same
            // byte, followed by the two written bytes 0x34, 0x12 and a 0.
            Assert.Equal(new byte[] { 46 }, answers[0].Received);
            lib.PXPROG_GwObj_TXRX_Read(PXSonicSensor.OBJ_SONDERFUNKTION, PXSonicSensor.OBJ_SONDERFUNKTION_EXP);
            Assert.True(Ui.Pump(() => answers.Count == 2));
            Assert.Equal(new byte[] { 46, 0x34, 0x12, 0 }, answers[1].Received);

            string log = Path.GetTempFileName();
            // The first of these header strings must come back as the first line of the log.
            lib.StartLogging(new string[] { "TEST-SENSOR", "0x1", "20%", "50%", "First echo" });
            answers.Clear();
            // Cleared so that the indexes below count only collection answers.
            lib.PXPROG_CollObj_Start(PXSonicSensor.OBJ_MESSWERT, PXSonicSensor.OBJ_MESSWERT_EXP);
            // The collection runs until Stop is sent; at least five answers are awaited first.
            Assert.True(Ui.Pump(() => answers.Count >= 5));
            lib.PXPROG_CollObj_Stop();
            Assert.True(Ui.Pump(() => stopped));
            lib.StopLogging(log);
            // Each of the first five answers is seven bytes long and carries a time difference
            // other than -1.
            Assert.All(answers.GetRange(0, 5), a => Assert.Equal(7, a.Received.Length));
            Assert.All(answers.GetRange(0, 5), a => Assert.NotEqual(-1, a.TimeDiff));
            // Bytes 1 and 2 are read little-endian, e.g. 0x34, 0x12 give 0x1234; the first and the
            // fifth value must differ.
            Assert.NotEqual(answers[0].Received[1] | answers[0].Received[2] << 8, answers[4].Received[1] | answers[4].Received[2] << 8);
            string[] lines = File.ReadAllLines(log);
            Assert.Equal("TEST-SENSOR", lines[0]);
            // At least 11 lines, and the last line splits at ';' into exactly three fields.
            Assert.True(lines.Length >= 5 + 1 + 5);
            Assert.Equal(3, lines[lines.Length - 1].Split(';').Length);
            File.Delete(log);

            lib.PXPROG_GwObj_Close();
            Assert.True(Ui.Pump(() => closed));
            Assert.False(lib.SensorOpened);

            lib.Dispose();
            // After Dispose the test waits until Ui.ServerGone reports true.
            Assert.True(Ui.Pump(Ui.ServerGone));
        }

        [Fact]
        public void RequestWithoutOpenSensorGivesDongleError()
        {
            PXProg_Lib lib = Ui.NewLib();
            Error? error = null;
            lib.OnUSBDongleError += e => error = e;
            try
            {
                Assert.True(lib.LibStart());
                Assert.True(lib.USBConnect());
                Assert.True(Ui.Pump(() => lib.USBConnected));
                // A read sent with USB connected but no session open is refused through
                // OnUSBDongleError rather than answered.
                lib.PXPROG_GwObj_TXRX_Read(PXSonicSensor.OBJ_SONDERFUNKTION, PXSonicSensor.OBJ_SONDERFUNKTION_EXP);
                Assert.True(Ui.Pump(() => error != null));
                Assert.Equal(Error.SensorNotOpen, error);
            }
            finally
            {
                lib.Dispose();
            }
        }

        [Fact]
        public void NoDongleGivesDeviceNotConnected()
        {
            PXProg_Lib lib = Ui.NewLib();
            bool notConnected = false;
            Error? libError = null;
            lib.DeviceNotConnected += (s, e) => notConnected = true;
            lib.OnLibErrorOccured += (e, what) => libError = e;
            // Set before LibStart so that USBConnect fails as if no device were attached; the
            // finally block clears it again so later tests see the device.
            Environment.SetEnvironmentVariable("PXPROG_HID_NODEVICE", "1");
            try
            {
                Assert.True(lib.LibStart());
                Assert.False(lib.USBConnect());
                Assert.True(Ui.Pump(() => notConnected));
                Assert.False(lib.USBConnected);
                // nothing can be sent without the dongle
                lib.PXPROG_GwObj_Open();
                // Checked right after the call without pumping, so this error is raised
                // synchronously inside PXProg_GwObj_Open.
                Assert.Equal(Error.RemotingNotInitialized, libError);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PXPROG_HID_NODEVICE", null);
                lib.Dispose();
            }
        }
    }
}
