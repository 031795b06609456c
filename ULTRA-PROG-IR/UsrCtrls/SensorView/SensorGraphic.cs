/*
 * Draws the sensor as a grey housing with a dark transducer strip on its right side and gives the
 * x position where that strip ends. Recalculate derives both rectangles from the inherited
 * position and height, and DrawMe paints them while show is set.
 */
using System;
using System.Drawing;

namespace GalveRix.UsrCtrls.SensorView
{
    /// <summary>
    /// Der Sensor (Gehäuse mit Wandler) links in der Sensoransicht
    /// </summary>
    class SensorGraphic : DrawingBase
    {
        #region Private Fields

        /// <summary>
        /// Total width of housing plus transducer, in pixels.
        /// </summary>
        private float sensorWidth = 70;
        RectangleF housingRect = new RectangleF();
        RectangleF transducerRect = new RectangleF();

        #endregion

        #region Public Fields

        /// <summary>
        /// x-Position der Wandleroberfläche: hier beginnt der Erfassungsbereich (0 mm)
        /// </summary>
        public float XCoordOfEndOfTransducer
        {
            // Right edge of the transducer strip, i.e. of the whole 70-pixel drawing.
            get { return x + sensorWidth; }
        }

        #endregion

        #region DrawMe
        public override void DrawMe(Graphics gr)
        {
            if (!show)
                return;

            gr.FillRectangle(Brushes.LightGray, housingRect);
            gr.DrawRectangle(Pens.Gray, housingRect.X, housingRect.Y, housingRect.Width, housingRect.Height);
            gr.FillRectangle(Brushes.DimGray, transducerRect);
        }
        #endregion

        #region Recalculate
        /// <summary>
        /// Zeichenbereich berechnen.
        /// </summary>
        protected override void Recalculate()
        {
            // The housing takes the first 62 of the 70 pixels at full height.
            housingRect = new RectangleF(x, y, sensorWidth - 8, height);
            // An 8-pixel strip, half as high and centred: with height 40 it runs from y + 10 to y
            // + 30.
            transducerRect = new RectangleF(x + sensorWidth - 8, y + height / 4, 8, height / 2);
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
