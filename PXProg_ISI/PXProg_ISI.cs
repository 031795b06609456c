/*
 * Runs an IPC remoting server: it registers an IPC channel, publishes one IpcServer instance under
 * a fixed URI, then checks the server's client once a second. The loop ends when the server raises
 * OnExit, which clears a lock-guarded flag, or when the check throws. The server is then closed
 * and the channel unregistered.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using GalveRix;

namespace PXProg_IpcServerInstance
{
    class Program
    {
        static bool run = true;
        static object ExitObj = new object();
        static void server_OnExit(object sender)
        {
            // This lock pairs with the one in Main's loop so the loop sees the cleared flag.
            lock(ExitObj)
            {
                run = false;
            }
        }

        /// <summary>
        /// IPC server between PXProg_Lib (client, name in args[0]) and the USB dongle
        /// </summary>
        static void Main(string[] args)
        {
            // With no argument, a fixed client name is used.
            string clientname = (args.Length > 0) ? args[0] : "ULTRA-PROG-IR";
            IpcChannel channel = new IpcChannel("PXProg_ISI");
            ChannelServices.RegisterChannel(channel, false);

            IpcServer server = new IpcServer(clientname);
            server.OnExit += new OnExitDel(server_OnExit);
            RemotingServices.Marshal(server, "PXProg_ISI");

            // keep the client alive until it asks to exit or is gone
            while (true)
            {
                lock (ExitObj)
                {
                    if (!run)
                        break;
                }
                // Any exception here, such as a client that can no longer be reached, counts as
                // the client being gone.
                try
                {
                    server.Client.OnSyncIsAlive();
                }
                catch (Exception)
                {
                    break;
                }
                Thread.Sleep(1000);
            }

            server.Close();
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
