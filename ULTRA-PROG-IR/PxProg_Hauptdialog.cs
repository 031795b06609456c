using System;
using System.Drawing;
using System.Windows.Forms;


using GalveRix.UsrCtrls;


namespace GalveRix
{
    /// <summary>
    /// The PxProg_Frm is the main dialog of the application
    /// </summary>
    public partial class PXProg_Frm : Form
    {

        // user32 GetAsyncKeyState: state of a key, kept from the window messages
        public static short GetAsyncKeyState(Keys vKey) { return (short)(keysDown.Contains(vKey) ? -32768 : 0); }
        /// <summary>
        /// This list is filled and emptied only by KeyStateFilter, and it is static, so every form
        /// instance shares it. GetAsyncKeyState returns -32768 (just the high bit of the short)
        /// while a key is in the list, and 0 otherwise. A key whose WM_KEYUP never passes through
        /// the filter stays reported as down.
        /// </summary>
        private static System.Collections.Generic.List<Keys> keysDown = new System.Collections.Generic.List<Keys>();

        /// <summary>
        /// As an IMessageFilter, this sees keyboard messages before they are dispatched. It only
        /// records them once it has been added to the application's message filters.
        /// </summary>
        private class KeyStateFilter : IMessageFilter
        {
            const int WM_KEYDOWN = 0x100;
            const int WM_KEYUP = 0x101;

            public bool PreFilterMessage(ref Message m)
            {
                // The low 16 bits of WParam carry the virtual-key code, so WParam 0x41 gives
                // Keys.A. The mask keeps the Keys modifier bits (Shift, Control, Alt) from ever
                // being set in the stored value.
                Keys key = (Keys)((int)m.WParam & 0xFFFF);
                // Holding a key produces repeated WM_KEYDOWN messages. The Contains check keeps
                // one entry per key, and List.Remove deletes only the first match, so one WM_KEYUP
                // clears the key. Only WM_KEYDOWN and WM_KEYUP change the list; all other messages
                // leave it as is.
                if (m.Msg == WM_KEYDOWN && !keysDown.Contains(key))
                    keysDown.Add(key);
                else if (m.Msg == WM_KEYUP)
                    keysDown.Remove(key);
                // Returning false passes every message on to its target control. The filter only
                // observes keys and never consumes them.
                return false;
            }
        }


        #region Member
        // the sensor part lib
        PXProg_Lib pxprog_lib;

        // used for changing the image in Companywebsite button
        Image companyImage;

        // checks if the sensor view panel has been initialized, uses for saving memory by skipping the initialization
        GalveRix.UsrCtrls.SensorView.SensorViewPanel sensorViewPanel;

        // logic flag for surpressing the form closing message box
        private Boolean surpressCloseMessage;


        private PXSonicSensor xmlSensor;

        private Boolean guilock;

        private bool clicked = true;
        private bool linienschreiber = false;
        private bool expertMode = false;
        private UsrCtrls.ExpertTab expertTab;

        // Simulationsvariablen
        private UInt16 simuE1;
        private UInt16 simuE2;
        private UInt16 simuE3;
        private UInt16 simuE4;
        private UInt16 simuE5;

        private Byte simuA1;
        private Byte simuA2;
        private Byte simuA3;
        private Byte simuA4;
        private Byte simuA5;

        private bool simu_uprg = false;

        private Byte simuA1_alt = 0;

        // simulation
        private int tmp_maxEchos;
        public bool simulationRunning;

        // temporäre Speichern von Controlzuständen bei einer Änderung in Merkmal ECHO-MAX
        private Boolean tmp_DownloadEnable;
        private Boolean tmp_UploadEnable;
        private Boolean tmp_AbstandEnable;
        private Boolean tmp_ConnectIREnable;
        private Boolean tmp_LinienschrEnable;
        private Boolean tmp_SpeichernEnable;
        private Boolean tmp_tsb_SpeichernEnable;
        private Boolean tmp_SpeichernUnterEnable;
        private Boolean tmp_DruckenEnable;


        /// <summary>
        /// This flag is static, so all instances of the form share one closing state.
        /// </summary>
        private static Boolean formclosing = false;

        private Boolean ErrorRead = false;

        private Boolean doUpload = false;    // Schreibe komplett in den Sensor
        private Boolean doDownload = false;  // Lese komplett aus dem Sensor
        private Boolean verzoegertSchreiben = false;  // Wenn true, dann schreibe erst nach Änderung der Divergenz-Zone in den Sensor

        private Boolean ipc_error_occurred = false;

        Collector collector;

        // dialoginstantiations
        About.AboutBox about;

