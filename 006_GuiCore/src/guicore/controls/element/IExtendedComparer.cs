/*
 * Declares a sort comparer that also matches values against strings by an integer rule and folds
 * values into doubles, plus a string-to-object parser.
 */
using System.Windows.Forms;

namespace guicore.controls.element
{
	public interface IExtendedComparer
	{
		int Compare(object x, object y, SortOrder sortOrder);

		bool Compare(object value, string strValue, int compareRule);

		ComparerType ComparerType
		{
			get;
		}

		double Add(object value, double baseValue);

		double Max(object value, double baseValue);
	}

	public interface IParser
	{
		object Parse(string strValue);

		bool TryParse(string stValue, out object value);
	}
}
