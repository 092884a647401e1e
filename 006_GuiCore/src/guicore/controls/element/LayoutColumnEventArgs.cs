/*
 * Event data carrying the LayoutColumn given at construction, read-only afterwards, plus a
 * writable Cancel flag for handlers.
 */
using System;

using core.data;
using core;

using guicore.controls.element;

namespace guicore.controls.element
{
    public class LayoutColumnEventArgs : EventArgs
    {
        private bool FCancel;
        private LayoutColumn FColumn;

        /// <summary>
        /// Starts false; this class only stores it, and the code raising the event decides what a
        /// true value does.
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

        public LayoutColumn Column
        {
            get
            {
                return FColumn;
            }
        }

        public LayoutColumnEventArgs(LayoutColumn column)
        {
            FColumn = column;
        }

    }
}
