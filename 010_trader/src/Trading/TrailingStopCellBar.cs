/*
 * Provides bar cells for order rows; each cell casts its item's DataObject to Order. The base bar
 * reports zero for both values and, when the order has a trailing stop, draws a three-pixel
 * border. The limit bar compares the stop's current trail limit with its configured limit, or
 * reports zero when there is no stop.
 */
using System.Windows.Forms;
using core.data;
using guicore.controls.element;
using interfaces;

namespace Trading
{
	/// <summary>
	/// Ячейка вида активности порожденной заявки
	/// </summary>
	class TrailingStopCellBar : LayoutCellBar
	{
		protected Order order;
		/// <summary>
		/// Конструктор
		/// </summary>
		internal TrailingStopCellBar(ITableItem item, int itemIndex)
			: base(item, itemIndex)
		{
			order = (Order)item.DataObject;
		}
		protected override double GetCellValue()
		{
			return 0;
		}
		protected override double GetEtalonValue()
		{
			return 0;
		}
		protected override void OnPaintBorder(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
		{
			base.OnPaintBorder(gr, rect);
			TrailingStop stop = order.TrailingStop;
			if (stop != null)
			{
				// Inflate(-1, -1) shrinks the rectangle by one pixel on each side, so a 100x20
				// rectangle at (0,0) becomes (1,1,98,18) and then (2,2,96,16). The rectangle is a
				// struct, so the caller's copy is not changed.
				rect.Inflate(-1, -1);
				base.OnPaintBorder(gr, rect);
				rect.Inflate(-1, -1);
				base.OnPaintBorder(gr, rect);
			}
		}
	}
	/// <summary>
	/// Ячейка порога проскальзывания по заявке
	/// </summary>
	class TrailingLimitCellBar : TrailingStopCellBar
	{
		internal TrailingLimitCellBar(ITableItem item, int itemIndex)
			: base(item, itemIndex)
		{
		}
		protected override double GetCellValue()
		{
			TrailingStop stop = order.TrailingStop;
			if (stop != null)
			{
				// The current limit is the bar value; GetEtalonValue supplies the configured
				// TrailLimit to compare against.
				return (double)stop.CurrentTrailLimit;
			}
			return 0;
		}
		protected override double GetEtalonValue()
		{
			TrailingStop stop = order.TrailingStop;
			if (stop != null)
			{
				return (double)stop.TrailLimit;
			}
			return 0;
		}
	}
}
