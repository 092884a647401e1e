/*
 * Orders User objects for sorting, placing null before any non-null value, and tests a value's
 * text against a filter string chosen by a numeric rule code.
 */
using System;
using System.Collections.Generic;

namespace guicore.dataview
{
	public class UserComparer : BaseComparer
	{
		#region IComparer members

		public override int Compare(object x, object y)
		{
			// A non-User argument makes the cast throw.
			core.data.User left = (core.data.User)x;
			core.data.User right = (core.data.User)y;

			if (left != null && right != null)
			{
				return left.CompareTo(right); 
			}
			if (left == null)
			{
				return right == null ? 0 : -1;
			}
			if (right == null)
			{
				return 1;
			}

			return 0;
		}

		#endregion

		#region BaseComparer members

		public override bool Compare(object value, string strValue, int compareRule)
		{
			string objValue = value != null ? value.ToString() : null;
			// The rules are: 0 equal, 1 not equal, 2 contains, 3 does not contain, 4 greater, 5
			// greater or equal, 6 less, 7 less or equal; any other code gives false.
			if (compareRule == 0)
			{
				return objValue == strValue;
			}
			else if (compareRule == 4)
			{
				// string.Compare ranks null below any string.
				return string.Compare(objValue, strValue) > 0;
			}
			else if (compareRule == 6)
			{
				return string.Compare(objValue, strValue) < 0;
			}
			else if (compareRule == 1)
			{
				return objValue != strValue;
			}
			else if (compareRule == 5)
			{
				return string.Compare(objValue, strValue) >= 0;
			}
			else if (compareRule == 7)
			{
				return string.Compare(objValue, strValue) <= 0;
			}
			else if (compareRule == 2)
			{
				// If either side is null, rule 2 and rule 3 both return false.
				return (objValue != null && strValue != null) && !(objValue.IndexOf(strValue) == -1);
			}
			else if (compareRule == 3)
			{
				return (objValue != null && strValue != null) && (objValue.IndexOf(strValue) == -1);
			}

			return false;
		}

		#endregion
	}
}
