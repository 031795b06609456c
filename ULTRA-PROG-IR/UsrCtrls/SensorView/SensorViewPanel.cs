/*
 * A user control that stacks a sensor display above a tab control, in a two-row table layout.
 * Assigning Sensor clears both parts. For a non-null sensor it then builds pages: a ParamCtrl
 * page, a ParameterSchalt or AnalogCtrl page for each matching pin, a ParamCtrl2 page and an
 * Eingangsverhalten page. The ParamCtrl page is finally moved to the end. The created controls are
 * kept in fields and lists, so that Expertmode can push its value to them, GetFocusedControl can
 * name the one on the focused tab, and Clear can drop them. Error messages from every page control
 * are relayed through the panel's single ErrorMessage event. Echo and simulation data go straight
 * to the sensor view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalveRix;





namespace GalveRix.UsrCtrls.SensorView
{
    public class SensorViewPanel : UserControl
    {
        #region Member
        /// <summary>
        /// Pushed to child controls only when the Expertmode setter runs. Page controls created
        /// later by the Sensor setter are not given it there.
        /// </summary>
        private bool expert = true;
        public MyTabControl tabCtrl;
        private PXSonicSensor sensor = null;
        /// <summary>
        /// The ParamCtrl page, remembered so the Sensor setter can move it from the first tab
        /// position to the last.
        /// </summary>
        private TabPage last = null;
        TableLayoutPanel tableLayoutPanel;
        public GalveRix.UsrCtrls.SensorView.SensorView sensorView;
        private ParamCtrl sensorParameter = null;
        private ParamCtrl2 sensorParameter2 = null;
        /// <summary>
        /// Holds the Eingangsverhalten page created most recently.
        /// </summary>
        private TabPage tabPageVerh = null;
        /// <summary>
        /// These three lists are appended to by the Add methods and emptied only by Clear.
        /// Expertmode and GetFocusedControl walk them.
        /// </summary>
        List<ParameterSchalt> paramSchaltList = new List<ParameterSchalt>();
        List<AnalogCtrl> analogCtrlList = new List<AnalogCtrl>();
        List<Eingangsverhalten> eingangsverhaltenList = new List<Eingangsverhalten>();
        private System.ComponentModel.IContainer components = null;
       
        #endregion

        public SensorViewPanel()
        {
            InitializeComponent();
            // Keeps sensorView at full width and half height whenever the panel is resized.
            Resize += new EventHandler(SensorViewPanel_Resize);
            
            
            SuspendLayout();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            // Two rows of 50 percent each: sensorView goes in row 0 and the tab control in row 1.
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0F));
            tableLayoutPanel.Size = new Size(639, 374);
            tableLayoutPanel.TabIndex = 0;
            this.Controls.Add(this.tableLayoutPanel);


            this.sensorView = new SensorView();
            this.sensorView.Location = new Point(3, 3);
            this.sensorView.Name = "sensorView";

            // sensorView is not docked, so its size is set here and in the resize handler. At the
            // designer size of 639 x 374 this gives 633 x 187.
            this.sensorView.Size = new Size(this.Width - 6, this.Height / 2);
            
            this.sensorView.TabIndex = 2;
            this.sensorView.Text = "sensorView";

            tableLayoutPanel.Controls.Add(this.sensorView, 0, 0);
            tabCtrl = new MyTabControl();
            tabCtrl.SuspendLayout();


            tabCtrl.Dock = DockStyle.Fill;
            tabCtrl.Location = new Point(3, this.sensorView.Height);
            tabCtrl.Name = "tabExCtrl";
            tabCtrl.SelectedIndex = 0;
            tabCtrl.Size = new System.Drawing.Size(594, 413);
            tabCtrl.TabIndex = 0;
            tabCtrl.ResumeLayout(false);

            tableLayoutPanel.Controls.Add(tabCtrl, 0, 1);
            this.ResumeLayout(false);
        }


        #region Properties

        /// <summary>
        /// The setter stores the value and forwards it to sensorView, to either ParamCtrl that
        /// exists, and to every control in the three lists.
        /// </summary>
        public bool Expertmode
        {
            get { return expert; }
            set
            {
                expert = value;
                this.sensorView.Expert = expert;

                if (this.sensorParameter != null)
                {
                    sensorParameter.Expertmode = value;
                }

                if (this.sensorParameter2 != null)
                {
                    this.sensorParameter2.Expertmode = value;
                }

                foreach (ParameterSchalt p in paramSchaltList)
                {
                    p.Expertmode = value;
                }

                foreach (AnalogCtrl ac in analogCtrlList)
                {
                    ac.Expertmode = value;
                }

                foreach (Eingangsverhalten ver in eingangsverhaltenList)
                {
                    ver.Expert = value;
                }
            }
        }

        public bool ShowDistance
        {
            get { return sensorView.ShowDistance; }
            set { sensorView.ShowDistance = value; }
        }

        /// <summary>
        /// Returns a fixed key naming the control type on the selected tab, but only when focus is
        /// inside the tab control. The checks run in order: ParamCtrl, ParamCtrl2,
        /// Eingangsverhalten, ParameterSchalt, then AnalogCtrl, and the first match wins. If
        /// nothing matches, it returns "sensorview" when the sensor view holds focus, and otherwise
        /// an empty string.
        /// </summary>
        public string GetFocusedControl()
        {
            if (tabCtrl.ContainsFocus)
            {
                if (tabCtrl.SelectedTab.Controls.Contains(sensorParameter))
                    return "parameter";

                if (tabCtrl.SelectedTab.Controls.Contains(this.sensorParameter2))
                    return "parameter2";
                
                foreach (Eingangsverhalten ver in eingangsverhaltenList)
                {
                    if (tabCtrl.SelectedTab.Controls.Contains(ver))
                        return "eingangsverhalten";
                }

                foreach (ParameterSchalt p in paramSchaltList)
                {
                    if (tabCtrl.SelectedTab.Controls.Contains(p))
                        return "schaltausgang";
                }

                foreach (AnalogCtrl ac in analogCtrlList)
                {
                    if (tabCtrl.SelectedTab.Controls.Contains(ac))
                        return "analogausgang";
                }
            }
            if (sensorView.ContainsFocus)
                return "sensorview";

            return "";
        }

        /// <summary>
        /// Pages removed from tabCtrl are not disposed here. Only the two ParamCtrl fields are
        /// disposed, and they are set to null so later null checks skip them.
        /// </summary>
        public void Clear()
        {
            paramSchaltList.Clear();
            analogCtrlList.Clear();
            eingangsverhaltenList.Clear();
            tabCtrl.Controls.Clear();

            if (sensorView != null)
                sensorView.Clear();

            if (this.sensorParameter != null)
                this.sensorParameter.Dispose();

            if (this.sensorParameter2 != null)
                this.sensorParameter2.Dispose();

            sensorParameter = null;
            sensorParameter2 = null;
        }

        public int MaxEchos
        {
            get { return sensorView.MaxEchos; }
            set { sensorView.MaxEchos = value; }
        }

        /// <summary>
        /// Simulation values for five echoes are forwarded unchanged to the sensor view.
        /// </summary>
        public void SetSimuData(UInt16 echo1, byte echo1ampli,
                                UInt16 echo2, byte echo2ampli,
                                UInt16 echo3, byte echo3ampli,
                                UInt16 echo4, byte echo4ampli,
                                UInt16 echo5, byte echo5ampli)
        {
            sensorView.SetSimuData(echo1, echo1ampli,
                                    echo2, echo2ampli,
                                    echo3, echo3ampli,
                                    echo4, echo4ampli,
                                    echo5, echo5ampli);
        }

        /// <summary>
        /// The SetEchoData overloads differ only in how many echoes and extra values the caller
        /// has: one echo, one echo with width and noise/temperature, three echoes, or five echoes.
        /// Each one forwards its arguments unchanged to the matching sensorView overload.
        /// </summary>
        public void SetEchoData(UInt16 echo1, byte echo1ampli,
                                byte zykluszaehler, bool objektInBZ, UInt16 Led1, UInt16 Led2)
        {
            sensorView.SetEchoData(echo1, echo1ampli, zykluszaehler,
                                    objektInBZ, Led1, Led2);
        }

        public void SetEchoData(UInt16 echo1, byte echo1breite, byte echo1ampli,
                                byte rauschpegel, byte temperatur,
                                byte zykluszaehler, bool objektInBZ, UInt16 Led1, UInt16 Led2)
        {
            sensorView.SetEchoData(echo1, echo1breite, echo1ampli, rauschpegel,
                                    temperatur, zykluszaehler, objektInBZ, Led1, Led2);
        }
        
        public void SetEchoData(UInt16 echo1, byte echo1breite, byte echo1ampli,
                                UInt16 echo2, byte echo2breite, byte echo2ampli,
                                UInt16 echo3, byte echo3breite, byte echo3ampli,
                                byte rauschpegel, byte temperatur,byte zykluszaehler, bool objektInBZ,
                                UInt16 Led1, UInt16 Led2)
        {
            this.sensorView.SetEchoData(echo1, echo1breite, echo1ampli,
                                        echo2, echo2breite, echo2ampli,
                                        echo3, echo3breite, echo3ampli,
                                        rauschpegel, temperatur,
                                        zykluszaehler, objektInBZ,
                                        Led1, Led2);
        }

        public void SetEchoData(UInt16 echo1, byte echo1breite, byte echo1ampli,
                                UInt16 echo2, byte echo2breite, byte echo2ampli,
                                UInt16 echo3, byte echo3breite, byte echo3ampli,
                                UInt16 echo4, byte echo4breite, byte echo4ampli,
                                UInt16 echo5, byte echo5breite, byte echo5ampli,
                                byte rauschpegel, byte temperatur,
                                byte zykluszaehler, bool objektInBZ, UInt16 Led1, UInt16 Led2)
        {
            this.sensorView.SetEchoData(echo1, echo1breite, echo1ampli,
                                        echo2, echo2breite, echo2ampli,
                                        echo3, echo3breite, echo3ampli,
                                        echo4, echo4breite, echo4ampli,
                                        echo5, echo5breite, echo5ampli,
                                        rauschpegel, temperatur,
                                        zykluszaehler, objektInBZ,
                                        Led1, Led2);
        }

        public PXSonicSensor Sensor
        {
            // Each assignment rebuilds everything. The sensor view is cleared and given the new
            // sensor, and all tab pages are removed. With a null sensor the tab control stays
            // empty.
            set
            {
                sensor = value;
                sensorView.Clear();
                sensorView.Sensor = sensor;
                tabCtrl.SelectedIndex = -1; // Mono: Fokus aus den Registerkarten, bevor sie entfernt werden
                tabCtrl.Controls.Clear();
                if (sensor != null)
                {
                    // The call order matters. AddParameter2Panel reads sensorParameter, which only
                    // AddParameterPanel creates.
                    AddParameterPanel();
                    AddOutputPanel();
                    AddParameter2Panel();
                    AddEingangsverhaltenPanel();
                    // With a non-null sensor, index 0 is always the ParamCtrl page. Removing it
                    // and adding last again moves it behind the output, ParamCtrl2 and
                    // Eingangsverhalten pages.
                    tabCtrl.Controls.RemoveAt(0);
                    tabCtrl.Controls.Add(last);
                    // No tab is left selected after the rebuild.
                    this.tabCtrl.SelectedIndex = -1;
                }
            }
            get { return sensor; }
        }

        #endregion


        #region Private methods
        /// <summary>
        /// The page is put into tabCtrl before the control is docked and given the sensor. The
        /// sensor field is already set, so this.Sensor returns the new sensor.
        /// </summary>
        private void AddParameterPanel()
        {
            TabPage page = new TabPage();
            page.SuspendLayout();
            this.sensorParameter = new ParamCtrl();
            this.sensorParameter.ErrorMessage += new ParamCtrl.ErrorMessageDel(sensorParameter_ErrorMessage);
            page.Controls.Add(this.sensorParameter);
            
            page.Location = new System.Drawing.Point(4, 25);
            page.Padding = new System.Windows.Forms.Padding(3);
            page.TabIndex = 0;
            page.Text = Lang.AUSWERTUNG;
            page.UseVisualStyleBackColor = true;
            page.Name = "ausw";
            tabCtrl.SuspendLayout();
            tabCtrl.Controls.Add(page);
            // Recorded so the Sensor setter can move this page to the end.
            last = page;
            tabCtrl.ResumeLayout(false);	

            this.sensorParameter.Dock = DockStyle.Fill;
            this.sensorParameter.Location = new Point((page.Width - this.sensorParameter.Width) / 2, (page.Height - this.sensorParameter.Height) / 2);
            
            this.sensorParameter.Text = Lang.PARAMETER;
            this.sensorParameter.Sensor = this.Sensor;
            page.ResumeLayout(false);	
        }


        /// <summary>
        /// Builds the ParamCtrl2 page the same way as the ParamCtrl page.
        /// </summary>
        private void AddParameter2Panel()
        {
            TabPage page = new TabPage();
            page.SuspendLayout();
            this.sensorParameter2 = new ParamCtrl2();
            this.sensorParameter2.ErrorMessage += new ParamCtrl2.ErrorMessageDel(sensorParameter2_ErrorMessage);
            page.Controls.Add(this.sensorParameter2);

            page.Location = new System.Drawing.Point(4, 25);
            page.Padding = new System.Windows.Forms.Padding(3);
            page.TabIndex = 0;
            page.Text = Lang.ERFASSUNGSBEREICH;
            page.UseVisualStyleBackColor = true;
            tabCtrl.SuspendLayout();
            tabCtrl.Controls.Add(page);
            tabCtrl.ResumeLayout(false);

            this.sensorParameter2.Dock = DockStyle.Fill;
            // The centring uses sensorParameter's size, not sensorParameter2's. AddParameterPanel
            // must therefore have run first.
            this.sensorParameter2.Location = new Point((page.Width - this.sensorParameter.Width) / 2, (page.Height - this.sensorParameter.Height) / 2);

            this.sensorParameter2.Text = Lang.PARAMETER;
            this.sensorParameter2.Sensor = this.Sensor;
            page.ResumeLayout(false);	
        }

        /// <summary>
        /// For each pin reported by the sensor, this adds a ParameterSchalt page if
        /// GetSchaltausgang returns true, and an AnalogCtrl page if GetAnalogausgang returns true.
        /// One pin can get both pages.
        /// </summary>
        private void AddOutputPanel()
        {
            UInt16[] pins = ((PXSensor)this.sensor).GetPins();
            string texttype;

            foreach (UInt16 i in pins)
            {
                // texttype is passed by ref. GetSchaltausgang may fill it with a type string that
                // selects the page title.
                texttype = "";
                if (sensor.GetSchaltausgang(i, ref texttype))
                {
                    TabPage page = new TabPage();
                    string name = "";
                    // "SCHALTAUSGANG1" and "SCHALTAUSGANG2" give the titles Lang.SCHALTAUSGANG + "
                    // 1" or " 2". Any other type uses the pin number, so pin 4 becomes
                    // Lang.SCHALTAUSGANG, Lang.PIN and "4" joined by spaces.
                    if (texttype == "SCHALTAUSGANG1")
                        name = Lang.SCHALTAUSGANG + " 1";
                    else if (texttype == "SCHALTAUSGANG2")
                        name = Lang.SCHALTAUSGANG + " 2";
                    else
                        name = Lang.SCHALTAUSGANG + " " + Lang.PIN + " " + i.ToString();
                    ParameterSchalt param = new ParameterSchalt();
                    param.ErrorMessage += new ParameterSchalt.ErrorMessageDel(param_ErrorMessage);
                    page.SuspendLayout();
                    page.Controls.Add(param);
                    page.Location = new System.Drawing.Point(4, 25);
                    page.Name = name;
                    page.Padding = new System.Windows.Forms.Padding(3);
                    page.TabIndex = 0;
                    page.Text = name;
                    page.UseVisualStyleBackColor = true;
                    tabCtrl.SuspendLayout();
                    tabCtrl.Controls.Add(page);
                    tabCtrl.ResumeLayout(false);	

                    // position param in the middle
                    param.Dock = DockStyle.Fill;
                    param.Location = new Point  ((page.Width - param.Width) / 2,
                                                (page.Height - param.Height) / 2);

                    param.Pin = i;
                    param.Sensor = this.Sensor;

                    // Listed so Expertmode, GetFocusedControl and Clear can reach it.
                    paramSchaltList.Add(param);
                    page.ResumeLayout(false);	
                }

                if (sensor.GetAnalogausgang(i, ref texttype))
                {
                    string name = "";
                    // Title rule as above: "ANALOGAUSGANG1" or "ANALOGAUSGANG2" give a numbered
                    // title, and anything else gives the pin number.
                    if (texttype == "ANALOGAUSGANG1")
                        name = Lang.ANALOGAUSGANG + " 1";
                    else if (texttype == "ANALOGAUSGANG2")
                        name = Lang.ANALOGAUSGANG + " 2";
                    else
                        name = Lang.ANALOGAUSGANG + " " + Lang.PIN + " " + i.ToString();
                    TabPage page = new TabPage();
                    
                    AnalogCtrl analogCtrl = new AnalogCtrl();
                    analogCtrl.ErrorMessage += new AnalogCtrl.ErrorMessageDel(analogCtrl_ErrorMessage);
                    page.SuspendLayout();
                    page.Controls.Add(analogCtrl);
                    page.Location = new System.Drawing.Point(4, 25);
                    page.Name = name;
                    page.Padding = new System.Windows.Forms.Padding(3);
                    page.TabIndex = 0;
                    page.Text = name;
                    page.UseVisualStyleBackColor = true;
                    tabCtrl.SuspendLayout();
                    tabCtrl.Controls.Add(page);
                    tabCtrl.ResumeLayout(false);	
                    // position param in the middle
                    analogCtrl.Dock = DockStyle.Fill;
                    analogCtrl.Location = new Point((page.Width - analogCtrl.Width) / 2,
                                                  (page.Height - analogCtrl.Height) / 2);
                    analogCtrl.Pin = i;
                    analogCtrl.Sensor = this.Sensor;
                    // Listed so Expertmode, GetFocusedControl and Clear can reach it.
                    analogCtrlList.Add(analogCtrl);
                    page.ResumeLayout(false);	
                }
            }
        }

        /// <summary>
        /// Adds the single Eingangsverhalten page and keeps it in tabPageVerh and in
        /// eingangsverhaltenList.
        /// </summary>
        private void AddEingangsverhaltenPanel()
        {
            tabPageVerh = new TabPage();
            Eingangsverhalten eingangsverhalten = new Eingangsverhalten();
            tabPageVerh.SuspendLayout();
            tabPageVerh.Controls.Add(eingangsverhalten);
            tabPageVerh.Location = new System.Drawing.Point(4, 25);
            tabPageVerh.Padding = new System.Windows.Forms.Padding(3);
            tabPageVerh.TabIndex = 0;
            tabPageVerh.Text = Lang.EINGANGSVERHALTEN;
            tabPageVerh.UseVisualStyleBackColor = true;
            tabCtrl.SuspendLayout();
            tabCtrl.Controls.Add(tabPageVerh);
            tabCtrl.ResumeLayout(false);	

            // position control in the middle
            eingangsverhalten.Dock = DockStyle.Fill;
            eingangsverhalten.Location = new Point(   (tabPageVerh.Width - eingangsverhalten.Width) / 2,
                                                (tabPageVerh.Height - eingangsverhalten.Height) / 2);


            eingangsverhalten.Text = Lang.EINGANGSVERHALTEN;
            eingangsverhalten.Sensor = this.Sensor;
            eingangsverhaltenList.Add(eingangsverhalten);
            // The handler is attached after Sensor has been assigned, so any message raised during
            // that assignment is not relayed.
            eingangsverhalten.ErrorMessage += new Eingangsverhalten.ErrorMessageDel(verh_ErrorMessage);
            tabPageVerh.ResumeLayout(false);	
        }

        void SensorViewPanel_Resize(object sender, EventArgs e)
        {
            sensorView.Size = new Size(this.Width - 6, this.Height / 2);

        }
        #endregion

        #region Events

        /// <summary>
        /// Each page-control handler drops the original sender. The message is re-raised with this
        /// panel as the sender.
        /// </summary>
        void verh_ErrorMessage(Eingangsverhalten obj, string message)
        {
            SendErrorMessage(message);
        }

        void analogCtrl_ErrorMessage(AnalogCtrl obj, string message)
        {
            SendErrorMessage(message);
        }

        void sensorParameter2_ErrorMessage(ParamCtrl2 obj, string message)
        {
            SendErrorMessage(message);
        }

        void param_ErrorMessage(ParameterSchalt obj, string message)
        {
            SendErrorMessage(message);
        }

        void sensorParameter_ErrorMessage(ParamCtrl obj, string message)
        {
            SendErrorMessage(message);
        }
        #endregion

        #region ErrorMessage
        public delegate void ErrorMessageDel(SensorViewPanel obj, string message);
        public event ErrorMessageDel ErrorMessage;

        /// <summary>
        /// Does nothing when no one has subscribed to ErrorMessage.
        /// </summary>
        private void SendErrorMessage(string message)
        {
            if (this.ErrorMessage != null)
            {
                this.ErrorMessage(this, message);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// base.Dispose also disposes the child controls still contained in the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer size of 639 x 374 matches the table layout's initial size set in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SensorViewPanel";
            this.Size = new System.Drawing.Size(639, 374);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
