/*
 * Adapts string values to the BaseComparer contract: Compare orders two objects, the rule-based
 * Compare tests a value against filter text by a CompareRules code, and Parse/TryParse hand the
 * text back unchanged since no conversion is needed.
 */
using System;
using guicore.controls.element;

namespace guicore.dataview
{
	#region StringComparer
	public class StringComparer : BaseComparer
	{
		#region Members
		#region IComparer Members

		public override int Compare(object x, object y)
		{
			// Both arguments must be strings or null, otherwise the cast throws; String.Compare
			// sorts null before any string.
			return String.Compare((string)x, (string)y);
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Сравнение строки с объектом
		/// </summary>
		/// <param name="value">объект</param>
		/// <param name="strValue">строка</param>
		/// <param name="compareRule">правило сравнения</param>
		/// <returns></returns>
		public override bool Compare(object value, string strValue, int compareRule)
		{
			string valueAsString = (string)value;

			// EQUAL and NOTEQUAL use ordinal ==, while the ordering rules use culture-sensitive
			// String.Compare.
			switch (compareRule)
			{
				case CompareRules.EQUAL:
					return valueAsString == strValue;
				case CompareRules.MORE:
					return (String.Compare(valueAsString, strValue) > 0 ? true : false);
				case CompareRules.LESS:
					return (String.Compare(valueAsString, strValue) < 0 ? true : false);
				case CompareRules.NOTEQUAL:
					return valueAsString != strValue;
				case CompareRules.MORE_EQUAL:
					return (String.Compare(valueAsString, strValue) >= 0 ? true : false);
				case CompareRules.LESS_EQUAL:
					return (String.Compare(valueAsString, strValue) <= 0 ? true : false);
				case CompareRules.PRESENT:
					// Substring test, e.g. "abcd" with "bc" gives index 1, so true; empty filter
					// text matches everything.
					return ((valueAsString != null) && (strValue != null) && (valueAsString.IndexOf(strValue) != -1)); ;
				case CompareRules.NOTPRESENT:
					// A null on either side gives false here too, so this is not simply the
					// negation of PRESENT.
					return (((valueAsString != null) && (strValue != null) && (valueAsString.IndexOf(strValue) == -1)));
			}
			// Unknown rule codes match nothing.
			return false;
		}
		#endregion

		/// <summary>
		/// Преобразует строку в объект
		/// </summary>
		/// <param name="strValue">строка</param>
		/// <returns>объект</returns>
		public override object Parse(string strValue)
		{
			return strValue;
		}

		/// <summary>
		/// Преобразует строку в объект
		/// </summary>
		/// <param name="strValue">строка</param>
		/// <param name="value">выходной параметр</param>
		/// <returns>true, если прошло успешно</returns>
		public override bool TryParse(string strValue, out object value)
		{
			value = strValue;
			return true;
		}
		#endregion
	}
	#endregion
}
