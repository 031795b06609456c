/*
 * Builds a plain-text report of every setting the loaded sensor description exposes, and runs the
 * queue of read and write commands sent to the device. DrawSensorPage asks xmlSensor for one
 * parameter group after another. For each getter that returns true it writes a heading, the
 * current value, the possible values (translated through Helper or taken from Lang), and the line
 * from print_progbar for the pflichtparameter flag. A handful of local scratch variables are
 * passed by ref to every getter and reused from section to section. QueueRead and QueueWrite add
 * entries to sendQueue, and each QueueSend call sends at most one entry; it first stops a running
 * collector, and closes the wait dialog once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalveRix.UsrCtrls.SensorView;


namespace GalveRix
{
    #region Sensor Sonic

    public partial class PXProg_Frm : System.Windows.Forms.Form
    {
        #region Status Abfragen

        /// <summary>
        /// Writes the report strictly top to bottom: header block, global sonic parameters,
        /// switching outputs, output type, analog outputs, potentiometers, sync/multiplex, teach-in
        /// and the description text. A section is skipped entirely when its xmlSensor getter
        /// returns false, so the order of the sections below is the order they appear in the
        /// printout. Nearly all output goes through the Write0Line to Write4Line helpers, with the
        /// larger digit used for lines nested under a heading. Only the description is appended to
        /// text directly.
        /// </summary>
        private void DrawSensorPage()
        {
            // Scratch range filled through ref by every range getter. Each section reads it only
            // inside its own true branch, right after its own getter has overwritten it, so values
            // left from an earlier section are never printed under a later heading.
            MinMaxDef MinMax = new MinMaxDef();
            // Second range, filled only by the getters that return a pair: Blindbereich1,
            // Blindbereich2, PotiEinstellbereich and FreigabeSyncAdressen. The first range of the
            // pair lands in MinMax and the second in MinMax2.
            MinMaxDef MinMax2 = new MinMaxDef();
            // Shared flag that nearly every getter sets through ref. Each section hands it to
            // print_progbar straight after its getter, so the printed line reflects the most
            // recent getter call.
            bool pflichtparameter = false;
            // Shared option list for the enumerated settings (Betriebsart, Auswertemethode, Poti,
            // FSM, Teach-In, switch and analog modes, hysteresis). It is reused by ref across all
            // of them and is never cleared here.
            List<string> list = new List<string>();
            string value = "";
            bool boolValue = false;
            // Receives the connector pin number from GetPinFromAusgang. It is printed only when
            // that call returns true, and it also decides whether the whole output block is
            // written.
            ushort pinValue = 0;


            // Label written before the list of possible values. The trailing colon is added here,
            // not taken from Lang.
            string strmoegl = GalveRix.Lang.PRINT_MOEGL_EINSTELLUNG + ":";
            // Label written before the currently set value, in the same strset/strmoegl pairing as
            // above.
            string strset = GalveRix.Lang.PRINT_EINSTELLUNG + ":";




            // Fixed banner. The date line uses DateTime.Now, so it shows the moment the report is
            // built in the current culture's default format, not a value from the sensor.
            Write0Line("###########################################################");
            Write0Line("##");
            Write0Line("## " + GalveRix.Lang.PRINT_HEAD);
            Write0Line("## " + GalveRix.Lang.PRINT_DATUM + ": " + DateTime.Now);
            Write0Line("##");
            Write0Line("## " + GalveRix.Lang.PRINT_SENSOR + ": " + xmlSensor.MLFB);
            // The "0x" prefix is added here and is not part of SensorID.
            Write0Line("## " + GalveRix.Lang.PRINT_SENSORID + ": 0x" + xmlSensor.SensorID);
            Write0Line("##");
            Write0Line("###########################################################");
            Write0Line("");

            #region Betriebsart

            // Pattern for enumerated settings: the getter fills value with the current constant
            // and list with the allowed constants. Each constant is passed through the same Helper
            // translation before printing, so the current value and the options share one wording.
            if (xmlSensor.GetBetriebsarten(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.BETRIEBSART);
                Write2Line(strset);
                Write3Line(Helper.GetBetriebsartLang(value));
                // The "possible" label appears only for two or more options, but the loop below
                // always runs. For example, with list = {A} and value = A, the output is the
                // strset label, then A, then A again with no label in between. With list = {A, B},
                // the strmoegl label comes before A and B.
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetBetriebsartLang(item));
                }
                // print_progbar turns the pflichtparameter flag into a text line. It sits at the
                // same depth as the labels, closing each section before the blank separator line.
                Write2Line(print_progbar(pflichtparameter));


                Write0Line("");
            }
            #endregion

            #region Sonderparameter
            // Pattern for numeric settings: the getter fills MinMax, and print_minmax formats it
            // with the unit string passed here. The unit is the only thing that differs between
            // these range sections ("mm", "ms", "%", "us" or none).
            if (xmlSensor.GetSonderparameter(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.SONDERPARAMETER);
                // Only the formatted range is printed here, with no strset or strmoegl label,
                // unlike the enumerated and on/off sections.
                Write3Line(
                    print_minmax(MinMax, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Blindzone
            if (xmlSensor.GetBlindzone(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.BLINDZONE);

                Write3Line(
                    print_minmax(MinMax, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Erfassungsbereich
            if (xmlSensor.GetErfassungsbereich(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.ERFASSUNGSBEREICH);
                Write3Line(
                    print_minmax(MinMax, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Messzyklus
            // Cycle time is formatted with "ms", while the heading comes from Lang.ZYKLUSZEIT
            // rather than a Messzyklus key.
            if (xmlSensor.GetMesszyklus(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.ZYKLUSZEIT);
                Write3Line(
                    print_minmax(MinMax, "ms"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Mindestamplitude
            if (xmlSensor.GetMindestamplitude(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.MINDESTAMPLI);
                Write3Line(
                    print_minmax(MinMax, "%"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Schallkeule
            if (xmlSensor.GetSchallkeule(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.SCHALLKEULE);
                Write3Line(
                    print_minmax(MinMax, "%"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Mittelwertfilter
            // Filter depth is a plain count, so an empty unit string is passed and print_minmax
            // gets nothing to append.
            if (xmlSensor.GetMittelwertfilter(ref MinMax, ref pflichtparameter) == true)
            {

                Write1Line(GalveRix.Lang.FILTERTIEFE);
                Write3Line(
                    print_minmax(MinMax, ""));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Echotoleranz
            // Echo tolerance and minimum echo width below both use "us" as their time unit.
            if (xmlSensor.GetEchotoleranz(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.ECHOTOLERANZ);
                Write3Line(
                    print_minmax(MinMax, "us"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Echobreite Minimun
            if (xmlSensor.GetEchobreiteMin(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.ECHOBREITEMIN);
                Write3Line(
                    print_minmax(MinMax, "us"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Blindbereich 1 sonic
            // Two-range section: the first range is the start of the blanked zone and the second
            // its end, each printed on its own line with the ANFANG or ENDE label in front.
            if (xmlSensor.GetBlindbereich1(ref MinMax, ref MinMax2, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.AUSBLENDBEREICH1);
                Write3Line(GalveRix.Lang.ANFANG + ": " + print_minmax(MinMax, "mm"));
                Write3Line(GalveRix.Lang.ENDE + ": " + print_minmax(MinMax2, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Blindbereich 2 sonic
            // Same layout as zone 1. Only the getter and the heading key differ, so a layout
            // change must be made in both sections.
            if (xmlSensor.GetBlindbereich2(ref MinMax, ref MinMax2, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.AUSBLENDBEREICH2);
                Write3Line(GalveRix.Lang.ANFANG + ": " + print_minmax(MinMax, "mm"));
                Write3Line(GalveRix.Lang.ENDE + ": " + print_minmax(MinMax2, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Alarmecho-Amplitude
            if (xmlSensor.GetAlarmEchoamplitude(ref MinMax, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.ALARMECHOAMPLITUDE);
                Write3Line(
                    print_minmax(MinMax, "%"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region tempkomp
            // Pattern for on/off settings: the current state is mapped from boolValue, and both
            // choices are always listed as possible, since a bool has exactly these two.
            if (xmlSensor.GetTempKomp(ref boolValue, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.TEMPERATURKOMPENSATION);
                Write2Line(strset);
                Write3Line(boolValue == true ? GalveRix.Lang.EIN : GalveRix.Lang.AUS);
                Write2Line(strmoegl);
                Write3Line(GalveRix.Lang.EIN);
                Write3Line(GalveRix.Lang.AUS);

                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion


            #region Auswertemethode
            if (xmlSensor.GetAuswertemethode(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.AUSWERTEMETHODE);
                Write2Line(strset);
                Write3Line(Helper.GetAuswertemethodeLang(value));
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetAuswertemethodeLang(item));
                }
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region MwFiltung
            // The mapping is inverted compared with the other switches: true prints
            // MESSFILT_OHNEMWFILTERUNG and false prints MESSFILT_MIT3MESSZYKLEN. Keep the order of
            // the two fixed option lines in step with it.
            if (xmlSensor.GetMesswertfilterung(ref boolValue, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.MESSFILT_FILTERUNG);
                Write2Line(strset);
                Write3Line(boolValue == true ? GalveRix.Lang.MESSFILT_OHNEMWFILTERUNG : GalveRix.Lang.MESSFILT_MIT3MESSZYKLEN);
                Write2Line(strmoegl);
                Write3Line(GalveRix.Lang.MESSFILT_OHNEMWFILTERUNG);
                Write3Line(GalveRix.Lang.MESSFILT_MIT3MESSZYKLEN);
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }

            #endregion

            #region Max Messwertobjekt für Echo Telegramm
            // This getter fills only value and sets no flag, so the section prints no
            // print_progbar line. The list of fields for the measured-value telegram is fixed
            // text, not read from the sensor.
            if (xmlSensor.GetMaxMesswertObjekt(ref value) == true)
            {
                Write1Line(GalveRix.Lang.PRINT_ECHO_TELEGRAMME);

                Write2Line("- " + GalveRix.Lang.PRINT_MESSWERT);

                Write3Line(GalveRix.Lang.MESSWERT);
                Write3Line(GalveRix.Lang.AMPLI1);
                Write3Line(GalveRix.Lang.PRINT_SENSORSTATUS);
                Write3Line(GalveRix.Lang.ZYKLUSZAEHLER);

                Write0Line("");

                // Exact, case-sensitive comparison. When value is "MMO_MESSWERT", only the
                // measured-value telegram is listed. Any other value, including an empty string,
                // adds the block for the five-echo telegram.
                if (value != "MMO_MESSWERT")
                {
                    Write2Line("- " + GalveRix.Lang.PRINT_ECHO5);

                    // The five echoes are written as fixed triples (echo, width, amplitude),
                    // followed by the noise level, temperature, status and cycle counter lines.
                    Write3Line(GalveRix.Lang.ECHO1);
                    Write3Line(GalveRix.Lang.ECHOBREITE);
                    Write3Line(GalveRix.Lang.AMPLI1);

                    Write3Line(GalveRix.Lang.ECHO2);
                    Write3Line(GalveRix.Lang.ECHOBREITE);
                    Write3Line(GalveRix.Lang.AMPLI2);

                    Write3Line(GalveRix.Lang.ECHO3);
                    Write3Line(GalveRix.Lang.ECHOBREITE);
                    Write3Line(GalveRix.Lang.AMPLI3);

                    Write3Line(GalveRix.Lang.ECHO4);
                    Write3Line(GalveRix.Lang.ECHOBREITE);
                    Write3Line(GalveRix.Lang.AMPLI4);

                    Write3Line(GalveRix.Lang.ECHO5);
                    Write3Line(GalveRix.Lang.ECHOBREITE);
                    Write3Line(GalveRix.Lang.AMPLI5);

                    Write3Line(GalveRix.Lang.RAUSCHPEGEL);
                    Write3Line(GalveRix.Lang.TEMPERATUR);
                    Write3Line(GalveRix.Lang.PRINT_SENSORSTATUS);
                    Write3Line(GalveRix.Lang.ZYKLUSZAEHLER);
                    Write0Line("");
                }
            }

            #endregion

            #region Anzahl LEDs
            // Zero LEDs hides the section. GetNumsOfLEDs is called twice, once for the test and
            // once for the printed number. No blank line follows this section.
            if (xmlSensor.GetNumsOfLEDs() != 0)
            {
                Write1Line(GalveRix.Lang.PRINT_ANZAHL_LEDS);
                Write2Line(xmlSensor.GetNumsOfLEDs().ToString());
            }
            #endregion

            #region Schaltausgang 1

            // The whole block for switching output 1 depends on its pin being found. Every
            // sub-setting below uses the "SCHALTAUSGANG1" key and is indented one level deeper
            // than the top-level sections.
            if (xmlSensor.GetPinFromAusgang("SCHALTAUSGANG1", ref pinValue) == true)
            {
                Write1Line(GalveRix.Lang.SCHALTAUSGANG + " 1");
                Write0Line("");
                Write2Line("- " + GalveRix.Lang.PIN + " " + pinValue.ToString());
                Write0Line("");
                // Enumerated switching mode, in the same layout as the top-level pattern but
                // shifted one level: Write3Line for labels and Write4Line for values.
                if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG1", ref list, ref value, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.BETRIEBSART);
                    Write3Line(strset);
                    Write4Line(Helper.GetSchaltBetriebsart(value));
                    if (list.Count > 1)
                    {
                        Write3Line(strmoegl);
                    }
                    foreach (string item in list)
                    {
                        Write4Line(Helper.GetSchaltBetriebsart(item));
                    }
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                // Switch point 1 range in mm. Its hysteresis is looked up only inside this branch,
                // so a missing switch point also hides its hysteresis.
                if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG1", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALT_SP1);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");

                    // GetHysterese takes the output key and the switch point name "SP1" and fills
                    // list, value and MinMax. This overwrites the MinMax already printed above,
                    // which is harmless because the switch point range has been written by then.
                    if (xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP1", ref list, ref value, ref MinMax) == true)
                    {
                        Write2Line("- " + GalveRix.Lang.HYSTERESE + " " + GalveRix.Lang.SCHALT_SP1);
                        Write3Line(strset);
                        Write4Line(Helper.GetHystLangFromConstant(value));
                        if (list.Count > 1)
                        {
                            Write3Line(strmoegl);
                        }
                        foreach (string item in list)
                        {
                            Write4Line(Helper.GetHystLangFromConstant(item));
                        }
                        Write3Line(print_progbar(pflichtparameter));
                        Write0Line("");

                    }

                }

                // Switch point 2 follows the same steps as switch point 1, with "SP2" passed to
                // GetHysterese.
                if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG1", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALT_SP2);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                    if (xmlSensor.GetHysterese("SCHALTAUSGANG1", "SP2", ref list, ref value, ref MinMax) == true)
                    {
                        Write2Line("- " + GalveRix.Lang.HYSTERESE + " " + GalveRix.Lang.SCHALT_SP2);
                        Write3Line(strset);
                        Write4Line(Helper.GetHystLangFromConstant(value));
                        if (list.Count > 1)
                        {
                            Write3Line(strmoegl);
                        }
                        foreach (string item in list)
                        {
                            Write4Line(Helper.GetHystLangFromConstant(item));
                        }
                        Write3Line(print_progbar(pflichtparameter));
                        Write0Line("");

                    }
                }

                // Contact behaviour: true prints SCHLIESSER and false prints OEFFNER. The label
                // and the set value share one line, and no list of possible values follows.
                if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG1", ref boolValue, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALTVERHALTEN);
                    Write3Line(strset + " " + (boolValue == true ? GalveRix.Lang.SCHLIESSER : GalveRix.Lang.OEFFNER));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                // The unit for the switch-on delay is part of the heading through a Lang constant,
                // so print_minmax gets an empty unit.
                if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG1", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.EINSCHALTVERZ + " " + GalveRix.Lang.SCHALT_EINVZ_EINHEIT);
                    Write3Line(
                        print_minmax(MinMax, ""));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                // The switch-off delay works like the switch-on delay, with its unit in the
                // heading from SCHALT_AUSVZ_EINHEIT.
                if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG1", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.AUSSCHALTVERZ + " " + GalveRix.Lang.SCHALT_AUSVZ_EINHEIT);
                    Write3Line(
                        print_minmax(MinMax, ""));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
            }
            #endregion

            #region Schaltausgang 2

            // Copy of the output 1 block in which only the key "SCHALTAUSGANG2" and the heading
            // number differ. A change to either block has to be mirrored in the other.
            if (xmlSensor.GetPinFromAusgang("SCHALTAUSGANG2", ref pinValue) == true)
            {
                Write1Line(GalveRix.Lang.SCHALTAUSGANG + " 2");
                Write0Line("");
                Write2Line("- " + GalveRix.Lang.PIN + " " + pinValue.ToString());
                Write0Line("");
                if (xmlSensor.GetSchaltBetriebsart("SCHALTAUSGANG2", ref list, ref value, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.BETRIEBSART);
                    Write3Line(strset);
                    Write4Line(Helper.GetSchaltBetriebsart(value));
                    if (list.Count > 1)
                    {
                        Write3Line(strmoegl);
                    }
                    foreach (string item in list)
                    {
                        Write4Line(Helper.GetSchaltBetriebsart(item));
                    }
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                if (xmlSensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALT_SP1);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");

                    if (xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP1", ref list, ref value, ref MinMax) == true)
                    {
                        Write2Line("- " + GalveRix.Lang.HYSTERESE + " " + GalveRix.Lang.SCHALT_SP1);
                        Write3Line(strset);
                        Write4Line(Helper.GetHystLangFromConstant(value));
                        if (list.Count > 1)
                        {
                            Write3Line(strmoegl);
                        }
                        foreach (string item in list)
                        {
                            Write4Line(Helper.GetHystLangFromConstant(item));
                        }
                        Write3Line(print_progbar(pflichtparameter));
                        Write0Line("");

                    }

                }

                if (xmlSensor.GetSchaltpunkt2("SCHALTAUSGANG2", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALT_SP2);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                    if (xmlSensor.GetHysterese("SCHALTAUSGANG2", "SP2", ref list, ref value, ref MinMax) == true)
                    {
                        Write2Line("- " + GalveRix.Lang.HYSTERESE + " " + GalveRix.Lang.SCHALT_SP2);
                        Write3Line(strset);
                        Write4Line(Helper.GetHystLangFromConstant(value));
                        if (list.Count > 1)
                        {
                            Write3Line(strmoegl);
                        }
                        foreach (string item in list)
                        {
                            Write4Line(Helper.GetHystLangFromConstant(item));
                        }
                        Write3Line(print_progbar(pflichtparameter));
                        Write0Line("");

                    }
                }

                if (xmlSensor.GetSchaltausgangSchliesser("SCHALTAUSGANG2", ref boolValue, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.SCHALTVERHALTEN);
                    Write3Line(strset + " " + (boolValue == true ? GalveRix.Lang.SCHLIESSER : GalveRix.Lang.OEFFNER));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                if (xmlSensor.GetEinschaltverzoegerung("SCHALTAUSGANG2", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.EINSCHALTVERZ + " " + GalveRix.Lang.SCHALT_EINVZ_EINHEIT);
                    Write3Line(
                        print_minmax(MinMax, ""));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                if (xmlSensor.GetAusschaltverzoegerung("SCHALTAUSGANG2", ref MinMax, ref pflichtparameter))
                {
                    Write2Line("- " + GalveRix.Lang.AUSSCHALTVERZ + " " + GalveRix.Lang.SCHALT_AUSVZ_EINHEIT);
                    Write3Line(
                        print_minmax(MinMax, ""));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
            }
            #endregion

            #region Ausgangsart
            // The output type is printed once for the whole sensor, from the last switching output
            // that reports it.
            string myAus = "";
            if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG1", ref boolValue, ref pflichtparameter))
            {
                myAus = "SCHALTAUSGANG1";
            }
            // The later check wins. If both outputs answer, myAus is "SCHALTAUSGANG2". If only
            // output 1 answers, it stays "SCHALTAUSGANG1". If neither answers, it stays empty and
            // the section is skipped.
            if (xmlSensor.GetSchaltausgangNPN("SCHALTAUSGANG2", ref boolValue, ref pflichtparameter))
            {
                myAus = "SCHALTAUSGANG2";
            }
            if (myAus != "")
            {
                // The chosen output is queried again so that boolValue and pflichtparameter come
                // from that output. After the two probes above they hold whatever the second probe
                // left behind. In the printout, true maps to SCHALT_NPN and false to SCHALT_PNP.
                if (xmlSensor.GetSchaltausgangNPN(myAus, ref boolValue, ref pflichtparameter))
                {
                    Write1Line(GalveRix.Lang.AUSGANGSART);
                    Write2Line(strset);
                    Write3Line(boolValue == true ? GalveRix.Lang.SCHALT_NPN : GalveRix.Lang.SCHALT_PNP);
                    Write2Line(strmoegl);
                    Write3Line(GalveRix.Lang.SCHALT_NPN);
                    Write3Line(GalveRix.Lang.SCHALT_PNP);
                    Write2Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

            }
            #endregion

            #region print Analogausgang 1

            // Analog output 1 is shown only when its pin is found. Its sub-settings use the
            // "ANALOGAUSGANG1" key and are nested like the switching outputs.
            if (xmlSensor.GetPinFromAusgang("ANALOGAUSGANG1", ref pinValue) == true)
            {
                Write1Line(GalveRix.Lang.ANALOGAUSGANG + " 1");
                Write0Line("");
                Write2Line("- " + GalveRix.Lang.PIN + " " + pinValue.ToString());
                Write0Line("");
                if (xmlSensor.GetAnalogBetriebsart("ANALOGAUSGANG1", ref list, ref value, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.BETRIEBSART);
                    Write3Line(strset);
                    Write4Line(Helper.GetAnalogBetriebsartFromConst(value));
                    if (list.Count > 1)
                    {
                        Write3Line(strmoegl);
                    }
                    foreach (string item in list)
                    {
                        Write4Line(Helper.GetAnalogBetriebsartFromConst(item));
                    }
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                // Start and end of the analog range are two separate getters, each formatted in mm
                // and each with its own print_progbar line.
                if (xmlSensor.GetAnalogAnfang("ANALOGAUSGANG1", ref MinMax, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOGBEREICH + " " + GalveRix.Lang.ANFANG);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogEnde("ANALOGAUSGANG1", ref MinMax, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOGBEREICH + " " + GalveRix.Lang.ENDE);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                // Characteristic curve: true prints ANALOG_KL_STEIGEND and false prints
                // ANALOG_KL_FALLEND, and both are then listed as possible.
                if (xmlSensor.GetAnalogKennlinie("ANALOGAUSGANG1", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_KENNLINIE);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_KL_STEIGEND : GalveRix.Lang.ANALOG_KL_FALLEND);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_KL_STEIGEND);
                    Write4Line(GalveRix.Lang.ANALOG_KL_FALLEND);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                // Near, far and no-echo behaviour share one mapping: true prints ANALOG_MAX and
                // false prints ANALOG_MIN.
                if (xmlSensor.GetAnalogNahVerhalten("ANALOGAUSGANG1", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_NAH);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogFernVerhalten("ANALOGAUSGANG1", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_FERN);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                if (xmlSensor.GetAnalogKeinEchoVerhalten("ANALOGAUSGANG1", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_KEIN_ECHO);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                // Frequency resolution: true prints ANALOG_HOHE_AUFLOESUNG and false prints
                // ANALOG_NIEDRIGE_AUFLOESUNG.
                if (xmlSensor.GetAnalogFrequenzaufloesung("ANALOGAUSGANG1", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_FREQU_AUFLOES);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_HOHE_AUFLOESUNG : GalveRix.Lang.ANALOG_NIEDRIGE_AUFLOESUNG);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_HOHE_AUFLOESUNG);
                    Write4Line(GalveRix.Lang.ANALOG_NIEDRIGE_AUFLOESUNG);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

            }
            #endregion

            #region print Analogausgang 2


            // Copy of the analog output 1 block with the key "ANALOGAUSGANG2". Keep both blocks
            // identical apart from the key and the heading number.
            if (xmlSensor.GetPinFromAusgang("ANALOGAUSGANG2", ref pinValue) == true)
            {
                Write1Line(GalveRix.Lang.ANALOGAUSGANG + " 2");
                Write0Line("");
                Write2Line("- " + GalveRix.Lang.PIN + " " + pinValue.ToString());
                Write0Line("");
                if (xmlSensor.GetAnalogBetriebsart("ANALOGAUSGANG2", ref list, ref value, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.BETRIEBSART);
                    Write3Line(strset);
                    Write4Line(Helper.GetAnalogBetriebsartFromConst(value));
                    if (list.Count > 1)
                    {
                        Write3Line(strmoegl);
                    }
                    foreach (string item in list)
                    {
                        Write4Line(Helper.GetAnalogBetriebsartFromConst(item));
                    }
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogAnfang("ANALOGAUSGANG2", ref MinMax, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOGBEREICH + " " + GalveRix.Lang.ANFANG);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogEnde("ANALOGAUSGANG2", ref MinMax, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOGBEREICH + " " + GalveRix.Lang.ENDE);
                    Write3Line(
                        print_minmax(MinMax, "mm"));
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogKennlinie("ANALOGAUSGANG2", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_KENNLINIE);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_KL_STEIGEND : GalveRix.Lang.ANALOG_KL_FALLEND);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_KL_STEIGEND);
                    Write4Line(GalveRix.Lang.ANALOG_KL_FALLEND);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogNahVerhalten("ANALOGAUSGANG2", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_NAH);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogFernVerhalten("ANALOGAUSGANG2", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_FERN);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }

                if (xmlSensor.GetAnalogKeinEchoVerhalten("ANALOGAUSGANG2", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_KEIN_ECHO);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_MAX : GalveRix.Lang.ANALOG_MIN);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_MAX);
                    Write4Line(GalveRix.Lang.ANALOG_MIN);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }
                if (xmlSensor.GetAnalogFrequenzaufloesung("ANALOGAUSGANG2", ref boolValue, ref pflichtparameter) == true)
                {
                    Write2Line("- " + GalveRix.Lang.ANALOG_FREQU_AUFLOES);
                    Write3Line(strset);
                    Write4Line(boolValue == true ? GalveRix.Lang.ANALOG_HOHE_AUFLOESUNG : GalveRix.Lang.ANALOG_NIEDRIGE_AUFLOESUNG);
                    Write3Line(strmoegl);
                    Write4Line(GalveRix.Lang.ANALOG_HOHE_AUFLOESUNG);
                    Write4Line(GalveRix.Lang.ANALOG_NIEDRIGE_AUFLOESUNG);
                    Write3Line(print_progbar(pflichtparameter));
                    Write0Line("");
                }


            }
            #endregion

            #region Potentiometer 1

            // Potentiometer functions use the enumerated pattern with Helper.GetPotiLang. Both
            // potentiometers share the list, value and flag scratch variables.
            if (xmlSensor.GetPoti1(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.POTI_1);
                Write2Line(strset);
                Write3Line(Helper.GetPotiLang(value));
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetPotiLang(item));
                }
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Potentiometer 2
            if (xmlSensor.GetPoti2(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.POTI_2);
                Write2Line(strset);
                Write3Line(Helper.GetPotiLang(value));
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetPotiLang(item));
                }
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Potentiometer Einstellbereich
            // The potentiometer adjustment range uses the two-range layout: start from MinMax and
            // end from MinMax2, both in mm.
            if (xmlSensor.GetPotiEinstellbereich(ref MinMax, ref MinMax2, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.POT_EINSTELLBEREICH);
                Write3Line(GalveRix.Lang.ANFANG + ": " + print_minmax(MinMax, "mm"));
                Write3Line(GalveRix.Lang.ENDE + ": " + print_minmax(MinMax2, "mm"));
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Funkstandortmanager Betriebsart

            // The heading joins two Lang keys. The options are translated with
            // Helper.GetFSMBetriebsartLang.
            if (xmlSensor.GetFSMBetriebsarten(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.FSM_SYNC_MULTIPLEX + " " + GalveRix.Lang.BETRIEBSART);
                Write2Line(strset);
                Write3Line(Helper.GetFSMBetriebsartLang(value));
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetFSMBetriebsartLang(item));
                }
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Funkstandortmanager Einstellungen
            // Sync Multiplex Einstellungen
            if (xmlSensor.GetFreigabeSyncAdressen(ref MinMax, ref MinMax2, ref pflichtparameter))
            {
                // Address range and sensor count are both unitless. The first comes from MinMax
                // and the second from MinMax2, as filled by GetFreigabeSyncAdressen.
                Write1Line(GalveRix.Lang.FSM_SYNC_MULTIPLEX);
                Write2Line("- " + GalveRix.Lang.FSM_ADRESSE);
                Write3Line(
                    print_minmax(MinMax, ""));
                Write2Line("- " + GalveRix.Lang.FSM_SENSORANZAHL);
                Write3Line(
                    print_minmax(MinMax2, ""));
                Write2Line(print_progbar(pflichtparameter));
            }
            #endregion

            #region Teach In

            // Teach-in modes use the enumerated pattern, translated with
            // Helper.GetTeachInBetriebsartLang.
            if (xmlSensor.GetTeachInBetriebsarten(ref list, ref value, ref pflichtparameter) == true)
            {
                Write1Line(GalveRix.Lang.TEACH_IN);
                Write2Line(strset);
                Write3Line(Helper.GetTeachInBetriebsartLang(value));
                if (list.Count > 1)
                {
                    Write2Line(strmoegl);
                }
                foreach (string item in list)
                {
                    Write3Line(Helper.GetTeachInBetriebsartLang(item));
                }
                Write2Line(print_progbar(pflichtparameter));
                Write0Line("");
            }
            #endregion

            #region Beschreibung

            // The section is skipped only for an exactly empty Beschreibung. The printed text
            // comes from getSensorTranslatedDescriptiontext, not from Beschreibung itself.
            if (xmlSensor.Beschreibung != "")
            {
                Write1Line(GalveRix.Lang.BESCHREIBUNG);
                var Value = getSensorTranslatedDescriptiontext();
                // First pass turns every bare "\n" into "\r\n". For "a\nb", the '\n' at index 1
                // has 'a' before it, so "\r" is inserted, giving "a\r\nb". A "\n" at index 0 is
                // left unchanged because the i - 1 >= 0 test fails there.
                for (int i = 0; i < Value.Length; i++)
                {
                    if (Value[i] == '\n' && i - 1 >= 0)
                    {
                        if (Value[i - 1] != '\r')
                        {
                            Value = Value.Insert(i, "\r");
                            // After the insert, the '\n' has moved to index i + 1. Advancing i to
                            // it lets the loop's own increment step past it, so the same newline
                            // is not checked again.
                            i = i + 1;
                        }
                    }
                }
                // Second pass indents each continuation line with two tabs, matching the "\t\t"
                // added before the first line below. A newline that is the last character gets no
                // tabs, so no indented empty line is left at the end.
                for (int i = 0; i < Value.Length; i++)
                {
                    if (Value[i] == '\n' && i + 1 < Value.Length)
                    {
                        Value = Value.Insert(i + 1, "\t\t");
                        // Skips the two inserted tab characters. For "a\r\nb", the '\n' at index 2
                        // gets "\t\t" at index 3, i becomes 4, and the loop resumes at 'b'.
                        i = i + 2;
                    }
                }

                // Appended straight to text instead of through a Write helper. The leading tabs
                // put the first line at the same indent as the continuation lines.
                text += "\t\t" + Value + "\r\n";
            }


            #endregion

        }
        #endregion

        #region Programmierung

        /// <summary>
        /// Sends at most one queued command per call, so repeated calls are needed to empty
        /// sendQueue. When nothing is left and a wait dialog is open, the call closes it instead.
        /// </summary>
        public void QueueSend()
        {
            // Checked first so that an empty queue falls through to the wait-dialog branch.
            if (this.sendQueue.SendStuffAvailable())
            {
                // Defaults that GetStuff overwrites through ref. The data array starts empty
                // rather than null.
                byte command = 0;
                byte verifyLengthOrReadLen = 0;

                byte[] data = new byte[0];
                bool read = false;

                // wenn gerade Werte von der Collectorfunktion geholt werden
                //  dann wird zunächst diese beendet
                if (this.pxprog_lib.Communicating
                 && this.collector == Collector.CollRunning)
                {
                    // A running collector is switched to the waiting state and stopped first. The
                    // method returns before GetStuff is called, so no entry is taken on this call
                    // and the send is left for a later call.
                    this.collector = Collector.CollSwitchToWait;
                    this.pxprog_lib.PXPROG_CollObj_Stop();
                    return;
                }

                // GetStuff reports whether an entry was actually delivered. On false, nothing is
                // sent and the progress bar is left unchanged.
                if (this.sendQueue.GetStuff(ref command, ref verifyLengthOrReadLen, ref data, ref read))
                {
                    // Marquee style shows activity without a measurable position while the
                    // exchange is in progress.
                    this.tsb_ProgressInfrarotSession.Style = ProgressBarStyle.Marquee;
                    this.tsb_ProgressInfrarotSession.Value = 50;
                    PXDebug.WriteLine("\nQueueSend(): command: " + command + " read: " + read);
                    // For reads, the byte that QueueRead stored as verifyLength is passed here as
                    // the length to read.
                    if (read)
                    {
                        // Reads have nothing to compare against, so the verify step is turned off
                        // for this exchange.
                        this.doVerify = false;
                        this.pxprog_lib.PXPROG_GwObj_TXRX_Read(command, verifyLengthOrReadLen);
                    }
                    else
                    {
                        // For writes, doVerify is set and the sent bytes are kept in verifyData,
                        // so they are available for comparison after the exchange. The length byte
                        // from the queue is not passed to PXPROG_GwObj_TXRX_Write.
                        this.doVerify = true;
                        this.verifyData = data;
                        this.pxprog_lib.PXPROG_GwObj_TXRX_Write(command, data);
                    }
                }
            }
            else if (Wait.waitdialog != null)
            {
                // Queue empty and a wait dialog open: the view goes back to the first tab before
                // the dialog is closed.
                this.sensorViewPanel.tabCtrl.SelectedIndex = 0;
                // The arguments ask for a backward search among tab stops only, without nested
                // children and without wrapping, starting from the tab page itself.
                this.sensorViewPanel.tabCtrl.SelectedTab.SelectNextControl(this.sensorViewPanel.tabCtrl.SelectedTab, false, true, false, false);
                // The dialog is closed last, after the tab and focus changes above.
                Wait.EndDialog();
            }

        }

        /// <summary>
        /// Drops every pending entry. A command already handed to pxprog_lib by an earlier
        /// QueueSend is not affected.
        /// </summary>
        public void QueueClear()
        {
            this.sendQueue.Clear();
        }

        /// <summary>
        /// Queues a read. verifyLength is stored in the entry and comes back out in QueueSend as
        /// the read length.
        /// </summary>
        public void QueueRead(byte command, byte verifyLength)
        {
            this.sendQueue.AddReadStuff(command, verifyLength);
        }

        /// <summary>
        /// Queues a write of data. It is private, unlike QueueRead and QueueClear, so only code in
        /// this form adds write commands through it.
        /// </summary>
        private void QueueWrite(byte command, byte verifyLength, byte[] data)
        {
            this.sendQueue.AddWriteStuff(command, verifyLength, data);
        }
        #endregion

    }
    #endregion
}
