/*
 * An interactive straight line between two price points in TimeRangeSettings (Start and End),
 * labelled at its end with the price change, the percent change and the number of bars spanned.
 * After BeginCreation the ends are set by a drag or by two clicks. Later, a press near an end
 * drags that end and a press elsewhere moves the whole line. Paint rebuilds the pen and its wider
 * translucent selection pen when the colour or width in the settings changes.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;

	internal class TrendRenderer : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int DefaultLineWidth = 4;

		private Color lineColor;
		private int selectedIndex;
		private string text;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool isSelected;
		private bool isDragging;
		private Pen linePen;
		private Pen selectedPen;
		private float fontSize;
		private int lineWidth;
		private string startLabel;
		private string endLabel;
		private int dragIndex;
		private bool isVisible;
		private bool isEditable;
		private Point dragStart;
		private TimeRangeSettings settings;
		private bool creating;
		private int clicks;

		internal TrendRenderer()
		{
			settings = new TimeRangeSettings();
			settings.SetLineColor(Color.DimGray);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString010()));
			text = settings.GetName();
			isVisible = true;
			isEditable = true;
			selectedIndex = -1;
			dragIndex = -1;
			fontSize = 7f;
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
			get { return isVisible && settings.GetVisible(); }
			set { isVisible = value; }
		}

		public bool Selected
		{
			get { return isSelected; }
			set { isSelected = value; }
		}

		public bool IsCreating
		{
			get { return creating; }
		}

		public System.ICloneable Settings
		{
			get { return settings; }
			set
			{
				TimeRangeSettings shape = value as TimeRangeSettings;
				if (shape != null)
				{
					settings = shape;
					// Dropping the pen reference makes the next Paint rebuild both pens from the
					// new settings.
					linePen = null;
				}
			}
		}

		/// <summary>Starts a drawing by the user: a drag, or two clicks, set its two corners.</summary>
		internal void BeginCreation()
		{
			creating = true;
			clicks = 0;
		}

		private void UpdatePens()
		{
			if (linePen != null)
			{
				linePen.Dispose();
				selectedPen.Dispose();
			}
			lineColor = settings.GetLineColor();
			lineWidth = settings.GetLineWidth();
			linePen = settings.CreatePen();
			// The selection pen is the line colour at alpha 90 and 4 pixels wider than the line.
			selectedPen = new Pen(Color.FromArgb(90, lineColor), lineWidth + 4);
		}

		private PricePoint GetPoint(int index)
		{
			return index == 0 ? settings.Start : settings.End;
		}

		private void SetPoint(int index, PricePoint point)
		{
			if (index == 0)
				settings.Start = point;
			else
				settings.End = point;
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || settings.Start.IsEmpty)
				return false;
			PointF a = dataModel.ToPoint(settings.Start);
			PointF b = dataModel.ToPoint(settings.End);
			// A hit needs the point within 4 pixels of the segment between the two ends.
			return ChartDefaults.DistanceToSegment(point, a, b) <= DefaultLineWidth;
		}

		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// The press is converted once, before branching, so creation and dragging use the same
			// price point.
			PricePoint point = dataModel.ToPricePoint(e.Location);
			if (creating)
			{
				clicks++;
				if (clicks == 1)
				{
					SetPoint(0, point);
					SetPoint(1, point);
					dragStart = e.Location;
				}
				else
				{
					SetPoint(1, point);
					creating = false;
				}
				return true;
			}
			if (!isEditable)
				return false;
			// End 0 wins when the press is near both ends. -1 means the whole line moves.
			dragIndex = dataModel.IsNear(GetPoint(0), e.Location) ? 0 : (dataModel.IsNear(GetPoint(1), e.Location) ? 1 : -1);
			anchorPoint = point;
			dragStart = e.Location;
			isDragging = true;
			return true;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				if (clicks > 0)
					SetPoint(1, dataModel.ToPricePoint(e.Location));
				return;
			}
			if (!isDragging)
				return;
			if (dragIndex >= 0)
				SetPoint(dragIndex, dataModel.ToPricePoint(e.Location));
			else
			{
				// Both ends shift by the same pixel delta, and dragStart advances so each move is
				// measured from the previous one.
				SetPoint(0, dataModel.Shift(GetPoint(0), dragStart, e.Location));
				SetPoint(1, dataModel.Shift(GetPoint(1), dragStart, e.Location));
				dragStart = e.Location;
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				// A release more than 4 pixels from the first press in x or y ends creation as a
				// drag. A smaller movement waits for a second click.
				if (clicks == 1 && (Math.Abs(e.X - dragStart.X) > DefaultLineWidth || Math.Abs(e.Y - dragStart.Y) > DefaultLineWidth))
				{
					SetPoint(1, dataModel.ToPricePoint(e.Location));
					creating = false;
				}
				return;
			}
			isDragging = false;
			dragIndex = -1;
		}

		/// <summary>A line between two points with the change: price difference, percent and number of bars.</summary>
		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || settings.Start.IsEmpty)
				return;
			if (linePen == null || lineColor != settings.GetLineColor() || lineWidth != settings.GetLineWidth())
				UpdatePens();
			PointF a = dataModel.ToPoint(settings.Start);
			PointF b = dataModel.ToPoint(settings.End);
			// The wide translucent pen goes first so the normal line is drawn on top of it.
			if (isSelected)
				g.DrawLine(selectedPen, a, b);
			g.DrawLine(linePen, a, b);
			// For Start 100 and End 103.5, change is 3.5 and percent is 3.5. A Start price of 0
			// gives 0 percent instead of a division by zero.
			double change = settings.End.Price - settings.Start.Price;
			double percent = settings.Start.Price != 0 ? change / settings.Start.Price * 100 : 0;
			// Bars are the rounded difference of the two ends converted back to bar indexes, so a
			// line drawn right to left gives a negative count.
			int bars = (int)Math.Round(dataModel.XToIndex(b.X) - dataModel.XToIndex(a.X));
			startLabel = dataModel.FormatValue(settings.Start.Price);
			// Zero or rising changes get an explicit "+". The percent has two decimals and its own
			// sign, and the bar count comes last, e.g. "+3.50 (+3.50%), 12" when the change
			// formats as 3.50.
			endLabel = (change >= 0 ? "+" : "") + dataModel.FormatValue(change) + " (" + percent.ToString("+0.00;-0.00") + "%), " + bars.ToString();
			// A font of fontSize (7) in the label font's family is created and disposed on every
			// paint.
			using (Font font = new Font(ChartDefaults.LabelFont.FontFamily, fontSize))
			using (SolidBrush brush = new SolidBrush(lineColor))
			{
				SizeF size = g.MeasureString(endLabel, font);
				// The label goes 2 pixels above the end point when the end is higher on screen
				// than the start, and 2 pixels below it otherwise.
				float y = b.Y < a.Y ? b.Y - size.Height - 2 : b.Y + 2;
				// A white box at alpha 200 of 255 is filled behind the label text.
				using (SolidBrush back = new SolidBrush(Color.FromArgb(200, Color.White)))
					g.FillRectangle(back, b.X + 3, y, size.Width, size.Height);
				g.DrawString(endLabel, font, brush, b.X + 3, y);
			}
			if (isSelected || creating)
				dataModel.PaintHandles(g, lineColor, settings.Start, settings.End);
		}
	}
}
