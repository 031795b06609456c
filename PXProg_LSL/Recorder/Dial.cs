/*
 * Lays out a vertical stack of DialClock instances inside this drawable's bounds and draws them
 * with separator lines. Each clock occupies an equal-height slot, is sized as a square and is
 * centred in its slot. Adding or removing a dial, or a size or location change, recomputes the
 * sizes, the positions and then the separator paths, which DrawMe paints over the clocks.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Recorder
{
    class Dial : Draw.DrawBase
    {
        List<DialClock> clocks = new List<DialClock>();
        /// <summary>
        /// Fraction of the available space a clock fills, so 0.9 leaves a 10% margin.
        /// </summary>
        float sizePercent = 0.9f;

        /// <summary>
        /// Rebuilt by UpdateDialSeparators whenever the layout changes; the gray path runs one
        /// pixel below the white one.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath dialSeparatorLinesWhite = new System.Drawing.Drawing2D.GraphicsPath();
        System.Drawing.Drawing2D.GraphicsPath dialSeparatorLinesGray = new System.Drawing.Drawing2D.GraphicsPath();


        public Dial()
        {
            LocationChanged += Dial_LocationChanged;
            SizeChanged += Dial_SizeChanged;
        }

        public void RemoveDials()
        {
            clocks.Clear();
            UpdateSize(Width, Height);
            UpdateLocation(X, Y);
            UpdateDialSeparators();
        }

        /// <summary>
        /// Only one dial is removed: the loop keeps the last one whose name matches, and an unknown
        /// name leaves the list unchanged but still re-lays it out.
        /// </summary>
        public void RemoveDial(string name)
        {
            DialClock wt = null;
            foreach (DialClock d in clocks)
            {
                if (d.Name == name)
                {
                    wt = d;
                }
            }
            if (wt != null)
            {
                clocks.Remove(wt);
            }
            UpdateSize(Width, Height);
            UpdateLocation(X, Y);
            UpdateDialSeparators();
        }

        public void AddDial(string name)
        {
            clocks.Add(new DialClock(name));
            UpdateSize(Width, Height);
            UpdateLocation(X, Y);
            UpdateDialSeparators();
        }

        public void SetExpertMode(bool exp)
        {
            foreach(DialClock c in clocks)
            {
                c.Init(exp);
            }
        }

        private void UpdateDialSeparators()
        {
            dialSeparatorLinesGray = new System.Drawing.Drawing2D.GraphicsPath();
            dialSeparatorLinesWhite = new System.Drawing.Drawing2D.GraphicsPath();
            // One white and one gray line per clock at the top of its slot, so i = 0 lies on the
            // top edge of the bounds.
            for (int i = 0; i < clocks.Count; i++)
            {
                dialSeparatorLinesWhite.AddLine(X + 1, (Y) + (Height + 1) / clocks.Count * i, (X + Width), (Y) + (Height + 1) / clocks.Count * i);
                dialSeparatorLinesWhite.CloseAllFigures();
                dialSeparatorLinesGray.AddLine(X + 1, (Y) + (Height + 1) / clocks.Count * i + 1, (X + Width), (Y) + (Height + 1) / clocks.Count * i + 1);
                dialSeparatorLinesGray.CloseAllFigures();
            }
        }

        private void UpdateSize(float width, float height)
        {
            int cnt = clocks.Count;
            // Substituting 1 avoids dividing by zero; with no clocks the loop below does nothing
            // anyway.
            if (cnt == 0)
            {
                cnt = 1;
            }
            // The smaller of width and slot height decides the size; for example width 100, height
            // 300 and 3 clocks gives min(90, 90) = 90.
            float size = System.Math.Min((width * sizePercent), ((height / cnt) * sizePercent));

            for (int i = 0; i < clocks.Count; i++)
            {
                clocks[i].Size = new SizeF(size, size);

            }
            UpdateLocation(X, Y);        
        }

        /// <summary>
        /// The X and Y parameters hide the properties of the same name; callers pass either the
        /// properties or the event's new position.
        /// </summary>
        private void UpdateLocation(float X, float Y)
        {                        
            for (int i = 0; i < clocks.Count;i++)
            {
                // With height 300, 3 clocks and size 90, each slot is 100, the padding is 5, and
                // clock 1 sits at Y + 105.
                float verticalPadding = ((Height / clocks.Count) - clocks[i].Height) / 2;
                float horizontalPadding = (Width - clocks[i].Width) / 2;
                clocks[i].Location = new PointF(X + horizontalPadding, Y +  verticalPadding + (Height / clocks.Count * i));
            }
            
        }

        private void Dial_SizeChanged(object sender, float width, float height)
        {
            UpdateSize(width, height);
            UpdateDialSeparators();
        }

        private void Dial_LocationChanged(object sender, float X, float Y)
        {
            UpdateLocation(X, Y);
            UpdateDialSeparators();
        }

        /// <summary>
        /// Sets the value on the first clock with this name; an unknown name is ignored.
        /// </summary>
        public void NewDialValue(string name, int value)
        {
            for (int i = 0; i < clocks.Count;i++)
            {
                if (clocks[i].Name == name)
                {
                    clocks[i].Value = value;
                    return;
                }
            }
        }
        public override void DrawMe(Graphics gr)
        {

            foreach (DialClock c in clocks)
            {
                c.DrawMe(gr);
            }
            gr.DrawPath(Pens.White, dialSeparatorLinesWhite);
            gr.DrawPath(Pens.DarkGray, dialSeparatorLinesGray);
        }
    }
}
