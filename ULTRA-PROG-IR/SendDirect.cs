/*
 * A modal question offers three choices. ShowModal creates the dialog, shows it, reads the stored
 * choice, disposes the dialog and returns the choice. Download and Upload share btn_Click, which
 * stores the choice and ends the dialog. Enter picks Download. The cancel button, Escape or
 * closing the window leave the default Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace GalveRix
{
    /// <summary>
    /// Frage beim Einschalten von "Sofort schreiben": geänderte Werte in den Sensor schreiben (Download)
    /// oder aus dem Sensor lesen (Upload)
    /// </summary>
    public class SendDirect : System.Windows.Forms.Form
    {
        public enum SendDialogResult
        {
            Cancel,
            Download,
            Upload
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_Download;
        private System.Windows.Forms.Button btn_Upload;
        private System.Windows.Forms.Button btn_Abbrechen;
        /// <summary>
        /// Stays Cancel unless Download or Upload was clicked.
        /// </summary>
        private SendDialogResult result = SendDialogResult.Cancel;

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
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Download = new System.Windows.Forms.Button();
            this.btn_Upload = new System.Windows.Forms.Button();
            this.btn_Abbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // btn_Download
            // 
            this.btn_Download.Location = new System.Drawing.Point(12, 65);
            this.btn_Download.Name = "btn_Download";
            this.btn_Download.Size = new System.Drawing.Size(105, 23);
            this.btn_Download.TabIndex = 1;
            this.btn_Download.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Upload
            // 
            this.btn_Upload.Location = new System.Drawing.Point(125, 65);
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.Size = new System.Drawing.Size(105, 23);
            this.btn_Upload.TabIndex = 2;
            this.btn_Upload.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Abbrechen
            // 
            this.btn_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Abbrechen.Location = new System.Drawing.Point(238, 65);
            this.btn_Abbrechen.Name = "btn_Abbrechen";
            this.btn_Abbrechen.Size = new System.Drawing.Size(105, 23);
            this.btn_Abbrechen.TabIndex = 3;
            // 
            // SendDirect
            // 
            this.AcceptButton = this.btn_Download;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Abbrechen;
            this.ClientSize = new System.Drawing.Size(355, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Download);
            this.Controls.Add(this.btn_Upload);
            this.Controls.Add(this.btn_Abbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendDirect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SendDirect";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Private, so the dialog is only created through ShowModal.
        /// </summary>
        private SendDirect()
        {
            InitializeComponent();
            this.Text = Lang.MESSAGE_FRAGE;
            label1.Text = Lang.WERTE_SCHREIBEN_LESEN;
            btn_Download.Text = Lang.WERTE_SCHREIBEN_DOWNLOAD;
            btn_Upload.Text = Lang.WERTE_SCHREIBEN_UPLOAD;
            btn_Abbrechen.Text = Lang.WERTE_SCHREIBEN_ABBRECHEN;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // Any sender other than btn_Download counts as Upload; only these two buttons are
            // wired to this handler.
            if (sender == btn_Download)
                result = SendDialogResult.Download;
            else
                result = SendDialogResult.Upload;
            // Setting DialogResult ends ShowDialog.
            DialogResult = DialogResult.OK;
        }

        public static SendDialogResult ShowModal()
        {
            SendDirect dialog = new SendDirect();
            dialog.ShowDialog();
            // Read before Dispose and returned in place of the form's DialogResult.
            SendDialogResult result = dialog.result;
            dialog.Dispose();
            return result;
        }
    }
}
