/*
 * Helpers run the Windows Forms message loop on the test thread and create PXProg_Lib instances
 * one at a time. Pump calls Application.DoEvents until a condition holds or time runs out. NewLib
 * first pumps until ServerGone finds no PXProg_ISI answering over IPC, then builds the library
 * with a WindowsFormsSynchronizationContext and a fresh client name. Test parallelization is
 * turned off for the whole assembly.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalveRix.Tests
{
    /// <summary>
    /// runs the message loop of the test thread, as Application.Run does for the program
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Only grows, so names run PXProg_Test1, PXProg_Test2 and so on.
        /// </summary>
        static int clients = 0;

        static Ui()
        {
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
        }

        public static SynchronizationContext Context()
        {
            // A context is installed only when none is present, so repeated calls reuse it.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            return SynchronizationContext.Current;
        }

        public static bool Pump(Func<bool> done, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done())
            {
                // Returns false on timeout instead of throwing; callers assert on it.
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Wait(int ms)
        {
            // The condition is never true, so this always pumps for the full time.
            Pump(() => false, ms);
        }

        /// <summary>
        /// PXProg_Lib as the program creates it; each test its own client name
        /// </summary>
        public static PXProg_Lib NewLib()
        {
            Lang.SetLanguages();
            Assert.True(Pump(ServerGone, 10000), "an earlier PXProg_ISI still runs");
            return new PXProg_Lib(Context(), "PXProg_Test" + (++clients));
        }

        /// <summary>
        /// true when no PXProg_ISI answers on its channel
        /// </summary>
        public static bool ServerGone()
        {
            try
            {
                PXProg_Ipc.IIpcServer server = (PXProg_Ipc.IIpcServer)Activator.GetObject(typeof(PXProg_Ipc.IIpcServer), "ipc://PXProg_ISI/PXProg_ISI");
                // A server that answers with a negative UpdateInterval also counts as gone.
                return server.UpdateInterval < 0;
            }
            catch (RemotingException)
            {
                // Nothing listening on the channel makes the call fail, which counts as gone.
                return true;
            }
        }
    }
}
