/*
 * A modal picker lists the given files by name without extension. Selecting an entry loads that
 * sensor by name through PXProg_FileMgmt.LoadSensor and shows its MLFB and description. OK is
 * enabled only after a successful load. OK, Enter and a double-click all use btn_OK_Click, which
 * accepts only while OK is enabled. ShowModal returns the chosen name, or null on cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System;

namespace GalveRix
{
    /// <summary>
    /// Sensorkatalog: Auswahl einer Sensorbeschreibung aus der Datenbank (Verzeichnis "sensors")
    /// </summary>
    public class SensorKatalog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_Auswahl;
        private System.Windows.Forms.ListBox lb_Sensoren;
        private System.Windows.Forms.Label lbl_Beschreibung;
        private System.Windows.Forms.TextBox tb_Beschreibung;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Abbrechen;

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
            this.lbl_Auswahl = new System.Windows.Forms.Label();
            this.lb_Sensoren = new System.Windows.Forms.ListBox();
            this.lbl_Beschreibung = new System.Windows.Forms.Label();
            this.tb_Beschreibung = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Abbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Auswahl
            // 
            this.lbl_Auswahl.AutoSize = true;
            this.lbl_Auswahl.Location = new System.Drawing.Point(12, 9);
            this.lbl_Auswahl.Name = "lbl_Auswahl";
            this.lbl_Auswahl.TabIndex = 0;
            // 
            // lb_Sensoren
            // 
            this.lb_Sensoren.Location = new System.Drawing.Point(12, 28);
            this.lb_Sensoren.Name = "lb_Sensoren";
            this.lb_Sensoren.Size = new System.Drawing.Size(180, 212);
            this.lb_Sensoren.TabIndex = 1;
            this.lb_Sensoren.SelectedIndexChanged += new System.EventHandler(this.lb_Sensoren_SelectedIndexChanged);
            this.lb_Sensoren.DoubleClick += new System.EventHandler(this.btn_OK_Click);
            // 
            // lbl_Beschreibung
            // 
            this.lbl_Beschreibung.AutoSize = true;
            this.lbl_Beschreibung.Location = new System.Drawing.Point(205, 9);
            this.lbl_Beschreibung.Name = "lbl_Beschreibung";
            this.lbl_Beschreibung.TabIndex = 2;
            // 
            // tb_Beschreibung
            // 
            this.tb_Beschreibung.Location = new System.Drawing.Point(205, 28);
            this.tb_Beschreibung.Multiline = true;
            this.tb_Beschreibung.Name = "tb_Beschreibung";
            this.tb_Beschreibung.ReadOnly = true;
            this.tb_Beschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_Beschreibung.Size = new System.Drawing.Size(300, 212);
            this.tb_Beschreibung.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(319, 250);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(90, 23);
            this.btn_OK.TabIndex = 4;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Abbrechen
            // 
            this.btn_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Abbrechen.Location = new System.Drawing.Point(415, 250);
            this.btn_Abbrechen.Name = "btn_Abbrechen";
            this.btn_Abbrechen.Size = new System.Drawing.Size(90, 23);
            this.btn_Abbrechen.TabIndex = 5;
            // 
            // SensorKatalog
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Abbrechen;
            this.ClientSize = new System.Drawing.Size(517, 285);
            this.Controls.Add(this.lbl_Auswahl);
            this.Controls.Add(this.lb_Sensoren);
            this.Controls.Add(this.lbl_Beschreibung);
            this.Controls.Add(this.tb_Beschreibung);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Abbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorKatalog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SensorKatalog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private SensorKatalog(List<string> files)
        {
            InitializeComponent();
            this.Text = Lang.ADD_SENSOR_TITLE;
            lbl_Auswahl.Text = Lang.ADD_SENSOR_AUSWAHL;
            lbl_Beschreibung.Text = Lang.ADD_SENSOR_BESCHREIBUNG;
            btn_OK.Text = Lang.ADD_SENSOR_OK;
            btn_Abbrechen.Text = Lang.ADD_SENSOR_ABBRECHEN;
            // Only names are kept, so files with the same name in different folders or with
            // different extensions appear twice and load the same sensor.
            foreach (string file in files)
                lb_Sensoren.Items.Add(Path.GetFileNameWithoutExtension(file));
        }

        private void lb_Sensoren_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first, so a failed load or an empty selection leaves OK disabled and the text
            // empty.
            btn_OK.Enabled = false;
            tb_Beschreibung.Text = "";
            if (lb_Sensoren.SelectedItem == null)
                return;
            // LoadSensor is given the name without extension; null means loading failed.
            PXSonicSensor sensor = PXProg_FileMgmt.LoadSensor((string)lb_Sensoren.SelectedItem);
            if (sensor == null)
            {
                tb_Beschreibung.Text = Lang.MESSAGE_DATEI_LADEN_FEHLER;
                return;
            }
            // An empty description is replaced by a fallback text; any other description is passed
            // through Lang.TranslateXML.
            string beschreibung = (sensor.Beschreibung != "") ? Lang.TranslateXML(sensor.Beschreibung) : Lang.SENSOR_DB_BESCHREIBUNG_FEHLER;
            // A multiline TextBox needs CRLF. Turning every CRLF into LF and then every LF into
            // CRLF makes "a\r\nb\nc" into "a\r\nb\r\nc" without doubling any CR.
            tb_Beschreibung.Text = sensor.MLFB + "\r\n\r\n" + beschreibung.Replace("\r\n", "\n").Replace("\n", "\r\n");
            btn_OK.Enabled = true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A double-click on the list reaches this handler even while OK is disabled, so an
            // entry that failed to load does not close the dialog.
            if (btn_OK.Enabled)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// zeigt den Katalog
        /// </summary>
        /// <param name="files">Dateien der Datenbank</param>
        /// <returns>Name der gewählten Sensorbeschreibung (ohne Endung), null bei Abbruch</returns>
        public static string ShowModal(List<string> files)
        {
            SensorKatalog dialog = new SensorKatalog(files);
            string name = null;
            // OK can only be set after a successful load, so the selected name has a loadable
            // file; it is read before Dispose.
            if (dialog.ShowDialog() == DialogResult.OK)
                name = (string)dialog.lb_Sensoren.SelectedItem;
            dialog.Dispose();
            return name;
        }
    }
}
