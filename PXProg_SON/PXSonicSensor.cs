/*
 * Presents a sonic sensor's parameters as typed getters and setters over the PXVariant attribute
 * tree inherited from PXSensor, whose root is Root. Each method finds its node by string keys,
 * through GetAttribute by name or index and GetFromPin for output pins, and then reads or writes a
 * MinMaxDef range, an ActDef active choice, a plain value or the node's user-programmable flag.
 * Methods that take an output name ("SCHALTAUSGANG1", "ANALOGAUSGANG2", ...) first turn it into a
 * pin with GetPinFromAusgang, which scans GetPins for the pin carrying that output. Most setters
 * first read the existing value so that a node without one is left alone, then write, then raise
 * the matching event if it has subscribers. Failure is reported as false (or a fallback value),
 * and many methods catch every exception to produce that result.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace GalveRix
{
    /// <summary>
    /// All parameter state lives in the inherited attribute tree. Apart from the event
    /// subscriptions and the constants, the class holds nothing of its own, so the constructors
    /// below only need to set up Root.
    /// </summary>
    public class PXSonicSensor : PXSensor
    {        
        /// <summary>
        /// Leaves Root to whatever the base default constructor provides. Until Root holds the
        /// expected nodes, the getters return their fallbacks ("" , a new SensorID, 0 or false).
        /// </summary>
        public PXSonicSensor()
        {
        }

        /// <summary>
        /// Converts a plain PXSensor into this richer view. Only the source's attribute collection
        /// (through deepcopy) and its name are taken over, into a brand-new root node, so other
        /// members of the source's Root are not carried across.
        /// </summary>
        public PXSonicSensor(PXSensor sensor)
        {
            // The new node has to exist first, because its attributes field is passed by ref as
            // the target of deepcopy.
            this.Root = new PXVariant();
            deepcopy(ref this.Root.attributes, sensor.Root.attributes);
            this.Root.name = sensor.Root.name;
        }


        /// <summary>
        /// Delegates entirely to the base copy constructor. Event subscriptions on the source are
        /// not transferred, because the event fields of the new instance start out null and this
        /// body sets nothing.
        /// </summary>
        public PXSonicSensor(PXSonicSensor sensor)
            : base(sensor)
        {
        }

        /// <summary>
        /// Wraps this object through PXSensor's constructor that takes a PXSensor. The result is
        /// typed as the base class, so none of the change events declared here exist on it.
        /// </summary>
        public PXSensor GetPXSensor()
        {
            PXSensor sensor = new PXSensor(this);
            return sensor;
        }

        // OBJ_SENSOR_ID
        [XmlIgnore]
        public SensorID SensorID
        {
            // A missing SENSORID attribute yields a freshly constructed SensorID rather than null,
            // so callers cannot tell "absent" apart from a default-valued ID.
            get
            {
                PXVariant attribute = GetAttribute("SENSORID");
                if (attribute == null)
                {
                    SensorID sid = new SensorID();
                    return sid;
                }
                return attribute.GetData<SensorID>();
            }

            // Writing never creates the attribute: if SENSORID is absent, the assignment is
            // silently dropped.
            set
            {
                PXVariant attribute = GetAttribute("SENSORID");
                if (attribute == null)
                {
                    return;
                }
                attribute.SetData<SensorID>(value);
            }
        }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from emitting this computed property. The value itself is
        /// stored in the MLFB attribute of the tree.
        /// </summary>
        [XmlIgnore]
        public string MLFB
        {
            // Falls back to the empty string when the MLFB attribute does not exist.
            get
            {
                PXVariant attribute = GetAttribute("MLFB");
                if (attribute == null)
                {
                    return "";
                }
                return attribute.GetData<string>();
            }

            // Like the other setters in this file, this is a no-op when the attribute is missing,
            // so the caller gets no sign that the value was not stored.
            set
            {
                PXVariant attribute = GetAttribute("MLFB");
                if (attribute == null)
                {
                    return;
                }
                attribute.SetData<string>(value);
            }
        }


        #region Datenpunkte

        /// <summary>
        /// Same read/write pattern as MLFB, under the key BESCHREIBUNG: "" when absent, and an
        /// ignored assignment when absent.
        /// </summary>
        [XmlIgnore ]
        public string Beschreibung
        {
            get
            {
                PXVariant attribute = GetAttribute("BESCHREIBUNG");
                if (attribute == null)
                {
                    return "";
                }
                return attribute.GetData<string>();
            }
            set
            {
                PXVariant attribute = GetAttribute("BESCHREIBUNG");
                if (attribute == null)
                {
                    return;
                }
                attribute.SetData<string>(value);
            }
        }

        #endregion

        // GET_MAX_MESSWERTOBJECTID
        public bool GetMaxMesswertObjekt(ref string MesswertObjectID)
        {
            PXVariant attr;
            // MesswertObjectID is overwritten with the stored string before the emptiness check,
            // so a stored "" reaches the caller together with false. When the attribute is
            // missing, the ref argument keeps the value it was passed in with.
            attr = GetAttribute("MAXMESSWERTOBJECTID");
             if (attr == null)
            {
                return false;
            }
             MesswertObjectID = attr.GetData<string>();
             if (MesswertObjectID == "")
             {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks AUSGANG, then the pin's node, then the type node named by typ (for example
        /// TYP_SCHALT or TYP_ANALOG), then its KONFIGURATION child. A null at any step propagates
        /// as null, and any exception is swallowed into null as well. Example: pin 2 with typ
        /// "TYP_ANALOG" gives AUSGANG[pin 2]/TYP_ANALOG/KONFIGURATION, below which callers fetch
        /// BETRIEBSART, KONF_KENNLINIE and similar children.
        /// </summary>
        private PXVariant GetAusgangsKonfiguration(UInt16 pin, string typ)
        {
            try
            {
                PXVariant AusgangsKonfiguration = GetAttribute("AUSGANG");
                AusgangsKonfiguration = AusgangsKonfiguration == null ? null : AusgangsKonfiguration.GetFromPin(pin);
                AusgangsKonfiguration = AusgangsKonfiguration == null ? null : AusgangsKonfiguration.GetAttribute(typ);
                return AusgangsKonfiguration == null ? null : AusgangsKonfiguration.GetAttribute("KONFIGURATION");
            }
            catch (Exception ex)
            {
            }
            return null;
        }
        /// <summary>
        /// Shared helper for the root-level range parameters (BLINDZONE, ERFASSUNG, MINDAMPLI and
        /// others). It succeeds only when the node exists and holds a MinMaxDef, and it fills
        /// Userprogbar only on success.
        /// </summary>
        private bool GetAttribute(string attribute, ref MinMaxDef value, ref bool Userprogbar)
        {
            PXVariant attr;
            attr = GetAttribute(attribute);
            if (attr == null)
            {
                return false;
            }
            // value is overwritten before the null test, so on this failure path the caller's
            // variable ends up null.
            value = attr.GetMinMaxDef();
            if (value == (MinMaxDef)null)
            {
                return false;
            }

            Userprogbar = attr.GetUserprogbar();
            return true;
        }

        #region NahFernKEV
         // KONF: NAH-FERN-KEV
        public bool GetAusgangattribute(UInt16 pin, ref string[] typen)
        {
            try
            {
                PXVariant ausg;
                // There are no null guards on this chain: a missing AUSGANG node or pin makes it
                // throw, and the catch turns that into false with typen left as it was. Every root
                // child's name is copied unfiltered, in the order GetAllRootAttributes returns
                // them. A pin with children A and B yields {A, B}.
                ausg = GetAttribute("AUSGANG").GetFromPin(pin);
                List<PXVariant> attribs = ausg.GetAllRootAttributes();
                // The array is sized to the exact child count. A pin with no children produces an
                // empty array and still returns true.
                typen = new string[attribs.Count];
                for (int i = 0; i < attribs.Count;i++ )
                    typen[i] = attribs[i].name;

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Diese Funktion wird benutzt, um herauszufinden, zu welchem Schaltausgang ein Pin gehoert.
        public bool GetSchaltausgang(UInt16 frompin, ref string ausgang)
        {
            try
            {
                // SCHALTAUSGANG1 is tested before SCHALTAUSGANG2, so a pin carrying both reports
                // SCHALTAUSGANG1. A missing AUSGANG node or pin throws, the error is logged, and
                // the method returns false with ausgang unchanged.
                if (GetAttribute("AUSGANG").GetFromPin(frompin).GetAttribute("SCHALTAUSGANG1") != null)
                {
                    ausgang = "SCHALTAUSGANG1";
                    return true;
                }
                if (GetAttribute("AUSGANG").GetFromPin(frompin).GetAttribute("SCHALTAUSGANG2") != null)
                {
                    ausgang = "SCHALTAUSGANG2";
                    return true;
                }
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc GetSchaltausgang");
            }
            return false;
        }

        // arten: List der moeglichen Betriebsarten
        // aktiveart: Aktuelle programmierte Betriebsart
        // Userprogbar: Parameter kann bearbeitet werden
        public bool GetSchaltBetriebsart(string ausgang, ref List<string> arten, ref string aktiveart, ref bool UserProgbar)
        {
            // The list is cleared before any lookup, so a failed call hands back an empty list
            // rather than stale entries. There is no try block here, so arten must not be null.
            arten.Clear();
            UInt16 pin = 0;

            if (GetPinFromAusgang(ausgang, ref pin) == false)
            {
                return false;
            }

            // The mode node sits at AUSGANG[pin]/TYP_SCHALT/KONFIGURATION/BETRIEBSART. The switch
            // points further down do not go through KONFIGURATION.
            PXVariant BA = GetAusgangsKonfiguration(pin, "TYP_SCHALT");
            BA = BA == null ? null : BA.GetAttribute("BETRIEBSART");

            if (BA == null)
                return false;
            //Bereiche fuellen:
            PXVariant ba;
            int i = 0;
            // The children are enumerated by index: i is post-incremented, so the indices queried
            // are 0, 1, 2, … until GetAttribute returns null. Only the four known mode names are
            // kept. Children KONF_BA_1SP, X and KONF_BA_ALARM give arten = [KONF_BA_1SP,
            // KONF_BA_ALARM].
            while ((ba = BA.GetAttribute(i++)) != null)
            {
                if (ba.name == "KONF_BA_INAKTIV"
                    || ba.name == "KONF_BA_1SP"
                    || ba.name == "KONF_BA_2SP"
                    || ba.name == "KONF_BA_ALARM")
                {
                    arten.Add(ba.name);
                }
            }
            // aktive BA finden
            ActDef<string> actdef = new ActDef<string>();
            // The active mode is read after the list is filled. If this read fails, the caller
            // gets a populated arten but false, with aktiveart and UserProgbar untouched.
            if (BA.GetAktiv(ref actdef) == false)
                return false;

            aktiveart = actdef.Actual;
            UserProgbar = BA.GetUserprogbar();

            return true;
        }

        /// <summary>
        /// No check against the list from GetSchaltBetriebsart is made here: whatever string
        /// arrives is stored as the active mode.
        /// </summary>
        public bool SetSchaltBetriebsart(string ausgang, string schaltbetriebsart)
        {

            UInt16 pin = 0;

            if (GetPinFromAusgang(ausgang, ref pin) == false)
            {
                return false;
            }

            PXVariant BA = GetAusgangsKonfiguration(pin,"TYP_SCHALT");
            BA = BA == null ? null : BA.GetAttribute("BETRIEBSART");

            if (BA == null)
                return false;

            // The current ActDef is read first so that the object written back carries the node's
            // existing contents with only Actual replaced. If the read fails, nothing is written
            // and no event fires.
            ActDef<string> actdef = new ActDef<string>();
            if (BA.GetAktiv(ref actdef) == false)
                return false;

            actdef.Actual = schaltbetriebsart;
            BA.SetAktiv(actdef);
            // The event is raised only after the write, and it identifies the output by name (not
            // by pin).
            if (SchaltbetriebsartChanged != null) SchaltbetriebsartChanged(this, ausgang, schaltbetriebsart);
            return true;
        }


        // Diese Funktion wird benutzt um den Pin vom Schaltausgang1 herauszufinden.
        // pin: Pin des Schaltausgang1
        public bool GetSchaltausgang1Pin(ref UInt16 pin)
        {
            // Scans the pins in the order GetPins returns them and stops at the first pin whose
            // node has a SCHALTAUSGANG1 child. For example, with pins {1, 2, 4} where only pin 4
            // has that child, pin becomes 4. The try sits inside the loop, so a pin that throws is
            // logged and skipped. If no pin matches, pin keeps its incoming value.
            UInt16[] pins = GetPins();
            foreach (UInt16 i in pins)
            {
                try
                {
                    if (GetAttribute("AUSGANG").GetFromPin(i).GetAttribute("SCHALTAUSGANG1") != null)
                    {
                        pin = i;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    PXDebug.WriteLine("Exc Getschaltausgang1Pin");
                }
            }
            return false;
        }
        // Diese Funktion wird benutzt um den Pin vom Schaltausgang2 herauszufinden.
        // pin: Pin des Schaltausgang2
        public bool GetSchaltausgang2Pin(ref UInt16 pin)
        {
            // Mirror of GetSchaltausgang1Pin for SCHALTAUSGANG2. Together with the analog
            // variants, these are what GetPinFromAusgang dispatches to for the output-name-based
            // methods here.
            UInt16[] pins = GetPins();
            foreach (UInt16 i in pins)
            {
                try
                {
                    if (GetAttribute("AUSGANG").GetFromPin(i).GetAttribute("SCHALTAUSGANG2") != null)
                    {
                        pin = i;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    PXDebug.WriteLine("Exc Getschaltausgang2Pin");
                }
            }
            return false;
        }

        // Setzt Schaltpunkt 1
        // spunkt: neue Schaltpunkt 1
        public bool SetSchaltpunkt1(string ausgang, MinMaxDef spunkt)
        {
            // Switch point 1 lives directly at AUSGANG[pin]/TYP_SCHALT/SP1, without the
            // KONFIGURATION level used by the mode and output-behaviour settings.
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant SP1 = GetAttribute("AUSGANG");
                SP1 = SP1 == null ? null : SP1.GetFromPin(pin);
                SP1 = SP1 == null ? null : SP1.GetAttribute("TYP_SCHALT");
                SP1 = SP1 == null ? null : SP1.GetAttribute("SP1");
                if (SP1 == null)
                    return false;

                MinMaxDef mmd;
                // The existing MinMaxDef is required only as proof that the node holds a range.
                // The new spunkt is then written without being compared against any min or max in
                // this method.
                mmd = SP1.GetMinMaxDef();
                if (mmd == (MinMaxDef)null)
                    return false;

                SP1.SetMinMaxDef(spunkt);
                // Unlike the mode events, this one reports the numeric pin (the UInt16 widened to
                // int) rather than the output name.
                if (Schaltpunkt1Changed != null) Schaltpunkt1Changed(this, (int)pin, spunkt);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        // Auslesen von Schaltpunkt 1
        // spunkt // Wert des Schaltpunktes
        // Userprogbar // Kann dieser Parameter vom Benutzer bearbeitet werden.
        public bool GetSchaltpunkt1(string ausgang, ref MinMaxDef spunkt, ref bool UserProgbar)
        {
            // Reads the same SP1 node that SetSchaltpunkt1 writes. The HYSTERESE child of this
            // node is handled separately by the hysteresis methods.
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant SP1 = GetAttribute("AUSGANG");
                SP1 = SP1 == null ? null : SP1.GetFromPin(pin);
                SP1 = SP1 == null ? null : SP1.GetAttribute("TYP_SCHALT");
                SP1 = SP1 == null ? null : SP1.GetAttribute("SP1");
                // spunkt and UserProgbar are assigned even when the path is missing, becoming null
                // and false before the method returns false. Callers should not rely on the values
                // they passed in surviving a failed call.
                spunkt = (SP1 == null ? null : SP1.GetMinMaxDef());
                UserProgbar = SP1 != null && SP1.GetUserprogbar();

                if (spunkt == (MinMaxDef)null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc GetSchaltpunkt1" + ex.ToString());
            }
            return false;
        }
        // Setzt Schaltpunkt 2
        public bool SetSchaltpunkt2(string ausgang, MinMaxDef spunkt)
        {
            // Same shape as SetSchaltpunkt1, using the SP2 child and raising Schaltpunkt2Changed
            // with the pin.
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant SP2 = GetAttribute("AUSGANG");
                SP2 = SP2 == null ? null : SP2.GetFromPin(pin);
                SP2 = SP2 == null ? null : SP2.GetAttribute("TYP_SCHALT");
                SP2 = SP2 == null ? null : SP2.GetAttribute("SP2");
                if (SP2 == null)
                    return false;

                MinMaxDef mmd;
                mmd = SP2.GetMinMaxDef();
                if (mmd == (MinMaxDef)null)
                    return false;

                SP2.SetMinMaxDef(spunkt);
                if (Schaltpunkt2Changed != null) Schaltpunkt2Changed(this, (int)pin, spunkt);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        // Auslesen von Schaltpunkt 2
        // spunkt // Wert des Schaltpunktes
        // Userprogbar // Kann der Parameter vom Benutzer bearbeitet werden
        public bool GetSchaltpunkt2(string ausgang, ref MinMaxDef spunkt, ref bool UserProgbar)
        {
            // Counterpart of GetSchaltpunkt1 for SP2, with the same overwrite-on-failure behaviour
            // for spunkt and UserProgbar.
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant SP2 = GetAttribute("AUSGANG");
                SP2 = SP2 == null ? null : SP2.GetFromPin(pin);
                SP2 = SP2 == null ? null : SP2.GetAttribute("TYP_SCHALT");
                SP2 = SP2 == null ? null : SP2.GetAttribute("SP2");
                spunkt = (SP2 == null ? null : SP2.GetMinMaxDef());
                UserProgbar = SP2 != null && SP2.GetUserprogbar();

                if (spunkt == (MinMaxDef)null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc GetSchaltpunkt2");
            }
            return false;
        }

        // Parameter: Schaltausgangsverhalten: Schliesser oder Oeffner
        public bool SetSchaltausgangSchliesser(string ausgang, bool schliesser)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                // There are no null guards here: if the configuration node or its
                // KONF_SVERHALTEN_SCHLIESSER child is missing, the next call throws a
                // NullReferenceException, which the catch turns into false.
                PXVariant Schaltausgang = GetAusgangsKonfiguration(pin, "TYP_SCHALT").GetAttribute("KONF_SVERHALTEN_SCHLIESSER");
                ActDef<bool> actdef = new ActDef<bool>();
                // A write happens only when the current ActDef could be read. A failed read falls
                // through to false without writing or raising the event.
                if (Schaltausgang.GetAktiv(ref actdef) == true)
                {
                    actdef.Actual = schliesser;
                    Schaltausgang.SetAktiv(actdef);
                    if (SchaltausgangSchliesserChanged != null) SchaltausgangSchliesserChanged(this, ausgang, schliesser);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Parameter: Schaltausgangsverhalten: Schliesser oder Oeffner
        public bool GetSchaltausgangSchliesser(string ausgang, ref bool value, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant Schaltausgang = GetAusgangsKonfiguration(pin, "TYP_SCHALT");
                Schaltausgang = (Schaltausgang == null ? null : Schaltausgang.GetAttribute("KONF_SVERHALTEN_SCHLIESSER"));
                if (Schaltausgang == null)
                    return false;

                // UserProgbar is assigned before the active value is read, so a failing GetAktiv
                // still updates UserProgbar while value keeps its old content.
                UserProgbar = Schaltausgang.GetUserprogbar();

                ActDef<bool> actdef = new ActDef<bool>();
                if (Schaltausgang.GetAktiv(ref actdef) == true)
                {
                    value = actdef.Actual;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Parameter: Schaltausgangsverhalten: NPN oder PNP
        public bool SetSchaltausgangNPN(string ausgang, bool npn)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant Schaltausgang = GetAusgangsKonfiguration(pin, "TYP_SCHALT");
                // The NPN/PNP choice is a boolean ActDef under KONF_SCHALTAUSGANGSART_NPN in the
                // output's TYP_SCHALT configuration. true means NPN.
                PXVariant Schaltausgangsart=Schaltausgang == null ? null : Schaltausgang.GetAttribute("KONF_SCHALTAUSGANGSART_NPN");

                if (Schaltausgangsart == null)
                {
                    return false;
                }

                ActDef<bool> actdef = new ActDef<bool>();
                if (Schaltausgangsart.GetAktiv(ref actdef) == false)
                {
                    return false;
                }

                actdef.Actual = npn;
                Schaltausgangsart.SetAktiv(actdef);
                // This event carries only the new flag, not the output name, so a subscriber
                // cannot tell from the arguments which output changed.
                if (SchaltausgangNPNChanged != null) SchaltausgangNPNChanged(this, npn);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Ausgang: Schaltausgang
        // npn: NPN
        // UserProgbar: Parameter editierbar
        public bool GetSchaltausgangNPN(string ausgang, ref bool npn, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant Schaltausgang = GetAusgangsKonfiguration(pin, "TYP_SCHALT");
                Schaltausgang = (Schaltausgang == null ? null : Schaltausgang.GetAttribute("KONF_SCHALTAUSGANGSART_NPN"));
                if (Schaltausgang == null)
                    return false;
                // As in GetSchaltausgangSchliesser, UserProgbar is filled before the GetAktiv
                // result is known.
                UserProgbar = Schaltausgang.GetUserprogbar();


                ActDef<bool> actdef = new ActDef<bool>();
                if (Schaltausgang.GetAktiv(ref actdef) == true)
                {
                    npn = actdef.Actual;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // value : Alarmamplitude. Inhalt: %-Wert: > 1 Echoamplitude minimal erforderlich
        public bool GetAlarmEchoamplitude(ref MinMaxDef value, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                // The alarm amplitude is tied to a fixed output: it always resolves the pin of
                // SCHALTAUSGANG2, so a sensor without that output returns false here.
                if (GetPinFromAusgang("SCHALTAUSGANG2", ref pin) == false)
                {
                    return false;
                }
                PXVariant pvalue = GetAttribute("AUSGANG");
                pvalue = (pvalue == null ? null : pvalue.GetFromPin(pin));
                pvalue = (pvalue == null ? null : pvalue.GetAttribute("TYP_SCHALT"));
                pvalue = (pvalue == null ? null : pvalue.GetAttribute("ALARMAMPLITUDE"));
                if (pvalue == null)
                {

                    return false;
                }

                // value is overwritten before the null check, so a node without a range leaves the
                // caller holding null.
                value = pvalue.GetMinMaxDef();
                if (value == (MinMaxDef)null)
                {
                    return false;
                }

                UserProgbar = pvalue.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        // value : Alarmamplitude. Inhalt: %-Wert: > 1 Echoamplitude minimal erforderlich
        public bool SetAlarmEchoamplitude(MinMaxDef value)
        {
            try
            {
                UInt16 pin = 0;
                // Uses the same fixed SCHALTAUSGANG2 resolution as the getter. The event below
                // reports that literal name as the output.
                if (GetPinFromAusgang("SCHALTAUSGANG2", ref pin) == false)
                {
                    return false;
                }

                PXVariant pvalue = GetAttribute("AUSGANG");
                pvalue = (pvalue == null ? null : pvalue.GetFromPin(pin));
                pvalue = (pvalue == null ? null : pvalue.GetAttribute("TYP_SCHALT"));
                pvalue = (pvalue == null ? null : pvalue.GetAttribute("ALARMAMPLITUDE"));
                if (pvalue == null)
                    return false;

                MinMaxDef mmd;
                mmd = pvalue.GetMinMaxDef();
                if (value == (MinMaxDef)null)
                    return false;

                pvalue.SetMinMaxDef(value);
                if (AlarmEchoamplitudeChanged != null) AlarmEchoamplitudeChanged(this, "SCHALTAUSGANG2",value);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // ausgang: Schaltausgang (SCHALTAUSGANG1, SCHALTAUSGANG2)
        // pin // Gibt den Pin des Schatausgangs zurueck.
        public bool GetPinFromAusgang(string ausgang, ref UInt16 pin)
        {
            // Exact, case-sensitive string dispatch to the four pin finders. For example,
            // "ANALOGAUSGANG2" runs GetAnalogausgang2Pin, which scans for the pin carrying
            // ANALOGAUSGANG2. Any other text, including "schaltausgang1", returns false and leaves
            // pin unchanged.
            if (ausgang == "SCHALTAUSGANG1")
            {
                return GetSchaltausgang1Pin(ref pin);
            }
            if (ausgang == "SCHALTAUSGANG2")
            {
                return GetSchaltausgang2Pin(ref pin);
            }
            if (ausgang == "ANALOGAUSGANG1")
            {
                return GetAnalogausgang1Pin(ref pin);
            }
            if (ausgang == "ANALOGAUSGANG2")
            {
                return GetAnalogausgang2Pin(ref pin);
            }
            // The empty-string branch returns the same false as the fall-through below, so "" is
            // treated like any unknown name.
            if (ausgang == "")
            {
                return false;
            }
            return false;

        }

        // Userprogrammierbar // Kann der Parameter vom Benutzer bearbeitet werden
        public bool GetHystereseProgbar(string schaltausgang, string schaltpunkt, ref Boolean Userprogrammierbar)
        {
            // schaltpunkt is used as a child name under TYP_SCHALT. For example,
            // ("SCHALTAUSGANG1", "SP1") reads AUSGANG[pin]/TYP_SCHALT/SP1/HYSTERESE, the child of
            // the same SP1 node that holds switch point 1.
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute(schaltpunkt));
                attribute = (attribute == null ? null : attribute.GetAttribute("HYSTERESE"));

                if (attribute == null)
                    return false;

                // Only the editable flag is read. Neither the hysteresis range nor its active type
                // is needed for this to return true.
                Userprogrammierbar = attribute.GetUserprogbar();

                return true;
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        // value // Wert der Hysterese
        public bool GetHystereseWert(string schaltausgang, string schaltpunkt, ref MinMaxDef value)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute(schaltpunkt));
                attribute = (attribute == null ? null : attribute.GetAttribute("HYSTERESE"));

                if (attribute == null)
                    return false;

                // Returns true only for a non-null range. Otherwise value is left null and the
                // method falls through to false.
                value = attribute.GetMinMaxDef();
                if (value != (MinMaxDef)null) return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exception in GetHystereseWert");
            }
            return false;
        }

        // typen // Moegliche Hysteresen
        // aktiverhysteresetyp // Aktuell aktive Hysterese
        // value // Wert der Hysterese
        public bool GetHysterese(string schaltausgang, string schaltpunkt, ref List<string> typen, ref string aktiverhysteresetyp, ref MinMaxDef value)
        {
            try
            {
                // Both outputs are reset before any lookup, so a failed call returns an empty list
                // and an empty type name rather than stale data.
                typen.Clear();
                aktiverhysteresetyp = string.Empty;

                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute(schaltpunkt));
                attribute = (attribute == null ? null : attribute.GetAttribute("HYSTERESE"));

                if (attribute == null)
                {

                    return false;
                }

                // The HYSTERESE node carries both a MinMaxDef (the amount) and an active-choice
                // ActDef (the type), and its indexed children are the selectable types. The range
                // is read first, so a node without one fails before the type is looked at.
                value = attribute.GetMinMaxDef();
                if (value == (MinMaxDef)null)
                {

                    return false;
                }
                ActDef<string> actdef = new ActDef<string>();
                if (attribute.GetAktiv(ref actdef))
                {
                    aktiverhysteresetyp = actdef.Actual;
                }
                else
                {
                    return false;
                }

                PXVariant hystereseTyp;
                int i = 0;
                // Index enumeration as in the mode getters, kept to the four HYSTERESE_* names.
                // The list is built last, so an earlier failure returns false with typen still
                // empty.
                while ((hystereseTyp = attribute.GetAttribute(i++)) != null)
                {
                    if (hystereseTyp.name == "HYSTERESE_AUS"
                        || hystereseTyp.name == "HYSTERESE_FERN"
                        || hystereseTyp.name == "HYSTERESE_NAH"
                        || hystereseTyp.name == "HYSTERESE_SYMM")
                    {
                        typen.Add(hystereseTyp.name);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2
        // schaltpunkt // SP1 oder SP2
        // ID_HystereseTyp // Muss aus Liste von GetHysterese stammen.
        public bool SetHystereseTypAktiv(string schaltausgang, string schaltpunkt, string ID_HystereseTyp)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute(schaltpunkt));
                attribute = (attribute == null ? null : attribute.GetAttribute("HYSTERESE"));
                if (attribute == null)
                    return false;

                // The requested type must exist as a child of the HYSTERESE node before it is
                // activated, so an ID not offered by GetHysterese is refused with false.
                PXVariant hystTyp = attribute.GetAttribute(ID_HystereseTyp);
                if (hystTyp == null)
                    return false;

                ActDef<string> actdef = new ActDef<string>();
                // Only the Actual field of the freshly read ActDef is replaced before writing
                // back. The event fires after the write and carries output, point and type.
                if (attribute.GetAktiv(ref actdef))
                {
                    actdef.Actual = ID_HystereseTyp;
                    attribute.SetAktiv(actdef);
                    if (HystereseAktiverTypChanged != null) HystereseAktiverTypChanged(this, schaltausgang, schaltpunkt, ID_HystereseTyp);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2
        // schaltpunkt // SP1 oder SP2
        // wert // Neuer Wert der Hysterese.
        public bool SetHystereseWert(string schaltausgang, string schaltpunkt, MinMaxDef wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute(schaltpunkt));
                attribute = (attribute == null ? null : attribute.GetAttribute("HYSTERESE"));

                if (attribute == null)
                    return false;

                // The existing range acts only as a presence check. The new wert is stored as
                // given, and the event reports output and switch point together with it.
                MinMaxDef mmd = attribute.GetMinMaxDef();

                if (mmd != (MinMaxDef)null)
                {
                    attribute.SetMinMaxDef(wert);
                    if (HystereseWertChanged != null) HystereseWertChanged(this, schaltausgang, schaltpunkt, wert);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2
        public bool GetEinschaltverzoegerung(string schaltausgang, ref MinMaxDef mmx, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                // The switch-on delay is stored at AUSGANG[pin]/TYP_SCHALT/EINSCHALTVERZ, per
                // output rather than per switch point.
                attribute = (attribute == null ? null : attribute.GetAttribute("EINSCHALTVERZ"));
                if (attribute == null)
                    return false;

                // mmx is overwritten before the null test, so on that failure path it becomes null
                // and UserProgbar stays untouched.
                mmx = attribute.GetMinMaxDef();
                if (mmx == (MinMaxDef)null)
                    return false;

                UserProgbar = attribute.GetUserprogbar();

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2

        public bool SetEinschaltverzoegerung(string schaltausgang, MinMaxDef mmx)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute("EINSCHALTVERZ"));
                if (attribute == null)
                    return false;

                // The write and the event happen only when the node already holds a range.
                // Otherwise the method falls through to false.
                MinMaxDef mmd = attribute.GetMinMaxDef();
                if (mmd != (MinMaxDef)null)
                {
                    attribute.SetMinMaxDef(mmx);
                    if (EinschaltverzoegerungChanged != null) EinschaltverzoegerungChanged(this, schaltausgang, mmx);
                    return true;

                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2
        public bool GetAusschaltverzoegerung(string schaltausgang, ref MinMaxDef mmx, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                // The switch-off delay lives alongside the switch-on delay under TYP_SCHALT, as
                // AUSSCHALTVERZ.
                attribute = (attribute == null ? null : attribute.GetAttribute("AUSSCHALTVERZ"));
                if (attribute == null)
                    return false;

                mmx = attribute.GetMinMaxDef();
                if (mmx == (MinMaxDef)null)
                    return false;

                UserProgbar = attribute.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // schaltausgang // SCHALTAUSGANG1 oder SCHALTAUSGANG2
        public bool SetAusschaltverzoegerung(string schaltausgang, MinMaxDef mmx)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(schaltausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant attribute = GetAttribute("AUSGANG");
                attribute = (attribute == null ? null : attribute.GetFromPin(pin));
                attribute = (attribute == null ? null : attribute.GetAttribute("TYP_SCHALT"));
                attribute = (attribute == null ? null : attribute.GetAttribute("AUSSCHALTVERZ"));
                if (attribute == null)
                    return false;

                // Same guard as SetEinschaltverzoegerung: no existing range, no write and no
                // event.
                MinMaxDef mmd = attribute.GetMinMaxDef();

                if (mmd != (MinMaxDef)null)
                {
                    attribute.SetMinMaxDef(mmx);
                    if (AusschaltverzoegerungChanged != null) AusschaltverzoegerungChanged(this, schaltausgang, mmx);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        #endregion NahFernKEV

        #region FFTMP

        // Diese Funktion wird benutzt um herauszufinden, zu welchen Analogausgang ein Pin gehoert.
        public bool GetAnalogausgang(UInt16 frompin, ref string ausgang)
        {
            try
            {
                // Analog counterpart of GetSchaltausgang: ANALOGAUSGANG1 is tested first, so a pin
                // carrying both names reports ANALOGAUSGANG1. Exceptions are logged and yield
                // false.
                if (GetAttribute("AUSGANG").GetFromPin(frompin).GetAttribute("ANALOGAUSGANG1") != null)
                {
                    ausgang = "ANALOGAUSGANG1";
                    return true;
                }
                if (GetAttribute("AUSGANG").GetFromPin(frompin).GetAttribute("ANALOGAUSGANG2") != null)
                {
                    ausgang = "ANALOGAUSGANG2";
                    return true;
                }
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc GetAnalogausgang");
            }
            return false;
        }

        // arten: List der moeglichen Betriebsarten
        // aktiveart: Aktuelle programmierte Betriebsart
        // Userprogbar: Parameter kann bearbeitet werden
        public bool GetAnalogBetriebsart(string ausgang, ref List<string> arten, ref string aktiveart, ref bool UserProgbar)
        {
            // Works like GetSchaltBetriebsart, but reads TYP_ANALOG/KONFIGURATION/BETRIEBSART of
            // the resolved pin, and arten must likewise not be null.
            arten.Clear();
            UInt16 pin = 0;

            if (GetPinFromAusgang(ausgang, ref pin) == false)
            {
                return false;
            }

            PXVariant BA = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
            BA = BA == null ? null : BA.GetAttribute("BETRIEBSART");

            if (BA == null)
                return false;
            //Bereiche fuellen:
            PXVariant ba;
            int i = 0;
            // Six analog modes are recognised. Children not matching these names, including any
            // switch-mode names, are left out of arten.
            while ((ba = BA.GetAttribute(i++)) != null)
            {
                if (ba.name == "KONF_BA_INAKTIV"
                    || ba.name == "KONF_BA_020"
                    || ba.name == "KONF_BA_420"
                    || ba.name == "KONF_BA_SPANNUNG"
                    || ba.name == "KONF_BA_FREQUENZ"
                    || ba.name == "KONF_BA_PWM")
                {
                    arten.Add(ba.name);
                }
            }
            // aktive BA finden
            ActDef<string> actdef = new ActDef<string>();
            if (BA.GetAktiv(ref actdef) == false)
                return false;

            aktiveart = actdef.Actual;
            UserProgbar = BA.GetUserprogbar();

            return true;
        }

        /// <summary>
        /// As with SetSchaltBetriebsart, the string is stored without checking it against the list
        /// from GetAnalogBetriebsart.
        /// </summary>
        public bool SetAnalogBetriebsart(string ausgang, string analogbetriebsart)
        {

            UInt16 pin = 0;

            if (GetPinFromAusgang(ausgang, ref pin) == false)
            {
                return false;
            }

            PXVariant BA = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
            BA = BA == null ? null : BA.GetAttribute("BETRIEBSART");

            if (BA == null)
                return false;

            ActDef<string> actdef = new ActDef<string>();
            if (BA.GetAktiv(ref actdef) == false)
                return false;

            actdef.Actual = analogbetriebsart;
            BA.SetAktiv(actdef);
            if (AnalogausgangBetriebsartChanged != null) AnalogausgangBetriebsartChanged(this, ausgang, analogbetriebsart);
            return true;
        }

        // Diese Funktion wird benutzt, um den Pin vom Analogausgang1 herauszufinden.
        // pin: Pin des Analogausgang1
        public bool GetAnalogausgang1Pin(ref UInt16 pin)
        {
            // Scans pins in GetPins order for the first whose node has an ANALOGAUSGANG1 child,
            // skipping pins that throw. If none is found, pin is left unchanged.
            UInt16[] pins = GetPins();
            foreach (UInt16 i in pins)
            {
                try
                {
                    if (GetAttribute("AUSGANG").GetFromPin(i).GetAttribute("ANALOGAUSGANG1") != null)
                    {
                        pin = i;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    PXDebug.WriteLine("Exc in GetAnalogausgang1Pin");

                }
            }
            return false;
        }

        // Diese Funktion wird benutzt, um den Pin vom Analogausgang2 herauszufinden.
        // pin: Pin des Analogausgang2
        public bool GetAnalogausgang2Pin(ref UInt16 pin)
        {
            // Same scan for ANALOGAUSGANG2.
            UInt16[] pins = GetPins();
            foreach (UInt16 i in pins)
            {
                try
                {
                    if (GetAttribute("AUSGANG").GetFromPin(i).GetAttribute("ANALOGAUSGANG2") != null)
                    {
                        pin = i;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    PXDebug.WriteLine("Exc in GetAnalogausgang1Pin");
                }
            }
            return false;
        }

        // Setzt den Anfang vom Messbereich bei dem Analogausgang
        public bool SetAnalogAnfang(string ausgang, MinMaxDef anfang)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAttribute("AUSGANG");
                analogausg = analogausg == null ? null : analogausg.GetFromPin(pin);
                analogausg = analogausg == null ? null : analogausg.GetAttribute("TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("ANFANG");

                if (analogausg == null)
                    return false;

                MinMaxDef mmd;
                mmd = analogausg.GetMinMaxDef();
                // Once the ANFANG node is found, the method returns true whether or not the write
                // happened. A node without a range is left unchanged and no event fires, yet the
                // caller still sees success.
                if (mmd != (MinMaxDef)null)
                {
                    analogausg.SetMinMaxDef(anfang);
                    if (AnalogAnfangChanged != null) AnalogAnfangChanged(this, ausgang, anfang);
                }
                return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc in SetAnalogAnfang");
            }
            return false;
        }
        // Auslesen von Analogausgang 1, Analogausgang 2 Anfang vom Messbereich
        // value // Wert des Analogausgangs Anfang
        // UserProgbar // Kann der Parameter vom Benutzer bearbeitet werden
        public bool GetAnalogAnfang(string ausgang, ref MinMaxDef value, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAttribute("AUSGANG");
                analogausg = analogausg == null ? null : analogausg.GetFromPin(pin);
                analogausg = analogausg == null ? null : analogausg.GetAttribute("TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("ANFANG");
                if (analogausg == null)
                    return false;

                // Reads TYP_ANALOG/ANFANG directly, without the KONFIGURATION level that the
                // analog boolean options use.
                value = analogausg.GetMinMaxDef();
                if (value == (MinMaxDef)null)
                    return false;

                UserProgbar = analogausg.GetUserprogbar();

                return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc in GetAnalogAnfang");
            }
            return false;
        }

        // Setzt das Ende vom Messbereich bei dem Analogausgang
        // ende: Ende vom Messbereich
        public bool SetAnalogEnde(string ausgang, MinMaxDef ende)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang( ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAttribute("AUSGANG");
                analogausg = analogausg == null ? null : analogausg.GetFromPin(pin);
                analogausg = analogausg == null ? null : analogausg.GetAttribute("TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("ENDE");
                if (analogausg == null)
                    return false;

                MinMaxDef mmd;
                mmd = analogausg.GetMinMaxDef();
                // As in SetAnalogAnfang, true only means the ENDE node exists. The write and
                // AnalogEndeChanged happen only if it already holds a range.
                if (mmd != (MinMaxDef)null)
                {
                    analogausg.SetMinMaxDef(ende);
                    if (AnalogEndeChanged != null) AnalogEndeChanged(this, ausgang, ende);
                }
                return true;
            }
            catch (Exception ex)
            {
                PXDebug.WriteLine("Exc in SetAnalogEnde");
            }
            return false;
        }

        // Auslesen von Analogausgang 1, Analogausgang 2 Ende vom Messbereich
        // value // Wert des Analogausgangs Ende
        // UserProgbar // Kann der Parameter vom Benutzer bearbeitet werden
        public bool GetAnalogEnde(string ausgang, ref MinMaxDef value, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAttribute("AUSGANG");
                analogausg = analogausg == null ? null : analogausg.GetFromPin(pin);
                analogausg = analogausg == null ? null : analogausg.GetAttribute("TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("ENDE");

                if (analogausg == null)
                    return false;

                // value becomes null if the node has no range, and the method then returns false
                // without touching UserProgbar.
                value = analogausg.GetMinMaxDef();
                if (value == (MinMaxDef)null)
                    return false;

                UserProgbar = analogausg.GetUserprogbar();

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Kennlinie des Analogausgangs
        // true // Kennlinien ist steigend
        // false // Kennlinie ist fallend
        public bool SetAnalogKennlinie(string ausgang, bool wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_KENNLINIE");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                // The read result is not checked here (the NPN setter does check it), so the write
                // goes ahead with whatever actdef holds after the call.
                analogausg.GetAktiv(ref actdef);
                actdef.Actual = wert;
                analogausg.SetAktiv(actdef);
                if (AnalogausgangKennlinieChanged != null) AnalogausgangKennlinieChanged(this, ausgang, wert);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public bool GetAnalogKennlinie(string ausgang, ref bool wert, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_KENNLINIE");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                // The getters do insist on a successful read: a failed GetAktiv returns false with
                // wert and UserProgbar unchanged.
                if (analogausg.GetAktiv(ref actdef) == false)
                    return false;
                wert = actdef.Actual;
                UserProgbar = analogausg.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Die Aufloesung steht mit der Frequenz im Zusammenhang und gibt die Aufloesung des Messbereichs
        // (Schaltausgang auf Impulsbetrieb) an.
        // Aufloesung=1: 1000 Impulse
        // Aufloesung=0: 10 Impulse
        public bool SetAnalogFrequenzaufloesung(string ausgang, bool wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                // Frequency resolution is a boolean ActDef at
                // TYP_ANALOG/KONFIGURATION/KONF_FREQUAUFL. Like the other analog setters, it
                // writes without checking the read.
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_FREQUAUFL");

                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                analogausg.GetAktiv(ref actdef);
                actdef.Actual = wert;
                analogausg.SetAktiv(actdef);
                if (AnalogausgangFrequAuflChanged != null) AnalogausgangFrequAuflChanged(this, ausgang, wert);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // true => Aufloesung der Ausgangsfrequenz=1000 Hz
        // false => Aufloesung der Ausgangsfrequenz=10 Hz
        public bool GetAnalogFrequenzaufloesung(string ausgang, ref bool wert, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                // Reads the same KONF_FREQUAUFL node, and only a successful GetAktiv fills wert
                // and UserProgbar.
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_FREQUAUFL");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                if (analogausg.GetAktiv(ref actdef) == false)
                    return false;
                wert = actdef.Actual;
                UserProgbar = analogausg.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // KONF: NAH-FERN-KEV
        public bool SetAnalogFernVerhalten(string ausgang, bool wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                // The far-range behaviour flag is stored under KONF_FERN in the analog
                // configuration. The event reports the output name and the new flag.
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_FERN");

                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                analogausg.GetAktiv(ref actdef);
                actdef.Actual = wert;
                analogausg.SetAktiv(actdef);
                if (AnalogausgangFernVerhaltenChanged != null) AnalogausgangFernVerhaltenChanged(this, ausgang, wert);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // KONF: NAH-FERN-KEV
        public bool GetAnalogFernVerhalten(string ausgang, ref bool wert, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");

                // Both wert and UserProgbar are set only after the active value is read
                // successfully.
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_FERN");

                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                if (analogausg.GetAktiv(ref actdef) == false)
                    return false;
                wert = actdef.Actual;
                UserProgbar = analogausg.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Near-range counterpart of SetAnalogFernVerhalten, writing KONF_NAH and raising
        /// AnalogausgangNahVerhaltenChanged.
        /// </summary>
        public bool SetAnalogNahVerhalten(string ausgang, bool wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_NAH");

                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                analogausg.GetAktiv(ref actdef);
                actdef.Actual = wert;
                analogausg.SetAktiv(actdef);
                if (AnalogausgangNahVerhaltenChanged != null) AnalogausgangNahVerhaltenChanged(this, ausgang, wert);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Mirrors GetAnalogFernVerhalten for the KONF_NAH node.
        /// </summary>
        public bool GetAnalogNahVerhalten(string ausgang, ref bool wert, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_NAH");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                if (analogausg.GetAktiv(ref actdef) == false)
                    return false;
                wert = actdef.Actual;
                UserProgbar = analogausg.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // KONF_KEIN_ECHO_KEV         
        public bool SetAnalogKeinEchoVerhalten(string ausgang, bool wert)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration(pin, "TYP_ANALOG");
                // The no-echo behaviour is the boolean KONF_KEIN_ECHO. Its event is
                // AnalogausgangKEVerhaltenChanged.
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_KEIN_ECHO");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                analogausg.GetAktiv(ref actdef);
                actdef.Actual = wert;
                analogausg.SetAktiv(actdef);
                if (AnalogausgangKEVerhaltenChanged != null) AnalogausgangKEVerhaltenChanged(this, ausgang, wert);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Same read sequence as the other analog boolean getters, against KONF_KEIN_ECHO.
        /// </summary>
        public bool GetAnalogKeinEchoVerhalten(string ausgang, ref bool wert, ref bool UserProgbar)
        {
            try
            {
                UInt16 pin = 0;
                if (GetPinFromAusgang(ausgang, ref pin) == false)
                {
                    return false;
                }

                PXVariant analogausg = GetAusgangsKonfiguration( pin, "TYP_ANALOG");
                analogausg = analogausg == null ? null : analogausg.GetAttribute("KONF_KEIN_ECHO");
                if (analogausg == null)
                    return false;

                ActDef<bool> actdef = new ActDef<bool>();
                if (analogausg.GetAktiv(ref actdef) == false)
                    return false;
                wert = actdef.Actual;
                UserProgbar = analogausg.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        #endregion

        #region Potentiometer

        // Die Einstellungen beziehen sich auf FFTMP
        // einstelllung:
        // Gewuenschte Poti Einstellung
        public bool SetPoti1(string einstellung)
        {
            try
            {
                // The potentiometer settings are root-level (POTENTIOMETER/POTI1) and not tied to
                // an output pin. The read result is ignored, and einstellung is stored without
                // being checked against the choices from GetPoti1.
                PXVariant poti = GetAttribute("POTENTIOMETER");
                poti = (poti == null ? null : poti.GetAttribute("POTI1"));
                if (poti == null)
                    return false;

                ActDef<string> actdef = new ActDef<string>();
                poti.GetAktiv(ref actdef);
                actdef.Actual = einstellung;
                poti.SetAktiv(actdef);
                if (Poti1Changed != null) Poti1Changed(this, einstellung);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // Die Einstellungen beziehen sich auf FFTMP
        // einstelllung:
        // Gewuenschte Poti Einstellung
        public bool SetPoti2(string einstellung)
        {
            try
            {
                // Same as SetPoti1, for the POTI2 node, raising Poti2Changed.
                PXVariant poti = GetAttribute("POTENTIOMETER");
                poti = (poti == null ? null : poti.GetAttribute("POTI2"));

                if (poti == null)
                    return false;

                ActDef<string> actdef = new ActDef<string>();
                poti.GetAktiv(ref actdef);
                actdef.Actual = einstellung;
                poti.SetAktiv(actdef);
                if (Poti2Changed != null) Poti2Changed(this, einstellung);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // einstellungen: Moegliche Einstellungen:
        // Anfang Messbereich
        // Ende Messbereich
        // Inaktiv
        // Schaltpunkt1
        // Schaltpunkt2
        // aktiveEinstellung: Aktuelle aktive Einstellung
        // UserProgbar: Parameter kann vom Benutzer bearbeitet werden
        public bool GetPoti1(ref List<string> einstellungen, ref string aktiveEinstellung, ref bool UserProgbar)
        {
            try
            {
                // Both outputs are reset up front, so a missing POTI1 node returns false with an
                // empty list and "".
                einstellungen.Clear();
                aktiveEinstellung = "";


                PXVariant poti = GetAttribute("POTENTIOMETER");
                poti = (poti == null ? null : poti.GetAttribute("POTI1"));

                if (poti == null)
                    return false;

                // Einstellungen filtern
                foreach (PXVariant einstellung in poti.GetAllRootAttributes())
                {
                    // The children are walked with GetAllRootAttributes rather than the index loop
                    // used elsewhere. Seven POT_* names pass the filter, so a child named, say,
                    // POT_EINSTELL_ANFANG would not appear here.
                    if (einstellung.name == "POT_ANALOGANFANG"
                        || einstellung.name == "POT_ANALOGENDE"
                        || einstellung.name == "POT_INAKTIV"
                        || einstellung.name == "POT_S1_SP1"
                        || einstellung.name == "POT_S1_SP2"
                        || einstellung.name == "POT_S2_SP1"
                        || einstellung.name == "POT_S2_SP2")
                    {
                        einstellungen.Add(einstellung.name);
                    }
                }
                ActDef<string> actdef = new ActDef<string>();
                // A failed GetAktiv returns false after the list has already been filled, and
                // aktiveEinstellung stays "".
                if (poti.GetAktiv(ref actdef) == false)
                {
                    return false;
                }
                aktiveEinstellung = actdef.Actual;
                UserProgbar = poti.GetUserprogbar();

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // einstellungen: Moegliche Einstellungen:
        // Anfang Messbereich
        // Ende Messbereich
        // Inaktiv
        // Schaltpunkt1
        // Schaltpunkt2
        // aktiveEinstellung: Aktuelle aktive Einstellung
        // UserProgbar: Parameter kann vom Benutzer bearbeitet werden
        public bool GetPoti2(ref List<string> einstellungen, ref string aktiveEinstellung, ref bool UserProgbar)
        {
            try
            {
                // Only the list is reset here: aktiveEinstellung keeps the caller's value until
                // GetAktiv succeeds.
                einstellungen.Clear();

                PXVariant poti = GetAttribute("POTENTIOMETER");
                poti = (poti == null ? null : poti.GetAttribute("POTI2"));
                if (poti == null)
                    return false;

                // Einstellungen filtern
                foreach (PXVariant einstellung in poti.GetAllRootAttributes())
                {
                    if (einstellung.name == "POT_ANALOGANFANG"
                        || einstellung.name == "POT_ANALOGENDE"
                        || einstellung.name == "POT_INAKTIV"
                        || einstellung.name == "POT_S1_SP1"
                        || einstellung.name == "POT_S1_SP2"
                        || einstellung.name == "POT_S2_SP1"
                        || einstellung.name == "POT_S2_SP2")
                    {
                        einstellungen.Add(einstellung.name);
                    }
                }
                ActDef<string> actdef = new ActDef<string>();
                if (poti.GetAktiv(ref actdef) == false)
                {
                    return false;
                }
                aktiveEinstellung = actdef.Actual;
                UserProgbar = poti.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // anfang: Anfang des Einstellbereiches
        // ende: Ende des Einstellbereiches
        // userprog: Bereiche kann geändert werden
        public bool GetPotiEinstellbereich(ref MinMaxDef anfang, ref MinMaxDef ende, ref bool userprog)
        {
            try
            {
                PXVariant poti = GetAttribute("POTENTIOMETER");
                if (poti == null) return false;

                PXVariant potiAnfang = poti.GetAttribute("POT_EINSTELL_ANFANG");
                if (potiAnfang == null) return false;

                // anfang is assigned before the end node is checked, so a failure on
                // POT_EINSTELL_ENDE still leaves the caller with an updated anfang.
                anfang = potiAnfang.GetMinMaxDef();
                if (anfang == (MinMaxDef)null) return false;


                PXVariant potiEnde = poti.GetAttribute("POT_EINSTELL_ENDE");
                if (potiEnde == null) return false;
                ende = potiEnde.GetMinMaxDef();
                if (ende == (MinMaxDef)null) return false;

                // The editable flag comes from the POTENTIOMETER parent, not from the start or end
                // child.
                userprog = poti.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        // anfang: Anfang des Einstellbereiches
        // ende: Ende des Einstellbereiches
        public bool SetPotiEinstellbereich(MinMaxDef anfang, MinMaxDef ende)
        {
            try
            {
                PXVariant poti = GetAttribute("POTENTIOMETER");
                if (poti == null) return false;
                PXVariant potiAnfang = poti.GetAttribute("POT_EINSTELL_ANFANG");
                if (potiAnfang == null) return false;
                PXVariant potiEnde = poti.GetAttribute("POT_EINSTELL_ENDE");
                if (potiEnde == null) return false;

                // Both nodes must exist and hold ranges before anything is written, so a missing
                // end node cannot leave only the start changed.
                MinMaxDef mmdAnfang = potiAnfang.GetMinMaxDef();
                MinMaxDef mmdEnde = potiEnde.GetMinMaxDef();
                if (mmdAnfang == (MinMaxDef)null || mmdEnde == (MinMaxDef)null)
                {
                    return false;
                }
                // Writes and events interleave: start is stored and announced, then end is stored
                // and announced. A subscriber to the start event therefore still sees the old end
                // value.
                potiAnfang.SetMinMaxDef(anfang);
                if (PotiEinstellbereichAnfangChanged != null) PotiEinstellbereichAnfangChanged(this, anfang);
                potiEnde.SetMinMaxDef(ende);
                if (PotiEinstellbereichEndeChanged != null) PotiEinstellbereichEndeChanged(this, ende);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        #endregion
        #region FREIGABE

        // fsmBetriebsarten: Mögliche Betriebsarten
        // aktiveBA: Aktuell eingestellte Betriebsart
        public bool GetFSMBetriebsarten(ref List<string> fsmBetriebsarten, ref string aktiveBA, ref bool UserProgbar)
        {
            fsmBetriebsarten.Clear();
            UInt16[] pins = GetPins();
            PXVariant ausgang = null;

            // ausgang is reassigned on every pass, so after the loop it is non-null only if a
            // break happened, that is, if some pin in GetPins order has a TYP_FREIGABE child. The
            // first such pin is used.
            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));
                if (ausgang != null) break;
            }
            // The FSM modes live at AUSGANG[pin]/TYP_FREIGABE/BETRIEBSART/XI_FSM. A null anywhere
            // along that path gives false with the list already cleared.
            PXVariant FSMBA = ausgang == null ? null : ausgang.GetAttribute("BETRIEBSART");
            FSMBA = (FSMBA == null ? null : FSMBA.GetAttribute("XI_FSM"));
            if (FSMBA == null)
            {
                return false;
            }


            PXVariant subAttrib;
            int i = 0;
            // Index enumeration again, keeping the three XI_FSM_* names. There is no try in this
            // method, so an exception from the tree propagates to the caller.
            while ((subAttrib = FSMBA.GetAttribute(i++)) != null)
            {
                if (subAttrib.name == "XI_FSM_INAKTIV" ||
                    subAttrib.name == "XI_FSM_MIT" ||
                    subAttrib.name == "XI_FSM_OHNE")
                {
                    fsmBetriebsarten.Add(subAttrib.name);
                }
            }

            ActDef<string> actdef = new ActDef<string>();
            // aktiveBA and UserProgbar are filled only after a successful read. On failure the
            // list has already been filled but false is returned.
            if (FSMBA.GetAktiv(ref actdef) == false)
            {
                return false;
            }

            if (actdef == (ActDef<string>)null)
            {
                return false;
            }
            else
            {
                aktiveBA = actdef.Actual;
            }
            UserProgbar = FSMBA.GetUserprogbar();
            return true;
        }

        // betriebsart: Muss aus Liste von GetFSMBetriebsart stammen
        public bool SetFSMBetriebsartenAktiv(string betriebsart)
        {
            UInt16[] pins = GetPins();
            PXVariant ausgang = null;
            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));
                if (ausgang != null) break;
            }

            PXVariant FSMBA = ausgang == null ? null : ausgang.GetAttribute("BETRIEBSART");
            FSMBA = (FSMBA == null ? null : FSMBA.GetAttribute("XI_FSM"));
            if (FSMBA == null)
                return false;

            ActDef<string> actdef = new ActDef<string>();
            // The read result is ignored. The write and the event depend only on actdef being
            // non-null afterwards, and the method returns true whenever the XI_FSM node was found,
            // even if the read failed.
            FSMBA.GetAktiv(ref actdef);

            if (actdef != (ActDef<string>)null)
            {
                actdef.Actual = betriebsart;
                FSMBA.SetAktiv(actdef);
                if (FSMBetriebsartChanged != null) FSMBetriebsartChanged(this, betriebsart);
            }

            return true;
        }


        // teachBetriebsarten: Mögliche Betriebsarten
        // aktiveTIArt: Aktuell eingestellte Betriebsart
        public bool GetTeachInBetriebsarten(ref List<string> teachBetriebsarten, ref string aktiveTIArt, ref bool UserProgbar)
        {
            // Same pin search for TYP_FREIGABE as the FSM getter, but the modes come from the
            // sibling XI_TEACH_IN node under BETRIEBSART.
            teachBetriebsarten.Clear();

            UInt16[] pins = GetPins();
            PXVariant ausgang = null;

            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));

                if (ausgang != null) break;
            }
            PXVariant TIBA = ausgang == null ? null : ausgang.GetAttribute("BETRIEBSART");
            TIBA = (TIBA == null ? null : TIBA.GetAttribute("XI_TEACH_IN"));

            if (TIBA == null)
            {
                return false;
            }

            PXVariant subAttrib;
            int i = 0;
            while ((subAttrib = TIBA.GetAttribute(i++)) != null)
            {
                // Eight teach-in names are accepted. TEACH_NULLPUNKT is listed without the XI_
                // prefix and only matches a child with exactly that name.
                if (subAttrib.name == "XI_TEACH_INAKTIV" ||
                    subAttrib.name == "TEACH_NULLPUNKT" ||
                    subAttrib.name == "XI_TEACH_S1SP1" ||
                    subAttrib.name == "XI_TEACH_S1SP2" ||
                    subAttrib.name == "XI_TEACH_S2SP1" ||
                    subAttrib.name == "XI_TEACH_S2SP2" ||
                    subAttrib.name == "XI_TEACH_ANALOGANFANG" ||
                    subAttrib.name == "XI_TEACH_ANALOGENDE")
                {
                    teachBetriebsarten.Add(subAttrib.name);
                }
            }

            ActDef<string> actdef = new ActDef<string>();
            if (TIBA.GetAktiv(ref actdef) == false)
            {
                return false;
            }
            if (actdef == (ActDef<string>)null)
            {
                return false;
            }
            else
            {
                aktiveTIArt = actdef.Actual;
            }
            UserProgbar = TIBA.GetUserprogbar();
            return true;
        }

        // betriebsart: Muss aus Liste von GetTeachInBetriebsarten stammen
        public bool SetTeachInBetriebsart(string betriebsart)
        {
            UInt16[] pins = GetPins();
            PXVariant ausgang = null;
            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));

                if (ausgang != null)
                    break;
            }

            PXVariant TIBA = ausgang == null ? null : ausgang.GetAttribute("BETRIEBSART");
            TIBA = (TIBA == null ? null : TIBA.GetAttribute("XI_TEACH_IN"));

            if (TIBA == null)
                return false;

            ActDef<string> actdef = new ActDef<string>();
            // As in SetFSMBetriebsartenAktiv, the read result does not gate the write, and true is
            // returned whenever XI_TEACH_IN exists.
            TIBA.GetAktiv(ref actdef);

            if (actdef != (ActDef<string>)null)
            {
                actdef.Actual = betriebsart;
                TIBA.SetAktiv(actdef);
                if (TeachInBetriebsartChanged != null) TeachInBetriebsartChanged(this, betriebsart);
            }


            return true;
        }

        // maxAdresse: Beschreibt die maxAdresse; Adresse 0 bis maxAdresse
        // maxAnzahl: Maximale Anzahl der Sensoren an Sync.
        public bool GetFreigabeSyncAdressen(ref MinMaxDef maxAdresse, ref MinMaxDef maxAnzahl, ref Boolean UserProgbar)
        {
            UInt16[] pins = GetPins();
            PXVariant ausgang = null;
            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));
                // The sync settings are at TYP_FREIGABE/XI_SYNC, directly under the release output
                // and not below BETRIEBSART. The first pin with that path wins.
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("XI_SYNC"));
                if (ausgang != null)
                    break;
            }

            if (ausgang == null)
            {
                return false;
            }

            PXVariant syncAdresse = ausgang.GetAttribute("XI_SYNC_ADRESSE");
            if (syncAdresse == null)
            {
                return false;
            }

            PXVariant syncAnzahl = ausgang.GetAttribute("XI_SYNC_ANZAHL");
            if (syncAnzahl == null)
            {
                return false;
            }
            
            // Both ranges are assigned before either is checked for null, so a failure can still
            // leave both ref arguments overwritten.
            maxAdresse=syncAdresse.GetMinMaxDef();
            maxAnzahl=syncAnzahl.GetMinMaxDef();
                if (maxAdresse == (MinMaxDef)null)
                {
                    return false; 
                }
                if (maxAnzahl == (MinMaxDef)null)
                {
                    return false;
                }
                // UserProgbar reflects the XI_SYNC parent node and covers the address and the
                // count together.
                UserProgbar = ausgang.GetUserprogbar();
                return true;
        }

        // syncAdresse: Beschreibt die maxAdresse; Adresse 0 bis maxAdresse
        // syncAnzahl: Maximale Anzahl der Sensoren an Sync.
        public bool SetFreigabeSyncAdressen(MinMaxDef syncAdresse, MinMaxDef syncAnzahl)
        {
            UInt16[] pins = GetPins();
            PXVariant ausgang = null;
            foreach (UInt16 pin in pins)
            {
                ausgang = GetAttribute("AUSGANG");
                ausgang = (ausgang == null ? null : ausgang.GetFromPin(pin));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("TYP_FREIGABE"));
                ausgang = (ausgang == null ? null : ausgang.GetAttribute("XI_SYNC"));
                if (ausgang != null)
                    break;
            }

            if (ausgang == null)
            {
                return false;
            }

            PXVariant paramSyncAdresse = ausgang.GetAttribute("XI_SYNC_ADRESSE");
            if (paramSyncAdresse == null)
            {
                return false;
            }

            PXVariant paramSyncAnzahl = ausgang.GetAttribute("XI_SYNC_ANZAHL");
            if (paramSyncAnzahl == null)
            {
                return false;
            }


            bool b=false;
            bool s=false;
            MinMaxDef mmd1 = paramSyncAdresse.GetMinMaxDef();
            MinMaxDef mmd2 = paramSyncAnzahl.GetMinMaxDef();

            // Both nodes must hold ranges before anything is written. After that check, both
            // writes proceed unconditionally.
            if (mmd1 == (MinMaxDef)null || mmd2==(MinMaxDef)null)
            {
                return false;
            }
                b = true;
                // Old and new values are written to the debug log before each change, through
                // MinMaxDef's ToString and string concatenation.
                PXDebug.WriteLine("SyncAdresse alt: " + mmd1.ToString() + " neu: " + syncAdresse);
                paramSyncAdresse.SetMinMaxDef(syncAdresse);
                s=true;
                PXDebug.WriteLine("SyncAnzahl alt: " + mmd2.ToString() + " neu: " + syncAnzahl);
                                paramSyncAnzahl.SetMinMaxDef(syncAnzahl);
                                // Both events fire only after both writes are done, the address
                                // event first.
                                if (b && SyncAdresseChanged != null) SyncAdresseChanged(this, syncAdresse);
                                if (s && SyncAnzahlChanged != null) SyncAnzahlChanged(this, syncAnzahl);

            return true;
        }


        #endregion
        #region F" " Default

        /// <summary>
        /// Ermittelt die Anzahl der LEDS
        /// </summary>
        public UInt16 GetNumsOfLEDs()
        {
            // A missing ANZAHL_LEDS attribute reports 0 LEDs, the same as a stored 0.
            PXVariant numsOfLeds = this.GetAttribute("ANZAHL_LEDS");
            if (numsOfLeds == null) return 0;
            return numsOfLeds.GetData<UInt16>();
        }

        /// <summary>
        /// Ermittelung der aktuellen Blindzone
        /// </summary>
        /// <returns> true wenn erfolgreich; false wenn ein Fehler auftrat.</returns>
        public bool GetBlindzone(ref MinMaxDef value, ref bool UserProgbar)
        {
            // Delegates to the private range helper, so the result is true only when BLINDZONE
            // exists and holds a MinMaxDef.
            return GetAttribute("BLINDZONE", ref value, ref UserProgbar);
        }

        /// <summary>
        /// Aendert den Blindzonenwert auf einen Neuen
        /// </summary>
        /// <returns> true wenn erfolgreich; false wenn ein Fehler auftrat.</returns>
        public bool SetBlindzone(MinMaxDef value)
        {
            PXVariant v = GetAttribute("BLINDZONE");
            if (v == null) return false;

            MinMaxDef mmd;
            mmd = v.GetMinMaxDef();
            // Returns true whenever the BLINDZONE node exists, even when it holds no range and
            // nothing is written or announced.
            if (mmd != (MinMaxDef)null)
            {
                v.SetMinMaxDef(value);
                if (BlindzoneChanged != null) BlindzoneChanged(this, value);
            }
            return true;
        }
        /// <summary>
        /// Delegates to the range helper for the ERFASSUNG node.
        /// </summary>
        public bool GetErfassungsbereich(ref MinMaxDef value, ref bool UserProgbar)
        {
            return GetAttribute("ERFASSUNG", ref value, ref UserProgbar);
        }
        /// <summary>
        /// Returns nothing, so the caller cannot tell whether the node was missing or had no range.
        /// In both cases nothing is stored and no event fires.
        /// </summary>
        public void SetErfassungsbereich(MinMaxDef value)
        {
            MinMaxDef mmd;
            PXVariant v = GetAttribute("ERFASSUNG");
            if (v == null) return;
            mmd = v.GetMinMaxDef();
            if (mmd != (MinMaxDef)null)
            {
                v.SetMinMaxDef(value);
                if (ErfassungsbereichChanged != null) ErfassungsbereichChanged(this, value);
            }
        }
        /// <summary>
        /// Range read of MINDAMPLI through the shared helper.
        /// </summary>
        public bool GetMindestamplitude(ref MinMaxDef value, ref bool UserProgbar)
        {
            return GetAttribute("MINDAMPLI", ref value, ref UserProgbar);
        }
        /// <summary>
        /// Writes and raises MindestamplitudeChanged only when MINDAMPLI exists and already holds a
        /// range, and reports no outcome to the caller.
        /// </summary>
        public void SetMindestamplitude(MinMaxDef value)
        {
            PXVariant v = GetAttribute("MINDAMPLI");
            if (v != null)
            {
                MinMaxDef mmd;
                mmd = v.GetMinMaxDef();
                if (mmd != (MinMaxDef)null)
                {
                    v.SetMinMaxDef(value);
                    if (MindestamplitudeChanged != null) MindestamplitudeChanged(this, value);
                }
            }
        }
        /// <summary>
        /// Range read of SCHALLKEULE through the shared helper.
        /// </summary>
        public bool GetSchallkeule(ref MinMaxDef value, ref bool UserProgbar)
        {
            return GetAttribute("SCHALLKEULE", ref value, ref UserProgbar);
        }
        /// <summary>
        /// Same guarded void write as SetMindestamplitude, for SCHALLKEULE.
        /// </summary>
        public void SetSchallkeule(MinMaxDef value)
        {
            PXVariant v = GetAttribute("SCHALLKEULE");
            if (v != null)
            {
                MinMaxDef mmd;
                mmd = v.GetMinMaxDef();
                if (mmd != (MinMaxDef)null)
                {
                    v.SetMinMaxDef(value);
                    if (SchallkeuleChanged != null) SchallkeuleChanged(this, value);
                }
            }
        }
        /// <summary>
        /// The measuring cycle is stored under the key ZYKLUSZEIT, which this getter and
        /// SetMesszyklus both use.
        /// </summary>
        public bool GetMesszyklus(ref MinMaxDef value, ref bool UserProgbar)
        {
            return GetAttribute("ZYKLUSZEIT", ref value, ref UserProgbar);
        }
        /// <summary>
        /// Guarded void write to ZYKLUSZEIT, raising MesszyklusChanged.
        /// </summary>
        public void SetMesszyklus(MinMaxDef value)
        {
            PXVariant v = GetAttribute("ZYKLUSZEIT");
            if (v != null)
            {
                MinMaxDef mmd;
                mmd = v.GetMinMaxDef();
                if (mmd != (MinMaxDef)null)
                {
                    v.SetMinMaxDef(value);
                    if (MesszyklusChanged != null) MesszyklusChanged(this, value);
                }
            }
        }
        /// <summary>
        /// Guarded void write to the MITTELWERT node, raising MittelwertfilterChanged only when the
        /// node already has a range.
        /// </summary>
        public void SetMittelwertfilter(MinMaxDef value)
        {
            PXVariant v = GetAttribute("MITTELWERT");
            if (v != null)
            {
                MinMaxDef mmd;
                mmd = v.GetMinMaxDef();
                if (mmd != (MinMaxDef)null)
                {
                    v.SetMinMaxDef(value);
                    if (MittelwertfilterChanged != null) MittelwertfilterChanged(this, value);
                }
            }
        }
        /// <summary>
        /// Range read of MITTELWERT through the shared helper.
        /// </summary>
        public bool GetMittelwertfilter(ref MinMaxDef value, ref bool UserProgbar)
        {
            return GetAttribute("MITTELWERT", ref value, ref UserProgbar);
        }



        /// <summary>
        /// Ermittelt die moeglichen und die aktive Betriebsart
        /// </summary>
        /// <param name="betriebsarten">Liste der moeglichen Betriebsarten</param>
        /// <param name="aktivebetriebsart">in der aktuell eingestellt ist</param>
        public bool GetBetriebsarten(ref List<string> betriebsarten, ref string aktivebetriebsart, ref Boolean Userprogbar)
        {
            try
            {
                // All three outputs are reset first, so any failure path leaves an empty list, ""
                // and false rather than earlier values.
                betriebsarten.Clear();
                aktivebetriebsart = "";
                Userprogbar = false;

                // This is the sensor-wide BETRIEBSART at the root of the tree, separate from the
                // per-output BETRIEBSART nodes under KONFIGURATION or TYP_FREIGABE.
                PXVariant base_ba = GetAttribute("BETRIEBSART");
                if (base_ba == null)
                    return false;

                //Bereiche fuellen:
                PXVariant ba;
                int i = 0;
                // Index enumeration kept to the eight BA_* names.
                while ((ba = base_ba.GetAttribute(i++)) != null)
                {
                    if (ba.name == "BA_DIFFERENZ"
                        || ba.name == "BA_EINWEG_EMPFAENGER"
                        || ba.name == "BA_EINWEG_SENDER"
                        || ba.name == "BA_FUELLSTAND"
                        || ba.name == "BA_GESPERRT"
                        || ba.name == "BA_REFERENZ"
                        || ba.name == "BA_REFLEXSCHRANKE"
                        || ba.name == "BA_REFLEXTASTER")
                    {
                        betriebsarten.Add(ba.name);
                    }
                }
                // Userprogbar is set before the active mode is read, so it can be true on a call
                // that then returns false.
                Userprogbar = base_ba.GetUserprogbar();

                // aktive BA finden
                ActDef<string> actdef = new ActDef<string>();
                if (base_ba.GetAktiv(ref actdef) == true)
                {
                    aktivebetriebsart = actdef.Actual;
                }
                else
                {
                    return false;
                };
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Setzt die aktive Betriebsart
        /// </summary>
        public bool SetBetriebsartAktiv(string betriebsart)
        {
            PXVariant base_ba = GetAttribute("BETRIEBSART");

            if (base_ba == null) return false;

            ActDef<string> actdef = new ActDef<string>();
            // Only a successful read leads to the write and BetriebsartChanged. The value is not
            // checked against the names from GetBetriebsarten.
            if (base_ba.GetAktiv(ref actdef) == true)
            {
                actdef.Actual = betriebsart;
                base_ba.SetAktiv(actdef);
                if (BetriebsartChanged != null) BetriebsartChanged(this, betriebsart);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Liest den von einem Fuellstand- oder Reflexsensor HP auf Fixwert FW schaltet aus.
        /// </summary>
        /// <param name="paramter">HP</param>
        /// <param name="Userprogbar">Kann Parameter vom Benutzer geändert werden?</param>
        public bool GetSonderparameter(ref MinMaxDef paramter, ref Boolean Userprogbar)
        {
            PXVariant attr;
            attr = GetAttribute("SONDERPARAMETER");
            if (attr == null)
            {
                return false;
            }
            // paramter is overwritten before its null check, and Userprogbar is filled only on
            // success.
            paramter = attr.GetMinMaxDef();
            if (paramter == (MinMaxDef)null)
            {
                return false;
            }

            Userprogbar = attr.GetUserprogbar();

            return true;
        }
        /// <summary>
        /// Setzt den von einem Fuellstand- oder Reflexsensor HP auf Fixwert FW schaltet aus.
        /// </summary>
        /// <param name="paramter">HP</param>
        public bool SetSonderparameter(MinMaxDef paramter)
        {
            PXVariant attr;
            attr = GetAttribute("SONDERPARAMETER");
            if (attr == null)
            {
                return false;
            }
            // Requires an existing range before overwriting, the same guard the output-level range
            // setters use.
            MinMaxDef mmd = attr.GetMinMaxDef();
            if (mmd == (MinMaxDef)null)
            {
                return false;
            }

            attr.SetMinMaxDef(paramter);
            if (SonderparameterChanged != null) SonderparameterChanged(this, paramter);
            return true;
        }
        /// <summary>
        /// Setzt eine aktive Auswertemethode
        /// </summary>
        public bool SetAuswerteMethodeAktive(string methode)
        {
            PXVariant mesV = GetAttribute("AUSWERTEMETHODE");
            if (mesV == null)
            {
                return false;
            }
            ActDef<string> actdef = new ActDef<string>();
            // The active evaluation method is replaced only after a successful read, with no check
            // against the names from GetAuswertemethode.
            if (mesV.GetAktiv(ref actdef) == false)
            {
                return false;
            }
            actdef.Actual = methode;
            mesV.SetAktiv(actdef);
            if (AuswertemethodeChanged != null) AuswertemethodeChanged(this, methode);
            return true;
        }


        /// <summary>
        /// Nur FFTMP
        /// </summary>
        public bool GetAuswertemethode(ref List<string> methoden, ref string aktivemethode, ref bool UserProgbar)
        {
            try
            {
                // All outputs are reset before lookup, so a failure returns an empty list, "" and
                // false.
                methoden.Clear();
                aktivemethode = "";
                UserProgbar = false;

                PXVariant mes = GetAttribute("AUSWERTEMETHODE");
                if (mes == null)
                {
                    return false;
                }

                //Messmethode Bereiche fuellen:
                PXVariant m;
                int i = 0;
                while ((m = mes.GetAttribute(i++)) != null)
                {
                    // Three AM_* evaluation methods pass the filter.
                    if (m.name == "AM_ERSTES_ECHO"
                        || m.name == "AM_GROESSTE_AMPL"
                        || m.name == "AM_STABIL_ECHO")
                    {
                        methoden.Add(m.name);
                    }
                }

                ActDef<string> actdef = new ActDef<string>();
                if (mes.GetAktiv(ref actdef) == false)
                {
                    return false;
                }
                aktivemethode = actdef.Actual;
                // Unlike the other getters, the editable flag is read as the bool data of a PROG
                // child rather than through GetUserprogbar. If PROG is missing, the call throws
                // and the catch returns false, although aktivemethode has already been set.
                UserProgbar = mes.GetAttribute("PROG").GetData<bool>();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }


        /// <summary>
        /// Nur FFTMP
        /// </summary>
        public bool SetTempKomp(bool ein)
        {
            PXVariant mes = GetAttribute("TEMPKOMP");
            if (mes == null)
            {
                return false;
            }
            ActDef<bool> actdef = new ActDef<bool>();
            // A failed read of TEMPKOMP stops before the write, so no event fires.
            if (mes.GetAktiv(ref actdef) == false)
            {
                return false;
            }

            actdef.Actual = ein;
            mes.SetAktiv(actdef);
            if (TempKompChanged != null) TempKompChanged(this, ein);
            return true;
        }

        /// <summary>
        /// Nur FFTMP
        /// </summary>
        public bool GetTempKomp(ref bool ein, ref bool UserProgbar)
        {
            try
            {
                PXVariant mes = GetAttribute("TEMPKOMP");
                if (mes == null)
                {
                    return false;
                }
                ActDef<bool> actdef = new ActDef<bool>();
                // ein and UserProgbar are assigned only after the active value is read.
                if (mes.GetAktiv(ref actdef) == false)
                {
                    return false;
                }
                ein = actdef.Actual;
                UserProgbar = mes.GetUserprogbar();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Nur FFTMP
        /// </summary>
        public bool GetMesswertfilterung(ref bool filterung, ref bool UserProgbar)
        {
            PXVariant mes = GetAttribute("MESSWERTFILTER");
            if (mes == null)
            {
                return false;
            }
            ActDef<bool> actdef = new ActDef<bool>();
            // There is no try here: filterung and UserProgbar change only after a successful read
            // of MESSWERTFILTER.
            if (mes.GetAktiv(ref actdef) == false)
            {
                return false;
            }
            filterung = actdef.Actual;
            UserProgbar = mes.GetUserprogbar();
            return true;
        }

        /// <summary>
        /// Nur FFTMP
        /// </summary>
        public bool SetMesswertfilterung(bool filterung)
        {
            PXVariant mes = GetAttribute("MESSWERTFILTER");
            if (mes == null)
            {
                return false;
            }
            ActDef<bool> actdef = new ActDef<bool>();
            // The write and MesswertfilterungChanged happen only after a successful read.
            if (mes.GetAktiv(ref actdef) == false)
            {
                return false;
            }

            actdef.Actual = filterung;
            mes.SetAktiv(actdef);
            if (MesswertfilterungChanged != null) MesswertfilterungChanged(this, filterung);
        return true;
        }

        /// <summary>
        /// nur FFTMP
        /// </summary>
        public bool GetEchotoleranz(ref MinMaxDef value, ref bool UserProgbar)
        {
            PXVariant mes = GetAttribute("ECHOTOLERANZ");
            if (mes == null)
            {
                return false;
            }

            // Returns true as soon as ECHOTOLERANZ exists. There is no null test on the range
            // here, so value takes whatever GetMinMaxDef yields.
            value = mes.GetMinMaxDef();
            UserProgbar = mes.GetUserprogbar();
            return true;
        }

        /// <summary>
        /// nur FFTMP
        /// </summary>
        public bool SetEchotoleranz(MinMaxDef value)
        {
            PXVariant mes = GetAttribute("ECHOTOLERANZ");
            if (mes == null)
            {
                return false;
            }

            MinMaxDef mmd;
            // The range is read, but nothing depends on it: the new value is written and the event
            // raised whenever the node exists.
            mmd = mes.GetMinMaxDef();

            mes.SetMinMaxDef(value);

            if (EchotoleranzChanged != null) EchotoleranzChanged(this, value);
            return true;
        }

        /// <summary>
        /// nur FFTMP
        /// </summary>
        public bool GetEchobreiteMin(ref MinMaxDef value, ref bool UserProgbar)
        {
            PXVariant mes = GetAttribute("ECHOBREITEMIN");
            if (mes == null)
            {
                return false;
            }

            // Same contract as GetEchotoleranz, for ECHOBREITEMIN: true means only that the node
            // exists.
            value = mes.GetMinMaxDef();
            UserProgbar = mes.GetUserprogbar();
            return true;
        }

        /// <summary>
        /// nur FFTMP
        /// </summary>
        public bool SetEchobreiteMin(MinMaxDef value)
        {
            PXVariant mes = GetAttribute("ECHOBREITEMIN");
            if (mes == null)
            {
                return false;
            }

            MinMaxDef mmd;
            // Writes whenever ECHOBREITEMIN exists, without requiring an existing range.
            mmd = mes.GetMinMaxDef();

            mes.SetMinMaxDef(value);

            if (EchobreiteMinChanged != null) EchobreiteMinChanged(this, value);
            return true;
        }

        /// <summary>
        /// Ausblendbereich vom Sensor in mm als %-Wert des Messbereichs
        /// </summary>
        public bool GetBlindbereich1(ref MinMaxDef anfang, ref MinMaxDef ende, ref bool UserProgbar)
        {
            // Start and end are the ANFANG and ENDE children of the one BLINDBEREICH1 node, which
            // is looked up twice here. Both children must exist and hold ranges.
            PXVariant manfang = GetAttribute("BLINDBEREICH1");
            PXVariant mende = GetAttribute("BLINDBEREICH1");

            PXVariant vanfang = manfang == null ? null : manfang.GetAttribute("ANFANG");
            PXVariant vende = mende == null ? null : mende.GetAttribute("ENDE");

            if (vanfang == null || vende == null)
            {
                return false;
            }
            // anfang and ende are both assigned before the null check, so either can come back
            // null on a false result.
            anfang = vanfang.GetMinMaxDef();
            ende = vende.GetMinMaxDef();
            if (anfang == (MinMaxDef)null || ende == (MinMaxDef)null)
            {
                return false;
            }
            // The editable flag is taken from the BLINDBEREICH1 parent, not from its children.
            UserProgbar = manfang.GetUserprogbar();
            return true;
        }

        /// <summary>
        /// Ausblendbereich vom Sensor in mm als %-Wert des Messbereichs
        /// </summary>
        public bool GetBlindbereich2(ref MinMaxDef anfang, ref MinMaxDef ende, ref bool UserProgbar)
        {
            // Same lookup as GetBlindbereich1, against BLINDBEREICH2.
            PXVariant manfang = GetAttribute("BLINDBEREICH2");
            PXVariant mende = GetAttribute("BLINDBEREICH2");

            PXVariant vanfang = manfang == null ? null : manfang.GetAttribute("ANFANG");
            PXVariant vende = mende == null ? null : mende.GetAttribute("ENDE");

            if (vanfang == null || vende == null)
            {
                return false;
            }
            anfang = vanfang.GetMinMaxDef();
            ende = vende.GetMinMaxDef();
            if (anfang == (MinMaxDef)null || ende == (MinMaxDef)null)
            {
                return false;
            }
            UserProgbar = manfang.GetUserprogbar();
            return true;
        }

        /// <summary>
        /// Ausblendbereich vom Sensor einstellen in mm als %-Wert des Messbereichs
        /// </summary>
        public bool SetBlindbereich1(MinMaxDef anfang, MinMaxDef ende)
        {
            PXVariant manfang = GetAttribute("BLINDBEREICH1");
            PXVariant mende = GetAttribute("BLINDBEREICH1");


            PXVariant vanfang = manfang == null ? null : manfang.GetAttribute("ANFANG");
            PXVariant vende = mende == null ? null : mende.GetAttribute("ENDE");

            if (vanfang == null || vende == null)
            {
                return false;
            }
            // The current ranges are read, but the writes below go ahead whenever both children
            // exist, with no precondition on the old values.
            MinMaxDef anf = vanfang.GetMinMaxDef();
            MinMaxDef en = vende.GetMinMaxDef();

            bool aenderungA=false;
            bool aenderungE=false;
            // Start is written before end, and both events fire only after both writes, so
            // subscribers always see the complete new range.
            vanfang.SetMinMaxDef(anfang);
            aenderungA = true;
            vende.SetMinMaxDef(ende);
            aenderungE = true;
            if (aenderungA && Blindbereich1AnfangChanged != null) Blindbereich1AnfangChanged(this, anfang);
            if (aenderungE && Blindbereich1EndeChanged != null) Blindbereich1EndeChanged(this, ende);
            return true;
        }

        /// <summary>
        /// Ausblendbereich vom Sensor einstellen in mm als %-Wert des Messbereichs
        /// </summary>
        public bool SetBlindbereich2(MinMaxDef anfang, MinMaxDef ende)
        {

            // Same sequence as SetBlindbereich1, for BLINDBEREICH2 and its own pair of events.
            PXVariant manfang = GetAttribute("BLINDBEREICH2");
            PXVariant mende = GetAttribute("BLINDBEREICH2");


            PXVariant vanfang = manfang == null ? null : manfang.GetAttribute("ANFANG");
            PXVariant vende = mende == null ? null : mende.GetAttribute("ENDE");

            if (vanfang == null || vende == null)
            {
                return false;
            }
            // As in SetBlindbereich1, the values read here do not gate the writes.
            MinMaxDef anf = vanfang.GetMinMaxDef();
            MinMaxDef en = vende.GetMinMaxDef();

            bool aenderungA = false;
            bool aenderungE = false;
            vanfang.SetMinMaxDef(anfang);
            aenderungA = true;
            vende.SetMinMaxDef(ende);
            aenderungE = true;
            if (aenderungA && Blindbereich2AnfangChanged != null) Blindbereich2AnfangChanged(this, anfang);
            if (aenderungE && Blindbereich2EndeChanged != null) Blindbereich2EndeChanged(this, ende);
            return true;
        }

        #endregion

        /// <summary>
        /// Each event is paired with its own delegate type, whose first argument is the sensor that
        /// changed. The setters above raise each event only after the tree was written and only
        /// when it has subscribers, so handlers observe the new value already stored.
        /// </summary>
        public event SonderparameterChangedDel SonderparameterChanged;
        public delegate void SonderparameterChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event SyncAdresseChangedDel SyncAdresseChanged;
        public delegate void SyncAdresseChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event SyncAnzahlChangedDel SyncAnzahlChanged;
        public delegate void SyncAnzahlChangedDel(PXSonicSensor sensor, MinMaxDef value);


        public event FSMBetriebsartChangedDel FSMBetriebsartChanged;
        public delegate void FSMBetriebsartChangedDel(PXSonicSensor sensor, string FSMBetriebsart);

        public event TeachInBetriebsartChangedDel TeachInBetriebsartChanged;
        public delegate void TeachInBetriebsartChangedDel(PXSonicSensor sensor, string TeachInBetriebsart);

        public event AlarmEchoamplitudeChangedDel AlarmEchoamplitudeChanged;
        public delegate void AlarmEchoamplitudeChangedDel(PXSonicSensor sensor, string ausgang, MinMaxDef value);

        public event AnalogausgangKEVerhaltenChangedDel AnalogausgangKEVerhaltenChanged;
        public delegate void AnalogausgangKEVerhaltenChangedDel(PXSonicSensor sensor, string ausgang, bool wert);

        public event AnalogausgangNahVerhaltenChangedDel AnalogausgangNahVerhaltenChanged;
        public delegate void AnalogausgangNahVerhaltenChangedDel(PXSonicSensor sensor, string ausgang, bool wert);

        public event AnalogausgangFernVerhaltenChangedDel AnalogausgangFernVerhaltenChanged;
        public delegate void AnalogausgangFernVerhaltenChangedDel(PXSonicSensor sensor, string ausgang, bool wert);

        public event AnalogausgangFrequAuflChangedDel AnalogausgangFrequAuflChanged;
        public delegate void AnalogausgangFrequAuflChangedDel(PXSonicSensor sensor, string ausgang, bool wert);

        public event AnalogausgangKennlinieChangedDel AnalogausgangKennlinieChanged;
        public delegate void AnalogausgangKennlinieChangedDel(PXSonicSensor sensor, string ausgang, bool wert);

        public event AnalogausgangBetriebsartChangedDel AnalogausgangBetriebsartChanged;
        public delegate void AnalogausgangBetriebsartChangedDel(PXSonicSensor sensor, string ausgang, string analogbetriebsart);

        public event AnalogAnfangChangedDel AnalogAnfangChanged;
        public delegate void AnalogAnfangChangedDel(PXSonicSensor sensor, string ausgang, MinMaxDef value);

        public event AnalogEndeChangedDel AnalogEndeChanged;
        public delegate void AnalogEndeChangedDel(PXSonicSensor sensor, string ausgang, MinMaxDef value);

        public event EchotoleranzChangedDel EchotoleranzChanged;
        public delegate void EchotoleranzChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event Blindbereich1AnfangChangedDel Blindbereich1AnfangChanged;
        public delegate void Blindbereich1AnfangChangedDel(PXSonicSensor sensor, MinMaxDef anfang);

        public event Blindbereich1EndeChangedDel Blindbereich1EndeChanged;
        public delegate void Blindbereich1EndeChangedDel(PXSonicSensor sensor, MinMaxDef ende);

        public event Blindbereich2AnfangChangedDel Blindbereich2AnfangChanged;
        public delegate void Blindbereich2AnfangChangedDel(PXSonicSensor sensor, MinMaxDef anfang);

        public event Blindbereich2EndeChangedDel Blindbereich2EndeChanged;
        public delegate void Blindbereich2EndeChangedDel(PXSonicSensor sensor, MinMaxDef ende);

        public event SchaltbetriebsartChangedDel SchaltbetriebsartChanged;
        public delegate void SchaltbetriebsartChangedDel(PXSonicSensor sensor, string schaltausgang, string schaltbetriebsart);

        public event SchaltausgangSchliesserChangedDel SchaltausgangSchliesserChanged;
        public delegate void SchaltausgangSchliesserChangedDel(PXSonicSensor sensor, string schaltausgang, bool schliesser);

        public event SchaltausgangNPNChangedDel SchaltausgangNPNChanged;
        public delegate void SchaltausgangNPNChangedDel(PXSonicSensor sensor, bool npn);

        public event MesswertfilterungChangedDel MesswertfilterungChanged;
        public delegate void MesswertfilterungChangedDel(PXSonicSensor sensor, bool filterung);

        public event AuswertemethodeChangedDel AuswertemethodeChanged;
        public delegate void AuswertemethodeChangedDel(PXSonicSensor sensor, string auswertemethode);

        public event BetriebsartChangedDel BetriebsartChanged;
        public delegate void BetriebsartChangedDel(PXSonicSensor sensor, string betriebsart);

        public event PotiEinstellbereichAnfangChangedDel PotiEinstellbereichAnfangChanged;
        public delegate void PotiEinstellbereichAnfangChangedDel(PXSonicSensor sensor, MinMaxDef anfang);

        public event PotiEinstellbereichEndeChangedDel PotiEinstellbereichEndeChanged;
        public delegate void PotiEinstellbereichEndeChangedDel(PXSonicSensor sensor, MinMaxDef ende);

        public event Poti1ChangedDel Poti1Changed;
        public delegate void Poti1ChangedDel(PXSonicSensor sensor, string einstellung);

        public event Poti2ChangedDel Poti2Changed;
        public delegate void Poti2ChangedDel(PXSonicSensor sensor, string einstellung);

        public event TempKompChangedDel TempKompChanged;
        public delegate void TempKompChangedDel(PXSonicSensor sensor, bool kompensation);

        public event BlindzoneChangedDel BlindzoneChanged;
        public delegate void BlindzoneChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event ErfassungsbereichChangedDel ErfassungsbereichChanged;
        public delegate void ErfassungsbereichChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event MindestamplitudeChangedDel MindestamplitudeChanged;
        public delegate void MindestamplitudeChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event SchallkeuleChangedDel SchallkeuleChanged;
        public delegate void SchallkeuleChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event MesszyklusChangedDel MesszyklusChanged;
        public delegate void MesszyklusChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event MittelwertfilterChangedDel MittelwertfilterChanged;
        public delegate void MittelwertfilterChangedDel(PXSonicSensor sensor, MinMaxDef value);

        public event EchobreiteMinChangedDel EchobreiteMinChanged;
        public delegate void EchobreiteMinChangedDel(PXSonicSensor sensor, MinMaxDef value);

        /// <summary>
        /// The switch-point events identify the output by its pin number as int, while the
        /// hysteresis and delay events below pass the output name.
        /// </summary>
        public event Schaltpunkt1ChangedDel Schaltpunkt1Changed;
        public delegate void Schaltpunkt1ChangedDel(PXSonicSensor sensor, int pin, MinMaxDef value);

        public event Schaltpunkt2ChangedDel Schaltpunkt2Changed;
        public delegate void Schaltpunkt2ChangedDel(PXSonicSensor sensor, int pin, MinMaxDef value);

        public event HystereseWertChangedDel HystereseWertChanged;
        public delegate void HystereseWertChangedDel(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, MinMaxDef wert);

        public event HystereseAktiverTypChangedDel HystereseAktiverTypChanged;
        public delegate void HystereseAktiverTypChangedDel(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, string aktiverTyp);

        public event EinschaltverzoegerungChangedDel EinschaltverzoegerungChanged;
        public delegate void EinschaltverzoegerungChangedDel(PXSonicSensor sensor, string schaltausgang, MinMaxDef mmx);

        public event AusschaltverzoegerungChangedDel AusschaltverzoegerungChanged;
        public delegate void AusschaltverzoegerungChangedDel(PXSonicSensor sensor, string schaltausgang, MinMaxDef mmx);
        // OBJ_FACTORY_DFLT
        public const byte OBJ_FACTORY_DFLT = 12;
        /// <summary>
        /// Each OBJ_ code constant is paired with an _EXP constant of the same stem. The methods of
        /// this class address the tree by string keys and do not read any of these byte values.
        /// </summary>
        public const byte OBJ_FACTORY_DFLT_EXP = 1;


        // OBJ_SENSOR_ID 
        public const byte OBJ_SENSOR_ID = 8;
        public const byte OBJ_SENSOR_ID_EXP = 8;


        // OBJ_ERROR
        public const byte OBJ_ERROR = 14;
        public const byte OBJ_ERROR_EXP = 9;

        // OBJ_MESSWERT
        public const byte OBJ_MESSWERT = 16;
        public const byte OBJ_MESSWERT_EXP = 7;

        // OBJ_ECHO1
        public const byte OBJ_ECHO1 = 17;
        public const byte OBJ_ECHO1_EXP = 10;

        // OBJ_ECHO3
        public const byte OBJ_ECHO3 = 18;
        public const byte OBJ_ECHO3_EXP = 18;

        // OBJ_ECHO5
        public const byte OBJ_ECHO5 = 19;
        public const byte OBJ_ECHO5_EXP = 26;


        // OBJ_FUNKT_MESSUNG
        public const byte OBJ_FUNKT_MESSUNG = 32;
        public const byte OBJ_FUNKT_MESSUNG_EXP = 3;


        // OBJ_ERF_ANFANG
        public const byte OBJ_ERF_ANFANG = 34;
        public const byte OBJ_ERF_ANFANG_EXP = 4;

        // OBJ_ERF_ENDE
        public const byte OBJ_ERF_ENDE = 35;
        public const byte OBJ_ERF_ENDE_EXP = 4;

        // OBJ_BLINDBEREICH1_ANFANG 
        public const byte OBJ_BLINDBEREICH1_ANFANG = 36;
        public const byte OBJ_BLINDBEREICH1_ANFANG_EXP = 4;

        // OBJ_BLINDBEREICH1_ENDE
        public const byte OBJ_BLINDBEREICH1_ENDE = 37;
        public const byte OBJ_BLINDBEREICH1_ENDE_EXP = 4;

        // OBJ_BLINDBEREICH2_ANFANG
        public const byte OBJ_BLINDBEREICH2_ANFANG = 38;
        public const byte OBJ_BLINDBEREICH2_ANFANG_EXP = 4;

        // OBJ_BLINDBEREICH2_ENDE
        public const byte OBJ_BLINDBEREICH2_ENDE = 39;
        public const byte OBJ_BLINDBEREICH2_ENDE_EXP = 4;

        // OBJ_ZYKLUSZEIT
        public const byte OBJ_ZYKLUSZEIT = 40;
        public const byte OBJ_ZYKLUSZEIT_EXP = 3;

        // OBJ_FILTERTIEFE
        public const byte OBJ_FILTERTIEFE = 41;
        public const byte OBJ_FILTERTIEFE_EXP = 3;

        // OBJ_ECHOTOLERANZ
        public const byte OBJ_ECHOTOLERANZ = 42;
        public const byte OBJ_ECHOTOLERANZ_EXP = 4;

        // OBJ_ECHOAMPL_MIN
        public const byte OBJ_ECHOAMPL_MIN = 43;
        public const byte OBJ_ECHOAMPL_MIN_EXP = 3;

        // OBJ_ECHOBREITE_MIN
        public const byte OBJ_ECHOBREITE_MIN = 44;
        public const byte OBJ_ECHOBREITE_MIN_EXP = 3;

        // OBJ_ECHOAMPLITUDEALARM
        public const byte OBJ_ECHOAMPLITUDEALARM = 45;
        public const byte OBJ_ECHOAMPLITUDEALARM_EXP = 3;

        // OBJ_SONDERFUNKTION
        public const byte OBJ_SONDERFUNKTION = 46;
        public const byte OBJ_SONDERFUNKTION_EXP = 4;

        // OBJ_SCHALLKEULE
        public const byte OBJ_SCHALLKEULE = 47;
        public const byte OBJ_SCHALLKEULE_EXP = 3;

        // OBJ_ID_SCHALT
        public const byte OBJ_ID_SCHALT = 64;
        public const byte OBJ_ID_SCHALT_EXP = 3;

        // OBJ_FUNKT_HYST
        public const byte OBJ_FUNKT_HYST = 65;
        public const byte OBJ_FUNKT_HYST_EXP = 3;

        // OBJ_S1_SP1
        public const byte OBJ_S1_SP1 = 66;
        public const byte OBJ_S1_SP1_EXP = 4;

        // OBJ_S1_SP1_HYST
        public const byte OBJ_S1_SP1_HYST = 67;
        public const byte OBJ_S1_SP1_HYST_EXP = 4;

        // OBJ_S1_SP2
        public const byte OBJ_S1_SP2 = 68;
        public const byte OBJ_S1_SP2_EXP = 4;

        // OBJ_S1_SP2_HYST
        public const byte OBJ_S1_SP2_HYST = 69;
        public const byte OBJ_S1_SP2_HYST_EXP = 4;

        // OBJ_S2_SP1
        public const byte OBJ_S2_SP1 = 70;
        public const byte OBJ_S2_SP1_EXP = 4;

        // OBJ_S2_SP1_HYST
        public const byte OBJ_S2_SP1_HYST = 71;
        public const byte OBJ_S2_SP1_HYST_EXP = 4;

        // OBJ_S2_SP2
        public const byte OBJ_S2_SP2 = 72;
        public const byte OBJ_S2_SP2_EXP = 4;

        // OBJ_S2_SP2_HYST
        public const byte OBJ_S2_SP2_HYST = 73;
        public const byte OBJ_S2_SP2_HYST_EXP = 4;

        // OBJ_S1_VZE
        public const byte OBJ_S1_VZE = 74;
        public const byte OBJ_S1_VZE_EXP = 3;

        // OBJ_S1_VZA
        public const byte OBJ_S1_VZA = 75;
        public const byte OBJ_S1_VZA_EXP = 3;

        // OBJ_S2_VZE
        public const byte OBJ_S2_VZE = 76;
        public const byte OBJ_S2_VZE_EXP = 3;

        // OBJ_S2_VZA
        public const byte OBJ_S2_VZA = 77;
        public const byte OBJ_S2_VZA_EXP = 3;

        // OBJ_ID_ANALOG
        public const byte OBJ_ID_ANALOG = 78;
        public const byte OBJ_ID_ANALOG_EXP = 3;

        // OBJ_MESSBEREICH_ANFANG
        public const byte OBJ_MESSBEREICH_ANFANG = 79;
        public const byte OBJ_MESSBEREICH_ANFANG_EXP = 4;

        // OBJ_MESSBEREICH_ENDE
        public const byte OBJ_MESSBEREICH_ENDE = 80;
        public const byte OBJ_MESSBEREICH_ENDE_EXP = 4;


        // OBJ_FUNKT_XI
        public const byte OBJ_FUNKT_XI = 96;
        public const byte OBJ_FUNKT_XI_EXP = 3;

        // OBJ_SYNC_ADDR
        public const byte OBJ_SYNC_ADDR = 97;
        public const byte OBJ_SYNC_ADDR_EXP = 3;

        // OBJ_SYNC_ANZAHL
        public const byte OBJ_SYNC_ANZAHL = 98;
        public const byte OBJ_SYNC_ANZAHL_EXP = 3;

        // OBJ_FUNKT_POTI
        public const byte OBJ_FUNKT_POTI = 99;
        public const byte OBJ_FUNKT_POTI_EXP = 3;

        // OBJ_EINSTELLBEREICH_ANFANG
        public const byte OBJ_EINSTELLBEREICH_ANFANG = 100;
        public const byte OBJ_EINSTELLBEREICH_ANFANG_EXP = 4;

        // OBJ_EINSTELLBEREICH_ENDE
        public const byte OBJ_EINSTELLBEREICH_ENDE = 101;
        public const byte OBJ_EINSTELLBEREICH_ENDE_EXP = 4;

        // Status fuer FFTMP
        // OBJ_STATUS_MESSUNG
        public const byte OBJ_STATUS_MESSUNG = 112;
        public const byte OBJ_STATUS_MESSUNG_EXP = 3;
        // OBJ_STATUS_ABGLEICH
        public const byte OBJ_STATUS_ABGLEICH = 113;
        public const byte OBJ_STATUS_ABGLEICH_EXP = 3;
        // OBJ_STATUS_FEHLER
        public const byte OBJ_STATUS_FEHLER = 114;
        public const byte OBJ_STATUS_FEHLER_EXP = 3;

    }
}
