/*
 * Places a user's text on the chart at a time and price held in its FontSettings, and lets the
 * user type, edit and drag it. A new text starts with BeginCreation. The first click then sets the
 * anchor and opens a MultilineTextBox on the pane's canvas; Enter, lost focus or another click
 * keep what was typed, while Escape drops it. An existing text opens for editing on a double click
 * and otherwise moves by dragging, each mouse move shifting the anchor by the mouse's travel.
 * GetBounds measures the text at the anchor, and HitTest and Paint both use it.
 */
namespace App.Charting
{
    using core;
    using core.data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    internal class ChartSeriesView : IInteractiveWidget, IPlaceable, IPaintable
    {
        private MultilineTextBox textBox;
        private System.Drawing.Color color;
        private System.Drawing.Pen pen;
        private System.Drawing.Pen selectedPen;
        private float lineWidth;
        private int lineStyle;
        private string name;
        private string caption;
        private string description;
        private ChartDataModel dataModel;
        private System.Drawing.Point location;
        private PricePoint startPoint;
        private PricePoint endPoint;
        private bool selected;
        private int index;
        private bool visible;
        private bool isMoving;
        private System.Drawing.Point dragStart;
        private bool isEditing;
        private FontSettings settings;
        internal ChartSeriesView()
        {
            settings = new FontSettings();
            // A new text starts navy, with its name taken from resources.
            settings.SetLineColor(System.Drawing.Color.Navy);
            settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString234()));
            name = settings.GetName();
            caption = name;
            visible = true;
            index = -1;
            startPoint = PricePoint.Empty;
            endPoint = PricePoint.Empty;
        }
        public string Caption
        {
            get { return settings.GetName(); }
        }
        public ChartDataModel DataModel
        {
            get { return dataModel; }
            set { dataModel = value; }
        }
        public bool Visible
        {
            // A text is shown only when both this flag and the visibility in its settings are on.
            get { return visible && settings.GetVisible(); }
            set { visible = value; }
        }
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        public bool IsCreating
        {
            get { return isEditing; }
        }
        public System.ICloneable Settings
        {
            get { return settings; }
            set
            {
                // A value of any other type is ignored, and the current settings stay.
                FontSettings font = value as FontSettings;
                if (font != null)
                {
                    settings = font;
                    caption = font.GetName();
                }
            }
        }
        /// <summary>Starts a text put by the user: a click sets where it stands, then the text is typed in place.</summary>
        internal void BeginCreation()
        {
            isEditing = true;
            // While isEditing is set, HitTest reports no hit and the next OnMouseDown places the
            // text.
            startPoint = PricePoint.Empty;
        }
        /// <summary>The rectangle of the text on the screen.</summary>
        private System.Drawing.RectangleF GetBounds()
        {
            System.Drawing.PointF p = dataModel.ToPoint(settings.Anchor);
            // An empty text is measured as one space, so the box never has zero size and stays
            // clickable.
            string text = settings.Text.Length > 0 ? settings.Text : " ";
            System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(text, settings.Font);
            float left = p.X;
            // The anchor is the top of the text. Center alignment moves the text left by half its
            // width and Right by its full width, so a 60 pixel text centred on x 200 starts at
            // 170.
            if (settings.TextAlignment == Alignment.Center)
            {
                left -= size.Width / 2f;
            }
            else if (settings.TextAlignment == Alignment.Right)
            {
                left -= size.Width;
            }
            return new System.Drawing.RectangleF(left, p.Y, size.Width, size.Height);
        }
        public bool HitTest(System.Drawing.Point point)
        {
            if (dataModel == null || settings.Anchor.IsEmpty || isEditing)
            {
                return false;
            }
            System.Drawing.RectangleF bounds = GetBounds();
            // A margin of 3 pixels around the text counts as a hit.
            bounds.Inflate(3, 3);
            return bounds.Contains(point);
        }
        /// <summary>Shows the text box at the text's place.</summary>
        private void StartEditing(System.Drawing.Point point)
        {
            System.Windows.Forms.Control canvas = dataModel.Host.Canvas;
            textBox = new MultilineTextBox();
            textBox.Font = settings.Font;
            textBox.Text = settings.Text;
            textBox.Location = point;
            // The box is 160 pixels wide and three lines of the font high, at least 40 pixels.
            textBox.Size = new System.Drawing.Size(160, System.Math.Max(40, settings.Font.Height * 3));
            textBox.EnterPressed += new System.EventHandler(OnTextEnter);
            textBox.EscapePressed += new System.EventHandler(OnTextEscape);
            // Losing focus counts as Enter, so clicking elsewhere keeps the typed text.
            textBox.LostFocus += new System.EventHandler(OnTextEnter);
            canvas.Controls.Add(textBox);
            textBox.Focus();
            location = point;
        }
        private void StopEditing(bool keep)
        {
            if (textBox == null)
            {
                return;
            }
            MultilineTextBox box = textBox;
            // textBox is cleared before the box is removed, so a second call, such as one from a
            // LostFocus raised while the box goes away, returns at the check above.
            textBox = null;
            if (keep)
            {
                settings.Text = box.Text;
            }
            box.Parent.Controls.Remove(box);
            box.Dispose();
            isEditing = false;
            // A text left blank after editing is removed from the pane. The host is told of the
            // change in either case.
            if (settings.Text.Trim().Length == 0 && dataModel != null)
            {
                dataModel.RemoveInteractive(this);
            }
            if (dataModel != null)
            {
                dataModel.Host.OnDrawingChanged(this);
            }
        }
        private void OnTextEnter(object sender, System.EventArgs e)
        {
            StopEditing(true);
        }
        private void OnTextEscape(object sender, System.EventArgs e)
        {
            StopEditing(false);
        }
        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (isEditing)
            {
                if (textBox == null)
                {
                    // On the first click of a new text, the anchor snaps to the bar under the
                    // mouse and the box opens at the click.
                    settings.Anchor = dataModel.ToPricePoint(e.Location);
                    StartEditing(e.Location);
                }
                else
                {
                    // A click while the box is open commits the text.
                    StopEditing(true);
                }
                return true;
            }
            if (e.Clicks > 1)
            {
                isEditing = true;
                System.Drawing.RectangleF bounds = GetBounds();
                // The box opens over the text's top-left corner, taken from its current bounds.
                StartEditing(new System.Drawing.Point((int)bounds.Left, (int)bounds.Top));
                return true;
            }
            // A single click on a placed text starts a drag from this position.
            dragStart = e.Location;
            isMoving = true;
            return true;
        }
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (isMoving && !isEditing)
            {
                // dragStart moves with the mouse, so each shift covers only the travel since the
                // last move.
                settings.Anchor = dataModel.Shift(settings.Anchor, dragStart, e.Location);
                dragStart = e.Location;
            }
        }
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            isMoving = false;
        }
        /// <summary>The text in its font and colour, framed when it has a border; a dashed frame when selected.</summary>
        public void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle plot)
        {
            // Nothing is drawn before the anchor is set or while the text box is open, since the
            // box shows the text then.
            if (dataModel == null || settings.Anchor.IsEmpty || textBox != null)
            {
                return;
            }
            System.Drawing.RectangleF bounds = GetBounds();
            color = settings.DrawColor;
            // TextRenderer draws at the top-left of the bounds, in the colour from the settings.
            System.Windows.Forms.TextRenderer.DrawText(g, settings.Text, settings.Font, System.Drawing.Point.Round(bounds.Location), color);
            if (settings.BorderWidth > 0)
            {
                using (System.Drawing.Pen border = new System.Drawing.Pen(color, settings.BorderWidth))
                {
                    // The border sits 2 pixels left of the text and 1 pixel above it. The dashed
                    // selection frame lies one pixel further out.
                    g.DrawRectangle(border, bounds.X - 2, bounds.Y - 1, bounds.Width + 3, bounds.Height + 1);
                }
            }
            if (selected)
            {
                using (System.Drawing.Pen frame = new System.Drawing.Pen(System.Drawing.Color.Gray))
                {
                    frame.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(frame, bounds.X - 3, bounds.Y - 2, bounds.Width + 5, bounds.Height + 3);
                }
            }
            startPoint = settings.Anchor;
        }
    }
}
