/*
 * Builds and edits a tree of named PXVariant nodes that describes a sonic sensor, working on the
 * Root tree inherited from PXSonicSensor, and hands the result out as a PXSonicSensor through
 * GetSonicSensor. Most methods follow one find-or-create pattern: look up a named child with
 * GetAttribute, create and attach it with AddPXVariant or AddAttribute if it is missing, then put
 * data, a MinMaxDef, an active value (ActDef) or a user-programmable flag on it. Sensor-wide
 * settings hang directly under the sensor. Output settings sit under an AUSGANG node with one PIN
 * node per pin, and below each pin are TYP_SCHALT, TYP_ANALOG, TYP_FREIGABE or caller-named type
 * children. Many output methods only navigate and never create, so CreateAusgang,
 * AddAnalogAnfangEnde or AddFreigabeAnschluss must build the pin subtree before they are called.
 */
using System;

namespace GalveRix
{
    /// <summary>
    /// Mutable builder over the inherited PXSonicSensor tree. Every Add/Set method writes into that
    /// tree in place, and GetSonicSensor turns the builder into a plain PXSonicSensor.
    /// </summary>
    public class PXSonicSensorCreator : PXSonicSensor
    {
        public PXSonicSensorCreator()
            : base()
        {
        }

        /// <summary>
        /// Takes over the content of a generic PXSensor. No base call is written, so the
        /// parameterless PXSonicSensor constructor runs first. Root is then replaced by a fresh
        /// PXVariant that receives a deep copy of the source's attributes and the source root's
        /// name.
        /// </summary>
        public PXSonicSensorCreator(PXSensor sensor)
        {
            this.Root = new PXVariant();
            // The field is passed by ref so that deepcopy can assign the new root's attributes
            // reference itself, not only change the collection it points to.
            deepcopy(ref this.Root.attributes, sensor.Root.attributes);
            this.Root.name = sensor.Root.name;
        }

        /// <summary>
        /// Copy from another sonic sensor is left entirely to the base copy constructor, so the
        /// result is whatever PXSonicSensor(PXSonicSensor) builds.
        /// </summary>
        public PXSonicSensorCreator(PXSonicSensor sensor) :
            base(sensor)
        {
        }
            
        /// <summary>
        /// Produces the finished sensor by passing this builder, which is itself a PXSonicSensor,
        /// to the PXSonicSensor constructor.
        /// </summary>
        public PXSonicSensor GetSonicSensor()
        {
            return new PXSonicSensor(this);
        }
       
        #region Root-Attribute

        /// <summary>
        /// Find-or-create on the root attribute MAXMESSWERTOBJECTID, then stores the string on it.
        /// A second call finds the same node and calls SetData on it again, so no second
        /// MAXMESSWERTOBJECTID node is added.
        /// </summary>
        public void AddMaxMesswertObjekt(string MesswertObjectID)
        {
            PXVariant obj = GetAttribute("MAXMESSWERTOBJECTID");
            if (obj == null)
            {
                obj = new PXVariant();
                obj.name = "MAXMESSWERTOBJECTID";
                AddPXVariant(obj);
            }
            obj.SetData<string>(MesswertObjectID);
        }

        /// <summary>
        /// Same find-or-create-then-SetData pattern as AddMaxMesswertObjekt, on the root attribute
        /// BESCHREIBUNG.
        /// </summary>
        public void AddBeschreibung(string str)
        {
            PXVariant obj = GetAttribute("BESCHREIBUNG");
            if (obj == null)
            {
                obj = new PXVariant();
                obj.name = "BESCHREIBUNG";
                AddPXVariant(obj);
            }
            obj.SetData<string>(str);
        }

        /// <summary>
        /// Same pattern on the root attribute MLFB. The string is stored unchanged.
        /// </summary>
        public void AddMLFB(string mlfb)
        {
            PXVariant MLFB = GetAttribute("MLFB");
            if (MLFB == null)
            {
                MLFB = new PXVariant();
                MLFB.name = "MLFB";
                AddPXVariant(MLFB);
            }
            MLFB.SetData<string>(mlfb);
        }

        /// <summary>
        /// Packs the six byte arguments into one SensorID value and stores it as typed data on the
        /// SENSORID root attribute. The whole SensorID goes into a single node, not one node per
        /// field.
        /// </summary>
        public void AddSensorID(byte Bauform, byte Wandler, byte Schaltausgang, byte Analogausgang, byte Hardware, byte Firmware)
        {
            SensorID sid = new SensorID();
            sid.Bauform = Bauform;
            sid.Wandler = Wandler;
            sid.Schaltausgang = Schaltausgang;
            sid.Analogausgang = Analogausgang;
            sid.HardwareAusgabestand = Hardware;
            sid.FirmwareVersion = Firmware;
            // The SensorID is built before the lookup, so a repeat call stores a freshly built
            // value on the existing SENSORID node.
            PXVariant sids = GetAttribute("SENSORID");
            if (sids == null)
            {
                sids = new PXVariant();
                sids.name = "SENSORID";
                AddPXVariant(sids);
            }
            sids.SetData<SensorID>(sid);
        }

        /// <summary>
        /// Stores the count as a ushort on ANZAHL_LEDS. That limits it to 0 through 65535.
        /// </summary>
        public void AddNumsOfLEDs(ushort num)
        {
            PXVariant LEDs = GetAttribute("ANZAHL_LEDS");
            if (LEDs == null)
            {
                LEDs = new PXVariant();
                LEDs.name = "ANZAHL_LEDS";
                AddPXVariant(LEDs);
            }
            LEDs.SetData<ushort>(num);
        }

