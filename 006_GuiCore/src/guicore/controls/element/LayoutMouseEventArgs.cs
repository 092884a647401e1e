/*
 * Mouse event arguments for the layout controls that also carry the modifier keys held during the
 * event and a Cancel flag that handlers can set. One constructor takes raw button, clicks,
 * position and delta; the other copies these from existing MouseEventArgs.
 */
#region using

using System.Windows.Forms;

#endregion

namespace guicore.controls.element
{
    /// <summary>
    /// Outer arguments of layout control
    /// </summary>
    public class LayoutMouseEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Set by handlers; raising code reads it afterwards to decide whether to go on.
        /// </summary>
        private bool FCancel;
        private Keys FModifierKeys;

        /// <summary>
        /// Cancele event on RowElem
        /// </summary>
        public bool Cancel
        {
            get
            {
                return FCancel;
            }
            set
            {
                FCancel = value;
            }
        }

        /// <summary>
        /// Modifierkeys Pressed
        /// </summary>
        public Keys ModifierKeys
        {
            get
            {
                return FModifierKeys;
            }
        }
        
        /// <summary>
        /// New insctance
        /// </summary>
        public LayoutMouseEventArgs(Keys modifierKeys, MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta)
        {
            FModifierKeys = modifierKeys;
        }

        /// <summary>
        /// Copier constructor
        /// </summary>
        public LayoutMouseEventArgs(Keys modifiersKey, MouseEventArgs baseArgs) : base(baseArgs.Button, baseArgs.Clicks, baseArgs.X, baseArgs.Y, baseArgs.Delta)
        {
            FModifierKeys = modifiersKey;
        }
    }
}
