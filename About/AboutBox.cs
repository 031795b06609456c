/*
 * A non-modal info window shows one text in a single label, either with a running marquee bar
 * while a query is in progress (ShowAnimation) or without it (ShowText). Both methods call Show,
 * so the same instance can first show the animation and then be switched to the final text. When
 * MyPanel reports a released B key, the window raises AktivateExpertMode. OK closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalveRix;

namespace About
{
    /// <summary>
    /// Info-Fenster (nicht modal): Geraete- und Softwareinformationen, waehrend der Abfrage eine Animation.
    /// Taste B auf dem angeklickten Panel schaltet den Expertenmodus frei.
    /// </summary>
    public class AboutBox : Form
    {
        public delegate void AktivateExpertModeDel();

        public event AktivateExpertModeDel AktivateExpertMode;

        private MyPanel panel;
        private Label lbl_Text;
        private ProgressBar progressBar;
        private Button btn_OK;

        public AboutBox()
        {
            InitializeComponent();
            // The title comes from Lang and is set after InitializeComponent, which leaves the
            // form title empty.
            this.Text = Lang.MENU_INFO;
        }

        private void InitializeComponent()
        {
            this.panel = new MyPanel();
            this.lbl_Text = new Label();
            this.progressBar = new ProgressBar();
            this.btn_OK = new Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.lbl_Text);
            this.panel.Controls.Add(this.progressBar);
            this.panel.Controls.Add(this.btn_OK);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Name = "panel";
            this.panel.MyKeyUp += new MyPanel.MyKeyUpDel(this.panel_MyKeyUp);
            // 
            // lbl_Text
            // 
            this.lbl_Text.AutoSize = true;
            this.lbl_Text.Location = new Point(12, 12);
            this.lbl_Text.Name = "lbl_Text";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 200);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(336, 16);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.Visible = false;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(273, 226);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btn_OK;
            this.ClientSize = new Size(360, 261);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// zeigt den Text mit laufender Animation, solange das Geraet abgefragt wird
        /// </summary>
        public void ShowAnimation(string text)
        {
            lbl_Text.Text = text;
            progressBar.Visible = true;
            Show();
        }

        /// <summary>
        /// zeigt die Informationen
        /// </summary>
        public void ShowText(string text)
        {
            lbl_Text.Text = text;
            progressBar.Visible = false;
            Show();
        }

        private void panel_MyKeyUp(MyPanel sender, KeyEventArgs e)
        {
            // Other keys are ignored, and nothing happens while no handler is subscribed.
            if (e.KeyCode == Keys.B && AktivateExpertMode != null)
            {
                AktivateExpertMode();
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
