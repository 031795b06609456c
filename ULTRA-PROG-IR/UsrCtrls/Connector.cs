/*
 * Draws a black antialiased ellipse that fills the control. The bounding rectangle is rebuilt on
 * each resize and used on each paint.
 */
namespace GalveRix.UsrCtrls
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public partial class Connector : System.Windows.Forms.UserControl
	{
		private RectangleF clientRect;
		private Pen pn;

		public Connector()
		{
			this.InitializeComponent();
			clientRect = new RectangleF();
			pn = new Pen(Brushes.Black);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// One pixel is taken off the width and height so the ellipse's right and bottom edges
			// stay inside the drawable area.
			clientRect = new RectangleF(0, 0, Width-1, Height-1);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			base.OnPaint(e);
			e.Graphics.DrawEllipse(pn, clientRect);
		}
	}
}
