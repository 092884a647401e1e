/*
 * Disposable listener that ITableItem.addItemListener registers, with two callbacks that each
 * receive the item.
 */
using System;

namespace guicore.controls.element
{
	public interface IItemListener : IDisposable
	{
		void UpdateItem(ITableItem item);

		void UpdateWholeItem(ITableItem item);
	}
}
