/*
 * Draws a horizontal distance scale with a large centred name, up to two switch-point markers with
 * millimetre labels, and shaded hysteresis bands. Setting a switch point or its hysteresis value
 * or kind calls Recalculate. Recalculate converts millimetres to pixels and caches every
 * rectangle, path and label string in fields. DrawMe only paints those cached shapes, reading the
 * switch mode at paint time to decide which markers and bands appear. If the range check in
 * Recalculate fails, DrawMe stops after the name and baseline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalveRix.UsrCtrls.SensorView
{
    /// <summary>
    /// Position, size, visibility, text brush and the range fields are inherited, since this class
    /// uses them without declaring them.
    /// </summary>
    class Switch : DrawingBase
    {  
        #region Enums

        /// <summary>
        /// Angeben welchen Hysterese-Wert man verwenden möchte
        /// </summary>
        public enum HystereseArt_
        {
            /// <summary>
            /// Fern puts the band to the right of the switch point, Nah to its left, and
            /// Symmetrisch centres it on the point; Aus draws no band.
            /// </summary>
            Aus = 0,
            Nah,
            Fern,
            Symmetrisch
        }

        /// <summary>
        /// Welche Idee steckt hinter dem Schaltausgang
        /// </summary>
        public enum Schaltbetriebsart_
        {
            /// <summary>
            /// EinSchaltpunkt shows only SP1 and ZweiSchaltpunkte shows both points; Aus and Alarm
            /// show no marker, label or band.
            /// </summary>
            Aus = 0,
            EinSchaltpunkt,
            ZweiSchaltpunkte,
            Alarm
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Pixel gap between the bottom of the area and the baseline; markers and bands stand on
        /// that baseline.
        /// </summary>
        private float offsetBottom = 15;
        private ushort pin;
        String startStr;
        String endStr;
        String backgroundStr = string.Empty;
        private String schaltausgang = ""; //Name des Schaltausgangs
        ushort hystereseWertSP1;
        HystereseArt_ hystereseArtSP1;
        ushort hystereseWertSP2;
        HystereseArt_ hystereseArtSP2;
        Schaltbetriebsart_ schaltBetriebsart;

        bool drawHystereseSP1 = false;
        bool drawHystereseSP2 = false;
        /// <summary>
        /// Set when the measuring range is invalid; DrawMe then draws only the name and baseline.
        /// </summary>
        bool errorOnRecalc = false;
        Font backgroundfont = new Font("Arial", 20, FontStyle.Bold);
        Font font = new Font("Arial", 10, FontStyle.Regular);
        RectangleF S2Rect = new RectangleF();
        RectangleF S1Rect = new RectangleF();
        PointF intervalEnd = new PointF();
        PointF intervalStart = new PointF();
        PointF backgroundStringLocation = new PointF();
        RectangleF hystereseRectSP1 = new RectangleF();
        GraphicsPath hystereseSP1_Borders = new GraphicsPath();
        RectangleF hystereseRectSP2 = new RectangleF();
        GraphicsPath hystereseSP2_Borders = new GraphicsPath();
        /// <summary>
        /// Recalculate sets this to the distance from the top of the area down to the baseline, so
        /// bands fill that whole span.
        /// </summary>
        float hystereseHeigth = 50;
        SolidBrush hystBrush = new SolidBrush(Color.FromArgb(80, 0, 0, 255));
        #endregion

        #region Public Fields

        public ushort Pin { get { return pin; } }
        /// <summary>
        /// Compared in Recalculate to pick the background text colour, so a new value shows only
        /// after the next recalculation.
        /// </summary>
        public String Schaltausgang { get { return schaltausgang; } set { schaltausgang = value; } }
        public String Name { get { return backgroundStr; } set { backgroundStr = value; } }
        /// <summary>
        /// Null means the point is not configured, so no marker, label or band is built or drawn
        /// for it.
        /// </summary>
        ushort? sp1 = null;
        ushort? sp2 = null;
        /// <summary>
        /// The setters of both switch points and of both hysteresis values and kinds recalculate at
        /// once, so the cached geometry matches before the next paint.
        /// </summary>
        public ushort? SP1
        {
            get { return sp1; }
            set { sp1 = value; Recalculate(); }
        }
        public ushort? SP2
        {
            get { return sp2; }
            set { sp2 = value; Recalculate(); }
        }
        public ushort HystereseWertSP1
        {
            get { return hystereseWertSP1; }
            set { hystereseWertSP1 = value; Recalculate(); }
        }
        public HystereseArt_ HystereseArtSP1
        {
            get { return hystereseArtSP1; }
            set { hystereseArtSP1 = value; Recalculate(); }
        }
        public ushort HystereseWertSP2
        {
            get { return hystereseWertSP2; }
            set { hystereseWertSP2 = value; Recalculate(); }
        }
        public HystereseArt_ HystereseArtSP2
        {
            get { return hystereseArtSP2; }
            set { hystereseArtSP2 = value; Recalculate(); }
        }
        /// <summary>
        /// Not followed by Recalculate; the mode is only read in DrawMe, so the next paint uses it.
        /// </summary>
        public Schaltbetriebsart_ Schaltbetriebsart
        {
            get { return schaltBetriebsart; }
            set { schaltBetriebsart = value; }
        }

        #endregion

        #region Ctor
        /// <summary>
        /// Sets the inherited range fields; 1300 minus 300 is positive, so the range check passes.
        /// No geometry exists until a setter triggers Recalculate.
        /// </summary>
        public Switch(ushort pin)
        {
            this.pin = pin;
            blindzone = 300;
            erfassung = 1300;
        }
        #endregion

        #region DrawMe
        /// <summary>
        /// Paints in layers: name, baseline, bands, then markers and labels, so markers stay on top
        /// of the bands.
        /// </summary>
        public override void DrawMe(Graphics gr)
        {
            if (!show)
                return;

            

            // The name is centred horizontally and raised 20 pixels above the vertical centre.
            SizeF size = gr.MeasureString(backgroundStr, backgroundfont);
            backgroundStringLocation = new PointF(
                    x + (width - size.Width) / 2,
                    y - 20 + (height - size.Height) / 2);
            gr.DrawString(backgroundStr, backgroundfont, this.backstringColor, backgroundStringLocation);
            gr.DrawLine(Pens.Gray, intervalStart, intervalEnd); //unten

            // After a failed recalculation the cached shapes are left from earlier, so nothing
            // past the baseline is drawn.
            if (errorOnRecalc)
                return;


            if (drawHystereseSP1)
            {
                if (schaltBetriebsart == Schaltbetriebsart_.EinSchaltpunkt || schaltBetriebsart == Schaltbetriebsart_.ZweiSchaltpunkte)
                {
                    gr.FillRectangle(hystBrush, hystereseRectSP1);
                    gr.DrawPath(Pens.Black, hystereseSP1_Borders); 
                }
            }

            if (drawHystereseSP2 && schaltBetriebsart == Schaltbetriebsart_.ZweiSchaltpunkte)
            {
                gr.FillRectangle(hystBrush, hystereseRectSP2);
                gr.DrawPath(Pens.Black, hystereseSP2_Borders);
            }

            // These stay zero-sized at the origin when the SP1 label is not drawn, and the overlap
            // test below then uses that empty rectangle.
            PointF start = new PointF(0, 0);
            SizeF startSize = new SizeF(0, 0);

            SizeF endSize;
            PointF end;

            RectangleF startRect;
            RectangleF endRect; 
            #region Erstellung eines Spanning-Rechtecks
            if (sp1 != null)
            {
                if (schaltBetriebsart == Schaltbetriebsart_.EinSchaltpunkt || schaltBetriebsart == Schaltbetriebsart_.ZweiSchaltpunkte)
                {
                    gr.FillRectangle(Brushes.Red, S1Rect);
                    startSize = gr.MeasureString(startStr, font);
                    // Label is centred under the marker, just below its bottom at the baseline.
                    start = new PointF(S1Rect.Location.X - startSize.Width / 2, S1Rect.Location.Y + S1Rect.Height);
                    gr.DrawString(startStr, font, Brushes.Black, start);
                }
            }
            if (sp2 != null && schaltBetriebsart == Schaltbetriebsart_.ZweiSchaltpunkte)
            {
                gr.FillRectangle(Brushes.Red, S2Rect);
                endSize = gr.MeasureString(endStr, font);
                end = new PointF(S2Rect.Location.X - endSize.Width / 2, S2Rect.Location.Y + S2Rect.Height);
                
                
                startRect = new RectangleF(start, startSize);
                endRect = new RectangleF(end, endSize);
                // When the two labels overlap, for example with switch points close together, the
                // SP2 label moves down by the SP1 label height less 3 pixels so both stay
                // readable.
                if (endRect.IntersectsWith(startRect))
                {
                    end.Y += startSize.Height-3; //hier die -3 einfügen, da die Schrifthöhen unproportional sind
                }
                gr.DrawString(endStr, font, Brushes.Black, end);
            }
            #endregion

        }
        #endregion

        #region Recalculate
        /// <summary>
        /// Zeichenbereich berechnen.
        /// </summary>
        protected override void Recalculate() 
        {
            // Cleared first so that a later valid range recovers from an earlier failure.
            errorOnRecalc = false;

            // Only these two output names change the colour; any other name keeps the previous
            // brush.
            if (schaltausgang == "SCHALTAUSGANG1")
                backstringColor = new SolidBrush(STRINGCOLOR_SCHALTAUSGANG1);
            else if(schaltausgang == "SCHALTAUSGANG2")
                backstringColor = new SolidBrush(STRINGCOLOR_SCHALTAUSGANG2);

            //Grundlegende Werte
            if ((erfassung - blindzone) <= 0 || erfassung == 0)
            {
                errorOnRecalc = true;
                return;
            }
            intervalStart = new PointF(x, y + height - offsetBottom);
            intervalEnd = new PointF(x + width, y + height - offsetBottom);
            hystereseHeigth = (height - offsetBottom);

            float sp1PosX, sp2PosX; //x-Position der cursor (sp ist linker Würfel, sp2 der rechte Würfel)
            float factor = 0;
            try
            {
                factor = ((width - offsetErfassung) / (erfassung)); //pixel/mm
            }
            catch(Exception)
            {
                return;
            }
            float hysereseVecSp1, hysereseVecSp2;

            #region Berechnung Hysteresebereich des Schaltwert 1
            if (sp1 != null)
            {
                startStr = sp1.ToString() + " mm";
                // With factor 0.4 and SP1 = 500 mm, the marker centre lies 200 pixels right of x.
                sp1PosX = x + (factor) * sp1.Value;
                // Marker is 4 pixels wide, centred on that position, and 15 pixels tall, standing
                // on the baseline.
                S1Rect = new RectangleF(new PointF(sp1PosX - 2, (y + height - offsetBottom) - 15), new SizeF(4, 15));
                // Band width in pixels: 50 mm at factor 0.4 gives 20 pixels.
                hysereseVecSp1 = factor * hystereseWertSP1;
                // Fern starts the band at the marker and Nah ends it there; with 20 pixels,
                // Symmetrisch starts 10 pixels left of the marker.
                switch (hystereseArtSP1)
                {
                    // The band rectangle keeps its old values here; only the flag stops it from
                    // being drawn.
                    case HystereseArt_.Aus:
                        drawHystereseSP1 = false;
                        break;
                    case HystereseArt_.Fern:
                        drawHystereseSP1 = true;
                        hystereseRectSP1.Location = new PointF(sp1PosX, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP1.Width = hysereseVecSp1;
                        hystereseRectSP1.Height = hystereseHeigth;
                        break;
                    case HystereseArt_.Nah:
                        drawHystereseSP1 = true;
                        hystereseRectSP1.Location = new PointF(sp1PosX - hysereseVecSp1, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP1.Width = hysereseVecSp1;
                        hystereseRectSP1.Height = hystereseHeigth;
                        break;
                    case HystereseArt_.Symmetrisch:
                        drawHystereseSP1 = true;
                        hystereseRectSP1.Location = new PointF(sp1PosX - hysereseVecSp1 / 2, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP1.Width = hysereseVecSp1;
                        hystereseRectSP1.Height = hystereseHeigth;
                        break;
                }

                // Built as two separate closed figures, one vertical line per side, so DrawPath
                // outlines only the band's left and right edges.
                hystereseSP1_Borders = new GraphicsPath();
                hystereseSP1_Borders.AddLine(hystereseRectSP1.Location, new PointF(hystereseRectSP1.Location.X, hystereseRectSP1.Location.Y + hystereseRectSP1.Height));
                hystereseSP1_Borders.CloseFigure();
                hystereseSP1_Borders.AddLine(hystereseRectSP1.Location.X + hystereseRectSP1.Width, hystereseRectSP1.Y, hystereseRectSP1.Location.X + hystereseRectSP1.Width, hystereseRectSP1.Y + hystereseRectSP1.Height);
                hystereseSP1_Borders.CloseFigure();
            }
            else
                drawHystereseSP1 = false;
            #endregion

            #region Berechnung Hysteresebereich des Schaltwert 2
            // Same steps as for SP1, filling the SP2 marker, label, band and border fields.
            if (sp2 != null)
            {
                endStr = sp2.ToString() + " mm";
                sp2PosX = x + (factor) * sp2.Value;
                S2Rect = new RectangleF(new PointF(sp2PosX - 2, (y + height - offsetBottom) - 15), new SizeF(4, 15));
                hysereseVecSp2 = factor * hystereseWertSP2;
                switch (hystereseArtSP2)
                {
                    case HystereseArt_.Aus:
                        drawHystereseSP2 = false;
                        break;
                    case HystereseArt_.Fern:
                        drawHystereseSP2 = true;
                        hystereseRectSP2.Location = new PointF(sp2PosX, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP2.Width = hysereseVecSp2;
                        hystereseRectSP2.Height = hystereseHeigth;
                        break;
                    case HystereseArt_.Nah:
                        drawHystereseSP2 = true;
                        hystereseRectSP2.Location = new PointF(sp2PosX - hysereseVecSp2, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP2.Width = hysereseVecSp2;
                        hystereseRectSP2.Height = hystereseHeigth;
                        break;
                    case HystereseArt_.Symmetrisch:
                        drawHystereseSP2 = true;
                        hystereseRectSP2.Location = new PointF(sp2PosX - hysereseVecSp2 / 2, y + height - offsetBottom - hystereseHeigth);
                        hystereseRectSP2.Width = hysereseVecSp2;
                        hystereseRectSP2.Height = hystereseHeigth;
                        break;
                }

                hystereseSP2_Borders = new GraphicsPath();
                hystereseSP2_Borders.AddLine(hystereseRectSP2.Location, new PointF(hystereseRectSP2.Location.X, hystereseRectSP2.Location.Y + hystereseRectSP2.Height));
                hystereseSP2_Borders.CloseFigure();
                hystereseSP2_Borders.AddLine(hystereseRectSP2.Location.X + hystereseRectSP2.Width, hystereseRectSP2.Y, hystereseRectSP2.Location.X + hystereseRectSP2.Width, hystereseRectSP2.Y + hystereseRectSP2.Height);
                hystereseSP2_Borders.CloseFigure();
            }
            else
                drawHystereseSP2 = false;


            #endregion
        }
        #endregion
        #region Hit
        /// <summary>
        /// Reports no hit for any point.
        /// </summary>
        public override bool Hit(PointF point)
        {
            return false;
        }
        #endregion
    }
}
