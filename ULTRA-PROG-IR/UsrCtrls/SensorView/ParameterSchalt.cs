/*
 * Shows and edits the settings of one switching output of a PXSonicSensor: switch points SP1/SP2,
 * a hysteresis for each point, on/off delays, NPN/PNP and closer/opener selection, operating mode
 * and the alarm echo amplitude. Assigning Sensor subscribes to the sensor's change events and
 * calls DecodeAttributes, which reads every setting once, fills the controls and ends with
 * EnDisabledGraphics. User edits go through Leave, SelectedIndexChanged and CheckedChanged
 * handlers, which validate the input and write it with the sensor's Set* calls. Sensor events
 * write back into the controls. Both directions share the guilock flag so that one write does not
 * bounce back. Pin must be set before Sensor, because DecodeAttributes resolves the output from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalveRix.UsrCtrls.SensorView
{
    public partial class ParameterSchalt : UserControl {
	/// <summary>
	/// Signature of the ErrorMessage event; it receives this control and the complete message text
	/// built by the handler that rejected an input.
	/// </summary>
	public delegate void ErrorMessageDel(ParameterSchalt obj, String message);

	/// <summary>
	/// Set while a handler writes to the sensor or to the controls. Handlers that check it return
	/// early, so setting Checked, SelectedItem or Text from code does not send the value back to
	/// the sensor. Sensor events that arrive while it is set do not overwrite the controls either.
	/// </summary>
	private Boolean guilock = false;

	/// <summary>
	/// The layout comes from the designer first. SetText then replaces the designer's
	/// underscore-prefixed placeholder captions with Lang strings.
	/// </summary>
	public ParameterSchalt() {
	    InitializeComponent();
	    SetText();
	}

	private void SetText() {
	    lbl_AusgangsartPnpNpn.Text = Lang.AUSGANGSART;
	    rdbut_Output_NPN.Text = Lang.SCHALT_NPN;
	    rdbut_Output_PNP.Text = Lang.SCHALT_PNP;
	    lbl_SP1.Text = Lang.SCHALT_SP1;
	    lbl_SP2.Text = Lang.SCHALT_SP2;

	    // The footnote text is built from two Lang strings, and the second one is wrapped in
	    // single quotes.
	    lbl_StarTextSchalt.Text = Lang.STARTEXTPOTI + "'" + Lang.EINGANGSVERHALTEN + "'";
	    lbl_SchliesserOeffner.Text = Lang.SCHALTVERHALTEN;
	    rdbut_Output_Opener.Text = Lang.OEFFNER;
	    rdbut_Output_Closer.Text = Lang.SCHLIESSER;

	    lbl_Hysterese.Text = Lang.HYSTERESE;
	    // The hysteresis block reuses the switch-point captions as its headings, so both sections
	    // show the same text for SP1 and SP2.
	    lbl_HystSchaltpunkt1.Text = Lang.SCHALT_SP1;
	    lbl_HystAnfang_Typ.Text = Lang.TYP;
	    lbl_HystAnfang_Wert.Text = Lang.WERT;
	    lbl_HystSchaltpunkt2.Text = Lang.SCHALT_SP2;
	    lbl_HystEnde_Typ.Text = Lang.TYP;
	    lbl_HystEnde_Wert.Text = Lang.WERT;

	    lbl_Schaltverzoegerung.Text = Lang.VERZOEGERUNG;
	    lbl_Einschaltverz.Text = Lang.EINSCHALTVERZ;
	    lbl_Ausschaltverz.Text = Lang.AUSSCHALTVERZ;
	    lbl_einvz.Text = Lang.SCHALT_EINVZ_EINHEIT;
	    lbl_ausvz.Text = Lang.SCHALT_AUSVZ_EINHEIT;

	    lbl_Schaltausgang.Text = Lang.SCHALTAUSGANG;

	    lbl_EchoAmpliAlarm.Text = Lang.ALARMECHOAMPLITUDE;
	    lbl_Echoamplitude.Text = Lang.AMPLITUDE;
	}
        
	/// <summary>
	/// Selects which switching output this control edits; the default is 1. The value is read only
	/// through GetSchaltausgang. Changing it after Sensor has been assigned does not re-read any
	/// settings.
	/// </summary>
	private ushort pin = 1;
	public ushort Pin {
	    get { return pin; }
	    set { pin = value; }
	}

	/// <summary>
	/// Operating-mode constant compared throughout EnDisabledGraphics, for example "KONF_BA_1SP",
	/// "KONF_BA_2SP", "KONF_BA_ALARM" or "KONF_BA_INAKTIV". While it is still empty, no comparison
	/// matches, so the mode-dependent edit groups stay disabled.
	/// </summary>
	private string schaltbetriebsart = "";

	/// <summary>
	/// Filled only for "SCHALTAUSGANG2", by Handle_AlarmAmplitude.
	/// </summary>
	private MinMaxDef alarmampl = new MinMaxDef();
    

	/// <summary>
	/// Cached SP1 definition. Its Actual value is updated only after handle_txtbox_sp1 accepts an
	/// input, and handle_txtbox_sp2 compares against it to keep SP2 from going below SP1.
	/// </summary>
	private MinMaxDef sp1 = new MinMaxDef();

	/// <summary>
	/// Cached SP2 definition, the counterpart of sp1. handle_txtbox_sp1 rejects an SP1 that is
	/// larger than this Actual value.
	/// </summary>
	private MinMaxDef sp2 = new MinMaxDef();

	/// <summary>
	/// Current setting constant of the first poti. EnDisabledGraphics disables the switch point
	/// that this setting names, for example "POT_S1_SP1" on "SCHALTAUSGANG1".
	/// </summary>
	private string poti1 = "";

	/// <summary>
	/// Same as poti1, for the second poti; both potis are checked for each switch point.
	/// </summary>
	private string poti2 = "";

	/// <summary>
	/// Output name resolved from pin in DecodeAttributes. Events that carry a different
	/// schaltausgang argument are ignored by the handlers that compare against it.
	/// </summary>
	private string schaltausgang = "";

	private PXSonicSensor sensor;

	/// <summary>
	/// The setter subscribes fourteen handlers before decoding, so the controls follow later
	/// changes on the sensor. If DecodeAttributes throws, the exception leaves this setter after
	/// the sensor has already been stored and subscribed.
	/// </summary>
	public PXSonicSensor Sensor {
	    get { return sensor; }
	    set {
		sensor = value;
		sensor.Schaltpunkt1Changed += new PXSonicSensor.Schaltpunkt1ChangedDel(sensor_Schaltpunkt1Changed);
		sensor.Schaltpunkt2Changed += new PXSonicSensor.Schaltpunkt2ChangedDel(sensor_Schaltpunkt2Changed);
		sensor.ErfassungsbereichChanged += new PXSonicSensor.ErfassungsbereichChangedDel(sensor_ErfassungsbereichChanged);
		sensor.BlindzoneChanged += new PXSonicSensor.BlindzoneChangedDel(sensor_BlindzoneChanged);
		sensor.Poti1Changed += new PXSonicSensor.Poti1ChangedDel(sensor_Poti1Changed);
		sensor.Poti2Changed += new PXSonicSensor.Poti2ChangedDel(sensor_Poti2Changed);
		sensor.HystereseAktiverTypChanged += new PXSonicSensor.HystereseAktiverTypChangedDel(sensor_HystereseAktiverTypChanged);
		sensor.HystereseWertChanged += new PXSonicSensor.HystereseWertChangedDel(sensor_HystereseWertChanged);
		sensor.SchaltausgangNPNChanged += new PXSonicSensor.SchaltausgangNPNChangedDel(sensor_SchaltausgangNPNChanged);
		sensor.SchaltausgangSchliesserChanged += new PXSonicSensor.SchaltausgangSchliesserChangedDel(sensor_SchaltausgangSchliesserChanged);
		sensor.SchaltbetriebsartChanged += new PXSonicSensor.SchaltbetriebsartChangedDel(sensor_SchaltbetriebsartChanged);
		sensor.EinschaltverzoegerungChanged += new PXSonicSensor.EinschaltverzoegerungChangedDel(sensor_EinschaltverzoegerungChanged);
		sensor.AusschaltverzoegerungChanged += new PXSonicSensor.AusschaltverzoegerungChangedDel(sensor_AusschaltverzoegerungChanged);
		sensor.AlarmEchoamplitudeChanged += new PXSonicSensor.AlarmEchoamplitudeChangedDel(sensor_AlarmEchoamplitudeChanged);

		this.DecodeAttributes();
	    }
	}

	private bool expert = false;
	/// <summary>
	/// Setting this re-runs EnDisabledGraphics. When true, every edit group's uprog condition
	/// counts as met. The range checks for switch points, delays and alarm amplitude are skipped;
	/// the hysteresis range checks still apply.
	/// </summary>
	public bool Expertmode {
	    get { return expert; }
	    set {
		expert = value;
		this.EnDisabledGraphics();
	    }
	}

	/// <summary>
	/// Writes the new value into the box and calls the Leave handler with a null sender, which gets
	/// past its "guilock &amp;&amp; sender != null" guard. The Leave handler validates the value
	/// again and writes it with SetAlarmEchoamplitude. It also clears guilock when it finishes,
	/// before this method does. The value is applied whatever the ausgang argument is.
	/// </summary>
	private void sensor_AlarmEchoamplitudeChanged(PXSonicSensor sensor, String ausgang, MinMaxDef value) {
	    if(guilock) return;
	    guilock = true;
	    this.txt_EchoAmpliAlarm.Text = value.Actual.ToString();
	    this.txt_EchoAmpliAlarm_Leave(null, null);
	    guilock = false;
	}

	/// <summary>
	/// Looks up this pin's output again and ignores events for other outputs. Setting SelectedItem
	/// raises cbo_Schaltpunkte_SelectedIndexChanged, which returns at once because guilock is set,
	/// so the mode is not written back.
	/// </summary>
	private void sensor_SchaltbetriebsartChanged(PXSonicSensor sensor, String schaltausgang, String schaltbetriebsart) {
	    if(guilock) return;
	    guilock = true;
	    String Ausgang = "";
	    sensor.GetSchaltausgang(this.pin, ref Ausgang);
	    if(Ausgang == schaltausgang) {
		this.cbo_Schaltpunkte.SelectedItem = Helper.GetSchaltBetriebsart(schaltbetriebsart);
		this.schaltbetriebsart = schaltbetriebsart;
		this.EnDisabledGraphics();
	    }
	    guilock = false;
	}

	/// <summary>
	/// Both radio buttons are set explicitly. Only Closer has a CheckedChanged handler
	/// (Output_Changed), and that handler does nothing while guilock is set.
	/// </summary>
	private void sensor_SchaltausgangSchliesserChanged(PXSonicSensor sensor, String schaltausgang, Boolean schliesser) {
	    if(guilock) return;
	    guilock = true;
	    String Ausgang = "";
	    sensor.GetSchaltausgang(this.pin, ref Ausgang);
	    if(Ausgang == schaltausgang) {
		this.rdbut_Output_Closer.Checked = schliesser;
		this.rdbut_Output_Opener.Checked = !schliesser;
	    }
	    guilock = false;
	}

	/// <summary>
	/// The event carries no output name, so it is applied to whichever output this control shows.
	/// </summary>
	private void sensor_SchaltausgangNPNChanged(PXSonicSensor sensor, Boolean npn) {
	    if(guilock) return;
	    guilock = true;
	    this.rdbut_Output_NPN.Checked = npn;
	    this.rdbut_Output_PNP.Checked = !npn;
	    guilock = false;
	}

	/// <summary>
	/// Matches on both the output and the point name "SP1" or "SP2". Each Leave handler re-reads
	/// the limits and writes the value with SetHystereseWert. Those handlers do not check guilock,
	/// so they run even inside this lock.
	/// </summary>
	private void sensor_HystereseWertChanged(PXSonicSensor sensor, String schaltausgang, String schaltpunkt, MinMaxDef wert) {
	    if(guilock) return;
	    guilock = true;
	    if(this.schaltausgang == schaltausgang && schaltpunkt == "SP1") {
		this.txt_HystereseSP1Wert.Text = wert.Actual.ToString();
		txt_HystereseSP1Wert_Leave(null, null);
	    }
	    if(this.schaltausgang == schaltausgang && schaltpunkt == "SP2") {
		this.txt_HystereseSP2Wert.Text = wert.Actual.ToString();
		txt_HystereseSP2Wert_Leave(null, null);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Selecting the item raises the combo's SelectedIndexChanged, which is blocked by guilock, so
	/// the type is not sent back.
	/// </summary>
	private void sensor_HystereseAktiverTypChanged(PXSonicSensor sensor, String schaltausgang, String schaltpunkt, String aktiverTyp) {
	    if(guilock) return;
	    guilock = true;
	    if(this.schaltausgang == schaltausgang && schaltpunkt == "SP1") {
		cbo_HystereseSP1Typ.SelectedItem = Helper.GetHystLangFromConstant(aktiverTyp);
	    }
	    if(this.schaltausgang == schaltausgang && schaltpunkt == "SP2") {
		cbo_HystereseSP2Typ.SelectedItem = Helper.GetHystLangFromConstant(aktiverTyp);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Neither poti handler uses guilock or filters by output. Each one re-reads both potis and
	/// then recomputes which switch points are editable.
	/// </summary>
	private void sensor_Poti2Changed(PXSonicSensor sensor, String einstellung) {
	    Handle_Potis();
	    EnDisabledGraphics();
	}

	/// <summary>
	/// Same handling as sensor_Poti2Changed.
	/// </summary>
	private void sensor_Poti1Changed(PXSonicSensor sensor, String einstellung) {
	    Handle_Potis();
	    EnDisabledGraphics();
	}

	/// <summary>
	/// Lower bound for switch points when expert mode is off. Any box still marked Tomato is
	/// validated again and stored. Example: SP1 = 150 was rejected while blindzone was 200; after
	/// blindzone drops to 100 the same text passes and is written.
	/// </summary>
	private float blindzone;
	private void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value) {
	    blindzone = (ushort)value.Actual;
	    if(this.txt_SP1.BackColor == System.Drawing.Color.Tomato) this.handle_txtbox_sp1(true);
	    if(this.txt_SP2.BackColor == System.Drawing.Color.Tomato) this.handle_txtbox_sp2(true);
	}

	/// <summary>
	/// Upper bound for switch points, the counterpart of blindzone. It re-triggers validation of
	/// red boxes in the same way.
	/// </summary>
	private float erfassung;
	private void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value) {
	    erfassung = (ushort)value.Actual;
	    if(this.txt_SP1.BackColor == System.Drawing.Color.Tomato) this.handle_txtbox_sp1(true);
	    if(this.txt_SP2.BackColor == System.Drawing.Color.Tomato) this.handle_txtbox_sp2(true);
	}

	/// <summary>
	/// Unlike most handlers, this one does not return when guilock is already set, and it clears
	/// guilock in every case. The value is validated and cached in sp2 with StoreToModel false, so
	/// it is not written back to the sensor.
	/// </summary>
	private void sensor_Schaltpunkt2Changed(PXSonicSensor sensor, int pin, MinMaxDef value) {
	    guilock = true;
	    if(this.haveSP2 && pin == this.pin) {
		this.txt_SP2.Text = value.Actual.ToString();
		handle_txtbox_sp2(false);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Mirror of sensor_Schaltpunkt2Changed for SP1. It is applied only when haveSP1 is true and
	/// the event's pin equals this.pin.
	/// </summary>
	private void sensor_Schaltpunkt1Changed(PXSonicSensor sensor, int pin, MinMaxDef value) {
	    guilock = true;
	    if(this.haveSP1 && pin == this.pin) {
		this.txt_SP1.Text = value.Actual.ToString();
		this.handle_txtbox_sp1(false);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Uses the same null-sender pattern as the echo-amplitude handler. txt_AusVerz_Leave validates
	/// the value, writes it back and clears guilock before this method resumes.
	/// </summary>
	private void sensor_AusschaltverzoegerungChanged(PXSonicSensor sensor, String schaltausgang, MinMaxDef mmx) {
	    if(guilock) return;
	    guilock = true;
	    if(this.schaltausgang == schaltausgang) {
		this.txt_AusVerz.Text = mmx.Actual.ToString();
		this.txt_AusVerz_Leave(null, null);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Same as the off-delay handler, for the on delay and txt_EinVerz_Leave.
	/// </summary>
	private void sensor_EinschaltverzoegerungChanged(PXSonicSensor sensor, String schaltausgang, MinMaxDef mmx) {
	    if(guilock) return;
	    guilock = true;
	    if(this.schaltausgang == schaltausgang) {
		this.txt_EinVerz.Text = mmx.Actual.ToString();
		this.txt_EinVerz_Leave(null, null);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Attached only to the PNP button. The two buttons share panel2, so picking either one changes
	/// PNP's Checked state and lands here. The NPN button's state is sent as the new value.
	/// </summary>
	private void PNP_Changed(System.Object sender, System.EventArgs e) {
        if (!guilock) {
            guilock = true;
            sensor.SetSchaltausgangNPN(this.schaltausgang, rdbut_Output_NPN.Checked);
            guilock = false;
        }
	}

	/// <summary>
	/// Attached only to Closer. Closer and Opener share panel1, so either choice lands here, and
	/// Closer.Checked is sent as the value.
	/// </summary>
	private void Output_Changed(System.Object sender, System.EventArgs e) {
        if (!guilock) {
            guilock = true;
		sensor.SetSchaltausgangSchliesser(this.schaltausgang, rdbut_Output_Closer.Checked);
		guilock = false;
        }
	}

	/// <summary>
	/// Maps the shown text back to its mode constant, writes it for the output resolved from pin,
	/// caches it, and recomputes every group that depends on the mode.
	/// </summary>
	private void cbo_Schaltpunkte_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
	    if(guilock) return;
	    guilock = true;
	    String Ausgang = "";
	    sensor.GetSchaltausgang(this.pin, ref Ausgang);
	    String t = Helper.GetSchaltBetriebsartFromLang((String)cbo_Schaltpunkte.SelectedItem);
	    sensor.SetSchaltBetriebsart(Ausgang, t);
	    schaltbetriebsart = t;
	    this.EnDisabledGraphics();
	    guilock = false;
	}

	/// <summary>
	/// The order matters. The output name must be resolved first, because each Handle_* method uses
	/// it. Handle_Schaltpunkte must run before Handle_Hysterese and Handle_Verzoegerung, which only
	/// query when haveSP1 or haveSP2 is set. Handle_Schaltbetriebsart sets haveAlarm for
	/// EnDisabledGraphics. guilock stays set so that filling the controls writes nothing to the
	/// sensor.
	/// </summary>
	private void DecodeAttributes() {
	    guilock = true;
	    //Schaltausgang ermitteln
	    sensor.GetSchaltausgang(this.pin, ref this.schaltausgang);

	    Handle_Schaltpunkte();

	    Handle_Hysterese();

	    Handle_Sensorparameter();

	    Handle_PNP_NPN();

	    Handle_Schliesser_Oeffner();

	    Handle_Verzoegerung();

	    //Schaltbetriebsart	    
	    Handle_Schaltbetriebsart();

	    Handle_AlarmAmplitude();

	    PX_Exception UPexc = new PX_Exception(Error.UPSTREAM_INVALID);
	    //Grafische Schaltpunkt Darstellung
	    List<string> modi = new List<string>();
	    string modus="";
	    Boolean uprog=false;
	    // The supported modes are read again. If they include "KONF_BA_1SP" but SP1 is missing, or
	    // "KONF_BA_2SP" but SP2 is missing, the output counts as not configurable. Throwing leaves
	    // before EnDisabledGraphics runs and with guilock still set.
	    sensor.GetSchaltBetriebsart(this.schaltausgang, ref modi, ref modus,ref uprog);
	    Boolean hatmoeglichkeit1sp = true;
	    Boolean hatmoeglichkeit2sp = true;
	    foreach (String m in modi) {
		if (m == "KONF_BA_1SP" && !haveSP1) hatmoeglichkeit1sp = false;
		if (m == "KONF_BA_2SP" && !haveSP2) hatmoeglichkeit2sp = false;
	    }
	    if(!hatmoeglichkeit1sp || !hatmoeglichkeit2sp) {//wenn kein sp oder sp2 dann schaltausgang nicht konfigurierbar									
		string err = Lang.SCHALTAUSGANG;
		// The number suffix is added only for these two output names. Any other name yields the
		// caption followed directly by the switch-point text.
		if (this.schaltausgang == "SCHALTAUSGANG1") err+=" 1: ";
		if (this.schaltausgang == "SCHALTAUSGANG2") err += " 2: ";
		UPexc.What = err+Lang.SCHALT_SP1+" "+Lang.ODER+" "+Lang.SCHALT_SP2;		
		throw UPexc;
	    }
	    this.EnDisabledGraphics();
	    guilock = false;
	}

	/// <summary>
	/// Recomputes Visible and Enabled for every group from the cached flags, without querying the
	/// sensor. Visibility follows the have* flags. Being enabled also needs a fitting operating
	/// mode and either the uprog flag or expert mode.
	/// </summary>
	private void EnDisabledGraphics() {
	    #region Schaltpunkt
	    Boolean schaltpunkt1 = false;
	    // Example: on "SCHALTAUSGANG1", with havepoti1 true, poti1 "POT_S1_SP1" and no second
	    // poti, the poti1 clause is false, so SP1 is disabled and its footnote is shown. If poti1
	    // were "POT_S1_SP2", SP1 would pass and SP2 would be blocked instead. With a poti present
	    // and an output name other than the two known ones, the clause is always false.
	    schaltpunkt1 = (!havepoti2 || (schaltausgang == "SCHALTAUSGANG1" && havepoti2 && poti2 != "POT_S1_SP1" || schaltausgang == "SCHALTAUSGANG2" && havepoti2 && poti2 != "POT_S2_SP1")) && (!havepoti1 || (schaltausgang == "SCHALTAUSGANG1" && havepoti1 && poti1 != "POT_S1_SP1" || schaltausgang == "SCHALTAUSGANG2" && havepoti1 && poti1 != "POT_S2_SP1")) && (schaltbetriebsart == "KONF_BA_1SP" || schaltbetriebsart == "KONF_BA_2SP") && (uprog_sp1 || expert);

	    Boolean schaltpunkt2 = false;
	    schaltpunkt2 = (!havepoti2 || (schaltausgang == "SCHALTAUSGANG1" && havepoti2 && poti2 != "POT_S1_SP2" || schaltausgang == "SCHALTAUSGANG2" && havepoti2 && poti2 != "POT_S2_SP2")) && (!havepoti1 || (schaltausgang == "SCHALTAUSGANG1" && havepoti1 && poti1 != "POT_S1_SP2" || schaltausgang == "SCHALTAUSGANG2" && havepoti1 && poti1 != "POT_S2_SP2")) && schaltbetriebsart == "KONF_BA_2SP" && (uprog_sp2 || expert);

	    Boolean sp_enabled = false;
	    // Only used below to hide the footnote labels; it does not affect any Enabled state.
	    if(schaltbetriebsart != "KONF_BA_INAKTIV") {
		sp_enabled = true;
	    } else {
		sp_enabled = false;
	    }

	    txt_SP1.Enabled
			= lbl_SP1.Enabled
			= lbl_sp1_mm.Enabled
			= schaltpunkt1;
	    txt_SP2.Enabled
			= lbl_SP2.Enabled
			= lbl_sp2_mm.Enabled
			= schaltpunkt2;
	    // A "1)" footnote marks a switch point that cannot be edited here. SP2's footnote is not
	    // shown in "KONF_BA_1SP", where SP2 is not used. Example: mode 1SP with SP1 enabled hides
	    // every footnote.
	    this.lbl_StarSP1.Visible = !schaltpunkt1;
	    this.lbl_StarSP2.Visible = (!schaltpunkt2) && schaltbetriebsart != "KONF_BA_1SP";
	    this.lbl_StarSchalt.Visible = this.lbl_StarTextSchalt.Visible = !schaltpunkt1 || (!schaltpunkt2 && schaltbetriebsart != "KONF_BA_1SP");
	    // The existing comment explains why; this affects only the footnote labels.
	    if(!sp_enabled || schaltbetriebsart=="KONF_BA_ALARM") {//wenn schaltpunkte auf der betriebsart irrelevant sind auch nicht anzeigen
		lbl_StarSP1.Visible=
		lbl_StarSP2.Visible =
		lbl_StarSchalt.Visible =
		lbl_StarTextSchalt.Visible =false;
	    }
	    #endregion
			
	    #region Hysterese	    
	    Boolean hystsp1_enabled = false;
	    // The hysteresis groups follow the same mode rule as the switch points. SP1's group works
	    // in both 1SP and 2SP, while SP2's works only in 2SP.
	    hystsp1_enabled = haveHystereseSP1 && ((schaltbetriebsart == "KONF_BA_1SP" || schaltbetriebsart == "KONF_BA_2SP") && ((uprog_hystereseSP1) || (expert)));
	    Boolean hystsp2_enabled = false;
	    hystsp2_enabled = haveHystereseSP2 && schaltbetriebsart == "KONF_BA_2SP" && ((uprog_hystereseSP2) || (expert));

	    lbl_HystSchaltpunkt1.Visible = 
		lbl_HystAnfang_Typ.Visible = 
		lbl_HystAnfang_Wert.Visible = 
		lbl_Hyst_SP1_mm.Visible = 
		txt_HystereseSP1Wert.Visible = 
		cbo_HystereseSP1Typ.Visible = haveHystereseSP1;
	    lbl_HystSchaltpunkt2.Visible =
		lbl_HystEnde_Typ.Visible = 
		lbl_HystEnde_Wert.Visible = 
		lbl_Hyst_SP2_mm.Visible = 
		txt_HystereseSP2Wert.Visible =
		cbo_HystereseSP2Typ.Visible = haveHystereseSP2;

	    lbl_HystSchaltpunkt1.Enabled=
		lbl_HystAnfang_Typ.Enabled = 
		lbl_HystAnfang_Wert.Enabled = 
		lbl_Hyst_SP1_mm.Enabled = 
		txt_HystereseSP1Wert.Enabled = 
		cbo_HystereseSP1Typ.Enabled=hystsp1_enabled;
	    lbl_HystSchaltpunkt2.Enabled =
		lbl_HystEnde_Typ.Enabled = 
		lbl_HystEnde_Wert.Enabled = 
		lbl_Hyst_SP2_mm.Enabled = 
		txt_HystereseSP2Wert.Enabled = 
		cbo_HystereseSP2Typ.Enabled=hystsp2_enabled;

	    lbl_Hysterese.Visible = haveHystereseSP1 || haveHystereseSP2;
	    lbl_Hysterese.Enabled = hystsp1_enabled || hystsp2_enabled;
	    #endregion
	    
	    #region Verzoegerung
	    Boolean verzoegerung_enabled = false;
	    // One flag covers both delay boxes, so either uprog flag enables both when the box exists.
	    verzoegerung_enabled = (haveEinverz || haveAusverz) && ((schaltbetriebsart == "KONF_BA_1SP" || schaltbetriebsart == "KONF_BA_2SP") && ((uprog_EinVerz || uprog_AusVerz) || (expert)));	    

	    lbl_Ausschaltverz.Visible = lbl_ausvz.Visible = txt_AusVerz.Visible = haveAusverz;
	    lbl_Einschaltverz.Visible = lbl_einvz.Visible = txt_EinVerz.Visible = haveEinverz;

	    lbl_Ausschaltverz.Enabled = lbl_ausvz.Enabled = txt_AusVerz.Enabled = verzoegerung_enabled;
	    lbl_Einschaltverz.Enabled = lbl_einvz.Enabled = txt_EinVerz.Enabled = verzoegerung_enabled;
	    this.lbl_Schaltverzoegerung.Enabled = verzoegerung_enabled;
	    this.lbl_Schaltverzoegerung.Visible = haveAusverz || haveEinverz;
	    #endregion

	    #region PNP/NPN	    	   
	    Boolean pnp_npn_enabled = false;
	    // Editable only in the 1SP and 2SP modes; hidden entirely when the sensor reports no NPN
	    // setting.
	    pnp_npn_enabled = ((schaltbetriebsart == "KONF_BA_1SP" || schaltbetriebsart == "KONF_BA_2SP") && ((uprog_npn) || (expert)));

	    rdbut_Output_NPN.Visible = rdbut_Output_PNP.Visible = haveNPN;
	    rdbut_Output_NPN.Enabled = pnp_npn_enabled;
	    rdbut_Output_PNP.Enabled = pnp_npn_enabled;
	    lbl_AusgangsartPnpNpn.Visible = this.haveNPN;
	    lbl_AusgangsartPnpNpn.Enabled = pnp_npn_enabled;
	    #endregion

	    #region Schliesser/Öffner
	    Boolean schliesser_enabled = false;
	    // Same rule as NPN/PNP, using the uprog_schiesser flag.
	    schliesser_enabled = ((schaltbetriebsart == "KONF_BA_1SP" || schaltbetriebsart == "KONF_BA_2SP") && ((uprog_schiesser) || (expert)));

	    rdbut_Output_Closer.Visible = rdbut_Output_Opener.Visible = haveSchliesser;
	    rdbut_Output_Closer.Enabled = schliesser_enabled;
	    rdbut_Output_Opener.Enabled = schliesser_enabled;
	    lbl_SchliesserOeffner.Enabled = schliesser_enabled;
	    lbl_SchliesserOeffner.Visible = haveSchliesser;
	    #endregion
	    
	    #region Alarmapmlitude
	    // haveAlarm comes from the mode list containing "KONF_BA_ALARM". The group can be edited
	    // only while that mode is active.
	    lbl_EchoAmpliAlarm.Visible = txt_EchoAmpliAlarm.Visible = lbl_EchoalarmAmpl_percent.Visible = lbl_Echoamplitude.Visible = this.haveAlarm;
	    
	    lbl_EchoAmpliAlarm.Enabled = txt_EchoAmpliAlarm.Enabled = lbl_EchoalarmAmpl_percent.Enabled = lbl_Echoamplitude.Enabled = haveAlarm && (uprog_Alarm || expert) && schaltbetriebsart == "KONF_BA_ALARM";
	    #endregion
	    
	    #region Schaltpunkte/Betriebsart
	    lbl_Schaltausgang.Visible = cbo_Schaltpunkte.Visible = haveSchaltBetriebsart;
	    // The mode combo does not depend on the current mode, so a user can always leave
	    // "KONF_BA_INAKTIV" when it is programmable.
	    lbl_Schaltausgang.Enabled = cbo_Schaltpunkte.Enabled = uprog_schaltbetriebsart || expert;
	    #endregion
	}

	private Boolean haveSchaltBetriebsart = false;
	private Boolean haveAlarm = false;
	private Boolean uprog_Alarm = false;
	private Boolean uprog_schaltbetriebsart = false;
	/// <summary>
	/// Appends one display item per supported mode and then selects the current one. When the modes
	/// include "KONF_BA_ALARM", the alarm group takes over the programmable flag of the operating
	/// mode.
	/// </summary>
	private void Handle_Schaltbetriebsart() {
	    List<string> modi = new List<string>();	    
	    string aktuelleBetriebsart = "";
	    haveSchaltBetriebsart = sensor.GetSchaltBetriebsart(this.schaltausgang, ref modi, ref aktuelleBetriebsart,ref uprog_schaltbetriebsart);
	    if (haveSchaltBetriebsart) {
		foreach (String m in modi) {
		    cbo_Schaltpunkte.Items.Add(Helper.GetSchaltBetriebsart(m));
		    if (m == "KONF_BA_ALARM") {//gleich für uProg-Alarm auf einen uProg Schaltausgang Schaltbetriebsart wählen
			this.uprog_Alarm = uprog_schaltbetriebsart;
			this.haveAlarm = true;
		    }
		}
		this.cbo_Schaltpunkte.SelectedItem = Helper.GetSchaltBetriebsart(aktuelleBetriebsart);
		this.schaltbetriebsart = aktuelleBetriebsart;
	    }
	}
	
	private Boolean haveAlarmAmplitude = false;
	private Boolean uprog_AlarmAmplitude = false;
	/// <summary>
	/// Runs only for "SCHALTAUSGANG2"; other outputs leave the box empty and the values unchanged.
	/// </summary>
	private void Handle_AlarmAmplitude() {
	    if (this.schaltausgang != "SCHALTAUSGANG2") return;
	    haveAlarmAmplitude = sensor.GetAlarmEchoamplitude(ref this.alarmampl, ref uprog_AlarmAmplitude);
	    if(haveAlarmAmplitude) this.txt_EchoAmpliAlarm.Text = this.alarmampl.Actual.ToString();
	}

	/// <summary>
	/// Refreshes which potis exist and their current settings. Both calls share one mode list,
	/// which is filled but not read afterwards.
	/// </summary>
	private void Handle_Potis() {
	    List<string> pot_modi = new List<string>();
	    havepoti1 = sensor.GetPoti1(ref pot_modi, ref this.poti1,ref uprog_poti1);
	    havepoti2 = sensor.GetPoti2(ref pot_modi, ref this.poti2,ref uprog_poti2);
	}

	private Boolean haveSP1 = false;
	private Boolean haveSP2 = false;
	private Boolean uprog_sp1 = false;
	private Boolean uprog_sp2 = false;
	private Boolean havepoti2 = false;
	private Boolean havepoti1 = false;
	private Boolean uprog_poti1 = false;
	private Boolean uprog_poti2 = false;
	/// <summary>
	/// Looks up the output from pin itself instead of using this.schaltausgang. If only SP2 exists,
	/// neither text box is filled. EnDisabledGraphics later overrides the Enabled state set here.
	/// </summary>
	private void Handle_Schaltpunkte() {
	    string ausgang = "";
	    sensor.GetSchaltausgang(this.pin, ref ausgang);
	    haveSP1 = sensor.GetSchaltpunkt1(ausgang, ref this.sp1, ref uprog_sp1);
	    haveSP2 = sensor.GetSchaltpunkt2(ausgang, ref this.sp2, ref uprog_sp2);

	    Handle_Potis();

	    if(haveSP1 && haveSP2) {
		//beide SP ok
		this.txt_SP1.Text = this.sp1.Actual.ToString();
		this.txt_SP2.Text = this.sp2.Actual.ToString();
	    }
	    if(haveSP1 && !haveSP2) {
		//nur SP1 ok -> SP2 deaktivieren
		this.txt_SP2.Enabled = false;
		this.txt_SP1.Text = this.sp1.Actual.ToString();
	    }
	}
	
	private Boolean haveNPN = false;
	private Boolean npn_stellung = false;
	private Boolean uprog_npn = false;
	/// <summary>
	/// The two radio buttons are set as a pair, so exactly one reflects the reported state.
	/// </summary>
	private void Handle_PNP_NPN() {	   
	    haveNPN = sensor.GetSchaltausgangNPN(this.schaltausgang, ref this.npn_stellung, ref uprog_npn);
	    if(haveNPN) {
		this.rdbut_Output_NPN.Checked = this.npn_stellung;
		this.rdbut_Output_PNP.Checked = !this.npn_stellung;
	    }
	}

	/// <summary>
	/// Caches the bounds that handle_txtbox_sp1 and handle_txtbox_sp2 check. One temporary
	/// MinMaxDef is reused for both reads, and the returned flags are ignored.
	/// </summary>
	private void Handle_Sensorparameter() {
	    MinMaxDef tempmmx=new MinMaxDef();
	    Boolean tempb=false;
	    sensor.GetBlindzone(ref tempmmx, ref tempb);
	    this.blindzone = (ushort)tempmmx.Actual;
	    sensor.GetErfassungsbereich(ref tempmmx, ref tempb);
	    this.erfassung = (ushort)tempmmx.Actual;
	}
	
	private Boolean haveSchliesser = false;
	private Boolean schliesser_stellung = false;
	private Boolean uprog_schiesser = false;
	/// <summary>
	/// Same pattern as Handle_PNP_NPN, for the closer/opener pair.
	/// </summary>
	private void Handle_Schliesser_Oeffner() {
	    haveSchliesser = sensor.GetSchaltausgangSchliesser(this.schaltausgang, ref this.schliesser_stellung, ref uprog_schiesser);
	    if(haveSchliesser) {
		this.rdbut_Output_Closer.Checked = this.schliesser_stellung;
		this.rdbut_Output_Opener.Checked = !this.schliesser_stellung;
	    }
	}
	
	private Boolean haveHystereseSP1 = false;
	private Boolean haveHystereseSP2 = false;
	private Boolean uprog_hystereseSP1 = false;
	private Boolean uprog_hystereseSP2 = false;
	/// <summary>
	/// Both flags are reset first, so a point without a switch point stays without a hysteresis
	/// group. Selecting the current type during filling writes nothing, because DecodeAttributes
	/// holds guilock.
	/// </summary>
	private void Handle_Hysterese() {
	    //Hysteresen -> sind beim Blindzonenkonzept nur noch von SP1==ENDE und SP2==anfang abhängig, die angezeigte hyst_SP1 ist dann gleichzeitig eigentlich hyst_SP2

	    #region Hysteresen ermitteln	    
	    #region Schaltpunkt 1

	    haveHystereseSP1 = false;
	    haveHystereseSP2 = false;
	    if(haveSP1) {
		#region hyst_SP1 ermitteln	
		List<string> hysteresetyp_modi = new List<string>();
		string aktuelletyp = "";
		MinMaxDef hysteresewert_tmp = new MinMaxDef();
		haveHystereseSP1 = sensor.GetHysterese(this.schaltausgang, "SP1", ref hysteresetyp_modi, ref aktuelletyp, ref hysteresewert_tmp);
		if (haveHystereseSP1) {
		    sensor.GetHystereseProgbar(this.schaltausgang, "SP1", ref uprog_hystereseSP1);
		    this.txt_HystereseSP1Wert.Text = hysteresewert_tmp.Actual.ToString();
		    foreach (string m in hysteresetyp_modi) {
			String wert = Helper.GetHystLangFromConstant(m);
			cbo_HystereseSP1Typ.Items.Add(wert);
			if (aktuelletyp == m) cbo_HystereseSP1Typ.SelectedItem = wert;
		    }
		}
		#endregion
	    }
	    #endregion
	    #region Schaltpunkt 2
	    if(haveSP2) {
		#region hyst_SP2 ermitteln	
		List<string> hysteresetyp_modi = new List<string>();
		string aktuelletyp = "";
		MinMaxDef hysteresewert_tmp = new MinMaxDef();
		haveHystereseSP2 = sensor.GetHysterese(this.schaltausgang, "SP2", ref hysteresetyp_modi, ref aktuelletyp, ref hysteresewert_tmp);
		if(haveHystereseSP2) {
		    sensor.GetHystereseProgbar(this.schaltausgang, "SP1", ref uprog_hystereseSP2);
		    this.txt_HystereseSP2Wert.Text = hysteresewert_tmp.Actual.ToString();
		    foreach(string m in hysteresetyp_modi) {
			String wert = Helper.GetHystLangFromConstant(m);
			cbo_HystereseSP2Typ.Items.Add(wert);
			if(aktuelletyp == m) cbo_HystereseSP2Typ.SelectedItem = wert;
		    }
		}
		#endregion
	    }
	    #endregion
	    #endregion
	}

	private Boolean haveEinverz = false;
	private Boolean haveAusverz = false;
	private Boolean uprog_EinVerz = false;
	private Boolean uprog_AusVerz = false;
	/// <summary>
	/// The delays are queried only when at least one switch point exists; otherwise both flags keep
	/// their earlier value. The Enabled values set here are recomputed by EnDisabledGraphics at the
	/// end of DecodeAttributes.
	/// </summary>
	private void Handle_Verzoegerung() {
	    #region Schaltverzögerung
	    MinMaxDef einverz = new MinMaxDef();
	    MinMaxDef ausverz = new MinMaxDef();
	    if (haveSP1 || haveSP2) {
		haveEinverz = sensor.GetEinschaltverzoegerung(this.schaltausgang, ref einverz, ref uprog_EinVerz);
		haveAusverz = sensor.GetAusschaltverzoegerung(this.schaltausgang, ref ausverz, ref uprog_AusVerz);
	    }
	    if(haveEinverz) {
		this.txt_EinVerz.Text = einverz.Actual.ToString();
	    } else {
		this.txt_EinVerz.Enabled = false;
	    }
	    if(haveAusverz) {
		this.txt_AusVerz.Text = ausverz.Actual.ToString();
	    } else {
		this.txt_AusVerz.Enabled = false;
	    }
	    #endregion
	}
	
	private void cbo_HystereseSP1Typ_SelectedIndexChanged(object sender, EventArgs e) {
	    if(guilock) return;
	    guilock = true;
	    // Translates the shown text back to a hysteresis constant before sending it.
	    sensor.SetHystereseTypAktiv(this.schaltausgang, "SP1", Helper.GetHystereseConstants((string)this.cbo_HystereseSP1Typ.SelectedItem));
	    guilock = false;
	}

	private void cbo_HystereseSP2Typ_SelectedIndexChanged(object sender, EventArgs e) {
	    if(guilock) return;
	    guilock = true;
	    sensor.SetHystereseTypAktiv(this.schaltausgang, "SP2", Helper.GetHystereseConstants((string)this.cbo_HystereseSP2Typ.SelectedItem));
	    guilock = false;
	}

	#region Helfermethoden

	/// <summary>
	/// Raised for every rejected input. If no one subscribes, SendErrorMessage drops the message
	/// and only the red background remains.
	/// </summary>
	public event ErrorMessageDel ErrorMessage;

	private void SendErrorMessage(String message) {
	    if(this.ErrorMessage != null) this.ErrorMessage(this, message);
	}

	/// <summary>
	/// Tomato doubles as the error state. The blindzone and range handlers, and the SP1/SP2
	/// cross-checks, test for this exact colour to decide whether to validate a box again. Only a
	/// successful validation restores SystemColors.Window.
	/// </summary>
	private void SetTextBoxError(TextBox tb) {
	    tb.BackColor = System.Drawing.Color.Tomato;
	}

	/// <summary>
	/// Enter moves focus to the table, which raises the box's Leave event and with it the
	/// validation.
	/// </summary>
	private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
	    if(e.KeyChar == '\r') {
		this.tlp_SchaltParamter.Focus();
	    }
	}

	private void txt_SP1_Leave(object sender, EventArgs e) {
	    if(guilock) return;
	    guilock = true;

	    this.handle_txtbox_sp1(true);

	    guilock = false;
	}

	/// <summary>
	/// The text is parsed as ushort: empty text or letters give FormatException, and negative or
	/// above 65535 give OverflowException. Three checks follow: the blindzone-to-erfassung range,
	/// the sensor's fresh Min/Max, and SP1 not above sp2.Actual. Expert mode skips all three.
	/// Example: blindzone 200, erfassung 2000, SP2 800, input 900 fails the third check.
	/// </summary>
	private void handle_txtbox_sp1(Boolean StoreToModel) {
	    try {
		ushort value = ushort.Parse(this.txt_SP1.Text);
		MinMaxDef mmx=new MinMaxDef();
		Boolean tmp=false;
		sensor.GetSchaltpunkt1(this.schaltausgang, ref mmx, ref tmp);
		
		#region schreibende Prüfungen
		if ((value > erfassung || value < blindzone) && !expert) {
		    this.SetTextBoxError(this.txt_SP1);
		    this.SendErrorMessage(Lang.SCHALT_SP1 + ": " + Lang.AUSSERHALB_BZ_EB);
		    return;
		}
		if ((value < mmx.Min || value > mmx.Max) && !expert) {
		    this.SetTextBoxError(this.txt_SP1);
		    this.SendErrorMessage(Lang.SCHALT_SP1 + ": " + Lang.MIN_MAX_FEHLER+"; "+Lang.MINIMUM+": "+mmx.Min+" "+Lang.MAXIMUM+": "+mmx.Max);
		    return;
		}
		if(haveSP2 && value > sp2.Actual && this.txt_SP2.Enabled && !expert) {//keine Prüfung wenn SP2 disabled, was z.B. der fall ist wenn SP1 ein Poti hat
		    this.SetTextBoxError(this.txt_SP1);
		    this.SendErrorMessage(Lang.SCHALT_SP1 + ": " + Lang.GROESSER_ENDE);
		    return;
		}
		#endregion

		this.txt_SP1.BackColor = System.Drawing.SystemColors.Window;
		sp1.Actual = value;
		if (StoreToModel) sensor.SetSchaltpunkt1(this.schaltausgang, this.sp1);
		//beim Schaltpunkt 1 muss eine Neuprüfung des Schaltpunkt2 durchgeführt werden, damit der Schaltpunkt 2 ggf neu bewertet wird. Beispiel: SP2 liegt auschliesslich im schon geprüften bereich, veränderter SP1 neu SP2 größer als SP1 -> Fehler muss gleich gezeigt werden, nicht erst bei veränderung SP2
		if(this.txt_SP2.BackColor == System.Drawing.Color.Tomato) {
		    // This recursion ends after one step. txt_SP1 was just reset to Window, so
		    // handle_txtbox_sp2 will not call back into this method.
		    handle_txtbox_sp2(StoreToModel);
		}
	    } catch(OverflowException) {
		this.SetTextBoxError(this.txt_SP1);
		this.SendErrorMessage(Lang.SCHALT_SP1 + " " + Lang.UNGUELTIGER_WERT);
		return;
	    } catch(FormatException) {
		this.SetTextBoxError(this.txt_SP1);
		this.SendErrorMessage(Lang.SCHALT_SP1 + " " + Lang.UNGUELTIGER_WERT);
		return;
	    }
	}

	

	private void txt_SP2_Leave(object sender, EventArgs e) {
	    if(guilock) return;
	    guilock = true;

	    this.handle_txtbox_sp2(true);

	    guilock = false;
	}

	/// <summary>
	/// Mirrors handle_txtbox_sp1, with the third check reversed. Unlike there, it does not depend
	/// on the other box being enabled. Example: sp1.Actual 500 with input 400 gives KLEINER_ANFANG.
	/// An equal value passes both cross-checks.
	/// </summary>
	private void handle_txtbox_sp2(Boolean StoreToModel) {
	    try {
		ushort value = ushort.Parse(this.txt_SP2.Text);
		MinMaxDef mmx=new MinMaxDef();
		Boolean tmp=false;
		sensor.GetSchaltpunkt2(this.schaltausgang, ref mmx, ref tmp);
		
		#region schreibende Prüfungen
		if ((value > erfassung || value < blindzone) && !expert) {
		    this.SetTextBoxError(this.txt_SP2);
		    this.SendErrorMessage(Lang.SCHALT_SP2 + ": " + Lang.AUSSERHALB_BZ_EB);
		    return;
		}
		if ((value < mmx.Min || value > mmx.Max) && !expert) {
		    this.SetTextBoxError(this.txt_SP2);
		    this.SendErrorMessage(Lang.SCHALT_SP2 + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + mmx.Min + " " + Lang.MAXIMUM + ": " + mmx.Max);
		    return;
		}
		if(haveSP1 && value < sp1.Actual && !expert) {
		    this.SetTextBoxError(this.txt_SP2);
		    this.SendErrorMessage(Lang.SCHALT_SP2 + ": " + Lang.KLEINER_ANFANG);
		    return;
		}
		#endregion

		this.txt_SP2.BackColor = System.Drawing.SystemColors.Window;
		sp2.Actual = value;
		if (StoreToModel) sensor.SetSchaltpunkt2(this.schaltausgang, this.sp2);
		//beim Schaltpunkt 2 muss eine Neuprüfung des Schaltpunkt1 durchgeführt werden, damit der Schaltpunkt 1 ggf neu bewertet wird. Beispiel: S1 liegt auschliesslich im schon geprüften bereich, veränderter SP2 neu SP1 größer als SP2 -> Fehler muss gleich gezeigt werden, nicht erst bei veränderung SP1
		if(this.txt_SP1.BackColor == System.Drawing.Color.Tomato) {
		    // The recursion ends for the same reason as in handle_txtbox_sp1, because txt_SP2 was
		    // just reset to Window.
		    handle_txtbox_sp1(StoreToModel);
		}
	    } catch(OverflowException) {
		this.SetTextBoxError(this.txt_SP2);
		this.SendErrorMessage(Lang.SCHALT_SP2 + " " + Lang.UNGUELTIGER_WERT);
		return;
	    } catch(FormatException) {
		this.SetTextBoxError(this.txt_SP2);
		this.SendErrorMessage(Lang.SCHALT_SP2 + " " + Lang.UNGUELTIGER_WERT);
		return;
	    }
	}

	/// <summary>
	/// No guilock check, and expert mode does not skip the range test. The limits are fetched from
	/// the sensor each time. Example: Min 5 and Max 50 with input 60 reports both limits. The
	/// catch-all also reports failures from the sensor calls as an invalid value.
	/// </summary>
	private void txt_HystereseSP1Wert_Leave(object sender, EventArgs e) {
	    List<string> typeModes = new List<string>();
	    string typAktiv = "";
	    MinMaxDef wert = new MinMaxDef();
	    try {
		sensor.GetHysterese(schaltausgang, "SP1", ref typeModes, ref typAktiv, ref wert);
		ushort inputWert = ushort.Parse(this.txt_HystereseSP1Wert.Text);
		if(inputWert <= wert.Max && inputWert >= wert.Min) {
		    this.txt_HystereseSP1Wert.BackColor = System.Drawing.SystemColors.Window;
		    wert.Actual = inputWert;
		    this.sensor.SetHystereseWert(schaltausgang, "SP1", wert);
		} else {
		    this.SetTextBoxError(this.txt_HystereseSP1Wert);
		    this.SendErrorMessage(Lang.HYSTERESE+": "+Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + wert.Min + " " + Lang.MAXIMUM + ": " + wert.Max);
		}
	    } catch(Exception) {
		this.SetTextBoxError(this.txt_HystereseSP1Wert);
		this.SendErrorMessage(Lang.HYSTERESE + ": " + Lang.UNGUELTIGER_WERT);
	    }
	}

	/// <summary>
	/// Same as the SP1 hysteresis handler, for point "SP2".
	/// </summary>
	private void txt_HystereseSP2Wert_Leave(object sender, EventArgs e) {
	    List<string> typeModes = new List<string>();
	    string typAktiv = "";
	    MinMaxDef wert = new MinMaxDef();
	    try {
		sensor.GetHysterese(schaltausgang, "SP2", ref typeModes, ref typAktiv, ref wert);
		ushort inputWert = ushort.Parse(this.txt_HystereseSP2Wert.Text);
		if(inputWert <= wert.Max && inputWert >= wert.Min) {
		    this.txt_HystereseSP2Wert.BackColor = System.Drawing.SystemColors.Window;
		    wert.Actual = inputWert;
		    this.sensor.SetHystereseWert(schaltausgang, "SP2", wert);
		} else {
		    this.SetTextBoxError(this.txt_HystereseSP2Wert);
		    this.SendErrorMessage(Lang.HYSTERESE + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + wert.Min + " " + Lang.MAXIMUM + ": " + wert.Max);
		}
	    } catch(Exception) {
		this.SetTextBoxError(this.txt_HystereseSP2Wert);
		this.SendErrorMessage(Lang.HYSTERESE + ": " + Lang.UNGUELTIGER_WERT);
	    }
	}

	/// <summary>
	/// A null sender passes the guard, which lets the sensor event handler re-run it under lock.
	/// The background is reset before parsing, so any failure turns it red again. guilock is
	/// cleared at the end, even when the caller set it.
	/// </summary>
	private void txt_EinVerz_Leave(object sender, EventArgs e) {
	    if(guilock && sender!=null) return;
	    guilock = true;
	    Boolean temp=false;
	    try {
		this.txt_EinVerz.BackColor = System.Drawing.SystemColors.Window;
		ushort Wert = ushort.Parse(this.txt_EinVerz.Text);

		MinMaxDef mmx = new MinMaxDef();
		sensor.GetEinschaltverzoegerung(schaltausgang, ref mmx, ref temp);
		
		#region Schreibende Prüfungen
		if ((Wert < mmx.Min || Wert > mmx.Max) && !expert) {
		    this.SetTextBoxError(this.txt_EinVerz);
		    this.SendErrorMessage(Lang.EINSCHALTVERZ + " " + Lang.SCHALT_EINVZ_EINHEIT + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + mmx.Min + " " + Lang.MAXIMUM + ": " + mmx.Max);
		} else {
		    mmx.Actual = Wert;
		    sensor.SetEinschaltverzoegerung(this.schaltausgang, mmx);
		}
		#endregion
	    } catch(OverflowException) {
		this.SetTextBoxError(this.txt_EinVerz);
		this.SendErrorMessage(Lang.EINSCHALTVERZ + " " + Lang.SCHALT_EINVZ_EINHEIT + ": " + Lang.UNGUELTIGER_WERT);
	    } catch(FormatException ) {
		this.SetTextBoxError(this.txt_EinVerz);
		this.SendErrorMessage(Lang.EINSCHALTVERZ + " " + Lang.SCHALT_EINVZ_EINHEIT + ": " + Lang.UNGUELTIGER_WERT);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Unlike the on delay, the background is reset only after the value passes the range check.
	/// </summary>
	private void txt_AusVerz_Leave(object sender, EventArgs e) {
	    if(guilock && sender != null) return;
	    guilock = true;
	    Boolean tmp = false;
	    try {
		
		ushort Wert = ushort.Parse(this.txt_AusVerz.Text);
		MinMaxDef mmx = new MinMaxDef();
		sensor.GetAusschaltverzoegerung(schaltausgang, ref mmx, ref tmp);

		#region Schreibende Prüfungen
		if ((Wert < mmx.Min || Wert > mmx.Max) && !expert) {
		    this.SetTextBoxError(this.txt_AusVerz);
		    this.SendErrorMessage(Lang.AUSSCHALTVERZ + " " + Lang.SCHALT_AUSVZ_EINHEIT + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + mmx.Min + " " + Lang.MAXIMUM + ": " + mmx.Max);
		} else {
		    this.txt_AusVerz.BackColor = System.Drawing.SystemColors.Window;
		    mmx.Actual=Wert;
		    sensor.SetAusschaltverzoegerung(this.schaltausgang, mmx);
		}
		#endregion
	    } catch(OverflowException) {
		this.SetTextBoxError(this.txt_AusVerz);
		this.SendErrorMessage(Lang.AUSSCHALTVERZ + " " + Lang.SCHALT_AUSVZ_EINHEIT + ": " + Lang.UNGUELTIGER_WERT);
	    } catch(FormatException ) {
		this.SetTextBoxError(this.txt_AusVerz);
		this.SendErrorMessage(Lang.AUSSCHALTVERZ + " " + Lang.SCHALT_AUSVZ_EINHEIT + ": " + Lang.UNGUELTIGER_WERT);
	    }
	    guilock = false;
	}

	/// <summary>
	/// Expert mode bypasses the range test with the OR. Any exception, including one from the
	/// sensor calls, is reported as an invalid value.
	/// </summary>
	private void txt_EchoAmpliAlarm_Leave(object sender, EventArgs e) {
	    if(guilock && sender!=null) return;
	    guilock = true;
	    try {
		ushort Wert = ushort.Parse(this.txt_EchoAmpliAlarm.Text);
		MinMaxDef mmx = new MinMaxDef();
		Boolean temp=false;
		sensor.GetAlarmEchoamplitude(ref mmx, ref temp);
		if ((Wert <= mmx.Max && Wert >= mmx.Min)||expert) {
		    this.txt_EchoAmpliAlarm.BackColor = System.Drawing.SystemColors.Window;
		    mmx.Actual=Wert;
		    sensor.SetAlarmEchoamplitude(mmx);
		} else {
		    this.SetTextBoxError(this.txt_EchoAmpliAlarm);
		    this.SendErrorMessage(Lang.ALARMECHOAMPLITUDE + ": " + Lang.MIN_MAX_FEHLER + "; " + Lang.MINIMUM + ": " + mmx.Min + " " + Lang.MAXIMUM + ": " + mmx.Max);
		}
	    } catch(Exception) {//Fehlerhafter Wert
		this.SetTextBoxError(this.txt_EchoAmpliAlarm);
		this.SendErrorMessage(Lang.ALARMECHOAMPLITUDE + ": " + Lang.UNGUELTIGER_WERT);
	    }
	    guilock = false;
	}
	#endregion
    }
}
