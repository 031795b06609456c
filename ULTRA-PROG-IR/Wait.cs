/*
 * Shows a single borderless, topmost wait box with a centred message and a marquee progress bar
 * while a long task runs. ShowDialogModal creates and shows the box only while the static
 * waitdialog is null. EndDialog closes it and clears the field. Calls must therefore be paired: a
 * second show before EndDialog is ignored and the first message stays.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace GalveRix
{
    /// <summary>
    /// Wait mit einer Nachricht und Fortschritt während Dauer-Aktionen
    /// anklicken: Focus erhalten
    /// </summary>
    public class Wait : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        public static Wait waitdialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 69);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(226, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Comic Sans MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(103, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Wait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(292, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Wait";
            this.ShowInTaskbar = false;
            this.Text = "Wait";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Wait(string text)
        {
            InitializeComponent();
            BackColor = Color.White;
            label1.Text = text;
            Graphics g =this.CreateGraphics();
            // Centres the measured text horizontally in the form and vertically in the space above
            // the progress bar.
            SizeF size = g.MeasureString(label1.Text, label1.Font);
            PointF loc = label1.Location;
            loc.X = (float)(Width-size.Width)/2;
            loc.Y = (float)(progressBar1.Location.Y - size.Height) / 2;
            label1.Location = new Point((int)loc.X, (int)loc.Y);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Takes focus back whenever it loses it, keeping the wait box in front.
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With no border style, a black outer frame and a light blue inner frame are drawn by
            // hand.
            Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            e.Graphics.DrawRectangle(Pens.Black, rect);
            rect = new Rectangle(1, 1, ClientRectangle.Width - 3, ClientRectangle.Height - 3);
            e.Graphics.DrawRectangle(Pens.LightBlue, rect);
            base.OnPaint(e);
        }

        public static void ShowDialogModal(Form parent, string text)
        {
            if (waitdialog == null)
            {
                waitdialog = new Wait(text);
                waitdialog.StartPosition = FormStartPosition.CenterParent;
                waitdialog.TopMost = true;
                Point pt = new Point();
                // Centres the box over the parent's bounds. Show with an owner returns at once, so
                // despite the method's name the caller keeps running.
                pt.X = (parent.Width - waitdialog.Width) / 2 + parent.Location.X;
                pt.Y = (parent.Height - waitdialog.Height) / 2 + parent.Location.Y;
                waitdialog.Location = pt;
                waitdialog.SetTopLevel(true);
                waitdialog.Show(parent);
            }
        }

        public static void EndDialog()
        {
            if (waitdialog != null)
                waitdialog.Close();
            waitdialog=null;
        }
    }
}
