/*
 * Shows a line-recorder control from PXProg_LinienschreiberLib inside a modal dialog. ShowModal
 * stores the library instance in a static field. It then builds the form, whose private
 * constructor hands that instance, the form itself and the caller's settings to a new
 * UC_Linienschreiber. After the dialog closes, Release detaches the control, asks it to release
 * the library and disposes the form. The bool from ReleaseLibrary is kept in a second static field
 * and returned by ShowModal. The library field must therefore be set before the constructor runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PXProg_LinienschreiberLib;

namespace GalveRix
{
    /// <summary>
    /// Linienschreiber
    /// </summary>
    public class GalveRix_Linienschreiber : System.Windows.Forms.Form
    {
        /// <summary>
        /// Result of the control's ReleaseLibrary for the last dialog. It is static so ShowModal
        /// can still read it after the form has been disposed.
        /// </summary>
        static bool rereadSensor = false;
        private System.ComponentModel.IContainer components;
        private PXProg_LinienschreiberLib.UC_Linienschreiber linienschreiber;
        /// <summary>
        /// Set by ShowModal just before the private constructor reads it to create the control.
        /// </summary>
        private static PXProg_Lib galverixLib_Instance;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code des Windows-Formular-Designers

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung - 
        /// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalveRix_Linienschreiber));
            this.SuspendLayout();
            // 
            // GalveRix_Linienschreiber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 378);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GalveRix_Linienschreiber";
            this.Text = "_ultra-prog-ir linienschreiber";
            this.ResumeLayout(false);
           
        }
        #endregion

        private void SetText()
        {
            this.Text = Lang.LS_TITLE;
        }

        #region Konstruktor / Destruktor

        /// <summary>
        ///  nur ShowModal macht neue Instanzen dieser Klasse
        /// </summary>
        private GalveRix_Linienschreiber(bool collRunning, UInt16 erfassung, bool expert, string[] s_params)
        {
            this.InitializeComponent();
            this.SetText();
            this.linienschreiber = new UC_Linienschreiber(GalveRix_Linienschreiber.galverixLib_Instance, this, collRunning, 
                                                                            erfassung, expert, s_params);
            // The client area takes the control's initial size before the control is docked, so
            // the dialog opens at the control's own size.
            this.ClientSize = this.linienschreiber.Size;
            this.linienschreiber.Dock = DockStyle.Fill;
            this.linienschreiber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.linienschreiber);
        }
    
        #endregion

        /// <summary>
        /// The order matters. The control is removed from the form, then asked to release the
        /// library, then dropped. The form is disposed last, after ReleaseLibrary has run.
        /// </summary>
        private void Release()
        {
            this.Controls.Remove(this.linienschreiber);
            GalveRix_Linienschreiber.rereadSensor = this.linienschreiber.ReleaseLibrary();
            this.linienschreiber = null; 
            this.Dispose(true);

        }

        public static bool ShowModal(   PXProg_Lib GalveRixLib_Instance,
                                        bool collRunning, 
                                        UInt16 erfassung,
                                        bool expertMode,
                                        string[] sensorParams)
        {
            GalveRix_Linienschreiber.galverixLib_Instance = GalveRixLib_Instance;
            GalveRix_Linienschreiber lSchreiber = new GalveRix_Linienschreiber(collRunning, erfassung,
                                                                            expertMode, sensorParams);
            // ShowDialog blocks until the dialog closes. Closing a modal form does not dispose it,
            // so Release disposes it explicitly afterwards.
            lSchreiber.ShowDialog();
            lSchreiber.Release();
            lSchreiber = null;
            return GalveRix_Linienschreiber.rereadSensor;
        }

 
    }
}
