/*
 * Two comparers that ignore both operands and the sort order: GreaterComparer always returns 1 and
 * LesserComparer always returns -1.
 */
#region Using Directives

using System.Windows.Forms;

using guicore.dataview;
using guicore.controls.element;


#endregion

namespace App.Comparers
{
	class GreaterComparer : BaseComparer
	{
		public override int Compare(object x, object y, System.Windows.Forms.SortOrder sortOrder)
		{
			return 1;
		}
	}

	class LesserComparer : BaseComparer
	{
		public override int Compare(object x, object y, System.Windows.Forms.SortOrder sortOrder)
		{
			return -1;
		}
	}
}
