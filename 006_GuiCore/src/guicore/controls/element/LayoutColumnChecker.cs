/*
 * Gives a layout column a 10 by 10 checkbox near the left edge of its area. A mouse-up inside the
 * box flips Checked and repaints the table. CheckedChanged tells whether the latest mouse-up
 * flipped it. ProcessUp reports false for releases inside the box and true elsewhere.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;

using interfaces;




#endregion

namespace guicore.controls.element
{
    /// <summary>
    /// Column with checkbox features
    /// </summary>
    public class LayoutColumnChecker : LayoutColumn
    {
        private bool FChecked;
        private bool FCheckedChanged;

        /// <summary>
        /// Get the state stored
        /// </summary>
        public bool Checked
        {
            get
            {
                return FChecked;
            }
        }

        /// <summary>
        /// Checked state
        /// </summary>
        public bool CheckedChanged
        {
            get 
            { 
              return FCheckedChanged;  
            }
        }


        /// <summary>
        /// Basic constructor
        /// </summary>
        public LayoutColumnChecker(string name, int tableItemIndex, ColumnParams colParams)
            : base(name, tableItemIndex, colParams)
        {
        }

        private bool IsInCheckBox(LayoutMouseEventArgs args)
        {
            Rectangle r = RectangleArea;

            // Areas under 14 pixels in either direction have no box. Example: area (0,0,100,20)
            // gives a box at (2,5,10,10), 2 pixels in and centred vertically.
            if (r.Width >= 14 && r.Height >= 14)
            {
                int x = r.X + 2;
                int y = r.Y + (r.Height - 10) / 2;

                Rectangle rect = new Rectangle(x, y, 10, 10);

                return rect.Contains(args.Location);
            }
            return false;
        }
        protected override bool ProcessUp(LayoutMouseEventArgs args)
        {
            return !IsInCheckBox(args);
        }

        /// <summary>
        /// Accepts
        /// </summary>
        protected override void OnMouseUp(LayoutMouseEventArgs e)
        {
            // The assignment inside the condition resets CheckedChanged to false on every mouse-up
            // outside the box.
            if (FCheckedChanged = IsInCheckBox(e))
            {
                FChecked = !FChecked;
                Table.Invalidate(true);
            }
            // The base handler runs whether or not the box was hit.
            base.OnMouseUp(e);
        }
    }
}
