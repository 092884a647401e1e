namespace App.Charting
{
	using System.Drawing;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using interfaces;
	using utils.settings;
	using Panels;
	using controls.settings;
	using guicore.hotkeys;

	internal class LineSeries2 : IInteractiveWidget, IPlaceable, IPaintable
	{
				
		internal const int MarginSize = 4;

					
		private int count = 0;
		private Color lineColor;
		private int styleIndex = 0;
		private string title;
		private System.Drawing.Pen primaryPen;
		private System.Drawing.Pen secondaryPen;
		private System.Drawing.Pen tertiaryPen;
		private float scale = 0F;
		private int mode = 0;
		private string labelText;
		private string valueText;
		private List<PricePoint> points;

		private ChartDataModel dataModel;

		private bool creating,selected;

		private PricePoint currentPoint;

		private bool dragging = false;
		private bool hidden = false;
		private Point lastPoint = Point.Empty;
		private TimeRangeSettings3 settings;

		/// <summary>A triangle: three clicks (or a drag and a click) set its corners.</summary>
		internal LineSeries2()
		{
			settings = new TimeRangeSettings3();
			settings.SetLineColor(Color.DarkGoldenrod);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString013()));
			title = settings.GetName();
			points = new List<PricePoint>(3);
			mode = -1;
			currentPoint = PricePoint.Empty;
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
			get { return !hidden && settings.GetVisible(); }
			set { hidden = !value; }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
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
				TimeRangeSettings3 triangle = value as TimeRangeSettings3;
				if (triangle != null)
				{
					settings = triangle;
					primaryPen = null;
				}
			}
		}

		internal void BeginCreation()
		{
			creating = true;
			count = 0;
		}

		private void UpdatePens()
		{
			if (primaryPen != null)
			{
				primaryPen.Dispose();
				secondaryPen.Dispose();
				tertiaryPen.Dispose();
			}
			lineColor = settings.GetLineColor();
			styleIndex = settings.GetLineStyle();
			scale = settings.GetLineWidth();
			primaryPen = settings.CreatePen();
			secondaryPen = new Pen(Color.FromArgb(90, lineColor), scale + 4);
			tertiaryPen = new Pen(lineColor);
			tertiaryPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
		}

		private PointF[] Corners()
		{
			return new PointF[] { dataModel.ToPoint(settings.GetPoint(0)), dataModel.ToPoint(settings.GetPoint(1)), dataModel.ToPoint(settings.GetPoint(2)) };
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || settings.GetPoint(0).IsEmpty || creating)
				return false;
			PointF[] corners = Corners();
			for (int i = 0; i < 3; i++)
			{
				if (ChartDefaults.DistanceToSegment(point, corners[i], corners[(i + 1) % 3]) <= MarginSize)
					return true;
			}
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddPolygon(corners);
				return path.IsVisible(point);
			}
		}

		public bool OnMouseDown(MouseEventArgs e)
		{
			PricePoint point = dataModel.ToPricePoint(e.Location);
			if (creating)
			{
				count++;
				for (int i = count - 1; i < 3; i++)
					settings.SetPoint(i, point);
				if (count == 1)
					lastPoint = e.Location;
				if (count >= 3)
					creating = false;
				return true;
			}
			mode = -1;
			for (int i = 0; i < 3; i++)
			{
				if (dataModel.IsNear(settings.GetPoint(i), e.Location))
					mode = i;
			}
			currentPoint = point;
			lastPoint = e.Location;
			dragging = true;
			return true;
		}

		public void OnMouseMove(MouseEventArgs e)
		{
			if (creating)
			{
				if (count > 0)
				{
					PricePoint point = dataModel.ToPricePoint(e.Location);
					for (int i = count; i < 3; i++)
						settings.SetPoint(i, point);
				}
				return;
			}
			if (!dragging)
				return;
			if (mode >= 0)
				settings.SetPoint(mode, dataModel.ToPricePoint(e.Location));
			else
			{
				for (int i = 0; i < 3; i++)
					settings.SetPoint(i, dataModel.Shift(settings.GetPoint(i), lastPoint, e.Location));
				lastPoint = e.Location;
			}
		}

		public void OnMouseUp(MouseEventArgs e)
		{
			if (creating)
			{
				if (count == 1 && (System.Math.Abs(e.X - lastPoint.X) > MarginSize || System.Math.Abs(e.Y - lastPoint.Y) > MarginSize))
				{
					count = 2;
					settings.SetPoint(1, dataModel.ToPricePoint(e.Location));
				}
				return;
			}
			dragging = false;
			mode = -1;
		}

		/// <summary>The filled triangle and its sides.</summary>
		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || settings.GetPoint(0).IsEmpty)
				return;
			if (primaryPen == null || lineColor != settings.GetLineColor() || scale != settings.GetLineWidth() || styleIndex != settings.GetLineStyle())
				UpdatePens();
			PointF[] corners = Corners();
			using (SolidBrush fill = new SolidBrush(settings.FillColor))
				g.FillPolygon(fill, corners);
			if (selected)
				g.DrawPolygon(secondaryPen, corners);
			g.DrawPolygon(creating ? tertiaryPen : primaryPen, corners);
			points.Clear();
			for (int i = 0; i < 3; i++)
				points.Add(settings.GetPoint(i));
			if (selected || creating)
				dataModel.PaintHandles(g, lineColor, points.ToArray());
		}
	}
}
