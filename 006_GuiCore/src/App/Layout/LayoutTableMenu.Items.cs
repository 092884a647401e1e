/*
 * Builds the context menu for a layout table's column. It has a bold heading, two labelled filter
 * text boxes that share key and edit handlers, an item that removes the column, and an item that
 * opens the table's filter through its ShowFilter handler.
 */
using System.Windows.Forms;

using utils;
using interfaces;
using guicore.controls.panels;
using guicore.controls.element;
using App.Forms;

namespace App.Layout
{
	#region Contormenu Collection

	internal partial class LayoutTableMenu : LayoutTableContextMenu
	{
		///<summary>
		///пункт для описания для текущего
		///</summary>
		private ToolStripItem descriptionCurrentItem;
		/// <summary>
		/// Вью для поля ввода фильтра для текущей колонки
		/// </summary>
		private ToolStripTextBox currentTextBox;
		/// <summary>
		/// пункт для описания для второго условия
		/// </summary>
		private ToolStripItem descriptionSecondItem;
		/// <summary>
		/// Текстбокс для второй колоноки
		/// </summary>
		private ToolStripTextBox secondTextBox;

		internal LayoutTableMenu(LayoutTable t)
			: base(t)
		{
			#region initial fields


			// The description items are grey labels. Their Text is not set here; only their Tag is
			// filled from the string table.
			descriptionCurrentItem = new ToolStripMenuItem();
			descriptionCurrentItem.Tag = StringTable.DecodeText26994Len20();
			descriptionCurrentItem.ForeColor = System.Drawing.Color.Gray;

			currentTextBox = new ToolStripTextBox();
			currentTextBox.BorderStyle = BorderStyle.FixedSingle;
			// Both text boxes use the same KeyDown and TextChanged handlers, so the box that
			// raised an event is known only from the sender argument.
			currentTextBox.KeyDown += textBox_KeyDown;
			currentTextBox.TextChanged += elementEditing;

			descriptionSecondItem = new ToolStripMenuItem();
			descriptionSecondItem.ForeColor = System.Drawing.Color.Gray;
			descriptionSecondItem.Tag = StringTable.DecodeText3112Len20();

			secondTextBox = new ToolStripTextBox();
			secondTextBox.BorderStyle = BorderStyle.FixedSingle;
			secondTextBox.KeyDown += textBox_KeyDown;
			secondTextBox.TextChanged += elementEditing;
			#endregion


			// The order of the Add calls fixes each item's menu position: the heading at index 0
			// (made bold on the next line), then a separator, then each label above its text box.
			Items.Add(new ToolStripMenuItem());
			Items[0].Font = Utils.SetFontStyle(Items[0].Font, System.Drawing.FontStyle.Bold);
			Items.Add(new ToolStripSeparator());
			Items.Add(descriptionCurrentItem);
			Items.Add(currentTextBox);
			Items.Add(descriptionSecondItem);
			Items.Add(secondTextBox);

			// The variable remove is reused: once this item is added, it is pointed at a new item
			// wired to the table's ShowFilter.
			ToolStripMenuItem remove = new ToolStripMenuItem(StringTable.LoadText107());
			remove.Tag = StringTable.LoadText107();
			remove.Click += removeColumn;
			Items.Add(remove);
			Items.Add(new ToolStripSeparator());

			remove = new ToolStripMenuItem();
			remove.Tag = StringTable.LoadText108();
			remove.Click += t.ShowFilter;
			Items.Add(remove);
		}
	}
	#endregion
}
