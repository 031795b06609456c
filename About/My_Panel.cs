/*
 * A panel that takes keyboard focus when clicked and passes each key release to subscribers of its
 * own MyKeyUp event, with itself as the sender.
 */
using System.Windows.Forms;

namespace About
{
    public class MyPanel : Panel
    {
        private const int WM_KEY_B = 66;
        
        public delegate void MyKeyUpDel(MyPanel sender, KeyEventArgs e);

        private MyKeyUpDel myKeyUpHandler;

        /// <summary>
        /// base.OnKeyUp runs first, so ordinary KeyUp subscribers are notified before MyKeyUp
        /// subscribers.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (this.myKeyUpHandler != null)
            {
                this.myKeyUpHandler(this, e);
            }
        }

        public event MyKeyUpDel MyKeyUp
        {
            add
            {
                this.myKeyUpHandler += value;
            }
            remove
            {
                this.myKeyUpHandler -=  value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The panel only gets key events while focused.
            this.Focus();
        }
    }
}
