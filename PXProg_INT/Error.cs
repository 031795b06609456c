/*
 * Defines the numeric error codes, grouped into blocks by value range. Small API codes come first,
 * then sensor API codes in steps of 0x100 and interface codes in steps of 0x10000. Object and
 * program codes follow in steps of 0x100000, and two blocks at 0x02000000 and 0x03000000 carry an
 * individual code in their low bits. All members from NoError through Obj_Clock carry an
 * ErrorDescription attribute with a key string, and several of them share one key. In the program
 * block only PARSEXMLSENSOR has one, and the two sensor error blocks have none.
 */
using System;

namespace GalveRix
{
    /// <summary>
    /// Errorcode aus Klasse
    /// </summary>
    public enum Error
    {
        /// <summary>
        /// NoError is the only member with value zero, which is also default(Error) for an
        /// unassigned field.
        /// </summary>
        [ErrorDescription("Lang.ERROR_NO_ERROR")]
        NoError = 0,

        // ########################## API

        [ErrorDescription("Lang.ERROR_KEINE_IRVERBINDUNG")]
        NoConnectToSensor = 0x0000005,
        [ErrorDescription("Lang.ERROR_UNBEK_REPORTTYP")]
        ReportTypeUnknown = 0x0000008,
        [ErrorDescription("Lang.ERROR_KOMM_NICHT_AUSFUHRBAR")]
        CommandNotPossible = 0x0000009,

        // ########################## Sensor-Api

        [ErrorDescription("Lang.ERROR_SENSOR_NICHT_OFFEN")]
        SensorNotOpen = 0x0000100,
        /// <summary>
        /// Sensor API codes use the third hex digit (0x100, 0x200, 0x300), so they stay clear of
        /// the API codes below 0x100.
        /// </summary>
        [ErrorDescription("Lang.ERROR_ANZAHL")]
        Read_Length_Error = 0x0000200,
        [ErrorDescription("Lang.ERROR_JOB_TIMEOUT")]
        Sensor_Job_Timeout = 0x0000300,

        // ########################## Interface-Api

        [ErrorDescription("Lang.ERROR_INTERFACE")]
        NotConnected = 0x00010000,

        /// <summary>
        /// Internal shares the ERROR_INTERNAL key with WinException, ReportBufferNotInitialized and
        /// ReportBufferEmpty, so only the enum value tells these apart.
        /// </summary>
        [ErrorDescription("Lang.ERROR_INTERNAL")]
        Internal = 0x00020000,

        /// <summary>
        /// Values jump from 0x00020000 to 0x00060000, and no member uses 0x00030000 to 0x00050000.
        /// </summary>
        [ErrorDescription("Lang.ERROR_FILENOTFOUND")]
        FileNotFound = 0x00060000,
        [ErrorDescription("Lang.ERROR_INTERNAL")]
        WinException = 0x00070000,

        /// <summary>
        /// IpcError, RemotingExceptionOccured and ServerStartCommFailed all share the ERROR_IPC
        /// key.
        /// </summary>
        [ErrorDescription("Lang.ERROR_IPC")]
        IpcError = 0x00080000,
        /// <summary>
        /// NoReaction and WatchdogOccured share the ERROR_KEINE_ANTWORT key.
        /// </summary>
        [ErrorDescription("Lang.ERROR_KEINE_ANTWORT")]
        NoReaction = 0x00090000, // MethodTimeout
        [ErrorDescription("Lang.ERROR_IPC")]
        RemotingExceptionOccured = 0x000A0000,
        [ErrorDescription("Lang.ERROR_IPC")]
        ServerStartCommFailed = 0x000B0000,
        /// <summary>
        /// RemotingNotInitialized shares the ERROR_INTERFACE key with NotConnected.
        /// </summary>
        [ErrorDescription("Lang.ERROR_INTERFACE")]
        RemotingNotInitialized = 0x000C0000,
        [ErrorDescription("Lang.ERROR_INTERNAL")]
        ReportBufferNotInitialized = 0x000D0000,
        [ErrorDescription("Lang.ERROR_INTERNAL")]
        ReportBufferEmpty = 0x000E0000,
        [ErrorDescription("Lang.ERROR_KEINE_ANTWORT")]
        WatchdogOccured = 0x000F0000,

        /// <summary>
        /// Sits at 0x00100000, just below the object block that starts at 0x00200000;
        /// PARSEXMLSENSOR reuses its ERROR_XML_EINTRAG key.
        /// </summary>
        [ErrorDescription("Lang.ERROR_XML_EINTRAG")]
        XMLEntryNotFound = 0x00100000,

