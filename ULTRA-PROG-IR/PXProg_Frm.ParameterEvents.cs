/*
 * Turns edits raised by the sensor view into writes to the connected sensor, with one handler per
 * parameter and each handler sending bytes to a numbered target through gwObj_Write. Every handler
 * follows one pattern: it calls SetAsterisk, returns if guilock is already set, sets guilock,
 * encodes and writes the value, and clears guilock after the write. A change raised while another
 * handler is running is therefore dropped rather than written. Several parameters share one packed
 * byte, so their handlers rebuild the whole byte from cached fields plus the one new value.
 * MyTabControl in the second namespace raises its own MyNewOnDrawItem event after the base
 * owner-draw handling.
 */
namespace GalveRix
{
    using System;
    using System.Windows.Forms;
    using GalveRix.UsrCtrls.SensorView;


    public partial class PXProg_Frm : Form
    {
        private enum Collector {
          None,
          CollRunning,
          CollSwitchToWait,
          CollWaiting
        }

        private delegate void FunctPtrDel(byte[] received, int timestamp, double dTimeDiff);

        private enum TextOutputSeverity {
          Message,
          Warning,
          Error
        }

        /// <summary>
        /// Synchronisation and teach-in modes share one byte for target 96, with SynchronisationBA
        /// in the high nibble and TeachInBA in the low nibble. The new synchronisation value is
        /// stored in SynchronisationBA before packing, so the teach-in handler below reuses it.
        /// Example: SynchronisationBA 2 and TeachInBA 1 give 0x21.
        /// </summary>
        private void sensor_FSMBetriebsartChanged(PXSonicSensor sensor, string FSMBetriebsart)
        {
            // SetAsterisk runs before the guard check, so it still runs for a change that is then
            // dropped because guilock is set.
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            this.SetAsterisk();
            byte c = 0;
            SynchronisationBA = Helper.GetFsmBetriebsartByte(FSMBetriebsart);
            c = (byte)((SynchronisationBA << 4) | TeachInBA);
            gwObj_Write(96, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Stores the new teach-in byte in TeachInBA and packs it with the cached
        /// SynchronisationBA. TeachInBA is ORed in without a mask, so it must stay below 16 to
        /// leave the synchronisation nibble untouched.
        /// </summary>
        private void sensor_TeachInBetriebsartChanged(PXSonicSensor sensor, string TeachInBetriebsart)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = 0;
            TeachInBA = Helper.GetTeachInByte(TeachInBetriebsart);
            c = (byte)((SynchronisationBA << 4) | TeachInBA);
            gwObj_Write(96, 3, c); this.guilock = false;
        }

        private void sensor_SyncAnzahlChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            // Only GetLoByte's result is sent, so the count must fit in one byte; the address
            // handler below does the same for target 97.
            gwObj_Write(98, 3, value.Actual.GetLoByte()); this.guilock = false;
        }

        private void sensor_SyncAdresseChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(97, 3, value.Actual.GetLoByte()); this.guilock = false;
        }

        private void sensor_AlarmEchoamplitudeChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(45, 3, (byte)value.Actual); this.guilock = false;
        }

        /// <summary>
        /// Target 78 holds one packed byte: bit 7 analogKeinEcho, bit 6 analogNah, bit 5
        /// analogFern, bit 4 analogFrequAufloesung, bit 3 analogKennlinie, bits 0-1 the analog
        /// mode, and bit 2 stays 0. This handler and the five below each put their new value into
        /// one field and take every other bit from the cached analog fields. Those fields must hold
        /// the sensor's current settings, or the write overwrites them.
        /// </summary>
        private void sensor_AnalogausgangBetriebsartChanged(PXSonicSensor sensor, string ausgang, string analogbetriebsart)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          // The & binds tighter than the | operators, so only the low two bits of the mode are
          // ORed in. Example: analogKeinEcho and analogFern set with mode 2 give 0x80 | 0x20 |
          // 0x02 = 0xA2.
          byte c = (byte)(
            (this.analogKeinEcho ? 1 : 0) << 7 |
            (this.analogNah ? 1 : 0) << 6 |
            (this.analogFern ? 1 : 0) << 5 |
            (this.analogFrequAufloesung ? 1 : 0) << 4 |
            (this.analogKennlinie ? 1 : 0) << 3 |
            Helper.GetAnalogBetriebsartByteFromConst(analogbetriebsart) & 0x03);
          // Logs the byte as uppercase hex left-padded with zero to two digits, so 10 appears as
          // 0x0A.
          PXDebug.WriteLine("Analogausgang FUNKT schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Sets bit 5 from wert; the mode bits come from the cached analogBetriebsart rather than a
        /// Helper lookup.
        /// </summary>
        private void sensor_AnalogausgangFernVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          byte c = (byte)(
            (this.analogKeinEcho ? 1 : 0) << 7 |
            (this.analogNah ? 1 : 0) << 6 |
            (wert ? 1 : 0) << 5 |
            (this.analogFrequAufloesung ? 1 : 0) << 4 |
            (this.analogKennlinie ? 1 : 0) << 3 |
            this.analogBetriebsart & 0x03);
          PXDebug.WriteLine("Analogausgang FERN schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Sets bit 4 from wert and keeps the other five fields from the cache.
        /// </summary>
        private void sensor_AnalogausgangFrequAuflChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          byte c = (byte)(
            (this.analogKeinEcho ? 1 : 0) << 7 |
            (this.analogNah ? 1 : 0) << 6 |
            (this.analogFern ? 1 : 0) << 5 |
            (wert ? 1 : 0) << 4 |
            (this.analogKennlinie ? 1 : 0) << 3 |
            this.analogBetriebsart & 0x03);
          PXDebug.WriteLine("Analogausgang FREQU schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Sets bit 3 from wert and keeps the other five fields from the cache.
        /// </summary>
        private void sensor_AnalogausgangKennlinieChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          byte c = (byte)(
            (this.analogKeinEcho ? 1 : 0) << 7 |
            (this.analogNah ? 1 : 0) << 6 |
            (this.analogFern ? 1 : 0) << 5 |
            (this.analogFrequAufloesung ? 1 : 0) << 4 |
            (wert ? 1 : 0) << 3 |
            this.analogBetriebsart & 0x03);
          PXDebug.WriteLine("Analogausgang KENNLINIE schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Sets bit 7 from wert. Example: wert true, analogKennlinie set and mode 1 give 0x80 |
        /// 0x08 | 0x01 = 0x89.
        /// </summary>
        private void sensor_AnalogausgangKEVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          byte c = (byte)(
            (wert ? 1 : 0) << 7 |
            (this.analogNah ? 1 : 0) << 6 |
            (this.analogFern ? 1 : 0) << 5 |
            (this.analogFrequAufloesung ? 1 : 0) << 4 |
            (this.analogKennlinie ? 1 : 0) << 3 |
            this.analogBetriebsart & 0x03);
          PXDebug.WriteLine("Analogausgang KE schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Sets bit 6 from wert and keeps the other five fields from the cache.
        /// </summary>
        private void sensor_AnalogausgangNahVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
          this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
          byte c = (byte)(
            (this.analogKeinEcho ? 1 : 0) << 7 |
            (wert ? 1 : 0) << 6 |
            (this.analogFern ? 1 : 0) << 5 |
            (this.analogFrequAufloesung ? 1 : 0) << 4 |
            (this.analogKennlinie ? 1 : 0) << 3 |
            this.analogBetriebsart & 0x03);
          PXDebug.WriteLine("Analogausgang NAH schreiben: 0x" + (string.Format("{0:x}", c).ToUpper()).PadLeft(2, '0'));
          gwObj_Write(78, 3, c); this.guilock = false;
        }

        private void sensor_AnalogEndeChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            // Sends a two-byte value, passing GetLoByte's result before GetHiByte's; the range and
            // zone handlers below send theirs the same way.
            gwObj_Write(80, 4, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_AnalogAnfangChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(79, 4, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_EchobreiteMinChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(44, 3, (byte)value.Actual); this.guilock = false;
        }

        private void sensor_EchotoleranzChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(42, 4, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        /// <summary>
        /// The start and end of the two zones use the consecutive targets 36 to 39.
        /// </summary>
        private void sensor_Blindbereich2EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(39, 4, ende.Actual.GetLoByte(),ende.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_Blindbereich2AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(38, 4, anfang.Actual.GetLoByte(),anfang.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_Blindbereich1EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(37, 4, ende.Actual.GetLoByte(),ende.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_Blindbereich1AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(36, 4, anfang.Actual.GetLoByte(),anfang.Actual.GetHiByte()); this.guilock = false;
        }

        /// <summary>
        /// The target depends on the output name: 75 for SCHALTAUSGANG1 and 77 for SCHALTAUSGANG2.
        /// Any other name writes nothing but still reaches the guard reset.
        /// </summary>
        private void sensor_AusschaltverzoegerungChanged(PXSonicSensor sensor, string schaltausgang, MinMaxDef mmx)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            if (schaltausgang == "SCHALTAUSGANG1") gwObj_Write(75, 3, (byte)mmx.Actual);
            if (schaltausgang == "SCHALTAUSGANG2") gwObj_Write(77, 3, (byte)mmx.Actual);
            this.guilock = false;
        }

        /// <summary>
        /// Follows the same name check, using targets 74 and 76.
        /// </summary>
        private void sensor_EinschaltverzoegerungChanged(PXSonicSensor sensor, string schaltausgang, MinMaxDef mmx)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            if (schaltausgang == "SCHALTAUSGANG1") gwObj_Write(74, 3, (byte)mmx.Actual);
            if (schaltausgang == "SCHALTAUSGANG2") gwObj_Write(76, 3, (byte)mmx.Actual);
            this.guilock = false;
        }

        /// <summary>
        /// Target 64 packs both switching outputs: bit 6 schaltausgangsartNPN, bit 5
        /// schaltS2typOeffner, bits 3-4 schaltS2funkt, bit 2 schaltS1typOeffner and bits 0-1
        /// schaltS1funkt. The new mode byte replaces the function field of the named output, and
        /// the cached fields fill the rest. A name other than the two outputs returns before any
        /// write.
        /// </summary>
        private void sensor_SchaltbetriebsartChanged(PXSonicSensor sensor, string schaltausgang, string schaltbetriebsart)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = 0;
            byte schaltbetriebsartbyte = Helper.GetSchaltBetriebsartByte(schaltbetriebsart);
            // Example for SCHALTAUSGANG1: NPN set, schaltS2funkt 1, neither Oeffner flag set and
            // mode byte 2 give 0x40 | 0x08 | 0x02 = 0x4A.
            if (schaltausgang == "SCHALTAUSGANG1") c = (byte)((this.schaltausgangsartNPN ? 1 : 0) << 6 |
                                                              (this.schaltS2typOeffner ? 1 : 0) << 5 |
                                                              (this.schaltS2funkt & 0x03) << 3 |
                                                              (this.schaltS1typOeffner ? 1 : 0) << 2 |
                                                              schaltbetriebsartbyte & 0x03);
            else
                if (schaltausgang == "SCHALTAUSGANG2") c = (byte)((this.schaltausgangsartNPN ? 1 : 0) << 6 |
                                                                  (this.schaltS2typOeffner ? 1 : 0) << 5 |
                                                                  (schaltbetriebsartbyte & 0x03) << 3 |
                                                                  (this.schaltS1typOeffner ? 1 : 0) << 2 |
                                                                  (this.schaltS1funkt & 0x03));
            else return;
            gwObj_Write(64, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Writes the inverse of schliesser into the Oeffner bit of the named output, which is bit
        /// 2 for SCHALTAUSGANG1 and bit 5 for SCHALTAUSGANG2.
        /// </summary>
        private void sensor_SchaltausgangSchliesserChanged(PXSonicSensor sensor, string schaltausgang, bool schliesser)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = 0;
            // Example: SCHALTAUSGANG2 with schliesser false, NPN set, schaltS2funkt 1 and
            // schaltS1funkt 2 gives 0x40 | 0x20 | 0x08 | 0x02 = 0x6A.
            if (schaltausgang=="SCHALTAUSGANG1") c = (byte)((this.schaltausgangsartNPN ? 1 : 0) << 6 |
                                                            (this.schaltS2typOeffner ? 1 : 0) << 5 |
                                                            (this.schaltS2funkt & 0x03) << 3 |
                                                            (schliesser ? 0 : 1) << 2 |
                                                            (this.schaltS1funkt & 0x03));
            else
            if (schaltausgang=="SCHALTAUSGANG2") c = (byte)((this.schaltausgangsartNPN ? 1 : 0) << 6 |
                                                            (schliesser ? 0 : 1) << 5 |
                                                            (this.schaltS2funkt & 0x03) << 3 |
                                                            (this.schaltS1typOeffner ? 1 : 0) << 2 |
                                                            (this.schaltS1funkt & 0x03));
            else return;
            gwObj_Write(64, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Only bit 6 takes the new value; both outputs' Oeffner and function fields come from the
        /// cache.
        /// </summary>
        private void sensor_SchaltausgangNPNChanged(PXSonicSensor sensor, bool npn)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = (byte)((npn ? 1 : 0) << 6 |
                            (this.schaltS2typOeffner ? 1 : 0) << 5 |
                            (this.schaltS2funkt & 0x03) << 3 |
                            (this.schaltS1typOeffner ? 1 : 0) << 2 |
                            (this.schaltS1funkt & 0x03));
            gwObj_Write(64, 3, c); this.guilock = false;
        }

        /// <summary>
        /// Target 32 packs the measuring function: bit 7 messfunkt_tempkomp,
        /// messfunkt_auswertemethode shifted to bit 5, bit 3 messfunkt_messwertfilterung, and the
        /// mode in the low bits. Neither the method nor the mode is masked, so the method must fit
        /// bits 5-6 and the mode bits 0-2, or they spill into neighbouring fields. This handler and
        /// the three below each substitute one field.
        /// </summary>
        private void sensor_BetriebsartChanged(PXSonicSensor sensor, string betriebsart)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte betriebsartbyte = Helper.GetBetriebsartFromConst(betriebsart);
            // Example: compensation on, method 1, filtering on and mode 2 give 0x80 | 0x20 | 0x08
            // | 0x02 = 0xAA.
            byte c = (byte)((this.messfunkt_tempkomp ? 1 : 0) << 7 |
                                this.messfunkt_auswertemethode << 5 |
                                (this.messfunkt_messwertfilterung ? 1 : 0) << 3 |
                                betriebsartbyte);
            gwObj_Write(32, 3, c); this.guilock = false;
        }

        private void sensor_MesswertfilterungChanged(PXSonicSensor sensor, bool filterung)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = (byte)((this.messfunkt_tempkomp ? 1 : 0) << 7 |
                                this.messfunkt_auswertemethode << 5 |
                                (filterung ? 1 : 0) << 3 |
                                this.messfunkt_betriebsart);
            gwObj_Write(32, 3, c); this.guilock = false;
        }

        private void sensor_AuswertemethodeChanged(PXSonicSensor sensor, string auswertemethode)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte auswertemethodebyte = Helper.GetAuswertemethodeFromConst(auswertemethode);
            byte c = (byte)((this.messfunkt_tempkomp ? 1 : 0) << 7 |
                            auswertemethodebyte << 5 |
                            (this.messfunkt_messwertfilterung ? 1 : 0) << 3 |
                            this.messfunkt_betriebsart);
            gwObj_Write(32, 3, c); this.guilock = false;
        }

        private void sensor_TempKompChanged(PXSonicSensor sensor, bool kompensation)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte c = (byte)((kompensation ? 1 : 0) << 7 |
                            this.messfunkt_auswertemethode << 5 |
                            (this.messfunkt_messwertfilterung ? 1 : 0) << 3 |
                            this.messfunkt_betriebsart);
            gwObj_Write(32, 3, c); this.guilock = false;
        }

        private void sensor_MindestamplitudeChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(43, 3, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_SchallkeuleChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(47, 3, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_MesszyklusChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(40, 3, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        /// <summary>
        /// Each output and switch-point pair has its own target: 67 and 69 for SCHALTAUSGANG1 SP1
        /// and SP2, and 71 and 73 for SCHALTAUSGANG2. An unmatched pair writes nothing.
        /// </summary>
        private void sensor_HystereseWertChanged(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, MinMaxDef wert)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            if (schaltausgang == "SCHALTAUSGANG1" && schaltpunkt == "SP1") gwObj_Write(67, 4, wert.Actual.GetLoByte(),wert.Actual.GetHiByte());
            if (schaltausgang == "SCHALTAUSGANG1" && schaltpunkt == "SP2") gwObj_Write(69, 4, wert.Actual.GetLoByte(),wert.Actual.GetHiByte());
            if (schaltausgang == "SCHALTAUSGANG2" && schaltpunkt == "SP1") gwObj_Write(71, 4, wert.Actual.GetLoByte(),wert.Actual.GetHiByte());
            if (schaltausgang == "SCHALTAUSGANG2" && schaltpunkt == "SP2") gwObj_Write(73, 4, wert.Actual.GetLoByte(),wert.Actual.GetHiByte());
            this.guilock = false;
        }

        /// <summary>
        /// Target 65 holds four two-bit hysteresis types: NR1 in bits 0-1 for SCHALTAUSGANG1 SP1,
        /// NR2 in bits 2-3 for SCHALTAUSGANG1 SP2, NR3 in bits 4-5 for SCHALTAUSGANG2 SP1, and NR4
        /// in bits 6-7 for SCHALTAUSGANG2 SP2. The new type replaces its pair's field, and the
        /// cached NR fields fill the rest.
        /// </summary>
        private void sensor_HystereseAktiverTypChanged(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, string aktiverTyp)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte aktiverTypByte = Helper.GetHystereseFromConst(aktiverTyp);
            // c stays 0 when no pair matches, and that zero is still written below.
            byte c = 0;
            // Example: SCHALTAUSGANG1 SP1 with type 1 and NR2 = NR3 = NR4 = 2 gives 0x80 | 0x20 |
            // 0x08 | 0x01 = 0xA9.
            if (schaltausgang == "SCHALTAUSGANG1" && schaltpunkt == "SP1")
                c = (byte)(this.NR4 << 6 | this.NR3 << 4 | this.NR2 << 2 | aktiverTypByte);
            if (schaltausgang == "SCHALTAUSGANG1" && schaltpunkt == "SP2")
                c = (byte)(this.NR4 << 6 | this.NR3 << 4 | aktiverTypByte << 2 | this.NR1);
            if (schaltausgang == "SCHALTAUSGANG2" && schaltpunkt == "SP1")
                c = (byte)(this.NR4 << 6 | aktiverTypByte << 4 | this.NR2 << 2 | this.NR1);
            if (schaltausgang == "SCHALTAUSGANG2" && schaltpunkt == "SP2")
                c = (byte)(aktiverTypByte << 6 | this.NR3 << 4 | this.NR2 << 2 | this.NR1);
            // Unlike the other handlers, this one writes only while pxprog_lib.USBConnected is
            // true. It catches PX_Exception and logs its described error, so the guard is also
            // cleared after a failed write.
            try
            {
                if (pxprog_lib.USBConnected) gwObj_Write(65, 3, c);
            }
            catch (PX_Exception err)
            {
                PXDebug.WriteLine("PX_Exception: " + ErrorDescription.GetDescription(err.Error));
            }
            guilock = false;
        }

        /// <summary>
        /// The start and end of the poti adjustment range go to targets 100 and 101 as two bytes
        /// each.
        /// </summary>
        private void sensor_PotiEinstellbereichAnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            MyUInt16 erfask = anfang.Actual;
            gwObj_Write(100, 4, erfask.GetLoByte(), erfask.GetHiByte()); this.guilock = false;
        }

        private void sensor_PotiEinstellbereichEndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            MyUInt16 erfask = ende.Actual;
            gwObj_Write(101, 4, erfask.GetLoByte(), erfask.GetHiByte()); this.guilock = false;
        }

        /// <summary>
        /// Target 99 packs both poti settings, with poti_NR2 shifted left by 3 and the first
        /// setting in the low bits. A value of 255 means a setting that was not read or could not
        /// be mapped. The write happens only when neither the cached second setting nor the new
        /// first one is 255, and the new value differs from poti_NR1.
        /// </summary>
        private void sensor_Poti1Changed(PXSonicSensor sensor, string einstellung)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte poti_btn1send = Helper.GetPotiFromConst(einstellung);
            if (((poti_NR2 != 255) && (poti_btn1send != 255)) && (poti_btn1send != poti_NR1))
            {
                // Example: poti_NR2 2 and new setting 5 give (2 << 3) | 5 = 21, which is logged as
                // "schreibe poti: 21".
                byte c = (byte)((poti_NR2 << 3) | poti_btn1send);
                PXDebug.WriteLine("schreibe poti: " + c);
                gwObj_Write(99, 3, c);
            }
            guilock = false;
        }

        /// <summary>
        /// Works like Poti1Changed with the roles swapped: the new value goes into the upper field
        /// and the cached poti_NR1 into the low bits. An unread poti_NR1 (255) is logged instead of
        /// written, and an unmapped or unchanged new value is skipped without a message.
        /// </summary>
        private void sensor_Poti2Changed(PXSonicSensor sensor, string einstellung)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte poti_btn2send = Helper.GetPotiFromConst(einstellung);
            if (poti_NR1 != 255)
            { 
              if ((poti_btn2send != 255) && (poti_btn2send != poti_NR2)) 
              {
                byte c = (byte)((poti_btn2send << 3) | poti_NR1);
                PXDebug.WriteLine("schreibe poti: " + c);
                gwObj_Write(99, 3, c); 
              }
            } else {
              PXDebug.WriteLine("Fehler poti_NR1 ist nicht gelesen");
            }
            guilock = false;
        }

        /// <summary>
        /// Maps the pin to an output name through sensor.GetSchaltausgang; switch point 1 goes to
        /// 66 for SCHALTAUSGANG1 or 70 for SCHALTAUSGANG2. A false return or any other name writes
        /// nothing.
        /// </summary>
        private void sensor_Schaltpunkt1Changed(PXSonicSensor sensor, int pin, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            PXDebug.WriteLine("Schreibe Schaltpunkt 1" + value);
            // The two bytes are built into one array, GetLoByte's result first, and passed to
            // gwObj_Write as a single argument.
            byte[] ptr = new byte[2];
            ptr[0] = value.Actual.GetLoByte();
            ptr[1] = value.Actual.GetHiByte();

            string accessAusg = String.Empty;
            if (sensor.GetSchaltausgang((ushort)pin,ref accessAusg))
            {
                switch (accessAusg)
                {
                    case "SCHALTAUSGANG1":
                        gwObj_Write(66, 4, ptr);
                        break;
                    case "SCHALTAUSGANG2":
                        gwObj_Write(70, 4, ptr);
                        break;
                    default:
                        break;
                }
            }
            this.guilock = false;
        }

        /// <summary>
        /// Uses the same pin mapping as switch point 1, with targets 68 and 72.
        /// </summary>
        private void sensor_Schaltpunkt2Changed(PXSonicSensor sensor, int pin, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            byte[] ptr = new byte[2];
            ptr[0] = value.Actual.GetLoByte();
            ptr[1] = value.Actual.GetHiByte();

            string accessAusg = String.Empty;
            if (sensor.GetSchaltausgang((ushort)pin,ref accessAusg))
            {
                switch (accessAusg)
                {
                    case "SCHALTAUSGANG1":
                        gwObj_Write(68, 4, ptr);
                        break;
                    case "SCHALTAUSGANG2":
                        gwObj_Write(72, 4, ptr);
                        break;
                    default:
                        break;
                }
            }
            this.guilock = false;
        }

        private void sensor_MittelwertfilterChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(41, 3, value.Actual.GetLoByte()); this.guilock = false;
        }

        private void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(35, 4, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }

        private void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            this.SetAsterisk(); if (this.guilock) { return; } this.guilock = true;
            gwObj_Write(34, 4, value.Actual.GetLoByte(),value.Actual.GetHiByte()); this.guilock = false;
        }
    }
}

