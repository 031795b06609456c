/*
 * Draws the blind zone and the detection range as two translucent bands placed side by side to
 * scale in millimetres. Recalculate turns the inherited position, size and distance values into
 * the two rectangles and their labels, and DrawMe paints them only after a successful
 * recalculation.
 */
using System;
using System.Drawing;

namespace GalveRix.UsrCtrls.SensorView
{
    /// <summary>
    /// Blindzone und Erfassungsbereich als Band unter den Ausgängen
    /// </summary>
    class Interval : DrawingBase
    {
        #region Private Fields

        /// <summary>
        /// Height kept free below the band for the millimetre labels.
        /// </summary>
        private float offsetBottom = 15;
        /// <summary>
        /// Starts true, so nothing is drawn until Recalculate has succeeded once.
        /// </summary>
        bool errorOnRecalc = true;
        Font font = new Font("Arial", 8, FontStyle.Regular);
        String blindzoneStr = String.Empty;
        String erfassungStr = String.Empty;
        RectangleF blindzoneRect = new RectangleF();
        RectangleF erfassungRect = new RectangleF();
        /// <summary>
        /// Alpha 120 of 255 lets whatever lies beneath show through both bands.
        /// </summary>
        SolidBrush blindzoneBrush = new SolidBrush(Color.FromArgb(120, 128, 128, 128));
        SolidBrush erfassungBrush = new SolidBrush(Color.FromArgb(120, 0, 160, 0));

        #endregion

        #region DrawMe
        public override void DrawMe(Graphics gr)
        {
            if (!show || errorOnRecalc)
                return;

            gr.FillRectangle(blindzoneBrush, blindzoneRect);
            gr.FillRectangle(erfassungBrush, erfassungRect);
            gr.DrawRectangle(Pens.Gray, blindzoneRect.X, blindzoneRect.Y, blindzoneRect.Width, blindzoneRect.Height);
            gr.DrawRectangle(Pens.Gray, erfassungRect.X, erfassungRect.Y, erfassungRect.Width, erfassungRect.Height);

            SizeF size = gr.MeasureString(blindzoneStr, font);
            // Each label is centred under an edge of the detection band: the blind zone value
            // under its left edge, the detection value under its right edge.
            gr.DrawString(blindzoneStr, font, Brushes.Black, erfassungRect.X - size.Width / 2, erfassungRect.Bottom);
            size = gr.MeasureString(erfassungStr, font);
            gr.DrawString(erfassungStr, font, Brushes.Black, erfassungRect.Right - size.Width / 2, erfassungRect.Bottom);
        }
        #endregion

        #region Recalculate
        /// <summary>
        /// Zeichenbereich berechnen.
        /// </summary>
        protected override void Recalculate()
        {
            // Cleared first so that an earlier failure does not keep hiding a now valid band.
            errorOnRecalc = false;

            //Grundlegende Werte
            if (erfassung == 0 || erfassung <= blindzone)
            {
                // A zero range would divide by zero below, and a range no larger than the blind
                // zone leaves no detection band to draw.
                errorOnRecalc = true;
                return;
            }
            // Example: width 500, offsetErfassung 100, erfassung 400 give 1 pixel per mm; blind
            // zone 50 then makes a band 50 wide, and the detection band starts at x + 50 and is
            // 350 wide.
            float factor = (width - offsetErfassung) / erfassung; //pixel/mm
            float bandHeight = height - offsetBottom;

            blindzoneRect = new RectangleF(x, y, factor * blindzone, bandHeight);
            erfassungRect = new RectangleF(x + factor * blindzone, y, factor * (erfassung - blindzone), bandHeight);
            blindzoneStr = blindzone.ToString() + " mm";
            erfassungStr = erfassung.ToString() + " mm";
        }
        #endregion

        #region Hit
        public override bool Hit(PointF point)
        {
            // Reports no hit for any point.
            return false;
        }
        #endregion
    }
}
