/*
 * Draws a one-point chart marker. The marker is a picture from ColorSwatchSettings.Images,
 * recoloured to the marker's colour, doubled in size and centred on the anchor price point stored
 * in the settings. After BeginCreation, the next mouse-down turns the click into a price point and
 * places the anchor. After that, a mouse-down starts a drag, each move shifts the anchor by the
 * mouse delta, and mouse-up ends the drag. Paint and HitTest both go through GetBounds, so the
 * size of the cached picture decides both where the marker is drawn and where it can be clicked.
 * Nothing is drawn or hit until a data model is set and the anchor is not empty.
 */
namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	internal class ArrowRenderer : IInteractiveWidget, IPlaceable, IPaintable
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
		private List<PricePoint> points;
		private int dragIndex;
		private bool isVisible;
		private bool isEditable;
		private Point dragStart;
		private ColorSwatchSettings settings;
		private Bitmap image;
		/// <summary>
		/// Image index the cached bitmap was built from. A start value of -1 never equals a clamped
		/// index, so the first GetImage call always builds the picture.
		/// </summary>
		private int imageIndex = -1;
		private bool creating;

		internal ArrowRenderer()
		{
			settings = new ColorSwatchSettings();
			settings.SetLineColor(Color.Green);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString235()));
			text = settings.GetName();
			isVisible = true;
			isEditable = true;
			selectedIndex = -1;
			dragIndex = -1;
			fontSize = 7f;
			points = new List<PricePoint>(1);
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
				ColorSwatchSettings marker = value as ColorSwatchSettings;
				if (marker != null)
				{
					settings = marker;
					// Resetting the cached index makes the next GetImage rebuild the picture from
					// the new settings object.
					imageIndex = -1;
				}
			}
		}

		/// <summary>Starts a marker put by the user: one click puts it.</summary>
		internal void BeginCreation()
		{
			creating = true;
		}

		/// <summary>An arrow up (buy) or down (sell): the marker picture in the marker's colour, twice its size.</summary>
		private Bitmap GetImage()
		{
			// The bitmap is rebuilt only when none exists or when the settings' image index or
			// colour differs from the values it was built with. Otherwise every paint and hit test
			// reuses the same bitmap.
			if (image == null || imageIndex != settings.ImageIndex || lineColor != settings.GetColor())
			{
				if (image != null)
					image.Dispose();
				// Clamps the index into the image table; with two images an index of 5 becomes 1
				// and -3 becomes 0.
				imageIndex = Math.Max(0, Math.Min(ColorSwatchSettings.Images.Length - 1, settings.ImageIndex));
				lineColor = settings.GetColor();
				// Works on a clone of the shared table entry, which is handed to
				// SetTransparentColor with the marker colour and then disposed after scaling.
				Bitmap source = (Bitmap)((Bitmap)ColorSwatchSettings.Images[imageIndex]).Clone();
				ChartDefaults.SetTransparentColor(source, lineColor);
				// Nearest-neighbour sampling with a half-pixel offset turns each source pixel into
				// a sharp 2x2 block instead of blending; a 9x11 picture becomes 18x22.
				image = new Bitmap(source.Width * 2, source.Height * 2);
				using (Graphics g = Graphics.FromImage(image))
				{
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
					g.DrawImage(source, 0, 0, image.Width, image.Height);
				}
				source.Dispose();
			}
			return image;
		}

		/// <summary>Where the picture stands: centred on the point.</summary>
		private RectangleF GetBounds()
		{
			PointF p = dataModel.ToPoint(settings.Anchor);
			Bitmap picture = GetImage();
			// Centres the picture on the anchor's screen point; an 18x22 picture at (100, 50) gets
			// the box (91, 39, 18, 22).
			return new RectangleF(p.X - picture.Width / 2f, p.Y - picture.Height / 2f, picture.Width, picture.Height);
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || settings.Anchor.IsEmpty)
				return false;
			RectangleF bounds = GetBounds();
			// Two pixels of slack on each side make the clickable area a little larger than the
			// picture.
			bounds.Inflate(2, 2);
			return bounds.Contains(point);
		}

		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				// While creating, the click itself becomes the anchor and creation ends, so one
				// press places the marker and returns true to claim the event.
				settings.Anchor = dataModel.ToPricePoint(e.Location);
				anchorPoint = settings.Anchor;
				creating = false;
				return true;
			}
			// A marker that cannot be edited returns false and starts no drag.
			if (!isEditable)
				return false;
			dragStart = e.Location;
			isDragging = true;
			return true;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (isDragging)
			{
				// Shift moves the anchor by the pixel distance since the previous event. Advancing
				// dragStart afterwards makes each move incremental instead of being measured from
				// the original press.
				settings.Anchor = dataModel.Shift(settings.Anchor, dragStart, e.Location);
				dragStart = e.Location;
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			isDragging = false;
		}

		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || settings.Anchor.IsEmpty)
				return;
			RectangleF bounds = GetBounds();
			g.DrawImage(GetImage(), bounds.X, bounds.Y, bounds.Width, bounds.Height);
			// The point list is rebuilt from the current anchor on every paint.
			points.Clear();
			points.Add(settings.Anchor);
			if (isSelected)
			{
				// When selected, the anchor price, formatted by the data model, is written to the
				// right of the picture in lineColor, the colour GetImage last built with.
				startLabel = dataModel.FormatValue(settings.Anchor.Price);
				using (SolidBrush brush = new SolidBrush(lineColor))
					g.DrawString(startLabel, ChartDefaults.LabelFont, brush, bounds.Right + 2, bounds.Top);
				using (Pen frame = new Pen(Color.Gray))
				{
					frame.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					// The dashed grey frame starts 2 pixels above and left of the picture and is 3
					// pixels wider and taller than it.
					g.DrawRectangle(frame, bounds.X - 2, bounds.Y - 2, bounds.Width + 3, bounds.Height + 3);
				}
			}
		}
	}
}
