/*
 * A tab control that raises its close event when a tab is double-clicked, except in a narrow band
 * measured from the tab's title rectangle.
 */
using System;
using System.Drawing;

using Crownwood.DotNetMagic.Controls;

namespace App.Layout
{
    partial class DoubleClickTabControl : TabControl
    {
        EventHandler customcontrolCloseHandler;

        internal DoubleClickTabControl()
        {
        }

        #region EventSystem
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            TabPage page = TabPageFromPoint(e.Location);
            if (page != null)
            {
                Rectangle rect = page.TitleRec;
                // Example: a title at X 100 with width 80 gives a right edge of 220 after the
                // 40-pixel shift, so double-clicks with X from 212 to 219 are ignored.
                rect.X += 40;

                Point location = e.Location;
                if (location.X < rect.X + rect.Width)
                {
                    if (e.Location.X > rect.X + rect.Width - 9)
                        return;
                }

                RaiseCloseEvent(TabPageFromPoint(e.Location), EventArgs.Empty);
                return;
            }
        }
        #endregion

    }
}
