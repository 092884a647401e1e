using System;
using guicore.controls.element;

namespace guicore.dataview
{
	/// <summary>
	/// Compares long values (volumes, ids)
	/// </summary>
	public class LongComparer : BaseComparer
	{
		public override int Compare(object x, object y)
		{
			if (x == null)
				return (y == null) ? 0 : -1;
			if (y == null)
				return 1;
			long valueX = (long) x;
			long valueY = (long) y;
			if (valueX > valueY)
			{
				return 1;
			}
			else if (valueX < valueY)
			{
				return -1;
			}
			return 0;
		}
		
		public override ComparerType ComparerType
		{
			get
			{
				return ComparerType.NumericBase;
			}
		}
		
		/// <summary>
		/// Adds the value to baseValue
		/// </summary>
		/// <param name="value"></param>
		/// <param name="baseValue"></param>
		/// <returns></returns>
		public override double Add(object value, double baseValue)
		{
			if (value != null)
			{
				return (long) value + baseValue;
			}
			return baseValue;
		}
		
		/// <summary>
		/// The greater of the value and baseValue
		/// </summary>
		/// <param name="value"></param>
		/// <param name="baseValue"></param>
		/// <returns></returns>
		public override double Max(object value, double baseValue)
		{
			if (value != null)
			{
				return Math.Max((long) value, baseValue);
			}
			return baseValue;
		}

		public override bool Compare(object value, string strValue, int compareRule)
		{
			object valueNew;
			if (value != null && TryParse(strValue, out valueNew))
			{
				long val1 = (long) value;
				long val2 = (long) valueNew;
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
			return long.Parse(strValue);
		}

		public override bool TryParse(string strValue, out object value)
		{
			long val;
			bool result = long.TryParse(strValue, System.Globalization.NumberStyles.Number, null, out val);
			if (result)
			{
				value = val;
			}
			else
			{
				value = 0L;
			}
			return result;
		}
	}
}
