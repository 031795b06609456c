/*
 * Starts the main form on an STA thread, but exits at once if another process with this program's
 * name is already running.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

namespace GalveRix
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The list includes this process itself, so a count above one means another instance
            // exists.
            var processes = Process.GetProcessesByName("ULTRA-PROG-IR");
            if (processes.Length > 1)              //program is already running           
                return; // goodbye!
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PXProg_Frm());
        }
 
    }
}
