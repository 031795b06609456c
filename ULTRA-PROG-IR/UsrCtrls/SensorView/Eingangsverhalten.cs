/*
 * A WinForms user control that shows and edits a sonic sensor's input settings. These are the two
 * potentiometer functions and their adjustment range, the FSM sync/multiplex mode with its sync
 * address and sensor count, and the teach-in mode. Assigning Sensor subscribes to the sensor's
 * change events, reads every setting in DecodeSensor, then EnDisableGraphics shows controls from
 * the have* flags and enables them from the uprog* flags or Expert. User edits pass through range
 * checks to the sensor's setters, sensor events flow back into the controls, and guilock keeps the
 * two directions from re-triggering each other. A live-view checkbox drives a 25 ms timer that
 * issues read requests through the hosting form, throttled by pending counters kept on that form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GalveRix_Frm = GalveRix.PXProg_Frm;

namespace GalveRix.UsrCtrls.SensorView
{
    /// <summary>
    /// The live-poll code casts TopLevelControl to GalveRix_Frm, so the control has to sit on that
    /// form for the checkbox and timer handlers to work.
    /// </summary>
    public class Eingangsverhalten : UserControl
    {
        #region define

        /// <summary>
        /// Signature of the ErrorMessage event; receives this control and an already localized
        /// message built from Lang texts.
        /// </summary>
        public delegate void ErrorMessageDel(Eingangsverhalten obj, String message);

        const int olprec = 5;

        #endregion

        #region members

        /// <summary>
        /// Assigned through the Sensor property; every handler below calls into it directly, so it
        /// has to be set before the user can touch the controls.
        /// </summary>
        private PXSonicSensor sensor;
        /// <summary>
        /// Re-entrancy guard, held while this code itself writes to controls or the sensor. Combo
        /// SelectedIndexChanged handlers and sensor change handlers that fire meanwhile return at
        /// once instead of echoing the value back.
        /// </summary>
        private Boolean guilock = false;

        // this flags decide which controls are visible
        private Boolean haveEinstellbereich = false, uprogEinstellbereich = false;
        /// <summary>
        /// Each have* flag is the return value of the matching sensor getter and drives Visible;
        /// each uprog* flag comes back through ref and, ORed with expert, drives Enabled.
        /// </summary>
        private Boolean havepot1 = false, uprogPoti1 = false;
        private Boolean havepot2 = false, uprogPoti2 = false;
        private Boolean uprogFsmBetriebsarten = false, haveFsmBetriebsarten = false;
        private Boolean haveSync = false, uprogSync = false;
        private Boolean haveTeachIn = false, uprogTeachIn = false;
        /// <summary>
        /// When true, all groups are enabled regardless of uprog*, and the handle_txtbox_* methods
        /// skip their range checks (parsing still applies).
        /// </summary>
        private Boolean expert = false;

        // event handlers
        private Eingangsverhalten.ErrorMessageDel n = null;

        /// <summary>
        /// Range start and end of the potentiometer adjustment; Min/Max bound the accepted input,
        /// and Actual is the value last accepted and sent with SetPotiEinstellbereich.
        /// </summary>
        private MinMaxDef anfangEinstellbereich = new MinMaxDef();
        private MinMaxDef endeEinstellbereich = new MinMaxDef();
        /// <summary>
        /// Lists hold the sensor's internal constants; the combo boxes show their localized texts
        /// and map back through Helper.Get*Const.
        /// </summary>
        private System.Collections.Generic.List<string> listPoti1 = new List<string>();
        private string aktivPoti1 = "";
        private System.Collections.Generic.List<string> listPoti2 = new List<string>();
        private string aktivPoti2 = "";
        private System.Collections.Generic.List<string> fsmBetriebsarten = new List<string>();
        private string aktiveFsmBetriebsart = "";
        private MinMaxDef syncAddressen = new MinMaxDef();
        private MinMaxDef syncAnzahl = new MinMaxDef();
        private System.Collections.Generic.List<string> teachInArten = new List<string>();
        private string aktiveTeachIn = "";

        /// <summary>
        /// Last poti function chosen for each poti, set by user selection or by a sensor event;
        /// set_online_poti_requests derives the six poll flags from both.
        /// </summary>
        private String poti1_req = "";
        private String poti2_req = "";
        /// <summary>
        /// Live-view state, set and cleared together with the form's onlinePotiFlag in
        /// cbo_PotiLive_CheckedChanged; the timer polls only while it is true.
        /// </summary>
        private Boolean onlinePoti = false;
        /// <summary>
        /// Created without the components container, so Dispose stops and releases it separately.
        /// </summary>
        private System.Windows.Forms.Timer onlinePotiTimer = new Timer();
        /// <summary>
        /// Static, so it is shared by every instance of this control; a tick that finds it set
        /// returns without doing anything.
        /// </summary>
        private static Boolean busy = false;
        private Boolean s1p1 = false;   // true: active "request message + recv poll" S1P1 (POT_S1_SP1)
        private Boolean s1p2 = false;   // true: active "request message + recv poll" S1P2 (POT_S1_SP2)
        private Boolean s2p1 = false;   // true: active "request message + recv poll" S2P1 (POT_S2_SP1)
        private Boolean s2p2 = false;   // true: active "request message + recv poll" S2P2 (POT_S2_SP2)
        private Boolean anan = false;   // true: active "request message + recv poll" AN-AN (POT_ANALOGANFANG)
        private Boolean anen = false;   // true: active "request message + recv poll" AN-EN (POT_ANALOGENDE)
        /// <summary>
        /// Their Actual values bound the adjustment range: a start or end below blindzone.Actual or
        /// above erfassung.Actual is rejected unless expert.
        /// </summary>
        private MinMaxDef blindzone = new MinMaxDef();
        private MinMaxDef erfassung = new MinMaxDef();

        #endregion

        #region controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_EB_Anfang;
        private System.Windows.Forms.Label lbl_EB_Ende;
        private System.Windows.Forms.Label lbl_Einstellbereiche;
        private System.Windows.Forms.TextBox txt_EB_Ende;
        private System.Windows.Forms.TextBox txt_EB_Anfang;
        private System.Windows.Forms.Label lbl_Poti2;
        private System.Windows.Forms.ComboBox cbo_Poti2;
        private System.Windows.Forms.ComboBox cbo_Poti1;
        private System.Windows.Forms.Label lbl_Poti1;
        private System.Windows.Forms.TableLayoutPanel tlp_EingangParamter;
        private System.Windows.Forms.Label lbl_TeachIn;
        private System.Windows.Forms.Label lbl_SyncMultiplex;
        private System.Windows.Forms.ComboBox cbo_TeachIn;
        private System.Windows.Forms.Label lbl_SyncSensAnzahl;
        private System.Windows.Forms.Label lbl_SyncAdresse;
        private System.Windows.Forms.TextBox txt_SyncSensAnzahl;
        private System.Windows.Forms.TextBox txt_SyncAdresse;
        private System.Windows.Forms.ComboBox cbo_Multiplex;
        private System.Windows.Forms.CheckBox cbo_PotiLive;
        private System.Windows.Forms.Label lbl_PotiEinstellung;

        #endregion

        /// <summary>
        /// The timer starts disabled with a 25 ms interval; only checking the live-view box enables
        /// it.
        /// </summary>
        public Eingangsverhalten()
        {
            InitializeComponent();
            SetText();

            onlinePotiTimer.Enabled = false;
            onlinePotiTimer.Interval = 25;
            onlinePotiTimer.Tick += new EventHandler(cb_onlinePotiTimer);
        }

        /// <summary>
        /// Replaces the designer's "_" placeholder captions with the localized Lang texts.
        /// </summary>
        private void SetText()
        {
            lbl_EB_Anfang.Text = Lang.ANFANG;
            lbl_EB_Ende.Text = Lang.ENDE;
            lbl_Einstellbereiche.Text = Lang.POT_EINSTELLBEREICHE;

            lbl_Poti1.Text = Lang.POTI_1;
            lbl_Poti2.Text = Lang.POTI_2;

            lbl_PotiEinstellung.Text = Lang.POT_GRPBOX;

            lbl_TeachIn.Text = Lang.TEACH_IN;

            lbl_SyncMultiplex.Text = Lang.FSM_SYNC_MULTIPLEX;
            lbl_SyncSensAnzahl.Text = Lang.FSM_SENSORANZAHL;
            lbl_SyncAdresse.Text = Lang.FSM_ADRESSE;
            cbo_PotiLive.Text = Lang.POT_LIVE;
        }

        #region Props
        /// <summary>
        /// Setting the property runs the whole setup once; guilock is held meanwhile so that
        /// filling and selecting combo items in DecodeSensor does not send those values back to the
        /// sensor.
        /// </summary>
        public PXSonicSensor Sensor
        {
            get
            {
                return sensor;
            }

            set
            {
                sensor = value;
                guilock = true;
                SetSensor();
                guilock = false;
            }
        }
        #endregion

        private delegate string GetString(string txt);
        /// <summary>
        /// Maps each constant through the given localizer in list order; an empty list yields an
        /// empty array.
        /// </summary>
        private string[] GetText(System.Collections.Generic.List<string> str, GetString getString)
        {
            string[] l = new string[str.Count];

            for (int i = 0; i < str.Count; i++)
            {
                l[i] = getString(str[i]);
            }

            return l;
        }
        /// <summary>
        /// Subscribes to the sensor events first, then reads the current state, then applies
        /// visibility and enablement, which depend on the flags DecodeSensor fills.
        /// </summary>
        private void SetSensor()
        {
            sensor.Poti1Changed += sensor_Poti1Changed;
            sensor.Poti2Changed += sensor_Poti2Changed;

            sensor.PotiEinstellbereichAnfangChanged += sensor_PotiEinstellbereichAnfangChanged;
            sensor.PotiEinstellbereichEndeChanged += sensor_PotiEinstellbereichEndeChanged;

            sensor.BlindzoneChanged += sensor_BlindzoneChanged;
            sensor.ErfassungsbereichChanged += sensor_ErfassungsbereichChanged;

            sensor.FSMBetriebsartChanged += sensor_FSMBetriebsartChanged;

            sensor.TeachInBetriebsartChanged += sensor_TeachInBetriebsartChanged;

            sensor.SyncAdresseChanged += sensor_SyncAdresseChanged;
            sensor.SyncAnzahlChanged += sensor_SyncAnzahlChanged;

            DecodeSensor();
            EnDisableGraphics();
        }

        /// <summary>
        /// Pushes a sensor-side count into the text box and validates it. The stored syncAnzahl is
        /// replaced only after validation, so the check uses the limits held before this event; an
        /// accepted value is also written back through SetFreigabeSyncAdressen.
        /// </summary>
        private void sensor_SyncAnzahlChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;
            guilock = true;
            txt_SyncSensAnzahl.Text = value.Actual.ToString();
            // A null sender makes the Leave handler run even though guilock is set here.
            txt_SyncSensAnzahl_Leave(null, null);
            syncAnzahl = value;
            guilock = false;
        }

        /// <summary>
        /// Same sequence as the count handler: show, validate against the limits held so far, then
        /// store the new MinMaxDef.
        /// </summary>
        private void sensor_SyncAdresseChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            if (guilock)
                return;
            guilock = true;
            txt_SyncAdresse.Text = value.Actual.ToString();
            txt_SyncAdresse_Leave(null, null);
            syncAddressen = value;
            guilock = false;
        }

        /// <summary>
        /// Only moves the combo selection; because guilock is set, cbo_TeachIn_SelectedIndexChanged
        /// returns without calling the sensor.
        /// </summary>
        private void sensor_TeachInBetriebsartChanged(PXSonicSensor sensor, string TeachInBetriebsart)
        {
            if (guilock)
                return;
            guilock = true;
            cbo_TeachIn.SelectedItem = Helper.GetTeachInBetriebsartLang(TeachInBetriebsart);
            guilock = false;
        }

        /// <summary>
        /// Stores the new mode and re-runs EnDisableGraphics, because the sync fields are enabled
        /// only while the mode differs from XI_FSM_INAKTIV.
        /// </summary>
        private void sensor_FSMBetriebsartChanged(PXSonicSensor sensor, string FSMBetriebsart)
        {
            if (guilock)
                return;
            guilock = true;
            cbo_Multiplex.SelectedItem = Helper.GetFSMBetriebsartLang(FSMBetriebsart);
            aktiveFsmBetriebsart = FSMBetriebsart;
            EnDisableGraphics();    // synchronisations freigabe
            guilock = false;
        }

        /// <summary>
        /// There is no guilock check here: it only stores the new limits and re-validates any range
        /// field currently shown in error. Example: a start of 50 was rejected while
        /// erfassung.Actual was 40; when it becomes 60 the re-check accepts 50 and sends it.
        /// </summary>
        private void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            erfassung = value;
            if (txt_EB_Anfang.BackColor == System.Drawing.Color.Tomato)
                handle_txtbox_EBAnfang();
            if (txt_EB_Ende.BackColor == System.Drawing.Color.Tomato)
                handle_txtbox_EBEnde();
        }

        /// <summary>
        /// Same re-validation as for the detection range, for fields rejected against the old
        /// blind-zone value.
        /// </summary>
        private void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            blindzone = value;
            if (txt_EB_Anfang.BackColor == System.Drawing.Color.Tomato)
                handle_txtbox_EBAnfang();
            if (txt_EB_Ende.BackColor == System.Drawing.Color.Tomato)
                handle_txtbox_EBEnde();
        }

        /// <summary>
        /// Fills all member lists, limits and flags from the sensor and loads them into the
        /// controls; the ComboBox AddRange calls append to any existing items.
        /// </summary>
        private void DecodeSensor()
        {
            Boolean uncheckedBoolean = false;

            /* update freigabe Erfassungsbereich and Blindzone before checking Potibereich */
            // ignore return, uncheckedBoolean is not used
            sensor.GetErfassungsbereich(ref erfassung, ref uncheckedBoolean);
            // ignore return, uncheckedBoolean is not used
            sensor.GetBlindzone(ref blindzone, ref uncheckedBoolean);

            /* Poti */
            havepot1 = sensor.GetPoti1(ref listPoti1, ref aktivPoti1, ref uprogPoti1);
            havepot2 = sensor.GetPoti2(ref listPoti2, ref aktivPoti2, ref uprogPoti2);

            // order is essential for uprog to get correct flags
            haveEinstellbereich = sensor.GetPotiEinstellbereich(ref anfangEinstellbereich, ref endeEinstellbereich, ref uprogEinstellbereich);
            // Text boxes are filled only when the sensor offers the range; otherwise they keep
            // their text and EnDisableGraphics hides them.
            if (haveEinstellbereich)
            {
                txt_EB_Ende.Text = endeEinstellbereich.Actual.ToString();
                txt_EB_Anfang.Text = anfangEinstellbereich.Actual.ToString();
            }

            if (havepot1)
            {
                // Items are the localized texts, and the active constant is selected by its
                // localized text, so both must go through the same Helper.GetPotiLang mapping.
                cbo_Poti1.Items.AddRange(GetText(listPoti1, Helper.GetPotiLang));
                cbo_Poti1.SelectedItem = Helper.GetPotiLang(aktivPoti1);
            }

            if (havepot2)
            {
                cbo_Poti2.Items.AddRange(GetText(listPoti2, Helper.GetPotiLang));
                cbo_Poti2.SelectedItem = Helper.GetPotiLang(aktivPoti2);
            }

            /* fsm */
            haveFsmBetriebsarten = sensor.GetFSMBetriebsarten(ref fsmBetriebsarten, ref aktiveFsmBetriebsart, ref uprogFsmBetriebsarten);
            // Same pattern for the FSM modes, using the FSM localizer for both items and
            // selection.
            if (haveFsmBetriebsarten)
            {
                cbo_Multiplex.Items.AddRange(GetText(fsmBetriebsarten, Helper.GetFSMBetriebsartLang));
                cbo_Multiplex.SelectedItem = Helper.GetFSMBetriebsartLang(aktiveFsmBetriebsart);
            }

            /* sync addressen */
            // order is essential for freigabe to get correct flags (uprog)
            haveSync = sensor.GetFreigabeSyncAdressen(ref syncAddressen, ref syncAnzahl, ref uprogSync);
            // Sync fields get the current Actual values; their Min/Max remain in syncAddressen and
            // syncAnzahl for later validation.
            if (haveSync)
            {
                txt_SyncAdresse.Text = syncAddressen.Actual.ToString();
                txt_SyncSensAnzahl.Text = syncAnzahl.Actual.ToString();
            }

            /* teach in */
            haveTeachIn = sensor.GetTeachInBetriebsarten(ref teachInArten, ref aktiveTeachIn, ref uprogTeachIn);
            // Same pattern for the teach-in modes.
            if (haveTeachIn)
            {
                cbo_TeachIn.Items.AddRange(GetText(teachInArten, Helper.GetTeachInBetriebsartLang));
                cbo_TeachIn.SelectedItem = Helper.GetTeachInBetriebsartLang(aktiveTeachIn);
            }
        }

        private void EnDisableGraphics()
        {
            // einstellbereiche
            lbl_Einstellbereiche.Enabled = (uprogEinstellbereich || expert);
            txt_EB_Anfang.Enabled = lbl_EB_Anfang.Enabled = (uprogEinstellbereich || expert);
            txt_EB_Ende.Enabled = lbl_EB_Ende.Enabled = (uprogEinstellbereich || expert);
            lbl_Einstellbereiche.Visible = haveEinstellbereich;
            txt_EB_Anfang.Visible = lbl_EB_Anfang.Visible = haveEinstellbereich;
            txt_EB_Ende.Visible = lbl_EB_Ende.Visible = haveEinstellbereich;

            // poti
            lbl_Poti1.Visible = cbo_Poti1.Visible = havepot1;
            // Poti combos are enabled when the sensor allows editing or in expert mode,
            // independently of visibility.
            lbl_Poti1.Enabled = cbo_Poti1.Enabled = (uprogPoti1 || expert);
            lbl_Poti2.Visible = cbo_Poti2.Visible = havepot2;
            lbl_Poti2.Enabled = cbo_Poti2.Enabled = (uprogPoti2 || expert);

            // The group header is shown if either poti exists and enabled if either combo is
            // enabled, so it must be set after the two lines above.
            lbl_PotiEinstellung.Visible = havepot1 || havepot2;
            lbl_PotiEinstellung.Enabled = lbl_Poti1.Enabled || lbl_Poti2.Enabled;

            // fsm
            lbl_SyncMultiplex.Visible = cbo_Multiplex.Visible = haveFsmBetriebsarten;
            lbl_SyncMultiplex.Enabled = cbo_Multiplex.Enabled = (uprogFsmBetriebsarten || expert);

            // teachin
            lbl_TeachIn.Visible = cbo_TeachIn.Visible = haveTeachIn;
            lbl_TeachIn.Enabled = cbo_TeachIn.Enabled = (uprogTeachIn || expert);

            // sync
            Boolean sensEnabled = haveFsmBetriebsarten
                && (aktiveFsmBetriebsart != "XI_FSM_INAKTIV") &&
                // freigabe has been decoded (already uprog) OR expert
                (uprogSync || expert);
            // Example: with the mode at XI_FSM_INAKTIV both sync text boxes are disabled even in
            // expert mode; any other mode enables them if uprogSync or expert.
            txt_SyncSensAnzahl.Enabled = txt_SyncAdresse.Enabled = lbl_SyncAdresse.Enabled = lbl_SyncSensAnzahl.Enabled = sensEnabled;
            // Visibility depends only on whether the sensor offers sync values, so the fields can
            // be visible but disabled.
            txt_SyncSensAnzahl.Visible = txt_SyncAdresse.Visible = lbl_SyncAdresse.Visible = lbl_SyncSensAnzahl.Visible = haveSync;

            //online poti updating/polling
            if (havepot1 || havepot2)
            {
                cbo_PotiLive.Visible = true;
                // If neither poti combo is editable the live view is unchecked, which stops
                // polling through CheckedChanged, and then disabled.
                if (cbo_Poti1.Enabled || cbo_Poti2.Enabled)
                {
                    cbo_PotiLive.Enabled = true;
                }
                else
                {
                    cbo_PotiLive.Checked = false;
                    cbo_PotiLive.Enabled = false;
                }
                // Narrows further: the checkbox stays usable only if at least one poti is set to
                // something other than POT_INAKTIV.
                en_dis_online_poti_checkbox();
            }
            else
            {
                cbo_PotiLive.Visible = false;
            }

        }


        #region Expert
        /// <summary>
        /// Changing Expert only recomputes enablement; it does not re-validate values already
        /// entered.
        /// </summary>
        public Boolean Expert
        {
            get
            {
                return expert;
            }

            set
            {
                expert = value;
                EnDisableGraphics();
            }
        }
        #endregion

        /// <summary>
        /// Shows the sensor's new start value and validates it through the Leave handler; on
        /// success the value is stored in anfangEinstellbereich and sent back with
        /// SetPotiEinstellbereich. Min/Max are not updated here.
        /// </summary>
        private void sensor_PotiEinstellbereichAnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            if (guilock)
                return;
            guilock = true;
            txt_EB_Anfang.Text = anfang.Actual.ToString();
            txt_EB_Anfang_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// Mirror of the start handler for the range end.
        /// </summary>
        private void sensor_PotiEinstellbereichEndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            if (guilock)
                return;
            guilock = true;
            txt_EB_Ende.Text = ende.Actual.ToString();
            txt_EB_Ende_Leave(null, null);
            guilock = false;
        }

        /// <summary>
        /// Updates the combo without calling SetPoti1 (guilock blocks the combo handler) and
        /// refreshes the poll flags so live view follows the sensor-side choice.
        /// </summary>
        private void sensor_Poti1Changed(PXSonicSensor sensor, string einstellung)
        {
            if (guilock)
                return;
            guilock = true;

            cbo_Poti1.SelectedItem = Helper.GetPotiLang(einstellung);
            poti1_req = einstellung;
            set_online_poti_requests();

            guilock = false;
            return;
        }

        /// <summary>
        /// Mirror of the Poti 1 handler for Poti 2.
        /// </summary>
        private void sensor_Poti2Changed(PXSonicSensor sensor, string einstellung)
        {
            if (guilock)
                return;
            guilock = true;

            cbo_Poti2.SelectedItem = Helper.GetPotiLang(einstellung);
            poti2_req = einstellung;
            set_online_poti_requests();

            guilock = false;
            return;
        }

        /// <summary>
        /// Each flag is true when either poti uses that function. Example: poti1_req "POT_S1_SP1"
        /// and poti2_req "POT_ANALOGENDE" set s1p1 and anen and clear the other four; if both potis
        /// hold the same function, only that one flag is set.
        /// </summary>
        private void set_online_poti_requests()
        {
            s1p1 = (poti1_req == "POT_S1_SP1" || poti2_req == "POT_S1_SP1");
            s1p2 = (poti1_req == "POT_S1_SP2" || poti2_req == "POT_S1_SP2");
            s2p1 = (poti1_req == "POT_S2_SP1" || poti2_req == "POT_S2_SP1");
            s2p2 = (poti1_req == "POT_S2_SP2" || poti2_req == "POT_S2_SP2");
            anan = (poti1_req == "POT_ANALOGANFANG" || poti2_req == "POT_ANALOGANFANG");
            anen = (poti1_req == "POT_ANALOGENDE" || poti2_req == "POT_ANALOGENDE");
        }

        /// <summary>
        /// Maps the localized selection to its constant; an empty result means no mapping, so
        /// nothing is sent, but the live-view checkbox is still re-evaluated.
        /// </summary>
        private void cbo_Poti1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (guilock)
                return;
            guilock = true;

            string poti1 = Helper.GetPotiConst((string)cbo_Poti1.SelectedItem);
            if (poti1 != "")
            {
                sensor.SetPoti1(poti1);
                poti1_req = poti1;
                set_online_poti_requests();
            }
            en_dis_online_poti_checkbox();

            guilock = false;
        }

        /// <summary>
        /// Mirror of the Poti 1 handler for Poti 2.
        /// </summary>
        private void cbo_Poti2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (guilock)
                return;
            guilock = true;

            string poti2 = Helper.GetPotiConst((string)cbo_Poti2.SelectedItem);
            if (poti2 != "")
            {
                sensor.SetPoti2(poti2);
                poti2_req = poti2;
                set_online_poti_requests();
            }
            en_dis_online_poti_checkbox();

            guilock = false;
        }


        // ON POTI CB_CHECKED AND SELECTED POTIS <= INAKTIV, DIS CB_CHECKED
        private void en_dis_online_poti_checkbox()
        {
            // Re-reads both potis from the sensor, overwriting the have flags, lists and active
            // values, so the decision uses the state after any SetPoti call just made.
            havepot1 = sensor.GetPoti1(ref listPoti1, ref aktivPoti1, ref uprogPoti1);
            havepot2 = sensor.GetPoti2(ref listPoti2, ref aktivPoti2, ref uprogPoti2);
            // Example: Poti 1 POT_INAKTIV and Poti 2 POT_S1_SP1 keeps the box enabled; both
            // POT_INAKTIV, or neither poti present, unchecks and disables it.
            if (((havepot1 == true && aktivPoti1 != "POT_INAKTIV") || (havepot2 == true && aktivPoti2 != "POT_INAKTIV")))
            {
                cbo_PotiLive.Enabled = true;
            }
            else
            {
                cbo_PotiLive.Checked = false;
                cbo_PotiLive.Enabled = false;
            }
        }

        /// <summary>
        /// With no subscribers the message is dropped.
        /// </summary>
        private void SendErrorMessage(String message)
        {
            if (n != null)
                n(this, message);
        }

        /// <summary>
        /// Synchronized accessors lock on this instance while combining or removing handlers in n.
        /// </summary>
        public event ErrorMessageDel ErrorMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add { n += value; }
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove { n -= value; }
        }

        /// <summary>
        /// The tomato background marks a rejected value; the detection-range and blind-zone
        /// handlers use this color to decide which fields to re-check.
        /// </summary>
        private void SetTextBoxError(TextBox tb)
        {
            tb.BackColor = Color.Tomato;
        }

        /// <summary>
        /// Enter moves focus to the layout panel, so the text box's Leave handler validates and
        /// applies the value.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tlp_EingangParamter.Focus();
            }
        }

        /// <summary>
        /// Focus-driven calls (non-null sender) are ignored while guilock is held; programmatic
        /// calls from sensor handlers pass null and always validate.
        /// </summary>
        private void txt_EB_Anfang_Leave(object sender, EventArgs e)
        {
            if (guilock && (sender != null))
                return;
            guilock = true;
            handle_txtbox_EBAnfang();
            guilock = false;
        }

        private void txt_EB_Ende_Leave(object sender, EventArgs e)
        {
            if (guilock && (sender != null))
                return;
            guilock = true;
            handle_txtbox_EBEnde();
            guilock = false;
        }

        /// <summary>
        /// Parses the start as UInt16, so empty, non-numeric, negative or above 65535 input throws
        /// and ends in the catch block. Otherwise the checks run in order: own Min/Max, inside
        /// blindzone..erfassung, not above the current end. Expert skips all three. Example with
        /// Min 0, Max 500, blind zone 20, detection range 400 and end 300: input 350 passes the
        /// first two and fails the third.
        /// </summary>
        private void handle_txtbox_EBAnfang()
        {
            try
            {
                UInt16 temp_min = UInt16.Parse(txt_EB_Anfang.Text);
                if ((anfangEinstellbereich.Min > temp_min || anfangEinstellbereich.Max < temp_min) && !expert)
                {
                    SetTextBoxError(txt_EB_Anfang);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + anfangEinstellbereich.Min + " " + Lang.MAXIMUM + ": " + anfangEinstellbereich.Max);
                }
                else if ((temp_min < blindzone.Actual || temp_min > erfassung.Actual) && !expert)
                {
                    SetTextBoxError(txt_EB_Anfang);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.AUSSERHALB_BZ_EB);
                }
                else if (temp_min > endeEinstellbereich.Actual && !expert)
                {
                    SetTextBoxError(txt_EB_Anfang);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.GROESSER_ENDE);
                }
                else
                {
                    // Only an accepted value is stored and sent; a rejected value leaves
                    // anfangEinstellbereich unchanged.
                    txt_EB_Anfang.BackColor = SystemColors.Window;
                    anfangEinstellbereich.Actual = temp_min;

                    sensor.SetPotiEinstellbereich(anfangEinstellbereich, endeEinstellbereich);
                    // A previously rejected end may become valid now that the start has changed;
                    // this cannot loop, because the start field was just cleared of the error
                    // color and so is not re-checked from the end side.
                    if (txt_EB_Ende.BackColor == System.Drawing.Color.Tomato)
                        handle_txtbox_EBEnde();
                }
            }
            catch (Exception)
            {
                SetTextBoxError(txt_EB_Anfang);
                SendErrorMessage(Lang.POT_EINSTELLBEREICH + " " + Lang.UNGUELTIGER_WERT);
            }
        }

        /// <summary>
        /// Mirror of the start handler; its ordering rule is that the end must not be below the
        /// current start.
        /// </summary>
        private void handle_txtbox_EBEnde()
        {
            try
            {
                UInt16 temp_max = UInt16.Parse(txt_EB_Ende.Text);
                if ((endeEinstellbereich.Min > temp_max || endeEinstellbereich.Max < temp_max) && !expert)
                {
                    SetTextBoxError(txt_EB_Ende);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + endeEinstellbereich.Min + " " + Lang.MAXIMUM + ": " + endeEinstellbereich.Max);
                }
                else if ((temp_max < blindzone.Actual || temp_max > erfassung.Actual) && !expert)
                {
                    SetTextBoxError(txt_EB_Ende);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.AUSSERHALB_BZ_EB);
                }
                else if (temp_max < anfangEinstellbereich.Actual && !expert)
                {
                    SetTextBoxError(txt_EB_Ende);
                    SendErrorMessage(Lang.POT_EINSTELLBEREICH + ", " + Lang.KLEINER_ANFANG);
                }
                else
                {
                    txt_EB_Ende.BackColor = SystemColors.Window;
                    endeEinstellbereich.Actual = temp_max;

                    sensor.SetPotiEinstellbereich(anfangEinstellbereich, endeEinstellbereich);
                    if (txt_EB_Anfang.BackColor == System.Drawing.Color.Tomato)
                        handle_txtbox_EBAnfang();
                }
            }
            catch (Exception)
            {
                SetTextBoxError(txt_EB_Ende);
                SendErrorMessage(Lang.POT_EINSTELLBEREICH + " " + Lang.UNGUELTIGER_WERT);
            }
        }

        /// <summary>
        /// Sends the constant for the selected localized text; the lookup result is passed on
        /// without checking it.
        /// </summary>
        private void cbo_TeachIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (guilock)
                return;
            guilock = true;
            sensor.SetTeachInBetriebsart(Helper.GetTeachInBetriebsartConst((string)cbo_TeachIn.SelectedItem));
            guilock = false;
        }

        /// <summary>
        /// Stores and sends the new mode, then recomputes enablement so the sync fields follow it.
        /// </summary>
        private void cbo_Multiplex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (guilock)
                return;
            guilock = true;
            aktiveFsmBetriebsart = Helper.GetFSMBetriebsartConst((string)cbo_Multiplex.SelectedItem);
            sensor.SetFSMBetriebsartenAktiv(aktiveFsmBetriebsart);
            EnDisableGraphics();    // synchronisations freigabe
            guilock = false;
        }

        private void txt_SyncSensAnzahl_Leave(object sender, EventArgs e)
        {
            if (guilock && (sender != null))
                return;
            guilock = true;
            handle_txtbox_SyncSensorAnzahl();
            guilock = false;
        }

        /// <summary>
        /// Only the count's own Min/Max are checked, unless expert; an accepted count is sent
        /// together with the current address, because SetFreigabeSyncAdressen takes both.
        /// </summary>
        private void handle_txtbox_SyncSensorAnzahl()
        {
            try
            {
                UInt16 temp_cnt = UInt16.Parse(txt_SyncSensAnzahl.Text);
                if ((syncAnzahl.Min > temp_cnt || syncAnzahl.Max < temp_cnt) && !expert)
                {
                    SetTextBoxError(txt_SyncSensAnzahl);
                    SendErrorMessage(Lang.XI_FSM_ANZAHL + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + syncAnzahl.Min + " " + Lang.MAXIMUM + ": " + syncAnzahl.Max);
                }
                else
                {
                    txt_SyncSensAnzahl.BackColor = SystemColors.Window;
                    syncAnzahl.Actual = temp_cnt;

                    sensor.SetFreigabeSyncAdressen(syncAddressen, syncAnzahl);
                }
            }
            catch (Exception)
            {
                SetTextBoxError(txt_SyncSensAnzahl);
                SendErrorMessage(Lang.XI_FSM_ANZAHL + " " + Lang.UNGUELTIGER_WERT);
            }
        }

        private void txt_SyncAdresse_Leave(object sender, EventArgs e)
        {
            if (guilock && (sender != null))
                return;
            guilock = true;
            handle_txtbox_SyncSensorAdresse();
            guilock = false;
        }

        /// <summary>
        /// Same rules as the count: parse, Min/Max unless expert, then send address and count
        /// together.
        /// </summary>
        private void handle_txtbox_SyncSensorAdresse()
        {
            try
            {
                UInt16 temp_addr = UInt16.Parse(txt_SyncAdresse.Text);
                if ((syncAddressen.Min > temp_addr || syncAddressen.Max < temp_addr) && !expert)
                {
                    SetTextBoxError(txt_SyncAdresse);
                    SendErrorMessage(Lang.XI_FSM_ADDRESSE + ", " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + syncAddressen.Min + " " + Lang.MAXIMUM + ": " + syncAddressen.Max);
                }
                else
                {
                    txt_SyncAdresse.BackColor = SystemColors.Window;
                    syncAddressen.Actual = temp_addr;

                    sensor.SetFreigabeSyncAdressen(syncAddressen, syncAnzahl);
                }
            }
            catch (Exception)
            {
                SetTextBoxError(txt_SyncAdresse);
                SendErrorMessage(Lang.XI_FSM_ADDRESSE + " " + Lang.UNGUELTIGER_WERT);
            }
        }

        /// <summary>
        /// Clicking empty panel space takes focus from the active text box, so its Leave handler
        /// runs validation.
        /// </summary>
        private void tlp_EingangParamter_Click(object sender, EventArgs e)
        {
            // the following causes Leave()
            this.Focus();
        }

        /// <summary>
        /// Wired to every label so a label click commits a pending text box edit the same way.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            // the following causes Leave()
            this.Focus();
        }

        /// <summary>
        /// Runs on the UI thread every 25 ms while enabled. In live mode it sends a read request
        /// for each selected poti function, and for the measurement when the form's
        /// onlinePotiAbstandFlag is set, but only when that item's pending counter on the form is
        /// 0. Sending sets the counter to 5, and every non-zero counter is then decremented once
        /// per tick. Example: a request at tick t leaves 4, and the counter reaches 0 at tick t+4,
        /// so the next request goes out at tick t+5, roughly every 125 ms.
        /// </summary>
        private void cb_onlinePotiTimer(object sender, EventArgs e)
        {
            // The shared busy flag makes a tick that arrives while another is running return at
            // once.
            if (busy)
                return;
            busy = true;

            if (onlinePoti)
            {
                // Online Poti -- Poti CB CHECKED
                string dbgstr = String.Format("{0:D2}.{1:D3} (s.ms) Poti callback read_req ", System.DateTime.Now.Second, System.DateTime.Now.Millisecond);
                // The same request-and-mark pattern repeats below for each of the six poti
                // functions and the measurement, each with its own counter on the form.
                if (s1p1 && ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P1Pending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "S1-P1");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(66, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P1Pending = 5;
                }
                if (s1p2 && ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P2Pending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "S1-P2");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(68, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P2Pending = 5;
                }
                if (s2p1 && ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P1Pending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "S2-P1");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(70, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P1Pending = 5;
                }
                if (s2p2 && ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P2Pending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "S2-P2");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(72, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P2Pending = 5;
                }
                if (anan && ((GalveRix_Frm)this.TopLevelControl).onlinePotiANANPending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "AN-AN");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(79, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiANANPending = 5;
                }
                if (anen && ((GalveRix_Frm)this.TopLevelControl).onlinePotiANENPending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "AN-EN");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(80, 4);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiANENPending = 5;
                }
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiAbstandFlag && ((GalveRix_Frm)this.TopLevelControl).onlinePotiMESSPending == 0)
                {
                    PXDebug.WriteLine(dbgstr + "MESSW");
                    ((GalveRix_Frm)this.TopLevelControl).gwObj_Read(16, 7);
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiMESSPending = 5;
                }

                // Decrementing happens after the requests in the same tick, so a freshly marked
                // counter already drops from 5 to 4 here.
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P1Pending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P1Pending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P2Pending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P2Pending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P1Pending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P1Pending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P2Pending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P2Pending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiANANPending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiANANPending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiANENPending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiANENPending--;
                if (((GalveRix_Frm)this.TopLevelControl).onlinePotiMESSPending > 0)
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiMESSPending--;
            }
            else
            {
                // Online Poti -- Poti CB UNCHECKED
                onlinePotiTimer.Enabled = false;
                // Live view is off: the timer stops itself here, since unchecking the box does not
                // disable it. If the form's distance button is checked, the form's flag is
                // cleared, the thread waits 200 ms, and the button state is re-applied through its
                // click handler.
                if (((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_isChk())
                {
                    ((GalveRix_Frm)this.TopLevelControl).onlinePotiAbstandFlag = false;
                    System.Threading.Thread.Sleep(200);
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Chk(true);
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Click(null, null);
                }
            }
            // Repaints the control synchronously once per tick.
            this.Refresh();

            busy = false;
        }

        /// <summary>
        /// Resetting all seven counters to 0 lets the first tick after a change request every
        /// selected item at once, without waiting out old counts.
        /// </summary>
        private void cbo_PotiLive_CheckedChanged(object sender, EventArgs e)
        {
            // CB BECOMES EN ONLY IF THERE IS MORE THAN POT NOT INAKTIV

            ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P1Pending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiS1P2Pending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P1Pending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiS2P2Pending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiANANPending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiANENPending = 0;
            ((GalveRix_Frm)this.TopLevelControl).onlinePotiMESSPending = 0;


            // Starting sets both the local flag and the form's onlinePotiFlag. If the distance
            // button is checked, it is switched off and back on through its click handler with a
            // 200 ms wait between, before the timer is enabled.
            if (cbo_PotiLive.Checked)
            {

                // execute faster and clear timer
                // onlinepotitimer running, disable
                // abstandtimer running, stop that
                // explicitely start abstandtimer
                // set flags on form1 for the jobs
                PXDebug.WriteLine("Poti comm. checked - starting");
                onlinePoti = ((GalveRix_Frm)this.TopLevelControl).onlinePotiFlag = onlinePoti = true;
                if (((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_isChk())
                {
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Chk(false);
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Click(null, null);
                    System.Threading.Thread.Sleep(200);
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Chk(true);
                    ((GalveRix_Frm)this.TopLevelControl).tsb_Abstand_Click(null, null);
                }
                onlinePotiTimer.Enabled = true;

            }
            else
            {
                // Stopping clears the form's queue and both flags but leaves the timer running;
                // its next tick sees onlinePoti false and performs the shutdown.
                PXDebug.WriteLine("Poti comm. unchecked - stopping");
                ((GalveRix_Frm)this.TopLevelControl).QueueClear();
                onlinePoti = ((GalveRix_Frm)this.TopLevelControl).onlinePotiFlag = onlinePoti = false;
            }
        }

        /// <summary>
        /// Leaving the control's area unchecks live view, which triggers CheckedChanged and stops
        /// polling.
        /// </summary>
        private void tlp_EingangParamter_Leave(object sender, EventArgs e)
        {
            if (cbo_PotiLive.Checked)
            {
                cbo_PotiLive.Checked = false;
                PXDebug.WriteLine("Poti comm. focus lost - unchecking");
            }
        }

        /// <summary>
        /// The poll timer is stopped and disposed before the designer components, because it is not
        /// part of that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                onlinePotiTimer.Enabled = false;
                onlinePotiTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: an 11-column, 10-row table docked left holds every control. Labels and
        /// the panel route clicks to the focus handlers, text boxes wire Leave and Enter-key
        /// handling, and the "_" captions are replaced by SetText.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_EB_Anfang = new System.Windows.Forms.Label();
            this.lbl_EB_Ende = new System.Windows.Forms.Label();
            this.lbl_Einstellbereiche = new System.Windows.Forms.Label();
            this.txt_EB_Ende = new System.Windows.Forms.TextBox();
            this.txt_EB_Anfang = new System.Windows.Forms.TextBox();
            this.lbl_Poti2 = new System.Windows.Forms.Label();
            this.cbo_Poti2 = new System.Windows.Forms.ComboBox();
            this.cbo_Poti1 = new System.Windows.Forms.ComboBox();
            this.lbl_Poti1 = new System.Windows.Forms.Label();
            this.tlp_EingangParamter = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_PotiEinstellung = new System.Windows.Forms.Label();
            this.lbl_TeachIn = new System.Windows.Forms.Label();
            this.cbo_TeachIn = new System.Windows.Forms.ComboBox();
            this.txt_SyncAdresse = new System.Windows.Forms.TextBox();
            this.txt_SyncSensAnzahl = new System.Windows.Forms.TextBox();
            this.lbl_SyncSensAnzahl = new System.Windows.Forms.Label();
            this.lbl_SyncAdresse = new System.Windows.Forms.Label();
            this.lbl_SyncMultiplex = new System.Windows.Forms.Label();
            this.cbo_Multiplex = new System.Windows.Forms.ComboBox();
            this.cbo_PotiLive = new System.Windows.Forms.CheckBox();
            this.tlp_EingangParamter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_EB_Anfang
            // 
            this.lbl_EB_Anfang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_EB_Anfang.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_EB_Anfang, 2);
            this.lbl_EB_Anfang.Location = new System.Drawing.Point(79, 172);
            this.lbl_EB_Anfang.Name = "lbl_EB_Anfang";
            this.lbl_EB_Anfang.Size = new System.Drawing.Size(47, 13);
            this.lbl_EB_Anfang.TabIndex = 8;
            this.lbl_EB_Anfang.Text = "_Anfang";
            this.lbl_EB_Anfang.Click += new System.EventHandler(this.Label_Click);
            // 
            // lbl_EB_Ende
            // 
            this.lbl_EB_Ende.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_EB_Ende.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_EB_Ende, 2);
            this.lbl_EB_Ende.Location = new System.Drawing.Point(201, 172);
            this.lbl_EB_Ende.Name = "lbl_EB_Ende";
            this.lbl_EB_Ende.Size = new System.Drawing.Size(38, 13);
            this.lbl_EB_Ende.TabIndex = 10;
            this.lbl_EB_Ende.Text = "_Ende";
            this.lbl_EB_Ende.Click += new System.EventHandler(this.Label_Click);
            // 
            // lbl_Einstellbereiche
            // 
            this.lbl_Einstellbereiche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_Einstellbereiche.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_Einstellbereiche, 3);
            this.lbl_Einstellbereiche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Einstellbereiche.Location = new System.Drawing.Point(76, 150);
            this.lbl_Einstellbereiche.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Einstellbereiche.Name = "lbl_Einstellbereiche";
            this.lbl_Einstellbereiche.Size = new System.Drawing.Size(138, 13);
            this.lbl_Einstellbereiche.TabIndex = 7;
            this.lbl_Einstellbereiche.Text = "_Poti - Einstellbereiche";
            this.lbl_Einstellbereiche.Click += new System.EventHandler(this.Label_Click);
            // 
            // txt_EB_Ende
            // 
            this.txt_EB_Ende.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_EB_Ende.Location = new System.Drawing.Point(201, 188);
            this.txt_EB_Ende.Name = "txt_EB_Ende";
            this.txt_EB_Ende.Size = new System.Drawing.Size(62, 20);
            this.txt_EB_Ende.TabIndex = 11;
            this.txt_EB_Ende.Leave += new System.EventHandler(this.txt_EB_Ende_Leave);
            this.txt_EB_Ende.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_EB_Anfang
            // 
            this.txt_EB_Anfang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_EB_Anfang.Location = new System.Drawing.Point(79, 188);
            this.txt_EB_Anfang.Name = "txt_EB_Anfang";
            this.txt_EB_Anfang.Size = new System.Drawing.Size(63, 20);
            this.txt_EB_Anfang.TabIndex = 9;
            this.txt_EB_Anfang.Leave += new System.EventHandler(this.txt_EB_Anfang_Leave);
            this.txt_EB_Anfang.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_Poti2
            // 
            this.lbl_Poti2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Poti2.AutoSize = true;
            this.lbl_Poti2.Location = new System.Drawing.Point(33, 72);
            this.lbl_Poti2.Name = "lbl_Poti2";
            this.lbl_Poti2.Size = new System.Drawing.Size(40, 13);
            this.lbl_Poti2.TabIndex = 2;
            this.lbl_Poti2.Text = "_Poti 2";
            this.lbl_Poti2.Click += new System.EventHandler(this.Label_Click);
            // 
            // cbo_Poti2
            // 
            this.tlp_EingangParamter.SetColumnSpan(this.cbo_Poti2, 4);
            this.cbo_Poti2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_Poti2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Poti2.FormattingEnabled = true;
            this.cbo_Poti2.Location = new System.Drawing.Point(79, 68);
            this.cbo_Poti2.Name = "cbo_Poti2";
            this.cbo_Poti2.Size = new System.Drawing.Size(224, 21);
            this.cbo_Poti2.TabIndex = 4;
            this.cbo_Poti2.SelectedIndexChanged += new System.EventHandler(this.cbo_Poti2_SelectedIndexChanged);
            // 
            // cbo_Poti1
            // 
            this.tlp_EingangParamter.SetColumnSpan(this.cbo_Poti1, 4);
            this.cbo_Poti1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_Poti1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Poti1.FormattingEnabled = true;
            this.cbo_Poti1.Location = new System.Drawing.Point(79, 41);
            this.cbo_Poti1.Name = "cbo_Poti1";
            this.cbo_Poti1.Size = new System.Drawing.Size(224, 21);
            this.cbo_Poti1.TabIndex = 3;
            this.cbo_Poti1.SelectedIndexChanged += new System.EventHandler(this.cbo_Poti1_SelectedIndexChanged);
            // 
            // lbl_Poti1
            // 
            this.lbl_Poti1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Poti1.AutoSize = true;
            this.lbl_Poti1.Location = new System.Drawing.Point(33, 45);
            this.lbl_Poti1.Name = "lbl_Poti1";
            this.lbl_Poti1.Size = new System.Drawing.Size(40, 13);
            this.lbl_Poti1.TabIndex = 1;
            this.lbl_Poti1.Text = "_Poti 1";
            this.lbl_Poti1.Click += new System.EventHandler(this.Label_Click);
            // 
            // tlp_EingangParamter
            // 
            this.tlp_EingangParamter.ColumnCount = 11;
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.66667F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.66667F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tlp_EingangParamter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.66666F));
            this.tlp_EingangParamter.Controls.Add(this.lbl_PotiEinstellung, 2, 1);
            this.tlp_EingangParamter.Controls.Add(this.lbl_Poti1, 1, 2);
            this.tlp_EingangParamter.Controls.Add(this.lbl_Poti2, 1, 3);
            this.tlp_EingangParamter.Controls.Add(this.cbo_Poti1, 2, 2);
            this.tlp_EingangParamter.Controls.Add(this.cbo_Poti2, 2, 3);
            this.tlp_EingangParamter.Controls.Add(this.lbl_TeachIn, 7, 1);
            this.tlp_EingangParamter.Controls.Add(this.cbo_TeachIn, 7, 2);
            this.tlp_EingangParamter.Controls.Add(this.txt_SyncAdresse, 9, 8);
            this.tlp_EingangParamter.Controls.Add(this.txt_SyncSensAnzahl, 7, 8);
            this.tlp_EingangParamter.Controls.Add(this.txt_EB_Ende, 4, 8);
            this.tlp_EingangParamter.Controls.Add(this.txt_EB_Anfang, 2, 8);
            this.tlp_EingangParamter.Controls.Add(this.lbl_EB_Anfang, 2, 7);
            this.tlp_EingangParamter.Controls.Add(this.lbl_EB_Ende, 4, 7);
            this.tlp_EingangParamter.Controls.Add(this.lbl_SyncSensAnzahl, 7, 7);
            this.tlp_EingangParamter.Controls.Add(this.lbl_SyncAdresse, 9, 7);
            this.tlp_EingangParamter.Controls.Add(this.lbl_SyncMultiplex, 7, 5);
            this.tlp_EingangParamter.Controls.Add(this.lbl_Einstellbereiche, 2, 6);
            this.tlp_EingangParamter.Controls.Add(this.cbo_Multiplex, 7, 6);
            this.tlp_EingangParamter.Controls.Add(this.cbo_PotiLive, 2, 5);
            this.tlp_EingangParamter.Dock = System.Windows.Forms.DockStyle.Left;
            this.tlp_EingangParamter.Location = new System.Drawing.Point(0, 0);
            this.tlp_EingangParamter.Name = "tlp_EingangParamter";
            this.tlp_EingangParamter.RowCount = 10;
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_EingangParamter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp_EingangParamter.Size = new System.Drawing.Size(608, 231);
            this.tlp_EingangParamter.TabIndex = 0;
            this.tlp_EingangParamter.Click += new System.EventHandler(this.tlp_EingangParamter_Click);
            this.tlp_EingangParamter.Leave += new System.EventHandler(this.tlp_EingangParamter_Leave);
            // 
            // lbl_PotiEinstellung
            // 
            this.lbl_PotiEinstellung.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_PotiEinstellung.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_PotiEinstellung, 3);
            this.lbl_PotiEinstellung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PotiEinstellung.Location = new System.Drawing.Point(76, 21);
            this.lbl_PotiEinstellung.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_PotiEinstellung.Name = "lbl_PotiEinstellung";
            this.lbl_PotiEinstellung.Size = new System.Drawing.Size(124, 13);
            this.lbl_PotiEinstellung.TabIndex = 0;
            this.lbl_PotiEinstellung.Text = "_Poti - Einstellungen";
            this.lbl_PotiEinstellung.Click += new System.EventHandler(this.Label_Click);
            // 
            // lbl_TeachIn
            // 
            this.lbl_TeachIn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_TeachIn.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_TeachIn, 3);
            this.lbl_TeachIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TeachIn.Location = new System.Drawing.Point(330, 21);
            this.lbl_TeachIn.Name = "lbl_TeachIn";
            this.lbl_TeachIn.Size = new System.Drawing.Size(65, 13);
            this.lbl_TeachIn.TabIndex = 5;
            this.lbl_TeachIn.Text = "_Teach-In";
            this.lbl_TeachIn.Click += new System.EventHandler(this.Label_Click);
            // 
            // cbo_TeachIn
            // 
            this.tlp_EingangParamter.SetColumnSpan(this.cbo_TeachIn, 3);
            this.cbo_TeachIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_TeachIn.FormattingEnabled = true;
            this.cbo_TeachIn.Location = new System.Drawing.Point(330, 41);
            this.cbo_TeachIn.Name = "cbo_TeachIn";
            this.cbo_TeachIn.Size = new System.Drawing.Size(229, 21);
            this.cbo_TeachIn.TabIndex = 6;
            this.cbo_TeachIn.SelectedIndexChanged += new System.EventHandler(this.cbo_TeachIn_SelectedIndexChanged);
            // 
            // txt_SyncAdresse
            // 
            this.txt_SyncAdresse.Location = new System.Drawing.Point(439, 188);
            this.txt_SyncAdresse.Name = "txt_SyncAdresse";
            this.txt_SyncAdresse.Size = new System.Drawing.Size(60, 20);
            this.txt_SyncAdresse.TabIndex = 17;
            this.txt_SyncAdresse.Leave += new System.EventHandler(this.txt_SyncAdresse_Leave);
            this.txt_SyncAdresse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_SyncSensAnzahl
            // 
            this.txt_SyncSensAnzahl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_SyncSensAnzahl.Location = new System.Drawing.Point(330, 188);
            this.txt_SyncSensAnzahl.Name = "txt_SyncSensAnzahl";
            this.txt_SyncSensAnzahl.Size = new System.Drawing.Size(58, 20);
            this.txt_SyncSensAnzahl.TabIndex = 15;
            this.txt_SyncSensAnzahl.Leave += new System.EventHandler(this.txt_SyncSensAnzahl_Leave);
            this.txt_SyncSensAnzahl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // lbl_SyncSensAnzahl
            // 
            this.lbl_SyncSensAnzahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_SyncSensAnzahl.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_SyncSensAnzahl, 2);
            this.lbl_SyncSensAnzahl.Location = new System.Drawing.Point(330, 172);
            this.lbl_SyncSensAnzahl.Name = "lbl_SyncSensAnzahl";
            this.lbl_SyncSensAnzahl.Size = new System.Drawing.Size(77, 13);
            this.lbl_SyncSensAnzahl.TabIndex = 14;
            this.lbl_SyncSensAnzahl.Text = "_Sensoranzahl";
            this.lbl_SyncSensAnzahl.Click += new System.EventHandler(this.Label_Click);
            // 
            // lbl_SyncAdresse
            // 
            this.lbl_SyncAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_SyncAdresse.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_SyncAdresse, 2);
            this.lbl_SyncAdresse.Location = new System.Drawing.Point(439, 172);
            this.lbl_SyncAdresse.Name = "lbl_SyncAdresse";
            this.lbl_SyncAdresse.Size = new System.Drawing.Size(110, 13);
            this.lbl_SyncAdresse.TabIndex = 16;
            this.lbl_SyncAdresse.Text = "_Adresse Sync && Mux";
            this.lbl_SyncAdresse.Click += new System.EventHandler(this.Label_Click);
            // 
            // lbl_SyncMultiplex
            // 
            this.lbl_SyncMultiplex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_SyncMultiplex.AutoSize = true;
            this.tlp_EingangParamter.SetColumnSpan(this.lbl_SyncMultiplex, 3);
            this.lbl_SyncMultiplex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SyncMultiplex.Location = new System.Drawing.Point(330, 117);
            this.lbl_SyncMultiplex.Name = "lbl_SyncMultiplex";
            this.lbl_SyncMultiplex.Size = new System.Drawing.Size(169, 13);
            this.lbl_SyncMultiplex.TabIndex = 12;
            this.lbl_SyncMultiplex.Text = "_Synchronisation && Multiplex";
            this.lbl_SyncMultiplex.Click += new System.EventHandler(this.Label_Click);
            // 
            // cbo_Multiplex
            // 
            this.tlp_EingangParamter.SetColumnSpan(this.cbo_Multiplex, 4);
            this.cbo_Multiplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Multiplex.FormattingEnabled = true;
            this.cbo_Multiplex.Location = new System.Drawing.Point(330, 139);
            this.cbo_Multiplex.Name = "cbo_Multiplex";
            this.cbo_Multiplex.Size = new System.Drawing.Size(229, 21);
            this.cbo_Multiplex.TabIndex = 13;
            this.cbo_Multiplex.SelectedIndexChanged += new System.EventHandler(this.cbo_Multiplex_SelectedIndexChanged);
            // 
            // cbo_PotiLive
            // 
            this.cbo_PotiLive.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbo_PotiLive.AutoSize = true;
            this.cbo_PotiLive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlp_EingangParamter.SetColumnSpan(this.cbo_PotiLive, 3);
            this.cbo_PotiLive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_PotiLive.Location = new System.Drawing.Point(76, 115);
            this.cbo_PotiLive.Margin = new System.Windows.Forms.Padding(0);
            this.cbo_PotiLive.Name = "cbo_PotiLive";
            this.cbo_PotiLive.Size = new System.Drawing.Size(117, 17);
            this.cbo_PotiLive.TabIndex = 19;
            this.cbo_PotiLive.Text = "_Poti - live view";
            this.cbo_PotiLive.UseVisualStyleBackColor = true;
            this.cbo_PotiLive.CheckedChanged += new System.EventHandler(this.cbo_PotiLive_CheckedChanged);
            // 
            // Eingangsverhalten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_EingangParamter);
            this.Name = "Eingangsverhalten";
            this.Size = new System.Drawing.Size(611, 231);
            this.tlp_EingangParamter.ResumeLayout(false);
            this.tlp_EingangParamter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
