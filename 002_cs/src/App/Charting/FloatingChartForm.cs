/*
 * A small form that shows a chart over its owner window. The constructor makes the form
 * non-selectable and redrawn on resize, and keeps it off the taskbar. It also routes mouse presses
 * on the form and its direct children, except the chart panel, to OnChildMouseDown, follows its
 * own moves and visibility, and watches the chart control's parent so it can attach to the form
 * that holds it. WndProc keeps the window inside its owner's bounds by clamping the rectangle the
 * window is about to take. Closing only hides the form, so one instance is reused.
 */
namespace App.Charting
{
    using controls.element;
    using controls.settings;
    using core.data;
    using Crownwood.DotNetMagic.Controls;
    using guicore;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    internal partial class FloatingChartForm : System.Windows.Forms.Form, interfaces.ILocalizable
    {
        private const int SnapDistance = 8;
        private const int CornerTopLeft = 0;
        private const int CornerTopRight = 1;
        private const int CornerBottomLeft = 2;
        private const int CornerBottomRight = 3;
        private List<ToolStripMenuItem> menuItems;
        private ClickableContextMenu contextMenu;
        private OverlayHost overlayHost;
        private int offsetX;
        private int offsetY;
        private System.EventHandler locationChangedHandler;
        private FormWindowState lastWindowState;
        private bool isAttached;
        private ChartControl chartControl;
        private System.Windows.Forms.Form ownerForm;
        private System.Drawing.Color backgroundColor;
        private System.Drawing.Brush backgroundBrush;
        private string currentLocale;
        private double opacityLevel = 0.6;
        private int selectedCorner;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel chartPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transparencyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoHideMenuItem;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ToolStripMenuItem restoreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem floatMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
        public FloatingChartForm(ChartControl chartsFX)
        {
            InitializeComponent();
            // Without the Selectable style the form cannot take focus as a control. ResizeRedraw
            // repaints it whole on every resize.
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            ShowInTaskbar = false;
            // One handler instance serves the form and every direct child. Nested controls do not
            // get it.
            System.Windows.Forms.MouseEventHandler mouseDownHandler = new System.Windows.Forms.MouseEventHandler(OnChildMouseDown);
            this.MouseDown += mouseDownHandler;
            foreach (System.Windows.Forms.Control child in this.Controls)
            {
                // The chart panel is left out, so presses on it do not go to OnChildMouseDown.
                if (child != chartPanel)
                {
                    child.MouseDown += mouseDownHandler;
                }
            }
            // Kept in a field, so this exact delegate is at hand for unsubscribing.
            locationChangedHandler = new System.EventHandler(OnFormLocationChanged);
            this.LocationChanged += locationChangedHandler;
            this.VisibleChanged += new System.EventHandler(OnFormVisibleChanged);
            chartControl = chartsFX;
            // Subscribing to ParentChanged covers a chart placed in a window after this
            // constructor. The block below handles a chart that is already placed.
            chartControl.ParentChanged += new System.EventHandler(OnChartParentChanged);
            {
                System.Windows.Forms.Form parentForm;
                // When the chart already has a parent, the form holding it becomes the owner at
                // once.
                if (chartControl.Parent != null)
                {
                    parentForm = FindParentForm(chartControl);
                    if (parentForm != null)
                    {
                        AttachToOwner(parentForm);
                    }
                }
                // The overlay host is built after any attach and before UpdateLayout, with the
                // chart control and this form.
                overlayHost = new OverlayHost(chartControl, this, true);
                UpdateLayout();
            }
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // For message 534, LParam points to the window rectangle being proposed. It is read,
            // changed in place and written back before the base handler runs.
            if (m.Msg == 534)
            {
                Interop.NativeRect rect = (Interop.NativeRect)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(Interop.NativeRect));
                if (ownerForm != null)
                {
                    System.Drawing.Rectangle bounds = GetOwnerBounds();
                    // Each side is checked in turn. A side beyond the owner's bounds moves the
                    // rectangle back flush with it, keeping the form's size. For example, with
                    // owner bounds from 100 to 900, a form 200 wide and a proposed X of 750, X
                    // becomes 700.
                    if (rect.X < bounds.Left)
                    {
                        rect.X = bounds.Left;
                        rect.Cx = rect.X + this.Width;
                        // offsetX and offsetY take the form's current position relative to the
                        // owner, from Left and Top, not from the clamped rectangle.
                        offsetX = this.Left - bounds.Left;
                        offsetY = this.Top - bounds.Top;
                    }
                    if (rect.Y < bounds.Top)
                    {
                        rect.Y = bounds.Top;
                        rect.Cy = rect.Y + this.Height;
                        offsetX = this.Left - bounds.Left;
                        offsetY = this.Top - bounds.Top;
                    }
                    if (rect.X > bounds.Right - this.Width)
                    {
                        rect.X = bounds.Right - this.Width;
                        rect.Cx = rect.X + this.Width;
                        offsetX = this.Left - bounds.Left;
                        offsetY = this.Top - bounds.Top;
                    }
                    if (rect.Y > bounds.Bottom - this.Height)
                    {
                        rect.Y = bounds.Bottom - this.Height;
                        rect.Cy = rect.Y + this.Height;
                        offsetX = this.Left - bounds.Left;
                        offsetY = this.Top - bounds.Top;
                    }
                }
                // The rectangle is written back even when there is no owner, in which case it is
                // unchanged.
                System.Runtime.InteropServices.Marshal.StructureToPtr(rect, m.LParam, true);
            }
            base.WndProc(ref m);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled and the form hidden, so it keeps its state and can be shown
            // again.
            e.Cancel = true;
            this.Hide();
        }
        public void Localize(string locale)
        {
            fontMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString106());
            colorMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString107());
            transparencyMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString108());
            positionMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString109());
            autoHideMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString110());
            restoreMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString111());
            closeMenuItem.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString415());
            // The locale is remembered and passed on to the overlay host.
            currentLocale = locale;
            overlayHost.Localize(locale);
        }
        protected override void Dispose(bool disposing)
        {
            // Only components, the designer container, is disposed here before the base class
            // runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private delegate void StateAction();
    }
}
