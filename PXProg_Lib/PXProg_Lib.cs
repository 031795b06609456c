using System;
using System.Diagnostics;
using System.IO;

using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using System.Security.Permissions;

namespace GalveRix
{
    /// <summary>
    ///  client nach auﬂen
    /// </summary>
    public partial class PXProg_Lib : MarshalByRefObject, PXProg_Ipc.IIpcClient
    {
        #region constants

        // position of data in a USB report
        static int REPORT_ID = 0;
        static int TOTFRAMECOUNT = 1;
        static int ACTFRAMECOUNT = 2;
        static int SPECIALDATA_HB = 3;
        static int SPECIALDATA_LB = 4;
        static int BYTECOUNT = 5;
        static int REMOTEFUNCTION = 6;
        /// <summary>
        /// Bytes 7 to 10 are neither written nor read here; the payload starts at 11.
        /// </summary>
        static int DATA = 11;

        #endregion

        #region variable
        // IPC Client-Channel 
        IpcChannel ipcChannel;
        // IPC Remote Server
        PXProg_Ipc.IIpcServer server;
        // name of the server process
        private string servername = "PXProg_ISI";
        // IPC (asynchron)
        // context of the parent/main thread
        // -> to update menu in a thread-save mode
        SynchronizationContext viewContext;
        // USB (synchron)
        byte[] bt;
        // length of write buffer
        int writebuf;
        // expected length of the data to read
        private byte readlength;
        // status variable
        bool connected = false;
        /// <summary>
        /// Send sets this. Most response handlers and the watchdog clear it.
        /// </summary>
        bool communicating = false;
        bool sensorOpened = false;
        bool collectorRunning = false;
        // fuctions to be called depending on report
        delegate void DecodeDel(byte[] report);
        private DecodeDel[] CallbackArray;
        #region perfomance counters (timing accurancy)

        /// <summary>
        /// stores the ReportCounter of the firmware-object
        /// </summary>
        uint usbCounter;
        /// <summary>
        /// error count (USB)
        /// </summary>
        uint usbError;
        /// <summary>
        /// stores the ReportCounter of the firmware-object-collector
        /// </summary>
        uint irCounter;
        /// <summary>
        /// error count (IR)
        /// </summary>
        uint irError;

        /// <summary>
        /// These wrap Stopwatch and always return true. Frequency is in Stopwatch ticks per second.
        /// </summary>
        public static bool QueryPerformanceCounter(out long lpPerformanceCount) { lpPerformanceCount = Stopwatch.GetTimestamp(); return true; }
        public static bool QueryPerformanceFrequency(out long lpPerformanceCount) { lpPerformanceCount = Stopwatch.Frequency; return true; }

        /// <summary>
        /// The processors ticks per second (get from HW at construction/init)
        /// </summary>
        long Frequency;
        /// <summary>
        /// High resolution variable storing the current counts
        /// </summary>
        /// <remarks>
        /// members used for the timing-accurancy-feature
        /// </remarks>
        long CurrentCount;
        /// <summary>
        /// High resolution variable storing the last counts
        /// </summary>
        long LastCount;
        #endregion

        #endregion Variable

        #region Consts, Events

        #region delegates

        public delegate void OnLibErrorOccuredDel(GalveRix.Error error, string what);
        public delegate void DeviceNotConnectedDel(object sender, EventArgs e);
        // Anheben der Fehler aus Remote-Schicht (Server)
        public delegate void OnUSBDongleErrorDel(GalveRix.Error ErrorCode);
        // R¸ckgabe des Dongles: Inhalt der Firmware
        public delegate void OnUSBPXP_SysObj_USBDummyDel(uint[] array, uint usbCounter, uint usbError, double timeDiff);
        public delegate void OnUSBPXP_SysObj_VersionDel(string version);
        public delegate void OnUSBPXP_SysObj_VendorDel(string vendor_id);
        public delegate void OnUSBPXP_SysObj_DeviceDel(string product_id);
        public delegate void OnUSBPXP_SysObj_NameDel(string name);
        // R¸ckgabe des Dongles: Bereit zum kommunizieren
        public delegate void OnPXPROG_GwObj_OpenDel(UInt32 SessionId, GalveRix.SensorID SensorId);
        public delegate void OnPXPROG_GwObj_CloseDel();
        public delegate void OnPXPROG_GwObj_TXRXDel(byte command, byte[] received, int timestamp, double dTimeDiff);
        // R¸ckgabe Dongle verbunden
        public delegate void DeviceConnectedDel();
        // R¸ckgabe Continiuous
        public delegate void OnPXPROG_CollObj_StopDel();

        #endregion
        #region internal delegates for asynchronous and synchronous calls (IPC, Thread-Save)

        /// <summary>
        /// delegate for sending the report with IPC to a server
        /// </summary>
        public delegate void ServerSendDel(byte[] array);
        /// <summary>
        /// delegate for starting a server instance
        /// </summary>
        public delegate bool ServerStartDel();
        /// <summary>
        /// Bereitstellung der kanalÃ¼bergreifenden Funktionen "Dongle kommunikationsbereit..."
        /// </summary>
        public delegate void RemoteAsyncDelegate();

        #endregion
        #region private enum

        /// <summary>
        /// RemoteFunction Enum
        /// </summary>
        private enum RemoteFunction
        {
            /// <summary>
            /// These values must match the positions in CallbackArray.
            /// </summary>
            USBPXP_SysObj_None = 0,
            USBPXP_SysObj_Version = 1,
            USBPXP_SysObj_Name = 2,
            USBPXP_SysObj_Vendor = 3,
            USBPXP_SysObj_Device = 4,
            USBPXP_SysObj_Selftest = 5,
            USBPXP_SysObj_CRC = 6,
            USBPXP_SysObj_Flash = 7,
            USBPXP_SysObj_USBDummy = 8,
            USBPXP_SysObj_USBStats = 9,
            USBPXP_SysObj_IRStats = 10,
            USBPXP_SysObj_LEDGreen = 11,
            USBPXP_SysObj_LEDYellow = 12,
            USBPXP_SysObj_Timeout = 13,
            USBPXP_SysObj_ErrAck = 14,
            PXPROG_GwObj_Open = 32,
            PXPROG_GwObj_Close = 33,
            PXPROG_GwObj_TXRX = 34,
            PXPROG_GwObj_IrStats = 35,
            PXPROG_CollObj_Start = 48,
            PXPROG_CollObj_Stop = 49,
            Nopfunction = 50
        }
        #endregion

