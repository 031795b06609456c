/*
 * Drawing objects store their position and size as floats. Setting Location or Size writes the
 * protected fields and raises LocationChanged or SizeChanged with the new values, even when
 * nothing changed. X, Y, Width and Height are read-only views. Subclasses read the fields in
 * DrawMe; writing them directly raises no event.
 */
using System.Drawing;

namespace Draw
{
    /// <summary>
    /// Basis aller Zeichenobjekte: Position und Groesse, meldet deren Aenderung
    /// </summary>
    public abstract class DrawBase
    {
        public delegate void LocationChangedDel(object sender, float X, float Y);
        public delegate void SizeChangedDel(object sender, float width, float height);

        public event LocationChangedDel LocationChanged;
        public event SizeChangedDel SizeChanged;

        /// <summary>
        /// Subclasses can change these without raising LocationChanged or SizeChanged.
        /// </summary>
        protected float x, y;
        protected float width, height;

        public PointF Location
        {
            get { return new PointF(x, y); }
            set
            {
                x = value.X; y = value.Y;
                if (LocationChanged != null)
                {
                    LocationChanged(this, x, y);
                }
            }
        }
        public SizeF Size
        {
            get { return new SizeF(width, height); }
            set
            {
                width = value.Width; height = value.Height;
                if (SizeChanged != null)
                {
                    SizeChanged(this, width, height);
                }
            }
        }
        public float X
        {
            get { return x; }
        }
        public float Y
        {
            get { return y; }
        }
        public float Width
        {
            get { return width; }
        }
        public float Height
        {
            get { return height; }
        }

        public abstract void DrawMe(Graphics gr);
    }
}