        // ########################## Objectsucher

        /// <summary>
        ///keine Daten vorhanden
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_NONE")]
        Obj_None = 0x00200000,
        /// <summary>
        ///Zeitueberschreitung
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_TIMEOUT")]
        Obj_Timeout = 0x00300000,
        /// <summary>
        ///Datenverlust im Empfangsstrom
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_UNDERFLOW")]
        Obj_Underflow = 0x00400000,
        /// <summary>
        ///Datenueberschuss im Empfangsstrom
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_OVERFLOW")]
        Obj_Overflow = 0x00500000,
        /// <summary>
        ///keine gueltige Sitzung
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_SESSION")]
        Obj_Session = 0x00600000,
        /// <summary>
        ///Pruefsumme falsch
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_CRC")]
        Obj_CRC = 0x00700000,
        /// <summary>
        ///Unbekanntes Objekt oder Index
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_UNKNOWN")]
        Obj_Unknown = 0x00800000,
        /// <summary>
        ///Objekt schreibgeschuetzt
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_NO_READ")]
        Obj_No_Read = 0x00900000,
        /// <summary>
        ///Kann nur gelesen werden
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_NO_WRITE")]
        Obj_No_Write = 0x00A00000,
        /// <summary>
        ///Parameter wird unterschritten
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_PARAM_UNDERFLOW")]
        Obj_Param_Underflow = 0x00B00000,
        /// <summary>
        ///Parameter wird ueberschritten
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_PARAM_OVERFLOW")]
        Obj_Param_Overflow = 0x00C00000,
        /// <summary>
        /// Last object code; the program codes continue the same 0x00100000 step from 0x00E00000.
        /// </summary>
        [ErrorDescription("Lang.ERROR_OBJ_CLOCK")]
        Obj_Clock = 0x00D00000,

        // ########################## Programm

        DEVICE_NAME_MISSMATCH = 0x00E00000,
        [ErrorDescription("Lang.ERROR_XML_EINTRAG")]
        PARSEXMLSENSOR = 0x00F00000,
        /// <summary>
        /// After 0x00F00000 the step carries into the next hex digit, giving 0x01000000 and
        /// 0x01100000.
        /// </summary>
        INVALID_PARAMETER = 0x01000000,
        UPSTREAM_INVALID = 0x01100000,

        // ########################## Fehlerspeicher des Sensors (Objekt 14)

        BadInitializationEepromMemoryOverride = 0x02000001,
        /// <summary>
        /// Sensor error-memory codes add a low code to base 0x02000000, so UartFramingError is
        /// 0x02000000 plus 0x10.
        /// </summary>
        BadCalibrationEepromMemoryOverride = 0x02000002,
        ApplicationCRCFailed = 0x02000003,
        FirmwareWatchdogReset = 0x02000004,
        SensorHardwareMalfunction = 0x02000005,
        UartFramingError = 0x02000010,
        UartOverrrunError = 0x02000011,
        UartParityErr = 0x02000012,
        GwTransmissionReconnect = 0x02000013,
        GwTransmissionCRCFailed = 0x02000014,
        /// <summary>
        /// Its low code 0x32 matches GATEWAYCOMMAND's, but the different base keeps the two values
        /// distinct.
        /// </summary>
        GwStartOfFrameMissing = 0x02000032,

        // ########################## Fehlerspeicher des Sensors (Linienschreiber)

        ECC_ERROR = 0x03000000,
        /// <summary>
        /// Line recorder codes add a low code to base 0x03000000, with ECC_ERROR at offset 0:
        /// gateway max codes use 1 to 5 and data length codes use 0x10 to 0x14, so GATEWAYDATALEN3
        /// is 0x03000012.
        /// </summary>
        GATEWAYDB1_MAX = 0x03000001,
        GATEWAYDB2_MAX = 0x03000002,
        GATEWAYDB3_MAX = 0x03000003,
        GATEWAYDB4_MAX = 0x03000004,
        GATEWAYDB5_MAX = 0x03000005,
        GATEWAYDATALEN1 = 0x03000010,
        GATEWAYDATALEN2 = 0x03000011,
        GATEWAYDATALEN3 = 0x03000012,
        GATEWAYDATALEN4 = 0x03000013,
        GATEWAYDATALEN5 = 0x03000014,
        GATEWAYCOMMAND = 0x03000032,
    }
}
