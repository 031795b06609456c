/*
 * A round gauge is drawn for one value inside the bounds from DrawBase. It shows a gradient face,
 * tick marks every 10 %, a Lang caption and a red needle from the center. In expert mode the value
 * is also shown as a number. PointOnScale maps a percentage to a point at a given distance from
 * the center, and the ticks and the needle both use it. Value can only be written; Init resets it
 * to 0 and sets the expert display.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalveRix;

namespace Recorder
{
    /// <summary>
    /// Rundinstrument fuer die Signalstaerke eines Kanals (0..100 %)
    /// </summary>
    class DialClock : Draw.DrawBase
    {
        // Skala von links unten im Uhrzeigersinn bis rechts unten
        const float startAngle = 135f;
        /// <summary>
        /// GDI+ angles run clockwise because y points down. 0 % is at 135° (lower left), 50 % at
        /// 270° (top) and 100 % at 405°, which is 45° (lower right).
        /// </summary>
        const float sweepAngle = 270f;

        string name;
        int value;
        bool expert;

        public DialClock(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public int Value
        {
            // Not clamped; values outside 0..100 move the needle past the ends of the scale.
            set { this.value = value; }
        }

        /// <summary>
        /// Zeiger auf 0, Expertenanzeige (Zahlenwert) ein/aus
        /// </summary>
        public void Init(bool expert)
        {
            this.expert = expert;
            value = 0;
        }

        private PointF PointOnScale(float percent, float radius)
        {
            // For 50 % the angle is 135 + 270 * 0.5 = 270°, so the point lies straight above the
            // center.
            double angle = (startAngle + sweepAngle * percent / 100f) * Math.PI / 180.0;
            return new PointF(x + width / 2 + radius * (float)Math.Cos(angle), y + height / 2 + radius * (float)Math.Sin(angle));
        }

        public override void DrawMe(Graphics gr)
        {
            // Bounds that are empty or negative draw nothing, so the gradient rectangle and the
            // font size never get such bounds.
            if (width <= 0 || height <= 0)
            {
                return;
            }
            // The face is an ellipse that fills the bounds, but the ticks and the needle use a
            // circle with half the smaller side as radius.
            float radius = Math.Min(width, height) / 2;
            // The caller's smoothing mode is restored at the end, so the shared Graphics is left
            // as it was.
            SmoothingMode mode = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            using (LinearGradientBrush back = new LinearGradientBrush(new RectangleF(x, y, width, height), Color.WhiteSmoke, Color.Silver, 90f))
            {
                gr.FillEllipse(back, x, y, width, height);
            }
            gr.DrawEllipse(Pens.DimGray, x, y, width, height);

            // Skalenstriche alle 10 %
            for (int p = 0; p <= 100; p += 10)
            {
                // Ticks run from 75 % to 90 % of the radius; 0, 50 and 100 % are black, the rest
                // gray.
                gr.DrawLine(p % 50 == 0 ? Pens.Black : Pens.Gray, PointOnScale(p, radius * 0.75f), PointOnScale(p, radius * 0.9f));
            }

            // The font is at least 5 px; a radius of 60 gives 10 px.
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(radius / 6, 5f), GraphicsUnit.Pixel))
            {
                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = StringAlignment.Center;

                gr.DrawString(Lang.LS_METER_NAME, font, Brushes.DimGray, x + width / 2, y + height / 2 + radius * 0.35f, center);
                if (expert)
                {
                    gr.DrawString(value + " %", font, Brushes.Black, x + width / 2, y + height / 2 + radius * 0.65f, center);
                }
            }

            // Zeiger
            using (Pen needle = new Pen(Color.Red, Math.Max(radius / 25, 1f)))
            {
                // The needle reaches 85 %, between the inner and outer ends of the ticks.
                gr.DrawLine(needle, new PointF(x + width / 2, y + height / 2), PointOnScale(value, radius * 0.85f));
            }
            // The hub has a diameter of radius / 6 and is centered on the needle's pivot.
            gr.FillEllipse(Brushes.Black, x + width / 2 - radius / 12, y + height / 2 - radius / 12, radius / 6, radius / 6);

            gr.SmoothingMode = mode;
        }
    }
}
