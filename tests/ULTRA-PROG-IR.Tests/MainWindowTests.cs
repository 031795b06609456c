/*
 * Runs the program's real entry point, with a timer standing in for the user. Once the main
 * window's USB label shows the interface connected, or ten seconds have passed, the timer records
 * the label text and color, whether the connect button is enabled and whether the server is
 * present, then chooses Datei > Beenden. The entry point returns when the window closes. The
 * library object is then disconnected from remoting, and the recorded state is asserted, followed
 * by a wait of up to ten seconds for the server to be gone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// ULTRA-PROG-IR main window against the dongle stand-in
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void ProgramStartsConnectsDongleAndEndsWithServer()
        {
            Window.Prepare();
            string label = null;
            Color color = Color.Empty;
            bool connectEnabled = false;
            bool serverRan = false;
            PXProg_Lib lib = null;
            // A Windows Forms timer, so each tick runs on the thread that runs the program's
            // message loop.
            Timer user = new Timer();
            user.Interval = 100;
            DateTime end = DateTime.Now.AddSeconds(10);
            user.Tick += (s, e) =>
            {
                // Ticks before the main form opens do nothing.
                if (Application.OpenForms.Count == 0)
                    return;
                PXProg_Frm frm = (PXProg_Frm)Application.OpenForms[0];
                lib = Window.Lib(frm);
                ToolStripLabel usb = Window.Get<ToolStripLabel>(frm, "tsb_lbl_USBConnected");
                // Polling continues until the label reads connected; after the deadline the
                // current state is recorded anyway, so the assertions fail instead of the test
                // hanging.
                if (usb.Text != Lang.INTERFACE_VERBUNDEN && DateTime.Now < end)
                    return;
                user.Enabled = false;
                label = usb.Text;
                color = usb.ForeColor;
                connectEnabled = Window.Get<ToolStripButton>(frm, "tsb_ConnectInfrarot").Enabled;
                // Whether the server is present is taken before closing, while the program still
                // runs.
                serverRan = !Ui.ServerGone();
                // Datei > Beenden
                Window.Click(frm, "menu_Datei_Beenden", "menu_Datei_Beenden_Click");
            };
            user.Enabled = true;

            // Program.Main: returns when the window is closed
            typeof(PXProg_Frm).Assembly.EntryPoint.Invoke(null, null);
            user.Dispose();
            // the next window of this process marshals its PXProg_Lib under the same name
            System.Runtime.Remoting.RemotingServices.Disconnect(lib);

            Assert.True(serverRan);
            // languages.dat loaded by the window's constructor
            Assert.Equal("Schaltausgang", Lang.SCHALTAUSGANG);
            Assert.Equal(Lang.INTERFACE_VERBUNDEN, label);
            Assert.Equal(Color.Green, color);
            Assert.True(connectEnabled);
            // After the program ends, the server must be gone within 10000 ms.
            Assert.True(Ui.Pump(Ui.ServerGone, 10000));
        }
    }
}
