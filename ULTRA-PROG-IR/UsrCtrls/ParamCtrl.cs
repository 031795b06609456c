/*
 * Connects a measuring sensor's parameters to the controls in the designer part. Assigning Sensor
 * subscribes to the sensor's change events, reads every parameter into fields and controls
 * (DecodeSensor), and then runs EnDisableGraphics. EnDisableGraphics shows a row only when the
 * sensor reports that parameter and enables it only when the parameter is programmable or expert
 * mode is on. User edits go back to the sensor when a text box is left or when a combo box or
 * radio button changes; numbers are first parsed as ushort and, outside expert mode, checked
 * against Min/Max, and failures raise ErrorMessage and colour the box. Change events from the
 * sensor write into the controls and, for numeric values, rerun the same Leave validation, with
 * the shared guilock flag keeping the two directions from triggering each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace GalveRix.UsrCtrls
{
    public partial class ParamCtrl : UserControl
    {
        #region PRIVATE MEMBER

        private bool sofortSchreiben = true;

        //betriebsart
        private bool haveBetriebsarten; //sensor
        private bool uprogBetriebsarten; //uprog
        /// <summary>
        /// Constant names as reported by the sensor; the combo box shows them translated through
        /// Helper.GetBetriebsartLang, and cbo_Betriebsart_SelectedIndexChanged translates the
        /// selection back with GetBetriebsartConstFromLang.
        /// </summary>
        private List<string> betriebsarten = new List<string>();
        /// <summary>
        /// Constant name of the active operating mode as reported by the sensor; it stays empty
        /// until DecodeSensor fills it by ref.
        /// </summary>
        private string aktBetriebsart = "";

        //temperaturkompensation
        private bool tempKomp;
        private bool haveTempKomp; //sensor
        private bool uprogTempKomp; //uprog

        //mindestamplitude
        private MinMaxDef mindestAmpl = new MinMaxDef();
        private bool haveMindestAmpl; //sensor
        private bool uprogMindestAmpl; //uprog

        //schallkeule		
        private bool uprogSchallkeule; //uprog
        private MinMaxDef schallkeule = new MinMaxDef();
        /// <summary>
        /// Starts true, unlike the other have flags, so the Schallkeule row is visible if
        /// EnDisableGraphics runs through Expertmode before any sensor is assigned.
        /// </summary>
        private bool haveSchallkeule = true; //sensor

        //zykluszeit
        private bool haveZykluszeit; //sensor
        private bool uprogZykluszeit; //uprog
        private MinMaxDef zykluszeit = new MinMaxDef();

        //Sonderparameter
        private MinMaxDef sonderparameter = new MinMaxDef();
        private bool haveSonderparameter; //sensor
        private bool uprogSonderParameter; //uprog

        //auswertmethode
        private bool haveAuswertmethode; //sensor
        private bool uprogAuswertmethode; //uprog
        private List<string> auswertmethoden = new List<string>();
        private string aktauswertmethode = "";

        //mittelwert
        private bool haveMittelwert; //sensor
        private bool uprogMittelwert; //uprog
        private MinMaxDef mittelwert = new MinMaxDef();

        //Messwertfilterung
        private bool messwertfilterung;
        private bool haveMesswertfilterung; //sensor
        private bool uprogMesswertfilterung; //uprog

        //Echotoleranz
        private bool haveEchotoleranz; //sensor
        private bool uprogEchotoleranz; //uprog
        private MinMaxDef echotoleranz = new MinMaxDef();

        //Echobreite Minimum
        private bool haveEchobreiteMin; //sensor
        private bool uprogEchobreiteMin; //uprog
        private MinMaxDef echobreiteMin = new MinMaxDef();

        #endregion

        public ParamCtrl()
        {
            // Must run before SetText, which assigns texts to the controls created here.
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// Replaces the designer placeholder texts, which start with an underscore, by Lang
        /// strings; the unit labels (ms, µs, %, mm) keep their designer text.
        /// </summary>
        private void SetText()
        {
            //messfunktion
            this.lbl_Messfunktion.Text = Lang.MESSFUNKTION;
            this.lbl_Betriebsart.Text = Lang.BETRIEBSART;

            //temperaturkompensation
            this.lbl_TempKomp.Text = Lang.TEMPERATURKOMPENSATION;
            this.rdbut_TempKompAus.Text = Lang.AUS;
            this.rdbut_TempKompEin.Text = Lang.EIN;

            //parameter
            this.lbl_Mindestamplitude.Text = Lang.MINDESTAMPLI;
            this.lbl_Schallkeule.Text = Lang.SCHALLKEULE;
            this.lbl_Zykluszeit.Text = Lang.ZYKLUSZEIT;
            // Placeholder only; DecodeSensor and EnDisableGraphics set this label again according
            // to the selected operating mode.
            this.lbl_Sonderfunktion.Text = Lang.SONDERPARAMETER;

            //Echoauswertung
            this.lbl_Echoauswertung.Text = Lang.ECHOAUSWERTUNG;
            this.lbl_Auswertemethode.Text = Lang.AUSWERTEMETHODE;
            this.lbl_Filtertiefe.Text = Lang.FILTERTIEFE;
            this.lbl_Messwertfilterung.Text = Lang.MESSFILT_FILTERUNG;
            this.rdbut_MitMesswertfilter.Text = Lang.MESSFILT_MIT3MESSZYKLEN;
            this.rdbut_OhneMesswertfilter.Text = Lang.MESSFILT_OHNEMWFILTERUNG;
            this.lbl_Echotoleranz.Text = Lang.ECHOTOLERANZ;
            this.lbl_EchobreiteMin.Text = Lang.ECHOBREITEMIN;

        }

        #region ErrorMessages

        /// <summary>
        /// Handlers receive the control that raised the message and a localized text ready to
        /// display.
        /// </summary>
        public delegate void ErrorMessageDel(ParamCtrl obj, string message);
        private ErrorMessageDel errorMessageHandler;

        /// <summary>
        /// The explicit add and remove keep all handlers in the private delegate, so
        /// SendErrorMessage can test it for null before invoking.
        /// </summary>
        public event ErrorMessageDel ErrorMessage
        {
            add { this.errorMessageHandler += value; }
            remove { this.errorMessageHandler -= value; }
        }

        private void SendErrorMessage(string message)
        {
            if (errorMessageHandler != null)
                errorMessageHandler(this, message);
        }

        /// <summary>
        /// Marks a rejected entry; the matching Leave handler resets BackColor to
        /// SystemColors.Window once a value is accepted.
        /// </summary>
        private void SetTextBoxError(TextBox tb)
        {
            tb.BackColor = Color.Tomato;  
        }

        #endregion

        #region Properties

        /// <summary>
        /// Re-entrancy guard shared by all handlers: while true, control events return at once so
        /// that programmatic changes are not written back to the sensor, and sensor events return
        /// so that writes made here are not echoed into the controls. Each handler sets it back to
        /// false before it returns normally.
        /// </summary>
        private bool guilock;
        private PXSonicSensor sensor;
        /// <summary>
        /// Value must not be null, because its events are subscribed to at once.
        /// </summary>
        public PXSonicSensor Sensor
        {
            get { return this.sensor; }
            set
            {
                // Held during loading so that the SelectedIndexChanged and CheckedChanged events
                // raised while DecodeSensor fills the controls do not call the sensor's setters.
                this.guilock = true;
                this.sensor = value;
                this.sensor.TempKompChanged += new PXSonicSensor.TempKompChangedDel(sensor_TempKompChanged);
                this.sensor.MindestamplitudeChanged += new PXSonicSensor.MindestamplitudeChangedDel(sensor_MindestamplitudeChanged);
                this.sensor.SchallkeuleChanged += new PXSonicSensor.SchallkeuleChangedDel(sensor_SchallkeuleChanged);
                this.sensor.MesszyklusChanged += new PXSonicSensor.MesszyklusChangedDel(sensor_MesszyklusChanged);
                this.sensor.MittelwertfilterChanged += new PXSonicSensor.MittelwertfilterChangedDel(sensor_MittelwertfilterChanged);
                this.sensor.MesswertfilterungChanged += new PXSonicSensor.MesswertfilterungChangedDel(sensor_MesswertfilterungChanged);
                this.sensor.BetriebsartChanged += new PXSonicSensor.BetriebsartChangedDel(sensor_BetriebsartChanged);
                this.sensor.AuswertemethodeChanged += new PXSonicSensor.AuswertemethodeChangedDel(sensor_AuswertemethodeChanged);
                this.sensor.EchotoleranzChanged += new PXSonicSensor.EchotoleranzChangedDel(sensor_EchotoleranzChanged);
                this.sensor.EchobreiteMinChanged += new PXSonicSensor.EchobreiteMinChangedDel(sensor_EchobreiteMinChanged);
                this.sensor.SonderparameterChanged += new PXSonicSensor.SonderparameterChangedDel(sensor_SonderparameterChanged);

                // Order matters: EnDisableGraphics reads the have and uprog flags and the selected
                // Betriebsart that DecodeSensor has just set.
                this.DecodeSensor();
                this.EnDisableGraphics();
                this.guilock = false;
            }
        }

        private bool expert = false;
        /// <summary>
        /// Expert mode enables every row the sensor has, including those it marks as not
        /// programmable, and lets the Leave handlers accept values outside Min/Max; visibility
        /// still depends only on the have flags.
        /// </summary>
        public bool Expertmode
        {
            get { return this.expert; }
            set
            {
                this.expert = value;
                this.EnDisableGraphics();
            }
        }


        public bool SofortSchreiben
        {
            get { return this.sofortSchreiben; }
            set { this.sofortSchreiben = value; }
        }

        #endregion

        #region EnDisableGuiStuff

        /// <summary>
        /// For each group of label, input and unit label, Visible follows the sensor's have flag
        /// and Enabled follows the uprog flag or expert mode. The Sonderfunktion row is the
        /// exception: it is shown only in the reference or difference operating mode, and its label
        /// changes to match.
        /// </summary>
        private void EnDisableGraphics()
        {
            //Betriebsart
            this.lbl_Messfunktion.Visible =
                this.lbl_Betriebsart.Visible =
                this.cbo_Betriebsart.Visible = this.haveBetriebsarten;
            this.lbl_Messfunktion.Enabled =
                this.lbl_Betriebsart.Enabled =
                this.cbo_Betriebsart.Enabled = this.uprogBetriebsarten || this.expert;

            //temperaturkompenstaion
            this.lbl_TempKomp.Enabled =
            this.rdbut_TempKompAus.Enabled =
            this.rdbut_TempKompEin.Enabled = this.uprogTempKomp || this.expert;
            this.lbl_TempKomp.Visible =
            this.rdbut_TempKompAus.Visible =
            this.rdbut_TempKompEin.Visible = this.haveTempKomp;

            //parameter
            //mindestamplitude
            this.txt_Mindestamplitude.Enabled =
                this.lbl_Mindestamplitude.Enabled =
                this.lbl_Mindestamplitude_p100.Enabled = this.uprogMindestAmpl || this.expert;
            this.txt_Mindestamplitude.Visible =
                this.lbl_Mindestamplitude.Visible =
                this.lbl_Mindestamplitude_p100.Visible = this.haveMindestAmpl;

            //schallkeule
            this.txt_Schallkeule.Enabled =
                this.lbl_Schallkeule.Enabled =
                this.lbl_Schallkeule_p100.Enabled = this.uprogSchallkeule || this.expert;
            this.txt_Schallkeule.Visible =
                this.lbl_Schallkeule.Visible =
                this.lbl_Schallkeule_p100.Visible = this.haveSchallkeule;

            //zykluszeit
            this.txt_Zykluszeit.Enabled =
                this.lbl_Zykluszeit.Enabled =
                this.lbl_Zykluszeit_ms.Enabled = this.uprogZykluszeit || this.expert;
            this.txt_Zykluszeit.Visible =
                this.lbl_Zykluszeit.Visible =
                this.lbl_Zykluszeit_ms.Visible = this.haveZykluszeit;

            // IR Anzeigeparmater/ Sonderparameter 
            this.txt_Sonderfunktion.Enabled =
                this.lbl_Sonderfunktion.Enabled =
                this.lbl_Sonderfunktion_mm.Enabled = this.uprogSonderParameter || this.expert;

            // The combo box holds translated strings, so the selection is compared with each
            // mode's localized name; in reference mode the row is labelled
            // Lang.REFERENZENTFERNUNG, in difference mode Lang.NULLPUNKT.
            if ((string)this.cbo_Betriebsart.SelectedItem == Helper.GetBetriebsartLang("BA_REFERENZ"))
            {
                this.txt_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion_mm.Visible = this.haveSonderparameter;
                this.lbl_Sonderfunktion.Text = Lang.REFERENZENTFERNUNG;
            }
            else if ((string)this.cbo_Betriebsart.SelectedItem == Helper.GetBetriebsartLang("BA_DIFFERENZ"))
            {
                this.txt_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion_mm.Visible = this.haveSonderparameter;
                this.lbl_Sonderfunktion.Text = Lang.NULLPUNKT;
            }
            else
            {
                // Any other mode, or no selection at all (SelectedItem null), hides the row
                // regardless of haveSonderparameter.
                this.txt_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion.Visible =
                    this.lbl_Sonderfunktion_mm.Visible = false;
                this.lbl_Sonderfunktion.Text = Lang.SONDERPARAMETER;
            }

            //echoauswertung
            this.lbl_Echoauswertung.Visible =
                this.lbl_Auswertemethode.Visible =
                this.cbo_Auswertemethode.Visible = this.haveAuswertmethode;
            this.lbl_Echoauswertung.Enabled =
                this.lbl_Auswertemethode.Enabled =
                this.cbo_Auswertemethode.Enabled = this.uprogAuswertmethode || this.expert;

            //filtertiefe
            this.txt_Filtertiefe.Enabled =
                this.lbl_Filtertiefe.Enabled = this.uprogMittelwert || this.expert;
            this.txt_Filtertiefe.Visible =
                this.lbl_Filtertiefe.Visible = this.haveMittelwert;

            //Messwertfilterung
            this.lbl_Messwertfilterung.Enabled =
                this.rdbut_MitMesswertfilter.Enabled =
                this.rdbut_OhneMesswertfilter.Enabled = this.uprogMesswertfilterung || this.expert;
            this.lbl_Messwertfilterung.Visible =
                this.rdbut_MitMesswertfilter.Visible =
                this.rdbut_OhneMesswertfilter.Visible = this.haveMesswertfilterung;

            //Echotoleranz
            this.txt_Echotoleranz.Enabled =
                this.lbl_Echotoleranz.Enabled =
                this.lbl_Echotoleranz_us.Enabled = this.uprogEchotoleranz || this.expert;
            this.txt_Echotoleranz.Visible =
                this.lbl_Echotoleranz.Visible =
                this.lbl_Echotoleranz_us.Visible = this.haveEchotoleranz;

            //Echobreite Minimum
            this.txt_EchobreiteMin.Enabled =
                this.lbl_EchobreiteMin.Enabled =
                this.lbl_EchobreiteMin_us.Enabled = this.uprogEchobreiteMin || this.expert;
            this.txt_EchobreiteMin.Visible =
                this.lbl_EchobreiteMin.Visible =
                this.lbl_EchobreiteMin_us.Visible = this.haveEchobreiteMin;
        }

        /// <summary>
        /// Reads each parameter group from the sensor. Every Get call returns whether the sensor
        /// has the parameter and fills the value fields and the uprog flag by ref, and the current
        /// value is then copied into the matching control.
        /// </summary>
        private void DecodeSensor()
        {
            PX_Exception px_ex;

            //Betriebsart
            px_ex = new PX_Exception(Error.NoError);
            this.haveBetriebsarten =
                this.sensor.GetBetriebsarten(ref this.betriebsarten, ref this.aktBetriebsart, ref this.uprogBetriebsarten);
            // Each mode is added under its localized name; SelectedItem is then set to the
            // localized name of the active mode, which selects an entry only if that string is
            // among the items.
            foreach (string ba in this.betriebsarten)
                this.cbo_Betriebsart.Items.Add(Helper.GetBetriebsartLang(ba));
            this.cbo_Betriebsart.SelectedItem = Helper.GetBetriebsartLang(this.aktBetriebsart);
            if ((string)this.cbo_Betriebsart.SelectedItem == "BA_REFERENZ")
                this.lbl_Sonderfunktion.Text = Lang.REFERENZENTFERNUNG;
            else if ((string)this.cbo_Betriebsart.SelectedItem == "BA_DIFFERENZ")
                this.lbl_Sonderfunktion.Text = Lang.NULLPUNKT;
            else
                this.lbl_Sonderfunktion.Text = Lang.SONDERPARAMETER;

            //Temperaturkompensation
            this.haveTempKomp = this.sensor.GetTempKomp(ref this.tempKomp, ref this.uprogTempKomp);
            // Both buttons are set explicitly, so exactly one of them is checked whether tempKomp
            // is true or false.
            this.rdbut_TempKompEin.Checked = this.tempKomp;
            this.rdbut_TempKompAus.Checked = !this.tempKomp;

            //Mindestamplitude
            this.haveMindestAmpl =
                this.sensor.GetMindestamplitude(ref this.mindestAmpl, ref this.uprogMindestAmpl);
            this.txt_Mindestamplitude.Text = this.mindestAmpl.Actual.ToString();

            // Schallkeulenbreite
            this.haveSchallkeule = this.sensor.GetSchallkeule(ref this.schallkeule, ref this.uprogSchallkeule);
            this.txt_Schallkeule.Text = this.schallkeule.Actual.ToString();

            // Zykluszeit
            this.haveZykluszeit =
                this.sensor.GetMesszyklus(ref this.zykluszeit, ref this.uprogZykluszeit);
            this.txt_Zykluszeit.Text = this.zykluszeit.Actual.ToString();

            // Sonderparameter
            this.haveSonderparameter =
                this.sensor.GetSonderparameter(ref this.sonderparameter, ref this.uprogSonderParameter);
            this.txt_Sonderfunktion.Text = this.sonderparameter.Actual.ToString();

            //Auswertemethode
            this.haveAuswertmethode =
                this.sensor.GetAuswertemethode(
                    ref this.auswertmethoden, ref this.aktauswertmethode, ref this.uprogAuswertmethode);
            // Only this group tests its have flag before filling the control; the other groups
            // write their controls whatever the Get call returned.
            if (this.haveAuswertmethode)
            {
                foreach (string am in this.auswertmethoden)
                    this.cbo_Auswertemethode.Items.Add(Helper.GetAuswertemethodeLang(am));
                this.cbo_Auswertemethode.SelectedItem = Helper.GetAuswertemethodeLang(this.aktauswertmethode);
            }

            //Mittelwert
            this.haveMittelwert = this.sensor.GetMittelwertfilter(ref this.mittelwert, ref this.uprogMittelwert);
            this.txt_Filtertiefe.Text = this.mittelwert.Actual.ToString();

            //Messwertfilterung
            this.haveMesswertfilterung =
                this.sensor.GetMesswertfilterung(ref this.messwertfilterung, ref this.uprogMesswertfilterung);
            this.rdbut_MitMesswertfilter.Checked = this.messwertfilterung;
            this.rdbut_OhneMesswertfilter.Checked = !this.messwertfilterung;

            //Echotoleranz
            this.haveEchotoleranz = this.sensor.GetEchotoleranz(ref this.echotoleranz, ref this.uprogEchotoleranz);
            this.txt_Echotoleranz.Text = this.echotoleranz.Actual.ToString();

            //EchobreiteMin
            this.haveEchobreiteMin = this.sensor.GetEchobreiteMin(ref this.echobreiteMin, ref this.uprogEchobreiteMin);
            this.txt_EchobreiteMin.Text = this.echobreiteMin.Actual.ToString();
        }

        #endregion

        #region Sensor_Changed

        /// <summary>
        /// Shows a value reported by the sensor and reruns the Leave validation on it. Passing
        /// sender null lets txt_MinAmpli_Leave proceed although guilock is already set here, and
        /// the set guilock makes any change event raised by the resulting sensor write return at
        /// once.
        /// </summary>
        private void sensor_MindestamplitudeChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Mindestamplitude.Text = value.Actual.ToString();
            txt_MinAmpli_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// Same pattern as sensor_MindestamplitudeChanged: the reported value is validated and
        /// written back, and outside expert mode an out-of-range value leaves the box red and sends
        /// an error message.
        /// </summary>
        private void sensor_SchallkeuleChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Schallkeule.Text = value.Actual.ToString();
            this.txt_Schallkeule_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// The reported cycle time goes through txt_Zykluszeit_Leave exactly as a typed value
        /// would.
        /// </summary>
        private void sensor_MesszyklusChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Zykluszeit.Text = value.Actual.ToString();
            txt_Zykluszeit_Leave(null, null);
            guilock = false;
        }

        private void sensor_EchotoleranzChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Echotoleranz.Text = value.Actual.ToString();
            txt_Echotoleranz_Leave(null, null);
            guilock = false;
        }

        private void sensor_EchobreiteMinChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_EchobreiteMin.Text = value.Actual.ToString();
            txt_EchobreiteMin_Leave(null, null);
            guilock = false;
        }

        private void sensor_MittelwertfilterChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Filtertiefe.Text = value.Actual.ToString();
            txt_Filtertiefe_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// txt_Sonderfunktion_Leave checks against the cached sonderparameter range, not against
        /// the value passed in here.
        /// </summary>
        private void sensor_SonderparameterChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;

            guilock = true;
            this.txt_Sonderfunktion.Text = value.Actual.ToString();
            txt_Sonderfunktion_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// The radio buttons follow the sensor only while they are enabled, that is when
        /// uprogTempKomp or expert mode holds; otherwise the display keeps its previous state.
        /// </summary>
        private void sensor_TempKompChanged(PXSonicSensor sensor, bool kompensation)
        {
            if (guilock)
                return;

            guilock = true;
            if (this.rdbut_TempKompAus.Enabled)
            {
                this.rdbut_TempKompEin.Checked = kompensation;
                this.rdbut_TempKompAus.Checked = !kompensation;
            }
            guilock = false;

        }

        /// <summary>
        /// Only the selection changes; nothing is written back, because
        /// cbo_Auswertemethode_SelectedIndexChanged returns while guilock is set.
        /// </summary>
        private void sensor_AuswertemethodeChanged(PXSonicSensor sensor, string auswertemethode)
        {
            if (guilock)
                return;

            guilock = true;
            this.cbo_Auswertemethode.SelectedItem = Helper.GetAuswertemethodeLang(auswertemethode);
            guilock = false;
        }

        private void sensor_BetriebsartChanged(PXSonicSensor sensor, string betriebsart)
        {
            if (guilock)
                return;

            guilock = true;
            this.cbo_Betriebsart.SelectedItem = Helper.GetBetriebsartLang(betriebsart);
            // Rerun because the operating mode decides whether and how the Sonderfunktion row is
            // shown.
            this.EnDisableGraphics();
            guilock = false;
        }

        private void sensor_MesswertfilterungChanged(PXSonicSensor sensor, bool filterung)
        {
            if (guilock)
                return;

            guilock = true;
            // Both buttons are set so that the unchecked state of Mit is also shown when filterung
            // is false.
            this.rdbut_MitMesswertfilter.Checked = filterung;
            this.rdbut_OhneMesswertfilter.Checked = !filterung;
            guilock = false;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Parses the box as ushort, reads the current Min/Max from the sensor and, if the sensor
        /// has the parameter, writes the value back with that range. Any exception in the try
        /// block, including one thrown by ushort.Parse on empty, non-numeric, negative or
        /// over-65535 text, is reported as an invalid value. Example: with Min 0 and Max 100,
        /// entering 120 reports the range and colours the box outside expert mode, while in expert
        /// mode 120 is written.
        /// </summary>
        private void txt_MinAmpli_Leave(object sender, EventArgs e)
        {
            // A null sender marks a call from a sensor change handler, which already holds
            // guilock; a real Leave event is ignored while guilock is set.
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Mindestamplitude.Text);

                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                // If the sensor reports no such parameter, nothing is written and the box colour
                // stays as it was.
                if (this.sensor.GetMindestamplitude(ref def, ref uprog))
                {
                    if (value < (ushort)def.Min || value > (ushort)def.Max)
                    {
                        if (!this.expert)
                        {
                            SendErrorMessage(Lang.MINDESTAMPLI + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                            SetTextBoxError(this.txt_Mindestamplitude);
                            // Reset before the early return, because the final reset below is
                            // skipped.
                            this.guilock = false;
                            return;
                        }
                    }
                    // Clears an error colour from an earlier rejection once the value is accepted.
                    this.txt_Mindestamplitude.BackColor = SystemColors.Window;
                    def.Actual = value;

                    this.sensor.SetMindestamplitude(def);

                }
            }
            catch (Exception)
            {
                SendErrorMessage(Lang.MINDESTAMPLI + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(this.txt_Mindestamplitude);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Same flow as txt_MinAmpli_Leave for the Schallkeule box: parse, range check against a
        /// freshly read MinMaxDef unless in expert mode, and write back only if the sensor has the
        /// parameter.
        /// </summary>
        private void txt_Schallkeule_Leave(object sender, EventArgs e)
        {
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Schallkeule.Text);

                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                if (this.sensor.GetSchallkeule(ref def, ref uprog))
                {
                    if (value < (ushort)def.Min || value > (ushort)def.Max)
                    {
                        if (!this.expert)
                        {
                            SendErrorMessage(Lang.SCHALLKEULE + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                            SetTextBoxError(this.txt_Schallkeule);
                            this.guilock = false;
                            return;
                        }
                    }
                    this.txt_Schallkeule.BackColor = SystemColors.Window;
                    def.Actual = value;

                    this.sensor.SetSchallkeule(def);

                }
            }
            catch (Exception)
            {
                SendErrorMessage(Lang.SCHALLKEULE + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(this.txt_Schallkeule);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Same flow for the cycle time; here the box is coloured before the error message is sent.
        /// </summary>
        private void txt_Zykluszeit_Leave(object sender, EventArgs e)
        {
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Zykluszeit.Text);

                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                if (this.sensor.GetMesszyklus(ref def, ref uprog))
                {
                    if (value < (ushort)def.Min || value > (ushort)def.Max)
                    {
                        if (!this.expert)
                        {
                            SetTextBoxError(this.txt_Zykluszeit);
                            SendErrorMessage(Lang.ZYKLUSZEIT + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                            this.guilock = false;
                            return;
                        }
                    }
                    this.txt_Zykluszeit.BackColor = SystemColors.Window;
                    def.Actual = value;

                    this.sensor.SetMesszyklus(def);

                }
            }
            catch (Exception)
            {
                SetTextBoxError(this.txt_Zykluszeit);
                SendErrorMessage(Lang.ZYKLUSZEIT + " " + Lang.UNGUELTIGER_WERT);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Unlike the handlers above, this one does not test the return value of GetEchotoleranz,
        /// so the range check and the write use whatever def holds after the call.
        /// </summary>
        private void txt_Echotoleranz_Leave(object sender, EventArgs e)
        {
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Echotoleranz.Text);

                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                this.sensor.GetEchotoleranz(ref def, ref uprog);
                if (value < (ushort)def.Min || value > (ushort)def.Max)
                {
                    if (!this.expert)
                    {
                        SetTextBoxError(this.txt_Echotoleranz);
                        SendErrorMessage(Lang.ECHOTOLERANZ + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                        this.guilock = false;
                        return;
                    }
                }
                this.txt_Echotoleranz.BackColor = SystemColors.Window;
                def.Actual = value;
                this.sensor.SetEchotoleranz(def);
            }
            catch (Exception)
            {
                SetTextBoxError(this.txt_Echotoleranz);
                SendErrorMessage(Lang.ECHOTOLERANZ + " " + Lang.UNGUELTIGER_WERT);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Works like txt_Echotoleranz_Leave for the minimum echo width: the Get result is not
        /// tested before the check and the write.
        /// </summary>
        private void txt_EchobreiteMin_Leave(object sender, EventArgs e)
        {
            if (this.guilock && sender != null)
                return;

            this.guilock = true;

            try
            {
                ushort value = ushort.Parse(this.txt_EchobreiteMin.Text);
                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                this.sensor.GetEchobreiteMin(ref def, ref uprog);

                if (value < (ushort)def.Min || value > (ushort)def.Max)
                {
                    if (!this.expert)
                    {
                        SetTextBoxError(this.txt_EchobreiteMin);
                        SendErrorMessage(Lang.ECHOBREITEMIN + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                        this.guilock = false;
                        return;
                    }
                }
                this.txt_EchobreiteMin.BackColor = SystemColors.Window;
                def.Actual = value;
                this.sensor.SetEchobreiteMin(def);

            }
            catch (Exception)
            {
                SetTextBoxError(this.txt_EchobreiteMin);
                SendErrorMessage(Lang.ECHOBREITEMIN + " " + Lang.UNGUELTIGER_WERT);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Validates txt_Filtertiefe against the range from GetMittelwertfilter and writes it with
        /// SetMittelwertfilter only when the sensor has that filter.
        /// </summary>
        private void txt_Filtertiefe_Leave(object sender, EventArgs e)
        {
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Filtertiefe.Text);

                MinMaxDef def = new MinMaxDef();
                bool uprog = false;
                if (this.sensor.GetMittelwertfilter(ref def, ref uprog))
                {
                    if (value < (ushort)def.Min || value > (ushort)def.Max)
                    {
                        if (!this.expert)
                        {
                            SendErrorMessage(Lang.FILTERTIEFE + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + def.Min + " " + Lang.MAXIMUM + ": " + def.Max);
                            SetTextBoxError(this.txt_Filtertiefe);
                            this.guilock = false;
                            return;
                        }
                    }
                    this.txt_Filtertiefe.BackColor = SystemColors.Window;
                    def.Actual = value;

                    this.sensor.SetMittelwertfilter(def);

                }
            }
            catch (Exception)
            {
                SendErrorMessage(Lang.FILTERTIEFE + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(this.txt_Filtertiefe);
            }
            this.guilock = false;
        }

        /// <summary>
        /// Setzt neuen Wert, wenn eingegeben.
        /// </summary>
        private void txt_Sonderfunktion_Leave(object sender, EventArgs e)
        {
            // Checks against the sonderparameter field loaded by DecodeSensor instead of reading
            // the sensor again, and stores the accepted value in that field's Actual before
            // handing the field to SetSonderparameter.
            if (this.guilock && sender != null)
                return;

            this.guilock = true;
            try
            {
                ushort value = ushort.Parse(this.txt_Sonderfunktion.Text);
                if (value < (ushort)this.sonderparameter.Min || value > (ushort)this.sonderparameter.Max)
                {
                    if (!this.expert)
                    {
                        SendErrorMessage(Lang.SONDERPARAMETER + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + this.sonderparameter.Min + " " + Lang.MAXIMUM + ": " + this.sonderparameter.Max);
                        SetTextBoxError(this.txt_Sonderfunktion);
                        this.guilock = false;
                        return;
                    }
                }
                this.txt_Sonderfunktion.BackColor = SystemColors.Window;
                this.sonderparameter.Actual = value;

                this.sensor.SetSonderparameter(this.sonderparameter);

            }
            catch (Exception)
            {
                SendErrorMessage(Lang.SONDERPARAMETER + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(this.txt_Sonderfunktion);
            }
            this.guilock = false;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Enter (character 13) moves focus to the table panel, so the text box loses focus and its
        /// Leave handler validates and writes the value.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
                this.tlp_Parameter.Focus();
        }

        /// <summary>
        /// Only the Ein button has this handler; both buttons share panel2 as a radio group, so
        /// choosing Aus unchecks Ein and reaches this code with Checked false.
        /// </summary>
        private void rdbut_TempKompEin_CheckedChanged(object sender, EventArgs e)
        {
            if (this.guilock)
                return;

            this.guilock = true;
            this.sensor.SetTempKomp(this.rdbut_TempKompEin.Checked);
            this.guilock = false;
        }

        private void cbo_Auswertemethode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.guilock)
                return;

            this.guilock = true;

            string erg = "";
            // Maps the localized display text back to the constant name; if no name matches, erg
            // keeps its initial value and is passed on unchanged.
            if ((string)this.cbo_Auswertemethode.SelectedItem == Lang.STABIL_ECHO)
                erg = "AM_STABIL_ECHO";
            if ((string)this.cbo_Auswertemethode.SelectedItem == Lang.GROESSTE_AMPL)
                erg = "AM_GROESSTE_AMPL";
            if ((string)this.cbo_Auswertemethode.SelectedItem == Lang.ERSTES_ECHO)
                erg = "AM_ERSTES_ECHO";

            this.sensor.SetAuswerteMethodeAktive(erg);
            this.guilock = false;
        }

        private void cbo_Betriebsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.guilock)
                return;

            this.guilock = true;
            // The display text is turned back into the mode constant before writing;
            // EnDisableGraphics then shows or hides the Sonderfunktion row for the new mode.
            this.sensor.SetBetriebsartAktiv(Helper.GetBetriebsartConstFromLang((string)this.cbo_Betriebsart.SelectedItem));
            this.EnDisableGraphics();
            this.guilock = false;
        }

        /// <summary>
        /// As with temperature compensation, the Ohne button has no handler of its own: choosing it
        /// unchecks Mit within panel1, which calls this handler with Checked false.
        /// </summary>
        private void rdbut_MitMesswertfilter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.guilock)
                return;

            this.guilock = true;
            this.sensor.SetMesswertfilterung(this.rdbut_MitMesswertfilter.Checked);
            this.guilock = false;
        }

        #endregion

    }
}
