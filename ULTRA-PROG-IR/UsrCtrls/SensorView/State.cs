/*
 * Draws one status line: up to two labeled LED boxes on the left, followed by a single text string
 * built from whichever value fields are enabled. Value setters store preformatted text and turn on
 * their own flag. Hiding the whole view clears all of those flags. Blinking LEDs change only when
 * ToggleLed is called, and the change appears on the next DrawMe.
 */
namespace GalveRix.UsrCtrls.SensorView
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using GalveRix.UsrCtrls;

    internal class State : DrawingBase
    {
        /// <summary>
        /// Aus is 0, so both LEDs start in the Aus state with their lit flags false.
        /// </summary>
        public enum Ledstate
        {
            Aus = 0,
            Ein,
            Blinken
        }

        private bool showState;
        private string led1Str;
        private string led2Str;
        private float endeDerLeds;
        private bool showLED1;
        private bool led1;
        private Ledstate led1state;
        private bool showLED2;
        private bool led2;
        private Ledstate led2state;
        private RectangleF led1Rect;
        private RectangleF led2Rect;
        private bool showAnalogwert;
        private string analogwertStr;
        private bool showTemperatur;
        private string temperaturStr;
        private bool showZykluszaehler;
        private string zykluszaehlerStr;
        private bool showEchobreite;
        private string echobreiteStr;
        private bool showRauschpegel;
        private string rauschpegelStr;
        private Font font;

        public State()
        {
            led1Str = "";
            led2Str = "";
            led1Rect = new RectangleF();
            led2Rect = new RectangleF();
            analogwertStr = "";
            temperaturStr = "";
            zykluszaehlerStr = "";
            echobreiteStr = "";
            rauschpegelStr = "";
            font = new Font("Courier New", 9, FontStyle.Regular);
        }

        protected override void Recalculate()
        {
        }

        /// <summary>
        /// Setting false clears every item flag, but setting true restores none of them. Each item
        /// must be re-enabled through its Show setter or by assigning a new value.
        /// </summary>
        public override bool Show
        {
            get
            {
                return this.showState;
            }
            set
            {
                this.showState = value;
                if (!value)
                {
                    this.showLED1 = false;
                    this.showLED2 = false;
                    this.showAnalogwert = false;
                    this.showTemperatur = false;
                    this.showZykluszaehler = false;
                    this.showRauschpegel = false;
                    this.showEchobreite = false;
                }
            }
        }

        /// <summary>
        /// Only LEDs in Blinken are flipped. Calling this at a fixed interval and redrawing
        /// afterward makes those boxes alternate between yellow and gray.
        /// </summary>
        public void ToggleLed()
        {
            if(this.led1state == Ledstate.Blinken)
            {
                this.led1 = !this.led1;
            }
            if (this.led2state == Ledstate.Blinken)
            {
                this.led2 = !this.led2;
            }
        }

        public bool ShowLED1
        {
            get
            {
                return this.showLED1;
            }
            set
            {
                this.showLED1 = value;
                Recalculate();
            }
        }

        /// <summary>
        /// Ein and Aus force the lit flag on or off. Blinken leaves the current lit flag in place
        /// for ToggleLed to flip.
        /// </summary>
        public Ledstate Led1
        {
            get
            {
                return this.led1state;
            }
            set
            {
                this.led1state = value;
                if(this.led1state == Ledstate.Ein)
                {
                    this.led1 = true;
                }

                if (this.led1state == Ledstate.Aus)
                {
                    this.led1 = false;
                }
            }
        }


        public bool ShowLED2
        {
            get
            {
                return this.showLED2;
            }
            set
            {
                this.showLED2 = value;
                Recalculate();
            }
        }

        public Ledstate Led2
        {
            get
            {
                return this.led2state;
            }
            set
            {
                this.led2state = value;
                if (this.led2state == Ledstate.Ein)
                {
                    this.led2 = true;
                }

                if (this.led2state == Ledstate.Aus)
                {
                    this.led2 = false;
                }
            }
        }

        public bool ShowAnalogwert
        {
            set
            {
                this.showAnalogwert = value;
            }
        }

        /// <summary>
        /// Assigning a value also turns the item on, so it appears on the next draw without a
        /// separate ShowAnalogwert call.
        /// </summary>
        public string Analogwert
        {
            set
            {
                this.showAnalogwert = true;
                this.analogwertStr = value;
            }
        }

        public bool ShowTemperatur
        {
            set
            {
                this.showTemperatur = value;
            }
        }

        public byte Temperatur
        {
            set
            {
                this.showTemperatur = true;
                int iValue = value;
                // The byte is read as a signed two's-complement value: for example, 200 becomes
                // −(256 − 200) = −56, and 127 stays 127.
                if(value > 127)
                {
                    iValue = -(256 - value);
                }
                // {0,3} right-aligns the number in three characters, for example 5 becomes "  5".
                // With the monospaced font, the text width stays steady for values up to three
                // characters.
                this.temperaturStr = Lang.TEMPERATUR + ":" + String.Format("{0,3}", iValue) + "°C";
            }
        }

        public bool ShowZykluszeahler
        {
            set
            {
                this.showZykluszaehler = value;
            }
        }

        public byte Zykluszaehler
        {
            set
            {
                this.showZykluszaehler = true;
                this.zykluszaehlerStr = Lang.ZYKLUSZAEHLER + ": " + String.Format("{0,3}", value);
            }
        }

        public bool ShowEchobreite
        {
            set
            {
                this.showEchobreite = value;
            }
        }

        /// <summary>
        /// The overloads format one, three or five widths, each with a percent sign. Each call
        /// replaces the earlier text.
        /// </summary>
        public void Echobreite(byte eb1)
        {
            this.showEchobreite = true;
            this.echobreiteStr = Lang.ECHOBREITE + ": " + String.Format("{0,3}", eb1) + "%";
        }

        public void Echobreite(byte eb1, byte eb2, byte eb3)
        {
            this.showEchobreite = true;
            this.echobreiteStr = Lang.ECHOBREITE + ": " + String.Format("{0,3}", eb1) + "% " + String.Format("{0,3}", eb2) + "% " + String.Format("{0,3}", eb3) + "%";
        }

        public void Echobreite(byte eb1, byte eb2, byte eb3, byte eb4, byte eb5)
        {
            this.showEchobreite = true;
            this.echobreiteStr = Lang.ECHOBREITE + ": " + String.Format("{0,3}", eb1) + "% " + String.Format("{0,3}", eb2) + "% " + String.Format("{0,3}", eb3) + "% " + String.Format("{0,3}", eb4) + "% " + String.Format("{0,3}", eb5) + "%";
        }

        public bool ShowRauschpegel
        {
            set
            {
                this.showRauschpegel = value;
            }
        }

        public byte Rauschpegel
        {
            set
            {
                this.showRauschpegel = true;
                this.rauschpegelStr = Lang.RAUSCHPEGEL + ":" + String.Format("{0,3}", value) + "%  ";
            }
        }

		public override void DrawMe(Graphics gr)
		{
            if (!showState)
                return;

            SizeF size = new SizeF();
            // endeDerLeds is reset on each draw and accumulates the horizontal space used by the
            // drawn LEDs, so later items start after them.
            endeDerLeds = 0;

            if(showLED1)
            {
                led1Str = Lang.STATUS_LED1 + " ";
                size = gr.MeasureString(led1Str, font);
                gr.DrawString(led1Str, font, Brushes.Black, new PointF(x + 5, y + (height - size.Height) / 2));
                // The 16×16 box is centered vertically and starts 7 px after the label's measured
                // width.
                led1Rect = new RectangleF(new PointF(x + size.Width + 7, y + (height - 16) / 2), new SizeF(16, 16));
                if (led1)
                {
                    gr.FillRectangle(Brushes.Yellow, led1Rect);
                }
                else
                {
                    gr.FillRectangle(Brushes.DarkGray, led1Rect);
                }
                gr.DrawRectangle(Pens.Black, led1Rect.X, led1Rect.Y, led1Rect.Width, led1Rect.Height);
                // 7 px gap plus the 16 px box plus 1 px. For example, a 40 px label gives 64, and
                // the LED2 label then starts at x + 69.
                endeDerLeds = size.Width + 7 + 17;
            }
            if (ShowLED2)
            {
                led2Str = Lang.STATUS_LED2 + " ";
                size = gr.MeasureString(led2Str, font);
                gr.DrawString(led2Str, font, Brushes.Black, new PointF(x + 5 + endeDerLeds, y + (height - size.Height) / 2));
                led2Rect = new RectangleF(new PointF(x + size.Width + 7 + endeDerLeds, y + (height - 16) / 2), new SizeF(16, 16));
                if (led2)
                {
                    gr.FillRectangle(Brushes.Yellow, led2Rect);
                }
                else
                {
                    gr.FillRectangle(Brushes.DarkGray, led2Rect);
                }
                gr.DrawRectangle(Pens.Black, led2Rect.X, led2Rect.Y, led2Rect.Width, led2Rect.Height);
                endeDerLeds += (size.Width + 7 + 17);
            }
            // The items are joined in a fixed order behind a leading space. If none is enabled, a
            // single space is still measured and drawn.
            string str = " ";
            if (showAnalogwert)
            {
                str = str + analogwertStr + "  ";
            }
            if(showRauschpegel)
            {
                str = str + rauschpegelStr + " ";
            }
            if(showTemperatur)
            {
                str = str + temperaturStr + " ";
            }
            if (showZykluszaehler)
            {
                str = str + zykluszaehlerStr  + " ";
            }
            if (showEchobreite)
            {
                str = str + echobreiteStr + " ";
            }
            size = gr.MeasureString(str, font);
            // The text is placed 10 px plus the LED space from x and centered vertically.
            PointF pnt = new PointF(x + 10 + endeDerLeds, y + (height - size.Height)/ 2);
            gr.DrawString(str, font, Brushes.Black, pnt);
		}

		/// <summary>
		/// Always returns false, so this drawing never reports a hit.
		/// </summary>
		public override bool Hit(PointF point)
		{
			return false;
		}

    }
}
