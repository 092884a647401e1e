using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using core.data;

namespace App.Layout
{
	/// <summary>
	/// The quote ticker of the status bar: its instruments, the buffer it scrolls and the events of the caches
	/// </summary>
	internal partial class CacheStatusPanel
	{
		/// <summary>A cache loaded: the instruments are read again on the next tick</summary>
		private void CacheLoaded(object sender, EventArgs e)
		{
			this.rebuildRequired = true;
		}

		/// <summary>Caches removed: the instruments are read again on the next tick</summary>
		private void CachesRemoved(List<BaseDataCache> dataCaches)
		{
			this.rebuildRequired = true;
		}

		/// <summary>The connection state of a cache changed</summary>
		private void ConnectionStateChanged(BaseDataCache sender, core.interfaces.ConnectionStateArgs args)
		{
			this.rebuildRequired = true;
		}

		/// <summary>
		/// (Re)creates the drawing buffer at the panel's size
		/// </summary>
		private void CreateBuffer()
		{
			lock (this)
			{
				int width = Math.Max(1, base.ClientRectangle.Width);
				int height = Math.Max(1, base.ClientRectangle.Height);
				if (this.bufferGraphics != null)
				{
					this.bufferGraphics.Dispose();
				}
				if (this.buffer != null)
				{
					this.buffer.Dispose();
				}
				this.buffer = new Bitmap(width, height);
				this.bufferGraphics = Graphics.FromImage(this.buffer);
				this.bufferGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				this.rebuildRequired = true;
				this.DrawItems(this.bufferGraphics);
			}
		}

		/// <summary>
		/// Reads the quotes of the items; when a text changed its width, the content is measured again
		/// </summary>
		private void UpdateItems()
		{
			bool resized = false;
			foreach (InstrumentItem item in this.items)
			{
				int width = item.ItemWidth;
				item.ReadQuote(this.bufferGraphics, this.smallFont, this.largeFont);
				if (item.ItemWidth != width)
				{
					resized = true;
				}
				item.Changed = false;
			}
			if (resized)
			{
				this.MeasureItems(this.bufferGraphics);
			}
		}

		/// <summary>
		/// Takes the instruments with a quote from the caches and starts the ticker again at the right edge
		/// </summary>
		private void LoadItems()
		{
			List<InstrumentItem> list = new List<InstrumentItem>();
			if (this.dataCache.Connected)
			{
				foreach (Instrument instrument in this.dataCache.InstrumentList)
				{
					if (instrument.Bid > 0 || instrument.LastPrice > 0)
					{
						list.Add(new InstrumentItem(instrument));
					}
				}
			}
			this.items = list;
			this.scrollOffset = base.ClientRectangle.Width;
		}

		/// <summary>
		/// Measures every item; contentWidth is the sum of their widths
		/// </summary>
		private void MeasureItems(Graphics graphics)
		{
			int width = 0;
			foreach (InstrumentItem item in this.items)
			{
				item.ReadQuote(graphics, this.smallFont, this.largeFont);
				width += item.ItemWidth;
			}
			this.contentWidth = width;
		}

		/// <summary>
		/// Draws the items into the buffer from scrollOffset
		/// </summary>
		private void DrawItems(Graphics graphics)
		{
			if (graphics == null)
			{
				return;
			}
			graphics.Clear(this.BackColor);
			using (Brush brush = new SolidBrush(this.ForeColor))
			{
				int x = this.scrollOffset;
				int width = this.buffer.Width;
				foreach (InstrumentItem item in this.items)
				{
					if (x > width)
					{
						break;
					}
					if (x + item.ItemWidth >= 0)
					{
						item.Draw(graphics, x, this.buffer.Height, this.smallFont, this.largeFont, brush, this.upPen, this.downPen);
					}
					x += item.ItemWidth;
				}
			}
		}

		/// <summary>
		/// The item under the mouse, null when none
		/// </summary>
		private InstrumentItem ItemAt(MouseEventArgs e)
		{
			int x = this.scrollOffset;
			foreach (InstrumentItem item in this.items)
			{
				if (e.X >= x && e.X < x + item.ItemWidth)
				{
					return item;
				}
				x += item.ItemWidth;
			}
			return null;
		}
	}
}
