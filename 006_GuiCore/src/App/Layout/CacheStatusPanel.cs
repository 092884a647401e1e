/*
 * A status-bar ticker draws instrument items into an off-screen bitmap and copies it to the screen
 * in OnPaint. Tick moves the strip left on every second call while the cache is connected, and
 * rebuilds the items once the strip has scrolled past its width. Mouse drags scroll the strip by
 * hand. Dragging an item above the panel starts a drag-and-drop. Tick and OnMouseDown lock the
 * same object, so item updates and hit tests do not overlap.
 */
using core;
using core.data;
using Crownwood.DotNetMagic.Controls;
using interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using utils;

namespace App.Layout
{
	internal partial class CacheStatusPanel : StatusPanel, ILocalizable, ITickable
	{
		/// <summary>
		/// Horizontal position of the strip: it goes down as it scrolls left and up when dragged
		/// right.
		/// </summary>
		private int scrollOffset;
    	private int contentWidth;
    	private MultiDataCache dataCache;
    	private Bitmap buffer;
    	private Graphics bufferGraphics;
    	private bool rebuildRequired;
    	private int tickCount;
    	private InstrumentItem dragItem;
    	private int lastMouseX;
    	private int lastMouseY;
    	private bool mouseDown;
    	private List<InstrumentItem> items = new List<InstrumentItem>();
    	private int scrollStep = 1;
    	/// <summary>
    	/// These pens are replaced in the constructor by 6-pixel pens with arrow caps.
    	/// </summary>
    	private Font smallFont = new Font(FontFamily.GenericSansSerif, 13f, FontStyle.Regular, GraphicsUnit.Pixel);
    	private Font largeFont = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Regular, GraphicsUnit.Pixel);
    	private Pen downPen = new Pen(Color.FromArgb(234, 100, 100));
    	private Pen upPen = new Pen(Color.FromArgb(14, 205, 50));

		public CacheStatusPanel(MultiDataCache multiDataCache)
		{
      		this.downPen = new Pen(Color.FromArgb(234, 100, 100), 6f);
      		this.downPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
      		this.upPen = new Pen(Color.FromArgb(14, 205, 50), 6f);
      		this.upPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
      		this.dataCache = multiDataCache;
      		// Cache events are subscribed here and removed in Dispose, so the cache does not keep
      		// calling a disposed panel.
      		this.dataCache.OnLoadEvent += new EventHandler(this.CacheLoaded);
      		this.dataCache.OnRemoveDataCacheEvent += new DataCacheListDelegate(this.CachesRemoved);
      		this.dataCache.ConnectionStateEvent += new OnConnectionDelegate(this.ConnectionStateChanged);
      		this.CreateBuffer();
      		BaseDataCache[] baseDataCaches = this.dataCache.ActiveCaches;
      		// If caches are already active, the first one is loaded at once instead of waiting for
      		// the next load event.
      		if (baseDataCaches != null && baseDataCaches.Length > 0)
      		{
        		this.CacheLoaded(baseDataCaches[0], EventArgs.Empty);
      		}
		}

		protected override void Dispose(bool disposing)
		{
			// A new delegate for the same method and target compares equal, so it removes the
			// handler added in the constructor.
			this.dataCache.OnLoadEvent -= new EventHandler(this.CacheLoaded);
      		this.dataCache.OnRemoveDataCacheEvent -= new DataCacheListDelegate(this.CachesRemoved);
      		this.dataCache.ConnectionStateEvent -= new OnConnectionDelegate(this.ConnectionStateChanged);
      		base.Dispose(disposing);
		}

		public void Tick()
		{
			// Scrolling pauses while the mouse is held down, so automatic movement does not fight
			// a manual drag.
			if (!this.mouseDown)
      		{
        		this.tickCount++;
        		// Only even ticks do work, which halves the scroll speed.
        		if (this.tickCount % 2 == 0)
        		{
          			CacheStatusPanel obj;
          			Monitor.Enter(obj = this);
          			try
          			{
            			this.UpdateItems();
            			if (this.dataCache.Connected)
						{
							this.scrollOffset -= this.scrollStep;
						}
            			// Example: if contentWidth is 500, the strip rebuilds once scrollOffset
            			// reaches -501, or sooner when a rebuild is flagged.
            			if (-this.scrollOffset > this.contentWidth || this.rebuildRequired)
            			{
              				this.rebuildRequired = false;
              				this.LoadItems();
              				this.MeasureItems(this.bufferGraphics);
            			}
            			this.DrawItems(this.bufferGraphics);
            			this.Invalidate();
          			}
          			finally
          			{
            			Monitor.Exit(obj);
          			}
        		}
      		}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImageUnscaled(this.buffer, 0, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Capturing the mouse keeps move events coming when the pointer leaves the panel,
			// which the drag-out check needs.
			base.Capture = true;
      		this.mouseDown = true;
      		CacheStatusPanel obj;
      		Monitor.Enter(obj = this);
      		try
      		{
        		this.dragItem = this.ItemAt(e);
      		}
      		finally
      		{
        		Monitor.Exit(obj);
      		}
      		this.lastMouseX = e.X;
      		this.lastMouseY = e.Y;
      		this.Cursor = Cursors.Hand;
      		base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.Capture = false;
      		this.mouseDown = false;
      		this.dragItem = null;
      		this.Cursor = Cursors.Default;
      		base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.mouseDown)
      		{
        		// A negative Y means the pointer has been dragged above the panel's top edge.
        		if (this.dragItem != null && e.Y < 0)
        		{
          			var draggedArgs = new core.interfaces.DraggedArgs(new object[] { this.dragItem }, 0, 0, 0);
          			// State is cleared before DoDragDrop, so Tick resumes and the same press
          			// cannot start a second drag.
          			this.dragItem = null;
          			this.mouseDown = false;
          			base.DoDragDrop(draggedArgs, DragDropEffects.Copy);
        		}
        		else
        		{
          			this.scrollOffset += e.X - this.lastMouseX;
          			this.lastMouseX = e.X;
          			// Example: with a client width of 300, dragging right stops scrolling at an
          			// offset of 302.
          			if (this.scrollOffset > base.ClientRectangle.Width + 2)
          			{
            			this.scrollOffset = base.ClientRectangle.Width + 2;
          			}
          			this.DrawItems(this.bufferGraphics);
          			this.Refresh();
        		}
      		}
      		base.OnMouseMove(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
      		// The bitmap must match the new client size, so it is recreated on every resize.
      		this.CreateBuffer();
		}

		public void Localize(string locale)
		{
		}
	}
}