        #region Sensor-Root-Attribute
        /// <summary>
        /// Root-level range setting: find-or-create ZYKLUSZEIT, then attach the MinMaxDef and the
        /// user-programmable flag. A repeat call reuses the node but calls AddMinMaxDef and
        /// AddUserProgbar on it again.
        /// </summary>
        public void AddZykluszeit(MinMaxDef mmx,bool userprog)
        {
            PXVariant zkt = GetAttribute("ZYKLUSZEIT");
            if (zkt == null)
            {
                zkt = new PXVariant();
                zkt.name = "ZYKLUSZEIT";
                AddPXVariant(zkt);
            }
            zkt.AddMinMaxDef(mmx);
            zkt.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Same range-plus-flag pattern as AddZykluszeit, under BLINDZONE.
        /// </summary>
        public void AddBlindzone(MinMaxDef mmx, bool userprog)
        {
            PXVariant blzn = GetAttribute("BLINDZONE");
            if (blzn == null)
            {
                blzn = new PXVariant();
                blzn.name = "BLINDZONE";
                AddPXVariant(blzn);
            }
            blzn.AddMinMaxDef(mmx);
            blzn.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Same range-plus-flag pattern, under the attribute named ERFASSUNG.
        /// </summary>
        public void AddErfassungsbereich(MinMaxDef mmx, bool userprog)
        {
            PXVariant erfbereich = GetAttribute("ERFASSUNG");
            if (erfbereich == null)
            {
                erfbereich = new PXVariant();
                erfbereich.name = "ERFASSUNG";
                AddPXVariant(erfbereich);
            }
            erfbereich.AddMinMaxDef(mmx);
            erfbereich.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Same range-plus-flag pattern, under MINDAMPLI.
        /// </summary>
        public void AddMindestamplitude(MinMaxDef mmx, bool userprog)
        {
            PXVariant ampli = GetAttribute("MINDAMPLI");
            if (ampli == null)
            {
                ampli = new PXVariant();
                ampli.name = "MINDAMPLI";
                AddPXVariant(ampli);
            }
            ampli.AddMinMaxDef(mmx);
            ampli.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Same range-plus-flag pattern, under SCHALLKEULE.
        /// </summary>
        public void AddSchallkeule(MinMaxDef mmx, bool userprog)
        {
            PXVariant schall = GetAttribute("SCHALLKEULE");
            if (schall == null)
            {
                schall = new PXVariant();
                schall.name = "SCHALLKEULE";
                AddPXVariant(schall);
            }
            schall.AddMinMaxDef(mmx);
            schall.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Same range-plus-flag pattern, under MITTELWERT.
        /// </summary>
        public void AddMittelwertfilter(MinMaxDef mmx, bool userprog)
        {                        
            PXVariant mittel = GetAttribute("MITTELWERT");
            if (mittel == null)
            {
                mittel = new PXVariant();
                mittel.name = "MITTELWERT";
                AddPXVariant(mittel);
            }
            mittel.AddMinMaxDef(mmx);
            mittel.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Registers one selectable mode. The root BETRIEBSART node gets one child per mode ID, and
        /// that child is looked up by the ID itself. Together with SetBetriebsartUserProg and
        /// AddBetriebsartAktiv, this builds the list of modes, the flag and the active choice on
        /// the same BETRIEBSART node.
        /// </summary>
        public void AddBetriebsart(string BetriebsartID)
        {
            PXVariant betriebsart = GetAttribute("BETRIEBSART");
            if (betriebsart == null)
            {
                betriebsart = new PXVariant();
                betriebsart.name = "BETRIEBSART";
                AddPXVariant(betriebsart);
            }
            PXVariant aktbetriebsart = betriebsart.GetAttribute(BetriebsartID);
            if (aktbetriebsart == null)
            {
                aktbetriebsart = new PXVariant();
                // The two-argument AddPXVariant attaches the new mode node under BETRIEBSART, not
                // under the root.
                AddPXVariant(betriebsart, aktbetriebsart);
            }
            // The name is assigned after the node is attached, and it is assigned for found nodes
            // too. For a found node this rewrites the same ID it was found by.
            aktbetriebsart.name = BetriebsartID;
        }

        /// <summary>
        /// Puts the flag on the BETRIEBSART node itself, not on a mode child. The node is created
        /// if missing, so this can run before or after any AddBetriebsart call.
        /// </summary>
        public void SetBetriebsartUserProg(bool Userprogbar)
        {
            PXVariant betriebsart = GetAttribute("BETRIEBSART");
            if (betriebsart == null)
            {
                betriebsart = new PXVariant();
                betriebsart.name = "BETRIEBSART";
                AddPXVariant(betriebsart);
            }
            betriebsart.AddUserProgbar(Userprogbar);
        }

        /// <summary>
        /// Marks a mode as the active one. The mode child is created first if missing, so the
        /// active value always names a child that exists. For example, on an empty tree
        /// AddBetriebsartAktiv("A") creates BETRIEBSART, creates child A, then calls AddAktiv on
        /// BETRIEBSART with Actual "A".
        /// </summary>
        public void AddBetriebsartAktiv(string betriebsart)
        {
            PXVariant hbetriebsart = GetAttribute("BETRIEBSART");
            if (hbetriebsart == null)
            {
                hbetriebsart = new PXVariant();
                hbetriebsart.name = "BETRIEBSART";
                AddPXVariant(hbetriebsart);
            }
            PXVariant b = hbetriebsart.GetAttribute(betriebsart);
            if (b == null)
            {
                b = new PXVariant();
                b.name = betriebsart;
                AddPXVariant(hbetriebsart, b);
            }            
            ActDef<string> a = new ActDef<string>();
            a.Actual = betriebsart;
            // The active value goes on the parent BETRIEBSART node, not on the mode child.
            hbetriebsart.AddAktiv(a);
        }

        /// <summary>
        /// Range-plus-flag pattern under SONDERPARAMETER.
        /// </summary>
        public void AddSonderparameter(MinMaxDef paramter, bool UserProgbar)
        {
            PXVariant spz = GetAttribute("SONDERPARAMETER");
            if (spz == null)
            {
                spz = new PXVariant();
                spz.name = "SONDERPARAMETER";
                AddPXVariant(spz);
            }
            spz.AddMinMaxDef(paramter);
            spz.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Adds one selectable evaluation method as a named child of AUSWERTEMETHODE. Only the
        /// child's existence is recorded, with no data on it, and a repeat call with the same name
        /// adds nothing.
        /// </summary>
        public void AddAuswertemethode(string auswertemethode)
        {
            PXVariant am = GetAttribute("AUSWERTEMETHODE");
            if (am == null)
            {
                am = new PXVariant();
                am.name = "AUSWERTEMETHODE";
                AddPXVariant(am);
            }
            PXVariant b = am.GetAttribute(auswertemethode);
            if (b == null)
            {
                b = new PXVariant();
                b.name = auswertemethode;
                AddPXVariant(am, b);
            }
        }

        /// <summary>
        /// Flag on the AUSWERTEMETHODE node itself. The node is created if missing, so call order
        /// relative to AddAuswertemethode does not matter.
        /// </summary>
        public void AddAuswertemethodeUserprog(bool Userprogbar)
        {
            PXVariant am = GetAttribute("AUSWERTEMETHODE");
            if (am == null)
            {
                am = new PXVariant();
                am.name = "AUSWERTEMETHODE";
                AddPXVariant(am);
            }
            am.AddUserProgbar(Userprogbar);
        }

        /// <summary>
        /// Ensures the method child exists, then records its name as the active value on the
        /// AUSWERTEMETHODE parent. The ActDef is built through its constructor here instead of by
        /// setting Actual.
        /// </summary>
        public void AddAuswertemethodeAktiv(string auswertemethode)
        {
            PXVariant am = GetAttribute("AUSWERTEMETHODE");
            if (am == null)
            {
                am = new PXVariant();
                am.name = "AUSWERTEMETHODE";
                AddPXVariant(am);
            }
            PXVariant b = am.GetAttribute(auswertemethode);
            if (b == null)
            {
                b = new PXVariant();
                b.name = auswertemethode;
                AddPXVariant(am, b);
            }
            am.AddAktiv(new ActDef<string>(auswertemethode));
        }

        /// <summary>
        /// MESSWERTFILTER holds an on/off value as ActDef&lt;bool&gt; instead of a MinMaxDef range,
        /// plus the user-programmable flag.
        /// </summary>
        public void AddMesswertfilterung(bool filterung, bool userprog)
        {
            PXVariant mfil = GetAttribute("MESSWERTFILTER");
            if (mfil == null)
            {
                mfil = new PXVariant();
                mfil.name = "MESSWERTFILTER";
                AddPXVariant(mfil);
            }
            mfil.AddAktiv(new ActDef<bool>(filterung));
            mfil.AddUserProgbar(userprog);
        }
        
        /// <summary>
        /// Removes a root attribute by name through RemovePXVariant. A name that GetAttribute does
        /// not find, null result included, leaves the tree unchanged.
        /// </summary>
        public void RemoveAttribute(string attribute)
        {
            PXVariant obj = GetAttribute(attribute);
            if (obj != null)
            {
                RemovePXVariant(obj);
            }
        }

        #endregion

        #region Соnfiguration-AttributeBereich

        /// <summary>
        /// Unlike the other root setters, this one does no lookup first. It attaches a new TEMPKOMP
        /// node on each call, then sets its boolean active value and flag, so two calls leave two
        /// TEMPKOMP nodes.
        /// </summary>
        public void AddTempKomp(bool ein,bool UserProgbar)
        {
            PXVariant obj = new PXVariant();
            obj.name = "TEMPKOMP";
            AddPXVariant(obj);
            obj.AddAktiv(new ActDef<bool>(ein));
            obj.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Generic form of the root range-plus-flag pattern, taking the attribute name as a
        /// parameter. It returns true on every path.
        /// </summary>
        private bool AddRootAttribute(string attribute, MinMaxDef value, bool Userprogbar)
        {            
            PXVariant attrib = GetAttribute(attribute);
            if (attrib == null)
            {
                attrib = new PXVariant();
                attrib.name = attribute;
                AddPXVariant(attrib);
            }
            attrib.AddMinMaxDef(value);
            attrib.AddUserProgbar(Userprogbar);
            return true;              
        }

        #endregion

        #endregion
        /// <summary>
        /// Findet oder erstellt für IO-Linkports einen Ausgang mit seinen Typ.
        /// </summary>
        public PXVariant CreateAusgang(ushort pin, string typ, string ausgang)
        {
            // Returns the KONFIGURATION node for one output type on one pin and builds any missing
            // part of the path AUSGANG → PIN (data = pin) → typ → KONFIGURATION. When a PIN node
            // is created here, it also gets a child named after the ausgang argument. An existing
            // pin gets no such child.
            PXVariant ausg = GetAttribute("AUSGANG");
            PXVariant obj = null;
            // Empty-tree case: the AUSGANG container, the PIN node carrying the pin number and its
            // ausgang child are all created at once. For example, CreateAusgang(2, "TYP_SCHALT",
            // "X") on an empty tree yields AUSGANG/PIN(2)/X, then
            // AUSGANG/PIN(2)/TYP_SCHALT/KONFIGURATION.
            if (ausg == null)
            {
                ausg = new PXVariant();
                ausg.name = "AUSGANG";
                AddPXVariant(ausg);
                obj = new PXVariant();
                obj.name = "PIN";
                obj.SetData<ushort>(pin);
                AddPXVariant(ausg, obj);
                PXVariant cls = new PXVariant();
                cls.name = ausgang;
                AddPXVariant(obj, cls);
            }
            else
            {
               // Checks whether the pin is among the numbers GetPins reports. If it is, GetFromPin
               // supplies that pin's existing node. Otherwise a new PIN node is built exactly as
               // in the empty-tree branch.
               ushort[] pins = GetPins();
               bool find = false;
               foreach (ushort p in pins)
               {
                   if (pin == p)
                   {
                       obj = ausg.GetFromPin(p);
                       find = true;
                       break;
                   }
               }
               if (!find)
               {
                       obj = new PXVariant();
                       obj.name = "PIN";
                       obj.SetData<ushort>(pin);
                       AddPXVariant(ausg, obj);
                       PXVariant cls = new PXVariant();
                       cls.name = ausgang;
                       AddPXVariant(obj, cls);
               }                
               
            }
            // The type child is looked up on obj. A missing one is attached to the node GetFromPin
            // returns for this pin, which is the PIN node found or created above.
            PXVariant typVar = obj.GetAttribute(typ);
            if (typVar == null)
            {
                typVar = new PXVariant();
                typVar.name = typ;
                AddPXVariant(ausg.GetFromPin(pin), typVar);                
            }
            // KONFIGURATION is attached with AddAttribute on the type node. A repeat call returns
            // the same KONFIGURATION node, so callers can keep adding settings to it.
            PXVariant typKonf = typVar.GetAttribute("KONFIGURATION");
            if (typKonf == null)
            {
                typKonf = new PXVariant();
                typKonf.name = "KONFIGURATION";
                typVar.AddAttribute(typKonf);
            }
            return typKonf;
        }

        /// <summary>
        /// Sets one boolean option, named konftyp, inside a KONFIGURATION node such as the one
        /// CreateAusgang returns. A new option node gets its value and flag through
        /// AddAktiv/AddUserProgbar. An existing one is updated through SetAktiv/SetUserprogbar, so
        /// repeat calls go through the Set methods instead of adding again.
        /// </summary>
        public void AddAusgangsKonfiguration(PXVariant konfiguration, string konftyp, bool value, bool Userprogbar)
        {
            ActDef<bool> actBOOL = new ActDef<bool>();
            PXVariant kon = konfiguration.GetAttribute(konftyp);
            if (kon == null)
            {
                kon = new PXVariant();
                kon.name = konftyp;
                konfiguration.AddAttribute(kon);
                actBOOL.Actual = value;
                kon.AddAktiv(actBOOL);
                kon.AddUserProgbar(Userprogbar);
            }
            else
            {
                actBOOL.Actual = value;
                kon.SetAktiv(actBOOL);
                kon.SetUserprogbar(Userprogbar);
            }
        }

        /// <summary>
        /// Builds POTENTIOMETER with its two range children POT_EINSTELL_ANFANG and
        /// POT_EINSTELL_ENDE. Each child gets its own MinMaxDef, but the single flag goes on the
        /// POTENTIOMETER parent and covers both.
        /// </summary>
        public void AddPotiEinstellbereich(MinMaxDef anfang, MinMaxDef ende, bool userprog)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
               pot = new PXVariant();
               pot.name = "POTENTIOMETER";
               AddPXVariant(pot);
            }
            PXVariant potA = pot.GetAttribute("POT_EINSTELL_ANFANG");
            if (potA == null)
            {
                potA = new PXVariant();
                potA.name = "POT_EINSTELL_ANFANG";
                AddPXVariant(pot,potA);
            }
            PXVariant potE = pot.GetAttribute("POT_EINSTELL_ENDE");
            if (potE == null)
            {
                potE = new PXVariant();
                potE.name = "POT_EINSTELL_ENDE";
                AddPXVariant(pot, potE);
            }
            potA.AddMinMaxDef(anfang);
            potE.AddMinMaxDef(ende);
            pot.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Records the active setting of POTI1. The setting is stored as an ActDef&lt;string&gt; on
        /// POTI1 itself. No child for that setting is created here, unlike AddPoti1.
        /// </summary>
        public void AddPoti1Aktiv(string einstellung)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti = pot.GetAttribute("POTI1");
            if (poti == null)
            {
                poti = new PXVariant();
                poti.name = "POTI1";
                AddPXVariant(pot, poti);
            }
            ActDef<string> a = new ActDef<string>();
            a.Actual = einstellung;
            poti.AddAktiv(a);           
        }

        /// <summary>
        /// Adds one selectable setting as a named child of POTENTIOMETER/POTI1, creating both
        /// parents if needed. A repeat with the same name adds nothing.
        /// </summary>
        public void AddPoti1(string einstellung)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti = pot.GetAttribute("POTI1");
            if (poti == null)
            {
                poti = new PXVariant();
                poti.name = "POTI1";
                AddPXVariant(pot, poti);
            }
            PXVariant b = poti.GetAttribute(einstellung);
            if (b == null)
            {
                b = new PXVariant();
                b.name = einstellung;
                AddPXVariant(poti, b);
            }
        }

        /// <summary>
        /// Same as AddPoti1Aktiv but on POTI2.
        /// </summary>
        public void AddPoti2Aktiv(string einstellung)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti = pot.GetAttribute("POTI2");
            if (poti == null)
            {
                poti = new PXVariant();
                poti.name = "POTI2";
                AddPXVariant(pot, poti);
            }
            ActDef<string> a = new ActDef<string>();
            a.Actual = einstellung;
            poti.AddAktiv(a);            
        }

        /// <summary>
        /// Same as AddPoti1 but under POTI2.
        /// </summary>
        public void AddPoti2(string einstellung)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti = pot.GetAttribute("POTI2");
            if (poti == null)
            {
                poti = new PXVariant();
                poti.name = "POTI2";
                AddPXVariant(pot, poti);
            }
            PXVariant b = poti.GetAttribute(einstellung);
            if (b == null)
            {
                b = new PXVariant();
                b.name = einstellung;
                AddPXVariant(poti, b);
            }
        }

        /// <summary>
        /// Sets the user-programmable flag on POTI1. The local is named poti2, but the node found
        /// or created is POTI1.
        /// </summary>
        public void AddPoti1UserProgable(bool uprog)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti2 = pot.GetAttribute("POTI1");
            if (poti2 == null)
            {
                poti2 = new PXVariant();
                poti2.name = "POTI1";
                AddPXVariant(pot, poti2);
            }
            poti2.AddUserProgbar(uprog);
        }

        /// <summary>
        /// Sets the user-programmable flag on POTI2, creating POTENTIOMETER and POTI2 if missing.
        /// </summary>
        public void AddPoti2UserProgable(bool uprog)
        {
            PXVariant pot = GetAttribute("POTENTIOMETER");
            if (pot == null)
            {
                pot = new PXVariant();
                pot.name = "POTENTIOMETER";
                AddPXVariant(pot);
            }
            PXVariant poti2 = pot.GetAttribute("POTI2");
            if (poti2 == null)
            {
                poti2 = new PXVariant();
                poti2.name = "POTI2";
                AddPXVariant(pot, poti2);
            }
            poti2.AddUserProgbar(uprog);
        }

        /// <summary>
        /// The hysteresis methods work on a caller-supplied switching-point node, such as the
        /// SP1/SP2 node returned by AddSchaltpunkt1/2, and keep everything under its HYSTERESE
        /// child. This one adds a range to that child.
        /// </summary>
        public void AddHystereseWert(PXVariant schaltpunkt, MinMaxDef wert)
        {
            PXVariant hh = schaltpunkt.GetAttribute("HYSTERESE");
            if (hh == null)
            {
                hh = new PXVariant();
                hh.name = "HYSTERESE";
                AddPXVariant(schaltpunkt, hh);
            }
            hh.AddMinMaxDef(wert);
        }

        /// <summary>
        /// Adds one selectable hysteresis type as a named child of HYSTERESE. The child is attached
        /// through AddAttribute, while HYSTERESE itself goes through AddPXVariant.
        /// </summary>
        public void AddHystereseTyp(PXVariant schaltpunkt, string hysteresetyp)
        {
            PXVariant hh = schaltpunkt.GetAttribute("HYSTERESE");
            if (hh == null)
            {
                hh = new PXVariant();
                hh.name = "HYSTERESE";
                AddPXVariant(schaltpunkt, hh);
            }
            PXVariant htyp = hh.GetAttribute(hysteresetyp);
            if (htyp == null)
            {
                htyp = new PXVariant();
                htyp.name = hysteresetyp;
                hh.AddAttribute(htyp);
            }
        }

        /// <summary>
        /// Ensures the type child exists, then records its name as the active value on the
        /// HYSTERESE node, so the active type always matches an existing child.
        /// </summary>
        public void AddHystereseTypAktiv(PXVariant schaltpunkt, string aktivertyp)
        {
            PXVariant hh = schaltpunkt.GetAttribute("HYSTERESE");
            if (hh == null)
            {
                hh = new PXVariant();
                hh.name = "HYSTERESE";
                AddPXVariant(schaltpunkt, hh);
            }
            PXVariant htyp = hh.GetAttribute(aktivertyp);
            if (htyp == null)
            {
                htyp = new PXVariant();
                htyp.name = aktivertyp;
                hh.AddAttribute(htyp);
            }
            ActDef<string> a = new ActDef<string>();
            a.Actual = aktivertyp;
            hh.AddAktiv(a);
        }

        /// <summary>
        /// Flag on the HYSTERESE node of the given switching point, creating HYSTERESE if missing.
        /// </summary>
        public void AddHystereseUserProgbar(PXVariant schaltpunkt, bool userprogbar)
        {
            PXVariant hh = schaltpunkt.GetAttribute("HYSTERESE");
            if (hh == null)
            {
                hh = new PXVariant();
                hh.name = "HYSTERESE";
                AddPXVariant(schaltpunkt, hh);
            }
            hh.AddUserProgbar(userprogbar);
        }

        /// <summary>
        /// Adds a switching mode option under a BETRIEBSART child of the given configuration node.
        /// This is separate from the root-level BETRIEBSART. A null configuration returns without
        /// doing anything.
        /// </summary>
        public void AddSchaltBetriebsart(PXVariant schaltkonfiguration, string schaltbetriebsart)
        {
            if (schaltkonfiguration == null)
            {
                return;
            }
            PXVariant sbetr = schaltkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                schaltkonfiguration.AddAttribute(sbetr);
            }
            PXVariant btyp = sbetr.GetAttribute(schaltbetriebsart);
            if (btyp == null)
            {
                btyp = new PXVariant();
                btyp.name = schaltbetriebsart;
                sbetr.AddAttribute(btyp);
            }

        }

        /// <summary>
        /// Records the active switching mode on the configuration's BETRIEBSART node. No child for
        /// the mode is created here, so AddSchaltBetriebsart adds the option list separately. Null
        /// configuration is a silent no-op.
        /// </summary>
        public void AddSchaltBetriebsartAktiv(PXVariant schaltkonfiguration, string schaltbetriebsart)
        {
            if (schaltkonfiguration == null)
            {
                return;
            }
            PXVariant sbetr = schaltkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                schaltkonfiguration.AddAttribute(sbetr);
            }
            sbetr.AddAktiv(new ActDef<string>(schaltbetriebsart));
        }

