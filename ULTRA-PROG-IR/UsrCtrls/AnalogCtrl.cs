/*
 * Binds one analog output of a PXSonicSensor to a panel of WinForms controls: two range textboxes,
 * an operating-mode combo box and five two-way radio groups. Assigning Sensor reads every setting
 * for the output chosen by Pin, fills the controls and subscribes to the sensor's change events.
 * User edits are written back through the sensor's Set methods, and sensor events update the
 * controls. Both directions share the guilock flag, so a change coming from one side is not echoed
 * back to the other. EnDisabledGraphics recomputes visibility and enabling after anything that
 * feeds it, and range entries are validated before they are sent, with failures shown as a Tomato
 * background plus an ErrorMessage event.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GalveRix.UsrCtrls
{
    public partial class AnalogCtrl : UserControl
    {
        #region Declarations
        /// <summary>
        /// Re-entrancy guard: set while a handler changes controls or the sensor, so
        /// CheckedChanged, SelectedIndexChanged and sensor events raised as a side effect return at
        /// once instead of writing the value back.
        /// </summary>
        private bool guilock;

        /// <summary>
        /// Assigned only through the Sensor setter; every control handler dereferences it, so no
        /// control event may run before Sensor is set.
        /// </summary>
        private PXSonicSensor sensor;

        /// <summary>
        /// The Actual values of these two bound every range entry: start and end must lie between
        /// blindzone.Actual and erfassung.Actual unless expert mode is on. In frequency mode the
        /// textboxes display these two values instead of the analog range.
        /// </summary>
        private MinMaxDef blindzone = new MinMaxDef();
        private MinMaxDef erfassung = new MinMaxDef();

        /// <summary>
        /// Expert mode lets every range check pass and enables controls whose uprog flag is false.
        /// </summary>
        private bool expert;

        /// <summary>
        /// Defaults to 1 and selects which analog output DecodeAttributes asks the sensor for, so
        /// it must be set before Sensor; a later change has no effect until Sensor is assigned
        /// again.
        /// </summary>
        private ushort pin = 1;

        /// <summary>
        /// For each setting the have flag, taken from the sensor getter's return value, decides
        /// whether its controls are visible, and the uprog flag, filled by ref, decides together
        /// with expert whether they are enabled.
        /// </summary>
        private bool haveAnfang;
        private bool uprogAnfang;

        private bool haveEnde;
        private bool uprogEnde;

        private bool haveBetriebsart;
        private bool uprogBetriebsart;

        /// <summary>
        /// In the bool values true corresponds to the Max, Steigend or Hoch radio button and false
        /// to Min, Fallend or Niedrig.
        /// </summary>
        private bool haveFernverhalten;
        private bool uprogFernverhalten;
        private bool fernVerhalten;
        private bool haveNahverhalten;
        private bool uprogNahverhalten;
        private bool nahVerhalten;
        private bool haveKEverhalten;
        private bool uprogKEverhalten;
        private bool keVerhalten;
        private bool haveFrequAufloes;
        private bool uprogFrequAufl;
        private bool frequAufl;
        private bool haveKennlinie;
        private bool uprogKennlinie;
        private bool kennlinie;

        /// <summary>
        /// Output name obtained from GetAnalogausgang; every Set call passes it and sensor events
        /// carrying another name are ignored. Stays empty until the sensor is decoded.
        /// </summary>
        private string analogausgang = "";
        private MinMaxDef analoganfang = new MinMaxDef();
        private MinMaxDef analogende = new MinMaxDef();

        /// <summary>
        /// Holds the sensor's mode constant (for example KONF_BA_420), while the combo box holds
        /// Helper-translated display strings; conversions in both directions go through Helper.
        /// </summary>
        private string aktiveBetriebsart = "";
        private List<string> betriebsarten = new List<string>();

        /// <summary>
        /// Potentiometer assignments; when either one is POT_ANALOGANFANG or POT_ANALOGENDE, the
        /// matching textbox is disabled and its 1) marker shown.
        /// </summary>
        private bool havepoti2;
        private bool havepoti1;
        private bool uprog_poti1;
        private bool uprog_poti2;
        private string poti1 = "";
        private string poti2 = "";

        /// <summary>
        /// True while the active mode is KONF_BA_FREQUENZ; it hides the characteristic and
        /// out-of-range groups and disables both range textboxes.
        /// </summary>
        private bool isFrequenzausgang;
        #endregion

        #region Public
        public AnalogCtrl()
        {
            InitializeComponent();
            // Settext must follow InitializeComponent, since it replaces the underscore
            // placeholder texts of the controls that call creates with Lang strings.
            Settext();
        }

        private void Settext()
        {
            lbl_AnalogBetriebsart.Text = Lang.BETRIEBSART;
            lbl_AnfangAnalog.Text = Lang.ANALOGBEREICH + " " + Lang.ANFANG;
            lbl_EndeAnalog.Text = Lang.ANALOGBEREICH + " " + Lang.ENDE;
            lbl_StarTextAnalog.Text = Lang.STARTEXTPOTI + "'" + Lang.EINGANGSVERHALTEN + "'";
            lbl_Frequenzaufloesung.Text = Lang.ANALOG_FREQU_AUFLOES;
            lbl_Kennlinie.Text = Lang.ANALOG_KENNLINIE;
            lbl_KeinEcho.Text = Lang.ANALOG_KEIN_ECHO;
            lbl_Nahbereich.Text = Lang.ANALOG_NAH;
            lbl_Fernbereich.Text = Lang.ANALOG_FERN;
            lbl_AusgabeAusserhalb.Text = Lang.ANALOG_AUSGABE_AUSSERHALB;
            rdbut_Fern_Max.Text = Lang.ANALOG_MAX;
            rdbut_Fern_Min.Text = Lang.ANALOG_MIN;
            rdbut_FreqNiedrig.Text = Lang.ANALOG_NIEDRIGE_AUFLOESUNG;
            rdbut_FrequHoch.Text = Lang.ANALOG_HOHE_AUFLOESUNG;
            rdbut_KeinEcho_Max.Text = Lang.ANALOG_MAX;
            rdbut_KeinEcho_Min.Text = Lang.ANALOG_MIN;
            rdbut_KennlinieFallend.Text = Lang.ANALOG_KL_FALLEND;
            rdbut_KennlinieSteigend.Text = Lang.ANALOG_KL_STEIGEND;
            rdbut_Nah_Max.Text = Lang.ANALOG_MAX;
            rdbut_Nah_Min.Text = Lang.ANALOG_MIN;
        }

        public ushort Pin
        {
            get { return pin; }
            set
            {
                pin = value;
            }
        }
        /// <summary>
        /// The setter dereferences the value at once, so assigning null throws. Events are
        /// subscribed before DecodeAttributes reads the current values, and EnDisabledGraphics then
        /// applies the flags just read.
        /// </summary>
        public PXSonicSensor Sensor
        {
            get { return sensor; }
            set
            {
                sensor = value;
                sensor.BlindzoneChanged += sensor_BlindzoneChanged;
                sensor.ErfassungsbereichChanged += sensor_ErfassungsbereichChanged;

                sensor.AnalogAnfangChanged += sensor_AnalogAnfangChanged;
                sensor.AnalogEndeChanged += sensor_AnalogEndeChanged;
                sensor.AnalogausgangBetriebsartChanged += sensor_AnalogausgangBetriebsartChanged;
                sensor.AnalogausgangFernVerhaltenChanged += sensor_AnalogausgangFernVerhaltenChanged;
                sensor.AnalogausgangFrequAuflChanged += sensor_AnalogausgangFrequAuflChanged;
                sensor.AnalogausgangKennlinieChanged += sensor_AnalogausgangKennlinieChanged;
                sensor.AnalogausgangKEVerhaltenChanged += sensor_AnalogausgangKEVerhaltenChanged;
                sensor.AnalogausgangNahVerhaltenChanged += sensor_AnalogausgangNahVerhaltenChanged;
                sensor.Poti1Changed += sensor_Poti1Changed;
                sensor.Poti2Changed += sensor_Poti2Changed;

                DecodeAttributes();
                EnDisabledGraphics();
            }
        }
        #endregion

        #region SensorEvents
        /// <summary>
        /// Potentiometer events only store the new assignment and recompute enabling, because a
        /// potentiometer holding the start or end value changes which textbox is editable.
        /// </summary>
        private void sensor_Poti2Changed(PXSonicSensor sensor, string einstellung)
        {
            if (guilock) return;
            guilock = true;
            poti2 = einstellung;
            EnDisabledGraphics();
            guilock = false;
        }
        private void sensor_Poti1Changed(PXSonicSensor sensor, string einstellung)
        {
            if (guilock) return;
            guilock = true;
            poti1 = einstellung;
            EnDisabledGraphics();
            guilock = false;
        }
        /// <summary>
        /// Events for other outputs are ignored. Both radio buttons are set explicitly, e.g. wert
        /// true checks Max and unchecks Min; the CheckedChanged events this raises find guilock set
        /// and do not call back into the sensor.
        /// </summary>
        private void sensor_AnalogausgangNahVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                nahVerhalten = wert;
                rdbut_Nah_Min.Checked = !wert;
                rdbut_Nah_Max.Checked = wert;
            }
            guilock = false;
        }
        private void sensor_AnalogausgangKEVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                keVerhalten = wert;
                rdbut_KeinEcho_Min.Checked = !wert;
                rdbut_KeinEcho_Max.Checked = wert;
            }
            guilock = false;
        }
        private void sensor_AnalogausgangKennlinieChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                kennlinie = wert;
                rdbut_KennlinieFallend.Checked = !wert;
                rdbut_KennlinieSteigend.Checked = wert;
            }
            guilock = false;
        }
        private void sensor_AnalogausgangFrequAuflChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                frequAufl = wert;
                rdbut_FreqNiedrig.Checked = !wert;
                rdbut_FrequHoch.Checked = wert;
            }
            guilock = false;
        }
        private void sensor_AnalogausgangFernVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                fernVerhalten = wert;
                rdbut_Fern_Min.Checked = !wert;
                rdbut_Fern_Max.Checked = wert;
            }
            guilock = false;
        }
        private void sensor_AnalogausgangBetriebsartChanged(PXSonicSensor sensor, string ausgang, string analogbetriebsart)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                aktiveBetriebsart = analogbetriebsart;
                // Selecting the display string raises SelectedIndexChanged, which returns because
                // of guilock, so the mode is not sent back.
                cbo_AnalogBetriebsart.SelectedItem = Helper.GetAnalogBetriebsartFromConst(analogbetriebsart);
                EnDisabledGraphics();
            }
            guilock = false;
        }
        private void sensor_AnalogAnfangChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                analoganfang = value;
                txt_AnfangAnalog.Text = value.Actual.ToString();
                // Passing null as sender lets the Leave handler validate even though guilock is
                // already set here; the accepted value goes back through SetAnalogAnfang, and if
                // that raises AnalogAnfangChanged again the guard stops the loop.
                txt_AnfangAnalog_Leave(null, null);
            }
            guilock = false;
        }
        private void sensor_AnalogEndeChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            if (guilock) return;
            guilock = true;
            if (ausgang == analogausgang)
            {
                analogende = value;
                txt_EndeAnalog.Text = value.Actual.ToString();
                txt_EndeAnalog_Leave(null, null);
            }
            guilock = false;
        }
        /// <summary>
        /// No guilock check here: only a box already marked Tomato is re-validated, since new
        /// bounds may now admit a previously rejected value. Boxes in normal colour are not checked
        /// against the new bounds.
        /// </summary>
        private void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            erfassung = value;
            if (txt_AnfangAnalog.BackColor == Color.Tomato)
                handle_txtbox_anfang();
            if (txt_EndeAnalog.BackColor == Color.Tomato)
                handle_txtbox_ende();
        }
        private void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            blindzone = value;
            if (txt_AnfangAnalog.BackColor == Color.Tomato)
                handle_txtbox_anfang();
            if (txt_EndeAnalog.BackColor == Color.Tomato)
                handle_txtbox_ende();
        }
        #endregion

        #region HelperMethoden
        /// <summary>
        /// Changes enabling immediately; the range checks read expert each time they run, so
        /// existing entries are not re-validated on switching.
        /// </summary>
        public bool Expertmode
        {
            get { return expert; }
            set
            {
                expert = value;
                EnDisabledGraphics();
            }
        }
        /// <summary>
        /// Reads the output name first because every later getter takes it; blind zone and
        /// detection range share one uprog local that is not used afterwards.
        /// </summary>
        private void DecodeAttributes()
        {
            sensor.GetAnalogausgang(pin, ref analogausgang);

            bool uprog = false;
            sensor.GetBlindzone(ref blindzone, ref uprog);
            sensor.GetErfassungsbereich(ref erfassung, ref uprog);
            
            haveBetriebsart = sensor.GetAnalogBetriebsart(analogausgang, ref betriebsarten,
                ref aktiveBetriebsart, ref uprogBetriebsart);

            haveAnfang = sensor.GetAnalogAnfang(analogausgang, ref analoganfang, ref uprogAnfang);
            haveEnde = sensor.GetAnalogEnde(analogausgang, ref analogende, ref uprogEnde);

            // In frequency mode the textboxes show blind zone and detection range rather than the
            // stored analog range; the combo handler repeats the same switch.
            if (aktiveBetriebsart == "KONF_BA_FREQUENZ")
            {
                isFrequenzausgang = true;
                txt_AnfangAnalog.Text = blindzone.Actual.ToString();
                txt_EndeAnalog.Text = erfassung.Actual.ToString();
            }
            else
            {
                isFrequenzausgang = false;
                txt_AnfangAnalog.Text = analoganfang.Actual.ToString();
                txt_EndeAnalog.Text = analogende.Actual.ToString();
            }
            
            haveFernverhalten = sensor.GetAnalogFernVerhalten(analogausgang, ref fernVerhalten, ref uprogFernverhalten);
            haveNahverhalten = sensor.GetAnalogNahVerhalten(analogausgang, ref nahVerhalten, ref uprogNahverhalten);
            haveKEverhalten = sensor.GetAnalogKeinEchoVerhalten(analogausgang, ref keVerhalten, ref uprogKEverhalten);
            haveKennlinie = sensor.GetAnalogKennlinie(analogausgang, ref kennlinie, ref uprogKennlinie);
            haveFrequAufloes = sensor.GetAnalogFrequenzaufloesung(analogausgang, ref frequAufl, ref uprogFrequAufl);

            // Combo items are the display strings of every mode the sensor reported; the active
            // mode is then selected by its display string.
            foreach (string s in betriebsarten)
                cbo_AnalogBetriebsart.Items.Add(Helper.GetAnalogBetriebsartFromConst(s));
            cbo_AnalogBetriebsart.SelectedItem = Helper.GetAnalogBetriebsartFromConst(aktiveBetriebsart);
            // Radio buttons are set only for settings the sensor reported; the rest keep their
            // designer state and are hidden by EnDisabledGraphics.
            if (haveFernverhalten)
            {
                rdbut_Fern_Min.Checked = !fernVerhalten;
                rdbut_Fern_Max.Checked = fernVerhalten;
            }
            if (haveNahverhalten)
            {
                rdbut_Nah_Min.Checked = !nahVerhalten;
                rdbut_Nah_Max.Checked = nahVerhalten;
            }
            if (haveKEverhalten)
            {
                rdbut_KeinEcho_Min.Checked = !keVerhalten;
                rdbut_KeinEcho_Max.Checked = keVerhalten;
            }
            if (haveFrequAufloes)
            {
                rdbut_FreqNiedrig.Checked = !frequAufl;
                rdbut_FrequHoch.Checked = frequAufl;
            }
            if (haveKennlinie)
            {
                rdbut_KennlinieFallend.Checked = !kennlinie;
                rdbut_KennlinieSteigend.Checked = kennlinie;
            }

            // POTI-Einstellungen
            List<string> liste = new List<string>();

            // Both potentiometer getters fill the same local list, which is not used afterwards;
            // only the assignments and flags are kept.
            havepoti1 = sensor.GetPoti1(ref liste, ref poti1, ref uprog_poti1);
            havepoti2 = sensor.GetPoti2(ref liste, ref poti2, ref uprog_poti2);
        }
        /// <summary>
        /// Visible comes from the have flags; Enabled comes from uprog or expert, the active mode,
        /// the potentiometers and frequency mode.
        /// </summary>
        private void EnDisabledGraphics()
        {
            // setze enable für Anfang
            bool enableAnfang = false;

            // Start is editable only if neither potentiometer holds POT_ANALOGANFANG for
            // ANALOGAUSGANG1 or ANALOGAUSGANG2, the mode is one of the five listed, uprogAnfang or
            // expert holds, and frequency mode is off. Example: KONF_BA_420, no potentiometers,
            // uprogAnfang false, expert false gives false, so the box is disabled and its 1)
            // marker shown.
            enableAnfang = (((!havepoti2) ||
                ((analogausgang == "ANALOGAUSGANG1") && (havepoti2) && (poti2 != "POT_ANALOGANFANG")) ||
                ((analogausgang == "ANALOGAUSGANG2") && (havepoti2) && (poti2 != "POT_ANALOGANFANG"))) &&
                ((!havepoti1) ||
                ((analogausgang == "ANALOGAUSGANG1") && (havepoti1) && (poti1 != "POT_ANALOGANFANG")) ||
                ((analogausgang == "ANALOGAUSGANG2") && (havepoti1) && (poti1 != "POT_ANALOGANFANG"))) &&

                ((aktiveBetriebsart == "KONF_BA_FREQUENZ") ||
                (aktiveBetriebsart == "KONF_BA_PWM") ||
                (aktiveBetriebsart == "KONF_BA_SPANNUNG") ||
                (aktiveBetriebsart == "KONF_BA_020") ||
                (aktiveBetriebsart == "KONF_BA_420")) &&

                ((uprogAnfang) || (expert)) &&

                (!isFrequenzausgang));
            
            // setze enable für Ende
            bool enableEnde = false;

            // Same rule as for the start, using POT_ANALOGENDE and uprogEnde.
            enableEnde = (((!havepoti2) ||
                ((analogausgang == "ANALOGAUSGANG1") && (havepoti2) && (poti2 != "POT_ANALOGENDE")) ||
                ((analogausgang == "ANALOGAUSGANG2") && (havepoti2) && (poti2 != "POT_ANALOGENDE"))) &&
                ((!havepoti1) ||
                ((analogausgang == "ANALOGAUSGANG1") && (havepoti1) && (poti1 != "POT_ANALOGENDE")) ||
                ((analogausgang == "ANALOGAUSGANG2") && (havepoti1) && (poti1 != "POT_ANALOGENDE"))) &&

                ((aktiveBetriebsart == "KONF_BA_FREQUENZ") ||
                 (aktiveBetriebsart == "KONF_BA_PWM") ||
                 (aktiveBetriebsart == "KONF_BA_SPANNUNG") ||
                 (aktiveBetriebsart == "KONF_BA_020") ||
                 (aktiveBetriebsart == "KONF_BA_420")) &&
                ((uprogEnde) || (expert)) &&
                (!isFrequenzausgang));

            // setze generell enable aus
            bool comments = false;

            // Only KONF_BA_INAKTIV clears comments, which switches off every editable control and
            // all markers regardless of the other flags.
            if( aktiveBetriebsart == "KONF_BA_INAKTIV")
            {
                comments = false;
            }
            else 
            {
                comments = true;
            }

            //Betriebsart
            cbo_AnalogBetriebsart.Visible =
                lbl_AnalogBetriebsart.Visible = haveBetriebsart;
            cbo_AnalogBetriebsart.Enabled =
                lbl_AnalogBetriebsart.Enabled = uprogBetriebsart || expert;
            
            //Anfang
            txt_AnfangAnalog.Visible =
                lbl_AnfangAnalog.Visible = 
                lbl_AnfangAnalog_mm.Visible = haveAnfang;
            // (!comments) ? comments : enableAnfang equals comments && enableAnfang.
            txt_AnfangAnalog.Enabled =
                lbl_AnfangAnalog.Enabled =
                lbl_AnfangAnalog_mm.Enabled = (!comments)? comments : enableAnfang;

            //Ende
            txt_EndeAnalog.Visible =
                lbl_EndeAnalog.Visible =
                lbl_EndeAnalog_mm.Visible = haveEnde;
            txt_EndeAnalog.Enabled =
                lbl_EndeAnalog.Enabled =
                lbl_EndeAnalog_mm.Enabled = (!comments) ? comments : enableEnde;

            // sterisk AnalogBereich_Anfang
            this.lbl_StarAnfangAnalog.Visible = !enableAnfang;
            
            //sterisk AnalogBereich_Ende
            this.lbl_StarEndeAnalog.Visible = !enableEnde;
            
            // The footnote marker and its text appear when either range box is not editable, e.g.
            // start editable and end held by a potentiometer.
            lbl_StarAnalog.Visible =
            lbl_StarTextAnalog.Visible = (( !enableAnfang)|| (!enableEnde));

            // Overrides the marker visibility computed above: in inactive mode all markers are
            // hidden although both boxes are disabled.
            if (comments == false)
            {
                this.lbl_StarAnfangAnalog.Visible = this.lbl_StarEndeAnalog.Visible = this.lbl_StarAnalog.Visible = this.lbl_StarTextAnalog.Visible = false;
            }
            
            //Kennlinie
            lbl_Kennlinie.Visible = rdbut_KennlinieFallend.Visible =
                rdbut_KennlinieSteigend.Visible = haveKennlinie && !isFrequenzausgang;
            // Radio groups ignore the potentiometers; they need a mode other than inactive plus
            // uprog or expert.
            lbl_Kennlinie.Enabled = rdbut_KennlinieFallend.Enabled =
                rdbut_KennlinieSteigend.Enabled = (comments) && (uprogKennlinie || expert);
            
            //Frequenzauflösung
            lbl_Frequenzaufloesung.Visible = rdbut_FreqNiedrig.Visible =
                rdbut_FrequHoch.Visible = haveFrequAufloes;
            lbl_Frequenzaufloesung.Enabled = rdbut_FreqNiedrig.Enabled =
                rdbut_FrequHoch.Enabled = (comments) && (uprogFrequAufl || expert);
            
            //kein Echo
            lbl_KeinEcho.Visible = rdbut_KeinEcho_Max.Visible =
                rdbut_KeinEcho_Min.Visible = haveKEverhalten && !isFrequenzausgang;
            lbl_KeinEcho.Enabled = rdbut_KeinEcho_Max.Enabled =
                rdbut_KeinEcho_Min.Enabled = (comments) && (uprogKEverhalten || expert);
            
            //Nahverhalten
            lbl_Nahbereich.Visible = rdbut_Nah_Max.Visible =
                rdbut_Nah_Min.Visible = haveNahverhalten && !isFrequenzausgang;
            lbl_Nahbereich.Enabled = rdbut_Nah_Max.Enabled =
                rdbut_Nah_Min.Enabled = (comments) && (uprogNahverhalten || expert);
            
            //Fernverhalten
            lbl_Fernbereich.Visible = rdbut_Fern_Max.Visible =
                rdbut_Fern_Min.Visible = haveFernverhalten && !isFrequenzausgang;
            lbl_Fernbereich.Enabled = rdbut_Fern_Max.Enabled =
                rdbut_Fern_Min.Enabled = (comments) && (uprogFernverhalten || expert);

            //Gesamtüberschrift
            lbl_AusgabeAusserhalb.Visible = haveKEverhalten || haveNahverhalten || haveFernverhalten;
            // Must come after the three group assignments above, because it reads their Enabled
            // values.
            lbl_AusgabeAusserhalb.Enabled = lbl_KeinEcho.Enabled || lbl_Nahbereich.Enabled || lbl_Fernbereich.Enabled;
        }
        #endregion

        #region Events Controls
        /// <summary>
        /// Translates the shown string back to the mode constant and sends it before refilling the
        /// textboxes and recomputing enabling; guilock keeps the text changes and any resulting
        /// sensor events from re-entering.
        /// </summary>
        private void cbo_AnalogBetriebsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            aktiveBetriebsart = Helper.GetAnalogBetriebsartFromLang((string)cbo_AnalogBetriebsart.SelectedItem);
            sensor.SetAnalogBetriebsart(analogausgang, aktiveBetriebsart);

            // setze TextBoxen bei Frequenzausgängen
            if ((aktiveBetriebsart == "KONF_BA_FREQUENZ"))
            {
                isFrequenzausgang = true;
                txt_AnfangAnalog.Text = blindzone.Actual.ToString();
                txt_EndeAnalog.Text = erfassung.Actual.ToString();
            }
            else
            {
                isFrequenzausgang = false;
                txt_AnfangAnalog.Text = analoganfang.Actual.ToString();
                txt_EndeAnalog.Text = analogende.Actual.ToString();
            }
            EnDisabledGraphics();
            guilock = false;
        }

        private void rdbut_Freq_CheckedChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            // The value is read from the Niedrig button only: Hoch checked and Niedrig unchecked
            // sends true. Both buttons of a group use this handler, so one switch may call the
            // setter once per button.
            sensor.SetAnalogFrequenzaufloesung(analogausgang, !rdbut_FreqNiedrig.Checked);
            guilock = false;
        }
        private void rdbut_Kennlinie_CheckedChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            sensor.SetAnalogKennlinie(analogausgang, !rdbut_KennlinieFallend.Checked);
            guilock = false;
        }
        private void rdbut_KeinEcho_CheckedChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            sensor.SetAnalogKeinEchoVerhalten(analogausgang, !rdbut_KeinEcho_Min.Checked);
            guilock = false;
        }
        private void rdbut_Nah_CheckedChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            sensor.SetAnalogNahVerhalten(analogausgang, !rdbut_Nah_Min.Checked);
            guilock = false;
        }
        private void rdbut_Fern_CheckedChanged(object sender, EventArgs e)
        {
            if (guilock) return;
            guilock = true;
            sensor.SetAnalogFernVerhalten(analogausgang, !rdbut_Fern_Min.Checked);
            guilock = false;
        }
        /// <summary>
        /// Raises ErrorMessage only when a subscriber exists; without one, a rejected value is
        /// signalled by the Tomato background alone.
        /// </summary>
        private void SendErrorMessage(string message)
        {
            if (ErrorMessage != null)
                ErrorMessage(this, message);
        }

        /// <summary>
        /// Raised with this control and a message text assembled from Lang strings.
        /// </summary>
        public event ErrorMessageDel ErrorMessage;
        public delegate void ErrorMessageDel(AnalogCtrl obj, string message);
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter calls Focus on the layout panel; the key is not marked handled, and other keys
            // are ignored.
            if (e.KeyChar == '\r')
            {
                tlp_AnalogParamter.Focus();
            }
        }
        
        #region Analog
        private void txt_AnfangAnalog_Leave(object sender, EventArgs e)
        {
            // User Leave events are ignored while guilock is set; sensor handlers pass sender null
            // so validation still runs inside their lock.
            if (guilock && sender != null) return;
            guilock = true;
            handle_txtbox_anfang();
            guilock = false;
        }
        private void txt_EndeAnalog_Leave(object sender, EventArgs e)
        {
            if (guilock && sender != null) return;
            guilock = true;
            handle_txtbox_ende();
            guilock = false;
        }
        #endregion
        #region SetTextbox_Error
        /// <summary>
        /// Tomato is the marker other methods test to decide which boxes need re-validation, so the
        /// error state must be set through this colour.
        /// </summary>
        private void SetTextBoxError(TextBox tb)
        {
            tb.BackColor = Color.Tomato;
        }
        /// <summary>
        /// Checks in order: detection range and blind zone, the Min and Max of analogende, then
        /// that end is not below the current start. Outside expert mode the first failing check
        /// colours the box, reports and returns without touching the sensor. Example: blind zone
        /// 200, detection range 2000, text 2500 fails the first check.
        /// </summary>
        private void handle_txtbox_ende()
        {
            try
            {
                // Parse throws on empty text, non-digits or values outside 0 to 65535, such as -5
                // or 70000; the catch turns all of these into the invalid-value message.
                ushort val = ushort.Parse(txt_EndeAnalog.Text);
                if ((val > erfassung.Actual) || (val < blindzone.Actual))
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_EndeAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ENDE + ": " + Lang.AUSSERHALB_BZ_EB);
                        return;
                    }
                }
                if ((val < analogende.Min) || (val > analogende.Max))
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_EndeAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ENDE + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " +
                            analogende.Min + " " + Lang.MAXIMUM + ": " + analogende.Max);
                        return;
                    }
                }
                if (val < analoganfang.Actual)
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_EndeAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ENDE + ": " + Lang.KLEINER_ANFANG);
                        return;
                    }
                }
                // The colour is reset before the start box is re-checked, so that re-check's own
                // call back into this method sees no Tomato and the mutual recursion ends after
                // one round.
                txt_EndeAnalog.BackColor = SystemColors.Window;
                analogende.Actual = val;
                sensor.SetAnalogEnde(analogausgang, analogende);

                // A start rejected earlier as greater than the end may be valid now that the end
                // changed, so it is re-validated.
                if (txt_AnfangAnalog.BackColor == Color.Tomato)
                    handle_txtbox_anfang();
            }
            catch (Exception)
            {
                SetTextBoxError(txt_EndeAnalog);
                SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ENDE + " " + Lang.UNGUELTIGER_WERT);
            }
        }
        /// <summary>
        /// Same sequence as handle_txtbox_ende for the start value; its third check rejects a start
        /// above the current end, e.g. start 900 with end 800 outside expert mode.
        /// </summary>
        private void handle_txtbox_anfang()
        {
            try
            {
                ushort val = ushort.Parse(txt_AnfangAnalog.Text);
                if ((val > erfassung.Actual) || (val < blindzone.Actual))
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_AnfangAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ANFANG + ": " + Lang.AUSSERHALB_BZ_EB);
                        return;
                    }
                }
                if ((val < analogende.Min) || (val > analogende.Max))
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_AnfangAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ANFANG + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " +
                            analogende.Min + " " + Lang.MAXIMUM + ": " + analogende.Max);
                        return;
                    }
                }
                if (val > analogende.Actual)
                {
                    if (!expert)
                    {
                        SetTextBoxError(txt_AnfangAnalog);
                        SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ANFANG + ": " + Lang.GROESSER_ENDE);
                        return;
                    }
                }
                // Reset before the end re-check, as in handle_txtbox_ende, which stops the mutual
                // recursion.
                txt_AnfangAnalog.BackColor = SystemColors.Window;
                // analoganfang is updated in place and the whole object is passed to the sensor,
                // so its Min and Max travel with the new Actual.
                analoganfang.Actual = val;
                sensor.SetAnalogAnfang(analogausgang, analoganfang);

                if (txt_EndeAnalog.BackColor == Color.Tomato)
                    handle_txtbox_ende();
            }
            catch (Exception)
            {
                SetTextBoxError(txt_AnfangAnalog);
                SendErrorMessage(Lang.ANALOGBEREICH + " " + Lang.ANFANG + " " + Lang.UNGUELTIGER_WERT);
            }
        }
        #endregion
        #endregion
    }
}
