/*
 * A control plots each channel's distance values against the time they arrived, scrolling left at
 * pixPerSec. A 40 ms timer repaints the control, so the chart keeps moving even when no values
 * come in. The right dialPercent of the width belongs to the Dial object, which is sized in
 * OnResize and drawn after the chart. NewChannelValue stamps each value with DateTime.Now. OnPaint
 * turns the age of each value into an x position and drops values that have scrolled past the left
 * edge. Channels are found by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Recorder
{
    /// <summary>
    /// Linienschreiber: Entfernung jedes Kanals ueber der Zeit, rollt mit PixPerSec nach links;
    /// rechts daneben die Signalstaerke jedes Kanals (Dial)
    /// </summary>
    public class LineRecorder : UserControl
    {
        /// <summary>
        /// Values are appended as they arrive, so the list is ordered oldest first.
        /// </summary>
        class Channel
        {
            public string Name;
            public Color Color;
            public List<KeyValuePair<DateTime, int>> Values = new List<KeyValuePair<DateTime, int>>();
        }

        /// <summary>
        /// Colors are assigned by channel index modulo 5, so a sixth channel is blue again.
        /// </summary>
        static Color[] channelColors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.DarkViolet };

        List<Channel> channels = new List<Channel>();
        Dial dial = new Dial();
        Timer scrollTimer = new Timer();
        float dialPercent = 0.2f;
        int pixPerSec = 75;
        /// <summary>
        /// The full-scale distance in mm. Larger values plot above the top edge and are clipped.
        /// </summary>
        int channelMax = 1000;
        bool expert;

        public LineRecorder()
        {
            DoubleBuffered = true;
            BackColor = Color.White;

            // 40 ms gives 25 repaints per second.
            scrollTimer.Interval = 40;
            scrollTimer.Tick += scrollTimer_Tick;
            scrollTimer.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scrollTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Vorschub in Pixel pro Sekunde
        /// </summary>
        public int PixPerSec
        {
            get { return pixPerSec; }
            set { pixPerSec = value; Invalidate(); }
        }

        public void AddChannel(string channelName, string dialName)
        {
            Channel c = new Channel();
            c.Name = channelName;
            // The color depends on the current count, so after RemoveChannels the colors start
            // again with blue.
            c.Color = channelColors[channels.Count % channelColors.Length];
            channels.Add(c);

            dial.AddDial(dialName);
            // Applied again after each AddDial, so a new dial matches the current expert setting.
            dial.SetExpertMode(expert);
            Invalidate();
        }

        public void RemoveChannels()
        {
            channels.Clear();
            dial.RemoveDials();
            Invalidate();
        }

        /// <summary>
        /// Vollausschlag der Entfernung in mm
        /// </summary>
        public void SetChannelMax(int max)
        {
            channelMax = max;
            Invalidate();
        }

        public void SetExpert(bool exp)
        {
            expert = exp;
            dial.SetExpertMode(exp);
            Invalidate();
        }

        /// <summary>
        /// neuer Wert eines Kanals (Entfernung in mm) und seiner Signalstaerke (%); unbekannte Kanaele werden ignoriert
        /// </summary>
        public void NewChannelValue(string channelName, int value, string dialName, int dialValue)
        {
            // With duplicate names only the first channel receives values. The dial value is
            // updated only when a channel is found.
            foreach (Channel c in channels)
            {
                if (c.Name == channelName)
                {
                    c.Values.Add(new KeyValuePair<DateTime, int>(DateTime.Now, value));
                    dial.NewDialValue(dialName, dialValue);
                    return;
                }
            }
        }

        void scrollTimer_Tick(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A client width of 500 gives a dial 100 wide at x = 400, leaving 400 px for the
            // chart.
            float dialWidth = ClientSize.Width * dialPercent;
            dial.Size = new SizeF(dialWidth, ClientSize.Height);
            dial.Location = new PointF(ClientSize.Width - dialWidth, 0);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            RectangleF chart = new RectangleF(0, 0, ClientSize.Width - dial.Width, ClientSize.Height);
            DateTime now = DateTime.Now;

            // The clip keeps the plot lines and the legend out of the dial area.
            g.SetClip(chart);

            // Sekundenlinien, rollen mit
            double seconds = now.Ticks / (double)TimeSpan.TicksPerSecond;
            // The fraction of the current second sets the offset. With pixPerSec 75 and a fraction
            // of 0.4, the first line sits 30 px left of the right edge and the next ones every 75
            // px, so the lines move with the data.
            for (float xs = chart.Right - (float)((seconds - Math.Floor(seconds)) * pixPerSec); xs > chart.Left; xs -= pixPerSec)
            {
                g.DrawLine(Pens.Gainsboro, xs, chart.Top, xs, chart.Bottom);
            }

            // Entfernungslinien mit Beschriftung in cm
            for (int i = 1; i < 4; i++)
            {
                // Three lines at 1/4, 1/2 and 3/4 of the height; with channelMax 1000 they read
                // 25.0, 50.0 and 75.0 cm.
                float ys = chart.Bottom - chart.Height * i / 4;
                g.DrawLine(Pens.Gainsboro, chart.Left, ys, chart.Right, ys);
                g.DrawString(string.Format("{0:0.0} cm", channelMax / 10f * i / 4), Font, Brushes.Gray, chart.Left + 2, ys);
            }

            for (int n = 0; n < channels.Count; n++)
            {
                Channel c = channels[n];
                List<PointF> points = new List<PointF>();
                int i;
                // The loop walks from newest to oldest and stops after the first point left of the
                // chart. That point is kept so the line reaches the edge.
                for (i = c.Values.Count - 1; i >= 0; i--)
                {
                    // A value 2 s old with pixPerSec 75 lies 150 px left of the right edge.
                    float xv = chart.Right - (float)(now - c.Values[i].Key).TotalSeconds * pixPerSec;
                    points.Add(new PointF(xv, chart.Bottom - chart.Height * c.Values[i].Value / channelMax));
                    if (xv < chart.Left)
                    {
                        break;
                    }
                }
                // aus dem Bild gerollte Werte verwerfen
                if (i > 0)
                {
                    c.Values.RemoveRange(0, i);
                }
                using (Pen pen = new Pen(c.Color, 2f))
                {
                    // DrawLines needs at least two points, so a single value draws no line.
                    if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                    // Legende
                    float yl = chart.Top + 4 + n * (Font.Height + 2);
                    g.DrawLine(pen, chart.Right - 110, yl + Font.Height / 2, chart.Right - 90, yl + Font.Height / 2);
                    g.DrawString(c.Name, Font, Brushes.Black, chart.Right - 86, yl);
                }
            }

            // The clip is reset so that the separator and the dial can draw outside the chart.
            g.ResetClip();
            g.DrawLine(Pens.DarkGray, chart.Right, chart.Top, chart.Right, chart.Bottom);
            dial.DrawMe(g);
        }
    }
}
