/*
 * Abstract base for shapes drawn in the sensor view, holding their position, size, blind zone and
 * detection range. Setting Blindzone, Erfassungsbereich, Location or Size stores the value and
 * then calls the subclass's Recalculate, so derived drawing data follows each change. Subclasses
 * supply drawing through DrawMe and point hit-testing through Hit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalveRix;

namespace GalveRix.UsrCtrls.SensorView
{
    public abstract class DrawingBase
    {
        /// <summary>
        /// Shared ARGB colors with alpha 200, so anything drawn in them stays partly transparent;
        /// they are static and not readonly, so reassigning one affects every subclass.
        /// </summary>
        public static Color STRINGCOLOR_SCHALTAUSGANG1 = Color.FromArgb(200, 100, 200, 200);
        public static Color STRINGCOLOR_SCHALTAUSGANG2 = Color.FromArgb(200, 200, 100, 200);

        public static Color STRINGCOLOR_ANALOGAUSGANG1 = Color.FromArgb(200, 200, 200, 100);
        public static Color STRINGCOLOR_ANALOGAUSGANG2 = Color.FromArgb(200, 100, 200, 100);

        /// <summary>
        /// Per-instance black brush that subclasses can use in DrawMe.
        /// </summary>
        protected SolidBrush backstringColor = new SolidBrush(Color.Black);

        protected ushort blindzone;
        protected ushort erfassung;

        protected bool show = true;
        public virtual Boolean Show
        {
            get { return show; }
            set { show = value; }
        }

        protected float offsetErfassung = 30;
        protected float x, y; //Mittelpunkt des Erfassungsbereichs!
        protected float width, height;

        public ushort Blindzone
        {
            get { return blindzone; }
            // The field is stored before Recalculate runs, so the subclass computes from the new
            // value.
            set { blindzone = value; Recalculate(); }
        }

        public ushort Erfassungsbereich
        {
            get { return erfassung; }
            set { erfassung = value; Recalculate(); }
        }

        public PointF Location
        {
            get { return new PointF(x, y); }
            set
            {
                x = value.X; y = value.Y;
                Recalculate();
            }
        }
        public SizeF Size
        {
            get { return new SizeF(width, height); }
            set
            {
                width = value.Width; height = value.Height;
                Recalculate();
            }
        }
        /// <summary>
        /// Unlike Size, the Width and Height setters do not call Recalculate; derived data reflects
        /// them only after a later setter triggers it.
        /// </summary>
        public float Width
        {
            get { return width; }
            set
            {
                width = value;
            }
        }
        public float Height
        {
            get { return height; }
            set
            {
                height = value;
            }
        }

        protected abstract void Recalculate();

        public abstract void DrawMe(Graphics gr);

        /// <summary>
        /// Tests a point against the subclass's shape, for example to pick the element under the
        /// mouse.
        /// </summary>
        public abstract bool Hit(PointF point);

    }
}
