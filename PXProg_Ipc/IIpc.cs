namespace PXProg_Ipc
{
    /// <summary>
    /// Schnittstelle des IPC-Servers (PXProg_ISI), wird von PXProg_Lib aufgerufen
    /// </summary>
    public interface IIpcServer
    {
        /// <summary>
        /// verbindet den Server mit dem USB-Dongle
        /// </summary>
        bool Connect();

        /// <summary>
        /// sendet einen Report an den Dongle
        /// </summary>
        void Send(byte[] array);

        /// <summary>
        /// beendet den Server
        /// </summary>
        void Exit();

        /// <summary>
        /// Abfrageintervall des Servers in ms
        /// </summary>
        int UpdateInterval { get; set; }

        /// <summary>
        /// startet die Aufzeichnung der Messwerte
        /// </summary>
        void StartLogging(string[] sensor_params);

        /// <summary>
        /// beendet die Aufzeichnung und speichert sie als CSV-Datei
        /// </summary>
        void StopLogging(string path);
    }

    /// <summary>
    /// Schnittstelle des IPC-Clients (PXProg_Lib), wird vom Server aufgerufen
    /// </summary>
    public interface IIpcClient
    {
        /// <summary>
        /// This receives every report whose byte 4 is not 1, unparsed.
        /// </summary>
        void OnAsyncUpdate(byte[] arr);
        /// <summary>
        /// IpcServer fills only usbCounter, one per data report; it always passes 0 for the other
        /// counters.
        /// </summary>
        void OnAsyncData(byte[] arr, uint usbCounter, uint deltaExpectedUSBReports, uint corruptedUSBReports, uint irCounter, uint irError);
        void OnAsyncConnected(int readbuflength, int writebuflength);
        void OnAsyncDisconnected();
        /// <summary>
        /// The server process polls this about once a second, and any exception makes it shut down.
        /// </summary>
        bool OnSyncIsAlive();
    }
}
