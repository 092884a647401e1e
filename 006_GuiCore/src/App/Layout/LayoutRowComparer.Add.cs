using System.Collections.Generic;
using guicore.controls.element;

namespace App.Layout
{
	internal partial class LayoutRowComparer
	{
		/// <summary>
		/// Adds a sort key (the constructor sorts the keys by their compare order afterwards)
		/// </summary>
		internal void Add(LayoutComparerItem item)
		{
			comparerItems.Add(item);
		}
	}
}
