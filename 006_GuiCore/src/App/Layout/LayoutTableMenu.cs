using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using guicore.controls.element;

namespace App.Layout
{
	internal partial class LayoutTableMenu
	{
		/// <summary>
		/// Shows the column and its range filter: from (greater or equal) and to (less or equal)
		/// </summary>
		protected override void OnOpening(CancelEventArgs e)
		{
			LayoutColumn column = Column;
			if (column != null)
			{
				Items[0].Text = column.Text;
				string from = "";
				string to = "";
				foreach (LayoutFilterComparer filter in Table.GetColumnFilters(column))
				{
					if (filter.Operation == CompareRules.MORE_EQUAL)
						from = filter.What;
					else if (filter.Operation == CompareRules.LESS_EQUAL)
						to = filter.What;
				}
				currentTextBox.TextChanged -= elementEditing;
				secondTextBox.TextChanged -= elementEditing;
				currentTextBox.Text = from;
				secondTextBox.Text = to;
				currentTextBox.TextChanged += elementEditing;
				secondTextBox.TextChanged += elementEditing;
			}
			base.OnOpening(e);
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Tab)
			{
				SwapFilterMenuFocuses(currentTextBox, secondTextBox);
				e.Handled = true;
			}
		}

		/// <summary>
		/// The typed bounds filter the column at once
		/// </summary>
		private void elementEditing(object sender, EventArgs e)
		{
			LayoutColumn column = Column;
			if (column == null)
			{
				return;
			}
			List<LayoutFilterComparer> filters = new List<LayoutFilterComparer>();
			if (currentTextBox.Text.Length > 0)
				filters.Add(new LayoutFilterComparer(column, CompareRules.MORE_EQUAL, currentTextBox.Text));
			if (secondTextBox.Text.Length > 0)
				filters.Add(new LayoutFilterComparer(column, CompareRules.LESS_EQUAL, secondTextBox.Text));
			Table.SetColumnFilters(column, filters);
		}

		/// <summary>
		/// Removes the range filter of the column
		/// </summary>
		private void removeColumn(object sender, EventArgs e)
		{
			LayoutColumn column = Column;
			if (column != null)
			{
				currentTextBox.TextChanged -= elementEditing;
				secondTextBox.TextChanged -= elementEditing;
				currentTextBox.Text = "";
				secondTextBox.Text = "";
				currentTextBox.TextChanged += elementEditing;
				secondTextBox.TextChanged += elementEditing;
				Table.SetColumnFilters(column, new List<LayoutFilterComparer>());
			}
		}
	}
}
