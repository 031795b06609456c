/*
 * Shows two status bytes of the sensor as text in two stacked labels; each write-only property
 * formats its byte as hexadecimal and replaces the text of its label.
 */
#region usings

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GalveRix.UsrCtrls
{
    /// <summary>
    /// Expertenanzeige: Abgleich- und Fehlerstatus des Sensors
    /// </summary>
    public class ExpertTab : UserControl
    {
        #region Declarations
        private Label lbl_Abgleich;
        private Label lbl_Fehler;
        #endregion

        public ExpertTab()
        {
            lbl_Abgleich = new Label();
            lbl_Abgleich.Location = new Point(10, 10);
            lbl_Abgleich.AutoSize = true;
            lbl_Fehler = new Label();
            lbl_Fehler.Location = new Point(10, 35);
            lbl_Fehler.AutoSize = true;
            Controls.Add(lbl_Abgleich);
            Controls.Add(lbl_Fehler);
            // Writing 0 here gives both labels their text from the start, e.g. the prefix followed
            // by ": 0x00", since the properties cannot be read back.
            Abgleich = 0;
            Fehler = 0;
        }

        /// <summary>
        /// Abgleichstatus (Objekt 113)
        /// </summary>
        public byte Abgleich
        {
            // {0:X2} pads to two uppercase hex digits: 10 gives "0x0A", 255 gives "0xFF".
            set { lbl_Abgleich.Text = Lang.EXP_ABGLEICH + ": 0x" + String.Format("{0:X2}", value); }
        }

        /// <summary>
        /// Fehlerstatus (Objekt 114)
        /// </summary>
        public byte Fehler
        {
            set { lbl_Fehler.Text = Lang.EXP_FEHLERSTATUS + ": 0x" + String.Format("{0:X2}", value); }
        }
    }
}
