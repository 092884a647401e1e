using System;
using System.Collections.Generic;

using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Windows.Forms;

using core;
using core.data;

using interfaces;

namespace App.Layout
{
	/// <summary>
	/// Панель строки состояния с бегущей строкой новостей
	/// </summary>
	internal partial class NewsTickerPanel : StatusPanel, ILocalizable, ITickable
	{
		/// <summary>
		/// Отображаемые новости
		/// </summary>
		private List<NewsItem> FNewsList = new List<NewsItem>();
		/// <summary>
		/// Текущее смещение бегущей строки
		/// </summary>
		private int FOffset;
		/// <summary>
		/// Ширина выводимого текста
		/// </summary>
		private int FTextWidth;
		/// <summary>
		/// Шаг смещения строки за один тик
		/// </summary>
		private int FStep = 1;
		/// <summary>
		/// Шрифт вывода новостей
		/// </summary>
		private Font FFont = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Regular, GraphicsUnit.Pixel);
		private MultiDataCache FMultiDataCache;
		/// <summary>
		/// Буфер изображения панели
		/// </summary>
		private Bitmap FBuffer;
		private Graphics FBufferGraphics;
		/// <summary>
		/// Указание на необходимость перезагрузки новостей
		/// </summary>
		private bool FReload;
		private int FCurrentIndex;
		/// <summary>
		/// Координаты мыши при перетаскивании строки
		/// </summary>
		private int FMouseX;
		private int FMouseY;
		/// <summary>
		/// Указание на то, что строка перетаскивается мышью
		/// </summary>
		private bool FDragging;

		public NewsTickerPanel(MultiDataCache multiDataCache)
		{
			FMultiDataCache = multiDataCache;
			FMultiDataCache.OnLoadEvent += new EventHandler(OnDataCacheLoad);
			FMultiDataCache.OnRemoveDataCacheEvent += new DataCacheListDelegate(OnRemoveDataCache);
			FMultiDataCache.ConnectionStateEvent += new OnConnectionDelegate(OnConnectionState);
			CreateBuffer();
			BaseDataCache[] caches = FMultiDataCache.ActiveCaches;
			if (caches != null && caches.Length > 0)
			{
				OnDataCacheLoad(caches[0], EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			FMultiDataCache.OnLoadEvent -= new EventHandler(OnDataCacheLoad);
			FMultiDataCache.OnRemoveDataCacheEvent -= new DataCacheListDelegate(OnRemoveDataCache);
			FMultiDataCache.ConnectionStateEvent -= new OnConnectionDelegate(OnConnectionState);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Сдвиг бегущей строки при каждом тике
		/// </summary>
		public void Tick()
		{
			if (!FDragging)
			{
				lock (this)
				{
					UpdateState();
					if (FMultiDataCache.Connected)
					{
						FOffset -= FStep;
					}
					if (-FOffset > FTextWidth || FReload)
					{
						FReload = false;
						ReloadNews();
						MeasureNews(FBufferGraphics);
					}
					DrawNews(FBufferGraphics);
					Invalidate();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImageUnscaled(FBuffer, 0, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Capture = true;
			FDragging = true;
			FMouseX = e.X;
			FMouseY = e.Y;
			this.Cursor = Cursors.Hand;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Capture = false;
			FDragging = false;
			this.Cursor = Cursors.Default;
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (FDragging)
			{
				FOffset += e.X - FMouseX;
				FMouseX = e.X;
				if (FOffset > ClientRectangle.Width + 2)
				{
					FOffset = ClientRectangle.Width + 2;
				}
				DrawNews(FBufferGraphics);
				this.Refresh();
			}
			base.OnMouseMove(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			CreateBuffer();
		}

		/// <summary>
		/// Локализация объекта
		/// </summary>
		/// <param name="locale"></param>
		public void Localize(string locale)
		{
		}
	}

	/// <summary>
	/// Класс, описывающий новость, показываемую в строке состояния
	/// </summary>
	internal partial class NewsItem
	{
		/// <summary>
		/// Объект новости
		/// </summary>
		private News FNews;
		/// <summary>
		/// Текущее положение строки
		/// </summary>
		private int FPositionX;
		/// <summary>
		/// Внутренняя переменная с координатой, в которой начинает отображаться новость
		/// </summary>
		private int FPositionY;
		/// <summary>
		/// Видимый текст
		/// </summary>
		private string FCaption;
		/// <summary>
		/// Указывает на то, были ли прочитаны данные, отображаемые при наведении на окно с сообщением
		/// </summary>
		private bool FReadFlag;
		
		public NewsItem(News news)
		{
			FNews = news;
			FCaption = news.Caption;
			FReadFlag = false;
		}
		
		public override string ToString()
		{
			return FCaption;
		}
	}
}
