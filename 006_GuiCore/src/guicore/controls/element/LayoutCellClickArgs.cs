using System.Windows.Forms;

namespace guicore.controls.element
{
    /// <summary>
    /// Event argument for a mouse click on a layout cell
    /// </summary>
    public class LayoutCellClickArgs : MouseEventArgs
    {
        /// <summary>
        /// The cell is fixed at construction and has no setter.
        /// </summary>
        private LayoutCell _cell;
        /// <summary>
        /// This starts false and nothing here sets it, so only code handling the event can mark the
        /// click as processed.
        /// </summary>
        private bool _processed;

        /// <summary>
        /// Clicked cell
        /// </summary>
        public LayoutCell Cell
        {
            get
            {
                return _cell;
            }
        }

        /// <summary>
        /// Get or set whether the click has been processed
        /// </summary>
        public bool Processed
        {
            get
            {
                return _processed;
            }
            set
            {
                _processed = value;
            }
        }

        public LayoutCellClickArgs(LayoutCell cell, MouseButtons mouseButton, int clicks, int x, int y, int delta)
            : base(mouseButton, clicks, x, y, delta)
        {
            _cell = cell;
        }

        /// <summary>
        /// Button, clicks, position and delta are copied from baseArgs, which is dereferenced and
        /// so must not be null.
        /// </summary>
        public LayoutCellClickArgs(LayoutCell cell, MouseEventArgs baseArgs)
            : base(baseArgs.Button, baseArgs.Clicks, baseArgs.X, baseArgs.Y, baseArgs.Delta)
        {
            _cell = cell;
        }
    }
}
