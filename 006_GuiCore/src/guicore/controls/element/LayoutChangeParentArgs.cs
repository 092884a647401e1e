using System;

namespace guicore.controls.element
{
    /// <summary>
    /// Event argument for change parent event
    /// </summary>
    public class LayoutChangeParentArgs : EventArgs
    {
        /// <summary>
        /// The width and the alignment mode are fixed by the constructor. Only Cancel can be
        /// written afterwards.
        /// </summary>
        private int _newWidth;
        private bool _alignWholeWindow;
        /// <summary>
        /// This starts false, so the change goes ahead unless a handler sets it.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Get new width when align to edge of parent
        /// </summary>
        public int NewWidth
        {
            get
            {
                return _newWidth;
            }
        }

        /// <summary>
        /// Align whole window or small edge window
        /// </summary>
        public bool AlignWholeWindow
        {
            get
            {
                return _alignWholeWindow;
            }
        }

        /// <summary>
        /// Get or set cancel event
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="newWidth"></param>
        /// <param name="alignWholeWindow"></param>
        public LayoutChangeParentArgs(int newWidth, bool alignWholeWindow)
        {
            _newWidth = newWidth;
            _alignWholeWindow = alignWholeWindow;
        }
    }
}
