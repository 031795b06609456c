/*
 * Handles the replies that the sensor link delivers for single parameter objects and status
 * queries, and builds a plain-text printout of the sensor settings. Each parameter handler serves
 * two reply shapes: a one-byte write acknowledgement, whose bit 0x80 flags a failed write, and a
 * three- or four-byte read reply whose value sits in bytes 1 and 2. When doVerify is set, a
 * successful acknowledgement sets verifyRunning and reads the same object back, so the read reply
 * re-enters the handler in verify mode and is compared with verifyData. Printing gathers lines in
 * the shared text field and then writes that field to a file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.Diagnostics;
using GalveRix.UsrCtrls;
using Microsoft.Win32;

namespace GalveRix
{
    public partial class PXProg_Frm : Form
    {
        #region Callback-Methods

        #region Messbereich
        /// <summary>
        /// Reply handler for object 80, whose reads return four bytes. The 16-bit value is built
        /// low byte first: received {b0, 0x2C, 0x01, b3} gives 0x012C = 300, logged as 300 mm. A
        /// read reply also clears onlinePotiANENPending. The log line is skipped while
        /// onlinePotiFlag is set, so reads made during online potentiometer work stay out of the
        /// output.
        /// </summary>
        private void On_Messbereich_Ende(Byte[] received, int timestamp, double dTimeDiff)
            {

            string s_messbereich = Lang.ANALOGAUSGANG + " " + Lang.ENDE;

            // Out-parameter for GetAnalogEnde; its value is not used afterwards.
            bool nothing = false;

            if (received.Length == 4)
                {
                onlinePotiANENPending = 0;

                MyUInt16 val = new MyUInt16((ushort)0);

                // Byte 1 is the low byte and byte 2 the high byte; bytes 0 and 3 do not take part
                // in the value.
                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                PXDebug.WriteLine(string.Format("{0:D2}.{1:D3} On_Messbereich_Ende() received == {2:D4}",DateTime.Now.Second,DateTime.Now.Millisecond,val));

                if (!onlinePotiFlag)
                    {
                    AddTextOutput(Lang.GELESEN + ": " + s_messbereich + ": " + val.ToString() + " mm");
                    }
                
                MinMaxDef aEnde = new MinMaxDef();                                              

                // The current record is fetched first so that writing it back changes only Actual
                // and keeps the stored Min and Max.
                xmlSensor.GetAnalogEnde("ANALOGAUSGANG1", ref aEnde, ref nothing);

                // In plain read mode the device value becomes the stored actual value.
                if (!verifyRunning)
                    {
                    aEnde.Actual = val;

                    xmlSensor.SetAnalogEnde("ANALOGAUSGANG1", aEnde);
                    }
                else
                    {
                    // Both flags are cleared before the comparison, so one read-back ends the
                    // verify cycle whatever its result.
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 compare = new MyUInt16((ushort)0);

                    // verifyData holds the written value in the same low-byte-first order as the
                    // reply, so verifyData {0x2C, 0x01} matches a read of 300.
                    compare.SetHiByte(verifyData[1]);
                    compare.SetLoByte(verifyData[0]);
                    if (val == compare)
                        {
                        AddTextOutput(s_messbereich + "; " + Lang.VER_ERFOLGREICH);
                        }
                    else
                        {
                        // On mismatch the pending queue is cleared and the value the device
                        // reported is stored, so the stored setting follows what the sensor holds.
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, s_messbereich + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        aEnde.Actual = val;
                        xmlSensor.SetAnalogEnde("ANALOGAUSGANG1", aEnde);
                        }
                    }
                }
            else if (received.Length == 1)
                {
                    

                // A one-byte reply acknowledges a write. Bit 7 set means the write failed: 0x81 is
                // an error, 0x01 is not. After reporting the error, the object is read again so
                // the stored value can be refreshed from the device.
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_messbereich);
                    handle_error();
                    gwObj_Read(80, 4);
                    return;
                    }

                // A successful write with verify requested triggers a read-back; the four-byte
                // reply then re-enters this method with verifyRunning set.
                if (doVerify)
                    {
                    AddTextOutput(s_messbereich + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(80, 4);                    
                    
                    }
                else
                    {
                    AddTextOutput(s_messbereich + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                // Any other reply length is handled like a failed write: error handling runs and
                // the object is read again.
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_messbereich + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(80, 4);
                }
            }
         #endregion

        #region Funktion_Gwobj
        /// <summary>
        /// Reply handler for object 96, a three-byte read that packs two settings into byte 1: bits
        /// 4-5 give SynchronisationBA and bits 0-3 give TeachInBA. For byte 1 = 0x25,
        /// SynchronisationBA = (0x25 &gt;&gt; 4) &amp; 3 = 2 and TeachInBA = 0x25 &amp; 0x0F = 5.
        /// Both fields are updated from every read reply, verify reads included, and are then
        /// mapped to constants through Helper before being stored in xmlSensor.
        /// </summary>
        private void On_Funkt_XI(Byte[] received, int timestamp, double dTimeDiff)
            {
            string NameOfGwObj = Lang.XI_FSM + " " + Lang.UND + " " + Lang.XI_TEACH;
            if (received.Length == 3)
                {
                AddTextOutput(Lang.GELESEN + ": " + NameOfGwObj);

                // Bits 6 and 7 are masked off and not kept.
                this.SynchronisationBA = (byte)((received[1] >> 4) & 0x0003);
                this.TeachInBA = (byte)(received[1] & 0x000F);

                if (!verifyRunning)
                    {
                    xmlSensor.SetTeachInBetriebsart(Helper.GetTeachInConst(this.TeachInBA));
                    xmlSensor.SetFSMBetriebsartenAktiv(Helper.GetFsmBetriebsartConst(this.SynchronisationBA));
                    }
                else
                {
                    verifyRunning = false;
                    doVerify = false;


                    
                    // Verification compares the whole raw byte with verifyData[0]. A difference in
                    // any bit, including bits that are not decoded above, therefore counts as a
                    // mismatch.
                    if (received[1] == verifyData[0])
                        {
                        AddTextOutput(NameOfGwObj + "; " + Lang.VER_ERFOLGREICH); 
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, NameOfGwObj + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        // The fields decoded from this reply are stored, so the model follows the
                        // device.
                        xmlSensor.SetTeachInBetriebsart(Helper.GetTeachInConst(this.TeachInBA));
                        xmlSensor.SetFSMBetriebsartenAktiv(Helper.GetFsmBetriebsartConst(this.SynchronisationBA));
                        }
                    }
                }
            else if (received.Length == 1)
                {
                // Error acknowledgement: the error is reported, error handling runs, and object 96
                // is read again with its three-byte length.
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + NameOfGwObj);
                    handle_error();
                    gwObj_Read(96, 3);
                    return;
                    }
                if (doVerify)
                    {
                    AddTextOutput(NameOfGwObj + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(96, 3);
                    }
                else
                    {
                    AddTextOutput(NameOfGwObj + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                // A wrong reply length ends the same way as a failed write, including the re-read
                // of object 96.
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + NameOfGwObj + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(96, 3);
                }
         
            }
        #endregion

        #region Sync
        /// <summary>
        /// Reply handler for object 97. Its one-byte value in received[1] is stored as the Actual
        /// of the first record that GetFreigabeSyncAdressen returns. Both records are fetched and
        /// both are written back, so the second record stays as it was read.
        /// </summary>
        private void On_Sync_Adresse(Byte[] received, int timestamp, double dTimeDiff)
            {
            string s_gwObj = Lang.XI_FSM_ADDRESSE;
            if (received.Length == 3)
                {
                AddTextOutput(Lang.GELESEN + ": " + s_gwObj);              

                MinMaxDef myKey = new MinMaxDef();
                MinMaxDef myAdress = new MinMaxDef();

                bool dummy = false;

                xmlSensor.GetFreigabeSyncAdressen(ref myKey, ref myAdress, ref dummy);

                MyUInt16 val = new MyUInt16((ushort)0);
                // Only the low byte is set, so the stored value ranges from 0 to 255; a reply byte
                // 0x07 becomes 7.
                val.SetLoByte(received[1]);

                if (!verifyRunning)
                    {
              
                    myKey.Actual = val ;

                    xmlSensor.SetFreigabeSyncAdressen(myKey, myAdress);                                            
                    }
                else
                {
                    verifyRunning = false;
                    doVerify = false;

                    
                    // The comparison uses only the raw byte and verifyData[0]; verifyData[1] plays
                    // no part for this one-byte object.
                    if (received[1] == verifyData[0])
                        {
                        AddTextOutput(s_gwObj + "; " + Lang.VER_ERFOLGREICH);
                        
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, s_gwObj + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        
                        myKey.Actual = val;
                        
                        xmlSensor.SetFreigabeSyncAdressen(myKey, myAdress);
                        }
                    }
                }
            else if (received.Length == 1)
                {
                // Failed writes and wrong lengths both end with a re-read of object 97, so the
                // stored value can be refreshed.
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_gwObj);
                    handle_error();
                    gwObj_Read(97, 3);
                    return;
                    }
                if (doVerify)
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(97, 3);
                    }
                else
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_gwObj + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(97, 3);
                }

            }
        /// <summary>
        /// Same flow as On_Sync_Adresse, but for object 98. Here the byte goes into the second
        /// record (myAdress), and the first (myKey) is passed back as read. Each of the two
        /// handlers therefore changes only its own half of the shared pair.
        /// </summary>
        private void On_Sync_Anzahl(Byte[] received, int timestamp, double dTimeDiff)
            {
            string s_gwObj = Lang.XI_FSM_ANZAHL;
            if (received.Length == 3)
                {
                AddTextOutput(Lang.GELESEN + ": " + s_gwObj);

                

                MinMaxDef myKey = new MinMaxDef();
                MinMaxDef myAdress = new MinMaxDef();

                bool dummy = false;

                xmlSensor.GetFreigabeSyncAdressen(ref myKey, ref myAdress, ref dummy);

                MyUInt16 val = new MyUInt16((ushort)0);
                val.SetLoByte(received[1]);

                if (!verifyRunning)
                    {
                
                    myAdress.Actual = val;

                    xmlSensor.SetFreigabeSyncAdressen(myKey, myAdress);
                    }
                else
                {
                    verifyRunning = false;
                    doVerify = false;
                    // As for object 97, verification compares one raw byte with verifyData[0].
                    if (received[1] == verifyData[0])
                        {
                        AddTextOutput(s_gwObj + "; " + Lang.VER_ERFOLGREICH); 
                        
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, s_gwObj + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        
                        myAdress.Actual = val;

                        xmlSensor.SetFreigabeSyncAdressen(myKey, myAdress);
                        }
                    }
                }
            else if (received.Length == 1)
                {
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_gwObj);
                    handle_error();
                    // The re-read after an error uses object 98 and three bytes, the same length
                    // this handler accepts for reads.
                    gwObj_Read(98, 3);
                    return;
                    }
                if (doVerify)
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(98, 3);
                    }
                else
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_gwObj + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(98, 3);
                }

            }
        #endregion

        #region Potifunkt

        /// <summary>
        /// Reply handler for object 99, whose byte 1 packs two potentiometer function codes: bits
        /// 0-2 go to poti_NR1 and bits 3-5 go to poti_NR2. For 0x1A, poti_NR1 = 0x1A &amp; 0x07 = 2
        /// and poti_NR2 = (0x1A &amp; 0x38) &gt;&gt; 3 = 3. Bits 6 and 7 are discarded.
        /// </summary>
        private void On_Funkt_Poti(Byte[] received, int timestamp, double dTimeDiff)
            {
            string s_gwObj =Lang.POT_FUNKTIONEN;
            if (received.Length == 3)
                {
                AddTextOutput(Lang.GELESEN + ": " + s_gwObj);

                this.poti_NR1 = (byte)(received[1] & 0x07);
                this.poti_NR2 = (byte)((received[1] &0x38) >> 3);



                if (!verifyRunning)
                    {

                    xmlSensor.SetPoti1(Helper.GetPotiConstFromByte(this.poti_NR1));
                    xmlSensor.SetPoti2(Helper.GetPotiConstFromByte(this.poti_NR2));
                    }
                else
                {
                    verifyRunning = false;
                    doVerify = false;
                    // As in the other handlers, verification compares the undecoded byte, so bits
                    // 6 and 7 take part in it.
                    if (received[1] == verifyData[0])
                        {
                        AddTextOutput(s_gwObj + "; " + Lang.VER_ERFOLGREICH); 
                        
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, s_gwObj + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        
                        xmlSensor.SetPoti1(Helper.GetPotiConstFromByte(this.poti_NR1));
                        xmlSensor.SetPoti2(Helper.GetPotiConstFromByte(this.poti_NR2));
                        }
                    }
                }
            else if (received.Length == 1)
                {
                // A failed write is reported and followed by a three-byte re-read of object 99.
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_gwObj);
                    handle_error();
                    gwObj_Read(99, 3);
                    return;
                    }
                if (doVerify)
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(99, 3);
                    }
                else
                    {
                    AddTextOutput(s_gwObj + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_gwObj + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(99, 3);
                }

            }
        #endregion

        #region Einstellbereich / Anfang
        /// <summary>
        /// Reply handler for object 100, the start of the potentiometer setting range, read as a
        /// 16-bit value low byte first. Start and end records are fetched together and written back
        /// together. This handler replaces only the Actual of the first record (aEnde) and leaves
        /// the end record as read. Unlike On_Messbereich_Ende, the read is always logged, and a
        /// verify mismatch is logged as an error rather than a warning.
        /// </summary>
        private void On_Einstellbereich_Anfang(Byte[] received, int timestamp, double dTimeDiff)
            {

            string s_einstellbereich = Lang.POT_EINSTELLBEREICH + " " + Lang.ANFANG;
            MinMaxDef aEnde = new MinMaxDef();
            MinMaxDef eEnde = new MinMaxDef();
            bool nothing = false;

            if (received.Length == 4)
                {
                MyUInt16 val = new MyUInt16((ushort)0);

                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                AddTextOutput(Lang.GELESEN + ": " + s_einstellbereich + ": " + val.ToString() + " mm");

                if (!verifyRunning)
                    {
                    // The records are fetched only in the branches that write, right before the
                    // update.
                    xmlSensor.GetPotiEinstellbereich(ref aEnde, ref eEnde, ref nothing);

                    aEnde.Actual = val;
                    xmlSensor.SetPotiEinstellbereich(aEnde, eEnde);
                    }
                else
                    {
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 compare = new MyUInt16((ushort)0);

                    // Example: verifyData {0x64, 0x00} gives 100, and a read reply with 0x64 and
                    // 0x00 at positions 1 and 2 passes.
                    compare.SetHiByte(verifyData[1]);
                    compare.SetLoByte(verifyData[0]);
                    if (val == compare)
                        {
                        AddTextOutput(s_einstellbereich + "; " + Lang.VER_ERFOLGREICH); 
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Error, s_einstellbereich + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        xmlSensor.GetPotiEinstellbereich(ref aEnde, ref eEnde, ref nothing);

                        aEnde.Actual = val;
                        xmlSensor.SetPotiEinstellbereich(aEnde, eEnde);
                        }
                    }
                }
            else if (received.Length == 1)
                {
                // The failure path re-reads object 100 with the four-byte length that read replies
                // carry.
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_einstellbereich);
                    handle_error();
                    gwObj_Read(100, 4);
                    return;
                    }

                if (doVerify)
                    {
                    AddTextOutput(s_einstellbereich + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(100, 4);
                    }
                else
                    {
                    AddTextOutput(s_einstellbereich + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_einstellbereich + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(100, 4);
                }
            
            }
        #endregion

        #region Einstellbereich / Ende
        /// <summary>
        /// Mirror of On_Einstellbereich_Anfang for object 101. The 16-bit decoding and the verify
        /// flow are the same, but only the Actual of the second record (eEnde) is replaced, so the
        /// start value is preserved.
        /// </summary>
        private void On_Einstellbereich_Ende(Byte[] received, int timestamp, double dTimeDiff)
            {

            string s_einstellbereich = Lang.POT_EINSTELLBEREICH + " " + Lang.ENDE;
            MinMaxDef aEnde = new MinMaxDef();
            MinMaxDef eEnde = new MinMaxDef();
            bool nothing = false;

            if (received.Length == 4)
                {
                MyUInt16 val = new MyUInt16((ushort)0);

                val.SetHiByte(received[2]);
                val.SetLoByte(received[1]);
                AddTextOutput(Lang.GELESEN + ": " + s_einstellbereich + " " + val.ToString() + " mm");

                if (!verifyRunning)
                    {
                    xmlSensor.GetPotiEinstellbereich(ref aEnde, ref eEnde, ref nothing);

                    eEnde.Actual = val;
                    xmlSensor.SetPotiEinstellbereich(aEnde, eEnde);
            
                    }
                else
                    {
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 compare = new MyUInt16((ushort)0);

                    compare.SetHiByte(verifyData[1]);
                    // Low byte comes from verifyData[0] and high byte from verifyData[1], matching
                    // the order of received[1] and received[2].
                    compare.SetLoByte(verifyData[0]);

                    if (val == compare)
                        {
                        AddTextOutput(s_einstellbereich + "; " + Lang.VER_ERFOLGREICH);
                        }
                    else
                        {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Error, s_einstellbereich + "; " + Lang.VER_NICHT_ERFOLGREICH);
                        xmlSensor.GetPotiEinstellbereich(ref aEnde, ref eEnde, ref nothing);

                        eEnde.Actual = val;
                        xmlSensor.SetPotiEinstellbereich(aEnde, eEnde);
                        }
                    }
                }
            else if (received.Length == 1)
                {
                if ((received[0] & 0x80) > 0)
                    {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + s_einstellbereich);
                    handle_error();
                    gwObj_Read(101, 4);
                    return;
                    }

                // The verify read uses length 4, matching the reply length this handler accepts as
                // a read.
                if (doVerify)
                    {
                    AddTextOutput(s_einstellbereich + " " + Lang.PROGRAMMIERT + ";" +Lang.VER_LAEUFT);
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(101, 4);                    
                     }
                else
                    {
                    AddTextOutput(s_einstellbereich + " " + Lang.PROGRAMMIERT);
                    }
                }
            else
                {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + s_einstellbereich + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                handle_error();
                gwObj_Read(101, 4);                
                }
            
            }
        #endregion
        
        #region Status_Messung
        /// <summary>
        /// Decodes a three-byte status read into one multi-line log entry built from byte 1. Bit 7
        /// reports a sensor fault and bit 6 an object in the blind zone; bits 0-1 and 2-3 give the
        /// state of LED 1 and LED 2. Example: 0x86 gives fault, no blind-zone object, LED 1
        /// blinking (0x86 &amp; 0x03 = 2) and LED 2 on (0x86 &amp; 0x0C = 4). Any other length only
        /// runs error handling, and nothing is read again.
        /// </summary>
        void On_Status_Messung(Byte[] received, int timestamp, double dTimeDiff)
            {
            if (received.Length == 3)
                {
                string s = "";


                s = s + "\n\t" + Lang.STATUS_SENSORFEHLER + ": " + ((received[1] & 0x80) != 0 ? Lang.STATUS_FEHLER : Lang.STATUS_KEIN_FEHLER);
                // The test > 1 holds exactly when bit 0x40 is set, since the masked value is
                // either 0 or 0x40.
                s = s + "\n\t" + ((received[1] & 0x40) > 1 ? Lang.STATUS_OBJ_IN_BLINDZONE : Lang.STATUS_KEINOBJ_IN_BLINDZONE);

                // The LED count from the sensor description decides how many LED lines appear;
                // with zero LEDs only the fault and blind-zone lines are shown.
                ushort numOfLED = this.xmlSensor.GetNumsOfLEDs() ;

                string led;

                if ((numOfLED>=1)) 
                    {
                    // The field value 3 matches none of the cases, so led stays empty and an empty
                    // indented line is appended.
                    led = "";
                    if ((received[1] & 0x03) == 0x00)
                        {
                        led = Lang.STATUS_LED1 + " " + Lang.STATUS_LED_AUS;
                        }
                    if ((received[1] & 0x03) == 0x01)
                        {
                        led = Lang.STATUS_LED1 + " " + Lang.STATUS_LED_AN;
                        }
                    if ((received[1] & 0x03) == 0x02)
                        {
                        led = Lang.STATUS_LED1 + " " + Lang.STATUS_LED_BLINKT;
                        }
                    s = s + "\n\t" + led;
                    }


                if (numOfLED>= 2) 
                    {
                    led = "";
                    // LED 2 uses bits 2-3, so its states are compared unshifted as 0x00, 0x04 and
                    // 0x08.
                    if ((received[1] & 0x0C) == 0x00)
                        {
                        led = Lang.STATUS_LED2 + " " + Lang.STATUS_LED_AUS;
                        }
                    if ((received[1] & 0x0C) == 0x04)
                        {
                        led = Lang.STATUS_LED2 + " " + Lang.STATUS_LED_AN;
                        }
                    if ((received[1] & 0x0C) == 0x08)
                        {
                        led = Lang.STATUS_LED2 + " " + Lang.STATUS_LED_BLINKT;
                        }
                    s = s + "\n\t" + led;
                    }

                // Each item begins with a newline and a tab, so the decoded items appear indented
                // below the heading.
                AddTextOutput(Lang.GELESEN + ": " +Lang.STATUS_MESSUNG+ s);
                }
            else
                {
                handle_error();
                }
            }
        #endregion

        #region Status_Abgleich
        /// <summary>
        /// Stores byte 1 of a three-byte reply in the expert tab without decoding it; the log line
        /// appears only in expert mode. A reply of any other length runs error handling only.
        /// </summary>
        void On_Status_Abgleich(Byte[] received, int timestamp, double dTimeDiff)
            {
            if (received.Length == 3)
                {
                this.expertTab.Abgleich = received[1];
                if (expertMode)
                    AddTextOutput(Lang.GELESEN + ": " + Lang.STATUS_ABGLEICH);
                }
            else
                {
                handle_error();
                }
            }
        #endregion

        #region Status_Fehler
        /// <summary>
        /// Same as On_Status_Abgleich, except that the raw byte goes to the expert tab's Fehler
        /// field.
        /// </summary>
        void On_Status_Fehler(Byte[] received, int timestamp, double dTimeDiff)
            {
            if (received.Length == 3)
                {
                this.expertTab.Fehler = received[1];
                if (expertMode)
                    AddTextOutput(Lang.GELESEN + ": " + Lang.STATUS_SENSORFEHLER);
                }
            else
                {
                handle_error();
                }
            }
        #endregion

        #endregion
        
        #region Sonstiges
        /// <summary>
        /// Builds the printout in the text field and opens it with notepad.exe from a temporary
        /// file in the user's application-data folder. The file is overwritten each time and
        /// written as UTF-16 (Encoding.Unicode). If any step fails, the user may save the text
        /// through a file dialog instead.
        /// </summary>
        private void Print()
            {
            //Kein Sensor ausgewählt => Exit
            text = "";
            if (xmlSensor == null)
                {
                return;
                }

            // The page content is gathered into text between the reset above and the file write
            // below.
            DrawSensorPage();

            string batPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            try
                {
                StreamWriter writer = new StreamWriter(Path.Combine(batPath, "pxprog.tmp"), false, System.Text.Encoding.Unicode);
                writer.Write(text);
                writer.Flush();
                writer.Close();
                // The editor is started only after the writer is closed, so the file is complete
                // when it opens.
                Process.Start("notepad.exe", Path.Combine(batPath, "pxprog.tmp"));
                }
            catch (Exception)
                {
                // Any exception from writing the file or starting the editor ends up here, and the
                // user chooses whether to save the text elsewhere.
                DialogResult drResult = MessageBox.Show(Lang.PRINT_FEHLER_ANZEIGEN, Lang.MESSAGE_FRAGE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drResult == DialogResult.Yes)
                    {
                    SaveFileDialog save = new SaveFileDialog();
                    save.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    save.FileName = "ULTRA-PROG-IR.txt";
                    save.Filter = "TXT-File *.txt|*.txt|" + Lang.DATEIEN_ALLE + " *.*|*.*";

                    // Errors while saving end the method without any message.
                    try
                        {
                        if (save.ShowDialog() == DialogResult.OK)
                            {
                            // This save uses StreamWriter's default UTF-8 encoding, unlike the
                            // UTF-16 temporary file.
                            StreamWriter writer = new StreamWriter(save.FileName);
                            writer.Write(text);
                            writer.Flush();
                            writer.Close();
                            }
                        }
                    catch (Exception)
                        {
                        }
                    }
                }
            }

        /// <summary>
        /// Level 0 appends the text without indentation and ends it with CRLF, as every helper here
        /// does.
        /// </summary>
        private void Write0Line(string txt)
            {
            text = text + txt + "\r\n";
            }

        /// <summary>
        /// Level 1 starts a section: a tab-indented dashed rule, then a line with a tab, "# " and
        /// the title, so one call adds two lines.
        /// </summary>
        private void Write1Line(string txt)
            {
            text += "\t----------------------------------------------\r\n";
            text = text + "\t # " + txt + "\r\n";
            }

        /// <summary>
        /// Levels 2 to 5 indent by that many tabs; Write2Line("A") appends tab, tab, A, CRLF.
        /// </summary>
        private void Write2Line(string txt)
            {
            text = text + "\t\t" + txt + "\r\n";
            }

        private void Write3Line(string txt)
            {
            text = text + "\t\t\t" + txt + "\r\n";
            }

        private void Write4Line(string txt)
            {
            text = text + "\t\t\t\t" + txt + "\r\n";
            }

        private void Write5Line(string txt)
            {
            text = text + "\t\t\t\t\t" + txt + "\r\n";
            }
        #endregion

        #region Get-Part-8Bit

        /// <summary>
        /// Formats the user progbar flag as a labelled yes/no line using the localized words.
        /// </summary>
        private string print_progbar(bool user)
            {

            return Lang.PRINT_BENUTZER_PROGBAR + ": " + (user ? Lang.PRINT_JA : Lang.PRINT_NEIN);
            }

        /// <summary>
        /// Formats a MinMaxDef as actual, min and max, each followed by the unit. With Actual 150,
        /// Min 100, Max 400 and unit " mm" it gives "150 mm; Min: 100 mm Max: 400 mm". The unit is
        /// appended exactly as given, so any separating space must be part of it.
        /// </summary>
        private string print_minmax(MinMaxDef val, string einheit)
            {
            return val.Actual.ToString() + einheit + "; Min: " + val.Min.ToString() + einheit + " Max: " + val.Max.ToString() + einheit;
            }

        #endregion
        }
    }