namespace GalveRix.UsrCtrls.SensorView
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Tab control that passes each owner-draw request on to subscribers of MyNewOnDrawItem.
    /// TabControl calls OnDrawItem only when DrawMode is OwnerDrawFixed, so the event fires only in
    /// that mode.
    /// </summary>
    public class MyTabControl : TabControl
    {
      public delegate void MyNewOnDrawItemDel(object sender, DrawItemEventArgs e);

      private MyNewOnDrawItemDel myNewOnDrawItem;

      /// <summary>
      /// The explicit accessors store handlers in the private field so OnDrawItem can invoke it
      /// directly. MethodImplOptions.Synchronized makes add and remove lock on the instance, so
      /// concurrent subscriptions do not overwrite each other.
      /// </summary>
      public event MyNewOnDrawItemDel MyNewOnDrawItem
      {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          myNewOnDrawItem = (MyNewOnDrawItemDel)Delegate.Combine(myNewOnDrawItem, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          myNewOnDrawItem = (MyNewOnDrawItemDel)Delegate.Remove(myNewOnDrawItem, value);
        }
      }

      /// <summary>
      /// The base call raises the ordinary DrawItem event first; then the custom event receives
      /// this control as sender and the same event args. With no subscribers, only the base
      /// handling runs.
      /// </summary>
      protected override void OnDrawItem(DrawItemEventArgs e)
      {
        base.OnDrawItem(e);
        if (myNewOnDrawItem != null)
          myNewOnDrawItem(this, e);
      }
    }
}
