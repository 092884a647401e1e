/*
 * Compares, sums and filters values that must be boxed ints. Null sorts before any number, and
 * sums and maxima skip nulls. String filters parse the text with TryParse and then apply a
 * comparison chosen by a numeric rule code.
 */
using System;
using guicore.controls.element;

namespace guicore.dataview
{
	/// <summary>
	/// Класс, описывающий сравнение целочисленных значений
	/// </summary>
	public class IntComparer : BaseComparer
	{
		public override int Compare(object x, object y)
		{
			if (x == null)
				return (y == null) ? 0 : -1;
			if (y == null)
				return 1;
			// A value that is not a boxed int throws InvalidCastException here.
			int valueX = (int) x;
			int valueY = (int) y;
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
		/// Добавляет к текущему значению указанный объект
		/// </summary>
		/// <param name="value"></param>
		/// <param name="baseValue"></param>
		/// <returns></returns>
		public override double Add(object value, double baseValue)
		{
			if (value != null)
			{
				return (int) value + baseValue;
			}
			return baseValue;
		}
		
		/// <summary>
		/// Сравнивает указанным значением и возвращает максимальное из этих значений
		/// </summary>
		/// <param name="value"></param>
		/// <param name="baseValue"></param>
		/// <returns></returns>
		public override double Max(object value, double baseValue)
		{
			if (value != null)
			{
				return Math.Max((int) value, baseValue);
			}
			return baseValue;
		}

		/// <summary>
		/// Rule codes map to 0 equal, 1 not equal, 4 greater, 5 greater or equal, 6 less, 7 less or
		/// equal. Any other code, a null value or unparsable text gives false.
		/// </summary>
		public override bool Compare(object value, string strValue, int compareRule)
		{
			object valueNew;
			if (value != null && TryParse(strValue, out valueNew))
			{
				int val1 = (int) value;
				int val2 = (int) valueNew;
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
			return int.Parse(strValue);
		}

		public override bool TryParse(string strValue, out object value)
		{
			int val;
			// NumberStyles.Number with a null provider follows the current culture and allows
			// group separators and signs, so "1,000" can parse here even though Parse below uses
			// the default style.
			bool result = int.TryParse(strValue, System.Globalization.NumberStyles.Number, null, out val);
			if (result)
			{
				value = val;
			}
			else
			{
				// On failure the out value is set to a boxed 0, but callers must go by the return
				// value.
				value = 0;
			}
			return result;
		}
	}
}
