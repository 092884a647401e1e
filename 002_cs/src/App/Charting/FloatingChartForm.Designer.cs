namespace App.Charting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// The floating chart: a see-through window over the chart's main window showing a live picture of the chart.
    /// It can stick to a corner of its owner (and follow it), or float where it is dragged; it hides with the
    /// owner when it is minimized (auto hide).
    /// </summary>
    internal partial class FloatingChartForm
    {
        private Point dragOffset;
        private bool dragging;
        private bool autoHide = true;
        private bool autoHidden;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chartPanel = new Panel();
            contextMenuStrip = new ContextMenuStrip(components);
            fontMenuItem = new ToolStripMenuItem();
            colorMenuItem = new ToolStripMenuItem();
            transparencyMenuItem = new ToolStripMenuItem();
            positionMenuItem = new ToolStripMenuItem();
            autoHideMenuItem = new ToolStripMenuItem();
            restoreMenuItem = new ToolStripMenuItem();
            topLeftMenuItem = new ToolStripMenuItem("\u2196");
            topRightMenuItem = new ToolStripMenuItem("\u2197");
            bottomLeftMenuItem = new ToolStripMenuItem("\u2199");
            bottomRightMenuItem = new ToolStripMenuItem("\u2198");
            floatMenuItem = new ToolStripMenuItem("\u2725");
            closeMenuItem = new ToolStripMenuItem();
            fontDialog = new FontDialog();
            colorDialog = new ColorDialog();
            menuItems = new List<ToolStripMenuItem>();
            SuspendLayout();
            topLeftMenuItem.Tag = CornerTopLeft;
            topRightMenuItem.Tag = CornerTopRight;
            bottomLeftMenuItem.Tag = CornerBottomLeft;
            bottomRightMenuItem.Tag = CornerBottomRight;
            foreach (ToolStripMenuItem corner in new ToolStripMenuItem[] { topLeftMenuItem, topRightMenuItem, bottomLeftMenuItem, bottomRightMenuItem })
            {
                corner.Click += new EventHandler(OnCornerClick);
                menuItems.Add(corner);
            }
            floatMenuItem.Click += new EventHandler(OnFloatClick);
            positionMenuItem.DropDownItems.AddRange(new ToolStripItem[] { topLeftMenuItem, topRightMenuItem, bottomLeftMenuItem, bottomRightMenuItem, new ToolStripSeparator(), floatMenuItem });
            foreach (int percent in new int[] { 30, 45, 60, 75, 90 })
            {
                ToolStripMenuItem level = new ToolStripMenuItem(percent.ToString() + " %");
                level.Tag = percent / 100.0;
                level.Click += new EventHandler(OnTransparencyClick);
                transparencyMenuItem.DropDownItems.Add(level);
            }
            fontMenuItem.Click += new EventHandler(OnFontClick);
            colorMenuItem.Click += new EventHandler(OnColorClick);
            autoHideMenuItem.Click += new EventHandler(OnAutoHideClick);
            restoreMenuItem.Click += new EventHandler(OnRestoreClick);
            closeMenuItem.Click += new EventHandler(OnCloseClick);
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { fontMenuItem, colorMenuItem, transparencyMenuItem, positionMenuItem, autoHideMenuItem, new ToolStripSeparator(), restoreMenuItem, closeMenuItem });
            contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(OnMenuOpening);
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Paint += new PaintEventHandler(OnChartPanelPaint);
            chartPanel.MouseDown += new MouseEventHandler(OnChildMouseDown);
            chartPanel.MouseMove += new MouseEventHandler(OnChildMouseMove);
            chartPanel.MouseUp += new MouseEventHandler(OnChildMouseUp);
            chartPanel.ContextMenuStrip = contextMenuStrip;
            Controls.Add(chartPanel);
            backgroundColor = Color.White;
            backgroundBrush = new SolidBrush(backgroundColor);
            ContextMenuStrip = contextMenuStrip;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ControlBox = false;
            Text = string.Empty;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 200);
            MinimumSize = new Size(120, 80);
            Opacity = opacityLevel;
            selectedCorner = CornerTopRight;
            isAttached = true;
            ResumeLayout(false);
        }
        /// <summary>The window the chart is in.</summary>
        private static Form FindParentForm(Control control)
        {
            return control.FindForm();
        }
        /// <summary>The floating chart belongs to the chart's main window: it stays over it and follows it.</summary>
        private void AttachToOwner(Form form)
        {
            Form main = form;
            while (main.Owner != null)
            {
                main = main.Owner;
            }
            if (main.MdiParent != null)
            {
                main = main.MdiParent;
            }
            if (ownerForm == main)
            {
                return;
            }
            if (ownerForm != null)
            {
                ownerForm.LocationChanged -= new EventHandler(OnOwnerChanged);
                ownerForm.SizeChanged -= new EventHandler(OnOwnerChanged);
            }
            ownerForm = main;
            Owner = main;
            lastWindowState = main.WindowState;
            main.LocationChanged += new EventHandler(OnOwnerChanged);
            main.SizeChanged += new EventHandler(OnOwnerChanged);
        }
        private Rectangle GetOwnerBounds()
        {
            return ownerForm != null ? ownerForm.RectangleToScreen(ownerForm.ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
        }
        /// <summary>Puts the window in its corner of the owner (when it sticks to one) or keeps its offset to the owner.</summary>
        private void UpdateLayout()
        {
            if (ownerForm == null)
            {
                return;
            }
            Rectangle bounds = GetOwnerBounds();
            this.LocationChanged -= locationChangedHandler;
            if (isAttached)
            {
                int x = selectedCorner == CornerTopLeft || selectedCorner == CornerBottomLeft ? bounds.Left + SnapDistance : bounds.Right - Width - SnapDistance;
                int y = selectedCorner == CornerTopLeft || selectedCorner == CornerTopRight ? bounds.Top + SnapDistance : bounds.Bottom - Height - SnapDistance;
                Location = new Point(x, y);
            }
            else
            {
                Location = new Point(bounds.Left + offsetX, bounds.Top + offsetY);
            }
            this.LocationChanged += locationChangedHandler;
        }
        private void OnOwnerChanged(object sender, EventArgs e)
        {
            if (ownerForm.WindowState != lastWindowState)
            {
                lastWindowState = ownerForm.WindowState;
                if (autoHide && Visible && lastWindowState == FormWindowState.Minimized)
                {
                    Hide();
                    autoHidden = true;
                }
                else if (autoHidden && lastWindowState != FormWindowState.Minimized)
                {
                    autoHidden = false;
                    Show();
                }
            }
            UpdateLayout();
        }
        private void OnFormLocationChanged(object sender, EventArgs e)
        {
            if (ownerForm != null)
            {
                Rectangle bounds = GetOwnerBounds();
                offsetX = Left - bounds.Left;
                offsetY = Top - bounds.Top;
            }
        }
        private void OnFormVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (ownerForm == null && chartControl.Parent != null)
                {
                    Form parent = FindParentForm(chartControl);
                    if (parent != null)
                    {
                        AttachToOwner(parent);
                    }
                }
                UpdateLayout();
            }
        }
        private void OnChartParentChanged(object sender, EventArgs e)
        {
            Form parent = chartControl.Parent != null ? FindParentForm(chartControl) : null;
            if (parent != null)
            {
                AttachToOwner(parent);
            }
        }
        /// <summary>A drag anywhere in the window moves it (it floats from then on).</summary>
        private void OnChildMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                dragOffset = e.Location;
                Control source = sender as Control;
                if (source != null && source != this)
                {
                    dragOffset = PointToClient(source.PointToScreen(e.Location));
                }
            }
        }
        private void OnChildMouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point screen = ((Control)sender).PointToScreen(e.Location);
                isAttached = false;
                Location = new Point(screen.X - dragOffset.X, screen.Y - dragOffset.Y);
            }
        }
        private void OnChildMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }
        private void OnChartPanelPaint(object sender, PaintEventArgs e)
        {
            overlayHost.Paint(e.Graphics, chartPanel.ClientRectangle, backgroundColor);
        }
        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ToolStripMenuItem corner in menuItems)
            {
                corner.Checked = isAttached && (int)corner.Tag == selectedCorner;
            }
            floatMenuItem.Checked = !isAttached;
            autoHideMenuItem.Checked = autoHide;
            foreach (ToolStripItem item in transparencyMenuItem.DropDownItems)
            {
                ((ToolStripMenuItem)item).Checked = Math.Abs((double)item.Tag - opacityLevel) < 0.01;
            }
        }
        private void OnCornerClick(object sender, EventArgs e)
        {
            selectedCorner = (int)((ToolStripItem)sender).Tag;
            isAttached = true;
            UpdateLayout();
        }
        private void OnFloatClick(object sender, EventArgs e)
        {
            isAttached = !isAttached;
            UpdateLayout();
        }
        private void OnTransparencyClick(object sender, EventArgs e)
        {
            opacityLevel = (double)((ToolStripItem)sender).Tag;
            Opacity = opacityLevel;
        }
        private void OnFontClick(object sender, EventArgs e)
        {
            fontDialog.Font = overlayHost.TitleFont;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                overlayHost.TitleFont = fontDialog.Font;
            }
        }
        private void OnColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = backgroundColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                backgroundColor = colorDialog.Color;
                backgroundBrush.Dispose();
                backgroundBrush = new SolidBrush(backgroundColor);
                chartPanel.Invalidate();
            }
        }
        private void OnAutoHideClick(object sender, EventArgs e)
        {
            autoHide = !autoHide;
        }
        /// <summary>Back into the chart window: the floating chart goes, the chart's window comes to the front.</summary>
        private void OnRestoreClick(object sender, EventArgs e)
        {
            Hide();
            Form parent = FindParentForm(chartControl);
            if (parent != null)
            {
                parent.Activate();
            }
            chartControl.Focus();
        }
        private void OnCloseClick(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
