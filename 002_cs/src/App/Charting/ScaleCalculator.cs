using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
	class ScaleCalculator
	{
		internal static double MinStepRatio = 0.03;
		private static double[] minStepPriceScale = new double[] { 1, 1, 2, 2, 2, 5, 5, 5, 5, 5, 5, 5 };

		private ChartDataModel dataModel;
		private Color lineColor;
		private Pen linePen;
		private Color textColor;
		private Brush textBrush;
		private int scaleWidth;
		private bool autoScale;
		private double minValue;
		private double step;
		private double scaleFactor;
		private int labelCount;
		private int labelHeight;
		private Bitmap bitmap;
		private Graphics bitmapGraphics;
		private bool inverted;
		private double maxValue;
		private double range;
		private double lastValue;
		private bool dirty;
		private IntPtr hdc;
		private Point origin;
		private Rectangle clipRect;

		internal ScaleCalculator(ChartDataModel model)
		{
			dataModel = model;
			lineColor = Color.Gray;
			linePen = new Pen(lineColor);
			textColor = Color.Black;
			textBrush = new SolidBrush(textColor);
			autoScale = true;
			minValue = 0;
			maxValue = 1;
			range = 1;
			step = 0.1;
			lastValue = double.NaN;
			scaleWidth = 56;
			labelHeight = 14;
			bitmap = new Bitmap(1, 1);
			bitmapGraphics = Graphics.FromImage(bitmap);
			dirty = true;
		}

		#region Properties

		/// <summary>The scale follows the values in view; off after the user moved or stretched it.</summary>
		internal bool AutoScale
		{
			get { return autoScale; }
			set
			{
				autoScale = value;
				dirty = true;
			}
		}

		/// <summary>Highest values at the bottom.</summary>
		internal bool Inverted
		{
			get { return inverted; }
			set
			{
				inverted = value;
				dirty = true;
			}
		}

		internal double MinValue
		{
			get { return minValue; }
		}

		internal double MaxValue
		{
			get { return maxValue; }
		}

		/// <summary>Distance between two labels of the scale.</summary>
		internal double Step
		{
			get { return step; }
		}

		/// <summary>The value marked on the scale (the last price), NaN for none.</summary>
		internal double LastValue
		{
			get { return lastValue; }
			set { lastValue = value; }
		}

		/// <summary>Width the labels need.</summary>
		internal int ScaleWidth
		{
			get { return scaleWidth; }
		}

		internal Rectangle PlotBounds
		{
			get { return clipRect; }
		}

		#endregion

		#region Calculation

		/// <summary>Sets the values to show (auto scale adds a margin of 5% above and below).</summary>
		internal void SetRange(double min, double max)
		{
			if (double.IsNaN(min) || double.IsNaN(max) || double.IsInfinity(min) || double.IsInfinity(max) || min > max)
				return;
			if (max - min < 1E-09)
			{
				double delta = Math.Abs(max) > 1E-09 ? Math.Abs(max) * 0.01 : 1;
				min -= delta;
				max += delta;
			}
			double margin = (max - min) * 0.05;
			minValue = min - margin;
			maxValue = max + margin;
			range = maxValue - minValue;
			dirty = true;
		}

		/// <summary>Places the scale on the plot's height and chooses the label step.</summary>
		internal void Layout(Rectangle plot)
		{
			clipRect = plot;
			origin = new Point(plot.Left, plot.Bottom);
			scaleFactor = plot.Height > 0 ? plot.Height / range : 1;
			labelHeight = (int)bitmapGraphics.MeasureString("0", ChartDefaults.LabelFont).Height + 4;
			int maxLabels = Math.Max(2, plot.Height / (labelHeight * 2));
			double raw = Math.Max(range / maxLabels, range * MinStepRatio);
			step = NiceStep(raw);
			labelCount = (int)(range / step) + 1;
			dirty = false;
		}

		/// <summary>The smallest step of 1, 2 or 5 times a power of ten not below raw (minStepPriceScale gives the first candidate by the leading digit).</summary>
		internal static double NiceStep(double raw)
		{
			if (raw <= 0 || double.IsNaN(raw) || double.IsInfinity(raw))
				return 1;
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			int digit = (int)(raw / magnitude);
			if (digit >= minStepPriceScale.Length)
				digit = minStepPriceScale.Length - 1;
			double result = minStepPriceScale[digit] * magnitude;
			while (result < raw * (1 - 1E-09))
				result = result * (result / magnitude == 2 ? 2.5 : 2);
			return result;
		}

		/// <summary>The y of a value in the plot.</summary>
		internal float ValueToY(double value)
		{
			double offset = (value - minValue) * scaleFactor;
			if (inverted)
				return (float)(clipRect.Top + offset);
			return (float)(clipRect.Bottom - offset);
		}

		/// <summary>The value at a y of the plot.</summary>
		internal double YToValue(float y)
		{
			if (scaleFactor == 0)
				return minValue;
			if (inverted)
				return minValue + (y - clipRect.Top) / scaleFactor;
			return minValue + (clipRect.Bottom - y) / scaleFactor;
		}

		/// <summary>Values of the labels (and of the horizontal grid lines).</summary>
		internal List<double> GetLabelValues()
		{
			List<double> values = new List<double>(labelCount + 1);
			if (step <= 0)
				return values;
			double first = Math.Ceiling(minValue / step) * step;
			for (double value = first; value <= maxValue + step * 1E-06 && values.Count < 200; value += step)
				values.Add(Math.Round(value / step) * step);
			return values;
		}

		/// <summary>Stretches (factor &lt; 1) or compresses (factor &gt; 1) the scale about its middle; the scale stops following the data.</summary>
		internal void Zoom(double factor)
		{
			double middle = (minValue + maxValue) / 2;
			range = range * factor;
			minValue = middle - range / 2;
			maxValue = middle + range / 2;
			autoScale = false;
			Layout(clipRect);
		}

		/// <summary>Moves the scale by a number of pixels (dragging the plot up or down).</summary>
		internal void Shift(int pixels)
		{
			if (scaleFactor == 0)
				return;
			double delta = pixels / scaleFactor * (inverted ? -1 : 1);
			minValue += delta;
			maxValue += delta;
			autoScale = false;
			Layout(clipRect);
		}

		#endregion

		#region Painting

		internal void SetColors(Color text, Color line)
		{
			textColor = text;
			textBrush.Dispose();
			textBrush = new SolidBrush(text);
			lineColor = line;
			linePen.Dispose();
			linePen = new Pen(line);
		}

		/// <summary>Measures the labels and returns the width the scale needs.</summary>
		internal int MeasureWidth(Font font)
		{
			int width = 30;
			foreach (double value in GetLabelValues())
				width = Math.Max(width, (int)bitmapGraphics.MeasureString(dataModel.FormatValue(value), font).Width);
			if (!double.IsNaN(lastValue))
				width = Math.Max(width, (int)bitmapGraphics.MeasureString(dataModel.FormatValue(lastValue), font).Width);
			scaleWidth = width + 10;
			return scaleWidth;
		}

		/// <summary>Draws the scale: a tick and a label at every step, and the last value in a box of the given colour.</summary>
		internal void Paint(Graphics g, Rectangle bounds, Font font, bool leftSide, Color lastValueColor)
		{
			int lineX = leftSide ? bounds.Right - 1 : bounds.Left;
			g.DrawLine(linePen, lineX, bounds.Top, lineX, bounds.Bottom);
			float textHeight = g.MeasureString("0", font).Height;
			foreach (double value in GetLabelValues())
			{
				float y = ValueToY(value);
				if (y < bounds.Top || y > bounds.Bottom)
					continue;
				string text = dataModel.FormatValue(value);
				float textWidth = g.MeasureString(text, font).Width;
				if (leftSide)
				{
					g.DrawLine(linePen, lineX - 3, y, lineX, y);
					g.DrawString(text, font, textBrush, lineX - 4 - textWidth, y - textHeight / 2);
				}
				else
				{
					g.DrawLine(linePen, lineX, y, lineX + 3, y);
					g.DrawString(text, font, textBrush, lineX + 4, y - textHeight / 2);
				}
			}
			if (!double.IsNaN(lastValue))
				PaintValueLabel(g, bounds, font, leftSide, lastValue, lastValueColor);
		}

		/// <summary>A value in a coloured box on the scale (the last price, the crosshair's price).</summary>
		internal void PaintValueLabel(Graphics g, Rectangle bounds, Font font, bool leftSide, double value, Color backColor)
		{
			float y = ValueToY(value);
			if (y < bounds.Top - 1 || y > bounds.Bottom + 1)
				return;
			string text = dataModel.FormatValue(value);
			SizeF size = g.MeasureString(text, font);
			RectangleF box = new RectangleF(leftSide ? bounds.Left : bounds.Left + 1, y - size.Height / 2, bounds.Width - 1, size.Height);
			using (SolidBrush back = new SolidBrush(backColor))
				g.FillRectangle(back, box);
			Brush foreBrush = backColor.GetBrightness() < 0.6f ? Brushes.White : Brushes.Black;
			g.DrawString(text, font, foreBrush, box.Left + 3, box.Top);
		}

		#endregion
	}
}
