using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using PXProg_HidWrap;
using PXProg_Ipc;

namespace PXProg_IpcServerInstance
{
    /// <summary>
    /// Exit raises OnExit with the server as sender.
    /// </summary>
    public delegate void OnExitDel(object sender);

    /// <summary>
    /// server object: relays the reports between PXProg_Lib and the dongle
    /// </summary>
    public class IpcServer : MarshalByRefObject, IIpcServer
    {
        #region constants

        // position of data in a USB report
        const int SPECIALDATA_LB = 4;
        /// <summary>
        /// Offset of the telegram inside a report: Log reads the length at DATA + 4 and the command
        /// at DATA + 5.
        /// </summary>
        const int DATA = 11;

        // collector telegrams
        const byte MESSWERT = 0x10;

        #endregion

        #region variable

        PX_CommWrapper comm = new PX_CommWrapper();
        IIpcClient client;
        /// <summary>
        /// Valid only while open is true; it is set in Connect before the reader thread starts.
        /// </summary>
        uint handle;
        bool open = false;
        int readbuflength;
        int writebuflength;
        /// <summary>
        /// Milliseconds the reader sleeps after a Read that returns nothing.
        /// </summary>
        int updateInterval = 10;
        /// <summary>
        /// Counts data reports passed to the client and wraps to 0 after uint.MaxValue, because
        /// overflow is unchecked by default.
        /// </summary>
        uint usbCounter = 0;

        // data logging
        object logObj = new object();
        bool logging = false;
        string[] logParams;
        List<string> logLines = new List<string>();
        DateTime logStart;

        #endregion

        public event OnExitDel OnExit;

        public IpcServer(string clientname)
        {
            client = (IIpcClient)Activator.GetObject(typeof(IIpcClient), "ipc://" + clientname + "/" + clientname);
            comm.DeviceNotConnected += new PX_CommWrapper.DeviceNotConnectedDel(comm_DeviceNotConnected);
        }

        // never expires
        public override object InitializeLifetimeService()
        {
            // A null lease keeps remoting from ever disconnecting this object.
            return null;
        }

        public IIpcClient Client
        {
            get { return client; }
        }

        #region IIpcServer

        public bool Connect()
        {
            // Serializes with Close so that the device is opened and the reader thread started
            // only once.
            lock (this)
            {
                if (!open)
                {
                    // With no device present, the client is told it is disconnected and nothing is
                    // opened.
                    if (comm.GetDevicesCount() == 0)
                    {
                        client.OnAsyncDisconnected();
                        return false;
                    }
                    uint buffers = 0;
                    handle = comm.OpenDevice(0, ref buffers);
                    readbuflength = (int)comm.GetReadBufferLength(handle);
                    writebuflength = (int)comm.GetWriteBufferLength(handle);
                    open = true;
                    Thread reader = new Thread(new ThreadStart(ReadReports));
                    reader.IsBackground = true;
                    reader.Start();
                }
            }
            // Called outside the lock and also on repeated Connect calls; it then reports the
            // buffer lengths from the first open.
            client.OnAsyncConnected(readbuflength, writebuflength);
            return true;
        }

        public void Send(byte[] array)
        {
            // Reports sent while the device is not open are dropped without notice.
            if (open)
                comm.Write(handle, ref array);
        }

        public void Exit()
        {
            if (OnExit != null)
                OnExit(this);
        }

        public int UpdateInterval
        {
            get { return updateInterval; }
            set { updateInterval = value; }
        }

        public void StartLogging(string[] sensor_params)
        {
            lock (logObj)
            {
                logParams = sensor_params;
                // A fresh list discards lines from any earlier run; logParams are written to the
                // CSV as header lines and are not copied.
                logLines = new List<string>();
                logStart = DateTime.Now;
                logging = true;
            }
        }

        public void StopLogging(string path)
        {
            lock (logObj)
            {
                // Without an earlier StartLogging, the file gets only the column header line. If
                // WriteAllLines throws, logging has already been switched off and the exception
                // reaches the caller.
                logging = false;
                List<string> lines = new List<string>();
                if (logParams != null)
                    lines.AddRange(logParams);
                lines.Add("Zeit [ms];Abstand [mm];Amplitude [%]");
                lines.AddRange(logLines);
                File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
            }
        }

        #endregion

        /// <summary>
        /// closes the dongle
        /// </summary>
        public void Close()
        {
            lock (this)
            {
                if (open)
                {
                    open = false;
                    comm.CloseDevice(handle);
                }
            }
        }

        void comm_DeviceNotConnected(object sender, EventArgs e)
        {
            // Clears open outside the lock, which ends the reader loop on its next check.
            open = false;
            client.OnAsyncDisconnected();
        }

        /// <summary>
        /// reads the reports of the dongle and hands them to the client
        /// </summary>
        void ReadReports()
        {
            // Sized by readbuflength, which Connect sets before it starts this thread.
            byte[] buffer = new byte[readbuflength];
            int hres = 0;
            try
            {
                while (open)
                {
                    if (comm.Read(handle, ref buffer, ref hres) > 0)
                    {
                        // A copy is needed because the same buffer is overwritten by the next Read
                        // while the client may still hold the report.
                        byte[] report = (byte[])buffer.Clone();
                        // A value of 1 at byte 4 marks a measurement report, which is counted and
                        // logged; the other four counters are always passed as 0.
                        if (report[SPECIALDATA_LB] == 1)
                        {
                            Log(report);
                            client.OnAsyncData(report, usbCounter++, 0, 0, 0, 0);
                        }
                        else
                            client.OnAsyncUpdate(report);
                    }
                    else
                        Thread.Sleep(updateInterval);
                }
            }
            catch (Exception)
            {
                // client gone or device lost: stop reading
                open = false;
            }
        }

        /// <summary>
        /// one line per collector telegram: time, distance and amplitude of each echo
        /// </summary>
        void Log(byte[] report)
        {
            lock (logObj)
            {
                if (!logging)
                    return;
                // A telegram with a length of 12 lets the loop below run for k = 0 and 1, because
                // 4 + 4k must stay below 12.
                int length = report[DATA + 4];
                byte command = (byte)(report[DATA + 5] & 0x7f);
                // The top bit of the command is masked off before this. 0x10 gives 1 echo, 0x11
                // gives 1, and 0x12 gives 3; commands below 0x10 give a count of 0 or less, so the
                // line holds only the time.
                int echos = (command == MESSWERT) ? 1 : (command - MESSWERT) * 2 - 1;
                // Each line starts with the whole milliseconds elapsed since StartLogging.
                StringBuilder line = new StringBuilder(((int)(DateTime.Now - logStart).TotalMilliseconds).ToString());
                for (int k = 0; k < echos && 4 + 4 * k < length; k++)
                {
                    // Each echo takes 4 bytes; the first block starts at the command byte itself.
                    int received = DATA + 5 + 4 * k;
                    // Little-endian, so bytes 0x34 and 0x12 give 0x1234 = 4660.
                    int distance = report[received + 1] | (report[received + 2] << 8);
                    // A single-echo telegram takes the amplitude from byte +3, the multi-echo ones
                    // from byte +4.
                    int amplitude = (command == MESSWERT) ? report[received + 3] : report[received + 4];
                    line.Append(";" + distance + ";" + amplitude);
                }
                logLines.Add(line.ToString());
            }
        }
    }
}