        private const int const_watchdog_intervall = 2000;

        #region watchdog

        bool withWatchdog;      // switch -> on/off
        bool wd_active;         // state -> armed/triggered
        DateTime wd_start_time; // used for calculation of counter time
        string wd_root_cause = "";
        System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();

        public bool WithWatchdog
        {
            get { return this.withWatchdog; }
            set { this.withWatchdog = value; }
        }

        /// <summary>
        /// The text is not used; this does the same as ResetWatchdog().
        /// </summary>
        private void ResetWatchdog(string txt)
        {
            ResetWatchdog();
        }

        /// <summary>
        /// This restarts the 2000 ms window only if the watchdog is armed. When it is not armed, it
        /// only stops the timer.
        /// </summary>
        private void ResetWatchdog()
        {
            if (!withWatchdog)
                return;
            watchdog.Stop();
            watchdog.Interval = const_watchdog_intervall;
            if (wd_active)
                watchdog.Start();
        }

        /// <summary>
        /// starts the watchdog with for storing the root cause for firing
        /// </summary>
        /// <param name="txt">description of root cause. Normally the method who activated the wd.</param>
        private void StartWatchdog(string txt)
        {
            // The root cause and start time are recorded even when the watchdog is switched off.
            wd_root_cause = txt;
            wd_start_time = DateTime.Now;
            PXDebug.WriteLine("StartWatchdog(): " + txt);
            StartWatchdog();
        }

        /// <summary>
        /// start the watchdog
        /// </summary>
        private void StartWatchdog()
        {
            if (!withWatchdog)
                return;
            wd_active = true;
            watchdog.Interval = const_watchdog_intervall;
            watchdog.Start();
        }

        /// <summary>
        /// stops the watchdog and logs some information
        /// </summary>
        /// <param name="tmp">context where the watchdog w.a. stopped.</param>
        private void StopWatchdog(string tmp)
        {
            TimeSpan ts = DateTime.Now - wd_start_time;
            // Milliseconds is only the millisecond component (0..999) of the span; 2.5 s logs as
            // 500.
            PXDebug.WriteLine("StopWatchdog(" + ts.Milliseconds.ToString() + "): " + tmp);
            StopWatchdog();
        }

        /// <summary>
        /// stops the watchdog wihout logs
        /// </summary>
        private void StopWatchdog()
        {
            // This runs regardless of withWatchdog.
            wd_active = false;
            watchdog.Stop();
        }

        /// <summary>
        /// called by watchdog-timer when a timeout occured. Normally the a method could not finish it's job 
        /// </summary>
        private void watchdog_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on the first tick, so it fires only once per arming. Both flags
            // are cleared even when it was not armed. The error event is raised only when it was
            // armed.
            PXDebug.WriteLine("watchdog_Tick(): fired! wd_active=" + wd_active + " wd_root_cause=" + wd_root_cause);
            watchdog.Stop();
            // soft-reset
            communicating = false;
            collectorRunning = false;
            if (wd_active)
            {
                wd_active = false;
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(Error.WatchdogOccured, "Watchdog");
            }
        }

        #endregion // watchdog

