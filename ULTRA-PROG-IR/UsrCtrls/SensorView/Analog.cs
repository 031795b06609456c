/*
 * Draws a diagram of an output: a gray baseline, a centered background name, start and end markers
 * with mm labels, and a polyline curve with its low and high labels. Every setter that changes
 * geometry or behavior calls Recalculate, which rebuilds all paths, markers and label positions
 * from the inherited scale values. DrawMe only replays what Recalculate stored. If Recalculate
 * finds a zero divisor or an empty range, it sets errorOnRecalc, and DrawMe then stops after the
 * baseline and name. Blanking ranges are cut out of the curve with a clip region, and separate
 * flat segments are drawn in their place.
 */
namespace GalveRix.UsrCtrls.SensorView
{
    using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Linq;

	public class Analog : DrawingBase
	{
		private string backgroundString;
		private string startString;
		private string stringUp = "20 mA";
		private string stringBot = "0 mA";
		private string endString;
		private float offsetTop = 5, offsetBottom = 15;
		private GraphicsPath analogPath;
		private RectangleF endRect;
		private RectangleF startRect;
		private PointF stringBotLoc = new PointF();
		private PointF stringUpLoc = new PointF();
        private Font backfont = new Font("Arial", 20, FontStyle.Bold);
        private Font font = new Font("Arial", 10, FontStyle.Regular);
        private PointF right = new PointF();
		private PointF left = new PointF();
		private Pen pen = new Pen(Brushes.Black, 2);
		private bool isFrequenzausgang;

		private PointF backpnt = new PointF();
		private ushort pin;

		private bool kl_steigend;
		private int maxEchos;
		/// <summary>
		/// Inaktiv is 0, so a new instance draws no curve or curve labels until AnalogModus is set.
		/// </summary>
		public enum Mode
		{
			Inaktiv = 0,
			Strom_0_20,
			Strom_4_20,
			Spannung,
			PWM,
			Frequency
		}

		private Mode mode;

		private bool keinEchoVerhalten;
		private bool nahVerhalten;
		private bool fernVerhalten;

		private ushort bb1A;
		private ushort bb1E;
		private ushort bb2A;
		private ushort bb2E;
		private string analogausgang = "";
		private float pxPerMM;

		private float anfang = 100.0f;
		private float ende = 100.0f;

		private GraphicsPath blindbereich = new GraphicsPath();
		private GraphicsPath blindbereichePathes = new GraphicsPath();

		/// <summary>
		/// Set by Recalculate when a range has zero length. DrawMe reads it to skip everything that
		/// depends on the computed geometry.
		/// </summary>
		private bool errorOnRecalc;

        public Analog(ushort pin)
        {
			this.pin = pin;
            blindzone = 150;
            erfassung = 1300;
        }

		public bool IsFrequenzausgang
		{
			get
			{
				return isFrequenzausgang;
			}
			set
			{
				isFrequenzausgang = value;
				Recalculate();
			}
		}

		/// <summary>
		/// Unlike most setters, this one does not call Recalculate, so the background brush chosen
		/// from it only changes on the next Recalculate.
		/// </summary>
		public string Analogausgang
		{
			get
			{
				return analogausgang;
			}
			set
			{
				analogausgang = value;
			}
		}

		public ushort Pin
		{
			get
			{
				return pin;
			}
		}

		public string Name
		{
			get
			{
				return backgroundString;
			}
			set
			{
				backgroundString = value;
			}
		}

        public float Anfang
        {
            get
            {
                return anfang;
            }
            set
            {
                anfang = value;
                this.Recalculate();
            }
        }

        public float Ende
        {
            get
            {
                return ende;
            }
            set
            {
                ende = value;
                Recalculate();
            }
        }

        public bool KL_Steigend
		{
			get
			{
				return kl_steigend;
			}
			set
			{
				kl_steigend = value;
				Recalculate();
			}
		}

		public int MaxEchos
		{
			get
			{
				return maxEchos;
			}
			set
			{
				maxEchos = value;
			}
		}

