/*
 * Handles the sensor's replies for the switching-output objects, IDs 64 to 70 as used in the read
 * calls: the output configuration byte, the packed hysteresis modes, and 16-bit switch points and
 * hysteresis values. Each handler branches on reply length. A full read reply is decoded and
 * written into the xmlSensor model. A one-byte reply acknowledges a write, and bit 7 marks
 * failure. Any other length is logged as an error and followed by a fresh read. The form members
 * doVerify, verifyRunning and verifyData tie a write to its check: after a successful write with
 * doVerify set, the handler sets verifyRunning and requests a read, and that next read reply is
 * compared with verifyData instead of being stored normally.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
namespace GalveRix
{
public partial class PXProg_Frm : Form {
        /* ID 64 SCHALT ***********************************************
         * Schaltausgang                                              *
         **************************************************************/
        private void On_ID_Schalt(byte[] received, int timestamp, double dTimeDiff) {
            // Decodes replies for object 64. A 3-byte reply is a read result with the whole
            // configuration in received[1]. A 1-byte reply acknowledges a write. received[0] is
            // inspected only in the 1-byte case, and received[2] is never read; timestamp and
            // dTimeDiff are unused.
            string tempstr = Lang.SCHALTAUSGANG;
            // failed is passed by ref to every xmlSensor getter below but is never checked
            // afterwards in this method.
            bool failed = false;
            // schaltArt and mode exist only as ref targets for GetSchaltBetriebsart; their
            // contents are not used after the calls.
            List<string> schaltArt = new List<string>();
            string mode = "";
            if (received.Length == 3) {
                /* Bit 7  6  5  4  3  2  1  0
                 *     -  A1 o2 f2 f2 o1 f1 f1
                 *     A1 = Ausgangsart NPN
                 *     o  = Oeffner
                 *     f  = Funktion
                get Ausgangsart */
                schaltausgangsartNPN = (((received[1]) >> 6) & (byte)1) == (byte)1;
                /* get SA2 Ublock Uclosed */
                schaltS2typOeffner = (((received[1]) >> 5) & (byte)1) == (byte)1;
                /* get SA2 Funktion */
                schaltS2funkt = (byte)(((received[1]) >> 3) & (byte)0x3);
                /* get SA1 Ublock Uclosed */
                schaltS1typOeffner = (((received[1]) >> 2) & (byte)1) == (byte)1;
                /* get SA1 Funktion */
                schaltS1funkt = (byte)((received[1]) & (byte)0x3);
                // The five fields extracted above are form members, so they keep the last decoded
                // configuration. Worked example: received[1] = 0x5A (0101 1010) gives NPN true
                // from bit 6, output 2 Öffner false from bit 5, output 2 function 3 from bits 4-3,
                // output 1 Öffner false from bit 2, and output 1 function 2 from bits 1-0. Bit 7
                // is ignored.
                string tempSchaltBetriebsartS1 = "";
                string tempSchaltBetriebsartS2 = "";
                // Each 2-bit function code goes through GetSchaltBetriebsartFromNum and then
                // GetSchaltBetriebsart to get display text. The same FromNum result is what gets
                // stored into the model further down.
                tempSchaltBetriebsartS1 = Helper.GetSchaltBetriebsart(Helper.GetSchaltBetriebsartFromNum(schaltS1funkt));
                tempSchaltBetriebsartS2 = Helper.GetSchaltBetriebsart(Helper.GetSchaltBetriebsartFromNum(schaltS2funkt));
                // This line is logged for every 3-byte reply, including a verify read-back,
                // because it runs before the verify branch. The raw byte is shown in hex next to
                // the decoded fields.
                AddTextOutput(Lang.GELESEN + ": " + tempstr + " " + Lang.EINSTELLUNGEN
                    + string.Format(": 0x{0:x}\n\t\t", received[1])
                    + Lang.AUSGANGSART + ": " + ((schaltausgangsartNPN == true) ? Lang.SCHALT_NPN : Lang.SCHALT_PNP) + "\n\t\t"
                    + Lang.SCHALTAUSGANG + " 1: " + Lang.BETRIEBSART + " " + tempSchaltBetriebsartS1 + "\n\t\t"
                    + Lang.SCHALTAUSGANG + " 1: " + ((schaltS1typOeffner == true) ? Lang.OEFFNER : Lang.SCHLIESSER) + "\n\t\t"
                    + Lang.SCHALTAUSGANG + " 2: " + Lang.BETRIEBSART + " " + tempSchaltBetriebsartS2 + "\n\t\t"
                    + Lang.SCHALTAUSGANG + " 2: " + ((schaltS2typOeffner == true) ? Lang.OEFFNER : Lang.SCHLIESSER));
                // tempbool and tempbool_Oeffner receive the current model values only so the
                // getters can be called. They are shared by both outputs and never read
                // afterwards.
                bool tempbool;
                bool tempbool_Oeffner;
                // Schaltausgang 1, eingang/ausgang
                tempbool = false;
                tempbool_Oeffner = false;
                // Normal read path. The single NPN/PNP bit is written to both outputs, while the
                // Öffner bit and the function code are per output. Each Set runs only when the
                // matching Get returns true, so an output or attribute the model does not report
                // is skipped.
                if (verifyRunning == false) {
                    if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG1", ref tempbool, ref failed)) {
                        xmlSensor.SetSchaltausgangNPN("SCHALTAUSGANG1", schaltausgangsartNPN);
                    }
                    if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG1", ref tempbool_Oeffner, ref failed)) {
                        // The model stores the Schließer flag, so the Öffner bit is inverted: bit
                        // 2 = 1 stores false, and bit 2 = 0 stores true.
                        xmlSensor.SetSchaltausgangSchliesser("SCHALTAUSGANG1", !schaltS1typOeffner);
                    }
                    if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG1", ref schaltArt, ref mode, ref failed)) {
                        xmlSensor.SetSchaltBetriebsart("SCHALTAUSGANG1", Helper.GetSchaltBetriebsartFromNum(schaltS1funkt));
                    }
                    // Schaltausgang 2, eingang/ausgang
                    if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG2", ref tempbool, ref failed)) {
                        xmlSensor.SetSchaltausgangNPN("SCHALTAUSGANG2", schaltausgangsartNPN);
                    }
                    if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG2", ref tempbool_Oeffner, ref failed)) {
                        xmlSensor.SetSchaltausgangSchliesser("SCHALTAUSGANG2", !schaltS2typOeffner);
                    }
                    if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG2", ref schaltArt, ref mode, ref failed)) {
                        xmlSensor.SetSchaltBetriebsart("SCHALTAUSGANG2", Helper.GetSchaltBetriebsartFromNum(schaltS2funkt));
                    }
                } else {
                    // Verify read-back. Both flags are cleared before comparing, so this single
                    // reply ends verification whether or not it matches.
                    verifyRunning = false;
                    doVerify = false;
                    // Only the configuration byte is compared, so verifyData[0] must hold exactly
                    // the byte that was written. doVerify and verifyData are not set in these
                    // handlers; they must be prepared before the write is sent.
                    if (received[1] == verifyData[0]) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A mismatch is logged as a warning here, whereas the hysteresis handlers
                        // log a failed verify as an error.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Warning, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        // Schaltausgang 1, eingang/ausgang
                        if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG1", ref tempbool, ref failed)) {
                            xmlSensor.SetSchaltausgangNPN("SCHALTAUSGANG1", schaltausgangsartNPN);
                        }
                        if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG1", ref tempbool_Oeffner, ref failed)) {
                            xmlSensor.SetSchaltausgangSchliesser("SCHALTAUSGANG1", !schaltS1typOeffner);
                        }
                        if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG1", ref schaltArt, ref mode, ref failed)) {
                            xmlSensor.SetSchaltBetriebsart("SCHALTAUSGANG1", Helper.GetSchaltBetriebsartFromNum(schaltS1funkt));
                        }
                        // Schaltausgang 2, eingang/ausgang
                        if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG2", ref tempbool, ref failed)) {
                            xmlSensor.SetSchaltausgangNPN("SCHALTAUSGANG2", schaltausgangsartNPN);
                        }
                        if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG2", ref tempbool_Oeffner, ref failed)) {
                            xmlSensor.SetSchaltausgangSchliesser("SCHALTAUSGANG2", !schaltS2typOeffner);
                        }
                        if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG2", ref schaltArt, ref mode, ref failed)) {
                            xmlSensor.SetSchaltBetriebsart("SCHALTAUSGANG2", Helper.GetSchaltBetriebsartFromNum(schaltS2funkt));
                        }
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set schalt */
                // A 1-byte reply acknowledges a write. Bit 7 set, for example 0x80 or 0x81, means
                // the device rejected it; any value from 0x00 to 0x7F counts as success.
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(64, 3);
                } else {
                    // doVerify only chooses whether to start a read-back. verifyRunning must be
                    // set before the read is requested so that the 3-byte reply is routed to the
                    // compare branch instead of being stored as a normal read.
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // The request asks object 64 for 3 bytes, which is the length the read
                        // branch above expects.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(64, 3);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                // Any length other than 1 or 3 ends here, including an empty array. This branch
                // never indexes received, so a short reply cannot cause an out-of-range access.
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(64, 3);
            }
        }
        /// <summary>
        /// Splits a hysteresis byte into four 2-bit fields, lowest bits first, and maps each field
        /// to a mode key: 0 AUS, 1 FERN, 2 NAH, 3 SYMM. Each field is masked with 3, so one case
        /// always matches and all four ref strings are always overwritten. Example: bt = 0xE4 (1110
        /// 0100) gives NR1 AUS, NR2 FERN, NR3 NAH, NR4 SYMM. Inside this method the parameters hide
        /// the form members of the same names.
        /// </summary>
        private void DecodeHystereseByte(byte bt, ref string NR1, ref string NR2, ref string NR3, ref string NR4) {

            // A shift of 0 selects bits 1-0 for NR1.
            byte temp = (byte)(((bt >> 0) & 3));
            switch (temp) {
                case 0:
                    NR1 = "HYSTERESE_AUS";
                    break;
                case 1:
                    NR1 = "HYSTERESE_FERN";
                    break;
                case 2:
                    NR1 = "HYSTERESE_NAH";
                    break;
                case 3:
                    NR1 = "HYSTERESE_SYMM";
                    break;
            }
            // Bits 3-2 select the mode for NR2.
            temp = (byte)(((bt >> 2) & 3));
            switch (temp) {
                case 0:
                    NR2 = "HYSTERESE_AUS";
                    break;
                case 1:
                    NR2 = "HYSTERESE_FERN";
                    break;
                case 2:
                    NR2 = "HYSTERESE_NAH";
                    break;
                case 3:
                    NR2 = "HYSTERESE_SYMM";
                    break;
            }

            // Bits 5-4 select the mode for NR3.
            temp = (byte)(((bt >> 4) & 3));
            switch (temp) {
                case 0:
                    NR3 = "HYSTERESE_AUS";
                    break;
                case 1:
                    NR3 = "HYSTERESE_FERN";
                    break;
                case 2:
                    NR3 = "HYSTERESE_NAH";
                    break;
                case 3:
                    NR3 = "HYSTERESE_SYMM";
                    break;
            }
            // Bits 7-6 select the mode for NR4.
            temp = (byte)(((bt >> 6) & 3));
            switch (temp) {
                case 0:
                    NR4 = "HYSTERESE_AUS";
                    break;
                case 1:
                    NR4 = "HYSTERESE_FERN";
                    break;
                case 2:
                    NR4 = "HYSTERESE_NAH";
                    break;
                case 3:
                    NR4 = "HYSTERESE_SYMM";
                    break;
            }
        }
        /* ID 65 FUNKTION/HYSTERESE ***********************************
         * Hysterese                                                  *
         **************************************************************/
        private void On_Funkt_Hysterese(byte[] received, int timestamp, double dTimeDiff) {
            // Decodes object 65: one byte in received[1] that packs four 2-bit hysteresis modes,
            // one per switch point of the two outputs. Reads, clean-up reads and verify reads of
            // this object all request 3 bytes, matching the length checked below.
            string tempstr;
            tempstr = Lang.SCHALTHYSTERESEARTEN + " ";
            if (received.Length == 3) {
                /* Hysterese 
                 * Bit 7   6   5   4   3   2   1   0
                 *     HX3 HX3 HX2 HX2 HX1 HX1 HX0 HX0
                 * Hy(x)=  0     Ausgang aus
                 * Hy(x)=  1     Ferneinstellung
                 * Hy(x)=  2     Naheinstellung
                 * Hy(x)=  3     symm. Fenstereinstellung
                get Hysterese */
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                bool failed = false;
                // The four raw 0-3 codes are also stored in the form members NR1 to NR4. This
                // happens for every 3-byte reply, including verify read-backs. For example, 0xE4
                // gives NR1 0, NR2 1, NR3 2, NR4 3.
                NR1 = (byte)received[1];
                NR1 = (byte)((NR1 >> 0) & 3);// get bit 1 0
                NR2 = (byte)received[1];
                NR2 = (byte)((NR2 >> 2) & 3);// get bit 3 2
                NR3 = (byte)received[1];
                NR3 = (byte)((NR3 >> 4) & 3);// get bit 5 4
                NR4 = (byte)received[1];
                NR4 = (byte)((NR4 >> 6) & 3);// get bit 7 6
                string strSA1Hyst = "";
                string strSA1_Sp1_Hyst = "";
                string strSA2Hyst = "";
                string strSA2_Sp1_Hyst = "";
                if (verifyRunning == false) {
                    // Unlike object 64, a normal read logs only a short "read" line and not the
                    // decoded modes.
                    AddTextOutput(tempstr + Lang.GELESEN);
                    // The argument order sets the mapping: bits 1-0 go to output 1 SP1, bits 3-2
                    // to output 1 SP2, bits 5-4 to output 2 SP1, and bits 7-6 to output 2 SP2.
                    DecodeHystereseByte(received[1], ref strSA1Hyst, ref strSA1_Sp1_Hyst, ref strSA2_Sp1_Hyst,ref strSA2Hyst);
                    // Ausgang 1, Schaltpunkt 1
                    if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed)) {
                        // A mode is stored only when the matching switch point exists in the
                        // model. GetSchaltpunkt1/2 serves only as that existence test; the
                        // MinMaxDef it fills is not used.
                        xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG1", "SP1", strSA1Hyst);
                    }
                    // Ausgang 1, Schaltpunkt 2
                    if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed)) {
                        xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG1", "SP2", strSA1_Sp1_Hyst);
                    }
                    // Ausgang 2, Schaltpunkt 1
                    if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed)) {
                        xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG2", "SP1", strSA2_Sp1_Hyst);
                    }
                    // Ausgang 2, Schaltpunkt 2
                    if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed)) {
                        xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG2", "SP2", strSA2Hyst);
                    }
                } else {
                    verifyRunning = false;
                    doVerify = false;
                    // The whole byte is compared, so all four modes must match for the verify to
                    // succeed.
                    if (received[1] == verifyData[0]) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A failed verify is logged as an error. The modes the device actually
                        // returned are then decoded and written to the model, using the same
                        // gating as the normal path.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        DecodeHystereseByte(received[1], ref strSA1Hyst, ref strSA1_Sp1_Hyst, ref strSA2_Sp1_Hyst,ref strSA2Hyst);
                        // Ausgang 1, Schaltpunkt 1
                        if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed)) {
                            xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG1", "SP1", strSA1Hyst);
                        }
                        // Ausgang 1, Schaltpunkt 2
                        if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed)) {
                            xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG1", "SP2", strSA1_Sp1_Hyst);
                        }
                        // Ausgang 2, Schaltpunkt 1
                        if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed)) {
                            xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG2", "SP1", strSA2_Sp1_Hyst);
                        }
                        // Ausgang 2, Schaltpunkt 2
                        if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed)) {
                            xmlSensor.SetHystereseTypAktiv("SCHALTAUSGANG2", "SP2", strSA2Hyst);
                        }
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set Funkt_Hysterese */
                // As with object 64, a 1-byte reply with bit 7 set means the write was rejected.
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(65, 3);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // Setting verifyRunning before this read makes the next 3-byte reply for
                        // object 65 go to the compare branch.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(65, 3);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(65, 3);
            }
        }
        /* ID 66 S1_SP1 ***********************************************
         * S1 Schaltpunkt 1                                           *
         **************************************************************/
        private void On_S1_SP1(byte[] received, int timestamp, double dTimeDiff) {
            // Handles object 66, switch point 1 of output 1. The value is 16 bits in a 4-byte
            // reply, with the low byte in received[1] and the high byte in received[2];
            // received[3] is not used. Writes are acknowledged with 1 byte, and all follow-up
            // reads request 4 bytes.
            string tempstr;
            tempstr = Lang.SCHALTAUSGANG + " 1 " + Lang.SCHALT_SP1;
            if (received.Length == 4) {
                // Every 4-byte reply clears onlinePotiS1P1Pending, including a verify read-back.
                // Each switch-point handler in this group resets only its own pending member.
                onlinePotiS1P1Pending = 0;
                MyUInt16 val = new MyUInt16();
                // Example: received[1] = 0x2C and received[2] = 0x01 give 0x012C = 300, which is
                // logged as 300 mm.
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                PXDebug.WriteLine(string.Format("{0:D2}.{1:D3} On_S1_SP1() received == {2:D4}", DateTime.Now.Second, DateTime.Now.Millisecond, val));
                // While onlinePotiFlag is set, the read is not written to the text output. The
                // debug trace above and the model update below still happen.
                if (onlinePotiFlag == false) {
                    AddTextOutput(Lang.GELESEN + ": " + tempstr + ": " + val + " mm");
                }
                bool failed = false;
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                if (verifyRunning == false) {
                    // The return value of GetSchaltpunkt1 is not checked here, unlike in the
                    // hysteresis-value handlers. Actual is replaced by the device value, and
                    // SetSchaltpunkt1 runs in every case, with the other fields as Get left them.
                    xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed);
                    tempMinMaxDef.Actual = val;
                    xmlSensor.SetSchaltpunkt1("SCHALTAUSGANG1", tempMinMaxDef);
                } else {
                    verifyRunning = false;
                    doVerify = false;
                    // verifyData uses the same little-endian layout as the reply: verifyData[0] is
                    // the low byte and verifyData[1] the high byte. Writing 300 therefore needs
                    // verifyData[0] = 0x2C and verifyData[1] = 0x01.
                    MyUInt16 tempVerifyValue = new MyUInt16();
                    tempVerifyValue.SetHiByte(verifyData[1]);
                    tempVerifyValue.SetLoByte(verifyData[0]);
                    if (tempVerifyValue == val) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A failed verify is logged as a warning. The value the device returned is
                        // then stored as Actual, so the model shows what is really programmed.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Warning, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        // Ausgang 1, Schaltpunkt 1
                        xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed);
                        tempMinMaxDef.Actual = val;
                        xmlSensor.SetSchaltpunkt1("SCHALTAUSGANG1", tempMinMaxDef);
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set S1_SP1 */
                // Bit 7 of the single acknowledgement byte marks a rejected write. The clean-up
                // read then asks for the 4-byte form of object 66.
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(66, 4);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // The 4-byte request matches the length the read branch accepts, so the
                        // read-back reaches the verify comparison.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(66, 4);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                // Any length other than 1 or 4, for example 2 or 3 bytes, is rejected without
                // indexing received.
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(66, 4);
            }
        }
        /* ID 67 S1_SP1_Hysterese *************************************
         * S1 Hysterese-Wert 1                                        *
         **************************************************************/
        private void On_S1_SP1_Hysterese(byte[] received, int timestamp, double dTimeDiff) {
            // Handles object 67, the hysteresis value for output 1 switch point 1. It uses the
            // same 4-byte little-endian layout as the switch points but has no online-pot handling
            // and no debug trace.
            string tempstr;
            tempstr = Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 1 " + Lang.SCHALT_SP1;
            if (received.Length == 4) {
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                MyUInt16 val = new MyUInt16();
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                if (verifyRunning == false) {
                    // The log line and the model update both happen only if GetHystereseWert finds
                    // SP1 hysteresis for output 1. If it does not, a valid read produces no output
                    // at all.
                    if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP1", ref tempMinMaxDef)) {
                        AddTextOutput(tempstr + " :" + val);
                        tempMinMaxDef.Actual = val;
                        xmlSensor.SetHystereseWert("SCHALTAUSGANG1", "SP1", tempMinMaxDef);
                    }
                } else {
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 tempVerifyValue = new MyUInt16();
                    tempVerifyValue.SetHiByte(verifyData[1]);
                    tempVerifyValue.SetLoByte(verifyData[0]);
                    // Low and high bytes must both match; for example, verifyData {0x05, 0x00}
                    // matches a reply carrying 5.
                    if (val == tempVerifyValue) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A failed verify for a hysteresis value is logged as an error, not a
                        // warning. The device value is stored only if the model has this
                        // hysteresis entry.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP1", ref tempMinMaxDef)) {
                            tempMinMaxDef.Actual = val;
                            xmlSensor.SetHystereseWert("SCHALTAUSGANG1", "SP1", tempMinMaxDef);
                        }
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set S1_SP1_Hysterese */
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(67, 4);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // The verify read requests 4 bytes from object 67, the length accepted
                        // above.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(67, 4);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(67, 4);
            }
        }
        /* ID 68 S1_SP2 ***********************************************
         * S1 Schaltpunkt 2                                           *
         **************************************************************/
        private void On_S1_SP2(byte[] received, int timestamp, double dTimeDiff) {
            // Handles object 68, switch point 2 of output 1, with the same layout and flow as
            // object 66 but using the SP2 getters and setters.
            string tempstr;
            tempstr = Lang.SCHALTAUSGANG + " 1 " + Lang.SCHALT_SP2;
            if (received.Length == 4) {
                // Clears the pending member for output 1 switch point 2 whenever a full 4-byte
                // reply arrives.
                onlinePotiS1P2Pending = 0;
                MyUInt16 val = new MyUInt16();
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                PXDebug.WriteLine(string.Format("{0:D2}.{1:D3} On_S1_SP2() received == {2:D4}", DateTime.Now.Second, DateTime.Now.Millisecond, val));
                if (onlinePotiFlag == false) { // normal operation
                    AddTextOutput(Lang.GELESEN + ": " + tempstr + ": " + val + " mm");
                }
                bool failed = false;
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                if (verifyRunning == false) { // normal operation
                    // As for switch point 1, the getter's return value is ignored and
                    // SetSchaltpunkt2 runs regardless, with Actual replaced by the device value.
                    xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed);
                    tempMinMaxDef.Actual = val;
                    xmlSensor.SetSchaltpunkt2("SCHALTAUSGANG1", tempMinMaxDef);
                } else { // verifyOption
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 tempVerifyValue = new MyUInt16();
                    tempVerifyValue.SetHiByte(verifyData[1]);
                    tempVerifyValue.SetLoByte(verifyData[0]);
                    // The reply must equal both verifyData bytes, low byte at index 0 and high
                    // byte at index 1.
                    if (tempVerifyValue == val) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A mismatch clears the queue, is logged as a warning, and then stores the
                        // returned value so the model follows the device.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Warning, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        // Ausgang 1, Schaltpunkt 2
                        xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref tempMinMaxDef, ref failed);
                        tempMinMaxDef.Actual = val;
                        xmlSensor.SetSchaltpunkt2("SCHALTAUSGANG1", tempMinMaxDef);
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set S1_SP2 */
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(68, 4);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // Starts the read-back of object 68 with 4 bytes; verifyRunning is already
                        // true, so the reply is compared rather than stored as a normal read.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(68, 4);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(68, 4);
            }
        }
        /* ID 69 S1_SP2_Hysterese *************************************
         * S1 Hysterese-Wert 2                                        *
         **************************************************************/
        private void On_S1_SP2_Hysterese(byte[] received, int timestamp, double dTimeDiff) {
            // Handles object 69, the hysteresis value for output 1 switch point 2, with the same
            // flow as object 67.
            string tempstr;
            tempstr = Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 1 " + Lang.SCHALT_SP2;
            if (received.Length == 4) {
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                MyUInt16 val = new MyUInt16();
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                if (verifyRunning == false) {
                    // Nothing is logged or stored unless the model has SP2 hysteresis for output
                    // 1.
                    if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP2", ref tempMinMaxDef)) {
                        AddTextOutput(tempstr + " :" + val);
                        tempMinMaxDef.Actual = val;
                        xmlSensor.SetHystereseWert("SCHALTAUSGANG1", "SP2", tempMinMaxDef);
                    }
                } else {
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 tempVerifyValue = new MyUInt16();
                    tempVerifyValue.SetHiByte(verifyData[1]);
                    tempVerifyValue.SetLoByte(verifyData[0]);
                    if (val == tempVerifyValue) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // Logged as an error. The device value is written only when
                        // GetHystereseWert succeeds.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP2", ref tempMinMaxDef)) {
                            tempMinMaxDef.Actual = val;
                            xmlSensor.SetHystereseWert("SCHALTAUSGANG1", "SP2", tempMinMaxDef);
                        }
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set S1_SP2_Hysterese */
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(69, 4);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // The verify read of object 69 requests 4 bytes, matching the read branch.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(69, 4);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(69, 4);
            }
        }
        /* ID 70 S2_SP1 ***********************************************
         * S2 Schaltpunkt 1                                           *
         **************************************************************/
        private void On_S2_SP1(byte[] received, int timestamp, double dTimeDiff) {
            // Handles object 70, switch point 1 of output 2. It follows the object 66 flow but
            // addresses SCHALTAUSGANG2 through the SP1 getters and setters.
            string tempstr;
            tempstr = Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP1;
            if (received.Length == 4) {
                // A full reply clears the pending member for output 2 switch point 1, even during
                // verification.
                onlinePotiS2P1Pending = 0;
                MyUInt16 val = new MyUInt16();
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                PXDebug.WriteLine(string.Format("{0:D2}.{1:D3} On_S2_SP1() received == {2:D4}", DateTime.Now.Second, DateTime.Now.Millisecond, val));
                // Suppresses only the text output while onlinePotiFlag is set; the model update
                // still runs.
                if (onlinePotiFlag == false) {
                    AddTextOutput(Lang.GELESEN + ": " + tempstr + ": " + val + " mm");
                }
                bool failed = false;
                MinMaxDef tempMinMaxDef = new MinMaxDef();
                if (verifyRunning == false) {
                    // The getter result is ignored and SetSchaltpunkt1 always runs for output 2
                    // with the device value as Actual.
                    xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed);
                    tempMinMaxDef.Actual = val;
                    xmlSensor.SetSchaltpunkt1("SCHALTAUSGANG2", tempMinMaxDef);
                } else {
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 tempVerifyValue = new MyUInt16();
                    tempVerifyValue.SetHiByte(verifyData[1]);
                    tempVerifyValue.SetLoByte(verifyData[0]);
                    if (tempVerifyValue == val) {
                        AddTextOutput(tempstr + "; " + Lang.VER_ERFOLGREICH);
                    } else {
                        /* a failed attempt at verify should clear any Queue */
                        QueueClear();
                        // A mismatch is logged as a warning after the queue is cleared, and the
                        // returned value is then stored for output 2.
                        AddTextOutput(PXProg_Frm.TextOutputSeverity.Warning, tempstr + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        // Ausgang 2, Schaltpunkt 1
                        xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref tempMinMaxDef, ref failed);
                        tempMinMaxDef.Actual = val;
                        xmlSensor.SetSchaltpunkt1("SCHALTAUSGANG2", tempMinMaxDef);
                    }
                }
            } else if (received.Length == 1) { /* handle the success or failure of set S2_SP1 */
                if ((received[0] & 0x80) > 0) {
                    AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + tempstr);
                    handle_error();
                    // Perform a clean-up read to get its original value 
                    gwObj_Read(70, 4);
                } else {
                    if (doVerify) {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                        verifyRunning = true;
                        // The verify read requests 4 bytes from object 70, so its reply is
                        // accepted by the length check above.
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(70, 4);
                    } else {
                        AddTextOutput(tempstr + " " + Lang.PROGRAMMIERT);
                    }
                }
            } else {
                AddTextOutput(PXProg_Frm.TextOutputSeverity.Error, Lang.FEHLER + ": " + tempstr + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                // Perform a clean-up read to get its original value 
                gwObj_Read(70, 4);
            }
        }
    }
}
