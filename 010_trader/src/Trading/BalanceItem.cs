using System;
using System.Collections.Generic;
using guicore.dataview;
using core.data;
using guicore.controls.element;
using interfaces;
using List = System.Collections.Generic.List<object>;

namespace Trading
{
	/// <summary>
	/// Тип строки, содержащей информацию о балансе по одному инструменту
	/// </summary>
	internal partial class BalanceItem : BaseItem
	{
		private static SummaryTableDescriptor tableItemDescriptor = new SummaryTableDescriptor();
		private Balance balance;
		/// <summary>
		/// Дескриптор строки
		/// </summary>
		public override ITableItemDescriptor TableItemDescriptor
		{
			get { return tableItemDescriptor; }
		}
		/// <summary>
		/// Объект данных - баланс по инструменту
		/// </summary>
		public override object DataObject
		{
			get { return balance; }
		}
		/// <summary>
		/// Инструмент, к которому относится баланс
		/// </summary>
		public override Instrument Instrument
		{
			get { return balance.Instrument; }
		}
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="balance">Баланс</param>
		/// <param name="controlPoint">Точка доступа к ядру системы</param>
		public BalanceItem(Balance balance, IDataCacheAccessControl controlPoint)
			: base(controlPoint, balance.DataCache)
		{
			this.balance = balance;
			UpdateItem(true);
			balance.UpdateEvent += Update;
			balance.ChangeEvent += UpdateWholeItem;
		}
		/// <summary>
		/// Видимость строки баланса по инструменту
		/// </summary>
		public override bool Visible
		{
			get
			{
				return base.Visible && balance.Actual;
			}
			set
			{
				base.Visible = value;
			}
		}
		/// <summary>
		/// Деинит
		/// </summary>
		public override void Dispose()
		{
			balance.ChangeEvent -= UpdateWholeItem;
			balance.UpdateEvent -= Update;
			balance.Dispose();
			base.Dispose();
		}
		/// <summary>
		/// Группировка
		/// </summary>
		protected override void InitGroupingHandlers()
		{
			SetGetGroupingKeyMethod(StringTable.GetText044(), GetInstrument);
		}
		/// <summary>
		/// Инициализация методов получения данных
		/// </summary>
		protected override void InitHandlers()
		{
			SetGetValueMethod(0, GetInstrument);
			SetGetValueMethod(1, GetBuyAmount);
			SetGetValueMethod(2, GetBuyPrice);
			SetGetValueMethod(3, GetSellAmount);
			SetGetValueMethod(4, GetSellPrice);
			SetGetValueMethod(5, GetNetAmount);
			SetGetValueMethod(6, GetExposureUsd);
			SetGetValueMethod(7, Profit);
			SetGetValueMethod(8, GetNetExposure);
		}
		/// <summary>
		/// Цвет текста ячейки (зависит от параметров сделки)
		/// </summary>
		/// <param name="column">Индекс столбца</param>
		public override ViewFormatOptions Difference(int column)
		{
			// Выделим прибыль и убыток
			if (column >= 5 && column <= 8)
			{
				object value = GetValue(column);
				if (value != null)
				{
					double val = Convert.ToDouble(value);
					if (val > 0)
						return ViewFormatOptions.ForeGreen;
					if (val < 0)
						return ViewFormatOptions.ForeRed;
				}
			}
			return ViewFormatOptions.ForeNone;
		}
		/// <summary>
		/// Сводная информация по расположению в одной строке
		/// </summary>
		/// <returns>Компактная информация в строку</returns>
		public override string ToString()
		{
			return Instrument.Name;
		}
	}
}
