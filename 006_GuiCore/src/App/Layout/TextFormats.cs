/*
 * Text layout and painting helpers for table cells, all static. GetStringFormat turns a
 * ContentAlignment into a new StringFormat, which GetTextSize, MeasureText and DrawText create and
 * dispose per call. Background and foreground painters pick a brush from the table by testing
 * ViewFormatOptions flags in a fixed order of precedence. DrawPrice lays three text parts side by
 * side, and DrawButton draws a framed button state before the text. The three cached formats are
 * built once in the static constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using guicore.controls.element;

using core;
namespace App.Layout
{
	/// <summary>
	/// Форматы вывода значений в ячейках таблиц
	/// </summary>
	internal class TextFormats
	{
		/// <summary>
		/// Формат для вывода числа - выравнивание по центру
		/// </summary>
		private static System.Drawing.StringFormat FormatNumber;
		/// <summary>
		/// Формат для вывода строки - выравнивание по левой стороне
		/// </summary>
		private static System.Drawing.StringFormat FormatString;
		/// <summary>
		/// Формат для локализованного вывода числа - выравнивание по правой стороне
		/// </summary>
		private static System.Drawing.StringFormat FormatNumberFar;
	
		/// <summary>
		/// Статический конструктор - инициализация всех переменных
		/// </summary>
		static TextFormats()
		{
			// All three cached formats share NoWrap and vertical centering and differ only in
			// horizontal alignment: Near, Center and Far.
			FormatString = new StringFormat();
			FormatString.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatString.Alignment = StringAlignment.Near;
			FormatString.LineAlignment = StringAlignment.Center;
			
			FormatNumber = new System.Drawing.StringFormat();
			FormatNumber.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatNumber.Alignment = System.Drawing.StringAlignment.Center;
			FormatNumber.LineAlignment = System.Drawing.StringAlignment.Center;
		
			FormatNumberFar = new System.Drawing.StringFormat();
			FormatNumberFar.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatNumberFar.Alignment = System.Drawing.StringAlignment.Far;
			FormatNumberFar.LineAlignment = System.Drawing.StringAlignment.Center;
		}

		/// <summary>
		/// Формат вывода текста по выравниванию ячейки
		/// </summary>
		internal static StringFormat GetStringFormat(ContentAlignment align)
		{
			// A fresh format is returned on each call, so the caller owns it and must dispose it,
			// as the using blocks below do.
			StringFormat format = new StringFormat();
			format.FormatFlags = StringFormatFlags.NoWrap;
			format.Trimming = StringTrimming.EllipsisCharacter;
			// Left-side values map to Near and right-side values to Far. The centre column and any
			// value outside the enum fall to Center; MiddleRight, for example, gives Far.
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					format.Alignment = StringAlignment.Far;
					break;
				default:
					format.Alignment = StringAlignment.Center;
					break;
			}
			// Vertical placement is chosen separately from the row of the alignment, so
			// MiddleRight gets LineAlignment Center.
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					format.LineAlignment = StringAlignment.Far;
					break;
				default:
					format.LineAlignment = StringAlignment.Center;
					break;
			}
			return format;
		}

		/// <summary>
		/// Размер текста без отступов
		/// </summary>
		internal static Size GetTextSize(Graphics gr, string text, ContentAlignment align, Font font, int padding)
		{
			// Empty text still reserves one font line plus padding on each side: with padding 3
			// and a font height of 13 the result is 6 by 19.
			if (string.IsNullOrEmpty(text))
			{
				return new Size(padding * 2, font.Height + padding * 2);
			}
			using (StringFormat format = GetStringFormat(align))
			{
				// The point only anchors the measuring call; the returned size does not depend on
				// it.
				SizeF size = gr.MeasureString(text, font, new PointF(padding, padding), format);
				// Rounding up keeps fractional widths from clipping text: a measured 40.2 with
				// padding 2 gives 41 + 4 = 45.
				return new Size((int)Math.Ceiling(size.Width) + padding * 2, (int)Math.Ceiling(size.Height) + padding * 2);
			}
		}

		/// <summary>
		/// Размер ячейки с текстом
		/// </summary>
		internal static Size MeasureText(Graphics gr, string text, ContentAlignment align, Font font, int padding)
		{
			Size size = GetTextSize(gr, text, align, font, padding);
			// Four extra pixels of width are added on top of the padded text size.
			return new Size(size.Width + 4, size.Height);
		}

		/// <summary>
		/// Вывод текста в прямоугольник ячейки
		/// </summary>
		internal static void DrawText(Graphics gr, Rectangle rect, string text, ContentAlignment align, Font font, Brush brush, int padding)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			// Padding shrinks the rectangle only horizontally; vertical placement is left to the
			// format's line alignment.
			Rectangle textRect = Rectangle.Inflate(rect, -padding, 0);
			using (StringFormat format = GetStringFormat(align))
			{
				gr.DrawString(text, font, brush, textRect, format);
			}
		}

		/// <summary>
		/// Закраска фона ячейки по изменению значения
		/// </summary>
		internal static void PaintChangeBackground(Graphics gr, Rectangle rect, ViewFormatOptions options, LayoutTable table)
		{
			// When no flag matches, the brush is null and the cell keeps whatever background was
			// already painted.
			Brush brush = GetBackBrush(options, table);
			if (brush != null)
			{
				gr.FillRectangle(brush, rect);
			}
		}

		internal static void PaintBackgrownd(Graphics gr, Rectangle rect, ViewFormatOptions options, LayoutTable table)
		{
			PaintChangeBackground(gr, rect, options, table);
		}

		internal static void PaintPriceBackground(Graphics gr, Rectangle rect, ViewFormatOptions options, LayoutTable table)
		{
			PaintChangeBackground(gr, rect, options, table);
		}

		private static Brush GetBackBrush(ViewFormatOptions options, LayoutTable table)
		{
			// Flags are tested in order, so a value carrying both ValueUp and ValueDown gets the
			// up brush, and Blue applies only when no change flag is set.
			if ((options & (ViewFormatOptions.ValueUp | ViewFormatOptions.Bid)) != 0)
			{
				return table.ValueUpBackBrush;
			}
			if ((options & (ViewFormatOptions.ValueDown | ViewFormatOptions.Ask)) != 0)
			{
				return table.ValueDownBackBrush;
			}
			if ((options & ViewFormatOptions.ValueNoChange) != 0)
			{
				return table.ValueNoChangeBackBrush;
			}
			if ((options & ViewFormatOptions.Blue) != 0)
			{
				return table.SelectionLightBrush;
			}
			return null;
		}

		/// <summary>
		/// Вывод текста цветом изменения значения
		/// </summary>
		internal static void PaintForeground(Graphics gr, Rectangle rect, ViewFormatOptions options, LayoutTable table, string text, ContentAlignment align, Font font, Brush brush, int padding)
		{
			// The first matching group wins, so the up colour beats the down colour when both
			// flags are present; with no matching flag the caller's brush is kept.
			if ((options & (ViewFormatOptions.ValueUp | ViewFormatOptions.ForeGreen)) != 0)
			{
				brush = table.ValueUpForeBrush;
			}
			else if ((options & (ViewFormatOptions.ValueDown | ViewFormatOptions.ForeRed | ViewFormatOptions.AlignRightAndFontRed)) != 0)
			{
				brush = table.ValueDownForeBrush;
			}
			else if ((options & ViewFormatOptions.ValueNoChange) != 0)
			{
				brush = table.ValueNoChangeForeBrush;
			}
			// AlignRightAndFontRed acts twice: it selects the down colour above and here forces
			// right-middle alignment.
			if ((options & ViewFormatOptions.AlignRightAndFontRed) != 0)
			{
				align = ContentAlignment.MiddleRight;
			}
			DrawText(gr, rect, text, align, font, brush, padding);
		}

		/// <summary>
		/// Вывод цены: старшие разряды, пункты крупнее, дробная часть пункта
		/// </summary>
		internal static void DrawPrice(Graphics gr, Rectangle rect, LayoutTable table, string[] parts, ContentAlignment align, Font font, Brush brush, StringFormat format, StringFormat partFormat, int padding)
		{
			// The parts array must hold at least three strings: the leading digits, the point part
			// drawn in the point font and brush, and the fractional part.
			Font pointFont = table.PricePointFont;
			Font fracFont = table.PriceFracFont;
			SizeF first = gr.MeasureString(parts[0], font, PointF.Empty, partFormat);
			SizeF second = gr.MeasureString(parts[1], pointFont, PointF.Empty, partFormat);
			SizeF third = gr.MeasureString(parts[2], font, PointF.Empty, partFormat);
			float width = first.Width + second.Width + third.Width;
			float x;
			// The three widths are summed so the whole price is placed as one block: in a rect at
			// X 0 with width 100, a total width of 60 centred starts at x 20.
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					x = rect.X + padding;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x = rect.X + (rect.Width - width) / 2;
					break;
				default:
					x = rect.Right - padding - width;
					break;
			}
			// Each part is centred on the rectangle's midline by its own height, so parts in
			// different font sizes share one centre line.
			float middle = rect.Y + rect.Height / 2f;
			gr.DrawString(parts[0], font, brush, x, middle - first.Height / 2, partFormat);
			x += first.Width;
			gr.DrawString(parts[1], pointFont, table.PricePointBrush, x, middle - second.Height / 2, partFormat);
			x += second.Width;
			// The fractional font is used only when it is not larger than the main font; otherwise
			// the main font is used.
			gr.DrawString(parts[2], fracFont.Size > font.Size ? font : fracFont, table.PriceFracBrush, x, middle - third.Height / 2, partFormat);
		}

		/// <summary>
		/// Вывод ячейки-кнопки: рамка, подсветка под мышью, нажатие
		/// </summary>
		internal static void DrawButton(Graphics gr, Rectangle rect, LayoutTable table, string text, ContentAlignment align, Font font, Brush brush, int padding, bool active, bool highlight, bool pressed)
		{
			// The button face sits one pixel inside the cell on every side.
			Rectangle button = Rectangle.Inflate(rect, -1, -1);
			if (active)
			{
				// Pressed takes precedence over highlight; with neither set the face is not
				// filled.
				if (pressed)
				{
					gr.FillRectangle(table.SelectionBrush, button);
				}
				else if (highlight)
				{
					gr.FillRectangle(table.SelectionLightBrush, button);
				}
				// Fill and border are drawn only for an active button; an inactive one shows just
				// gray text.
				ControlPaint.DrawBorder(gr, button, SystemColors.ControlDark, pressed ? ButtonBorderStyle.Inset : ButtonBorderStyle.Outset);
			}
			DrawText(gr, rect, text, align, font, active ? brush : SystemBrushes.GrayText, padding);
		}
	}
}
