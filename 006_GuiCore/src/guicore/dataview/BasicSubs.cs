using System;

using guicore.controls.element;
using App.Forms;

namespace guicore.dataview
{
	/// <summary>
	/// Сравнение дат.
	/// </summary>
	public class DateComparer : BaseComparer
	{
		/// <summary>
		/// Тип сравнения
		/// </summary>
		public override guicore.controls.element.ComparerType ComparerType
		{
			get { return guicore.controls.element.ComparerType.DateTimeBase; }
		}
		/// <summary>
		/// Вариант фильтра - сравнение
		/// </summary>
		/// <param name="x">Первое значение</param>
		/// <param name="y">Второе значение</param>
		/// <returns>Либо меньше ноля, либо ноль, либо больше ноля</returns>
		/// <remarks>ключ сравнения - первое значение</remarks>
		public override int Compare(object x, object y)
		{
			if (x == null)
				return (y == null) ? 0 : -1;
			if (y == null)
				return 1;
			long l, ly;
			l = ((DateTime)x).Date.Ticks;
			ly = ((DateTime)y).Date.Ticks;

			if (l > ly)
				return 1;
			else if (l < ly)
				return -1;
			return 0;
		}
		/// <summary>
		/// Вариант фильтра - сравнение
		/// </summary>
		/// <param name="value">значение, приведенное к типу</param>
		/// <param name="strValue">строковое значение</param>
		/// <param name="compareRule">Правило сравнения</param>
		/// <returns>возможно ли включить в выборку</returns>
		/// <remarks>
		/// 0 - равно
		///	1 - неравно
		///	4 - больше
		///	5 - больше или равно
		///	6 - меньше
		///	7 - меньше или равно
		///	</remarks>
		public override bool Compare(object value, string strValue, int compareRule)
		{
			object objToCompare;
			if (value != null && TryParse(strValue, out objToCompare))
			{	
				DateTime d1 = ((DateTime)value).Date;
				DateTime d2 = ((DateTime)objToCompare).Date;
				long l = d1.Ticks;
				long l2 = d2.Ticks;
				if (compareRule == 0)
				{
					return l == l2;
				}
				else if (compareRule == 4)
				{
					return l > l2;
				}
				else if (compareRule == 6)
				{
					return l < l2;
				}
				else if (compareRule == 1)
					return !(l == l2);
				else if (compareRule == 5)
					return (l >= l2);
				else if (compareRule == 7)
					return l <= l2;
			}
			return false;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public DateComparer()
			: base()
		{
		}

		/// <summary>
		/// Парс
		/// </summary>
		/// <param name="strValue">Строковое значение</param>
		/// <returns>Распарсеное значение</returns>
		public override object Parse(string strValue)
		{
			strValue = strValue.Replace('.', '-');
			return DateTime.ParseExact(strValue, StringTable.LoadText101(),
				System.Globalization.DateTimeFormatInfo.InvariantInfo).Date;
		}
		/// <summary>
		/// Парс с проверкой
		/// </summary>
		/// <param name="strValue">Строковое значение</param>
		/// <param name="value">Распарсеное значение</param>
		/// <returns>Успешно ли распарсенно</returns>
		public override bool TryParse(string strValue, out object value)
		{
			strValue = strValue.Replace('.', '-');
			DateTime v;
			if (!DateTime.TryParseExact(strValue, StringTable.LoadText101(), null, System.Globalization.DateTimeStyles.None, out v))
				if (!DateTime.TryParseExact(strValue, StringTable.LoadText276(),null, System.Globalization.DateTimeStyles.None, out v))
				{
					value = DateTime.MinValue;
					return false;
				}
				
			value = v.Date;
			return true;
		}
	}

	/// <summary>
	/// Сравнение логических значений.
	/// </summary>
	public class BoolComparer : BaseComparer
	{
		/// <summary>
		/// Тип сравнения
		/// </summary>
		public override guicore.controls.element.ComparerType ComparerType
		{
			get { return guicore.controls.element.ComparerType.DateTimeBase; }
		}
		/// <summary>
		/// Вариант фильтра - сравнение
		/// </summary>
		/// <param name="x">Первое значение</param>
		/// <param name="y">Второе значение</param>
		/// <returns>Либо меньше ноля, либо ноль, либо больше ноля</returns>
		/// <remarks>ключ сравнения - первое значение</remarks>
		public override int Compare(object x, object y)
		{
			if (x == null)
				return (y == null) ? 0 : -1;
			if (y == null)
				return 1;
			long l, ly;
			l = ((bool)x) ? 1 : 0;
			ly = ((bool)y) ? 1 : 0;

			if (l > ly)
				return 1;
			else if (l < ly)
				return -1;
			return 0;
		}
		/// <summary>
		/// Вариант фильтра - сравнение
		/// </summary>
		/// <param name="value">значение, приведенное к типу</param>
		/// <param name="strValue">строковое значение</param>
		/// <param name="compareRule">Правило сравнения</param>
		/// <returns>возможно ли включить в выборку</returns>
		/// <remarks>
		/// 0 - равно
		///	1 - неравно
		///	4 - больше
		///	5 - больше или равно
		///	6 - меньше
		///	7 - меньше или равно
		///	</remarks>
		public override bool Compare(object value, string strValue, int compareRule)
		{
			object objToCompare;
			if (value != null && TryParse(strValue, out objToCompare))
			{
				bool d1 = (bool)value;
				bool d2 = (bool)objToCompare;
				long l = d1 ? 1 : 0;
				long l2 = d2 ? 1 : 0;
				if (compareRule == 0)
				{
					return l == l2;
				}
				else if (compareRule == 4)
				{
					return l > l2;
				}
				else if (compareRule == 6)
				{
					return l < l2;
				}
				else if (compareRule == 1)
					return !(l == l2);
				else if (compareRule == 5)
					return (l >= l2);
				else if (compareRule == 7)
					return l <= l2;
			}
			return false;
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		public BoolComparer()
			: base()
		{
		}

		/// <summary>
		/// Парс
		/// </summary>
		/// <param name="strValue">Строковое значение</param>
		/// <returns>Распарсеное значение</returns>
		public override object Parse(string strValue)
		{
			if (strValue == null)
				return false;
			return strValue.Trim().ToLower() == StringTable.DecodeText26630Len8();
		}
		/// <summary>
		/// Парс с проверкой
		/// </summary>
		/// <param name="strValue">Строковое значение</param>
		/// <param name="value">Распарсеное значение</param>
		/// <returns>Успешно ли распарсенно</returns>
		public override bool TryParse(string strValue, out object value)
		{
			value = this.Parse(strValue);
			return (bool)value || strValue.Trim().ToLower() == bool.FalseString.ToLower();
		}
	}
}
