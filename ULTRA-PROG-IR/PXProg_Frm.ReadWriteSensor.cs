/*
 * Reads and programs the sensor's parameter registers over the USB link, and updates the form's
 * unsaved-changes marker. gwObj_Read and gwObj_Write either send a request at once or, while the
 * link is busy or the collector is active, add it to sendQueue and ask a running collector to
 * stop. ReadSensor and ProgramSensor use xmlSensor to decide which registers exist, queue one
 * request per register in a fixed order, then call QueueSend. connectEvents wires the model's
 * change events to handlers such as sensor_SonderparameterChanged, which mark the form as changed
 * and push the single changed value to the sensor through gwObj_Write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GalveRix
{
    public partial class PXProg_Frm : Form
    {
        /// <summary>
        /// Issues one read request. It does nothing unless the USB link is up and the sensor is
        /// open. When a transfer is already running or the collector is in any state other than
        /// None, the request is queued instead of sent. Otherwise it goes out at once with
        /// verification switched off. A PX_Exception from the library is only written to the debug
        /// log, so callers get no failure signal.
        /// </summary>
        public void gwObj_Read(byte command, byte verifyLength)
        {
            try
            {
                if (pxprog_lib.USBConnected && pxprog_lib.SensorOpened) 
                {
                    // Both a transfer in progress and any collector state other than None block a
                    // direct send. This keeps requests from overlapping on the link; the queued
                    // entry is sent later in queue order.
                    if (pxprog_lib.Communicating || collector != Collector.None)
                    {
                        sendQueue.AddReadStuff(command, verifyLength);
                        // Only a collector that is actually running is asked to stop. Moving it to
                        // CollSwitchToWait before calling Stop records that the stop was requested
                        // to make room for queued traffic. A collector already switching or
                        // waiting is left alone, because the request is already in the queue.
                        if (collector == Collector.CollRunning)
                        {
                            PXDebug.WriteLine("gwObj_Read() Coll->Wait");
                            collector = Collector.CollSwitchToWait;
                            pxprog_lib.PXPROG_CollObj_Stop();
                        }
                    }
                    else
                    {
                        // A read has nothing to compare against, so verification is turned off
                        // before the request goes out. The progress bar switches to marquee style
                        // to show that a transfer is running.
                        doVerify = false;
                        tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Marquee;
                        tsb_ProgressInfrarotSession.Value = 50;
                        pxprog_lib.PXPROG_GwObj_TXRX_Read(command, verifyLength);
                    }
                }
            }
            catch (PX_Exception pxexp)
            {
                PXDebug.WriteLine("PX_Exception: " + ErrorDescription.GetDescription(pxexp.Error));
            }
        }

        /// <summary>
        /// Issues one write request, following the same send-or-queue rule as gwObj_Read. When
        /// delayed writing is on, it only sets writeSensor and sends nothing, so the value reaches
        /// the sensor later through a full ProgramSensor run. A direct write passes only command
        /// and data to the library. verifyLength is used only for queued entries.
        /// </summary>
        private void gwObj_Write(byte command, byte verifyLength, params byte[] data)
        {
            try
            {
                // The flag is set before the connection check. A change made while disconnected in
                // delayed mode is therefore still remembered as pending.
                if (verzoegertSchreiben)
                {
                    writeSensor = true;
                }

                if (pxprog_lib.USBConnected && pxprog_lib.SensorOpened) 
                {
                    // In delayed mode the method returns here even though a connection exists. No
                    // queue entry or direct send happens for this change.
                    if (verzoegertSchreiben)
                    {                        
                        return;
                    }

                    if (pxprog_lib.Communicating || collector != Collector.None)
                    {                        
                        // The queued entry keeps verifyLength together with the data, so the send
                        // can be replayed later exactly as requested.
                        sendQueue.AddWriteStuff(command, verifyLength, data);
                        if (collector == Collector.CollRunning)
                        {
                            collector = Collector.CollSwitchToWait;
                            pxprog_lib.PXPROG_CollObj_Stop();
                        }
                    }
                    else
                    {
                        // The written bytes are kept in verifyData with doVerify set. This happens
                        // right before the send so the verification step has the expected data for
                        // this request.
                        doVerify = true;
                        verifyData = data;
                        tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Marquee;
                        tsb_ProgressInfrarotSession.Value = 50;
                        pxprog_lib.PXPROG_GwObj_TXRX_Write(command, data);
                    }
                }
            }
            catch (PX_Exception pxexp)
            {
                PXDebug.WriteLine("PX_Exception: " + ErrorDescription.GetDescription(pxexp.Error));
            }           
        }

        /// <summary>
        /// Drops every pending queued request, then requests command 14 with verify length 9. If a
        /// transfer is still running, gwObj_Read queues this request, so it becomes the first entry
        /// of the now empty queue.
        /// </summary>
        private void gwObj_ReadError()
        {
            sendQueue.Clear();
            tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Marquee;
            tsb_ProgressInfrarotSession.Value = 50;
            gwObj_Read(14, 9);
        }

        #region ReadWriteSensor_Functions
        /// <summary>
        /// Reads every parameter register that the sensor description declares. Each xmlSensor
        /// getter is used only for its return value, which says whether the parameter exists. The
        /// values it writes into para1, para2, tempString and the list are discarded. The wait
        /// dialog shows text while the queued reads run.
        /// </summary>
        private void ReadSensor(string text)
        {
            ushort pin = 0;
            bool dummy1 = false;
            MinMaxDef para1 = new MinMaxDef();
            MinMaxDef para2 = new MinMaxDef();

            List<string> schaltbetriebsarten = new List<string>();
            string tempString = "";

            // Clears any pending delayed-write flag and empties the queue. The reads that follow
            // then start from a clean state, and old values are not written back over the ones
            // being read.
            writeSensor = false;
            QueueClear();
            Wait.ShowDialogModal(this, text);

            //Betriebsarten
            if (xmlSensor.GetBetriebsarten(ref schaltbetriebsarten, ref tempString, ref dummy1)) //32
                QueueRead(32, 3);

            //Sonderparameter
            if (xmlSensor.GetSonderparameter(ref para1, ref dummy1)) //46
                QueueRead(46, 4);            

            //Blindzone
            if (xmlSensor.GetBlindzone(ref para1, ref dummy1)) //34
                QueueRead(34, 4);

            //Erfassungsbereich
            if (xmlSensor.GetErfassungsbereich(ref para1, ref dummy1)) //35
                QueueRead(35, 4);

            //Messzyklus
            if (xmlSensor.GetMesszyklus(ref para1, ref dummy1)) //40
                QueueRead(40, 3);

            //Betriebsarten
            if (xmlSensor.GetBetriebsarten(ref schaltbetriebsarten, ref tempString, ref dummy1)) //32
                QueueRead(32, 3);

            //Potischarakteristik
            if (xmlSensor.GetPoti1(ref schaltbetriebsarten, ref tempString, ref dummy1) ||
                  xmlSensor.GetPoti2(ref schaltbetriebsarten, ref tempString, ref dummy1))
                QueueRead(99, 3);

            //Einstellbereich Potis
            if (xmlSensor.GetPotiEinstellbereich(ref para1, ref para2, ref dummy1))
            {
                // The start and end of the potentiometer range sit in two registers, 100 and 101.
                // Both are read together whenever the range parameter exists.
                QueueRead(100, 4);
                QueueRead(101, 4);
            }

            //Mindestamplitude
            if (xmlSensor.GetMindestamplitude(ref para1, ref dummy1)) //43
                QueueRead(43, 3);

            //Schallkeule
            if (xmlSensor.GetSchallkeule(ref para1, ref dummy1)) //47
                QueueRead(47, 3);

            //Mittelwertfilter
            if (xmlSensor.GetMittelwertfilter(ref para1, ref dummy1)) //41
                QueueRead(41, 3);

            //Blindbereich 1 und 2
            //SI, Blindzone
            //IR und SI gleiche Speicheradresse
            if (xmlSensor.GetBlindbereich1(ref para1, ref para2, ref dummy1)) //36, 37
            {
                // Each blind area has a start register and an end register (36/37 and 38/39). They
                // are read in pairs.
                QueueRead(36, 4);
                QueueRead(37, 4);
            }

            if (xmlSensor.GetBlindbereich2(ref para1, ref para2, ref dummy1)) //38, 39
            {
                QueueRead(38, 4);
                QueueRead(39, 4);
            }

            //Echotoleranz
            if (xmlSensor.GetEchotoleranz(ref para1, ref dummy1)) //42
                QueueRead(42, 4);

            //Echobreite
            if (xmlSensor.GetEchobreiteMin(ref para1, ref dummy1)) //44
                QueueRead(44, 3);

            //Alarm-Echoamplitude
            if (xmlSensor.GetAlarmEchoamplitude(ref para1, ref dummy1)) //45
                QueueRead(45, 3);

            //Schaltausgang 1 und 2
            if (xmlSensor.GetPinFromAusgang("SCHALTAUSGANG1", ref pin) || xmlSensor.GetPinFromAusgang("SCHALTAUSGANG2", ref pin))
            {
                // Register 64 is read when at least one switching output exists. The switching
                // points, hysteresis and delay registers for both outputs are checked only inside
                // this block. A sensor without switching outputs skips all of them.
                QueueRead(64, 3);
                if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueRead(66, 4);
                if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueRead(68, 4);
                if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueRead(70, 4);
                if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueRead(72, 4);

                //HystereseOFF
                if (xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP1", ref schaltbetriebsarten, ref tempString, ref para1) ||
                     xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP2", ref schaltbetriebsarten, ref tempString, ref para1) ||
                     xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP1", ref schaltbetriebsarten, ref tempString, ref para1) ||
                     xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP2", ref schaltbetriebsarten, ref tempString, ref para1)) QueueRead(65, 3);

                // Hysteresis values use the odd registers 67, 69, 71 and 73. They sit next to
                // switching points 66, 68, 70 and 72, so each output and switching point pair has
                // its own value register.
                if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP1", ref para1)) QueueRead(67, 4);
                if (xmlSensor.GetHystereseWert("SCHALTAUSGANG1", "SP2", ref para1)) QueueRead(69, 4);
                if (xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP1", ref para1)) QueueRead(71, 4);
                if (xmlSensor.GetHystereseWert("SCHALTAUSGANG2", "SP2", ref para1)) QueueRead(73, 4);

                if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueRead(74, 3);
                if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueRead(75, 3);
                if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueRead(76, 3);
                if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueRead(77, 3);
            }

            //Analogausgang 1 und 2
            if (xmlSensor.GetPinFromAusgang("ANALOGAUSGANG1", ref pin) || xmlSensor.GetPinFromAusgang("ANALOGAUSGANG2", ref pin))
            {
                // All three analog registers (78, 79, 80) are read when either analog output
                // exists. No separate registers are read for output 1 and output 2.
                QueueRead(78, 3);
                QueueRead(79, 4);
                QueueRead(80, 4);
            }

            //FSM-Betriebsarten
            if (xmlSensor.GetFSMBetriebsarten(ref schaltbetriebsarten, ref tempString, ref dummy1)) QueueRead(96, 3);

            //FSM-Params
            if (xmlSensor.GetFreigabeSyncAdressen(ref para1, ref para2, ref dummy1)) QueueRead(97, 3);
            if (xmlSensor.GetFreigabeSyncAdressen(ref para1, ref para2, ref dummy1)) QueueRead(98, 3);            

            {
                // These three reads have no condition. They are queued for every sensor, whatever
                // the description says.
                QueueRead(112, 3);
                QueueRead(113, 3);
                QueueRead(114, 3);
            }

            // Nothing goes to the sensor until this call. Every read above is only queued until
            // then.
            QueueSend();

            // Writes a separator line to the text output after the read sequence has been queued.
            AddTextOutput("----------");            
        }

        /// <summary>
        /// Runs ReadSensor with the localized "reading sensor, please wait" text, after logging the
        /// call.
        /// </summary>
        private void ReadSensor()
        {
            PXDebug.WriteLine("\nReadSensor()...");

            ReadSensor(Lang.LESE_SENS_BITTE_WARTEN);
        }

        /// <summary>
        /// Writes every parameter from the sensor description to the sensor as queued writes.
        /// Several settings are packed into single bytes; the worked examples below show how.
        /// Two-byte values are always sent low byte first. Registers 32, 34, 35, 64 and 99 are
        /// queued without condition. The rest are queued only when their getter reports that the
        /// parameter exists.
        /// </summary>
        private void ProgramSensor()
        {
            PXDebug.WriteLine("\nProgramSensor()...");

            // Writing a full set replaces any pending delayed write, so the flag is cleared before
            // anything is queued.
            writeSensor = false;
            bool dummy1 = false;
            List<string> dummy2 = new List<string>();
            MinMaxDef para1 = new MinMaxDef();
            MinMaxDef para2 = new MinMaxDef();
            
            Wait.ShowDialogModal(this, Lang.SCHREIBE_SENS_BITTE_WARTEN);

            //Betriebsart
            string auswertemethode = "";
            string schaltbetriebsart = "";
            // These four getters fill the mode fields used for register 32. Their return values
            // are ignored, so a missing entry leaves the field at its previous value.
            xmlSensor.GetTempKomp(ref messfunkt_tempkomp, ref dummy1);
            xmlSensor.GetAuswertemethode(ref dummy2, ref auswertemethode, ref dummy1);
            xmlSensor.GetMesswertfilterung(ref messfunkt_messwertfilterung, ref dummy1);
            xmlSensor.GetBetriebsarten(ref dummy2, ref schaltbetriebsart, ref dummy1);

            messfunkt_auswertemethode = Helper.GetAuswertemethodeFromConst(auswertemethode);
            messfunkt_betriebsart = Helper.GetBetriebsartFromConst(schaltbetriebsart);
            // Packs register 32 as follows: bit 7 is temperature compensation, the evaluation
            // method is shifted left by 5, bit 3 is measured-value filtering, and the operating
            // mode fills the low bits. Example: compensation on, method 2, filtering on, mode 1
            // gives 0x80 | 0x40 | 0x08 | 0x01 = 0xC9.
            byte messfunkt = (byte)((messfunkt_tempkomp ? (byte)0x80 : (byte)0) | (((byte)messfunkt_auswertemethode) << 5) | (messfunkt_messwertfilterung ? (byte)0x08 : (byte)0) | messfunkt_betriebsart);
            QueueWrite(32, 3, new byte[] { messfunkt });

            //Sonderparameter
            if (xmlSensor.GetSonderparameter(ref para1, ref dummy1)) QueueWrite(46, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Blindzone
            xmlSensor.GetBlindzone(ref para1, ref dummy1);
            // The blind zone and the detection range are queued even when their getters return
            // false. Then the bytes come from whatever para1 holds at that point.
            QueueWrite(34, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Erfassungsbereich
            xmlSensor.GetErfassungsbereich(ref para1, ref dummy1);
            QueueWrite(35, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            
            //Messzyklus
            if (xmlSensor.GetMesszyklus(ref para1, ref dummy1)) QueueWrite(40, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            
            //Potischarakteristik
            string potichar = "";
            byte potisch = 0;
            // Potentiometer 1 uses the low bits and potentiometer 2 is shifted left by 3. Example:
            // characteristic 2 for poti 1 and 3 for poti 2 gives 2 | (3 << 3) = 0x1A. A missing
            // poti leaves its bits at 0, and register 99 is still written.
            if (xmlSensor.GetPoti1(ref dummy2, ref potichar, ref dummy1)) potisch = Helper.GetPotiFromConst(potichar);
            if (xmlSensor.GetPoti2(ref dummy2, ref potichar, ref dummy1)) potisch |= (byte)((byte)(Helper.GetPotiFromConst(potichar)) << 3);
            QueueWrite(99, 3, new byte[] { potisch });

            //Einstellbereich
            if (xmlSensor.GetPotiEinstellbereich(ref para1, ref para2, ref dummy1))
            {
                // The range start goes to register 100 and the end to register 101, each as low
                // byte and high byte.
                byte[] a1 = new byte[2], e1 = new byte[2];

                a1[0] = para1.Actual.GetLoByte(); a1[1] = para1.Actual.GetHiByte();
                e1[0] = para2.Actual.GetLoByte(); e1[1] = para2.Actual.GetHiByte();

                QueueWrite(100, 4, a1);
                QueueWrite(101, 4, e1);
            }

            //Mittelwertfilter
            if (xmlSensor.GetMittelwertfilter(ref para1, ref dummy1)) QueueWrite(41, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Blindbereich 1 und 2
            if (xmlSensor.GetBlindbereich1(ref para1, ref para2, ref dummy1))
            {
                // The start and end of blind area 1 are written to registers 36 and 37. Blind area
                // 2 below uses 38 and 39, matching the order in ReadSensor.
                byte[] b1A = new byte[2], b1E = new byte[2];

                b1A[0] = para1.Actual.GetLoByte(); b1A[1] = para1.Actual.GetHiByte();
                b1E[0] = para2.Actual.GetLoByte(); b1E[1] = para2.Actual.GetHiByte();

                QueueWrite(36, 4, b1A);
                QueueWrite(37, 4, b1E);
            }

            if (xmlSensor.GetBlindbereich2(ref para1, ref para2, ref dummy1))
            {
                byte[] b2A = new byte[2], b2E = new byte[2];

                b2A[0] = para1.Actual.GetLoByte(); b2A[1] = para1.Actual.GetHiByte();
                b2E[0] = para2.Actual.GetLoByte(); b2E[1] = para2.Actual.GetHiByte();

                QueueWrite(38, 4, b2A);
                QueueWrite(39, 4, b2E);
            }

            //Echotoleranz
            if (xmlSensor.GetEchotoleranz(ref para1, ref dummy1)) QueueWrite(42, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            
            //Echobreite
            if (xmlSensor.GetEchobreiteMin(ref para1, ref dummy1)) QueueWrite(44, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Alarm-Echoamplitude
            if (xmlSensor.GetAlarmEchoamplitude(ref para1, ref dummy1)) QueueWrite(45, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Schaltausgang 1 und 2
            {
                // Collects the settings for switching outputs 1 and 2 into one byte for register
                // 64. Defaults are 0 and false, so an output missing from the description
                // contributes no bits.
                ushort pin = 0;
                byte sa1_schaltbetriebsart = 0;
                byte sa2_schaltbetriebsart = 0;
                byte schaltausgang_allgemein = 0;
                bool schaltausgangNPN = false;
                bool sa1_schaltausgangSchliesser = false;
                bool sa2_schaltausgangSchliesser = false;

                //SA1
                if (xmlSensor.GetPinFromAusgang("SCHALTAUSGANG1", ref pin))
                {
                    string schaltbetriebsart_tmp = "";
                    if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG1", ref dummy2, ref schaltbetriebsart_tmp, ref dummy1))
                        sa1_schaltbetriebsart = Helper.GetSchaltBetriebsartByte(schaltbetriebsart_tmp);
                    // Both outputs read into the same schaltausgangNPN variable. When both exist,
                    // the value from output 2 is the one that gets written.
                    xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG1", ref schaltausgangNPN, ref dummy1);
                    // The normally-open value is inverted right after it is read. The bit in
                    // register 64 is therefore set when the getter delivered false.
                    xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG1", ref sa1_schaltausgangSchliesser, ref dummy1); sa1_schaltausgangSchliesser = !sa1_schaltausgangSchliesser;
                }

                //SA2
                if (xmlSensor.GetPinFromAusgang("SCHALTAUSGANG2", ref pin))
                {
                    string schaltbetriebsart_tmp = "";
                    if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG2", ref dummy2, ref schaltbetriebsart_tmp, ref dummy1))
                        sa2_schaltbetriebsart = Helper.GetSchaltBetriebsartByte(schaltbetriebsart_tmp);
                    xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG2", ref schaltausgangNPN, ref dummy1);
                    xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG2", ref sa2_schaltausgangSchliesser, ref dummy1); sa2_schaltausgangSchliesser = !sa2_schaltausgangSchliesser;
                }

                // Bit 6 is NPN, bit 5 is output 2 inverted normally-open, bits 3–4 are output 2's
                // mode, bit 2 is output 1 inverted normally-open, and bits 0–1 are output 1's
                // mode. Example: NPN, output 2 mode 2 with getter false, output 1 mode 1 with
                // getter true gives 0x40 | 0x20 | 0x10 | 0x01 = 0x71.
                schaltausgang_allgemein = (byte)((schaltausgangNPN ? 0x40 : (byte)0) |
                                                                  (sa2_schaltausgangSchliesser ? 0x20 : 0) |
                                                    ((sa2_schaltbetriebsart & 3) << 3) |
                                                                  (sa1_schaltausgangSchliesser ? 0x04 : 0) |
                                                     (sa1_schaltbetriebsart & 3));
                // Register 64 is queued even when neither switching output exists. In that case
                // the byte is 0.
                QueueWrite(64, 3, new byte[] { schaltausgang_allgemein });
            }

            //Analogausgang 1 und 2
            {
                // Builds the analog output settings for registers 78 to 80. Only one output name
                // is used to look up the settings.
                ushort pin = 0;
                bool ao1 = false, ao2 = false, ao1_unterhalbMinAmp = false, ao1_zwischenMinMaxAmp = false, ao1_ueberhalbMaxAmp = false, ao1_frequenzaufloesung = false, ao1_kennlinie = false;
                string ao1_tmp = "";
                string analogausgang = "";
                byte[] a = new byte[2], e = new byte[2];

                MinMaxDef para1_ao = new MinMaxDef();
                MinMaxDef para2_ao = new MinMaxDef();

                //Analogausgang 1 vorhanden ?
                if (xmlSensor.GetPinFromAusgang("ANALOGAUSGANG1", ref pin))
                {
                    ao1 = true;
                    analogausgang = "ANALOGAUSGANG1";
                }

                //Analogausgang 2 vorhanden ?
                if (xmlSensor.GetPinFromAusgang("ANALOGAUSGANG2", ref pin))
                {
                    // When both analog outputs exist, this overwrites the name, so all analog
                    // values below come from ANALOGAUSGANG2. When neither exists, the name stays
                    // empty and nothing is written.
                    ao2 = true;
                    analogausgang = "ANALOGAUSGANG2";
                }

                //In Sensor-Reihenfolge abarbeiten
                if (xmlSensor.GetAnalogAnfang(analogausgang, ref para1_ao, ref dummy1))
                {
                    // The start and end arrays stay at zero when their getters fail. Registers 79
                    // and 80 then receive 0x0000.
                    a[0] = para1_ao.Actual.GetLoByte(); a[1] = para1_ao.Actual.GetHiByte();
                }

                if (xmlSensor.GetAnalogEnde(analogausgang, ref para2_ao, ref dummy1))
                {
                    e[0] = para2_ao.Actual.GetLoByte(); e[1] = para2_ao.Actual.GetHiByte();
                }

                // The three behaviour flags fill bits 7, 6 and 5 in the packing below: the no-echo
                // flag goes to bit 7, near to bit 6 and far to bit 5.
                xmlSensor.GetAnalogKeinEchoVerhalten(analogausgang, ref ao1_ueberhalbMaxAmp, ref dummy1);
                xmlSensor.GetAnalogNahVerhalten(analogausgang, ref ao1_unterhalbMinAmp, ref dummy1);
                xmlSensor.GetAnalogFernVerhalten(analogausgang, ref ao1_zwischenMinMaxAmp, ref dummy1);
                xmlSensor.GetAnalogFrequenzaufloesung(analogausgang, ref ao1_frequenzaufloesung, ref dummy1);
                xmlSensor.GetAnalogKennlinie(analogausgang, ref ao1_kennlinie, ref dummy1);
                xmlSensor.GetAnalogBetriebsart(analogausgang, ref dummy2, ref ao1_tmp, ref dummy1);

                if (ao1 || ao2)
                {
                    byte ao_allgemein = 0;
                    // Bit 7 is no-echo behaviour, bit 6 is near behaviour, bit 5 is far behaviour,
                    // bit 4 is frequency resolution, bit 3 is the characteristic curve, and bits
                    // 0–1 are the analog mode. Example: near on, curve on, mode 1 gives 0x40 |
                    // 0x08 | 0x01 = 0x49.
                    ao_allgemein = (byte)((ao1_unterhalbMinAmp ? 1 : 0) << 6 |
                                                 (ao1_zwischenMinMaxAmp ? 1 : 0) << 5 |
                                                 (ao1_ueberhalbMaxAmp ? 1 : 0) << 7 |
                                                 (ao1_frequenzaufloesung ? 1 : 0) << 4 |
                                                 (ao1_kennlinie ? 1 : 0) << 3 |
                                                 (Helper.GetAnalogBetriebsartByteFromConst(ao1_tmp) & 3));

                    QueueWrite(78, 3, new byte[] { ao_allgemein });
                    QueueWrite(79, 4, a);
                    QueueWrite(80, 4, e);
                }
            }

            //Schaltpunkte
            if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueWrite(66, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            // The switching points are written here, after the analog block, though they are read
            // before it in ReadSensor. Output 1 uses registers 66/68 and output 2 uses 70/72.
            if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref para1, ref dummy1)) QueueWrite(68, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueWrite(70, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });
            if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref para1, ref dummy1)) QueueWrite(72, 4, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Hysterese
            byte hys1 = 0, hys2 = 0, hys3 = 0, hys4 = 0;
            // For each output and switching point pair, this collects a 2-bit hysteresis type and
            // a two-byte hysteresis value. A null array means that pair has no hysteresis in the
            // description.
            string hys = "";
            byte[] _1;
            byte[] _2;
            byte[] _3;
            byte[] _4;

            _1 = null;
            _2 = null;
            _3 = null;
            _4 = null;

            // Register 65 and the value registers are written only when at least one hysteresis
            // entry was found.
            bool hysb = false;

            // The GetHysterese calls fill the type through hys and the value through para1. Each
            // found pair stores both its type code and its value bytes.
            if (xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP1", ref dummy2, ref hys, ref para1))
            {
                hysb = true;
                hys1 = Helper.GetHystereseFromConst(hys);
                _1 = new byte[2];
                _1[0] = para1.Actual.GetLoByte(); _1[1] = para1.Actual.GetHiByte();
            }
            if (xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP2", ref dummy2, ref hys, ref para1))
            {
                hysb = true;
                hys2 = Helper.GetHystereseFromConst(hys);
                _2 = new byte[2];
                _2[0] = para1.Actual.GetLoByte(); _2[1] = para1.Actual.GetHiByte();
            }
            if (xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP1", ref dummy2, ref hys, ref para1))
            {
                hysb = true;
                hys3 = Helper.GetHystereseFromConst(hys);
                _3 = new byte[2];
                _3[0] = para1.Actual.GetLoByte(); _3[1] = para1.Actual.GetHiByte();
            }

            if (xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP2", ref dummy2, ref hys, ref para1))
            {
                hysb = true;
                hys4 = Helper.GetHystereseFromConst(hys);
                _4 = new byte[2];
                _4[0] = para1.Actual.GetLoByte(); _4[1] = para1.Actual.GetHiByte();
            }

            if (hysb)
            {
                byte hys4fach = 0;
                // Packs the four 2-bit types with output 1/SP1 in bits 0–1 up to output 2/SP2 in
                // bits 6–7. Example: types 1, 0, 2, 3 give 0x01 | 0x00 | 0x20 | 0xC0 = 0xE1. A
                // pair that was not found contributes 0.
                hys4fach = (byte)((hys4 << 6) | (hys3 << 4) | (hys2 << 2) | hys1);
                QueueWrite(65, 3, new byte[] { hys4fach });
                // Only pairs that were found get their value register written. Registers 67, 69,
                // 71 and 73 match the read order in ReadSensor.
                if (_1 != null) QueueWrite(67, 4, _1);
                if (_2 != null) QueueWrite(69, 4, _2);
                if (_3 != null) QueueWrite(71, 4, _3);
                if (_4 != null) QueueWrite(73, 4, _4);
            }

            //Ein- & Ausschaltverzoegerungen
            if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG1", ref para1, ref dummy1))
            {
                // The switch-on and switch-off delays are registers 74/75 for output 1 and 76/77
                // for output 2. Each is sent as low byte and high byte.
                byte[] p1 = new byte[2];
                p1[0] = para1.Actual.GetLoByte(); p1[1] = para1.Actual.GetHiByte();
                QueueWrite(74, 3, p1);
            }
            if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG1", ref para1, ref dummy1))
            {
                byte[] p1 = new byte[2];
                p1[0] = para1.Actual.GetLoByte(); p1[1] = para1.Actual.GetHiByte();
                QueueWrite(75, 3, p1);
            }
            if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG2", ref para1, ref dummy1))
            {
                byte[] p1 = new byte[2];
                p1[0] = para1.Actual.GetLoByte(); p1[1] = para1.Actual.GetHiByte();
                QueueWrite(76, 3, p1);
            }
            if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG2", ref para1, ref dummy1))
            {
                byte[] p1 = new byte[2];
                p1[0] = para1.Actual.GetLoByte(); p1[1] = para1.Actual.GetHiByte();
                QueueWrite(77, 3, p1);
            }

            //FSM-Betriebsart
            {
                // Register 96 combines the FSM mode in the upper nibble with the teach-in mode in
                // the lower nibble. It is written when either one exists.
                string fsm_Betriebsart = "", teach_Betriebsart = "";
                byte fsm_Betriebsart_byte = 0;
                bool fsm_available = false;
                
                if (xmlSensor.GetFSMBetriebsarten(ref dummy2, ref fsm_Betriebsart, ref dummy1))
                {
                    fsm_available = true;
                    // Example: FSM mode 2 and teach-in mode 5 give (2 << 4) | 5 = 0x25. The mask
                    // 0xF on the teach-in value keeps it from reaching the FSM bits.
                    fsm_Betriebsart_byte = (byte)(Helper.GetFsmBetriebsartByte(fsm_Betriebsart) << 4);
                }
                if (xmlSensor.GetTeachInBetriebsarten(ref dummy2, ref teach_Betriebsart, ref dummy1))
                {
                    fsm_available = true;
                    fsm_Betriebsart_byte |= (byte)(Helper.GetTeachInByte(teach_Betriebsart) & 0xF);
                }

                if (fsm_available) QueueWrite(96, 3, new byte[] { fsm_Betriebsart_byte });
            }

            //FSM-Params
            if (xmlSensor.GetFreigabeSyncAdressen(ref para1, ref para2, ref dummy1))
            {
                // Registers 97 and 98 take only the low byte of each value, so values above 255
                // lose their upper byte.
                QueueWrite(97, 3, new byte[] { para1.Actual.GetLoByte() });
                QueueWrite(98, 3, new byte[] { para2.Actual.GetLoByte() });
            }

            //Schallkeule
            if (xmlSensor.GetSchallkeule(ref para1, ref dummy1)) QueueWrite(47, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            //Mindestamplitude
            if (xmlSensor.GetMindestamplitude(ref para1, ref dummy1)) QueueWrite(43, 3, new byte[] { para1.Actual.GetLoByte(), para1.Actual.GetHiByte() });

            // Sends everything queued above. The order of the QueueWrite calls is the order the
            // sensor receives them.
            QueueSend();

            // Writes a separator line to the text output after the write sequence has been queued.
            AddTextOutput("----------");
        }
        #endregion

        #region Events
        /// <summary>
        /// Subscribes the form's handlers to every change event of xmlSensor. Each call adds
        /// another subscription. After two calls on the same instance, each change would run its
        /// handler twice.
        /// </summary>
        private void connectEvents()
        {
            xmlSensor.BlindzoneChanged += new PXSonicSensor.BlindzoneChangedDel(sensor_BlindzoneChanged);
            xmlSensor.ErfassungsbereichChanged += new PXSonicSensor.ErfassungsbereichChangedDel(sensor_ErfassungsbereichChanged);
            xmlSensor.MittelwertfilterChanged += new PXSonicSensor.MittelwertfilterChangedDel(sensor_MittelwertfilterChanged);
            xmlSensor.Schaltpunkt1Changed += new PXSonicSensor.Schaltpunkt1ChangedDel(sensor_Schaltpunkt1Changed);
            xmlSensor.Schaltpunkt2Changed += new PXSonicSensor.Schaltpunkt2ChangedDel(sensor_Schaltpunkt2Changed);
            xmlSensor.Poti1Changed += new PXSonicSensor.Poti1ChangedDel(sensor_Poti1Changed);
            xmlSensor.Poti2Changed += new PXSonicSensor.Poti2ChangedDel(sensor_Poti2Changed);
            xmlSensor.PotiEinstellbereichAnfangChanged += new PXSonicSensor.PotiEinstellbereichAnfangChangedDel(sensor_PotiEinstellbereichAnfangChanged);
            xmlSensor.PotiEinstellbereichEndeChanged += new PXSonicSensor.PotiEinstellbereichEndeChangedDel(sensor_PotiEinstellbereichEndeChanged);
            xmlSensor.HystereseAktiverTypChanged += new PXSonicSensor.HystereseAktiverTypChangedDel(sensor_HystereseAktiverTypChanged);
            xmlSensor.HystereseWertChanged += new PXSonicSensor.HystereseWertChangedDel(sensor_HystereseWertChanged);
            xmlSensor.MindestamplitudeChanged += new PXSonicSensor.MindestamplitudeChangedDel(sensor_MindestamplitudeChanged);
            xmlSensor.SchallkeuleChanged += new PXSonicSensor.SchallkeuleChangedDel(sensor_SchallkeuleChanged);
            xmlSensor.MesszyklusChanged += new PXSonicSensor.MesszyklusChangedDel(sensor_MesszyklusChanged);
            xmlSensor.TempKompChanged += new PXSonicSensor.TempKompChangedDel(sensor_TempKompChanged);
            xmlSensor.AuswertemethodeChanged += new PXSonicSensor.AuswertemethodeChangedDel(sensor_AuswertemethodeChanged);
            xmlSensor.MesswertfilterungChanged += new PXSonicSensor.MesswertfilterungChangedDel(sensor_MesswertfilterungChanged);
            xmlSensor.BetriebsartChanged += new PXSonicSensor.BetriebsartChangedDel(sensor_BetriebsartChanged);
            xmlSensor.SchaltausgangNPNChanged += new PXSonicSensor.SchaltausgangNPNChangedDel(sensor_SchaltausgangNPNChanged);
            xmlSensor.SchaltausgangSchliesserChanged += new PXSonicSensor.SchaltausgangSchliesserChangedDel(sensor_SchaltausgangSchliesserChanged);
            xmlSensor.SchaltbetriebsartChanged += new PXSonicSensor.SchaltbetriebsartChangedDel(sensor_SchaltbetriebsartChanged);
            xmlSensor.EinschaltverzoegerungChanged += new PXSonicSensor.EinschaltverzoegerungChangedDel(sensor_EinschaltverzoegerungChanged);
            xmlSensor.AusschaltverzoegerungChanged += new PXSonicSensor.AusschaltverzoegerungChangedDel(sensor_AusschaltverzoegerungChanged);
            xmlSensor.Blindbereich1AnfangChanged += new PXSonicSensor.Blindbereich1AnfangChangedDel(sensor_Blindbereich1AnfangChanged);
            xmlSensor.Blindbereich1EndeChanged += new PXSonicSensor.Blindbereich1EndeChangedDel(sensor_Blindbereich1EndeChanged);
            xmlSensor.Blindbereich2AnfangChanged += new PXSonicSensor.Blindbereich2AnfangChangedDel(sensor_Blindbereich2AnfangChanged);
            xmlSensor.Blindbereich2EndeChanged += new PXSonicSensor.Blindbereich2EndeChangedDel(sensor_Blindbereich2EndeChanged);
            xmlSensor.EchotoleranzChanged += new PXSonicSensor.EchotoleranzChangedDel(sensor_EchotoleranzChanged);
            xmlSensor.EchobreiteMinChanged += new PXSonicSensor.EchobreiteMinChangedDel(sensor_EchobreiteMinChanged);
            xmlSensor.AnalogAnfangChanged += new PXSonicSensor.AnalogAnfangChangedDel(sensor_AnalogAnfangChanged);
            xmlSensor.AnalogEndeChanged += new PXSonicSensor.AnalogEndeChangedDel(sensor_AnalogEndeChanged);
            xmlSensor.AnalogausgangNahVerhaltenChanged += new PXSonicSensor.AnalogausgangNahVerhaltenChangedDel(sensor_AnalogausgangNahVerhaltenChanged);
            xmlSensor.AnalogausgangKEVerhaltenChanged += new PXSonicSensor.AnalogausgangKEVerhaltenChangedDel(sensor_AnalogausgangKEVerhaltenChanged);
            xmlSensor.AnalogausgangKennlinieChanged += new PXSonicSensor.AnalogausgangKennlinieChangedDel(sensor_AnalogausgangKennlinieChanged);
            xmlSensor.AnalogausgangFrequAuflChanged += new PXSonicSensor.AnalogausgangFrequAuflChangedDel(sensor_AnalogausgangFrequAuflChanged);
            xmlSensor.AnalogausgangFernVerhaltenChanged += new PXSonicSensor.AnalogausgangFernVerhaltenChangedDel(sensor_AnalogausgangFernVerhaltenChanged);
            xmlSensor.AnalogausgangBetriebsartChanged += new PXSonicSensor.AnalogausgangBetriebsartChangedDel(sensor_AnalogausgangBetriebsartChanged);
            xmlSensor.AlarmEchoamplitudeChanged += new PXSonicSensor.AlarmEchoamplitudeChangedDel(sensor_AlarmEchoamplitudeChanged);
            xmlSensor.SyncAdresseChanged += new PXSonicSensor.SyncAdresseChangedDel(sensor_SyncAdresseChanged);
            xmlSensor.SyncAnzahlChanged += new PXSonicSensor.SyncAnzahlChangedDel(sensor_SyncAnzahlChanged);
            xmlSensor.TeachInBetriebsartChanged += new PXSonicSensor.TeachInBetriebsartChangedDel(sensor_TeachInBetriebsartChanged);
            xmlSensor.FSMBetriebsartChanged += new PXSonicSensor.FSMBetriebsartChangedDel(sensor_FSMBetriebsartChanged);
            xmlSensor.SonderparameterChanged += new PXSonicSensor.SonderparameterChangedDel(sensor_SonderparameterChanged);
        }
        #endregion

        #region Asterisk
        private void SetAsterisk()
        {
            // The marker is added only when a sensor file path is set and no asterisk is present
            // yet. This keeps repeated changes from adding more asterisks, and it also marks the
            // state as unsaved.
            if (sensorPath != "" && !Text.Contains("*"))
            {
                Text += " *";
                saved = false;
            }
        }

        private void ResetAsterisk()
        {
            // Removes the last two characters, which is the " *" that SetAsterisk appends. saved
            // becomes true whether or not a marker was present.
            if (Text.Contains("*"))
                Text = Text.Substring(0, Text.Length - 2);
            saved = true;
        }
        #endregion

        #region Parameter Event Functions

        //IR-Parameter: Ersatz Erfassungsbereich
        private void sensor_SonderparameterChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            // Marks the form as changed even when guilock blocks the write below. A change made
            // while the interface is being updated still counts as unsaved.
            SetAsterisk();

            // guilock stops the write while it is set and is held for the duration of this
            // handler. This keeps a change from sending a second write while one is already in
            // progress here.
            if (guilock) return;
            guilock = true;

            SetAsterisk();

            // Sends the new value to register 46, low byte first. gwObj_Write may send it at once,
            // queue it, or only flag it for a later full write.
            gwObj_Write(46, 4, new byte[] { value.Actual.GetLoByte(), value.Actual.GetHiByte() });

            guilock = false;
        }
        #endregion
    }
}