        /// <summary>
        /// Flag on the configuration's BETRIEBSART node, creating that node if missing. Null
        /// configuration is a silent no-op.
        /// </summary>
        public void AddSchaltBetriebsartUserProg(PXVariant schaltkonfiguration, bool userprog)
        {
            if(schaltkonfiguration == null) {
                return;
            }
            PXVariant sbetr = schaltkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                schaltkonfiguration.AddAttribute(sbetr);
            }
            sbetr.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Adds an ALARMAMPLITUDE range under the TYP_SCHALT child of the given pin. It returns
        /// silently unless AUSGANG exists, the pin is found, and that pin node has both a
        /// SCHALTAUSGANG2 and a TYP_SCHALT child.
        /// </summary>
        public void AddAlarmEchoamplitude(ushort pin, MinMaxDef value, bool userprogbar)
        {
           PXVariant ausgangs = GetAttribute("AUSGANG");  
           // Null-propagating navigation: each step stays null if the previous one was null, so a
           // missing AUSGANG or pin falls through to the return below.
           ausgangs = ausgangs == null ? null : ausgangs.GetFromPin(pin);
           PXVariant aussch = ausgangs == null ? null : ausgangs.GetAttribute("SCHALTAUSGANG2");            
           if (aussch == null)
            {
                return;
            }
            PXVariant typsch = ausgangs == null ? null : ausgangs.GetAttribute("TYP_SCHALT");
            if (typsch == null)
            {
                return;
            }        
            // ALARMAMPLITUDE is created without a lookup, so each successful call attaches another
            // one.
            PXVariant sp1 = new PXVariant();
            sp1.name = "ALARMAMPLITUDE";
            sp1.AddMinMaxDef(value);
            sp1.AddUserProgbar(userprogbar);
            AddPXVariant(typsch, sp1);        
        }