        /// <summary>
        /// event: communication with the dongle is not possible,
        /// e.g. due to a missing dongle or unconnected sensor
        /// </summary>
        public event DeviceNotConnectedDel DeviceNotConnected;
            /// <summary>
            /// event: returns a Dongle-Error code
            /// </summary>
        public event OnUSBDongleErrorDel OnUSBDongleError;
            /// <summary>
            /// event: returns that a connection to the dongle is established
            /// </summary>
        public event DeviceConnectedDel DeviceConnected;
            /// <summary>
            /// This entry fills index 0 only; DecodeReport never dispatches code 0.
            /// </summary>
            private void OnUSBPXP_SysObj_NoneCall(byte[] report)
        {
        }
        /// <summary>
        /// event: returns the request to the dongle version
        /// </summary>
        public event OnUSBPXP_SysObj_VersionDel OnUSBPXP_SysObj_Version;
        void OnUSBPXP_SysObj_VersionCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("OnUSBPXP_SysObj_VersionCall()");
            if (OnUSBPXP_SysObj_Version != null)
            {
                // Each byte becomes one char with a code of 0..255. The report must hold DATA +
                // bytecount bytes.
                byte bytecount = report[BYTECOUNT];
                char[] tmp = new char[bytecount];
                for (int i = 0; i < bytecount; i++)
                    tmp[i] = (char)report[DATA + i];
                string version = new string(tmp);
                OnUSBPXP_SysObj_Version(version);
            }
        }
        /// <summary>
        /// event: returns the request to the dongle name
        /// </summary>
        public event OnUSBPXP_SysObj_NameDel OnUSBPXP_SysObj_Name;
        void OnUSBPXP_SysObj_NameCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
            if (OnUSBPXP_SysObj_Name != null)
            {
                byte bytecount = report[BYTECOUNT];
                char[] tmp = new char[bytecount];
                for (int i = 0; i < bytecount; i++)
                    tmp[i] = (char)report[DATA + i];
                string name = new string(tmp);
                OnUSBPXP_SysObj_Name(name);
            }
        }

        /// <summary>
        /// event: returns the request to the dongle vendor
        /// </summary>
        public event OnUSBPXP_SysObj_VendorDel OnUSBPXP_SysObj_Vendor;
        void OnUSBPXP_SysObj_VendorCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
            if (OnUSBPXP_SysObj_Vendor != null)
            {
                // The id is big-endian; bytes 0x12 0xAB give "0x12AB".
                UInt16 word = (UInt16)((report[DATA] << 8) | report[DATA + 1]);
                string vendor_id = "0x" + String.Format("{0:x4}", word).ToUpper();
                OnUSBPXP_SysObj_Vendor(vendor_id);
            }
        }

        /// <summary>
        /// event: returns the request to the dongle product id
        /// </summary>
        public event OnUSBPXP_SysObj_DeviceDel OnUSBPXP_SysObj_Device;
        void OnUSBPXP_SysObj_DeviceCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
            if (OnUSBPXP_SysObj_Device != null)
            {
                UInt16 word = (UInt16)((report[DATA] << 8) | report[DATA + 1]);
                string product_id = "0x" + String.Format("{0:x4}", word).ToUpper();
                OnUSBPXP_SysObj_Device(product_id);
            }
        }

        void OnUSBPXP_SysObj_SelftestCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }

        void OnUSBPXP_SysObj_CRCCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }
        void OnUSBPXP_SysObj_FlashCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }

        /// <summary>
        /// event: returns the request content of the USB framebuffer
        /// </summary>
        public event OnUSBPXP_SysObj_USBDummyDel OnUSBPXP_SysObj_USBDummy;
        void OnUSBPXP_SysObj_USBDummyDataCall(byte[] report)
        {
            // free resources
            ResetWatchdog();

            // Counts divided by Frequency gives seconds since LastCount, and the inverse is
            // reports per second; a 20 ms span gives 50. A zero span gives positive infinity.
            // Unlike most handlers, this one neither disarms the watchdog nor clears
            // communicating: each data report only restarts the 2000 ms window.
            if (OnUSBPXP_SysObj_USBDummy != null)
            {
                // get high precision timer value
                QueryPerformanceCounter(out CurrentCount);

                // calculate the difference to last timer
                double dTimeDiff = (double)(CurrentCount - LastCount) / (double)Frequency;
                // reportsperesecond = 1 / dTimeDiff
                dTimeDiff = 1 / dTimeDiff;

                // store last timer (counts)
                QueryPerformanceCounter(out LastCount);


                // The payload is read as big-endian 32-bit words, and a remainder of fewer than 4
                // bytes is ignored. For example, a 64-byte report gives (64 - 11) / 4 = 13 words,
                // and the last byte is dropped.
                uint[] result = new uint[(report.Length - DATA) / 4];
                for (int i = 0; i < (report.Length - DATA) / 4; i++)
                {
                    result[i] = ((uint)report[DATA + (i * 4)] << 24) +
                        ((uint)report[DATA + 1 + (i * 4)] << 16) +
                        ((uint)report[DATA + 2 + (i * 4)] << 8) +
                        (uint)report[DATA + 3 + (i * 4)];
                }

                // inform consumer
                OnUSBPXP_SysObj_USBDummy(result, usbCounter, usbError, dTimeDiff);
            }
        }

        void OnUSBPXP_SysObj_USBStatsCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }
        void OnUSBPXP_SysObj_IRStatsCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }
        void OnUSBPXP_SysObj_LEDGreenCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("OnUSBPXP_SysObj_LEDGreenCall()");
        }
        void OnUSBPXP_SysObj_LEDYellowCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("OnUSBPXP_SysObj_LEDYellowCall()");
        }
        void OnUSBPXP_SysObj_TimeoutCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("OnUSBPXP_SysObj_TimeoutCall");
        }

        /// <summary>
        /// event: returns that a sensor connection was opened
        /// </summary>
        public event OnPXPROG_GwObj_OpenDel OnPXPROG_GwObj_Open;
        void OnPXPROG_GwObj_OpenCall(byte[] report)
        {
            // free resources
            communicating = false;
            sensorOpened = true;
            StopWatchdog("OnPXPROG_GwObj_OpenCall()");
            UInt32 SessionId = 0;
            // Open response layout: the session id length n, a baud rate count and a function
            // count, then n session id bytes, then six sensor id bytes. The report must hold DATA
            // + 9 + n bytes.
            int numberBytes = report[DATA];
            int numberBaudrates = report[DATA + 1];
            int numberFunctions = report[DATA + 2];

            // The session id is little-endian; n = 2 with bytes 0x34 0x12 gives 0x1234.
            for (int i = 0; i < numberBytes; i++)
            {
                SessionId += ((UInt32)report[DATA + 3 + i]) << (8 * i);
            }

            GalveRix.SensorID SensorId = new GalveRix.SensorID();

            // get SensorID
            SensorId.Bauform = report[DATA + 3 + numberBytes];
            SensorId.Wandler = report[DATA + 3 + numberBytes + 1];
            SensorId.Schaltausgang = report[DATA + 3 + numberBytes + 2];
            SensorId.Analogausgang = report[DATA + 3 + numberBytes + 3];
            SensorId.HardwareAusgabestand = report[DATA + 3 + numberBytes + 4];
            SensorId.FirmwareVersion = report[DATA + 3 + numberBytes + 5];

            if (OnPXPROG_GwObj_Open != null)
                OnPXPROG_GwObj_Open(SessionId, SensorId);
        }

        /// <summary>
        /// event: returns that the dongle communication was aborted
        /// </summary>
        public event OnPXPROG_GwObj_CloseDel OnPXPROG_GwObj_Close;
        void OnPXPROG_GwObj_CloseCall(byte[] report)
        {
            // free resources
            communicating = false;
            sensorOpened = false;
            StopWatchdog("OnPXPROG_GwObj_CloseCall()");
            if (OnPXPROG_GwObj_Close != null)
                OnPXPROG_GwObj_Close();
        }

        /// <summary>
        /// event: returns tranceive response data
        /// </summary>
        public event OnPXPROG_GwObj_TXRXDel OnPXPROG_GwObj_TXRX;
        /// <summary>
        /// USB-received report data to USB event
        /// </summary>
        /// <param name="report">byte array of the report</param>
        void OnPXPROG_GwObj_TXRXCall(byte[] report)
        {
            // free resources
            if (!collectorRunning)
                communicating = false;
            // resets for calibrationcommand and zero point setting (i.e. commands with longer processing time)
            byte COMMAND = (byte)(report[DATA + 5] & 0x7f);

            // The command is the first payload byte after the 4 timestamp bytes and the length
            // byte. Its write flag 0x80 is masked off. Commands 16 to 19 keep the watchdog armed
            // with a fresh 2000 ms window; every other command disarms it. While the collector
            // runs, communicating stays set.
            if ((COMMAND == 16) ||
                (COMMAND == 17) ||
                (COMMAND == 18) ||
                (COMMAND == 19))
            {
                ResetWatchdog("OnPXPROG_GwObj_TXRXCall()");
            }
            else
            {
                StopWatchdog("OnPXPROG_GwObj_TXRXCall()");
            }

            if (OnPXPROG_GwObj_TXRX != null)
            {

                int intvalue;

                intvalue = 0;
                //Zeitstempel in Ticks des Controllers:

                intvalue = report[DATA] << 24;
                intvalue += report[DATA + 1] << 16;
                intvalue += report[DATA + 2] << 8;
                intvalue += report[DATA + 3];
                // The timestamp is big-endian over 4 bytes. A top byte of 0x80 or more makes it
                // negative.
                int timestamp = (int)intvalue;
                // numberOfBytes counts from DATA + 5, so the command byte is bytes[0].
                int numberOfBytes = report[DATA + 4];
                byte[] bytes = new byte[numberOfBytes];
                for (int i = 0; i < numberOfBytes; i++)
                {
                    bytes[i] = report[DATA + 5 + i];
                }

                // Only reports with SPECIALDATA_LB == 1 carry a rate. All others pass -1 in its
                // place.
                if (report[SPECIALDATA_LB] == 1)
                {
                    // get high precision timer value
                    QueryPerformanceCounter(out CurrentCount);

                    // calculate the difference to last timer
                    double dTimeDiff = (double)(CurrentCount - LastCount) / (double)Frequency;
                    // reportsperesecond = 1 / dTimeDiff
                    dTimeDiff = 1 / dTimeDiff;

                    // store last timer (counts)
                    QueryPerformanceCounter(out LastCount);

                    OnPXPROG_GwObj_TXRX(COMMAND, bytes, timestamp, (double)dTimeDiff);
                }
                else
                {
                    OnPXPROG_GwObj_TXRX(COMMAND, bytes, timestamp, -1);
                }

            }
        }

        void OnPXPROG_GwObj_IrStatsCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog();
        }

        /// <summary>
        /// event: returns that continious reception was started
        /// </summary>
        void OnPXPROG_CollObj_StartCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("OnPXPROG_CollObj_StartCall()");
        }

        /// <summary>
        /// event: returns that continious reception was stoped
        /// </summary>
        public event OnPXPROG_CollObj_StopDel OnPXPROG_CollObj_Stop;
        void OnPXPROG_CollObj_StopCall(byte[] report)
        {
            // free resources
            collectorRunning = false;
            // Both flags end up cleared before the event is raised.
            communicating = false;
            StopWatchdog("OnPXPROG_CollObj_StopCall()");
            if (OnPXPROG_CollObj_Stop != null)
                OnPXPROG_CollObj_Stop();
        }
        /// <summary>
        /// enables the cont. data logging
        /// </summary>
        /// <param name="sensor_params"></param>
        public void StartLogging(string[] sensor_params)
        {
            // Without a server this does nothing and gives no error.
            if (server != null)
                server.StartLogging(sensor_params);
        }

        /// <summary>
        /// stops the running data logging
        /// </summary>
        /// <param name="path">file, the logged data is stored</param>
        public void StopLogging(string path)
        {
            if (server != null)
                server.StopLogging(path);
        }
        #endregion events


        #region life cycle (start, terminate)


        private String clientname = "";


        /// <summary>
        /// Constructor of PXProg_Lib
        /// </summary>
        /// <param name="Context">Thread context information</param>
        /// <param name="clientname">name of this client</param>
        public PXProg_Lib(SynchronizationContext Context, String clientname)
        {
            this.clientname = clientname;
            // The position in this array is the remote function code, so entries must stay in code
            // order. Code 14 (ErrAck in the enum) goes to the error handler. Codes without a
            // handler are filled with OnNopFunction.
            DecodeDel[] tmpCallbackArray= new DecodeDel[]{
                new DecodeDel(OnUSBPXP_SysObj_NoneCall),	            //USBPXP_SysObj_None =0,
                new DecodeDel(OnUSBPXP_SysObj_VersionCall),	    //USBPXP_SysObj_Version =1,
                new DecodeDel(OnUSBPXP_SysObj_NameCall),	    //USBPXP_SysObj_Name =2,
                new DecodeDel(OnUSBPXP_SysObj_VendorCall),	    //USBPXP_SysObj_Vendor =3,
                new DecodeDel(OnUSBPXP_SysObj_DeviceCall),	    //USBPXP_SysObj_Device =4,
                new DecodeDel(OnUSBPXP_SysObj_SelftestCall),	//USBPXP_SysObj_Selftest =5,
                new DecodeDel(OnUSBPXP_SysObj_CRCCall),	        //USBPXP_SysObj_CRC =6,
                new DecodeDel(OnUSBPXP_SysObj_FlashCall),	    //USBPXP_SysObj_Flash =7,
                new DecodeDel(OnUSBPXP_SysObj_USBDummyDataCall),	//	USBPXP_SysObj_USBDummy = 8,
                new DecodeDel(OnUSBPXP_SysObj_USBStatsCall),	    //	USBPXP_SysObj_USBStats =9,
                new DecodeDel(OnUSBPXP_SysObj_IRStatsCall),	    //	USBPXP_SysObj_IRStats =10,
                new DecodeDel(OnUSBPXP_SysObj_LEDGreenCall),	    //USBPXP_SysObj_LEDGreen =11,
                new DecodeDel(OnUSBPXP_SysObj_LEDYellowCall),	    //USBPXP_SysObj_LEDYellow =12,
                new DecodeDel(OnUSBPXP_SysObj_TimeoutCall),	    //USBPXP_SysObj_Timeout =13,
                new DecodeDel(OnUSBPXP_SysObj_ErrorCall),	    //Server-Fehler
                new DecodeDel(OnNopFunction),	            //15
                new DecodeDel(OnNopFunction),	            //16
                new DecodeDel(OnNopFunction),	            //17
                new DecodeDel(OnNopFunction),	            //18
                new DecodeDel(OnNopFunction),	            //19
                new DecodeDel(OnNopFunction),	            //20
                new DecodeDel(OnNopFunction),	            //21
                new DecodeDel(OnNopFunction),	            //22
                new DecodeDel(OnNopFunction),	            //23
                new DecodeDel(OnNopFunction),	            //24
                new DecodeDel(OnNopFunction),	            //25
                new DecodeDel(OnNopFunction),	            //26
                new DecodeDel(OnNopFunction),	            //27
                new DecodeDel(OnNopFunction),	            //28
                new DecodeDel(OnNopFunction),	            //29
                new DecodeDel(OnNopFunction),	            //30
                new DecodeDel(OnNopFunction),	            //31
                new DecodeDel(OnPXPROG_GwObj_OpenCall),	    //PXPROG_GwObj_Open =32,
                new DecodeDel(OnPXPROG_GwObj_CloseCall),	    //PXPROG_GwObj_Close =33,
                new DecodeDel(OnPXPROG_GwObj_TXRXCall),	    //PXPROG_GwObj_TXRX =34,
                new DecodeDel(OnPXPROG_GwObj_IrStatsCall),	//PXPROG_GwObj_IrStats =35,
                new DecodeDel(OnNopFunction),	            //36
                new DecodeDel(OnNopFunction),	            //37
                new DecodeDel(OnNopFunction),	            //38
                new DecodeDel(OnNopFunction),	            //39
                new DecodeDel(OnNopFunction),	            //40
                new DecodeDel(OnNopFunction),	            //41
                new DecodeDel(OnNopFunction),	            //42
                new DecodeDel(OnNopFunction),	            //43
                new DecodeDel(OnNopFunction),	            //44
                new DecodeDel(OnNopFunction),	            //45
                new DecodeDel(OnNopFunction),	            //46
                new DecodeDel(OnNopFunction),	            //47
                new DecodeDel(OnPXPROG_CollObj_StartCall),	//PXPROG_CollObj_Start =48,
                new DecodeDel(OnPXPROG_CollObj_StopCall)	//PXPROG_CollObj_Stop =49, 
            };
            
            this.CallbackArray= new DecodeDel[tmpCallbackArray.Length];
            tmpCallbackArray.CopyTo(this.CallbackArray, 0);


            // take main context
            viewContext = Context;

            // get qpc frequency
            QueryPerformanceFrequency(out Frequency);

            aliveWatchdog = new System.Windows.Forms.Timer();
            aliveWatchdog.Tick += new System.EventHandler(aliveWatchdog_Tick);
            // The server must call OnSyncIsAlive at least once every 6000 ms. Otherwise each tick
            // raises DeviceNotConnected.
            aliveWatchdog.Interval = 6000; //ms
            aliveWatchdog.Enabled = true;

            // The tick handler is attached here, but the timer only runs after StartWatchdog.
            watchdog.Interval = const_watchdog_intervall;
            watchdog.Tick += new System.EventHandler(watchdog_Tick);
        }

        // initialization of ipc server
        // increase Lifetime until remote object is destroyed
        public override Object InitializeLifetimeService()
        {
            // An InitialLeaseTime of zero gives an infinite lease, so remoting never disconnects
            // this object. The lease can only be changed while it is in the Initial state.
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
                // never expires
                lease.InitialLeaseTime = TimeSpan.Zero;
            return lease;
        }

        /// <summary>
        /// Starts the connection to the dongle
        /// </summary>
        /// <remarks>
        /// Internal line to the Server will be established.
        /// No external communication to the dongle will take place here!
        /// </remarks>
        /// <returns>
        /// True: Start was successfull, please call USBConnect() next
        /// False: Start was not successfull due to errors in server
        /// </returns>
        public bool LibStart()
        {
            try
            {
                // Failures are reported through OnLibErrorOccured and give false. No exception
                // reaches the caller.
                StartServerInstance();
            }
            catch (PX_Exception ex)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(ex.Error, ex.What);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Connects the communication channel with a Dongle
        /// </summary>
        /// <remarks>
        /// The happend if no server instance is runnning (e.g. not 
        /// LibStart() before) or the server instance (LibStart()) was 
        /// not successfull
        /// </remarks>
        public bool USBConnect()
        {
            try
            {
                // The returned value is the server's. The connected flag only becomes true later,
                // through OnAsyncConnected.
                if (server != null)
                    return server.Connect();
                else
                    return false;
            }
            catch (RemotingException)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(Error.RemotingExceptionOccured, "USBConnect()");
                return false;
            }
            catch (Exception)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(Error.ServerStartCommFailed, "USBConnect()");
                return false;
            }
        }

        /// <summary>
        /// Are we connected to a Dongle?
        /// </summary>
        public bool USBConnected
        {
            get { return connected; }
        }

        /// <summary>
        /// destructor: releases resources if the Dispose()-method is called (eplicit or implicit)
        /// </summary>
        public void Dispose()
        {
            // Stops the server before removing the channel. A RemotingException, for example from
            // a channel that was never registered, is ignored.
            try
            {
                if (server != null)
                    server.Exit();
                if (ipcChannel != null)
                    ChannelServices.UnregisterChannel(ipcChannel);
            }
            catch (RemotingException) {/* ignore Channel not registered*/ }
        }





        #endregion life cycle (start, terminate)

        /// <summary>
        /// are we communicating with a dongle?
        /// </summary>
        public bool Communicating
        {
            get
            {
                return communicating;
            }
        }

        /// <summary>
        /// are we communicating with a sensor?
        /// </summary>
        public bool SensorOpened
        {
            get { return sensorOpened; }
        }

        /// <summary>
        /// Do nothing / nop function (NO register)
        /// </summary>
        public void USBPXP_SysObj_None()
        {
        }

        /// <summary>
        /// requests the dongle version
        /// </summary>
        public void USBPXP_SysObj_Version()
        {
            PXDebug.WriteLine("USBPXP_SysObj_Version(): starting...");
            try
            {
                // Every request follows the same steps. ClearReportArray throws PX_Exception
                // before anything is written when the device is not connected or bt is missing, so
                // no report goes out. Clearing first also stops payload bytes from an earlier
                // request from being sent again. The watchdog is armed only after Send returns.
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Version;
                // Send handles RemotingException itself, so the watchdog is armed even when the
                // report did not reach the server.
                Send();
                // start watchdog
                StartWatchdog("USBPXP_SysObj_Version()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("USBPXP_SysObj_Version(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Version()");
            }
        }

        /// <summary>
        /// requests the dongle name
        /// </summary>
        public void USBPXP_SysObj_Name()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Name;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Name()");
            }
        }
        /// <summary>
        /// requests the dongle vendor id
        /// </summary>
        public void USBPXP_SysObj_Vendor()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Vendor;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Vendor()");
            }
        }

        /// <summary>
        /// requests the dongle product id
        /// </summary>
        public void USBPXP_SysObj_Device()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Device;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Device()");
            }
        }

        /// <summary>
        /// not implemented: perfom some selftests
        /// </summary>
        public void USBPXP_SysObj_Selftest()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Selftest;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Selftest()");
            }
        }

        /// <summary>
        /// not implemented: request the CRC value
        /// </summary>
        public void USBPXP_SysObj_CRC()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_CRC;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_CRC()");
            }
        }
        /// <summary>
        /// not implemented: commit changes to EEPROM
        /// </summary>
        public void USBPXP_SysObj_Flash()
        {
            try
            {
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Flash()");
            }
        }

        /// <summary>
        /// requests the content of the dwonle communication buffer
        /// </summary>
        public void USBPXP_SysObj_USBDummy()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_USBDummy;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_USBDummy()");
            }
        }

        /// <summary>
        /// not implemented: resturns the USB layer stats
        /// </summary>
        public void USBPXP_SysObj_USBStats()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_USBStats;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_USBStats()");
            }
        }
        /// <summary>
        /// not implemented: returns the IR layer stats
        /// </summary>
        public void USBPXP_SysObj_IRStats()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_IRStats;
                Send();
                // start watchdog
                StartWatchdog();
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_IRStats()");
            }
        }

        /// <summary>
        /// enables/disables the green led
        /// </summary>
        public void USBPXP_SysObj_LEDGreen()
        {
            PXDebug.WriteLine("USBPXP_SysObj_LEDGreen(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_LEDGreen;
                Send();
                // start watchdog
                StartWatchdog("USBPXP_SysObj_LEDGreen()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("USBPXP_SysObj_LEDGreen(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_LEDGreen()");
            }
        }

        /// <summary>
        /// not implemented: request the yellow led
        /// </summary>
        public void USBPXP_SysObj_LEDYellow()
        {
            PXDebug.WriteLine("USBPXP_SysObj_LEDYellow(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_LEDYellow;
                Send();
                // start watchdog
                StartWatchdog("USBPXP_SysObj_LEDYellow()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("USBPXP_SysObj_LEDYellow(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_LEDYellow()");
            }
        }

        /// <summary>
        /// not implemented: configures the server side communication timeout
        /// </summary>
        public void USBPXP_SysObj_Timeout()
        {
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.USBPXP_SysObj_Timeout;
                Send();
                // start watchdog
                StartWatchdog("USBPXP_SysObj_Timeout()");
            }
            catch (PX_Exception e)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "USBPXP_SysObj_Timeout()");
            }
        }

        // PXPROG_GwObj
        /// <summary>
        /// open a sensor connection
        /// </summary>
        public void PXPROG_GwObj_Open()
        {
            PXDebug.WriteLine("PXPROG_GwObj_Open(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_GwObj_Open;
                Send();
                // start watchdog
                StartWatchdog("PXPROG_GwObj_Open()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_GwObj_Open(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_GwObj_Open()");
            }
        }

        /// <summary>
        /// close a sensor connection
        /// </summary>
        public void PXPROG_GwObj_Close()
        {
            PXDebug.WriteLine("PXPROG_GwObj_Close(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_GwObj_Close;
                Send();
                // start watchdog
                StartWatchdog("PXPROG_GwObj_Close()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_GwObj_Close(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_GwObj_Close()");
            }
        }

        /// <summary>
        /// tranceive data with the sensor
        /// </summary>
        /// <param name="command">command id</param>
        /// <param name="bytes">additional parameter</param>
        public void PXPROG_GwObj_TXRX_Write(byte command, byte[] bytes)
        {
            PXDebug.WriteLine("PXPROG_GwObj_TXRX_Write(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                // DATA holds the read length 1 and DATA + 1 the command with flag 0x80. Parameters
                // follow from DATA + 2.
                bt[BYTECOUNT] = 4;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_GwObj_TXRX;
                bt[DATA] = 0x01;
                bt[DATA + 1] = (byte)(command | 0x80); //0x80 is ACTION_WRITE ("set this command as asynchronous")
                // With no parameters, the flagged command byte is sent again at DATA + 2 and the
                // count becomes 3. A null array throws NullReferenceException. Parameters running
                // past the end of bt throw IndexOutOfRangeException. Neither exception is caught
                // here.
                if (bytes.Length == 0)
                {
                    // no params...
                    bt[DATA + 2] = (byte)(command | 0x80);
                    bt[BYTECOUNT] = 3;
                }
                else
                    for (int i = 0; i < bytes.Length; i++)
                        bt[DATA + 2 + i] = bytes[i];

                readlength = 1;
                Send();
                // start watchdog
                StartWatchdog("PXPROG_GwObj_TXRX_Write()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_GwObj_TXRX_Write(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_GwObj_TXRX_Write()");
            }
        }
        /// <summary>
        /// tranceive data with the sensor
        /// </summary>
        /// <param name="command">command id</param>
        /// <param name="expectedlength">expected lenght of received data</param>
        public void PXPROG_GwObj_TXRX_Read(byte command, byte expectedlength)
        {
            PXDebug.WriteLine("PXPROG_GwObj_TXRX_Read(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 2;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_GwObj_TXRX;
                // The expected length goes first, then the command without the 0x80 flag.
                bt[DATA] = expectedlength;
                bt[DATA + 1] = command;
                readlength = expectedlength;
                Send();
                // start watchdog
                StartWatchdog("PXPROG_GwObj_TXRX_Read()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_GwObj_TXRX_Read(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_GwObj_TXRX_Read()");
            }
        }
        /// <summary>
        /// not implemented: returns the internal layer stats
        /// </summary>
        public void PXPROG_GwObj_IrStats()
        {
            PXDebug.WriteLine("PXPROG_GwObj_IrStats(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_GwObj_IrStats;
                Send();
                // start watchdog
                StartWatchdog("PXPROG_GwObj_IrStats()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_GwObj_IrStats(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_GwObj_IrStats()");
            }
        }

        /// <summary>
        /// enables the cont. data receiving
        /// </summary>
        /// <param name="command">command id</param>
        /// <param name="expectedlength">expected lenght of received data</param>
        public void PXPROG_CollObj_Start(byte command, byte expectedlength)
        {
            PXDebug.WriteLine("PXPROG_CollObj_Start(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 2;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_CollObj_Start;
                bt[DATA] = expectedlength;
                bt[DATA + 1] = command;
                readlength = expectedlength;
                Send();
                // set collector running, when Tx was successfull
                collectorRunning = true;
                // With both flags set, TXRX responses no longer clear communicating. Only the Stop
                // request, the Stop response or a watchdog firing clear them.
                communicating = true;
                // start watchdog
                StartWatchdog("PXPROG_CollObj_Start()");

            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_CollObj_Start(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_CollObj_Start()");
            }
        }
        /// <summary>
        /// stops the continuos data receiving
        /// </summary>
        public void PXPROG_CollObj_Stop()
        {
            PXDebug.WriteLine("PXPROG_CollObj_Stop(): starting...");
            try
            {
                ClearReportArray();
                bt[REPORT_ID] = 1;
                bt[TOTFRAMECOUNT] = 1;
                bt[ACTFRAMECOUNT] = 1;
                bt[SPECIALDATA_LB] = 0;
                bt[SPECIALDATA_HB] = 0;
                bt[BYTECOUNT] = 0;
                bt[REMOTEFUNCTION] = (byte)RemoteFunction.PXPROG_CollObj_Stop;
                readlength = 1;
                Send();
                // The flags are cleared right after Send without waiting for the reply. The
                // watchdog armed below is disarmed by the Stop response.
                collectorRunning = false;
                communicating = false;
                // start watchdog
                StartWatchdog("PXPROG_CollObj_Stop()");
            }
            catch (PX_Exception e)
            {
                PXDebug.WriteLine("PXPROG_CollObj_Stop(): Exception " + e.ToString());
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(e.Error, "PXPROG_CollObj_Stop()");
            }
        }

        /// <summary>
        /// obtains/configures  the server side data interval
        /// </summary>
        public int UpdateInterval
        {
            get
            {
                try
                {
                    // Returns 0 when there is no server or remoting fails. In the same cases the
                    // setter does nothing.
                    if (server != null)
                        return server.UpdateInterval;
                    else
                        return 0;
                }
                catch (RemotingException)
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    if (server != null)
                        server.UpdateInterval = value;
                }
                catch (RemotingException) { }
            }
        }

        #region helpers

        /// <summary>
        /// decodes a report by calling the corresponding method, determined in CallbackArray[]
        /// </summary>
        /// <param name="report">byte array of the report</param>
        private void DecodeReport(byte[] report)
        {
            // Only codes 1 to CallbackArray.Length - 1 (1..49) are dispatched. Code 0 and higher
            // codes are dropped without any notice.
            if (report[REMOTEFUNCTION] > 0 && report[REMOTEFUNCTION] < CallbackArray.Length)
                CallbackArray[(int)report[REMOTEFUNCTION]](report);
        }

        /// <summary>
        /// decodes a report by calling the corresponding method, determined in CallbackArray[]
        /// </summary>
        /// <param name="report">byte array of the report</param>
        /// <param name="usbCounter">USB Report-counter</param>
        /// <param name="deltaExpectedUSBReports">difference in counts</param>
        /// <param name="irCounter">Session Report-counter</param>
        /// <param name="irError">difference in counts</param>
        private void DecodeReport(byte[] report, uint usbCounter, uint deltaExpectedUSBReports, uint irCounter, uint irError)
        {
            // The counters are stored before dispatch, so a handler such as the USBDummy one
            // reports the counters of this same report.
            this.usbCounter = usbCounter;
            this.usbError = deltaExpectedUSBReports;
            this.irCounter = irCounter;
            this.irError = irError;
            DecodeReport(report);
        }


        /// <summary>
        /// drops the reports
        /// </summary>
        /// <param name="report">byte array of the report</param>
        private void OnNopFunction(byte[] report)
        {
            return;
        }

        /// <summary>
        /// receives an error report and informs the guy who wants to know
        /// </summary>
        /// <param name="report">byte array of the report</param>
        void OnUSBPXP_SysObj_ErrorCall(byte[] report)
        {
            // free resources
            communicating = false;
            StopWatchdog("Error: code:" + report[DATA]);
            // The error code is big-endian. Bytes 0x01 0x02 give 258. A high byte of 0x80 or more
            // gives a negative Int16.
            Int16 errorCode = (Int16)(report[DATA] << 8);
            errorCode += report[DATA + 1];
            if (this.OnUSBDongleError != null)
                this.OnUSBDongleError((Error)errorCode);
        }

        /// <summary>
        /// empties the report array
        /// </summary>
        private void ClearReportArray()
        {
            // bt is only allocated in OnAsyncConnected, so no request can be built before that
            // callback.
            if (!connected)
                throw (new PX_Exception(Error.RemotingNotInitialized));
            if (bt == null)
                throw (new PX_Exception(Error.ReportBufferNotInitialized));
            if (bt.Length == 0)
                throw (new PX_Exception(Error.ReportBufferEmpty));
            for (int i = 0; i < bt.Length; i++)
                bt[i] = 0;
        }

        /// <summary>
        /// transmits a report to the server
        /// </summary>
        private void Send()
        {
            try
            {
                if (server != null)
                    server.Send(bt);
                // communicating is set even when server is null and nothing was sent. After a
                // RemotingException it keeps its previous value.
                communicating = true;
            }
            catch (RemotingException)
            {
                if (this.OnLibErrorOccured != null)
                    this.OnLibErrorOccured(Error.RemotingExceptionOccured, "Send()");
            }
        }

        #region Error Function and watchdog

        /// <summary>
        /// informs you about critical errors in the IPC stuff
        /// </summary>
        public event OnLibErrorOccuredDel OnLibErrorOccured;

        #endregion

        #endregion //helpers

        #region Ipc (Inter Prozess Communication) methods

        /// <summary>
        /// starts the server instance and connects to it
        /// </summary>
        /// <remarks>
        /// the server calls back on the channel of this client (clientname)
        /// </remarks>
        private void StartServerInstance()
        {
            try
            {
                if (ipcChannel == null)
                {
                    // The channel and this object are registered only once, under clientname. The
                    // server process gets clientname as its argument so it can call back on this
                    // channel. A new server process is started on every call.
                    ipcChannel = new IpcChannel(clientname);
                    ChannelServices.RegisterChannel(ipcChannel, false);
                    RemotingServices.Marshal(this, clientname);
                }
                Process.Start(Path.Combine(Application.StartupPath, servername + ".exe"), clientname);
                // GetObject only creates a proxy and makes no connection, so the loop below polls
                // until the server answers.
                server = (PXProg_Ipc.IIpcServer)Activator.GetObject(typeof(PXProg_Ipc.IIpcServer), "ipc://" + servername + "/" + servername);
                // wait until the server listens
                for (int i = 0; ; i++)
                {
                    try
                    {
                        if (server.UpdateInterval >= 0)
                            return;
                    }
                    catch (RemotingException)
                    {
                        // Polls up to 51 times, 100 ms apart, so it waits about 5 s before giving
                        // up. An exception other than RemotingException ends the wait at once.
                        if (i >= 50)
                            throw;
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, including Process.Start not finding the executable, ends with
                // server null and ServerStartCommFailed.
                server = null;
                throw (new PX_Exception(Error.ServerStartCommFailed));
            }
        }

        /// <summary>
        /// kills the server instance(s)
        /// </summary>
        private void KillServerInstances()
        {
            // This kills every process with the server's name, including ones not started by this
            // instance. If one kill throws, the remaining processes are left running.
            Process[] pro = Process.GetProcessesByName(servername);
            try
            {
                if (pro.Length != 0) // kill servers
                {
                    for (int i = 0; i < pro.Length; i++)
                        pro[i].Kill();
                }
            }
            catch (Exception)
            {
                // server process not killed
            }
        }
        #endregion

        #region Distibuted Callbacks

        /// <summary>
        /// This method invokes from the Server context
        /// to transmit the update-message and switch to the main context
        /// </summary>
        /// <param name="arr">content of the transmission</param>
        public void OnAsyncUpdate(byte[] arr)
        {
            // This is called on a remoting thread. Posting to the captured context runs decoding
            // and every event handler on that context's thread. Without a context they run on the
            // remoting thread.
            if (viewContext != null)
                viewContext.Post(delegate(object obj) { DecodeReport(arr); }, null);
            else
                DecodeReport(arr);
        }
        /// <summary>
        /// This method is called when communication with the dongle was lost.
        /// </summary>
        /// <remarks>
        /// invokes from the Server context to transmit 
        /// the Dongle not connected-message and switch to the main context.
        /// </remarks>
        public void OnAsyncDisconnected()
        {
            // if no connection give back error
            connected = false;
            // Both flags are cleared on the calling thread right away. Only the event is posted to
            // the view context.
            sensorOpened = false;
            if (DeviceNotConnected != null)
            {
                // connection to main context
                if (viewContext != null)
                    viewContext.Post(delegate(object obj) { DeviceNotConnected(this, new EventArgs()); }, null);
                else
                    DeviceNotConnected(this, new EventArgs());
            }
        }

        /// <summary>
        /// This method is called when data has been received from the dongle
        /// </summary>
        /// <param name="arr">content of the transmission</param>
        /// <param name="usbCounter">current dongle communication count</param>
        /// <param name="deltaExpectedUSBReports">difference between expected and received count</param>
        /// <param name="irCounter">current session count</param>
        /// <param name="irError">difference between expected and received count</param>
        public void OnAsyncData(byte[] arr, uint usbCounter, uint deltaExpectedUSBReports, uint corruptedUSBReports, uint irCounter, uint irError)
        {
            // get high precision timer value
            QueryPerformanceCounter(out LastCount);

            // transmit corruped report counts
            corrupted = corruptedUSBReports;

            // The counters are passed into the closure by value for each call. Decoding happens
            // later on the view context, so the fields are written only when this report is
            // decoded.
            if (viewContext != null)
                viewContext.Post(delegate(object obj) { DecodeReport(arr, usbCounter, deltaExpectedUSBReports, irCounter, irError); }, null);
            else
                DecodeReport(arr, usbCounter, deltaExpectedUSBReports, irCounter, irError);
        }

        /// <summary>
        /// This method is called when dongle communication is up and running.
        /// </summary>
        /// <remarks>
        /// Invokes from the Server context to transmit  the USB is alive-message and switch to the main context.
        /// </remarks>
        public void OnAsyncConnected(int readbuflength, int writebuflength)
        {
            // prepare communicate
            bt = new byte[writebuflength];
            // The write buffer size comes from the server. readbuflength is not kept.
            writebuf = writebuflength;
            connected = true;

            if (DeviceConnected != null)
            {
                // connection to main context
                if (viewContext != null)
                    viewContext.Post(delegate(object obj) { DeviceConnected(); }, null);
                else
                    DeviceConnected();
            }
        }
        #endregion




        #region Alive detection

        private System.Windows.Forms.Timer aliveWatchdog;

        /// <summary>
        /// volatile because it is written from remoting threads.
        /// </summary>
        private volatile uint corrupted = 0;

        /// <summary>
        /// is called regulary by the Ipc-backend to signal that
        /// the server is running.
        /// </summary>
        /// <returns>true</returns>
        /// <remarks>
        /// if calls of this methods are not conitnious, the
        /// user is notified that he wont be able 
        /// to communicate with the sensor.
        /// </remarks>
        public bool OnSyncIsAlive()
        {
            // This is called from the server's remoting thread and only sets the flag that the
            // timer tick reads.
            aliveWatch = true;
            return true;
        }

        bool aliveWatch = false;

        private void aliveWatchdog_Tick(object sender, EventArgs e)
        {
            // The flag is cleared on each tick, so every interval needs a fresh alive call. This
            // raises the event but leaves connected unchanged.
            if ((aliveWatch == false) && (DeviceNotConnected != null))
            {
                // unexpected connection lost!!!
                // Send a not connected event
                DeviceNotConnected(this, new EventArgs());
            }
            aliveWatch = false;
        }

        #endregion
    }
}
