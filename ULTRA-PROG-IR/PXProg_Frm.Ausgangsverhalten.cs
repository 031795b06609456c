/*
 * Handles the device's replies for the settings of switching outputs 1 and 2 and of the analog
 * output: switching-point and hysteresis values, switch-on and switch-off delays, analog output
 * behaviour, and analog range start. Every handler branches on reply length. A full-length reply
 * (four bytes for 16-bit values, three for single-byte values) carries a value that has been read.
 * A one-byte reply answers a write, and its bit 7 marks failure. Any other length is treated as an
 * error. The handlers share the doVerify and verifyRunning flags with the rest of the form: a
 * successful write reply with doVerify set turns on verifyRunning and requests a read of the same
 * object, so the next full-length reply is compared against verifyData instead of simply being
 * stored in xmlSensor. After any failure, handle_error runs and the object is requested again.
 */
namespace GalveRix
{
    using System;
    using System.Windows.Forms;

    public partial class PXProg_Frm : Form
    {
        /// <summary>
        /// Behandelt PXPROG_ID_S2_SP1
        /// </summary>
        private void On_S2_SP1_Hysterese(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            // The label is built once and reused by every branch, so read, acknowledgement and
            // error messages all name the same setting.
            String strMsg = Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP1;

            // A four-byte reply carries the read value; a one-byte reply is the device's answer to
            // a write; every other length falls to the error branch at the end.
            if (received.Length == 4)
            {
                MinMaxDef def = new MinMaxDef();

                MyUInt16 data = 0;
                // Index 2 becomes the high byte and index 1 the low byte: 0x2C at index 1 and 0x01
                // at index 2 give 0x012C, which is 300.
                data.SetHiByte(received[2]);
                data.SetLoByte(received[1]);
                // Without a pending verification this is a plain read: the value is logged and
                // stored as Actual of the SCHALTAUSGANG2/SP1 hysteresis entry, but only if
                // GetHystereseWert returns true; otherwise nothing is logged or stored.
                if (!this.verifyRunning)
                {
                    if (this.xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP1", ref def))
                    {
                        this.AddTextOutput(strMsg + " :" + data);
                        def.Actual = data;
                        this.xmlSensor.SetHystereseWert("SCHALTAUSGANG2", "SP1", def);
                    }
                }
                else
                {
                    // Both flags are cleared before the comparison, so this single reply ends the
                    // verification whether it matches or not.
                    this.verifyRunning = false;
                    this.doVerify = false;
                    // verifyData is assembled in the same order as the reply, index 1 high and
                    // index 0 low, so both sides of the comparison are built alike.
                    MyUInt16 uOfflineData = 0;
                    uOfflineData.SetHiByte(verifyData[1]);
                    uOfflineData.SetLoByte(verifyData[0]);
                    
                    // On a match only a success message is written; the stored Actual stays as it
                    // was.
                    if (data == uOfflineData)
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // On a mismatch the queue is cleared before the error is logged, and the
                        // read value then becomes Actual in the model, again only when the
                        // hysteresis entry is found.
                        this.QueueClear();
                        this.AddTextOutput(TextOutputSeverity.Error, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        if (this.xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP1", ref def))
                        {
                            def.Actual = data;
                            this.xmlSensor.SetHystereseWert("SCHALTAUSGANG2", "SP1", def);
                        }
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {//empfangen einer Response mit einem Byte
                // Bit 7 of the single reply byte signals a failed write: 0x81 takes this branch,
                // while 0x01 moves on to the verify or plain-success checks.
                if ((received[0] & 128) > 0)
                {
                    this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    this.handle_error();
                    // After handle_error, object 71 (0x47, the same one the invalid-length branch
                    // asks for) is requested with length 4, matching the reply length accepted
                    // above.
                    this.gwObj_Read(71, 4);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // verifyRunning must be set before the read is sent so that the next four-byte
                    // reply takes the comparison branch rather than the plain-read branch; this
                    // read goes straight through pxprog_lib instead of gwObj_Read.
                    this.verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(71, 4);
                }
                else
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                // A reply length other than 1 or 4 is logged as an error, followed by the same
                // error handling and re-read as a failed write.
                this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x47, 4);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_S2_SP2
        /// </summary>
        private void On_S2_SP2(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            // This label has no hysteresis prefix and covers switching point 2 itself; read values
            // are reported in millimetres.
            String strMsg = Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP2;

            if (received.Length == 4)
            {
                // Every four-byte reply resets onlinePotiS2P2Pending to 0, including replies that
                // finish a verification.
                this.onlinePotiS2P2Pending = 0;
                MyUInt16 data;
                data = 0;
                data.SetHiByte(received[2]);
                data.SetLoByte(received[1]);
                // The debug line stamps the current seconds and milliseconds, e.g. "07.045", ahead
                // of the received value.
                PXDebug.WriteLine(String.Format("{0:D2}.{1:D3} On_S2_SP2() received == {2:D4}", DateTime.Now.Second, DateTime.Now.Millisecond, data));
                // While onlinePotiFlag is set, the read message is suppressed, but the value is
                // still stored or verified below.
                if(!this.onlinePotiFlag)
                    this.AddTextOutput(Lang.GELESEN + ": " + strMsg + ": " + data + " mm");

                bool isMaximum = false;
                MinMaxDef def = new MinMaxDef();
                if (!this.verifyRunning)
                {
                    // Unlike the hysteresis handlers, the result of GetSchaltpunkt2 is not
                    // checked: def and isMaximum are filled through ref, and Actual is written
                    // back in every case.
                    this.xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref def, ref isMaximum);

                    def.Actual = data;
                    this.xmlSensor.SetSchaltpunkt2("SCHALTAUSGANG2", def);
                }
                else
                {
                    this.verifyRunning = false;
                    this.doVerify = false;
                    MyUInt16 uOfflineData = new MyUInt16();
                    uOfflineData.SetHiByte(verifyData[1]);
                    uOfflineData.SetLoByte(verifyData[0]);
                    // The comparison works as in the hysteresis handlers, but a mismatch here is
                    // logged as a warning rather than an error.
                    if (uOfflineData == data)
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // The queue is cleared before the read value is written into the model, so
                        // the model holds what the device returned.
                        this.QueueClear();
                        this.AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);

                        this.xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref def, ref isMaximum);

                        def.Actual = data;
                        this.xmlSensor.SetSchaltpunkt2("SCHALTAUSGANG2", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {//empfangen einer Response mit einem Byte
                // Same bit-7 test as the other handlers; a failure leads to a re-read of object
                // 0x48 with length 4.
                if ((received[0] & 128) > 0)
                {
                    this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    this.handle_error();
                    this.gwObj_Read(0x48, 4);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // Setting verifyRunning first routes the next four-byte reply into the
                    // comparison branch.
                    this.verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read((byte)0x48, (byte)4);//Rücklesecommand 0 48
                }
                else
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);

            }
            else
            {
                // Any length other than 1 or 4 is an error, with the same handling as a failed
                // write.
                this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x48, 4);
            }
        }

        /// <summary>
        /// Works like the SP1 hysteresis handler but for the SP2 entry of SCHALTAUSGANG2,
        /// requesting object 73 (0x49) with length 4 after a failure or for verification.
        /// </summary>
        private void On_S2_SP2_Hysterese(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            String strMsg = Lang.HYSTERESE + " " + Lang.SCHALTAUSGANG + " 2 " + Lang.SCHALT_SP2;

            if (received.Length == 4)
            {
                MinMaxDef def = new MinMaxDef();
                MyUInt16 data = 0;
                data.SetHiByte(received[2]);
                data.SetLoByte(received[1]);
                // On a plain read the value is logged and stored only if GetHystereseWert finds
                // the SP2 entry.
                if (!verifyRunning)
                {
                    if (xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP2", ref def))
                    {
                        this.AddTextOutput(strMsg + " :" + data);

                        def.Actual = data;
                        xmlSensor.SetHystereseWert("SCHALTAUSGANG2", "SP2", def);
                    }
                }
                else
                {
                    // Clearing both flags first means one reply always ends the verification.
                    verifyRunning = false;
                    doVerify = false;
                    MyUInt16 uOfflineData = 0;
                    uOfflineData.SetHiByte(verifyData[1]);
                    uOfflineData.SetLoByte(verifyData[0]);

                    if (data == uOfflineData)
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // On a mismatch the queue is cleared and the error is logged; the model is
                        // updated only when the entry exists.
                        QueueClear();
                        this.AddTextOutput(TextOutputSeverity.Error, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        if (xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP2", ref def))
                        {
                            def.Actual = data;
                            xmlSensor.SetHystereseWert("SCHALTAUSGANG2", "SP2", def);
                        }
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {//empfangen einer Response mit einem Byte
                // A reply byte with bit 7 set, e.g. 0x80, marks the write as failed.
                if ((received[0] & 128) > 0)
                {
                    this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    this.handle_error();
                    this.gwObj_Read(73, 4);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // The next four-byte reply will be checked against verifyData instead of just
                    // being stored.
                    this.verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(73, 4);
                }
                else
                    this.AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x49, 4);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_S1_VZE
        /// </summary>
        private void On_S1_VZE(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            // Delay values travel as one byte, so the full reply here is three bytes, not four.
            String strMsg = Lang.EINSCHALTVERZ + " " + Lang.SCHALT_EINVZ_EINHEIT + " " + Lang.SCHALTAUSGANG + " 1";

            if (received.Length == 3)
            {
                // The read message appears on every three-byte reply, including during
                // verification, and does not include the value itself.
                AddTextOutput(Lang.GELESEN + ": " + strMsg);

                bool isMaximum = false;
                MinMaxDef def = new MinMaxDef();
                if (!verifyRunning)
                {
                    this.xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG1", ref def, ref isMaximum);

                    // Actual takes received[1] directly, so it can only range from 0 to 255.
                    def.Actual = received[1];
                    this.xmlSensor.SetEinschaltverzoegerung("SCHALTAUSGANG1", def);
                }
                else
                {
                    // Clearing both flags first lets this one reply close the verification.
                    verifyRunning = false;
                    doVerify = false;

                    // Only one byte is compared: received[1] = 0x0A against verifyData[0] = 0x0A
                    // counts as success, with no high byte involved.
                    if (received[1] == verifyData[0])
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // On a mismatch the queue is cleared and the read byte replaces Actual for
                        // SCHALTAUSGANG1's switch-on delay.
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);

                        this.xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG1", ref def, ref isMaximum);

                        def.Actual = received[1];
                        this.xmlSensor.SetEinschaltverzoegerung("SCHALTAUSGANG1", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {
                // Bit 7 marks a failed write; object 74 (0x4a) is then requested again with length
                // 3.
                if ((received[0] & 128) > 0)
                {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    handle_error();
                    gwObj_Read(74, 3);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // The flag must be set before the read so that the returning three-byte reply
                    // is compared rather than stored.
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(74, 3);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                // A length other than 1 or 3 is handled like a failed write.
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4a, 3);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_S1_VZA
        /// </summary>
        private void On_S1_VZA(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            // Same layout as the switch-on delay handler, applied to the switch-off delay of
            // output 1.
            String strMsg = Lang.AUSSCHALTVERZ + " " + Lang.SCHALT_AUSVZ_EINHEIT + " " + Lang.SCHALTAUSGANG + " 1";

            if (received.Length == 3)
            {
                AddTextOutput(Lang.GELESEN + ": " + strMsg);
                bool isMaximum = false;
                MinMaxDef def = new MinMaxDef();
                if (!verifyRunning)
                {
                    this.xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG1", ref def, ref isMaximum);

                    // The single data byte becomes Actual, limiting it to 0 to 255.
                    def.Actual = received[1];
                    this.xmlSensor.SetAusschaltverzoegerung("SCHALTAUSGANG1", def);
                }
                else
                {
                    verifyRunning = false;
                    doVerify = false;
                    // The verification compares received[1] with verifyData[0] only.
                    if (received[1] == verifyData[0])
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // The read byte is written into the model after the queue is cleared, so
                        // the model holds the device's value.
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        this.xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG1", ref def, ref isMaximum);

                        def.Actual = received[1];
                        this.xmlSensor.SetAusschaltverzoegerung("SCHALTAUSGANG1", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {
                // A failed write leads to a re-read of object 75 (0x4b) with length 3.
                if ((received[0] & 128) > 0)
                {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    handle_error();
                    gwObj_Read(75, 3);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // The next three-byte reply is routed into the comparison branch.
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(75, 3);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4b, 3);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_S2_VZE
        /// </summary>
        private void On_S2_VZE(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            String strMsg = Lang.EINSCHALTVERZ + " " + Lang.SCHALT_EINVZ_EINHEIT + " " + Lang.SCHALTAUSGANG + " 2";

            // Switch-on delay for output 2 follows the same one-byte pattern as output 1, under
            // SCHALTAUSGANG2.
            if (received.Length == 3)
            {
                AddTextOutput(Lang.GELESEN + ": " + strMsg);
                bool isMaximum = false;
                MinMaxDef def = new MinMaxDef();
                if (!verifyRunning)
                {
                    this.xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG2", ref def, ref isMaximum);

                    // Actual is the raw byte at index 1.
                    def.Actual = received[1];
                    this.xmlSensor.SetEinschaltverzoegerung("SCHALTAUSGANG2", def);
                }
                else
                {
                    verifyRunning = false;
                    doVerify = false;
                    // One byte is compared against verifyData[0]; both flags were cleared just
                    // above.
                    if (received[1] == verifyData[0])
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        this.xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG2", ref def, ref isMaximum);

                        def.Actual = received[1];
                        this.xmlSensor.SetEinschaltverzoegerung("SCHALTAUSGANG2", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {
                // Bit 7 set means the write failed; object 76 (0x4c) is requested again.
                if ((received[0] & 128) > 0)
                {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    handle_error();
                    gwObj_Read(76, 3);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // The read back is sent directly through pxprog_lib with the length this
                    // handler accepts.
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(76, 3);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4c, 3);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_S2_VZA
        /// </summary>
        private void On_S2_VZA(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            String strMsg = Lang.AUSSCHALTVERZ + " " + Lang.SCHALT_AUSVZ_EINHEIT + " " + Lang.SCHALTAUSGANG + " 2";

            // Switch-off delay for output 2, with the same three-byte reply format.
            if (received.Length == 3)
            {
                AddTextOutput(Lang.GELESEN + ": " + strMsg);
                bool isMaximum = false;
                MinMaxDef def = new MinMaxDef();
                if (!verifyRunning)
                {
                    this.xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG2", ref def, ref isMaximum);

                    // Actual is received[1] unchanged.
                    def.Actual = received[1];
                    this.xmlSensor.SetAusschaltverzoegerung("SCHALTAUSGANG2", def);
                }
                else
                {
                    verifyRunning = false;
                    doVerify = false;
                    // A single-byte comparison decides success or a warning.
                    if (received[1] == verifyData[0])
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        this.xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG2", ref def, ref isMaximum);

                        def.Actual = received[1];
                        this.xmlSensor.SetAusschaltverzoegerung("SCHALTAUSGANG2", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {
                // A failed write leads to a re-read of object 77 (0x4d) with length 3.
                if ((received[0] & 128) > 0)
                {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    handle_error();
                    gwObj_Read(77, 3);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // Setting the flag before the read makes the reply take the verification path.
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(77, 3);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);
            }
            else
            {
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4d, 3);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_ANALOG
        /// </summary>
        private void On_ID_Analog(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            // The analog output behaviour arrives as a single bit-packed byte in a three-byte
            // reply.
            String strMsg = Lang.ANALOGAUSGANG;
            if (received.Length == 3)
            {
                // The byte is logged as two upper-case hex digits: 0x5 formats as "5" and is
                // padded to "05".
                PXDebug.WriteLine("Analogausgang ID_Analog gelesen: 0x" + string.Format("{0:x}", received[1]).ToUpper().PadLeft(2, '0'));
                //Analog Ausgangsverhalten laden
                analogKeinEcho = (received[1] & 0x80) > 0;
                // Bits 7 to 3 are single flags and bits 2 to 0 the mode: 0xA5 (1010 0101) gives
                // KeinEcho true, Nah false, Fern true, FrequAufloesung false, Kennlinie false and
                // Betriebsart 5.
                analogNah = (received[1] & 0x40) > 0;
                analogFern = (received[1] & 0x20) > 0;
                analogFrequAufloesung = (received[1] & 0x10) > 0;
                analogKennlinie = (received[1] & 0x08) > 0;
                // Masking with 0x07 limits the mode to 0 to 7; it is passed through two Helper
                // calls to reach its display text.
                analogBetriebsart = (byte)(received[1] & 0x07);
                this.AddTextOutput(Lang.GELESEN + ": " + strMsg + ": " + Lang.VERHALTEN_BEI + ":" +
                    "\n\t\t" + Lang.ANALOG_KEIN_ECHO + ": " + (analogKeinEcho ? Lang.ANALOG_MAX : Lang.ANALOG_MIN) +
                    "\n\t\t" + Lang.ANALOG_NAH       + ": " + (analogNah ? Lang.ANALOG_MAX : Lang.ANALOG_MIN) +
                    "\n\t\t" + Lang.ANALOG_FERN      + ": " + (analogFern ? Lang.ANALOG_MAX : Lang.ANALOG_MIN) +
                    "\n\t\t" + Lang.ANALOG_FREQU_AUFLOES + ": " + (analogFrequAufloesung ? Lang.ANALOG_HOHE_AUFLOESUNG : Lang.ANALOG_NIEDRIGE_AUFLOESUNG) +
                    "\n\t\t" + Lang.ANALOG_KENNLINIE + ": " + (analogKennlinie ? Lang.ANALOG_KL_STEIGEND : Lang.ANALOG_KL_FALLEND) +
                    "\n\t\t" + Lang.ANALOG_BETRIEBSART + ": " + Helper.GetAnalogBetriebsartFromConst(Helper.GetAnalogBetriebsartConstFromByte(analogBetriebsart))

                    );
                // The form fields above are set before this check, so they hold the read value in
                // every branch; on a plain read each setting is also stored under ANALOGAUSGANG1.
                if (!verifyRunning)
                {
                    xmlSensor.SetAnalogKeinEchoVerhalten("ANALOGAUSGANG1", analogKeinEcho);
                    xmlSensor.SetAnalogNahVerhalten("ANALOGAUSGANG1", analogNah);
                    xmlSensor.SetAnalogFernVerhalten("ANALOGAUSGANG1", analogFern);
                    xmlSensor.SetAnalogFrequenzaufloesung("ANALOGAUSGANG1", analogFrequAufloesung);
                    xmlSensor.SetAnalogKennlinie("ANALOGAUSGANG1", analogKennlinie);
                    xmlSensor.SetAnalogBetriebsart("ANALOGAUSGANG1", Helper.GetAnalogBetriebsartConstFromByte(analogBetriebsart));
                }
                else
                {//Verify Processing...
                    verifyRunning = false;
                    doVerify = false;
                    // The whole byte is compared with verifyData[0], so a difference in any one
                    // flag or mode bit fails the verification.
                    if (received[1] == verifyData[0])
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // On a mismatch the queue is cleared and all six decoded settings are
                        // written into the model.
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        xmlSensor.SetAnalogKeinEchoVerhalten("ANALOGAUSGANG1", analogKeinEcho);
                        xmlSensor.SetAnalogNahVerhalten("ANALOGAUSGANG1", analogNah);
                        xmlSensor.SetAnalogFernVerhalten("ANALOGAUSGANG1", analogFern);
                        xmlSensor.SetAnalogFrequenzaufloesung("ANALOGAUSGANG1", analogFrequAufloesung);
                        xmlSensor.SetAnalogKennlinie("ANALOGAUSGANG1", analogKennlinie);
                        xmlSensor.SetAnalogBetriebsart("ANALOGAUSGANG1", Helper.GetAnalogBetriebsartConstFromByte(analogBetriebsart));
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {//empfangen einer Response mit einem Byte
                if ((received[0] & 128) > 0)
                {
                    this.AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    this.handle_error();
                    // 0x4E equals the 78 used for the verify read, so both paths request the same
                    // object with length 3.
                    this.gwObj_Read(0x4E, 3);//Ausgangsverhalten des analogausganges
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    verifyRunning = true;
                    // The next three-byte reply is compared against verifyData rather than just
                    // being stored.
                    pxprog_lib.PXPROG_GwObj_TXRX_Read(78, 3);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);

            }
            else
            {
                // A length other than 1 or 3 is reported and handled like a failed write.
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4E, 3);
            }
        }

        /// <summary>
        /// Behandelt PXPROG_ID_MESSBEREICH_ANFANG
        /// </summary>
        private void On_Messbereich_Anfang(byte[] received, Int32 timestamp, Double dTimeDiff)
        {
            String strMsg = Lang.ANALOGAUSGANG + " " + Lang.ANFANG;
            // isMaximum is declared here because GetAnalogAnfang below needs it as a ref argument.
            bool isMaximum = false;
            if (received.Length == 4)
            {
                // Every four-byte reply resets onlinePotiANANPending to 0, including a
                // verification reply.
                this.onlinePotiANANPending = 0;
                MyUInt16 data = 0;
                data.SetHiByte(received[2]);
                data.SetLoByte(received[1]);
                PXDebug.WriteLine(String.Format("{0:D2}.{1:D3} On_Messbereich_Anfang() received == {2:D4}", DateTime.Now.Second, DateTime.Now.Millisecond, data));
                // While onlinePotiFlag is set, the read message is suppressed; the value is still
                // processed.
                if(!this.onlinePotiFlag)
                    AddTextOutput(Lang.GELESEN + ": " + strMsg + ": " + data + " mm");

                MinMaxDef def = new MinMaxDef();

                // def is fetched once, before branching, so the plain read and the mismatch path
                // both update the same entry; the result of the call is not checked.
                this.xmlSensor.GetAnalogAnfang("ANALOGAUSGANG1", ref def, ref isMaximum);

                if (!verifyRunning)
                {//normales lesen
                    def.Actual = data;
                    xmlSensor.SetAnalogAnfang("ANALOGAUSGANG1", def);
                }
                else
                {//Verify Processing...
                    // Both flags are cleared before the comparison, so this single reply ends the
                    // verification.
                    verifyRunning = false;
                    doVerify = false;
                    // The expected value is rebuilt from verifyData with index 1 high and index 0
                    // low, e.g. {0xF4, 0x01} gives 500.
                    MyUInt16 uTemp = 0;
                    uTemp.SetHiByte(verifyData[1]);
                    uTemp.SetLoByte(verifyData[0]);
                    if (data == uTemp)
                    {
                        this.AddTextOutput(strMsg + "; " + Lang.VER_ERFOLGREICH);
                        return;
                    }
                    else
                    {
                        // On a mismatch the queue is cleared and the read range start is stored,
                        // so the model matches the device.
                        QueueClear();
                        AddTextOutput(TextOutputSeverity.Warning, strMsg + ". " + Lang.VER_NICHT_ERFOLGREICH);
                        def.Actual = data;
                        xmlSensor.SetAnalogAnfang("ANALOGAUSGANG1", def);
                        return;
                    }
                }
            }
            else if (received.Length == 1)
            {//empfangen einer Response mit einem Byte
                // Bit 7 flags a failed write; object 0x4F is then requested again with length 4.
                if ((received[0] & 128) > 0)
                {
                    AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + strMsg);
                    this.handle_error();
                    this.gwObj_Read(0x4F, 4);
                }
                else if (doVerify)
                {//Sollen programmierte Werte zurückgelesen werden?
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
                    // With verifyRunning set, the next four-byte reply is checked against
                    // verifyData.
                    verifyRunning = true;
                    pxprog_lib.PXPROG_GwObj_TXRX_Read((byte)0x4F, (byte)4);
                }
                else
                    AddTextOutput(strMsg + " " + Lang.PROGRAMMIERT);

            }
            else
            {
                // A length other than 1 or 4 is reported as an error, followed by the same
                // recovery as a failed write.
                AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + strMsg + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
                this.handle_error();
                this.gwObj_Read(0x4F, 4);
            }
        }

    }
}
