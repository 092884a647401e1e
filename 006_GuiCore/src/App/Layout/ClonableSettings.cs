using System;

using utils.settings;

using App.Forms;

namespace App.Layout
{
	/// <summary>
	/// Настройки, поддерживающие клонирование
	/// </summary>
	[ClassConverter("stn", typeof(ClonableSettings))]
	internal class ClonableSettings : ICloneable
	{
		/// <summary>
		/// Позиция с строке таблицы, либо окна, которую необходимо запомнить
		/// </summary>
		private ICloneable positionSize;
		/// <summary>
		/// Позиция горизонтального скроллбара, которую необходимо запомнить
		/// </summary>
		private ICloneable horizontalScroll;
		
		/// <summary>
		/// Сгруппированный столбец
		/// </summary>
		private String columnGroup = StringTable.LoadText237();

		/// <summary>
		/// positionSize and horizontalScroll are cloned through their own Clone, and null stays
		/// null. columnGroup is copied by reference, which is enough because strings are immutable.
		/// </summary>
		public object Clone()
		{
			ClonableSettings item = new ClonableSettings();
			if (this.positionSize != null)
			{
				item.positionSize = (ICloneable) this.positionSize.Clone();
			}
			else
			{
				item.positionSize = null;
			}
			if (this.horizontalScroll != null)
			{
				item.horizontalScroll = (ICloneable) this.horizontalScroll.Clone();
			}
			else
			{
				item.horizontalScroll = null;
			}
			item.columnGroup = this.columnGroup;
			return item;
		}
	}
}
