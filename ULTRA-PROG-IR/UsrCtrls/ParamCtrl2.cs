/*
 * Shows and edits a PXSonicSensor's Blindzone, Erfassungsbereich and two Blindbereich ranges in
 * text boxes. Assigning Sensor subscribes to the sensor's change events, reads every value through
 * DecodeSensor and then sets visibility and enabled state in EnDisableGraphics, which depends on
 * the flags DecodeSensor fills. User input is validated when a box loses focus (Enter forces
 * this), written back with the sensor's Set methods, and reported through the ErrorMessage event
 * when rejected. Sensor change events feed values the other way through the same validation, with
 * the shared guilock flag preventing re-entry. Expert mode skips the range and order checks but
 * not number parsing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalveRix.UsrCtrls
{
    public partial class ParamCtrl2 : UserControl
    {

        /// <summary>
        /// used to send messages to the main form
        /// </summary>
        /// <param name="message">message</param>
        public delegate void ErrorMessageDel(ParamCtrl2 obj, string message);
        /// <summary>
        /// Backing delegate for the ErrorMessage event; it stays null until a handler is added.
        /// </summary>
        private ErrorMessageDel m;

        /// <summary>
        /// Cached sensor definitions whose Actual values act as bounds for the Blindbereich checks
        /// and for the cross-checks between the Blindzone and Erfassungsbereich boxes; they are
        /// only updated after a successful write.
        /// </summary>
        private MinMaxDef erfassung = new MinMaxDef();
        private MinMaxDef blindzone = new MinMaxDef();

        /// <summary>
        /// The have flag holds the getter's return value and controls visibility; the uprog flag,
        /// or expert mode, decides whether the fields can be edited.
        /// </summary>
        private bool haveErfassung;
        private bool uprogErfassung;

        private bool haveBlindzone;
        private bool uprogBlindzone;

        /// <summary>
        /// Re-entry guard shared by all sensor event handlers and Leave handlers: while it is true,
        /// sensor events are ignored and Leave events raised by the controls themselves (non-null
        /// sender) return at once.
        /// </summary>
        private bool guilock;
        private PXSonicSensor sensor;
        private bool expert;

        /// <summary>
        /// Same have/uprog pairs for the two Blindbereich groups, filled by DecodeSensor and read
        /// by EnDisableGraphics.
        /// </summary>
        private bool haveBB1;
        private bool haveBB2;
        private bool uprog_BB1;
        private bool uprog_BB2;



        /// <summary>
        /// constructor
        /// </summary>
        public ParamCtrl2()
        {
            // SetText must run after InitializeComponent because it overwrites the placeholder
            // texts of controls created there.
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// mark a text box as erroneous
        /// </summary>
        void SetTextBoxError(TextBox tb)
        {
            // Tomato marks Blindzone and Erfassungsbereich errors only; each handler compares the
            // other box's BackColor against Tomato to decide whether to re-check it, so a change
            // to this color must be matched there.
            tb.BackColor = Color.Tomato;
        }


        /// <summary>
        /// set language text
        /// </summary>
        private void SetText()
        {
            lbl_Blindzone.Text = Lang.BLINDZONE;
            btn_InBlindzone.Text = Lang.INBLINDZONESETZEN;

            lbl_Blindbereich1.Text = Lang.AUSBLENDBEREICH1;
            // Start and end labels use the same shared texts in both Blindbereich groups.
            lbl_Blindbereich1Anfang.Text = Lang.ANFANG;
            lbl_Blindbereich1Ende.Text = Lang.ENDE;
            btn_BB1Loeschen.Text = Lang.BB1ABSCHALTEN;

            lbl_Erfassungsbereich.Text = Lang.ERFASSUNGSBEREICH;

            lbl_Blindbereich2.Text = Lang.AUSBLENDBEREICH2;
            lbl_Blindbereich2Anfang.Text = Lang.ANFANG;
            lbl_Blindbereich2Ende.Text = Lang.ENDE;
            btn_BB2Loeschen.Text = Lang.BB2ABSCHALTEN;

        }

        public PXSonicSensor Sensor
        {
            get { return sensor; }
            set
            {
                // The value is dereferenced immediately, so it must not be null. DecodeSensor has
                // to run before EnDisableGraphics because the latter reads the have/uprog flags it
                // sets.
                sensor = value;
                sensor.BlindzoneChanged += new PXSonicSensor.BlindzoneChangedDel(sensor_BlindzoneChanged);
                sensor.ErfassungsbereichChanged += new PXSonicSensor.ErfassungsbereichChangedDel(sensor_ErfassungsbereichChanged);
                sensor.Blindbereich1AnfangChanged += new PXSonicSensor.Blindbereich1AnfangChangedDel(sensor_Blindbereich1AnfangChanged);
                sensor.Blindbereich1EndeChanged += new PXSonicSensor.Blindbereich1EndeChangedDel(sensor_Blindbereich1EndeChanged);
                sensor.Blindbereich2AnfangChanged += new PXSonicSensor.Blindbereich2AnfangChangedDel(sensor_Blindbereich2AnfangChanged);
                sensor.Blindbereich2EndeChanged += new PXSonicSensor.Blindbereich2EndeChangedDel(sensor_Blindbereich2EndeChanged);
                DecodeSensor();
                EnDisableGraphics();
            }
        }

        void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            // Returns while this control is itself writing to the sensor, so a change event caused
            // by that write does not feed back into the text box.
            if (guilock)
                return;
            guilock = true;
            txt_Blindzone.Text = value.Actual + "";
            // A null sender bypasses the Leave handler's guilock check, so the sensor value goes
            // through normal validation and write-back even though guilock is set. Example: the
            // sensor reports 250, the box shows "250", then handle_txtbox_blindzone checks it and
            // calls SetBlindzone; any BlindzoneChanged raised during that call returns at the
            // guard above.
            txt_Blindzone_Leave(null, null);
            guilock = false;
        }

        void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;
            guilock = true;
            txt_Erfassungsbereich.Text = value.Actual + "";
            // Same pattern as the Blindzone handler: show the value, then validate and write it
            // through the Leave path.
            txt_Erfassungsbereich_Leave(null, null);
            guilock = false;
        }

        void sensor_Blindbereich1AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            if (guilock)
                return;
            guilock = true;
            txt_Blindbereich1Anfang.Text = anfang.Actual + "";
            // Blindbereich values are validated as a pair, so a new start is checked against
            // whatever end text the other box currently holds.
            txt_Blindbereich1Anfang_Leave(null, null);
            guilock = false;
        }

        void sensor_Blindbereich1EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            if (guilock)
                return;
            guilock = true;
            txt_Blindbereich1Ende.Text = ende.Actual + "";
            // Runs the whole group-1 check, which may also write the start value shown in the
            // other box.
            txt_Blindbereich1Ende_Leave(null, null);
            guilock = false;
        }

        void sensor_Blindbereich2AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            if (guilock)
                return;
            guilock = true;
            txt_Blindbereich2Anfang.Text = anfang.Actual + "";
            // Group 2 follows the same pair-wise path as group 1.
            txt_Blindbereich2Anfang_Leave(null, null);
            guilock = false;
        }

        void sensor_Blindbereich2EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            if (guilock)
                return;
            guilock = true;
            txt_Blindbereich2Ende.Text = ende.Actual + "";
            txt_Blindbereich2Ende_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// get/set expert mode
        /// </summary>
        public bool Expertmode
        {
            get
            {
                return expert;
            }
            set
            {
                // Only the enabled states are refreshed; boxes already marked as errors stay
                // marked until they are left again.
                expert = value;
                EnDisableGraphics();
            }
        }

        /// <summary>
        /// (re) decode all parameters
        /// </summary>
        private void DecodeSensor()
        {
            MinMaxDef anfang = new MinMaxDef();
            MinMaxDef ende = new MinMaxDef();
            MinMaxDef blind = new MinMaxDef();
            bool uprog = false;

            sensor.GetBlindzone(ref blind, ref uprog);
            this.blindzone = blind;
            sensor.GetErfassungsbereich(ref blind, ref uprog);
            this.erfassung = blind;
            new PX_Exception(Error.INVALID_PARAMETER);


            // The return values become the have flags and the uprog flags are filled by ref;
            // blindzone and erfassung receive the definitions later used as bounds.
            haveBlindzone = sensor.GetBlindzone(ref blindzone, ref uprogBlindzone);
            haveErfassung = sensor.GetErfassungsbereich(ref erfassung, ref uprogErfassung);

            // Setting Text does not raise Leave, so no validation or sensor write happens during
            // decoding.
            txt_Blindzone.Text = blindzone.Actual + "";
            txt_Erfassungsbereich.Text = erfassung.Actual + "";

            haveBB1 = sensor.GetBlindbereich1(ref anfang, ref ende, ref uprog_BB1);
            // Boxes of a missing group are not cleared; they keep their previous text and are
            // hidden by EnDisableGraphics.
            if (haveBB1)
            {
                txt_Blindbereich1Anfang.Text = anfang.Actual + "";
                txt_Blindbereich1Ende.Text = ende.Actual + "";
            }

            // The same anfang and ende objects are passed again for group 2.
            haveBB2 = sensor.GetBlindbereich2(ref anfang, ref ende, ref uprog_BB2);
            if (haveBB2)
            {
                txt_Blindbereich2Anfang.Text = anfang.Actual + "";
                txt_Blindbereich2Ende.Text = ende.Actual + "";
            }
        }

        /// <summary>
        /// enable or disable graphics depending on user access level
        /// </summary>
        private void EnDisableGraphics()
        {
            // Visible follows have and Enabled follows uprog or expert; for example, haveBlindzone
            // true, uprogBlindzone false and expert false shows the field greyed out.
            txt_Blindzone.Visible = lbl_Blindzone.Visible = lbl_Blindzone_mm.Visible = haveBlindzone ;
            txt_Blindzone.Enabled = lbl_Blindzone.Enabled = lbl_Blindzone_mm.Enabled = uprogBlindzone | expert;

            txt_Erfassungsbereich.Visible = lbl_Erfassungsbereich.Visible = lbl_Erfassungsbereich_mm.Visible = haveErfassung;
            txt_Erfassungsbereich.Enabled = lbl_Erfassungsbereich.Enabled = lbl_Erfassungsbereich_mm.Enabled = uprogErfassung | expert;

            // btn_InBlindzone belongs to group 1 because it writes Blindbereich 1.
            lbl_Blindbereich1.Visible = lbl_Blindbereich1Anfang.Visible = lbl_Blindbereich1Ende.Visible = lbl_Blindbereich1Anfang_mm.Visible = lbl_Blindbereich1Ende_mm.Visible =
                txt_Blindbereich1Anfang.Visible = txt_Blindbereich1Ende.Visible = btn_BB1Loeschen.Visible = btn_InBlindzone.Visible = haveBB1;

            // Enabled also requires haveBB1, so when haveBB1 is false the controls are disabled
            // regardless of expert mode.
            lbl_Blindbereich1.Enabled = lbl_Blindbereich1Anfang.Enabled = lbl_Blindbereich1Ende.Enabled = lbl_Blindbereich1Anfang_mm.Enabled = lbl_Blindbereich1Ende_mm.Enabled =
                txt_Blindbereich1Anfang.Enabled = txt_Blindbereich1Ende.Enabled = btn_BB1Loeschen.Enabled = btn_InBlindzone.Enabled = (haveBB1) & (uprog_BB1 | expert);

            lbl_Blindbereich2.Visible = lbl_Blindbereich2Anfang.Visible = lbl_Blindbereich2Ende.Visible = lbl_Blindbereich2Anfang_mm.Visible = lbl_Blindbereich2Ende_mm.Visible =
                txt_Blindbereich2Anfang.Visible = txt_Blindbereich2Ende.Visible = btn_BB2Loeschen.Visible = haveBB2;

            lbl_Blindbereich2.Enabled = lbl_Blindbereich2Anfang.Enabled = lbl_Blindbereich2Ende.Enabled = lbl_Blindbereich2Anfang_mm.Enabled = lbl_Blindbereich2Ende_mm.Enabled =
                txt_Blindbereich2Anfang.Enabled = txt_Blindbereich2Ende.Enabled = btn_BB2Loeschen.Enabled = (haveBB2) & (uprog_BB2 | expert);

 
        }

        /// <summary>
        /// send error messages to the main form
        /// </summary>
        /// <param name="message">the error message</param>
        private void SendErrorMessage(string message)
        {
            // With no subscribers the message is dropped; rejected input is still shown by the box
            // color.
            if (m != null)
                m(this, message);
        }

        /// <summary>
        /// event, raised on invalid input
        /// </summary>
        public event ErrorMessageDel ErrorMessage
        {
            // Custom accessors store handlers in m, which SendErrorMessage invokes.
            add { m += value; }
            remove { m -= value; }
        }

        private void btn_InBlindzone_Click(object sender, EventArgs e)
        {
            MinMaxDef anfang = new MinMaxDef();
            bool b = false;
            MinMaxDef ende = new MinMaxDef();
            // Error colors are cleared because both values of the range are replaced.
            txt_Blindbereich1Ende.BackColor = Color.White;
            txt_Blindbereich1Anfang.BackColor = Color.White;
            // Starts from the sensor's current Blindbereich 1 definitions, so only the Actual
            // values are changed before writing back.
            sensor.GetBlindbereich1(ref anfang, ref ende, ref b);

            // The range becomes 0 to the cached Blindzone, e.g. Blindzone 250 gives start 0 and
            // end 250. No plausibility check runs, and the text boxes change only if the sensor
            // raises its Blindbereich1 change events.
            anfang.Actual = (MyUInt16)0;
            ende.Actual = blindzone.Actual;

            sensor.SetBlindbereich1(anfang, ende);
        }

        private void btn_BB1Loeschen_Click(object sender, EventArgs e)
        {
            MinMaxDef anfang = new MinMaxDef();
            bool b = false;
            MinMaxDef ende = new MinMaxDef();
            txt_Blindbereich1Ende.BackColor = Color.White;
            txt_Blindbereich1Anfang.BackColor = Color.White;
            sensor.GetBlindbereich1(ref anfang, ref ende, ref b);

            // 0/0 passes every Blindbereich check: zero skips the range tests, and equal start and
            // end pass the order test.
            anfang.Actual = (MyUInt16)0;
            ende.Actual = (MyUInt16)0;

            sensor.SetBlindbereich1(anfang, ende);
        }

        private void btn_BB2Loeschen_Click(object sender, EventArgs e)
        {
            MinMaxDef anfang = new MinMaxDef();
            bool b = false;
            MinMaxDef ende = new MinMaxDef();
            txt_Blindbereich2Ende.BackColor = Color.White;
            txt_Blindbereich2Anfang.BackColor = Color.White;
            sensor.GetBlindbereich2(ref anfang, ref ende, ref b);

            // Same switch-off for group 2: both values are set to zero and written without
            // validation.
            anfang.Actual = (MyUInt16)0;
            ende.Actual = (MyUInt16)0;

            sensor.SetBlindbereich2(anfang, ende);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Moving focus to the layout panel makes the box raise Leave, which runs its
            // validation.
            if (e.KeyChar == '\r')
            {
                tlp_BBParameter.Focus();
            }
        }

        /// <summary>
        /// Returns false and leaves val unchanged for empty, non-numeric, negative or too-large
        /// text, e.g. "70000" exceeds 65535 and gives false.
        /// </summary>
        private bool toUShort(string text, ref ushort val)
        {
            try
            {
                val = ushort.Parse(text);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// overload parameter plausibility check 
        /// </summary>
        private void handle_txtbox_blindzone()
        {
            // Parse failures go to the catch block, which marks the box and reports an invalid
            // value even in expert mode.
            try
            {
                ushort val = ushort.Parse(txt_Blindzone.Text);
                MinMaxDef bz = new MinMaxDef();
                bool uprg = false;
                // A fresh definition is read on every check, so the min/max limits come from the
                // sensor, and the same object is written back on success.
                sensor.GetBlindzone(ref bz, ref uprg);
                // The value must be strictly below the cached Erfassungsbereich: with
                // Erfassungsbereich 3000, 2999 passes and 3000 fails.
                if ((val >= (ushort)erfassung.Actual) & !expert)
                {
                    SetTextBoxError(txt_Blindzone);
                    SendErrorMessage(Lang.BLINDZONE + ": " + Lang.GROESSER_ENDE);
                }
                else if (((val < (ushort)bz.Min) || (val > (ushort)bz.Max)) && !expert)
                {
                    SetTextBoxError(txt_Blindzone);
                    SendErrorMessage(Lang.BLINDZONE + ": " + Lang.MIN_MAX_FEHLER + "; " +
                        Lang.MINIMUM + ": " + bz.Min + " " +
                        Lang.MAXIMUM + ": " + bz.Max);
                }
                else
                {
                    txt_Blindzone.BackColor = System.Drawing.SystemColors.Window;
                    // The cache is updated after the write, so later Erfassungsbereich and
                    // Blindbereich checks use the new Blindzone.
                    bz.Actual = (MyUInt16)val;
                    sensor.SetBlindzone(bz);
                    blindzone.Actual = bz.Actual;

                    // An Erfassungsbereich box still marked Tomato may have been rejected against
                    // the old Blindzone, so it is re-validated. This cannot bounce back, because
                    // this box was already reset to Window above.
                    if (txt_Erfassungsbereich.BackColor == Color.Tomato)
                        handle_txtbox_erfassung();
                }
            }
            catch (Exception)
            {
                SendErrorMessage(Lang.BLINDZONE + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(txt_Blindzone);
            }
        }

        private void txt_Blindzone_Leave(object sender, EventArgs e)
        {
            // A control-raised Leave is ignored while another update holds the guard; a null
            // sender comes from the sensor handlers, which already hold guilock.
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_txtbox_blindzone();
            guilock = false;
        }

        private void handle_txtbox_erfassung()
        {
            try
            {
                ushort val = ushort.Parse(txt_Erfassungsbereich.Text);
                MinMaxDef bz = new MinMaxDef();
                bool uprg = false;
                sensor.GetErfassungsbereich(ref bz, ref uprg);
                // Equality is allowed here: Erfassungsbereich 300 with Blindzone 300 passes, while
                // the Blindzone check rejects 300 against an Erfassungsbereich of 300.
                if ((val < (ushort)blindzone.Actual) & !expert)
                {
                    SetTextBoxError(txt_Erfassungsbereich);
                    SendErrorMessage(Lang.ERFASSUNGSBEREICH + ": " + Lang.KLEINER_ANFANG);
                }
                else if ((((ushort)bz.Min > val) || ((ushort)bz.Max < val)) && !expert)
                {
                    SetTextBoxError(txt_Erfassungsbereich);
                    SendErrorMessage(Lang.ERFASSUNGSBEREICH + ": " + Lang.MIN_MAX_FEHLER + "; " +
                        Lang.MINIMUM + ": " + bz.Min + " " +
                        Lang.MAXIMUM + ": " + bz.Max);
                }
                else
                {
                    txt_Erfassungsbereich.BackColor = System.Drawing.SystemColors.Window;
                    bz.Actual = (MyUInt16)val;
                    sensor.SetErfassungsbereich(bz);
                    // The cache is updated so that Blindbereich checks and the Blindzone check
                    // compare against the accepted value.
                    erfassung.Actual = bz.Actual;
                    // Re-checks a Blindzone box rejected earlier against the old
                    // Erfassungsbereich; this box is already reset, so the chain stops after one
                    // step.
                    if (txt_Blindzone.BackColor == Color.Tomato)
                        handle_txtbox_blindzone();
                }
            }
            catch (Exception)
            {
                SendErrorMessage(Lang.ERFASSUNGSBEREICH + " " + Lang.UNGUELTIGER_WERT);
                SetTextBoxError(txt_Erfassungsbereich);
            }
        }

        private void txt_Erfassungsbereich_Leave(object sender, EventArgs e)
        {
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_txtbox_erfassung();
            guilock = false;
        }


        /// <summary>
        /// overload parameter plausibility check 
        /// </summary>
        private void handle_TextBoxesBB1()
        {
            ushort vanfang = 0;
            ushort vende = 0;
            bool ok;
            // The &= operator still calls the second parse when the first fails, so ok is true
            // only when both boxes hold valid numbers.
            ok = toUShort(txt_Blindbereich1Anfang.Text, ref vanfang);
            ok &= toUShort(txt_Blindbereich1Ende.Text, ref vende);

            MinMaxDef anfang = new MinMaxDef();
            MinMaxDef ende = new MinMaxDef();
            Boolean upr2 = false;
            // The current definitions supply the min/max limits and are the objects written back
            // on success.
            sensor.GetBlindbereich1(ref anfang, ref ende, ref upr2);

            // The checks run in order and only the first failing one reports. Each is skipped for
            // a value of 0 and in expert mode. Example with Blindzone 200 and Erfassungsbereich
            // 3000: end 150 fails the first check, while start 0 and end 0 pass every check and
            // are written.
            if (ok)
            {
                // A non-zero end must lie between the cached Blindzone and Erfassungsbereich, both
                // inclusive.
                if (((vende < (ushort)blindzone.Actual) || (vende > (ushort)erfassung.Actual)) &&
                    (vende > 0) && (!expert))
                {
                    txt_Blindbereich1Ende.BackColor = Color.Yellow;
                    txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                    SendErrorMessage(Lang.AUSBLENDBEREICH1 + ", " + Lang.AUSSERHALB_BZ_EB);
                }
                else
                    if (((vanfang < (ushort)blindzone.Actual) || (vanfang > (ushort)erfassung.Actual)) &&
                        (vanfang > 0) && (!expert))
                    {
                        txt_Blindbereich1Ende.BackColor = Color.Yellow;
                        txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                        SendErrorMessage(Lang.AUSBLENDBEREICH1 + ", " + Lang.AUSSERHALB_BZ_EB);
                    }
                    else
                        if (((vende < (ushort)ende.Min) || (vende > (ushort)ende.Max)) &&
                             (vende > 0) && (!expert))
                        {
                            txt_Blindbereich1Ende.BackColor = Color.Yellow;
                            txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                            SendErrorMessage(Lang.AUSBLENDBEREICH1 + ", " + Lang.MIN_MAX_FEHLER + "; " +
                            Lang.MINIMUM + ": " + ende.Min + " " +
                            Lang.MAXIMUM + ": " + ende.Max);
                        }
                        else
                            if (((vanfang < (ushort)ende.Min) || (vanfang > (ushort)ende.Max)) &&
                                 (vanfang > 0) && (!expert))
                            {
                                txt_Blindbereich1Ende.BackColor = Color.Yellow;
                                txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                                SendErrorMessage(Lang.AUSBLENDBEREICH1 + ", " + Lang.MIN_MAX_FEHLER + "; " +
                                Lang.MINIMUM + ": " + anfang.Min + " " +
                                Lang.MAXIMUM + ": " + anfang.Max);
                            }
                            else
                                if ((vanfang > vende) && (!expert))
                                {
                                    txt_Blindbereich1Ende.BackColor = Color.Yellow;
                                    txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                                    SendErrorMessage(Lang.AUSBLENDBEREICH1 + ": " + Lang.ANFANG + " " + Lang.GROESSER_ENDE);
                                }
                                else
                                {
                                    // Both values are written together. On success the boxes turn
                                    // White, unlike the SystemColors.Window used for the Blindzone
                                    // and Erfassungsbereich boxes.
                                    anfang.Actual = (MyUInt16)vanfang;
                                    ende.Actual = (MyUInt16)vende;
                                    sensor.SetBlindbereich1(anfang, ende);
                                    txt_Blindbereich1Ende.BackColor = Color.White;
                                    txt_Blindbereich1Anfang.BackColor = Color.White;
                                }
            }
            else
            {
                // If either box cannot be parsed, both are marked and nothing is written.
                txt_Blindbereich1Ende.BackColor = Color.Yellow;
                txt_Blindbereich1Anfang.BackColor = Color.Yellow;
                SendErrorMessage(Lang.AUSBLENDBEREICH1 + ", " + Lang.UNGUELTIGER_WERT);
            }
        }

        /// <summary>
        /// overload parameter plausibility check 
        /// </summary>
        private void handle_TextBoxesBB2()
        {
            // Mirrors the group-1 check for Blindbereich 2, with the same order of tests, zero
            // exemptions and expert bypass.
            ushort vanfang = 0;
            ushort vende = 0;
            bool ok;
            ok = toUShort(txt_Blindbereich2Anfang.Text, ref vanfang);
            ok &= toUShort(txt_Blindbereich2Ende.Text, ref vende);

            MinMaxDef anfang = new MinMaxDef();
            MinMaxDef ende = new MinMaxDef();
            Boolean upr3 = false;
            sensor.GetBlindbereich2(ref anfang, ref ende, ref upr3);

            // As in group 1, only the first failing check reports, and a pair is written only when
            // every check passes.
            if (ok)
            {
                if (((vende < (ushort)blindzone.Actual) || (vende > (ushort)erfassung.Actual)) &&
                    (vende > 0) && (!expert))
                {
                    txt_Blindbereich2Ende.BackColor = Color.Yellow;
                    txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                    SendErrorMessage(Lang.AUSBLENDBEREICH2 + ", " + Lang.AUSSERHALB_BZ_EB);
                }
                else
                    if (((vanfang < (ushort)blindzone.Actual) || (vanfang > (ushort)erfassung.Actual)) &&
                        (vanfang > 0) && (!expert))
                    {
                        txt_Blindbereich2Ende.BackColor = Color.Yellow;
                        txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                        SendErrorMessage(Lang.AUSBLENDBEREICH2 + ", " + Lang.AUSSERHALB_BZ_EB);
                    }
                    else
                        if (((vende < (ushort)ende.Min) || (vende > (ushort)ende.Max)) &&
                             (vende > 0) && (!expert))
                        {
                            txt_Blindbereich2Ende.BackColor = Color.Yellow;
                            txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                            SendErrorMessage(Lang.AUSBLENDBEREICH2 + ", " + Lang.MIN_MAX_FEHLER + "; " +
                            Lang.MINIMUM + ": " + ende.Min + " " +
                            Lang.MAXIMUM + ": " + ende.Max);
                        }
                        else
                            if (((vanfang < (ushort)ende.Min) || (vanfang > (ushort)ende.Max)) &&
                                 (vanfang > 0) && (!expert))
                            {
                                txt_Blindbereich2Ende.BackColor = Color.Yellow;
                                txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                                SendErrorMessage(Lang.AUSBLENDBEREICH2 + ", " + Lang.MIN_MAX_FEHLER + "; " +
                                Lang.MINIMUM + ": " + anfang.Min + " " +
                                Lang.MAXIMUM + ": " + anfang.Max);
                            }
                            else
                                if ((vanfang > vende) && (!expert))
                                {
                                    txt_Blindbereich2Ende.BackColor = Color.Yellow;
                                    txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                                    SendErrorMessage(Lang.AUSBLENDBEREICH2 + ": " + Lang.ANFANG + " " + Lang.GROESSER_ENDE);
                                }
                                else
                                {
                                    anfang.Actual = (MyUInt16)vanfang;
                                    ende.Actual = (MyUInt16)vende;
                                    sensor.SetBlindbereich2(anfang, ende);
                                    txt_Blindbereich2Ende.BackColor = Color.White;
                                    txt_Blindbereich2Anfang.BackColor = Color.White;
                                }
            }
            else
            {
                // If either box cannot be parsed, both group-2 boxes are marked and the sensor is
                // left unchanged.
                txt_Blindbereich2Ende.BackColor = Color.Yellow;
                txt_Blindbereich2Anfang.BackColor = Color.Yellow;
                SendErrorMessage(Lang.AUSBLENDBEREICH2 + ", " + Lang.UNGUELTIGER_WERT);
            }
        }


        private void txt_Blindbereich1Anfang_Leave(object sender, EventArgs e)
        {
            // Leaving either box of a group runs the full group check, so leaving one box may also
            // write the value shown in the other.
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_TextBoxesBB1();
            guilock = false;
        }

        private void txt_Blindbereich1Ende_Leave(object sender, EventArgs e)
        {
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_TextBoxesBB1();
            guilock = false;
        }

        private void txt_Blindbereich2Anfang_Leave(object sender, EventArgs e)
        {
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_TextBoxesBB2();
            guilock = false;
        }

        private void txt_Blindbereich2Ende_Leave(object sender, EventArgs e)
        {
            if (guilock && sender != null)
                return;
            guilock = true;
            handle_TextBoxesBB2();
            guilock = false;
        }
    }
}
