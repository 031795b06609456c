/*
 * Draws a custom WinForms control that shows an echo-ranging sensor's configuration and its live
 * readings: a sensor graphic, a column of analog and switch output items, an interval bar, a
 * status strip, one reflector bar per echo and shaded suppression ranges. Assigning Sensor
 * subscribes to the sensor's change events, reads its pins and settings, and builds Analog and
 * Switch entries. Later sensor events update those entries or the cached ranges, then either
 * recalculate layout or just repaint. The SetEchoData overloads pass readings through small
 * moving-average ring buffers before OnPaint draws them from the geometry that CalcDrawingObjects
 * last computed.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GalveRix.UsrCtrls.SensorView
{
    // A SensorView Object
    public class SensorView : Control
    {
        // consts
        private const int midRFilter = 10; // Mittelwertfilter für Rauschpegel
        /// <summary>
        /// The five echoNArr buffers are sized to this value by hand, as rauschArr is to
        /// midRFilter, so changing either constant also requires resizing the matching arrays.
        /// </summary>
        private const int midFilter = 5; // Mittelwertfilter für Echowerte

        /// <summary>
        /// Filled from the sensor's LED count when Sensor is assigned. The SetEchoData overloads
        /// show LED A only when it is at least 1 and LED B only when it is at least 2, so both LEDs
        /// stay hidden until a sensor is set.
        /// </summary>
        private int maxLeds = 0; // Anzahl der LEDs am gerät

        // Drawing
        private RectangleF clientarea;
        private RectangleF drawingarea;

        /// <summary>
        /// Border pen and gradient brush used by DrawBackground. OnResize rebuilds the brush
        /// because a LinearGradientBrush stays bound to the rectangle it was created with.
        /// </summary>
        private Pen borderpen;
        private System.Drawing.Drawing2D.LinearGradientBrush background_LGB;

        /// <summary>
        /// Client size minus the four offsets, recomputed by CalcDrawingObjects. For example, Width
        /// 500 and Height 400 give a drawing area of 490 by 390.
        /// </summary>
        private float drawingAreaWidth;
        private float drawingAreaHeight;

        // offsets drawingarea top, bottom, left and right
        private float offsetTop = 5;
        private float offsetBottom = 5;
        private float offsetLeft = 5;
        private float offsetRight = 5;
        /// <summary>
        /// It is subtracted from itemWidth before millimetres are scaled to pixels, so the far end
        /// of the detection range stops 30 px short of the item column's right edge.
        /// </summary>
        private float offsetRange = 30; // Abstand des Erfassungsbereiches zum X-Bereich (ZNS-Orientierung)

        // Höhe der einzelnen Anzeigeobjekte links
        private float analogItemHeight = 100f;
        /// <summary>
        /// Fixed pixel heights per item kind. CalcDrawingObjects multiplies them by the number of
        /// shown items and spreads the leftover height as equal gaps.
        /// </summary>
        private float switchItemHeight = 40f;
        private float intervalItemHeight = 35f;
        private float stateItemHeight = 25f; // Statusanzeige ist immer sichtbar, daher der Platz nach unten

        private float itemLocationX; // X-Startposition der einzelnen Anzeigeobjekte
        private float itemWidth; // Breite der einzelnen Anzeigeobjekte
        /// <summary>
        /// Sum over all shown items rather than one item's height: two analogs and one switch give
        /// 2 * 100 + 40 = 240.
        /// </summary>
        private float itemHeight; // Gesamte Höhe eines Anzeigeobjektes

        // Echoanzeige
        private float reflektorYPos; // Oberkante des Reflektors
        /// <summary>
        /// Recomputed on every CalcDrawingObjects pass as drawingAreaHeight minus 35, 25 and 20 px.
        /// With a drawing height of 390 this is 310, and reflektorYPos is offsetTop + 10 = 15.
        /// </summary>
        private float reflektorHeight; // Dynamische Führungshöhe

        /// <summary>
        /// fontStr labels the echo distances under each reflector, while font below is used for the
        /// no-echo, blind-zone and simulation notices.
        /// </summary>
        private Font fontStr = new Font("Arial", 10F, FontStyle.Regular);
        /// <summary>
        /// Semi-transparent fills: yellow for the part of a reflector bar above the amplitude
        /// level, green for the amplitude part at the bottom.
        /// </summary>
        private SolidBrush reflektorbr = new SolidBrush(Color.FromArgb(100, 255, 255, 0));
        private SolidBrush amplitudebr = new SolidBrush(Color.FromArgb(100, 0, 255, 0));

        /// <summary>
        /// Pixel heights of the green amplitude fill per echo, computed as reflektorHeight * 0.01 *
        /// amplitude. The amplitude therefore acts as a percentage: 50 on a 310 px bar gives 155
        /// px.
        /// </summary>
        private float ampli1Height;
        private float ampli2Height;
        private float ampli3Height;
        private float ampli4Height;
        private float ampli5Height;

        // Anzahl der Echos
        private int echos = 1;

        Font font = new Font("Comic Sans MS", 10F, FontStyle.Bold);

        private string echo1Str = "";
        /// <summary>
        /// Filtered distance in millimetres per echo, overwritten by the SetEchoData overloads and
        /// by SetSimuData. Each echoNStr holds the same value formatted with a mm suffix for
        /// painting.
        /// </summary>
        private ushort echo1 = 200;
        private string echo2Str = "";
        private ushort echo2 = 200;
        private string echo3Str = "";
        private ushort echo3 = 200;
        private string echo4Str = "";
        private ushort echo4 = 200;
        private string echo5Str = "";
        private ushort echo5 = 200;

        /// <summary>
        /// Last amplitude per echo. OnPaint skips any echo whose amplitude is 0, and an ampli1 of 0
        /// also selects the no-echo notice.
        /// </summary>
        private byte ampli1;
        private byte ampli2;
        private byte ampli3;
        private byte ampli4;
        private byte ampli5;

        // Mittelwertfilter Echo 1-5
        private ushort[] rauschArr = new ushort[10]; // FIFO für 10 Werte Rauschen
        /// <summary>
        /// Write index into rauschArr, wrapping from 10 back to 0.
        /// </summary>
        private int rauschArrCnt;
        /// <summary>
        /// Number of valid noise samples, capped at 10. The average divides by this count, so the
        /// first readings after a reset are not diluted by stale slots.
        /// </summary>
        private int rauschArrStartCnt;
        private ushort[] echo1Arr = new ushort[5]; // FIFO für 5 Werte Echos
        private ushort[] echo2Arr = new ushort[5];
        private ushort[] echo3Arr = new ushort[5];
        private ushort[] echo4Arr = new ushort[5];
        private ushort[] echo5Arr = new ushort[5];
        /// <summary>
        /// Write index per echo ring buffer, wrapping at midFilter.
        /// </summary>
        private int echo1ArrCnt;
        private int echo2ArrCnt;
        private int echo3ArrCnt;
        private int echo4ArrCnt;
        private int echo5ArrCnt;
        /// <summary>
        /// The write index and this count restart together at 0. While the count is below 5, the
        /// valid samples are therefore exactly slots 0 to count - 1, which is the range the
        /// averaging loops read.
        /// </summary>
        private int echo1ArrStartCnt; // beim Start nur bis 5 aufsummieren mit dieser Variable
        private int echo2ArrStartCnt;
        private int echo3ArrStartCnt;
        private int echo4ArrStartCnt;
        private int echo5ArrStartCnt;
        /// <summary>
        /// Red 2 px line marking the averaged noise level across each reflector bar. It is drawn
        /// only while drawRauschpegel is true: overloads that carry a noise value set the flag, and
        /// the others clear it.
        /// </summary>
        private Pen rauschpegelPen = new Pen(System.Drawing.Color.Red, 2);
        private bool drawRauschpegel = false;
        /// <summary>
        /// Y coordinate of that line: the reflector bottom minus the noise percentage of the
        /// reflector height. For example, 15 + 310 - 310 * 0.01 * 40 = 201.
        /// </summary>
        private float rauschpegelYPos;

        // Anzeige der Erkennung von Objekten in der Blindzone
        private bool objektInBlindzone = false;
        /// <summary>
        /// Area from the transducer end to the blind-zone distance. OnPaint shades it when an
        /// object is reported in the blind zone, and its width is computed in CalcDrawingObjects.
        /// </summary>
        private RectangleF sensorToBzRect = new RectangleF();
        private SolidBrush objInBzBrush = new SolidBrush(Color.FromArgb(30, 0, 255, 0));

        // Alarmausblendung
        private ushort bb1Anfang;
        /// <summary>
        /// Start and end, in millimetres, of the two suppression ranges. A range is painted only
        /// when its start or end is non-zero, and ClearAll zeroes all four.
        /// </summary>
        private ushort bb1Ende;
        private ushort bb2Anfang;
        private ushort bb2Ende;

        /// <summary>
        /// Fill rectangles and two-line border paths for the suppression ranges, rebuilt by
        /// CalcDrawingObjects from the values above.
        /// </summary>
        private RectangleF bb1Rect = new RectangleF();
        private RectangleF bb2Rect = new RectangleF();
        private SolidBrush bbBrush = new SolidBrush(Color.FromArgb(50, 225, 97, 19));
        private System.Drawing.Drawing2D.GraphicsPath bb1BorderPath = new System.Drawing.Drawing2D.GraphicsPath();
        private System.Drawing.Drawing2D.GraphicsPath bb2BorderPath = new System.Drawing.Drawing2D.GraphicsPath();

        // LED-Blinken Timer
        private System.Windows.Forms.Timer ledToggleTimer = new System.Windows.Forms.Timer();

        // Elements
        private NumericUpDown numUpDown = new NumericUpDown();
        /// <summary>
        /// The numUpDown selector above sets how many echoes OnPaint draws (1 to 5), and this label
        /// is its caption. Both stay hidden until InitEchoNumUpDown makes them visible.
        /// </summary>
        private Label lblNumUpDown = new Label();

        /// <summary>
        /// Drawing objects that are not child controls. CalcDrawingObjects assigns their Location
        /// and Size, and OnPaint calls their DrawMe with this control's Graphics.
        /// </summary>
        private SensorGraphic sensorgraphic = new SensorGraphic();
        private Interval interval = new Interval();

        private State statusAnzeige = new State();

        /// <summary>
        /// One entry per analog or switch output found on the sensor's pins. Entries whose Show is
        /// false take no layout space; the rest are stacked in list order, analogs before switches.
        /// </summary>
        private List<Analog> analogList = new List<Analog>();
        private List<Switch> switchList = new List<Switch>();

        // Erfassungsbereich und Blindzone
        private MinMaxDef erfassungsbereich = new MinMaxDef(0, 65535, 1300);
        private MinMaxDef blindzone = new MinMaxDef(0, 65535, 300);

        /// <summary>
        /// Set through the Sensor property. AddAnalog, AddSwitch and the Handle_ methods call into
        /// it, so they may only run after it has been assigned.
        /// </summary>
        private PXSonicSensor sensor;
        private bool showDist; // soll Echo angezeigt werden oder nicht ShowDistance==true?
        private bool expert; // aktiviert oder deaktiviert Expertenanzeigen
        /// <summary>
        /// Backing delegate for the EchosSelectChanged event, invoked with the new echo count
        /// whenever numUpDown.Value changes.
        /// </summary>
        private EchosSelectChangedDel echosSelectChangedHandler;
        /// <summary>
        /// Set by CalcDrawingObjects when the detection range is 0. OnPaint then stops after the
        /// items, before any echo, blind-zone or suppression-range graphics that depend on that
        /// divisor.
        /// </summary>
        private bool errorOnRecalc;

        // components
        private IContainer components;
        #region Constructor
        /// <summary>
        /// Konstruktor der Klasse SensorView
        /// Setzt die Standardwerte der einzelnen Anzeigeelemente und berechnet sie
        /// Ausserdem zeigt es, bestimmte Werte neu an und speichert den EventHandler 
        /// vom Mausklick für eventuelle weitweitere Ereignisauswertungen
        /// </summary>
        public SensorView()
        {
            // InitializeComponent must run first so that components exists. The style flags then
            // let OnPaint draw into an off-screen buffer, which keeps the frequent timer repaints
            // from flickering.
            InitializeComponent();

            // activates double buffering
            SetStyle((ControlStyles.UserPaint |
                       ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer), true);

            // add and subscribe mouse move event
            this.MouseMove += new MouseEventHandler(SensorView_MouseMove);

            // Setzt Standardwerte beim Start
            Width = 150;
            // Default size. The geometry below is derived from it, and OnResize recomputes that
            // geometry whenever the host changes the size.
            Height = 150;

            clientarea = new RectangleF(0, 0, Width, Height);
            drawingarea = new RectangleF(5, 5, Width - 6, Height - 6);
            borderpen = Pens.Black;
            // The gradient runs horizontally across clientarea, from white to a translucent grey.
            background_LGB = new System.Drawing.Drawing2D.LinearGradientBrush(clientarea, Color.White, Color.FromArgb(200, 238, 233, 233), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

            // Berechnet Anzeigeelemente neu
            CalcDrawingObjects();

            // Einstellungen für Echos NumericUpDown
            numUpDown.Maximum = 5;
            // Echo count is limited to 1..5, matching the five echo buffers. Value is set before
            // ValueChanged is attached, so this initial value raises no event and echos keeps its
            // initializer of 1.
            numUpDown.Minimum = 1;
            numUpDown.Value = 1;
            numUpDown.Width = 55;
            // ReadOnly only blocks typing into the text box. The spin buttons still change Value
            // and raise ValueChanged.
            numUpDown.ReadOnly = true; // Darf nicht verändert werden 
            numUpDown.ValueChanged += new EventHandler(numUpDown_ValueChanged);
            numUpDown.Visible = false;

            lblNumUpDown.Text = Lang.SENSVIEW_ECHOS;
            lblNumUpDown.BackColor = Color.Transparent;
            lblNumUpDown.Visible = false;

            // Position in Objekten
            numUpDown.Location = new System.Drawing.Point(midRFilter, this.Height - midRFilter - numUpDown.Height - (int)(stateItemHeight));
            lblNumUpDown.Location = new System.Drawing.Point(midRFilter, this.Height - 3 - numUpDown.Height - lblNumUpDown.Height - (int)(stateItemHeight));

            // hinzufügen
            Controls.Add(lblNumUpDown);
            Controls.Add(numUpDown);

            // Echo Ledanzeige blinken lassen
            ledToggleTimer.Interval = 250;
            ledToggleTimer.Tick += new System.EventHandler(this.ledToggleTimer_Tick);
            ledToggleTimer.Enabled = true;

            // für Mauseingabe aktivieren - invalidate
            Click += new EventHandler(SensorView_Click);

            // neu berechnen -invalidate
            CalcDrawingObjects();
        }
        #endregion Constructor

        /// <summary>
        /// Setzt den Focus auf das SensorView falls es angclickt wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SensorView_Click(object sender, EventArgs e)
        {
            // A click moves input focus to this control; there is no other click handling.
            Focus();
        }

        /// <summary>
        /// Eventhandler des Timers für die LED-Anzeige in der Statusanzeige
        /// </summary>
        private void ledToggleTimer_Tick(object sender, EventArgs e)
        {
            if (statusAnzeige != null)
            {
                // Refresh invalidates and paints immediately, so the new LED phase shows on this
                // tick.
                statusAnzeige.ToggleLed();
            }
            Refresh();
        }
        
        #region GUI Properties
        /// <summary>
        /// Property Sensor
        /// Kontrolliert wenn ein neuer Sensor übergeben wird die Objekte auf dem Sensorview
        /// Setzt auf dem SensorView das Sensormodell ein und legt aufgrund des Sensormodells
        /// und den Konfigurationen des Sensors die Anzahl und Art der Schalt- und 
        /// Analogausgänge fest.
        /// </summary>
        public PXSonicSensor Sensor
        {
            get { return sensor; }
            set
            {  
                // The field is assigned before anything else because AddSwitch and AddAnalog,
                // called below, read this.sensor. Assigning null skips all setup and only
                // repaints, leaving the existing items and subscriptions as they are.
                sensor = value;

                if(sensor != null)
                {  
                    // Eventregistrierung
                    sensor.Schaltpunkt1Changed += new PXSonicSensor.Schaltpunkt1ChangedDel(sensor_Schaltpunkt1Changed);
                    sensor.Schaltpunkt2Changed += new PXSonicSensor.Schaltpunkt2ChangedDel(sensor_Schaltpunkt2Changed);
                    sensor.ErfassungsbereichChanged += new PXSonicSensor.ErfassungsbereichChangedDel(sensor_ErfassungsbereichChanged);
                    sensor.BlindzoneChanged += new PXSonicSensor.BlindzoneChangedDel(sensor_BlindzoneChanged);
                    sensor.HystereseAktiverTypChanged += new PXSonicSensor.HystereseAktiverTypChangedDel(sensor_HystereseAktiverTypChanged);
                    sensor.HystereseWertChanged += new PXSonicSensor.HystereseWertChangedDel(sensor_HystereseWertChanged);
                    sensor.SchaltbetriebsartChanged += new PXSonicSensor.SchaltbetriebsartChangedDel(sensor_SchaltbetriebsartChanged);
                    sensor.Blindbereich1AnfangChanged += new PXSonicSensor.Blindbereich1AnfangChangedDel(sensor_Blindbereich1AnfangChanged);
                    sensor.Blindbereich1EndeChanged += new PXSonicSensor.Blindbereich1EndeChangedDel(sensor_Blindbereich1EndeChanged);
                    sensor.Blindbereich2AnfangChanged += new PXSonicSensor.Blindbereich2AnfangChangedDel(sensor_Blindbereich2AnfangChanged);
                    sensor.Blindbereich2EndeChanged += new PXSonicSensor.Blindbereich2EndeChangedDel(sensor_Blindbereich2EndeChanged);
                    sensor.AnalogAnfangChanged += new PXSonicSensor.AnalogAnfangChangedDel(sensor_AnalogAnfangChanged);
                    sensor.AnalogEndeChanged += new PXSonicSensor.AnalogEndeChangedDel(sensor_AnalogEndeChanged);
                    sensor.AnalogausgangBetriebsartChanged += new PXSonicSensor.AnalogausgangBetriebsartChangedDel(sensor_AnalogausgangBetriebsartChanged);
                    sensor.AnalogausgangKennlinieChanged += new PXSonicSensor.AnalogausgangKennlinieChangedDel(sensor_AnalogausgangKennlinieChanged);
                    sensor.AnalogausgangFernVerhaltenChanged += new PXSonicSensor.AnalogausgangFernVerhaltenChangedDel(sensor_AnalogausgangFernVerhaltenChanged);
                    sensor.AnalogausgangKEVerhaltenChanged += new PXSonicSensor.AnalogausgangKEVerhaltenChangedDel(sensor_AnalogausgangKEVerhaltenChanged);
                    sensor.AnalogausgangNahVerhaltenChanged += new PXSonicSensor.AnalogausgangNahVerhaltenChangedDel(sensor_AnalogausgangNahVerhaltenChanged);

                    // um alte Werte vorzufinden
                    bool returncode = false;
                    // The ranges are fetched before any items exist. They reach the items only
                    // through RecalcBlindzone and RecalcErfassung at the end of this block.
                    sensor.GetErfassungsbereich(ref erfassungsbereich, ref returncode);
                    sensor.GetBlindzone(ref blindzone, ref returncode);

                    // Each pin is probed first as a switch output and then as an analog output, so
                    // one pin can yield both a Switch and an Analog entry.
                    ushort[] pins = ((PXSensor)sensor).GetPins(); // pins des Sensors

                    string output;
                    string type;
                    string name;

                    foreach (ushort p in pins)
                    {
                        // Schaltausgang?
                        output = "";
                        // The first two switch outputs get numbered captions. Any other switch
                        // output is labelled by its pin, e.g. pin 4 gives the SCHALTAUSGANG text,
                        // the PIN text and 4.
                        if(sensor.GetSchaltausgang(p, ref output))
                        {
                            name = "";
                            if (output == "SCHALTAUSGANG1")
                            {
                                name = Lang.SCHALTAUSGANG + " 1";
                            }
                            else if(output == "SCHALTAUSGANG2")
                            {
                                name = Lang.SCHALTAUSGANG + " 2";
                            }
                            else
                            {
                                name = Lang.SCHALTAUSGANG + " " + Lang.PIN + " " + p.ToString();
                            }

                            AddSwitch(p, output, name);
                        }

                        // Analogausgang?
                        if(sensor.GetAnalogausgang(p, ref output))
                        {
                            type = "";

                            // Analog captions follow the same pattern as the switch captions,
                            // keyed on the output name returned for the pin.
                            if (output == "ANALOGAUSGANG1")
                            {
                                type = Lang.ANALOGAUSGANG + " 1";
                            }
                            else if(output == "ANALOGAUSGANG2")
                            {
                                type = Lang.ANALOGAUSGANG + " 2";
                            }
                            else
                            {
                                type = Lang.ANALOGAUSGANG + " " + Lang.PIN + " " + p.ToString();
                            }

                            AddAnalog(p, output, type);
                        }
                    }

                    // Analogausgangsverhalten ist in den Analog-Klassen festgelegt
                    bool nah = false;
                    bool nahA2 = false;
                    bool KeinEcho = false;
                    bool KeinEchoA2 = false;
                    bool ferne = false;
                    bool fernA2 = false;

                    sensor.GetAnalogFernVerhalten("ANALOGAUSGANG1", ref ferne, ref returncode);
                    sensor.GetAnalogFernVerhalten("ANALOGAUSGANG2", ref fernA2, ref returncode);
                    sensor.GetAnalogKeinEchoVerhalten("ANALOGAUSGANG1", ref KeinEcho, ref returncode);
                    sensor.GetAnalogKeinEchoVerhalten("ANALOGAUSGANG2", ref KeinEchoA2, ref returncode);
                    sensor.GetAnalogNahVerhalten("ANALOGAUSGANG1", ref nah, ref returncode);
                    sensor.GetAnalogNahVerhalten("ANALOGAUSGANG2", ref nahA2, ref returncode);

                    // Both suppression ranges are copied below to every analog entry, whatever its
                    // output name, as ushort values of Actual.
                    MinMaxDef a1Anfg = new MinMaxDef();
                    MinMaxDef a1Ende = new MinMaxDef();
                    MinMaxDef a2Anfg = new MinMaxDef();
                    MinMaxDef a2Ende = new MinMaxDef();
                    sensor.GetBlindbereich1(ref a1Anfg, ref a1Ende, ref returncode);
                    sensor.GetBlindbereich2(ref a2Anfg, ref a2Ende, ref returncode);

                    // Ausgabeverhaltensweisen auf die beiden einzelnen Analogausgänge setzen
                    foreach (Analog x in analogList)
                    {
                        // A1
                        if(x.Analogausgang == "ANALOGAUSGANG1")
                        {
                            x.KeinEchoVerhalten = KeinEcho;
                            x.FernVerhalten = ferne;
                            x.NahVerhalten = nah;
                        }

                        // A2
                        if(x.Analogausgang == "ANALOGAUSGANG2")
                        {
                            x.KeinEchoVerhalten = KeinEchoA2;
                            x.FernVerhalten = fernA2;
                            x.NahVerhalten = nahA2;
                        }

                        x.SetAusblendbereich1((ushort)a1Anfg.Actual, (ushort)a1Ende.Actual);
                        x.SetAusblendbereich2((ushort)a2Anfg.Actual, (ushort)a2Ende.Actual);
                    }

                    // Blindzone und Erfassung neu berechnen
                    RecalcBlindzone();
                    RecalcErfassung();

                    // Ermittlung für LED-Anzahl
                    maxLeds = sensor.GetNumsOfLEDs();
                }

                Refresh();
            }
        }

        /// <summary>
        /// Property ShowDistance
        /// zeigt/versteckt die Echoanzeige und setzt die Mittelwertfilter zurück
        /// </summary>
        public bool ShowDistance
        {
            get { return showDist; }
            set
            {
                // Löschen der alten Werte
                echo1ArrStartCnt = echo2ArrStartCnt = echo3ArrStartCnt 
                    = echo4ArrStartCnt = echo5ArrStartCnt = 0;
                echo1ArrCnt = echo2ArrCnt = echo3ArrCnt 
                    = echo4ArrCnt = echo5ArrCnt = 0;
                rauschArrCnt = 0;
                rauschArrStartCnt = 0;

                showDist = value;
                // The status strip follows the same flag, and the layout is recalculated as for
                // any visibility change.
                statusAnzeige.Show = value;
                CalcDrawingObjects();
                Refresh();
            }
        }

        /// <summary>
        /// Property Expert
        /// Aktiviert oder deaktiviert die Experteneinstellungen des Sensors
        /// </summary>
        public bool Expert
        {
            set
            {
                // Write-only. It decides whether SetEchoData passes the cycle counter to the
                // status strip, and whether the one-echo overload switches that counter on.
                expert = value;
            }
        }
        
        /// <summary>
        /// Property MaxEchos
        /// Getter Setter Methode für die maximale Echoanzahl
        /// Setzt sowohl den Wert im NumericUpDown als auch die im Analogausgang
        /// </summary>
        public int MaxEchos
        {
            get { return (int)numUpDown.Maximum; }
            set
            {
                // Maximum is set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException for a Value above Maximum. The selection jumps to
                // the new maximum. If Value changes, ValueChanged updates echos and fires
                // EchosSelectChanged.
                numUpDown.Maximum = value;
                numUpDown.Value = value;

                // Analog entries are updated here directly as well as in numUpDown_ValueChanged,
                // so they receive the count even when Value did not change.
                foreach (Analog a in analogList)
                {
                    a.MaxEchos = value;
                }
            }
        }
        #endregion GUI Properties

        #region Events
        /// <summary>
        /// Event-Handler für den NumericUpDown
        /// Notifiziert ausserstehende Event-Handler falls vorhadden über den Wechsel der Echoanzahl
        /// </summary>
        public event EchosSelectChangedDel EchosSelectChanged
        {
            // Explicit accessors store subscribers in echosSelectChangedHandler, which
            // numUpDown_ValueChanged invokes with the new echo count.
            add { echosSelectChangedHandler += value; }
            remove { echosSelectChangedHandler -= value; }
        }
        #endregion Events
        #region functions
        /// <summary>
        /// Funktion ClearAll
        /// Löscht alle Zuweisungen die mit dem Sensormodell zusammenhängen und stellt sie
        /// auf Grundeinstellung, so dass sie neu hineingeschrieben oder berechnet werden können.
        /// </summary>
        private void ClearAll()
        {
            // MaxEchos is set to 1 before the lists are cleared, so the old analog entries still
            // receive the new count. showDist is changed through the field rather than
            // ShowDistance, so the moving-average state and the status strip's Show flag are left
            // untouched.
            MaxEchos = 1;
            InitEchoNumUpDown(false);
            showDist = false;
            // Emptying the lists drops every output item; a later Sensor assignment adds new ones
            // from the sensor's pins.
            analogList.Clear();
            switchList.Clear();
            bb1Anfang = bb1Ende = bb2Anfang = bb2Ende = 0;
            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Berechnung der einzelnen Drawingelemente
        /// </summary>
        private void CalcDrawingObjects()
        {
            // Cleared at the start of each pass, so only a zero detection range on this pass
            // blocks the echo and range graphics.
            errorOnRecalc = false;

            drawingAreaWidth = this.Width - offsetLeft - offsetRight;
            drawingAreaHeight = this.Height - offsetTop - offsetBottom;

            // The sensor graphic spans the whole drawing area. Its XCoordOfEndOfTransducer then
            // fixes where the item column starts.
            sensorgraphic.Location = new PointF(offsetLeft, offsetTop);
            sensorgraphic.Size = new SizeF(drawingAreaWidth, drawingAreaHeight);

            // Only items with Show set count towards the vertical layout.
            int aktiveAnalogs = 0;
            foreach (Analog a in analogList)
            {
                if (a.Show)
                {
                    aktiveAnalogs++;
                }
            }

            int aktiveSwitches = 0;
            foreach (Switch s in switchList)
            {
                if (s.Show)
                {
                    aktiveSwitches++;
                }
            }

            float posx = sensorgraphic.XCoordOfEndOfTransducer;

            // The item column starts 5 px past the transducer end. With a 490 px drawing width and
            // the transducer ending at 90, itemWidth is 400 and itemLocationX is 95.
            this.itemWidth = drawingAreaWidth - posx;
            this.itemLocationX = posx + 5;
            this.itemHeight = aktiveAnalogs * analogItemHeight + aktiveSwitches * switchItemHeight;

            // The height left after the interval bar, the status strip and all shown items is
            // split into one more gap than there are items. That gives a gap above the first item,
            // between each pair and below the last. For example, a drawing height of 390 with one
            // analog and one switch gives (390 - 35 - 25 - 140) / 3 = 63.3 px per gap.
            float spacey = (drawingAreaHeight - intervalItemHeight - stateItemHeight - itemHeight);
            // 1x mehr space als Elemente
            spacey = spacey / (aktiveAnalogs + aktiveSwitches + 1);

            // Stacking starts one gap below the control's top edge; offsetTop is not added. Each
            // item advances posy by one gap plus its own height, so in the example the analog sits
            // at 63.3 and the switch at 226.7.
            float posy = spacey;

            foreach (Analog a in analogList)
            {
                if (a.Show)
                {
                    a.Size = new System.Drawing.SizeF(this.itemWidth, analogItemHeight);
                    a.Location = new System.Drawing.PointF(this.itemLocationX, posy);
                    posy += spacey + a.Size.Height;
                }
            }

            foreach (Switch s in switchList)
            {
                if (s.Show)
                {
                    s.Size = new System.Drawing.SizeF(this.itemWidth, switchItemHeight);
                    s.Location = new System.Drawing.PointF(this.itemLocationX, posy);
                    posy += spacey + s.Size.Height;
                }
            }

            if (statusAnzeige != null)
            {
                // The status strip starts at the left offset and ends where the item column ends:
                // with the numbers above it is 490 px wide from x = 5. It sits offsetBottom above
                // the bottom edge, so with Height 400 its top is at 370.
                statusAnzeige.Size = new System.Drawing.SizeF(this.itemWidth + this.itemLocationX - this.offsetLeft, stateItemHeight);
                statusAnzeige.Location = new System.Drawing.PointF(this.offsetLeft, this.Height - this.statusAnzeige.Size.Height - this.offsetBottom);
            }

            if (interval != null)
            {
                interval.Size = new System.Drawing.SizeF(this.itemWidth, intervalItemHeight);
                // The interval bar sits directly above the status strip, inside the item column;
                // with Height 400 its top is at 335. It reads statusAnzeige.Size, which is
                // assigned just before.
                interval.Location = new System.Drawing.PointF(itemLocationX, this.Height - this.statusAnzeige.Size.Height - interval.Size.Height - this.offsetBottom);
            }

            // Reflektor Berechnung
            // Höhe ist abhängig von gesamthöhe minus der Interval- und Statushöhen
            // und einen 20 Pixel Standard-Abstand von unten und oben
            this.reflektorHeight = drawingAreaHeight - this.intervalItemHeight - this.stateItemHeight - 20;

            // Die y_Position fängt immer 10 Pixel unterhalb des Sensors an
            this.reflektorYPos = this.offsetTop + 10;

            // A zero detection range would make the scale below divide by zero. The method
            // therefore returns early, leaving sensorToBzRect and the suppression geometry from
            // the previous pass, and flags OnPaint to skip them.
            if (erfassungsbereich.Actual == 0)
            {
                errorOnRecalc = true;
                return;
            }

            // Abstand von Sensor zu Blindzone Berechnung
            float distx = (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * (ushort)blindzone.Actual;
            sensorToBzRect = new RectangleF(sensorgraphic.XCoordOfEndOfTransducer, reflektorYPos, distx+1, reflektorHeight);

            // Ausblendbereich 
            // Es werden Rectangles und Pfade erstellt.
            // Die Rectangles dienen als Füllung und den Pfaden als Zeichnung
            float scaling = (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual;
            float left = this.itemLocationX + scaling * bb1Anfang;
            float right = this.itemLocationX + scaling * bb1Ende;
            bb1Rect = new RectangleF(left, this.reflektorYPos, right - left, this.reflektorHeight);

            // A new path is built on each pass so old lines do not pile up. CloseFigure between
            // the two AddLine calls keeps the start and end lines as separate figures, so DrawPath
            // does not join them with a connecting segment.
            this.bb1BorderPath = new System.Drawing.Drawing2D.GraphicsPath();
            this.bb1BorderPath.AddLine(new PointF(left, this.reflektorYPos), new PointF(left, this.reflektorYPos + this.reflektorHeight));
            this.bb1BorderPath.CloseFigure();
            this.bb1BorderPath.AddLine(new PointF(right, this.reflektorYPos), new PointF(right, this.reflektorYPos + this.reflektorHeight));

            left = this.itemLocationX + scaling * bb2Anfang;
            right = this.itemLocationX + scaling * bb2Ende;
            bb2Rect = new RectangleF(left, this.reflektorYPos, right - left, this.reflektorHeight);

            // Same construction for the second suppression range.
            this.bb2BorderPath = new System.Drawing.Drawing2D.GraphicsPath();
            this.bb2BorderPath.AddLine(new PointF(left, this.reflektorYPos), new PointF(left, this.reflektorYPos + this.reflektorHeight));
            this.bb2BorderPath.CloseFigure();
            this.bb2BorderPath.AddLine(new PointF(right, this.reflektorYPos), new PointF(right, this.reflektorYPos + this.reflektorHeight));
        }

        /// <summary>
        /// Fügt einen Analogausgang in die Analogliste ein
        /// Analogausgangsparameter werden aus dem Configstring bzw. dem Sensor geparst und denm
        /// Analogausgang übergeben
        /// </summary>
        /// <param name="pin">Pin des Ausgangs (für Schaltausgang)</param>
        /// <param name="analogausgang">Analogausgang Name</param>
        /// <param name="name">Eigener Name für den Analogausgang im SensorView. Pin oder ANALOGAUSGANGX</param>
        private void AddAnalog(ushort pin, string analogausgang, string name)
        {
            // Builds one Analog entry from the sensor's settings for the named output and appends
            // it. The pin goes to the constructor; the caption and output name are set afterwards.
            Analog a = new Analog(pin);
            a.Name = name;
            a.Analogausgang = analogausgang;

            bool ok = false;
            List<string> items = new List<string>();
            string act = "";
            MinMaxDef value;

            // Analog Betriebsart
            if (sensor.GetAnalogBetriebsart(analogausgang, ref items, ref act, ref ok))
            {
                // Inactive outputs are hidden and take no layout space. Every other known mode
                // shows the item, and only the frequency mode sets IsFrequenzausgang. If the call
                // fails or reports an unknown mode, Show and the mode stay as the Analog
                // constructor left them. The same mapping appears in
                // sensor_AnalogausgangBetriebsartChanged.
                switch (act)
                {
                    case "KONF_BA_INAKTIV":
                        a.IsFrequenzausgang = false;
                        a.AnalogModus = Analog.Mode.Inaktiv;
                        a.Show = false;
                        break;

                    case "KONF_BA_020":
                        a.IsFrequenzausgang = false;
                        a.AnalogModus = Analog.Mode.Strom_0_20;
                        a.Show = true;
                        break;

                    case "KONF_BA_420":
                        a.IsFrequenzausgang = false;
                        a.AnalogModus = Analog.Mode.Strom_4_20;
                        a.Show = true;
                        break;

                    case "KONF_BA_SPANNUNG":
                        a.IsFrequenzausgang = false;
                        a.AnalogModus = Analog.Mode.Spannung;
                        a.Show = true;
                        break;

                    case "KONF_BA_FREQUENZ":
                        a.IsFrequenzausgang = true;
                        a.AnalogModus = Analog.Mode.Frequency;
                        a.Show = true;
                        break;

                    case "KONF_BA_PWM":
                        a.IsFrequenzausgang = false;
                        a.AnalogModus = Analog.Mode.PWM;
                        a.Show = true;
                        break;

                    default: break;
                }
            }

            // Analoganfang
            value = new MinMaxDef();
            if(sensor.GetAnalogAnfang(analogausgang, ref value, ref ok))
            {
                a.Anfang = (ushort)value.Actual;
            }

            // Analogende
            if(sensor.GetAnalogEnde(analogausgang, ref value, ref ok))
            {
                a.Ende =  (ushort)value.Actual;
            }

            // fertig, in Liste einhängen
            analogList.Add(a);

            // neu berechnen
            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Methode fügt einen Schaltpunkt im SensorView hinzu
        /// Schaltpunkte können kaskadiert angezeigt werden
        /// </summary>
        /// <param name="pin">Pin des Schaltausgangs</param>
        /// <param name="schaltausgang">Bezeichnung bzw. Name des Schaltausgang</param>
        /// <param name="name">eigener Schaltpunktname (\ ="PIN X")</param>
        private void AddSwitch(ushort pin, string schaltausgang, string name)
        {
            // The switch is appended first because the Handle_ methods below iterate over the
            // whole switchList. They re-read switch points, mode, hysteresis and suppression
            // ranges for every switch, not just the new one.
            Switch s = new Switch(pin);
            s.Name = name;
            s.Schaltausgang = schaltausgang;
            switchList.Add(s);

            // Handle_Schaltpunkte sets Show from the switch mode, which the layout pass at the end
            // depends on.
            Handle_Schaltpunkte();
            Handle_Schliesser_Oeffner();
            Handle_Hysterese();
            Handle_Blindbereiche();

            // Neuberechnung
            CalcDrawingObjects();
            Refresh();
        }
        #endregion functions

        /// <summary>
        /// Zeichnet Hintergrund des SensorView
        /// </summary>
        /// <param name="gr">Grafikkontext</param>
        private void DrawBackground(Graphics gr)
        {
            // Fills the whole client rectangle, then outlines it one pixel inside the right and
            // bottom edges, because DrawRectangle covers width + 1 by height + 1 pixels.
            gr.FillRectangle(background_LGB, clientarea);
            gr.DrawRectangle(borderpen, clientarea.X, clientarea.Y, clientarea.Width - 1, clientarea.Height - 1);
        }

        #region Drawing/Paint
        /// <summary>
        /// löscht alle Informationen und zeichnet neu
        /// </summary>
        public void Clear()
        {
            ClearAll();
        }

        /// <summary>
        /// Setzt neue Simulationswerte im SensorView
        /// </summary>
        /// <param name="echo1">Echowert</param>
        /// <param name="echo1ampli">Amplitude</param>
        /// <param name="echo2">Echowert</param>
        /// <param name="echo2ampli">Amplitude</param>
        /// <param name="echo3">Echowert</param>
        /// <param name="echo3ampli">Amplitude</param>
        /// <param name="echo4">Echowert</param>
        /// <param name="echo4ampli">Amplitude</param>
        /// <param name="echo5">Echowert</param>
        /// <param name="echo5ampli">Amplitude</param>
        public void SetSimuData(ushort echo1, byte echo1ampli, ushort echo2, byte echo2ampli,
            ushort echo3, byte echo3ampli, ushort echo4, byte echo4ampli, ushort echo5, byte echo5ampli)
        {
            // Simulation data carries only distances and amplitudes, so the status strip's width,
            // noise, temperature and cycle fields and the noise line are switched off. Only the
            // first echo is used; the other echo parameters are not read.
            statusAnzeige.ShowEchobreite = false;
            statusAnzeige.ShowRauschpegel = false;
            statusAnzeige.ShowTemperatur = false;
            statusAnzeige.ShowZykluszeahler = false;
            drawRauschpegel = false;

            // The blind-zone flag is derived here from the configured blind zone rather than
            // supplied by the sensor. For example, with a blind zone of 300, an echo at 250 marks
            // an object in the blind zone.
            if (echo1 < (ushort)blindzone.Actual)
            {
                objektInBlindzone = true;
            }
            else
            {
                objektInBlindzone = false;
            }

            if (this.numUpDown.Value >= 1)
            {
                // Unlike SetEchoData, the distance bypasses the moving average and is shown
                // exactly as received.
                this.echo1 = echo1;
                this.echo1Str = echo1.ToString() + " mm";
                this.ampli1 = echo1ampli;
                this.ampli1Height = this.reflektorHeight * 0.01f * ampli1;
            }

            else
            {
                this.ampli1 = 0; // sonst baut er falsche Anzeige
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Setzt echowerte 
        /// Mehrfach überladen je nachdem wieviele Echos der Sensor anzeigt
        /// Verarbeitung der Zahlenwerte, die vom Sensor geliefert werden.
        /// Berechnet zusätzlich den Analogwert des ersten Analogausgangs.
        /// </summary>
        /// <param name="e1">echowert in mm</param>
        /// <param name="echo1ampli">amplitude des echowerts</param>
        /// <param name="zykluszaehler">Zyklusanzeige</param>
        /// <param name="objektInBZ">Objekt in Blindzone</param>
        /// <param name="Led1">LED_A Status vom Sensor</param>
        /// <param name="Led2">LED_B Status vom Sensor</param>
        public void SetEchoData(ushort e1, byte echo1ampli, byte zykluszaehler, bool objektInBZ, ushort Led1, ushort Led2)
        {
            // Status LED A
            if (this.maxLeds >= 1)
            {
                // Handles readings with one echo but no noise or temperature: it updates the LEDs,
                // derives the first analog output's value, then filters the echo and repaints. LED
                // codes map 0 to off, 1 to on and 2 to blinking. Any other code leaves the
                // previous state; the timer tick drives the blinking.
                this.statusAnzeige.ShowLED1 = true;
                switch (Led1)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED1 = false;

            // Status LED B
            if (this.maxLeds >= 2)
            {
                // LED B uses the same code mapping, gated on at least two LEDs.
                this.statusAnzeige.ShowLED2 = true;
                switch (Led2)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED2 = false;

            // The readout is shown only when the first analog entry is in voltage, 0-20 mA or 4-20
            // mA mode. Frequency, PWM and inactive modes leave it hidden with the placeholder
            // text.
            this.statusAnzeige.ShowAnalogwert = false; // Default wenn kein Analogausgang
            this.statusAnzeige.Analogwert = "--";

            // Analogwert aus dem zuletzt gefilterten Echo
            if (this.analogList.Count > 0)
            {
                // echo1 here is the filtered value stored by the previous call, since this call's
                // sample enters the moving average further down. The output is linear between
                // Anfang and Ende over 0-10 V. With Anfang 200, Ende 1200 and echo 450, the factor
                // is 10 / 1000 = 0.01 V/mm, giving 2.5 V on a rising curve or (1200 - 450) * 0.01
                // = 7.5 V on a falling one.
                if (this.analogList[0].AnalogModus == GalveRix.UsrCtrls.SensorView.Analog.Mode.Spannung)
                {
                    this.statusAnzeige.ShowAnalogwert = true;
                    float skav = 10.0f / (this.analogList[0].Ende - this.analogList[0].Anfang);
                    float analog;

                    if (this.analogList[0].KL_Steigend)
                    {
                        analog = (this.echo1 - this.analogList[0].Anfang) * skav;
                    }
                    else
                    {
                        analog = (this.analogList[0].Ende - this.echo1) * skav;
                    }

                    // An echo below Anfang, or above Ende on a falling curve, gives a negative
                    // value. The clamp lifts it to 0 V before the special cases below may replace
                    // it.
                    if (analog < 0.0f) analog = 0.0f;
                    else if (analog > 10.0f) analog = 10.0f;

                    // Out-of-range cases override the linear value. No echo (0), and echoes before
                    // Anfang or beyond Ende, jump to full scale when the matching behaviour flag
                    // is set and to zero otherwise. An echo of 0 always takes the no-echo branch,
                    // even when Anfang is 0.
                    if (this.echo1 == 0)
                    {
                        if (this.analogList[0].KeinEchoVerhalten) analog = 10.0f;
                        else analog = 0.0f;
                    }
                    else if (this.echo1 < this.analogList[0].Anfang)
                    {
                        if (this.analogList[0].NahVerhalten) analog = 10.0f;
                        else analog = 0.0f;
                    }
                    else if (this.echo1 > this.analogList[0].Ende)
                    {
                        if (this.analogList[0].FernVerhalten) analog = 10.0f;
                        else analog = 0.0f;
                    }

                    // The format pads the number to at least three characters with one decimal,
                    // e.g. 2.5 becomes "UA = 2.5 V". The decimal separator follows the current
                    // culture.
                    this.statusAnzeige.Analogwert = String.Format("UA = {0,3:F1} V", analog);
                }
                else if (this.analogList[0].AnalogModus == GalveRix.UsrCtrls.SensorView.Analog.Mode.Strom_0_20)
                {
                    this.statusAnzeige.ShowAnalogwert = true;
                    // Same scheme scaled to 0-20 mA. With the example range, an echo at 450 mm
                    // gives 250 * 0.02 = 5.0 mA on a rising curve.
                    float skav = 20.0f / (this.analogList[0].Ende - this.analogList[0].Anfang);
                    float analog;

                    if (this.analogList[0].KL_Steigend)
                    {
                        analog = (this.echo1 - this.analogList[0].Anfang) * skav;
                    }
                    else
                    {
                        analog = (this.analogList[0].Ende - this.echo1) * skav;
                    }

                    if (analog < 0.0f) analog = 0.0f;
                    else if (analog > 20.0f) analog = 20.0f;

                    if (this.echo1 == 0)
                    {
                        if (this.analogList[0].KeinEchoVerhalten) analog = 20.0f;
                        else analog = 0.0f;
                    }
                    else if (this.echo1 < this.analogList[0].Anfang)
                    {
                        if (this.analogList[0].NahVerhalten) analog = 20.0f;
                        else analog = 0.0f;
                    }
                    else if (this.echo1 > this.analogList[0].Ende)
                    {
                        if (this.analogList[0].FernVerhalten) analog = 20.0f;
                        else analog = 0.0f;
                    }

                    this.statusAnzeige.Analogwert = String.Format("IA = {0,3:F1} mA", analog);
                }
                else if (this.analogList[0].AnalogModus == GalveRix.UsrCtrls.SensorView.Analog.Mode.Strom_4_20)
                {
                    this.statusAnzeige.ShowAnalogwert = true;
                    // Live-zero scaling: a 16 mA span on top of 4 mA. The same example gives 250 *
                    // 0.016 + 4 = 8.0 mA rising and 750 * 0.016 + 4 = 16.0 mA falling. Clamping
                    // and the fallback values use 4 mA as the floor instead of 0.
                    float skav = 16.0f / (this.analogList[0].Ende - this.analogList[0].Anfang);
                    float analog;

                    if (this.analogList[0].KL_Steigend)
                    {
                        analog = (this.echo1 - this.analogList[0].Anfang) * skav + 4.0f;
                    }
                    else
                    {
                        analog = (this.analogList[0].Ende - this.echo1) * skav + 4.0f;
                    }

                    if (analog < 4.0f) analog = 4.0f;
                    else if (analog > 20.0f) analog = 20.0f;

                    if (this.echo1 == 0)
                    {
                        if (this.analogList[0].KeinEchoVerhalten) analog = 20.0f;
                        else analog = 4.0f;
                    }
                    else if (this.echo1 < this.analogList[0].Anfang)
                    {
                        if (this.analogList[0].NahVerhalten) analog = 20.0f;
                        else analog = 4.0f;
                    }
                    else if (this.echo1 > this.analogList[0].Ende)
                    {
                        if (this.analogList[0].FernVerhalten) analog = 20.0f;
                        else analog = 4.0f;
                    }

                    this.statusAnzeige.Analogwert = String.Format("IA = {0,3:F1} mA", analog);
                }
            }

            // This overload carries no width, noise or temperature, so those fields are hidden.
            // The cycle counter is switched on only in expert mode; otherwise its visibility is
            // left as it was.
            this.statusAnzeige.ShowEchobreite = false;
            this.statusAnzeige.ShowRauschpegel = false;
            this.statusAnzeige.ShowTemperatur = false;

            if (this.expert)
            {
                this.statusAnzeige.ShowZykluszeahler = true;
                this.statusAnzeige.Zykluszaehler = zykluszaehler;
            }

            // Echo Mittelwertfilter
            if (e1 == 0 || (e1 != 0 && this.echo1Arr[0] == 0))
            {
                // Moving average over up to five samples. The window restarts when the new echo is
                // 0 or when slot 0 holds 0, i.e. right after a dropout and on the very first
                // reading. Inputs 1000, 1010, 0, 1200 yield 1000, 1005, 0 and then 1200, so a zero
                // is never blended into real distances.
                this.echo1ArrCnt = this.echo1ArrStartCnt = 0;
            }

            this.echo1Arr[this.echo1ArrCnt++] = e1;
            if (this.echo1ArrCnt == SensorView.midFilter) this.echo1ArrCnt = 0;
            if (this.echo1ArrStartCnt < SensorView.midFilter) this.echo1ArrStartCnt++;

            // Each sample is divided by the count and truncated before summing, so the result can
            // fall slightly below the true mean. For example, 1000, 1003 and 1001 give 333 + 334 +
            // 333 = 1000 rather than 1001.
            int echo1MidVal = 0;

            for (int i = 0; i < this.echo1ArrStartCnt; i++)
            {
                echo1MidVal += (int)((float)this.echo1Arr[i] / (float)this.echo1ArrStartCnt);
            }

            // The filtered value replaces echo1 for painting and for the next call's analog
            // readout.
            this.echo1 = (ushort)echo1MidVal;
            this.echo1Str = this.echo1.ToString() + " mm";
            this.objektInBlindzone = objektInBZ;
            this.drawRauschpegel = false;
            this.ampli1 = echo1ampli;
            // The amplitude is not averaged; it is taken from this reading alone.
            this.ampli1Height = this.reflektorHeight * 0.01f * ampli1;

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Setzt echowerte 
        /// Mehrfach überladen je nachdem wieviele Echos der Sensor anzeigt
        /// Verarbeitung der Zahlenwerte, die vom Sensor geliefert werden.
        /// </summary>
        /// <param name="e1">echowert in mm</param>
        /// <param name="echo1ampli">amplitude des echowerts</param>
        /// <param name="echo1breite">Echobreite in mm</param>
        /// <param name="rauschpegel">Rauschpegel als parameter in der methode</param>
        /// <param name="temperatur">temperatur als paramter in der methode</param>
        /// <param name="objektInBZ">objekt befindet sich in blindzone</param>
        /// <param name="Led1">Zustand der Led im Sensor</param>
        public void SetEchoData(ushort e1, byte echo1breite, byte echo1ampli,
            byte rauschpegel, byte temperatur, byte zykluszaehler, bool objektInBZ, ushort Led1, ushort Led2)
        {
            // Echo Mittelwertfilter
            if (e1 == 0 || (e1 != 0 && this.echo1Arr[0] == 0))
            {
                // Single-echo reading with width, noise and temperature. The echo is filtered
                // first, then the LEDs, the 10-sample noise average and the status strip are
                // updated, and the noise line is placed. The analog readout is not touched here,
                // so it keeps whatever an earlier call set.
                this.echo1ArrCnt = this.echo1ArrStartCnt = 0;
            }

            this.echo1Arr[this.echo1ArrCnt++] = e1;
            if (this.echo1ArrCnt == SensorView.midFilter) this.echo1ArrCnt = 0;
            if (this.echo1ArrStartCnt < SensorView.midFilter) this.echo1ArrStartCnt++;

            int echo1MidVal = 0;

            for (int i = 0; i < this.echo1ArrStartCnt; i++)
            {
                echo1MidVal += (int)((float)this.echo1Arr[i] / (float)this.echo1ArrStartCnt);
            }

            this.echo1 = (ushort)echo1MidVal;
            this.echo1Str = this.echo1.ToString() + " mm";
            this.objektInBlindzone = objektInBZ;

            // Status LED A
            if (this.maxLeds >= 1)
            {
                this.statusAnzeige.ShowLED1 = true;
                // Same LED code mapping as in the first overload.
                switch (Led1)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED1 = false;

            // Status LED B
            if (this.maxLeds >= 2)
            {
                this.statusAnzeige.ShowLED2 = true;
                switch (Led2)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED2 = false;

            // Rauschwert Mittelwertfilter
            this.rauschArr[this.rauschArrCnt++] = rauschpegel;
            // Ten-sample noise ring buffer with no dropout reset. The average divides by the
            // filled count, so the first reading appears unchanged and later ones follow the same
            // truncated-sum rule as the echoes.
            if (this.rauschArrCnt == SensorView.midRFilter) this.rauschArrCnt = 0;
            if(this.rauschArrStartCnt < SensorView.midRFilter) this.rauschArrStartCnt++;
            int rauschMidVal = 0;
            for (int i = 0; i < this.rauschArrStartCnt; i++)
            {
                rauschMidVal += (int)((float)this.rauschArr[i] / (float)this.rauschArrStartCnt);
            }

            // Werte in Echoanzeige einpacken
            this.statusAnzeige.Echobreite(echo1breite);
            // The average of byte samples cannot exceed 255, so the cast to byte loses nothing.
            this.statusAnzeige.Rauschpegel = (byte)rauschMidVal;
            this.statusAnzeige.Temperatur = temperatur;

            // The counter value is passed only in expert mode; this overload does not switch its
            // display on or off.
            if (this.expert)
            {
                this.statusAnzeige.Zykluszaehler = zykluszaehler;
            }

            this.ampli1 = echo1ampli;
            this.ampli1Height = this.reflektorHeight * 0.01f * ampli1;

            // Only overloads that supply a noise value draw the line. Its y position uses the same
            // percentage scale as the amplitude bars.
            this.drawRauschpegel = true;
            this.rauschpegelYPos = this.reflektorYPos + this.reflektorHeight - this.reflektorHeight * 0.01f * rauschMidVal;

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Setzt echowerte 
        /// Mehrfach überladen je nachdem wieviele Echos der Sensor anzeigt
        /// Verarbeitung der Zahlenwerte, die vom Sensor geliefert werden.
        /// </summary>
        /// <param name="e1">echowert in mm (Echo Index 1)</param>
        /// <param name="echo1breite">Echobreite in mm</param>
        /// <param name="echo1ampli">Amplitude des Echos</param>
        /// <param name="e2">echowert in mm (Echo Index 2)</param>
        /// <param name="echo2breite">Echobreite in mm</param>
        /// <param name="echo2ampli">Amplitude des Echos</param>
        /// <param name="e3">echowert in mm (Echo Index 3)</param>
        /// <param name="echo3breite">Echobreite in mm</param>
        /// <param name="echo3ampli">Amplitude des Echos</param>
        /// <param name="rauschpegel">Rauschpegel als parameter in der methode</param>
        /// <param name="temperatur">temperatur als paramter in der methode</param>
        /// <param name="objektInBZ">objekt befindet sich in blindzone</param>
        /// <param name="Led1">Zustand der Led im Sensor</param>
        public void SetEchoData(ushort e1, byte echo1breite, byte echo1ampli, ushort e2,
            byte echo2breite, byte echo2ampli, ushort e3, byte echo3breite, byte echo3ampli,
            byte rauschpegel, byte temperatur, byte zykluszaehler, bool objektInBZ, ushort Led1, ushort Led2)
        {
            // Rauschwert Mittelwertfilter
            this.rauschArr[this.rauschArrCnt++] = rauschpegel;
            // Three-echo reading: the noise average and status strip come first, then the LEDs,
            // then three independent echo filters. Echoes 4 and 5 and their amplitudes keep their
            // last values, and OnPaint draws them only if the selector is above three.
            if (this.rauschArrCnt == SensorView.midRFilter) this.rauschArrCnt = 0;
            if (this.rauschArrStartCnt < SensorView.midRFilter) this.rauschArrStartCnt++;
            int rauschMidVal = 0;
            for (int i = 0; i < this.rauschArrStartCnt; i++)
            {
                rauschMidVal += (int)((float)this.rauschArr[i] / (float)this.rauschArrStartCnt);
            }

            // All three echo widths go to the status strip. This overload does not change the
            // analog readout's visibility.
            this.statusAnzeige.Echobreite(echo1breite, echo2breite, echo3breite);
            this.statusAnzeige.Rauschpegel = (byte)rauschMidVal;
            this.statusAnzeige.Temperatur = temperatur;

            if (this.expert)
            {
                this.statusAnzeige.Zykluszaehler = zykluszaehler;
            }

            // Status LED A
            if (this.maxLeds >= 1)
            {
                this.statusAnzeige.ShowLED1 = true;
                switch (Led1)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED1 = false;

            // Status LED B
            if (this.maxLeds >= 2)
            {
                this.statusAnzeige.ShowLED2 = true;
                switch (Led2)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED2 = false;

            // Echo Mittelwertfilter zurücksetzen bei fehlendem Echo
            if (e1 == 0 || (e1 != 0 && this.echo1Arr[0] == 0))
            {
                this.echo1ArrCnt = this.echo1ArrStartCnt = 0;
            }

            if (e2 == 0 || (e2 != 0 && this.echo2Arr[0] == 0))
            {
                // Each echo's restart check is independent, so a dropout on echo 2 does not
                // disturb the averages of echoes 1 and 3.
                this.echo2ArrCnt = this.echo2ArrStartCnt = 0;
            }

            if (e3 == 0 || (e3 != 0 && this.echo3Arr[0] == 0))
            {
                this.echo3ArrCnt = this.echo3ArrStartCnt = 0;
            }

            // Write, wrap and count steps run in this order for each buffer, the same sequence as
            // in the single-echo overloads.
            this.echo1Arr[this.echo1ArrCnt++] = e1;
            this.echo2Arr[this.echo2ArrCnt++] = e2;
            this.echo3Arr[this.echo3ArrCnt++] = e3;

            if (this.echo1ArrCnt == SensorView.midFilter) this.echo1ArrCnt = 0;
            if (this.echo2ArrCnt == SensorView.midFilter) this.echo2ArrCnt = 0;
            if (this.echo3ArrCnt == SensorView.midFilter) this.echo3ArrCnt = 0;

            if (this.echo1ArrStartCnt < SensorView.midFilter) this.echo1ArrStartCnt++;
            if (this.echo2ArrStartCnt < SensorView.midFilter) this.echo2ArrStartCnt++;
            if (this.echo3ArrStartCnt < SensorView.midFilter) this.echo3ArrStartCnt++;

            int echo1MidVal = 0;
            int echo2MidVal = 0;
            int echo3MidVal = 0;

            for (int i = 0; i < this.echo1ArrStartCnt; i++)
            {
                echo1MidVal += (int)((float)this.echo1Arr[i] / (float)this.echo1ArrStartCnt);
            }

            for (int i = 0; i < this.echo2ArrStartCnt; i++)
            {
                echo2MidVal += (int)((float)this.echo2Arr[i] / (float)this.echo2ArrStartCnt);
            }

            for (int i = 0; i < this.echo3ArrStartCnt; i++)
            {
                echo3MidVal += (int)((float)this.echo3Arr[i] / (float)this.echo3ArrStartCnt);
            }

            this.echo1 = (ushort)echo1MidVal;
            this.echo2 = (ushort)echo2MidVal;
            this.echo3 = (ushort)echo3MidVal;

            // Echostrings
            this.echo1Str = this.echo1.ToString() + " mm";
            this.echo2Str = this.echo2.ToString() + " mm";
            this.echo3Str = this.echo3.ToString() + " mm";

            this.objektInBlindzone = objektInBZ;

            // Amplitude
            this.ampli1 = echo1ampli;
            this.ampli1Height = this.reflektorHeight * 0.01f * ampli1;

            this.ampli2 = echo2ampli;
            this.ampli2Height = this.reflektorHeight * 0.01f * ampli2;

            this.ampli3 = echo3ampli;
            this.ampli3Height = this.reflektorHeight * 0.01f * ampli3;

            this.drawRauschpegel = true;
            this.rauschpegelYPos = this.reflektorYPos + this.reflektorHeight - this.reflektorHeight * 0.01f * rauschMidVal;

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Setzt echowerte 
        /// Mehrfach überladen je nachdem wieviele Echos der Sensor anzeigt
        /// Verarbeitung der Zahlenwerte, die vom Sensor geliefert werden.
        /// </summary>
        /// <param name="e1">echowert in mm (Echo Index 1)</param>
        /// <param name="echo1breite">Echobreite in mm</param>
        /// <param name="echo1ampli">Amplitude</param>
        /// <param name="e2">echowert in mm (Echo Index 2)</param>
        /// <param name="echo2breite">Echobreite in mm</param>
        /// <param name="echo2ampli">Amplitude</param>
        /// <param name="e3">echowert in mm (Echo Index 3)</param>
        /// <param name="echo3breite">Echobreite in mm</param>
        /// <param name="echo3ampli">Amplitude</param>
        /// <param name="e4">echowert in mm (Echo Index 4)</param>
        /// <param name="echo4breite">Echobreite in mm</param>
        /// <param name="echo4ampli">Amplitude</param>
        /// <param name="e5">echowert in mm (Echo Index 5)</param>
        /// <param name="echo5breite">Echobreite in mm</param>
        /// <param name="echo5ampli">Amplitude</param>
        /// <param name="rauschpegel">Rauschpegel als parameter in der methode</param>
        /// <param name="temperatur">temperatur als paramter in der methode</param>
        /// <param name="objektInBZ">objekt befindet sich in blindzone</param>
        /// <param name="Led1">Zustand der Led im Sensor</param>
        public void SetEchoData(ushort e1, byte echo1breite, byte echo1ampli, ushort e2,
            byte echo2breite, byte echo2ampli, ushort e3, byte echo3breite, byte echo3ampli, ushort e4,
            byte echo4breite, byte echo4ampli, ushort e5, byte echo5breite, byte echo5ampli, byte rauschpegel, byte temperatur, byte zykluszaehler,
            bool objektInBZ, ushort Led1, ushort Led2)
        {
            // Rauschwert Mittelwertfilter
            this.rauschArr[this.rauschArrCnt++] = rauschpegel;
            // Five-echo reading, following the three-echo sequence extended to all five buffers.
            if (this.rauschArrCnt == SensorView.midRFilter) this.rauschArrCnt = 0;
            if (this.rauschArrStartCnt < SensorView.midRFilter) this.rauschArrStartCnt++;
            int rauschMidVal = 0;
            for (int i = 0; i < this.rauschArrStartCnt; i++)
            {
                rauschMidVal += (int)((float)this.rauschArr[i] / (float)this.rauschArrStartCnt);
            }

            this.statusAnzeige.ShowAnalogwert = false; // ausblenden, Echo 4 & 5 sind kein Analogausgang
            this.statusAnzeige.Echobreite(echo1breite, echo2breite, echo3breite, echo4breite, echo5breite);
            this.statusAnzeige.Rauschpegel = (byte)rauschMidVal;
            this.statusAnzeige.Temperatur = temperatur;

            if (this.expert)
            {
                this.statusAnzeige.Zykluszaehler = zykluszaehler;
            }

            // Status LED A
            if (this.maxLeds >= 1)
            {
                this.statusAnzeige.ShowLED1 = true;
                switch (Led1)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led1 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED1 = false;

            // Status LED B
            if (this.maxLeds >= 2)
            {
                this.statusAnzeige.ShowLED2 = true;
                switch (Led2)
                {
                    case 0:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Aus;
                            break;
                        }
                    case 1:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Ein;
                            break;
                        }
                    case 2:
                        {
                            this.statusAnzeige.Led2 = GalveRix.UsrCtrls.SensorView.State.Ledstate.Blinken;
                            break;
                        }
                }
            }
            else this.statusAnzeige.ShowLED2 = false;

            // Echo Mittelwertfilter zurücksetzen bei fehlendem Echo
            if (e1 == 0 || (e1 != 0 && this.echo1Arr[0] == 0))
            {
                this.echo1ArrCnt = this.echo1ArrStartCnt = 0;
            }

            if (e2 == 0 || (e2 != 0 && this.echo2Arr[0] == 0))
            {
                this.echo2ArrCnt = this.echo2ArrStartCnt = 0;
            }

            if (e3 == 0 || (e3 != 0 && this.echo3Arr[0] == 0))
            {
                this.echo3ArrCnt = this.echo3ArrStartCnt = 0;
            }

            if (e4 == 0 || (e4 != 0 && this.echo4Arr[0] == 0))
            {
                // Echoes 4 and 5 have their own buffers and restart checks. Their averages are
                // drawn only when the selector is at 4 or 5.
                this.echo4ArrCnt = this.echo4ArrStartCnt = 0;
            }

            if (e5 == 0 || (e5 != 0 && this.echo5Arr[0] == 0))
            {
                this.echo5ArrCnt = this.echo5ArrStartCnt = 0;
            }

            this.echo1Arr[this.echo1ArrCnt++] = e1;
            this.echo2Arr[this.echo2ArrCnt++] = e2;
            this.echo3Arr[this.echo3ArrCnt++] = e3;
            this.echo4Arr[this.echo4ArrCnt++] = e4;
            this.echo5Arr[this.echo5ArrCnt++] = e5;

            if (this.echo1ArrCnt == SensorView.midFilter) this.echo1ArrCnt = 0;
            if (this.echo2ArrCnt == SensorView.midFilter) this.echo2ArrCnt = 0;
            if (this.echo3ArrCnt == SensorView.midFilter) this.echo3ArrCnt = 0;
            if (this.echo4ArrCnt == SensorView.midFilter) this.echo4ArrCnt = 0;
            if (this.echo5ArrCnt == SensorView.midFilter) this.echo5ArrCnt = 0;

            if (this.echo1ArrStartCnt < SensorView.midFilter) this.echo1ArrStartCnt++;
            if (this.echo2ArrStartCnt < SensorView.midFilter) this.echo2ArrStartCnt++;
            if (this.echo3ArrStartCnt < SensorView.midFilter) this.echo3ArrStartCnt++;
            if (this.echo4ArrStartCnt < SensorView.midFilter) this.echo4ArrStartCnt++;
            if (this.echo5ArrStartCnt < SensorView.midFilter) this.echo5ArrStartCnt++;

            int echo1MidVal = 0;
            int echo2MidVal = 0;
            int echo3MidVal = 0;
            int echo4MidVal = 0;
            int echo5MidVal = 0;

            for (int i = 0; i < this.echo1ArrStartCnt; i++)
            {
                echo1MidVal += (int)((float)this.echo1Arr[i] / (float)this.echo1ArrStartCnt);
            }

            for (int i = 0; i < this.echo2ArrStartCnt; i++)
            {
                echo2MidVal += (int)((float)this.echo2Arr[i] / (float)this.echo2ArrStartCnt);
            }

            for (int i = 0; i < this.echo3ArrStartCnt; i++)
            {
                echo3MidVal += (int)((float)this.echo3Arr[i] / (float)this.echo3ArrStartCnt);
            }

            for (int i = 0; i < this.echo4ArrStartCnt; i++)
            {
                echo4MidVal += (int)((float)this.echo4Arr[i] / (float)this.echo4ArrStartCnt);
            }

            for (int i = 0; i < this.echo5ArrStartCnt; i++)
            {
                echo5MidVal += (int)((float)this.echo5Arr[i] / (float)this.echo5ArrStartCnt);
            }

            // Casting back to ushort loses nothing, since an average of ushort samples cannot
            // exceed the largest of them.
            this.echo1 = (ushort)echo1MidVal;
            this.echo2 = (ushort)echo2MidVal;
            this.echo3 = (ushort)echo3MidVal;
            this.echo4 = (ushort)echo4MidVal;
            this.echo5 = (ushort)echo5MidVal;

            // Echostrings
            this.echo1Str = this.echo1.ToString() + " mm";
            this.echo2Str = this.echo2.ToString() + " mm";
            this.echo3Str = this.echo3.ToString() + " mm";
            this.echo4Str = this.echo4.ToString() + " mm";
            this.echo5Str = this.echo5.ToString() + " mm";

            this.objektInBlindzone = objektInBZ;

            // Amplitude
            this.ampli1 = echo1ampli;
            this.ampli1Height = this.reflektorHeight * 0.01f * ampli1;

            this.ampli2 = echo2ampli;
            this.ampli2Height = this.reflektorHeight * 0.01f * ampli2;

            this.ampli3 = echo3ampli;
            this.ampli3Height = this.reflektorHeight * 0.01f * ampli3;

            this.ampli4 = echo4ampli;
            this.ampli4Height = this.reflektorHeight * 0.01f * ampli4;

            this.ampli5 = echo5ampli;
            this.ampli5Height = this.reflektorHeight * 0.01f * ampli5;

            // Rauschkurve
            this.drawRauschpegel = true;
            this.rauschpegelYPos = this.reflektorYPos + this.reflektorHeight - this.reflektorHeight * 0.01f * rauschMidVal;

            // Recalc + Refresh
            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Die zu überschreibende Onpaint-Methode des SensorViews
        /// </summary>
        /// <param name="e">Grafikkontext</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints in fixed layers: background, sensor graphic, interval bar, status strip,
            // analog and switch items, then echoes and suppression ranges on top. All positions
            // come from the last CalcDrawingObjects pass; nothing is laid out here.
            base.OnPaint(e);

            // Antialiasing applies to every layer, including the items' DrawMe calls.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            DrawBackground(e.Graphics);
            sensorgraphic.DrawMe(e.Graphics);
            
            // Interval
            if (interval != null) interval.DrawMe(e.Graphics);
            // Statusanzeige
            if (statusAnzeige != null) statusAnzeige.DrawMe(e.Graphics);

            // Analogs
            foreach (Analog a in analogList)
                a.DrawMe(e.Graphics);

            // Schalter
            foreach (Switch s in switchList)
                s.DrawMe(e.Graphics);

            // bei Rechenfehler - abbrechen
            if (errorOnRecalc) return;

            // Reflektiertes Echo
            // ausführlicher Code aber dafür von der Zeichnungsabfolge am besten verständlich
            if (showDist)
            {
                // Echo 1 is drawn whenever distances are shown, an amplitude is present and no
                // object is in the blind zone, regardless of the selector. Its x position uses the
                // CalcDrawingObjects scale: with itemLocationX 95, itemWidth 400 and a 1300 mm
                // range, an echo at 650 mm lands at 95 + 370 / 1300 * 650 = 280.
                if (erfassungsbereich.Actual != 0 && !objektInBlindzone && ampli1 != 0)
                {
                    float pos = this.itemLocationX + (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * echo1;
                    // Reflektor + Amplitude
                    e.Graphics.FillRectangle(reflektorbr, new RectangleF(new PointF(pos, this.reflektorYPos), new SizeF(10, this.reflektorHeight - ampli1Height)));
                    // The 10 px bar is split: yellow from the top down to the amplitude level,
                    // green from there to the bottom. It is then outlined in black over its full
                    // height.
                    e.Graphics.FillRectangle(amplitudebr, new RectangleF(new PointF(pos, this.reflektorYPos + this.reflektorHeight - ampli1Height), new SizeF(10, ampli1Height)));

                    // Umrandung Reflektor
                    e.Graphics.DrawRectangle(Pens.Black, pos, this.reflektorYPos, 10, this.reflektorHeight);
                    // Rauschpegel
                    if (drawRauschpegel)
                    {
                        e.Graphics.DrawLine(this.rauschpegelPen, pos, this.rauschpegelYPos, pos + 10, this.rauschpegelYPos);
                    }
                    // Echowert
                    SizeF ausStrSize = e.Graphics.MeasureString(echo1Str, fontStr);
                    // The distance label is centred on the bar's left edge, just below the bar.
                    e.Graphics.DrawString(echo1Str, fontStr, Brushes.Black, pos - (ausStrSize.Width / 2), this.reflektorYPos + this.reflektorHeight);
                }

                // Echoes 2 to 5 are drawn under the same conditions and additionally need the
                // selector value at or above their index.
                if (erfassungsbereich.Actual != 0 && !objektInBlindzone && ampli2 != 0 && this.numUpDown.Value >= 2)
                {
                    float pos = this.itemLocationX + (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * echo2;
                    // Reflektor + Amplitude
                    e.Graphics.FillRectangle(reflektorbr, new RectangleF(new PointF(pos, this.reflektorYPos), new SizeF(10, this.reflektorHeight - ampli2Height)));
                    e.Graphics.FillRectangle(amplitudebr, new RectangleF(new PointF(pos, this.reflektorYPos + this.reflektorHeight - ampli2Height), new SizeF(10, ampli2Height)));

                    // Umrandung Reflektor
                    e.Graphics.DrawRectangle(Pens.Black, pos, this.reflektorYPos, 10, this.reflektorHeight);
                    // Rauschpegel
                    if (drawRauschpegel)
                    {
                        e.Graphics.DrawLine(this.rauschpegelPen, pos, this.rauschpegelYPos, pos + 10, this.rauschpegelYPos);
                    }
                    // Echowert
                    SizeF ausStrSize = e.Graphics.MeasureString(echo2Str, fontStr);
                    e.Graphics.DrawString(echo2Str, fontStr, Brushes.Black, pos - (ausStrSize.Width / 2), this.reflektorYPos + this.reflektorHeight);
                }

                if (erfassungsbereich.Actual != 0 && !objektInBlindzone && ampli3 != 0 && this.numUpDown.Value >= 3)
                {
                    float pos = this.itemLocationX + (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * echo3;
                    // Reflektor + Amplitude
                    e.Graphics.FillRectangle(reflektorbr, new RectangleF(new PointF(pos, this.reflektorYPos), new SizeF(10, this.reflektorHeight - ampli3Height)));
                    e.Graphics.FillRectangle(amplitudebr, new RectangleF(new PointF(pos, this.reflektorYPos + this.reflektorHeight - ampli3Height), new SizeF(10, ampli3Height)));

                    // Umrandung Reflektor
                    e.Graphics.DrawRectangle(Pens.Black, pos, this.reflektorYPos, 10, this.reflektorHeight);
                    // Rauschpegel
                    if (drawRauschpegel)
                    {
                        e.Graphics.DrawLine(this.rauschpegelPen, pos, this.rauschpegelYPos, pos + 10, this.rauschpegelYPos);
                    }
                    // Echowert
                    SizeF ausStrSize = e.Graphics.MeasureString(echo3Str, fontStr);
                    e.Graphics.DrawString(echo3Str, fontStr, Brushes.Black, pos - (ausStrSize.Width / 2), this.reflektorYPos + this.reflektorHeight);
                }

                if (erfassungsbereich.Actual != 0 && !objektInBlindzone && ampli4 != 0 && this.numUpDown.Value >= 4)
                {
                    float pos = this.itemLocationX + (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * echo4;
                    // Reflektor + Amplitude
                    e.Graphics.FillRectangle(reflektorbr, new RectangleF(new PointF(pos, this.reflektorYPos), new SizeF(10, this.reflektorHeight - ampli4Height)));
                    e.Graphics.FillRectangle(amplitudebr, new RectangleF(new PointF(pos, this.reflektorYPos + this.reflektorHeight - ampli4Height), new SizeF(10, ampli4Height)));

                    // Umrandung Reflektor
                    e.Graphics.DrawRectangle(Pens.Black, pos, this.reflektorYPos, 10, this.reflektorHeight);
                    // Rauschpegel
                    if (drawRauschpegel)
                    {
                        e.Graphics.DrawLine(this.rauschpegelPen, pos, this.rauschpegelYPos, pos + 10, this.rauschpegelYPos);
                    }
                    // Echowert
                    SizeF ausStrSize = e.Graphics.MeasureString(echo4Str, fontStr);
                    e.Graphics.DrawString(echo4Str, fontStr, Brushes.Black, pos - (ausStrSize.Width / 2), this.reflektorYPos + this.reflektorHeight);
                }

                if (erfassungsbereich.Actual != 0 && !objektInBlindzone && ampli5 != 0 && this.numUpDown.Value == 5)
                {
                    float pos = this.itemLocationX + (this.itemWidth - offsetRange) / (ushort)erfassungsbereich.Actual * echo5;
                    // Reflektor + Amplitude
                    e.Graphics.FillRectangle(reflektorbr, new RectangleF(new PointF(pos, this.reflektorYPos), new SizeF(10, this.reflektorHeight - ampli5Height)));
                    e.Graphics.FillRectangle(amplitudebr, new RectangleF(new PointF(pos, this.reflektorYPos + this.reflektorHeight - ampli5Height), new SizeF(10, ampli5Height)));

                    // Umrandung Reflektor
                    e.Graphics.DrawRectangle(Pens.Black, pos, this.reflektorYPos, 10, this.reflektorHeight);
                    // Rauschpegel
                    if (drawRauschpegel)
                    {
                        e.Graphics.DrawLine(this.rauschpegelPen, pos, this.rauschpegelYPos, pos + 10, this.rauschpegelYPos);
                    }
                    // Echowert
                    SizeF ausStrSize = e.Graphics.MeasureString(echo5Str, fontStr);
                    e.Graphics.DrawString(echo5Str, fontStr, Brushes.Black, pos - (ausStrSize.Width / 2), this.reflektorYPos + this.reflektorHeight);
                }

                // An object in the blind zone suppresses every reflector. Instead, the area from
                // the transducer to the blind-zone distance is shaded and a notice is drawn at the
                // top left.
                if (objektInBlindzone)
                {
                    e.Graphics.DrawString(Lang.OBJ_IN_BZ, font, Brushes.Black, new PointF(6, 10));
                    e.Graphics.FillRectangle(objInBzBrush, sensorToBzRect);
                }

                // The no-echo notice depends only on echo 1's amplitude.
                if (!objektInBlindzone && ampli1 == 0)
                {
                    e.Graphics.DrawString(Lang.KEIN_ECHO, font, Brushes.Black, new PointF(6, 10));
                }

                // The direct cast requires the top-level control to be the application's main form
                // type; any other host throws InvalidCastException. While a simulation runs, a
                // hint is drawn centred horizontally, one and a half line heights above the
                // bottom.
                if(((GalveRix.PXProg_Frm)this.TopLevelControl).simulationRunning)
                {
                    SizeF s = e.Graphics.MeasureString(Lang.SIMU_HINWEIS, font);
                    e.Graphics.DrawString(Lang.SIMU_HINWEIS, font, Brushes.Black, new PointF((Size.Width - s.Width) / 2, Size.Height - s.Height * 3 / 2));
                }

            }

            // Anzeigelimites der Ausblendbereich
            if (bb1Anfang != 0 || bb1Ende != 0)
            {
                // Suppression ranges are drawn even when distances are hidden, but not when
                // errorOnRecalc ended painting early.
                e.Graphics.FillRectangle(bbBrush, bb1Rect);
                e.Graphics.DrawPath(Pens.Black, bb1BorderPath);
            }

            if (bb2Anfang != 0 || bb2Ende != 0)
            {
                e.Graphics.FillRectangle(bbBrush, bb2Rect);
                e.Graphics.DrawPath(Pens.Black, bb2BorderPath);
            }
        }

        /// <summary>
        /// Überschreibung der OnResize-Methode
        /// Wird aufgerufen und behandelt falls versucht wird das SensorView in der Breite/Höhe auf Null zu setzen.
        /// Berechnet neue Positionen der trotzdem nicht verdeckte Elemente (Amplitude, Echonumericupdown, LED Anzeige)
        /// um sie in einer festen unverdeckten Position innerhalb des sichtbaren Client-Bereiches zu halten
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // nimmt Änderung heraus
            if (Width == 0) Width = 1;
            // Width and Height are kept at 1 or more, so clientarea and the gradient brush never
            // get an empty rectangle.
            if (Height == 0) Height = 1;

            // Position in Objekten
            this.numUpDown.Location = new System.Drawing.Point(midRFilter, this.Height - midRFilter - this.numUpDown.Height - (int)(stateItemHeight));
            // Keeps the echo selector and its caption anchored 10 px from the left, above the
            // status strip.
            this.lblNumUpDown.Location = new System.Drawing.Point(midRFilter, this.Height - midRFilter - this.numUpDown.Height - this.lblNumUpDown.Height - (int)(stateItemHeight));

            clientarea = new RectangleF(0, 0, Width, Height);
            // Rebuilt because a gradient brush is fixed to the rectangle given at creation.
            background_LGB = new System.Drawing.Drawing2D.LinearGradientBrush(clientarea, Color.White, Color.FromArgb(200, 238, 233, 233), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            CalcDrawingObjects();

            // base.OnResize runs after the geometry is recalculated, so Resize subscribers already
            // see the new layout; Refresh then repaints.
            base.OnResize(e);
            Refresh();
        }

        /// <summary>
        /// Setzt die Sichtbarkeit des Echonumericupdown
        /// </summary>
        /// <param name="visible">sichtbar oder nicht</param>
        public void InitEchoNumUpDown(bool visible)
        {
            // Only changes visibility; the range and the current count stay as they are.
            this.lblNumUpDown.Visible = this.numUpDown.Visible = visible;
        }

        /// <summary>
        /// Eigenschaft um das Echonumericupdown ein und auszublenden
        /// setzt den echoanzahl für sichtbare Echos und den maximale Echoanzahl
        /// </summary>
        /// <param name="visible">sichtbar oder nicht</param>
        /// <param name="act_echos">tatsächliche Echoanzahl</param>
        /// <param name="max_echos">maximale Echoanzahl</param>
        public void InitEchoNumUpDown(bool visible, int act_echos, int max_echos)
        {
            this.lblNumUpDown.Visible = this.numUpDown.Visible = visible;
            // Maximum is set before Value so that a count up to the new maximum is accepted. A
            // count outside Minimum..Maximum throws ArgumentOutOfRangeException. A changed Value
            // raises ValueChanged and, through it, EchosSelectChanged.
            numUpDown.Maximum = max_echos;
            numUpDown.Value = act_echos;
        }

        /// <summary>
        /// Holt die ausgewählte Echoanzahl des Echonumericupdown
        /// </summary>
        /// <returns>Anzahl der Echoauswahl</returns>
        public int GetEchoNumUpDown()
        {
            // Returns the count cached by numUpDown_ValueChanged. It starts at 1 and changes only
            // when the selector's value changes.
            return echos;
        }

        /// <summary>
        /// Methode für das NUD-Echos-Eventhandling
        /// Wechselt die Anzahl der anzuzeigenden Echowerte und informiert die
        /// registrierten Eventhandler darüber
        /// </summary>
        /// <param name="sender">Ursprungsobjekt</param>
        /// <param name="e">Parameter</param>
        private void numUpDown_ValueChanged(Object sender, EventArgs e)
        {
            // Runs both for spin-button changes and for programmatic Value changes from MaxEchos
            // and InitEchoNumUpDown. It caches the count, forwards it to every analog entry and
            // then notifies subscribers with the new count.
            echos = (int)numUpDown.Value;

            // Analogs benachrichtigen
            foreach (Analog a in analogList)
                a.MaxEchos = echos;

            // Benachrichtigung über Eventhandlerweiterungen falls vorhanden
            // Via Callback an den EventHandler
            // informiert die Hauptklasse über Änderung der Echos
            if (echosSelectChangedHandler != null)
            {
                echosSelectChangedHandler(this, echos);
            }

            Refresh();
        }
        #endregion Drawing/Paint
        #region Mouse events
        private void SensorView_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion Mouse events
        #region Sensor events
        /// <summary>
        /// Event Analogausgang Nahverhalten geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="wert">Boolean ob ausserhalb des Bereiches nah-verhalten</param>
        private void sensor_AnalogausgangNahVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            // Near, no-echo, far and characteristic changes alter only how an item is drawn, not
            // its size. These handlers therefore repaint without recalculating the layout. Every
            // entry whose output name matches is updated.
            foreach (Analog a in analogList)
            {
                if (a.Analogausgang == ausgang)
                {
                    a.NahVerhalten = wert;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Event Analogausgang KeinEchoverhalten geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="wert">Boolean ob kein Echo auftritt</param>
        private void sensor_AnalogausgangKEVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            foreach (Analog a in analogList)
            {
                if (a.Analogausgang == ausgang)
                {
                    a.KeinEchoVerhalten = wert;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Event Analogausgang Fernverhalten geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="wert">Boolean ob ausserhalb des Bereiches fern-verhalten</param>
        private void sensor_AnalogausgangFernVerhaltenChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            foreach (Analog a in analogList)
            {
                if (a.Analogausgang == ausgang)
                {
                    a.FernVerhalten = wert;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Event Analogausgang Kennlinie geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="wert">Boolean ob steigend oder nicht</param>
        private void sensor_AnalogausgangKennlinieChanged(PXSonicSensor sensor, string ausgang, bool wert)
        {
            // The rising flag also sets the direction of the voltage and current readout computed
            // in SetEchoData.
            foreach (Analog a in analogList)
            {
                if (ausgang == a.Analogausgang)
                {
                    a.KL_Steigend = wert;
                }
            }

            Refresh();
        }

        /// <summary>
        /// Event Analogausgangsbetriebsart verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="analogbetriebsart">neue Analogbetriebsart in entsprechender positionsbasierenden Form (z.b. KONF_BA_0)</param>
        private void sensor_AnalogausgangBetriebsartChanged(PXSonicSensor sensor, string ausgang, string analogbetriebsart)
        {
            // Mirrors the mode mapping in AddAnalog. The layout is recalculated afterwards because
            // switching to or from inactive changes which items take space. An unknown mode string
            // leaves the entry unchanged.
            foreach (Analog analog in analogList)
            {
                if (ausgang == analog.Analogausgang)
                {
                    switch (analogbetriebsart)
                    {
                        case "KONF_BA_INAKTIV":   // 0
                            analog.IsFrequenzausgang = false;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.Inaktiv;
                            analog.Show = false;
                            break;

                        case "KONF_BA_020":    // 1
                            analog.IsFrequenzausgang = false;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.Strom_0_20;
                            analog.Show = true;
                            break;

                        case "KONF_BA_420":    // 2
                            analog.IsFrequenzausgang = false;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.Strom_4_20;
                            analog.Show = true;
                            break;

                        case "KONF_BA_SPANNUNG":   // 3
                            analog.IsFrequenzausgang = false;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.Spannung;
                            analog.Show = true;
                            break;

                        case "KONF_BA_FREQUENZ":   // 4
                            analog.IsFrequenzausgang = true;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.Frequency;
                            analog.Show = true;
                            break;

                        case "KONF_BA_PWM":   // 5
                            analog.IsFrequenzausgang = false;
                            analog.AnalogModus = GalveRix.UsrCtrls.SensorView.Analog.Mode.PWM;
                            analog.Show = true;
                            break;

                        default:
                            break;
                    }
                }
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Analogausgang Ende verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        ///<param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="value">Neuer Wert des Analogende als MinMaxDef-Objekt</param>
        private void sensor_AnalogEndeChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            // Every entry for the named output takes the new end value, after which the layout and
            // paint run again.
            foreach (Analog analog in analogList)
            {
                if (analog.Analogausgang == ausgang)
                {
                    analog.Ende = (ushort)value.Actual;
                }
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Analogausgang Anfang verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ausgang">Analogausgang der betroffen ist (String z.b. ANALOGAUSGANG1)</param>
        /// <param name="value">Neuer Wert des Analoganfang-Objekts als MinMaxDef-Objekt</param>
        private void sensor_AnalogAnfangChanged(PXSonicSensor sensor, string ausgang, MinMaxDef value)
        {
            foreach (Analog analog in analogList)
            {
                if (analog.Analogausgang == ausgang)
                {
                    analog.Anfang = (ushort)value.Actual;
                }
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Blindbereich2 Ende verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ende">Neuer Wert des Blindbereich2Ende-Objekt als MinMaxDef-Objekt</param>
        private void sensor_Blindbereich2EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            // The cached start of range 2 is combined with the new end and pushed to every analog
            // entry, whatever its output name. CalcDrawingObjects then rebuilds the shaded
            // rectangle.
            bb2Ende = (ushort)ende.Actual;

            foreach (Analog analog in analogList)
            {
                analog.SetAusblendbereich2(bb2Anfang, bb2Ende);
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Blindbereich2 Anfang verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="anfang">Neuer Wert des Blindbereich2Start-Objekt als MinMaxDef-Objekt</param>
        private void sensor_Blindbereich2AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            bb2Anfang = (ushort)anfang.Actual;

            foreach (Analog analog in analogList)
            {
                analog.SetAusblendbereich2(bb2Anfang, bb2Ende);
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Blindbereich1 Ende verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="ende">Neuer Wert des Blindbereich1Ende-Objekt als MinMaxDef-Objekt</param>
        private void sensor_Blindbereich1EndeChanged(PXSonicSensor sensor, MinMaxDef ende)
        {
            // Same pattern for range 1: the new end is paired with the cached start.
            bb1Ende = (ushort)ende.Actual;

            foreach (Analog analog in analogList)
            {
                analog.SetAusblendbereich1(bb1Anfang, bb1Ende);
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Blindbereich1 Anfang verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="anfang">Neuer Wert des Blindbereich1Start-Objekt als MinMaxDef-Objekt</param>
        private void sensor_Blindbereich1AnfangChanged(PXSonicSensor sensor, MinMaxDef anfang)
        {
            bb1Anfang = (ushort)anfang.Actual;

            foreach (Analog analog in analogList)
            {
                analog.SetAusblendbereich1(bb1Anfang, bb1Ende);
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Schaltbetriebsart verändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="schaltausgang">Schaltausgang der betroffen ist (String z.b SCHALTAUSGANG1)</param>
        /// <param name="schaltbetriebsart">neue Schaltbetriebsart in positionsbasierenden Form (z.b. KONF_BA_1SP)</param>
        private void sensor_SchaltbetriebsartChanged(PXSonicSensor sensor, string schaltausgang, string schaltbetriebsart)
        {
            // The event arguments are not used. Handle_Schaltpunkte re-reads switch points and
            // mode for every switch from the sensor. The layout is recalculated because the mode
            // decides visibility.
            Handle_Schaltpunkte();

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Hysterese geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="schaltausgang">Schaltausgang der betroffen ist (String z.b SCHALTAUSGANG1)</param>
        /// <param name="schaltpunkt">Schaltpunkt, z.B. SP1 oder SP2</param>
        /// <param name="wert">Neue Hysterese als MinMaxDef-Objekt</param>
        private void sensor_HystereseWertChanged(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, MinMaxDef wert)
        {
            // Hysteresis values are routed by switch point name and matched to switches by output
            // name; an unknown switch point name changes nothing. Only a repaint follows, because
            // hysteresis does not affect the layout.
            switch (schaltpunkt)
            {
                case "SP1":
                    foreach (Switch s in switchList)
                    {
                        if (s.Schaltausgang == schaltausgang)
                        {
                            s.HystereseWertSP1 = (ushort)wert.Actual;
                        }
                    }
                    break;
                case "SP2":
                    foreach (Switch s in switchList)
                    {
                        if (s.Schaltausgang == schaltausgang)
                        {
                            s.HystereseWertSP2 = (ushort)wert.Actual;
                        }
                    }
                    break;
            }
            Refresh();
        }

        /// <summary>
        /// Event Hysterese Art geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="schaltausgang">Schaltausgang der betroffen ist (String z.b SCHALTAUSGANG1)</param>
        /// <param name="schaltpunkt">Schaltpunkt, z.B. SP1 oder SP2</param>
        /// <param name="aktiverTyp">Neuer Typ der Hysterese nach positionsgemäßen Festlegung (z.b. KONF_BA_0)</param>
        private void sensor_HystereseAktiverTypChanged(PXSonicSensor sensor, string schaltausgang, string schaltpunkt, string aktiverTyp)
        {
            // An unrecognised type string falls back to Aus through this initializer.
            Switch.HystereseArt_ art = Switch.HystereseArt_.Aus;
            switch (aktiverTyp)
            {
                case "HYSTERESE_AUS": art = Switch.HystereseArt_.Aus; break;
                case "HYSTERESE_FERN": art = Switch.HystereseArt_.Fern; break;
                case "HYSTERESE_NAH": art = Switch.HystereseArt_.Nah; break;
                case "HYSTERESE_SYMM": art = Switch.HystereseArt_.Symmetrisch; break;
                default: break;
            }

            switch (schaltpunkt)
            {
                case "SP1":
                    foreach (Switch s in switchList)
                    {
                        if (s.Schaltausgang == schaltausgang)
                        {
                            s.HystereseArtSP1 = art;
                        }
                    }
                    break;
                case "SP2":
                    foreach (Switch s in switchList)
                    {
                        if (s.Schaltausgang == schaltausgang)
                        {
                            s.HystereseArtSP2 = art;
                        }
                    }
                    break;
            }
            Refresh();
        }

        /// <summary>
        /// Event Blindzone geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="value">Blindzone als neuer Wert in MinMaxDef-Objekt</param>
        private void sensor_BlindzoneChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            // The MinMaxDef from the event replaces the cached one. RecalcBlindzone then pushes it
            // to the items and redraws.
            blindzone = value;
            RecalcBlindzone();
        }

        /// <summary>
        /// Methode für das Event Erfassungsbereich geändert
        /// Berechnung des Erfassungsbereiches muss neu vorgenommen werden
        /// bei sensor_ErfassungsbereichChanged
        /// </summary>
        private void RecalcErfassung()
        {
            // Pushes the detection range to the interval bar and to every switch and analog entry.
            // CalcDrawingObjects then recomputes the pixel scale and clears errorOnRecalc when the
            // new range is non-zero.
            interval.Erfassungsbereich = (ushort)erfassungsbereich.Actual;
            foreach (Switch s in switchList)
            {
                s.Erfassungsbereich = (ushort)erfassungsbereich.Actual;
            }

            foreach (Analog a in analogList)
            {
                a.Erfassungsbereich = (ushort)erfassungsbereich.Actual;
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Methode für das Event Blindzone geändert
        /// Berechnung des Erfassungsbereiches muss neu vorgenommen werden
        /// bei sensor_BlindzoneChanged
        /// </summary>
        private void RecalcBlindzone()
        {
            // Same fan-out for the blind zone; CalcDrawingObjects rebuilds sensorToBzRect from the
            // new value.
            interval.Blindzone = (ushort)blindzone.Actual;
            foreach (Switch s in switchList)
            {
                s.Blindzone = (ushort)blindzone.Actual;
            }

            foreach (Analog a in analogList)
            {
                a.Blindzone = (ushort)blindzone.Actual;
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Erfassungsbereich geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="value">Neuer Erfassungsbereich als marker pointerobjekt</param>
        private void sensor_ErfassungsbereichChanged(PXSonicSensor sensor, MinMaxDef value)
        {
            // Replaces the cached range, then redistributes it and recalculates the layout.
            erfassungsbereich = value;
            RecalcErfassung();
        }

        /// <summary>
        /// Event Schaltpunkt 2 geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="pin">Pin des Schaltausgangs in Pin-Schreibweise (z.b. PIN_2)</param>
        /// <param name="value">Neuer Wert des Schaltpunkt 2 Objekts als MinMaxDef-Objekt</param>
        private void sensor_Schaltpunkt2Changed(PXSonicSensor sensor, int pin, MinMaxDef value)
        {
            // Switch points are matched by pin, unlike hysteresis, which is matched by output
            // name.
            foreach (Switch s in switchList)
            {
                if (s.Pin == pin)
                {
                    s.SP2 = (ushort)value.Actual;
                }
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Event Schaltpunkt 1 geändert
        /// </summary>
        /// <param name="sensor">Ursprünglicher Sensor</param>
        /// <param name="pin">Pin des Schaltausgangs in Pin-Schreibweise (z.b. PIN_2)</param>
        /// <param name="value">Neuer Wert des Schaltpunkt 1 Objekts als MinMaxDef-Objekt</param>
        private void sensor_Schaltpunkt1Changed(PXSonicSensor sensor, int pin, MinMaxDef value)
        {
            foreach (Switch s in switchList)
            {
                if (s.Pin == pin)
                {
                    s.SP1 = (ushort)value.Actual;
                }
            }

            CalcDrawingObjects();
            Refresh();
        }

        /// <summary>
        /// Funktion setzt die Werte vom Sensor (fest eingegebene Werte)
        /// </summary>
        private void Handle_Schaltpunkte()
        {
            // Refreshes every switch from the sensor. Switch points are copied only when their
            // getter returns true, while the mode is taken from act whatever GetSchaltBetriebsart
            // returns.
            MinMaxDef sp1 = new MinMaxDef();
            MinMaxDef sp2 = new MinMaxDef();

            bool returncodeP1 = false;
            bool returncodeP2 = false;
            bool okP1 = false;
            bool okP2 = false;

            List<string> items = new List<string>();
            string act = "";
            bool ok = false;

            Switch.Schaltbetriebsart_ betriebsart;

            foreach (Switch s in this.switchList)
            {
                okP1 = this.sensor.GetSchaltpunkt1(s.Schaltausgang, ref sp1, ref returncodeP1);
                okP2 = this.sensor.GetSchaltpunkt2(s.Schaltausgang, ref sp2, ref returncodeP2);

                if (okP1)
                {
                    s.SP1 = (ushort)sp1.Actual;
                }

                if (okP2)
                {
                    s.SP2 = (ushort)sp2.Actual;
                }

                this.sensor.GetSchaltBetriebsart(s.Schaltausgang, ref items, ref act, ref ok);

                switch (act)
                {
                    // Inactive and alarm modes hide the switch item; one or two switch points show
                    // it. An unknown mode sets Aus but leaves Show as it was.
                    case "KONF_BA_INAKTIV":
                        betriebsart = Switch.Schaltbetriebsart_.Aus;
                        s.Show = false;
                        break;

                    case "KONF_BA_1SP":
                        betriebsart = Switch.Schaltbetriebsart_.EinSchaltpunkt;
                        s.Show = true;
                        break;

                    case "KONF_BA_2SP":
                        betriebsart = Switch.Schaltbetriebsart_.ZweiSchaltpunkte;
                        s.Show = true;
                        break;

                    case "KONF_BA_ALARM":
                        betriebsart = Switch.Schaltbetriebsart_.Alarm;
                        s.Show = false;
                        break;

                    default:
                        betriebsart = Switch.Schaltbetriebsart_.Aus;
                        break;
                }

                s.Schaltbetriebsart = betriebsart;
            }
        }

        /// <summary>
        /// Leere Funktion Handle_Schliesser_Öffner.
        /// Ohne Funktion, da die Darstellung im Schaltpunkt erfolgt.
        /// </summary>
        private void Handle_Schliesser_Oeffner()
        {
        }

        /// <summary>
        /// Funktion checkt die verschiedenen Hysteresenparameter der einzelnen Schaltpunkte eines switchList-Eintrages
        /// </summary>
        private void Handle_Hysterese()
        {
            // Reads the hysteresis type and value for both switch points of each switch.
            // GetSchaltpunkt1 and GetSchaltpunkt2 serve as a presence check; the value they put in
            // hyst is overwritten by GetHysterese before it is used.
            bool returncode = false;
            List<string> items = new List<string>();
            MinMaxDef hyst = new MinMaxDef();
            string act = "";
            // art is declared outside the loop, so an unrecognised type string keeps the value set
            // by the previous match.
            Switch.HystereseArt_ art = Switch.HystereseArt_.Aus;
            string s;
            
            foreach (Switch sp in switchList)
            {
                s = ""; // da Rückgabe verlangt wird wird die Variable leer gestellt
                // The output name is looked up again from the pin rather than taken from
                // sp.Schaltausgang; s is reset to empty for each switch.
                this.sensor.GetSchaltausgang(sp.Pin, ref s);

                //SP1
                if (this.sensor.GetSchaltpunkt1(s, ref hyst, ref returncode))
                {
                    if (this.sensor.GetHysterese(s, "SP1", ref items, ref act, ref hyst)) 
                    {
                        switch (act)
                        {
                            case "HYSTERESE_AUS":
                                art = Switch.HystereseArt_.Aus;
                                break;

                            case "HYSTERESE_FERN":
                                art = Switch.HystereseArt_.Fern;
                                break;

                            case "HYSTERESE_NAH":
                                art = Switch.HystereseArt_.Nah;
                                break;

                            case "HYSTERESE_SYMM":
                                art = Switch.HystereseArt_.Symmetrisch;
                                break;

                            default:
                                break;
                        }
                        sp.HystereseArtSP1 = art;
                        sp.HystereseWertSP1 = (ushort)hyst.Actual;
                    }
                }


                // SP2
                if (this.sensor.GetSchaltpunkt2(s, ref hyst, ref returncode))
                {
                    if (this.sensor.GetHysterese(s, "SP2", ref items, ref act, ref hyst))
                    {
                        switch (act)
                        {
                            case "HYSTERESE_AUS":
                                art = Switch.HystereseArt_.Aus;
                                break;

                            case "HYSTERESE_FERN":
                                art = Switch.HystereseArt_.Fern;
                                break;

                            case "HYSTERESE_NAH":
                                art = Switch.HystereseArt_.Nah;
                                break;

                            case "HYSTERESE_SYMM":
                                art = Switch.HystereseArt_.Symmetrisch;
                                break;

                            default:
                                break;
                        }
                        sp.HystereseArtSP2 = art;
                        sp.HystereseWertSP2 = (ushort)hyst.Actual;
                    }
                }
            }
        }

        /// <summary>
        /// Funktion ruft von sensor die Ausblendbereiche für Alarm
        /// Nachverweis bzw. Weiterverarbeitung findet in der jeweiligen onPaint-Methode statt
        /// </summary>
        private void Handle_Blindbereiche()
        {
            // These locals shadow the fields of the same names, so this. is needed to reach the
            // fields. The same two locals are reused for the second range after the first has been
            // copied out.
            MinMaxDef bb1Anfang = new MinMaxDef();
            MinMaxDef bb1Ende = new MinMaxDef();
            bool returncode = false;

            if (this.sensor.GetBlindbereich1(ref bb1Anfang, ref bb1Ende, ref returncode))
            {
                this.bb1Anfang = (ushort)bb1Anfang.Actual;
                this.bb1Ende = (ushort)bb1Ende.Actual;
            }

            if (this.sensor.GetBlindbereich2(ref bb1Anfang, ref bb1Ende, ref returncode))
            {
                this.bb2Anfang = (ushort)bb1Anfang.Actual;
                this.bb2Ende = (ushort)bb1Ende.Actual;
            }

            CalcDrawingObjects();
            Refresh();
        }

        #endregion Sensor events
        #region Dispose/InitializeComponent
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, where disposing is true, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the empty components container that Dispose releases; all controls and settings
        /// are set up in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // 
            // SensorView
            // 

        }
        #endregion Dispose/InitializeComponent
        /// <summary>
        /// Signature of EchosSelectChanged: the sender is this view and selectorvalue is the newly
        /// selected echo count.
        /// </summary>
        public delegate void EchosSelectChangedDel(object sender, int selectorvalue);
    }

}