		public Mode AnalogModus
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
				Recalculate();
			}
		}

		public bool KeinEchoVerhalten
		{
			get
			{
				return keinEchoVerhalten;
			}
			set
			{
				keinEchoVerhalten = value;
				Recalculate();
			}
		}

		public bool NahVerhalten
		{
			get
			{
				return nahVerhalten;
			}
			set
			{
				nahVerhalten = value;
				Recalculate();
			}
		}

		public bool FernVerhalten
		{
			get
			{
				return fernVerhalten;
			}
			set
			{
				fernVerhalten = value;
				Recalculate();
			}
		}

		/// <summary>
		/// A range is treated as present when either bound is nonzero; passing 0, 0 removes it on
		/// the next recalculation.
		/// </summary>
		public void SetAusblendbereich1(ushort anfang, ushort ende)
		{
			bb1A = anfang;
			bb1E = ende;
			Recalculate();
		}

		public void SetAusblendbereich2(ushort anfang, ushort ende)
		{
			bb2A = anfang;
			bb2E = ende;
			Recalculate();
		}
        
        public override void DrawMe(Graphics gr)
        {
			if(!show)
			{
				return;
			}

			gr.DrawLine(Pens.Gray, left, right);

			SizeF backSize = gr.MeasureString(backgroundString, backfont);
			SizeF sizeBot = gr.MeasureString(stringBot, font);
			SizeF sizeTop = gr.MeasureString(stringUp, font);


			backpnt = new PointF(x + (width - backSize.Width) / 2, y + (height - backSize.Height) / 2);
			gr.DrawString(backgroundString, backfont, backstringColor, backpnt);
			
			// The baseline and name are still drawn on error, because they do not depend on the
			// computed geometry.
			if(errorOnRecalc)
			{
				return;
			}
			gr.FillRectangle(Brushes.Black, startRect);
			gr.FillRectangle(Brushes.Black, endRect);


			SizeF sizeStart = gr.MeasureString(startString, font);
			SizeF sizeEnd = gr.MeasureString(endString, font);

			// Each mm label is centered horizontally on the marker's left edge and placed just
			// below the marker.
			PointF pnt = new PointF(startRect.Location.X - sizeStart.Width / 2, startRect.Location.Y + startRect.Height);
			gr.DrawString(startString, font, Brushes.Black, pnt);

			pnt = new PointF(endRect.Location.X - sizeEnd.Width / 2, endRect.Location.Y + endRect.Height);
			gr.DrawString(endString, font, Brushes.Black, pnt);

			if (mode != Mode.Inaktiv)
			{
				// XOR with the current clip removes the blanking rectangles where that clip covers
				// them, so the curve is hidden inside the ranges. ResetClip then lets the flat
				// blanking segments draw there.
				gr.SetClip(blindbereichePathes, CombineMode.Xor);
				gr.DrawPath(pen, analogPath);
				gr.ResetClip();
				gr.DrawPath(pen, blindbereich);
				// The stored label locations are center points; half the measured text width is
				// subtracted here.
				gr.DrawString(stringBot, font, Brushes.Black, stringBotLoc.X - sizeBot.Width/2, stringBotLoc.Y);
				gr.DrawString(stringUp, font, Brushes.Black, stringUpLoc.X - sizeTop.Width / 2, stringUpLoc.Y);
			}
        }
      
        protected override void Recalculate()
        {
			errorOnRecalc = false;
			// Both exact strings are checked. Any other value leaves backstringColor as it was.
			if(analogausgang == "ANALOGAUSGANG1")
			{
				backstringColor = new SolidBrush(STRINGCOLOR_ANALOGAUSGANG1);
			}
			else if (analogausgang == "ANALOGAUSGANG2")
			{
				backstringColor = new SolidBrush(STRINGCOLOR_ANALOGAUSGANG2);
			}
			// For a frequency output, the curve's start and end come from the inherited scale
			// bounds instead of Anfang and Ende.
			float a = isFrequenzausgang ? blindzone : anfang;
			float e = isFrequenzausgang ? erfassung : ende;

			// This guard runs before any mode check and protects the pxPerMM division. On failure,
			// the strings, points and paths keep their previous values.
			if(blindzone - erfassung == 0 || erfassung == 0)
			{
				errorOnRecalc = true;
				return;
			}
			// mm are mapped linearly to pixels. For example, if width minus offsetErfassung is 260
			// and erfassung is 1300, pxPerMM is 0.2, so 150 mm lands at x + 30.
			pxPerMM = (width - offsetErfassung) / erfassung;
			endString = e.ToString() + " mm";
			startString = a.ToString() + " mm";

			// The baseline sits offsetBottom (15) above the bottom. The curve's low level is
			// offsetTop (5) higher than that, and its high level is offsetTop below the top.
			left = new PointF(x, y + height - offsetBottom);
			right = new PointF(x + width, y + height - offsetBottom);


			switch (mode)
			{
				case Mode.Inaktiv:
					stringUp = "";
					stringBot = "";
					break;
				case Mode.Strom_0_20:
					stringUp = "20 mA";
					stringBot = "0 mA";
					if(e - a == 0)
					{
						errorOnRecalc = true;
						return;
					}
					break;
				case Mode.Strom_4_20:
					stringUp = "20 mA";
					stringBot = "4 mA";
					if(e - a == 0)
					{
						errorOnRecalc = true;
						return;
					}
					break;
				case Mode.Frequency:
					stringUp = Lang.ANALOG_HOHE_FREQUENZ;
					stringBot = Lang.ANALOG_NIEDRIGE_FREQUENZ;
					if(erfassung - blindzone == 0)
					{
						errorOnRecalc = true;
						return;
					}
					break;
				case Mode.PWM:
					stringUp = "_PWM Max";
					stringBot = "_PWM Min";
					break;
				case Mode.Spannung:
					stringUp = "10V";
					stringBot = "0V";
					if(e - a == 0)
					{
						errorOnRecalc = true;
						return;
					}
					break;
				default:
					break;
			}

			// Every mm value, including both blanking ranges, is converted to an absolute x
			// coordinate with the same scale.
			float bz = x + pxPerMM * blindzone;
			float er = x + pxPerMM * erfassung;
			float start = x + pxPerMM * a;
			float end = x + pxPerMM * e;
			float bb1 = x + pxPerMM * bb1A;
			float bb1ende = x + pxPerMM * bb1E;
			float bb2 = x + pxPerMM * bb2A;
			float bb2ende = x + pxPerMM * bb2E;

			analogPath = new GraphicsPath();
			blindbereichePathes = new GraphicsPath();
			blindbereich = new GraphicsPath();

			bool first = false;
			RectangleF rect1 = new RectangleF();
			// Each blanking segment is drawn at the high level when keinEchoVerhalten is set, and
			// at the low level otherwise.
			if(bb1A != 0 || bb1E != 0)
			{
				first = true;
				rect1 = new RectangleF(bb1, y, bb1ende - bb1, height);
				blindbereich.AddLines(new PointF[]{ 
					new PointF(bb1, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(bb1ende, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom))});
				// Closing the first figure keeps the second range's segment from being joined to
				// it by a connecting line.
				blindbereich.CloseFigure();
			}
			
			bool second = false;
			RectangleF rect2 = new RectangleF();
			if(bb2A != 0 || bb2E != 0)
			{
				second = true;
				rect2 = new RectangleF(bb2, y, bb2ende - bb2, height);
				blindbereich.AddLines(new PointF[]{ 
					new PointF(bb2, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(bb2ende, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom))});
			}
			// Overlapping ranges are merged into one rectangle from the smaller left edge to the
			// larger right edge. For example, 150–300 px and 250–400 px become 150–400 px, and the
			// second rectangle is dropped.
			if(first)
			{
				if(second)
				{
					RectangleF r = RectangleF.Intersect(rect1, rect2);
					if(!r.IsEmpty)//Intersection
					{
						float width = Math.Max(rect1.Width + rect1.X, rect2.Width + rect2.X);
						r.X = (Math.Min(rect1.X, rect2.X));
						r.Width = width - r.X; 
						second = false;
						rect1 = r;
					}
				}
			}
			if(first)
			{
				blindbereichePathes.AddRectangle(rect1);
			}
			if(second)
			{
				blindbereichePathes.AddRectangle(rect2);
			}
			// The curve is a series of steps: the nahVerhalten level from the blindzone point to
			// start, a ramp from start to end (rising when kl_steigend), the fernVerhalten level
			// up to the erfassung point, then the keinEchoVerhalten level to the right edge. A
			// true flag selects the high level.
			if (!isFrequenzausgang)
			{
				analogPath.AddLines(new PointF[] {
					new PointF(bz, y + (nahVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(start, y + (nahVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(start, y + (kl_steigend ? height - offsetTop - offsetBottom : offsetTop)),
					new PointF(end, y + (kl_steigend ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(end, y + (fernVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(er, y + (fernVerhalten ? offsetTop : height - offsetTop -  offsetBottom)),
					new PointF(er, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom)),
					new PointF(x + width, y + (keinEchoVerhalten ? offsetTop : height - offsetTop - offsetBottom)) });
			}
			else
			{
				// For a frequency output, the curve is low up to start, ramps to high at end, then
				// stays high to the right edge.
				analogPath = new GraphicsPath();
				analogPath.AddLines(new PointF[] {
					new PointF(x                        ,     y + height- offsetTop - offsetBottom),
					new PointF(start                    ,     y + height- offsetTop - offsetBottom),
					new PointF(end                      ,     y + offsetTop),
					new PointF(x + width                ,     y + offsetTop)});
			}


			// With height 100, the low label's top is at y + 64 and the high label's top is at y +
			// 6, both centered at x + 20.
			stringBotLoc = new PointF(x + 20, y + height - (offsetTop) - offsetBottom - 16);
			stringUpLoc = new PointF(x + 20, y + offsetTop + 1);

			// The 4×10 markers end exactly on the baseline (y + height − 15). Their left edge is
			// at the start or end x.
			startRect = new RectangleF(new PointF(start, y + height - offsetBottom - 10), new SizeF(4, 10));
			endRect = new RectangleF(new PointF(end, y + height - offsetBottom - 10), new SizeF(4, 10));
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
