/*
 * Draws a table cell as a button and keeps its pressed, highlight and slipped state in step with
 * mouse events, repainting the table after each change. A left press sets pressed. If the table
 * allows slipped buttons and Control is held, the press also becomes slipped and stays down
 * through mouse up and leave. The next left press on a slipped button releases it, removes it from
 * the table and cancels the event. Setting Pressed from outside always clears slipped.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using App.Layout;

#endregion

namespace guicore.controls.element
{
    /// <summary>
    /// This is button
    /// </summary>
    public class LayoutCellButton : LayoutCell
    {
        /// <summary>
        /// When true, pressed is kept on mouse up and mouse leave instead of being cleared.
        /// </summary>
        private bool slipped;
        private bool pressed;
        private bool highlight;

        /// <summary>
        /// Basc constructor
        /// </summary>
        public LayoutCellButton(ITableItem tableItem, int itemIndex)
            : base(tableItem, itemIndex)
        {
        }

        /// <summary>
        /// Draw back
        /// </summary>
        protected override void OnPaintForeground(Graphics gr, Rectangle rect)
        {
            // Selection is painted here because this class's own OnPaintSelection override draws
            // nothing.
            if (FTable.EnableSelecting && Selected)
            {
                base.OnPaintSelection(gr, rect);
            }

            ContentAlignment alignment = Column.CellAlignment;
            Font ft = Column.CellFont;
            int padding = Table.CellPaddingSize;
            Brush br = Column.CellForeBrush;

            // The highlight and pressed flags set by the mouse handlers choose how the button face
            // is drawn.
            TextFormats.DrawButton(gr, rect, Table, FFormattedValue, alignment, ft, br, padding, Active, highlight, pressed);
        }

        /// <summary>
        /// Pressed
        /// </summary>
        public bool Pressed
        {
            get
            {
                return pressed;
            }
            set
            {
                pressed = value;
                // Clearing slipped here means the next mouse up or leave releases a press made
                // through this setter as a normal one.
                slipped = false;
            }
        }

        /// <summary>
        /// Processing
        /// </summary>
        protected override void OnMouseDown(LayoutMouseEventArgs e)
        {
            LayoutTable tbl = FTable;
            if (tbl != null && Active && e.Button == MouseButtons.Left)
            {
                if (!slipped)
                {
                    // Example: the table has EnableSlippedButtons and only Control is held, so
                    // slipped becomes true and the button stays down after release; with any other
                    // modifier it acts as a plain press.
                    slipped = tbl.EnableSlippedButtons && e.ModifierKeys == Keys.Control;
                    pressed = true;
                }
                else
                {
                    // A second left press on a slipped button releases it and removes it from the
                    // table's slipped buttons, with the event marked cancelled.
                    slipped = false;
                    pressed = false;

                    tbl.removeSlippedButton(this);

                    e.Cancel = true;
                }
                tbl.DoInvalidate(false);
            }
        }

        /// <summary>
        /// Activated
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            highlight = true;
            LayoutTable tbl = FTable;
            if (tbl != null)
            {
                tbl.DoInvalidate(false);
            }
        }

        /// <summary>
        /// Deactivated
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // A slipped button stays pressed when the pointer leaves, while a plain press is
            // dropped.
            if (!slipped)
            {
                pressed = false;
            }
            highlight = false;
            LayoutTable tbl = FTable;
            if (tbl != null)
            {
                tbl.DoInvalidate(false);
            }
        }

        /// <summary>
        /// Processing
        /// </summary>
        protected override void OnMouseUp(LayoutMouseEventArgs e)
        {
            // Release only clears a non-slipped press, so a slipped button stays down until it is
            // pressed again.
            if (!slipped)
            {
                pressed = false;
            }
            LayoutTable tbl = FTable;
            if (tbl != null)
            {
                tbl.DoInvalidate(false);
            }
        }

        /// <summary>
        /// No paining
        /// </summary>
        protected override void OnPaintSelection(Graphics gr, Rectangle rect)
        {
        }
    }
}