        // Wird nach dem Lesen eines Telegramms geprüft. Wird bei einzelnen Subkategorien hinzu geschaltet.
        FunctPtrDel[] Func_BetriebssystemArr;
        FunctPtrDel[] Func_MesswerteArr;
        FunctPtrDel[] Func_SensorparamArr;
        FunctPtrDel[] Func_AusgangsverhaltenArr;
        FunctPtrDel[] Func_EingangsverhaltenArr;
        FunctPtrDel[] Func_StatusregisterArr;


        //Betriebssystem
        UInt16 messwert;

        UInt16 echo1;
        UInt16 echo2;
        UInt16 echo3;
        UInt16 echo4;
        UInt16 echo5;

        Byte ampli1;
        Byte ampli2;
        Byte ampli3;
        Byte ampli4;
        Byte ampli5;

        Byte echobreite1;
        Byte echobreite2;
        Byte echobreite3;
        Byte echobreite4;
        Byte echobreite5;

        UInt16 led1;
        UInt16 led2;

        Byte rauschpegel;
        Byte temperatur;

        //Statusregister
        Boolean sensorStatusFehler;
        Boolean objektInBlindzone;

        // ulsmessgerät
        Boolean messfunkt_tempkomp;
        Byte messfunkt_auswertemethode;
        Boolean messfunkt_messwertfilterung;
        Byte messfunkt_betriebsart;
        Boolean schaltausgangsartNPN;

        // schaltein/ausgang s2
        Boolean schaltS2typOeffner;
        Byte schaltS2funkt;

        // schaltein/ausgang s1
        Boolean schaltS1typOeffner;
        Byte schaltS1funkt;

        public Boolean onlinePotiFlag; // true wenn der Messagebox des Poti aufgerufen wird, della undspeichern ausgeblendet wird
        public Boolean onlinePotiAbstandFlag; // true wenn die Abstandanzeige unter dem Poti aktiviert wird, della undspeichern ausgeblendet wird
        public int onlinePotiS1P1Pending; // true wenn das Poti für S1P1 aufgerufen wird
        public int onlinePotiS1P2Pending; // true wenn das Poti für S1P2 aufgerufen wird
        public int onlinePotiS2P1Pending; // true wenn das Poti für S2P1 aufgerufen wird
        public int onlinePotiS2P2Pending; // true wenn das Poti für S2P2 aufgerufen wird
        public int onlinePotiANANPending; // true wenn das Poti für AN_Analog aufgerufen wird
        public int onlinePotiANENPending; // true wenn das Poti für AN_Analog aufgerufen wird
        public int onlinePotiMESSPending; // true wenn das Poti für Messentfernung aufgerufen wird

        //messeingangsverhalten
        Byte NR1;
        Byte NR2;
        Byte NR3;
        Byte NR4;

        //analougverhalten
        Boolean analogKeinEcho;
        Boolean analogNah;
        Boolean analogFern;

        //messverfahren
        Boolean analogFrequAufloesung;
        Boolean analogKennlinie;
        Byte analogBetriebsart;

        //Synchronisation
        Byte SynchronisationBA;

        //Teach-in
        Byte TeachInBA;

        //Verifizierung
        Boolean verifyRunning;
        Byte[] verifyData;

        // for BrDownLoadEx
        Boolean writeSensor = false;

        // Warteschlange der Telegramme an den Sensor
        SendQueue sendQueue;
        Boolean doVerify = false;

        // Parametersatz: Datei des Anwenders ("" = aus Datenbank oder Sensor), gespeichert?
        private String sensorPath = "";
        private Boolean saved = true;

        // Druckpuffer
        private String text = "";

        // Messwert-Telegramm der Abstandsanzeige
        private byte collectorCommand = 16;
        private byte collectorExp = 7;
        private int act_echos = 1;

        // Poti-Funktionen (255 = noch nicht gelesen)
        private Byte poti_NR1 = 255;
        private Byte poti_NR2 = 255;

        // Dongle-Info
        private String pxprog_device_name = "";
        private String pxprog_device_version_id = "";
        private String pxprog_device_product_id = "";
        private String pxprog_device_vendor_id = "";

        // beim Start eine offene Sitzung schliessen
        private Boolean stopOnFormStarting = false;

        /// <summary>
        /// These fields are created together with the form, so they are never null when the form
        /// starts.
        /// </summary>
        private MinMaxDef simu_blindzone = new MinMaxDef();
        private MinMaxDef simu_erfassung = new MinMaxDef();

        private System.Windows.Forms.Timer opensessionTimer;
        private System.Windows.Forms.Timer connectTimer;
        private System.Windows.Forms.Timer simulationTimer;
        private System.Windows.Forms.Timer infoTimer;
        private System.Windows.Forms.Timer linienschreiberCloseTim;

        #endregion

    }
 }
