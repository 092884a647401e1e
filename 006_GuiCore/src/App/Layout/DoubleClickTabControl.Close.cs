using System;

using Crownwood.DotNetMagic.Controls;

namespace App.Layout
{
    partial class DoubleClickTabControl
    {
        /// <summary>
        /// Raised by a double click on a tab, with the tab page as the sender
        /// </summary>
        internal event EventHandler CloseEvent
        {
            add { customcontrolCloseHandler += value; }
            remove { customcontrolCloseHandler -= value; }
        }

        private void RaiseCloseEvent(TabPage page, EventArgs e)
        {
            if (page != null && customcontrolCloseHandler != null)
            {
                customcontrolCloseHandler(page, e);
            }
        }
    }
}
