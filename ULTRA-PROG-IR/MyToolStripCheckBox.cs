/*
 * A CheckBox is hosted as a ToolStrip item. Its CheckedChanged is passed on with the host item as
 * sender, so handlers see the item and not the inner box. Checked reads and writes the inner box,
 * so setting it in code also raises the event when the value changes.
 */
using System;
using System.Windows.Forms;

namespace GalveRix
{
    /// <summary>
    /// CheckBox in der Werkzeugleiste
    /// </summary>
    public class MyToolStripCheckBox : ToolStripControlHost
    {
        public delegate void CheckedChangedDel(object sender, EventArgs e);

        public event CheckedChangedDel CheckedChanged;

        public MyToolStripCheckBox()
            : base(new CheckBox())
        {
            MyCheckBox.CheckedChanged += new EventHandler(MyCheckBox_CheckedChanged);
        }

        public CheckBox MyCheckBox
        {
            // Control is the CheckBox passed to the base constructor, so the cast matches.
            get { return (CheckBox)Control; }
        }

        public bool Checked
        {
            get { return MyCheckBox.Checked; }
            set { MyCheckBox.Checked = value; }
        }

        private void MyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }
    }
}