        /// <summary>
        /// Adds a new SP1 node under the pin's TYP_SCHALT child and returns it for the hysteresis
        /// methods. Nothing is checked on the way, so AUSGANG and the pin node must already exist,
        /// or the GetFromPin or GetAttribute call throws a NullReferenceException. Each call
        /// attaches another SP1.
        /// </summary>
        public PXVariant AddSchaltpunkt1(ushort pin, MinMaxDef value, bool userprogbar)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            PXVariant ausg = ausgangs.GetFromPin(pin);

            PXVariant aussch = ausg.GetAttribute("TYP_SCHALT");            
            PXVariant sp1 = new PXVariant();
            sp1.name = "SP1";
            AddPXVariant(aussch, sp1);
            sp1.AddMinMaxDef(value);
            sp1.AddUserProgbar(userprogbar);
            return sp1;
        }

        /// <summary>
        /// Same as AddSchaltpunkt1 with the node named SP2. It has the same requirement that
        /// AUSGANG and the pin node already exist.
        /// </summary>
        public PXVariant AddSchaltpunkt2(ushort pin, MinMaxDef value, bool userprogbar)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            PXVariant ausg = ausgangs.GetFromPin(pin);
            PXVariant aussch = ausg.GetAttribute("TYP_SCHALT");
        
