/*
 * Compares time-of-day values by moving each DateTime onto the same date through GetTime, which
 * Compare, the string filter and TryParse all use. The base type drops milliseconds, while the
 * subclass overrides only GetTime to keep them, so every other method picks that up. Filter text
 * is parsed against one of two patterns loaded from the string table, and the parsed value is
 * normalised the same way before ticks are compared.
 */
using System;
using System.Globalization;

using guicore.controls;
using guicore.controls.element;
using interfaces;

using utils.resources;

using App.Forms;

namespace guicore.dataview
{
	/// <summary>
	/// Объект для сравнения строк времени
	/// </summary>
	public class TimeComparer : BaseComparer
	{
		public override ComparerType ComparerType
		{
			get
			{
				return ComparerType.DateTimeBase;
			}
		}
		
		/// <summary>
		/// Получение чистого времени
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected virtual DateTime GetTime(object obj)
		{
			DateTime timeX = (DateTime) obj;
			// Date and milliseconds are dropped, so 10:15:30.750 on one day and 10:15:30.100 on
			// another compare equal.
			return new DateTime(1, 1, 1, timeX.Hour, timeX.Minute, timeX.Second);
		}
		
		/// <summary>
		/// Сравнивает значения времени без учета даты
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public override int Compare(object x, object y)
		{
			// Null ordering matches the int comparer: null first, two nulls equal.
			if (x == null)
				return (y == null) ? 0 : -1;
			if (y == null)
				return 1;
			long timeX, timeY;
			DateTime dateTimeX = GetTime(x);
			timeX = dateTimeX.Ticks;
			timeY = GetTime(y).Ticks;
			if (timeX > timeY)
			{
				return 1;
			}
			else if (timeX < timeY)
			{
				return -1;
			}
			return 0;
		}
			
		public override bool Compare(object value, string strValue, int compareRule)
		{
			object valueNew;
			if (value != null && TryParse(strValue, out valueNew))
			{
				DateTime val1Pur = GetTime(value);
				// TryParse has already run GetTime, so the parsed value is cast directly and
				// compared tick for tick with the normalised value.
				DateTime val2Pur = (DateTime) valueNew;
				long val1 = val1Pur.Ticks;
				long val2 = val2Pur.Ticks;
				if (compareRule == 0)
				{
					return val1 == val2;
				}
				else if (compareRule == 4)
				{
					return val1 > val2;
				}
				else if (compareRule == 6)
				{
					return val1 < val2;
				}
				else if (compareRule == 1)
				{
					return val1 != val2;
				}
				else if (compareRule == 5)
				{
					return val1 >= val2;
				}
				else if (compareRule == 7)
				{
					return val1 <= val2;
				}
			}
			return false;
		}
		
		public override object Parse(string strValue)
		{
			// Dots become dashes before the pattern match, and the result goes through GetTime
			// like every other value.
			strValue = strValue.Replace('.', '-');
			return GetTime(DateTime.ParseExact(strValue, StringTable.LoadText101(), DateTimeFormatInfo.InvariantInfo	));
		}
		
		public override bool TryParse(string strValue, out object value)
		{
			strValue = strValue.Replace('.', '-');
			DateTime valueDate;
			// The second pattern is tried only when the first fails; a null provider means the
			// current culture, unlike Parse, which uses the invariant one.
			if (!DateTime.TryParseExact
			    (
				 strValue,
				 StringTable.LoadText101(),
				 null,
				 System.Globalization.DateTimeStyles.None,
				 out valueDate)			    
			)
			{
				if (!DateTime.TryParseExact
				    (
					 strValue,
					 StringTable.LoadText277(),
					 null,
					 System.Globalization.DateTimeStyles.None,
					 out valueDate)			    
				)
				{
					// On failure the out value is DateTime.MinValue and false is returned.
					value = DateTime.MinValue;
					return false;
				}
			}
			value = GetTime(valueDate);
			return true;
		}
	}
	
	/// <summary>
	/// Объект для сравнения строк времени. В отличие от TimeComparer учитывает мсек
	/// </summary>
	public class TimeMsecComparer : TimeComparer
	{
		protected override DateTime GetTime(object obj)
		{
			DateTime timeX = (DateTime) obj;
			// Keeping milliseconds here changes comparison, filtering and parsing alike, since
			// they all go through GetTime.
			return new DateTime(1, 1, 1, timeX.Hour, timeX.Minute, timeX.Second, timeX.Millisecond);
		}
	}
}
