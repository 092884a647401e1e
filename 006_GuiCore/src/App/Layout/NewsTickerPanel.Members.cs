using System;
using System.Collections.Generic;
using System.Drawing;
using core.data;

namespace App.Layout
{
	/// <summary>
	/// The news of the caches, the buffer and the drawing of the news ticker
	/// </summary>
	internal partial class NewsTickerPanel
	{
		/// <summary>How many of the latest news the ticker shows</summary>
		private const int MaxNews = 20;
		/// <summary>Gap between two news, px</summary>
		private const int NewsGap = 40;

		private void OnDataCacheLoad(object sender, EventArgs e)
		{
			FReload = true;
		}

		private void OnRemoveDataCache(List<BaseDataCache> dataCaches)
		{
			FReload = true;
		}

		private void OnConnectionState(BaseDataCache sender, core.interfaces.ConnectionStateArgs args)
		{
			FReload = true;
		}

		/// <summary>
		/// (Re)creates the drawing buffer at the panel's size
		/// </summary>
		private void CreateBuffer()
		{
			lock (this)
			{
				if (FBufferGraphics != null)
				{
					FBufferGraphics.Dispose();
				}
				if (FBuffer != null)
				{
					FBuffer.Dispose();
				}
				FBuffer = new Bitmap(Math.Max(1, ClientRectangle.Width), Math.Max(1, ClientRectangle.Height));
				FBufferGraphics = Graphics.FromImage(FBuffer);
				FBufferGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				FReload = true;
				DrawNews(FBufferGraphics);
			}
		}

		/// <summary>
		/// Counts the news of the caches: a new count asks for a reload
		/// </summary>
		private void UpdateState()
		{
			int count = 0;
			BaseDataCache[] caches = FMultiDataCache.ActiveCaches;
			if (caches != null)
			{
				foreach (BaseDataCache cache in caches)
				{
					count += cache.NewsCount;
				}
			}
			if (count != FCurrentIndex)
			{
				FCurrentIndex = count;
				FReload = true;
			}
		}

		/// <summary>
		/// Takes the latest news of the caches, newest first, and starts the line at the right edge
		/// </summary>
		private void ReloadNews()
		{
			List<News> news = new List<News>();
			BaseDataCache[] caches = FMultiDataCache.ActiveCaches;
			if (caches != null)
			{
				foreach (BaseDataCache cache in caches)
				{
					List<object> list = cache.NewsList;
					if (list == null)
					{
						continue;
					}
					foreach (object item in list)
					{
						News one = item as News;
						if (one != null && !string.IsNullOrEmpty(one.Caption))
						{
							news.Add(one);
						}
					}
				}
			}
			news.Sort(delegate(News a, News b) { return b.DateTimeUTC.CompareTo(a.DateTimeUTC); });
			List<NewsItem> items = new List<NewsItem>();
			for (int i = 0; i < news.Count && i < MaxNews; i++)
			{
				items.Add(new NewsItem(news[i]));
			}
			FNewsList = items;
			FOffset = ClientRectangle.Width;
		}

		/// <summary>
		/// Measures the news; FTextWidth is the length of the whole line
		/// </summary>
		private void MeasureNews(Graphics graphics)
		{
			int x = 0;
			foreach (NewsItem item in FNewsList)
			{
				item.Measure(graphics, FFont, x);
				x += item.Width + NewsGap;
			}
			FTextWidth = x;
		}

		/// <summary>
		/// Draws the line into the buffer from FOffset
		/// </summary>
		private void DrawNews(Graphics graphics)
		{
			if (graphics == null)
			{
				return;
			}
			graphics.Clear(BackColor);
			int top = (int)((FBuffer.Height - FFont.GetHeight(graphics)) / 2f);
			using (Brush brush = new SolidBrush(ForeColor))
			{
				foreach (NewsItem item in FNewsList)
				{
					int x = FOffset + item.PositionX;
					if (x > FBuffer.Width)
					{
						break;
					}
					if (x + item.Width >= 0)
					{
						graphics.DrawString(item.ToString(), FFont, brush, x, top);
					}
				}
			}
		}

		/// <summary>
		/// The news under x of the panel, null when none
		/// </summary>
		internal News NewsAt(int x)
		{
			foreach (NewsItem item in FNewsList)
			{
				int left = FOffset + item.PositionX;
				if (x >= left && x < left + item.Width)
				{
					return item.News;
				}
			}
			return null;
		}
	}

	internal partial class NewsItem
	{
		private int FWidth;

		/// <summary>
		/// Measures the caption and places it at x of the line
		/// </summary>
		public void Measure(Graphics graphics, Font font, int x)
		{
			FWidth = (int)Math.Ceiling(graphics.MeasureString(FCaption, font).Width);
			FPositionX = x;
			FPositionY = 0;
		}

		/// <summary>Width of the caption, px</summary>
		public int Width
		{
			get { return FWidth; }
		}

		/// <summary>Place of the caption in the line, px</summary>
		public int PositionX
		{
			get { return FPositionX; }
		}

		/// <summary>The news shown</summary>
		public News News
		{
			get { return FNews; }
		}

		/// <summary>The news was opened</summary>
		public bool Read
		{
			get { return FReadFlag; }
			set { FReadFlag = value; }
		}
	}
}