            PXVariant sp2 = new PXVariant();
            sp2.name = "SP2";
            AddPXVariant(aussch, sp2);
            sp2.AddMinMaxDef(value);
            sp2.AddUserProgbar(userprogbar);
            return sp2;
        }

        /// <summary>
        /// Adds a new EINSCHALTVERZ range-plus-flag node under the pin's TYP_SCHALT. Like
        /// AddSchaltpunkt1, it requires AUSGANG and the pin node to exist and does no duplicate
        /// check.
        /// </summary>
        public void AddEinschaltverzoegerung(ushort pin, MinMaxDef value, bool uprog)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            PXVariant ausg = ausgangs.GetFromPin(pin);
            PXVariant aussch = ausg.GetAttribute("TYP_SCHALT");

            PXVariant einv = new PXVariant();
            einv.name = "EINSCHALTVERZ";
            AddPXVariant(aussch, einv);
            einv.AddMinMaxDef(value);
            einv.AddUserProgbar(uprog);
        }

        /// <summary>
        /// Same as AddEinschaltverzoegerung with the node named AUSSCHALTVERZ.
        /// </summary>
        public void AddAusschaltverzoegerung(ushort pin, MinMaxDef value, bool uprog)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            PXVariant ausg = ausgangs.GetFromPin(pin);
            PXVariant aussch = ausg.GetAttribute("TYP_SCHALT");

            PXVariant ausv = new PXVariant();
            ausv.name = "AUSSCHALTVERZ";
            AddPXVariant(aussch, ausv);
            ausv.AddMinMaxDef(value);
            ausv.AddUserProgbar(uprog);
        }

        /// <summary>
        /// Root attribute BLINDBEREICH1 with ANFANG and ENDE range children. The flag goes on
        /// BLINDBEREICH1 itself, so one flag covers both bounds.
        /// </summary>
        public void AddBlindbereich1(MinMaxDef anfang, MinMaxDef ende, bool UserProgbar)
        {
            PXVariant bblz1 = GetAttribute("BLINDBEREICH1");
            if (bblz1 == null)
            {
                bblz1 = new PXVariant();
                bblz1.name = "BLINDBEREICH1";
                AddPXVariant(bblz1);
            }
            PXVariant anf = bblz1.GetAttribute("ANFANG");
            if (anf == null)
            {
                anf = new PXVariant();
                anf.name = "ANFANG";
                bblz1.AddAttribute(anf);
            }
            anf.AddMinMaxDef(anfang);
            PXVariant end = bblz1.GetAttribute("ENDE");
            if (end == null)
            {
                end = new PXVariant();
                end.name = "ENDE";
                bblz1.AddAttribute(end);
            }
            end.AddMinMaxDef(ende);
            bblz1.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Identical structure to AddBlindbereich1 under BLINDBEREICH2. The locals keep the bblz1
        /// name.
        /// </summary>
        public void AddBlindbereich2(MinMaxDef anfang, MinMaxDef ende, bool UserProgbar)
        {
            PXVariant bblz1 = GetAttribute("BLINDBEREICH2");
            if (bblz1 == null)
            {
                bblz1 = new PXVariant();
                bblz1.name = "BLINDBEREICH2";
                AddPXVariant(bblz1);
            }
            PXVariant anf = bblz1.GetAttribute("ANFANG");
            if (anf == null)
            {
                anf = new PXVariant();
                anf.name = "ANFANG";
                bblz1.AddAttribute(anf);
            }
            anf.AddMinMaxDef(anfang);
            PXVariant end = bblz1.GetAttribute("ENDE");
            if (end == null)
            {
                end = new PXVariant();
                end.name = "ENDE";
                bblz1.AddAttribute(end);
            }
            end.AddMinMaxDef(ende);
            bblz1.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Range-plus-flag pattern under ECHOTOLERANZ.
        /// </summary>
        public void AddEchoToleranz(MinMaxDef value, bool UserProgbar)
        {
            PXVariant echt = GetAttribute("ECHOTOLERANZ");
            if (echt == null)
            {
                echt = new PXVariant();
                echt.name = "ECHOTOLERANZ";
                AddPXVariant(echt);
            }
            echt.AddMinMaxDef(value);
            echt.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Range-plus-flag pattern under ECHOBREITEMIN.
        /// </summary>
        public void AddEchobreiteMin(MinMaxDef value, bool UserProgbar)
        {
            PXVariant echt = GetAttribute("ECHOBREITEMIN");
            if (echt == null)
            {
                echt = new PXVariant();
                echt.name = "ECHOBREITEMIN";
                AddPXVariant(echt);
            }
            echt.AddMinMaxDef(value);
            echt.AddUserProgbar(UserProgbar);
        }

        /// <summary>
        /// Analog counterpart of AddSchaltBetriebsart: adds a mode option under the given analog
        /// configuration's BETRIEBSART. Null configuration returns at once.
        /// </summary>
        public void AddAnalogBetriebsart(PXVariant analogkonfiguration, string analogbetriebsart)
        {
            if(analogkonfiguration == null) { return;}
            PXVariant sbetr = analogkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                analogkonfiguration.AddAttribute(sbetr);
            }
            PXVariant btyp = sbetr.GetAttribute(analogbetriebsart);
            if (btyp == null)
            {
                btyp = new PXVariant();
                btyp.name = analogbetriebsart;
                sbetr.AddAttribute(btyp);
            }
        }

        /// <summary>
        /// Records the active analog mode on the configuration's BETRIEBSART without creating a
        /// matching option child. Null configuration is a no-op.
        /// </summary>
        public void AddAnalogBetriebsartAktiv(PXVariant analogkonfiguration, string analogbetriebsart)
        {
            if (analogkonfiguration == null)
            {
                return;
            }
            PXVariant sbetr = analogkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                analogkonfiguration.AddAttribute(sbetr);
            }
            sbetr.AddAktiv(new ActDef<string>(analogbetriebsart));
        }

        /// <summary>
        /// Flag on the analog configuration's BETRIEBSART node. Null configuration is a no-op.
        /// </summary>
        public void AddAnalogBetriebsartUserProg(PXVariant analogkonfiguration, bool userprog)
        {
            if (analogkonfiguration == null)
            {
                return;
            }
            PXVariant sbetr = analogkonfiguration.GetAttribute("BETRIEBSART");
            if (sbetr == null)
            {
                sbetr = new PXVariant();
                sbetr.name = "BETRIEBSART";
                analogkonfiguration.AddAttribute(sbetr);
            }
            sbetr.AddUserProgbar(userprog);
        }

        /// <summary>
        /// Unlike the switching-point methods, this builds the whole path AUSGANG → PIN →
        /// TYP_ANALOG → ANFANG/ENDE when parts are missing, so it works on an empty tree. Each
        /// bound gets its own range and its own flag.
        /// </summary>
        public void AddAnalogAnfangEnde(ushort pin, MinMaxDef anfang, bool anfProgbar, MinMaxDef ende, bool endProgbar)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            if (ausgangs == null)
            {
                ausgangs = new PXVariant();
                ausgangs.name = "AUSGANG";
                AddPXVariant(ausgangs);
            }
            PXVariant ausg = ausgangs.GetFromPin(pin);
            if (ausg == null)
            {
                ausg = new PXVariant();
                ausg.name = "PIN";
                // A newly created pin node gets the pin number through the data field, so
                // GetFromPin can locate it later.
                ausg.data = pin;
                AddPXVariant(ausgangs, ausg);
            }
            PXVariant typan = ausg.GetAttribute("TYP_ANALOG");
            if (typan == null)
            {
                typan = new PXVariant();
                typan.name = "TYP_ANALOG";
                AddPXVariant(ausg, typan);
            }
            // Both children are looked up before either is created, and each is created on its own
            // if missing.
            PXVariant anf = typan.GetAttribute("ANFANG");
            PXVariant end = typan.GetAttribute("ENDE");
            if (anf == null)
            {
                anf = new PXVariant();
                anf.name = "ANFANG";
                AddPXVariant(typan, anf);
            }
            if (end == null)
            {
                end = new PXVariant();
                end.name = "ENDE";
                AddPXVariant(typan, end);
            }
            anf.AddMinMaxDef(anfang);
            anf.AddUserProgbar(anfProgbar);
            end.AddMinMaxDef(ende);
            end.AddUserProgbar(endProgbar);
        }

        /// <summary>
        /// Adds ANFANG/ENDE ranges under a KONF_FREQUENZ_AE child of the given analog
        /// configuration. No flags are set here. Null configuration returns at once.
        /// </summary>
        public void AddAnalogAnfangEndeFrequenz(PXVariant analogkonfiguration, MinMaxDef anfang, MinMaxDef ende)
        {
            if (analogkonfiguration == null)
            {
                return;
            }
            PXVariant frequ = analogkonfiguration.GetAttribute("KONF_FREQUENZ_AE");
            if (frequ == null)
            {
                frequ = new PXVariant();
                frequ.name = "KONF_FREQUENZ_AE";
                analogkonfiguration.AddAttribute(frequ);
            }
            PXVariant anf = frequ.GetAttribute("ANFANG");
            if (anf == null)
            {
                anf = new PXVariant();
                anf.name = "ANFANG";
                AddPXVariant(frequ, anf);
            }
            PXVariant end = frequ.GetAttribute("ENDE");
            if (end == null)
            {
                end = new PXVariant();
                end.name = "ENDE";
                AddPXVariant(frequ, end);
            }
            anf.AddMinMaxDef(anfang);
            end.AddMinMaxDef(ende);
        }

        /// <summary>
        /// Ensures a PIN node for the given pin exists under AUSGANG, and gives a newly created PIN
        /// node a TYP_FREIGABE child. A pin already returned by GetPins is left as it is, even if
        /// it has no TYP_FREIGABE child.
        /// </summary>
        public void AddFreigabeAnschluss(ushort pin)
        {
            PXVariant ausgangs = GetAttribute("AUSGANG");
            PXVariant ausg = null;
            PXVariant freigabe = null;
            if (ausgangs == null)
            {
                ausgangs = new PXVariant();
                ausgangs.name = "AUSGANG";
                AddPXVariant(ausgangs);
                ausg = new PXVariant();
                ausg.name = "PIN";
                ausg.SetData<ushort>(pin);
                AddPXVariant(ausgangs, ausg);
                freigabe = new PXVariant();
                freigabe.name = "TYP_FREIGABE";
                AddPXVariant(ausg, freigabe);
            }
            else
            {
                // Pin membership is checked against GetPins, and the existing node is fetched by
                // GetFromPin. The local freigabe stays null on this path.
                ushort[] pins = GetPins();
                bool find = false;
                foreach (ushort p in pins)
                {
                    if (pin == p)
                    {
                        ausg = ausgangs.GetFromPin(p);
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    ausg = new PXVariant();
                    ausg.name = "PIN";
                    ausg.SetData<ushort>(pin);
                    AddPXVariant(ausgangs, ausg);
                    freigabe = new PXVariant();
                    freigabe.name = "TYP_FREIGABE";
                    AddPXVariant(ausg, freigabe);
                }
            }
        }

        /// <summary>
        /// Adds an FSM mode option below the first pin, in GetPins order, whose node has a
        /// TYP_FREIGABE child. The path is TYP_FREIGABE → BETRIEBSART → XI_FSM → option, and
        /// missing levels below TYP_FREIGABE are created.
        /// </summary>
        public void AddFSMBetriebsart(string fsmBetriebsart)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            // The loop breaks at the first pin with TYP_FREIGABE. If GetPins returns no pins, or
            // none has TYP_FREIGABE, freigabe stays null and the method returns without changes.
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            if (freigabe == null)
            {
                return;
            }
            PXVariant betriebsart = freigabe.GetAttribute("BETRIEBSART");
            if (betriebsart == null)
            {
                betriebsart = new PXVariant();
                betriebsart.name = "BETRIEBSART";
                AddPXVariant(freigabe, betriebsart);
            }
            PXVariant fsm = betriebsart.GetAttribute("XI_FSM");
            if (fsm == null)
            {
                fsm = new PXVariant();
                fsm.name = "XI_FSM";
                AddPXVariant(betriebsart, fsm);
            }
            PXVariant fsmart = fsm.GetAttribute(fsmBetriebsart);
            if (fsmart == null)
            {
                fsmart = new PXVariant();
                fsmart.name = fsmBetriebsart;
                AddPXVariant(fsm, fsmart);
            }
        }

        /// <summary>
        /// Adds XI_SYNC with XI_SYNC_ADRESSE and XI_SYNC_ANZAHL ranges under the first TYP_FREIGABE
        /// node found, using the same first-matching-pin search as AddFSMBetriebsart. One flag on
        /// XI_SYNC covers both ranges.
        /// </summary>
        public void AddFreigabeSyncAdressen(MinMaxDef maxAdresse, MinMaxDef maxAnzahl, bool userProg)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            if (freigabe == null)
            {
                return;
            }
            PXVariant syne = freigabe.GetAttribute("XI_SYNC");
            if (syne == null)
            {
                syne = new PXVariant();
                syne.name = "XI_SYNC";
                AddPXVariant(freigabe, syne);
            }
            PXVariant sina = syne.GetAttribute("XI_SYNC_ADRESSE");
            if (sina == null)
            {
                sina = new PXVariant();
                sina.name = "XI_SYNC_ADRESSE";
                AddPXVariant(syne, sina);
            }
            sina.AddMinMaxDef(maxAdresse);
            PXVariant sinan = syne.GetAttribute("XI_SYNC_ANZAHL");
            if (sinan == null)
            {
                sinan = new PXVariant();
                sinan.name = "XI_SYNC_ANZAHL";
                AddPXVariant(syne, sinan);
            }
            sinan.AddMinMaxDef(maxAnzahl);
            syne.AddUserProgbar(userProg);
        }

        /// <summary>
        /// Marks an FSM mode as active on the XI_FSM node, but only if AddFSMBetriebsart already
        /// created that mode. Nothing is created here, and a missing level anywhere on the path
        /// makes this a silent no-op.
        /// </summary>
        public void AddFSMBetriebsartAktiv(string fsmBetriebsart)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            // Null-propagating navigation down the same path AddFSMBetriebsart builds, so a
            // missing node at any level ends as fsmart == null.
            PXVariant betriebsart = freigabe == null ? null : freigabe.GetAttribute("BETRIEBSART");
            PXVariant fsm = betriebsart == null ? null : betriebsart.GetAttribute("XI_FSM");
            PXVariant fsmart = fsm == null ? null : fsm.GetAttribute(fsmBetriebsart);
            if (fsmart == null)
            {
                return;
            }
            ActDef<string> actFsmart = new ActDef<string>();
            actFsmart.Actual = fsmBetriebsart;
            fsm.AddAktiv(actFsmart);
        }

        /// <summary>
        /// Flag on XI_FSM of the first pin with TYP_FREIGABE. It returns without change unless the
        /// BETRIEBSART/XI_FSM path already exists.
        /// </summary>
        public void AddFSMBetriebsartUserProg(bool uprog)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            PXVariant betriebsart = freigabe == null ? null : freigabe.GetAttribute("BETRIEBSART");
            PXVariant fsm = betriebsart == null ? null : betriebsart.GetAttribute("XI_FSM");
            if (fsm == null)
            {
                return;
            }
            fsm.AddUserProgbar(uprog);
        }

        /// <summary>
        /// Teach-in counterpart of AddFSMBetriebsart: adds an option under TYP_FREIGABE →
        /// BETRIEBSART → XI_TEACH_IN of the first pin with TYP_FREIGABE, creating the missing
        /// levels. Without such a pin it returns unchanged.
        /// </summary>
        public void AddTeachInBetriebsart(string teachBetriebsart)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            if (freigabe == null)
            {
                return;
            }
            PXVariant betriebsart = freigabe.GetAttribute("BETRIEBSART");
            if (betriebsart == null)
            {
                betriebsart = new PXVariant();
                betriebsart.name = "BETRIEBSART";
                AddPXVariant(freigabe, betriebsart);
            }
            PXVariant teachin = betriebsart.GetAttribute("XI_TEACH_IN");
            if (teachin == null)
            {
                teachin = new PXVariant();
                teachin.name = "XI_TEACH_IN";
                AddPXVariant(betriebsart, teachin);
            }
            PXVariant teachbetriebsart = teachin.GetAttribute(teachBetriebsart);
            if (teachbetriebsart == null)
            {
                teachbetriebsart = new PXVariant();
                teachbetriebsart.name = teachBetriebsart;
                AddPXVariant(teachin, teachbetriebsart);
            }
        }

        /// <summary>
        /// Records the active teach-in mode on XI_TEACH_IN, only if AddTeachInBetriebsart already
        /// added that option. Otherwise it returns silently.
        /// </summary>
        public void AddTeachInAktiv(string teachBetriebsart)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            PXVariant betriebsart = freigabe == null ? null : freigabe.GetAttribute("BETRIEBSART");
            PXVariant teachin = betriebsart == null ? null : betriebsart.GetAttribute("XI_TEACH_IN");
            PXVariant teachbetriebsart = teachin == null ? null : teachin.GetAttribute(teachBetriebsart);
            if (teachbetriebsart == null)
            {
                return;
            }
            ActDef<string> actName = new ActDef<string>();
            actName.Actual = teachBetriebsart;
            teachin.AddAktiv(actName);
        }

        /// <summary>
        /// Flag on XI_TEACH_IN. It returns unchanged unless the
        /// TYP_FREIGABE/BETRIEBSART/XI_TEACH_IN path already exists on the first matching pin.
        /// </summary>
        public void AddTeachInBetriebsartUserProg(bool uprog)
        {
            ushort[] pins = GetPins();
            PXVariant freigabe = null;
            foreach (ushort pin in pins)
            {
                freigabe = GetAttribute("AUSGANG");
                freigabe = freigabe == null ? null : freigabe.GetFromPin(pin);
                freigabe = freigabe == null ? null : freigabe.GetAttribute("TYP_FREIGABE");
                if (freigabe != null)
                {
                    break;
                }
            }
            PXVariant betriebsart = freigabe == null ? null : freigabe.GetAttribute("BETRIEBSART");
            PXVariant teachin = betriebsart == null ? null : betriebsart.GetAttribute("XI_TEACH_IN");
            if (teachin == null)
            {
                return;
            }
            teachin.AddUserProgbar(uprog);
        }
    }
}
