using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// the main window as the program starts it, driven through its own handlers
    /// </summary>
    static class Window
    {
        /// <summary>
        /// the form's controls and handlers are private, so every lookup has to include non-public
        /// members
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static Queue<object> answers = new Queue<object>();
        /// <summary>
        /// a Windows Forms timer ticks on the UI thread, so it still fires while ShowDialog runs
        /// its own message loop
        /// </summary>
        static Timer answerTimer;

        /// <summary>
        /// opens the main window and waits until the dongle is connected
        /// </summary>
        public static PXProg_Frm Open()
        {
            Prepare();
            Ui.Context();
            PXProg_Frm frm = new PXProg_Frm();
            frm.Show();
            // both must hold: the dongle is connected and the infrared button is usable
            Assert.True(Ui.Pump(() => Lib(frm).USBConnected && Get<ToolStripButton>(frm, "tsb_ConnectInfrarot").Enabled));
            return frm;
        }

        /// <summary>
        /// the program runs one window per process: waits for the last server and resets what the last window left behind
        /// </summary>
        public static void Prepare()
        {
            Lang.SetLanguages();
            Assert.True(Ui.Pump(Ui.ServerGone, 10000), "an earlier PXProg_ISI still runs");
            // a static field outlives the previous window, so it is cleared before a new one
            // starts
            typeof(PXProg_Frm).GetField("formclosing", All).SetValue(null, false);
        }

        /// <summary>
        /// closes the window as the user does and waits for the server to end
        /// </summary>
        public static void Close(PXProg_Frm frm)
        {
            PXProg_Lib lib = Lib(frm);
            // the server must have ended before the form is disposed and the lib is taken off
            // remoting
            frm.Close();
            Assert.True(Ui.Pump(Ui.ServerGone, 10000));
            if (!frm.IsDisposed)
                frm.Dispose();
            RemotingServices.Disconnect(lib);
            // unused answers are dropped so the next test does not receive them; the timer itself
            // stays
            answers.Clear();
        }

        public static PXProg_Lib Lib(PXProg_Frm frm)
        {
            return Get<PXProg_Lib>(frm, "pxprog_lib");
        }

        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, All).GetValue(obj);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // searches all nested controls; an unknown name throws on the [0]
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Set(object obj, string name, object value)
        {
            obj.GetType().GetField(name, All).SetValue(obj, value);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // fails on an overloaded name, since GetMethod then finds more than one match
            return obj.GetType().GetMethod(name, All).Invoke(obj, args);
        }

        /// <summary>
        /// a click on a menu item or button: its handler with the item as sender
        /// </summary>
        public static void Click(PXProg_Frm frm, string item, string handler)
        {
            Call(frm, handler, Get<object>(frm, item), EventArgs.Empty);
        }

        /// <summary>
        /// answers the next modal dialogs in turn: a DialogResult closes a message box or dialog,
        /// a string is typed as file name into a file dialog, which is then accepted
        /// </summary>
        public static void Answer(params object[] results)
        {
            foreach (object result in results)
                answers.Enqueue(result);
            // one timer for the whole process; later calls only add to the queue
            if (answerTimer != null)
                return;
            answerTimer = new Timer();
            answerTimer.Interval = 200;
            answerTimer.Tick += (s, e) =>
            {
                if (answers.Count == 0)
                    return;
                foreach (Form f in Application.OpenForms)
                {
                    // the first visible modal form gets the next answer; one answer per tick
                    if (!f.Modal || !f.Visible)
                        continue;
                    object result = answers.Dequeue();
                    if (result is DialogResult)
                    {
                        // setting DialogResult on a modal form ends its dialog
                        f.DialogResult = (DialogResult)result;
                        return;
                    }
                    // only direct children are looked at, and only editable combo boxes take the
                    // text; the form needs an AcceptButton that is a Button
                    foreach (Control c in f.Controls)
                        if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                            c.Text = (string)result;
                    ((Button)f.AcceptButton).PerformClick();
                    return;
                }
            };
            answerTimer.Enabled = true;
        }

        /// <summary>
        /// the text in the output pane
        /// </summary>
        public static string Output(PXProg_Frm frm)
        {
            return Get<RichTextBox>(frm, "rtb_Output").Text;
        }
    }
}
