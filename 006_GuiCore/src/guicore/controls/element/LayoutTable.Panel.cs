using System;
using System.Collections.Generic;
using System.Windows.Forms;

using App.Layout;

namespace guicore.controls.element
{
	public partial class LayoutTable
	{
		#region ILayoutPanel Members

		/// <summary>Settings of the table to keep in the workspace</summary>
		private System.ICloneable CreateSettings()
		{
			CompositeSettings settings = new CompositeSettings();
			settings.ColorsCloneCopier = Colors;
			settings.VisualCloneCopier = Visual;
			List<LayoutColumnSettings> columns = new List<LayoutColumnSettings>();
			foreach (LayoutColumn column in this.layoutColumns)
			{
				columns.Add((LayoutColumnSettings)column.Settings);
			}
			settings.LayoutColumnCopierArr = columns.ToArray();
			settings.GroupKey = GroupKey;
			if (this.filterCollection != null)
			{
				settings.FilterSettings = this.filterCollection.Settings;
			}
			return settings;
		}

		/// <summary>Sort rows by the sorting of the columns</summary>
		public void SortItems()
		{
			lock (layoutRows)
			{
				SortWFImpl(new LayoutRowComparer(this.layoutColumns, this.activeGroupKey));
			}
		}

		/// <summary>Remove the row of the data object, return the removed row</summary>
		public object RemoveItem(object dataItem)
		{
			LayoutRow removed = null;
			lock (layoutRows)
			{
				foreach (LayoutRow layoutRow in layoutRows)
				{
					if (layoutRow.TableItem != null && layoutRow.TableItem.DataObject == dataItem)
					{
						removed = layoutRow;
						break;
					}
				}
			}
			RemoveRow(removed);
			return removed;
		}

		/// <summary>Finish the editing of a cell</summary>
		public void CompleteEditing(bool apply)
		{
			LayoutCellEditArgs args = this.editArgs;
			if (args != null)
			{
				this.editArgs = null;
				if (args.Control != null)
				{
					this.Controls.Remove(args.Control);
				}
				OnCellEndEdit(new LayoutCellEndEditArgs(args, apply));
				if (args.Control != null)
				{
					args.Control.Dispose();
				}
				this.Focus();
				this.Invalidate(true);
			}
		}

		/// <summary>Show the filter settings of the table</summary>
		public void ShowFilter(object sender, EventArgs e)
		{
			if (this.filterCollection == null)
			{
				this.filterCollection = new LayoutFilterCollection(this);
			}
			OptionsDialog dialog = new OptionsDialog(this, this.filterCollection);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				ApplyFilters(this.filterCollection.FilterEnabled, this.filterCollection.Filters);
			}
		}

		/// <summary>Switch the filters off, keeping them</summary>
		public void CancelFilter(object sender, EventArgs e)
		{
			if (this.filterCollection == null)
			{
				this.filterCollection = new LayoutFilterCollection(this);
			}
			ApplyFilters(false, this.filterCollection.Filters);
		}

		/// <summary>Remove all filters</summary>
		public void RemoveFilter(object sender, EventArgs e)
		{
			ApplyFilters(false, new List<LayoutFilterComparer>());
		}

		#endregion

		#region Column filters

		/// <summary>The filters on the column</summary>
		internal List<LayoutFilterComparer> GetColumnFilters(LayoutColumn column)
		{
			List<LayoutFilterComparer> filters = this.filterCollection.Filters;
			filters.RemoveAll(delegate(LayoutFilterComparer filter) { return filter.Column != column; });
			return filters;
		}

		/// <summary>Replace the filters on the column and apply all of them</summary>
		internal void SetColumnFilters(LayoutColumn column, List<LayoutFilterComparer> columnFilters)
		{
			LayoutColumnEventArgs args = new LayoutColumnEventArgs(column);
			OnBeforeColumnFilter(args);
			if (args.Cancel)
			{
				return;
			}
			List<LayoutFilterComparer> filters = this.filterCollection.Filters;
			filters.RemoveAll(delegate(LayoutFilterComparer filter) { return filter.Column == column; });
			filters.AddRange(columnFilters);
			ApplyFilters(filters.Count > 0, filters);
		}

		/// <summary>
		/// Filters the rows by the given comparers (e.g. the items dropped on a panel). SumInTheEnd joins them by Or;
		/// <paramref name="append"/> keeps the filters the table has and adds these after them.
		/// </summary>
		public void ApplyComparers(List<LayoutFilterComparer> comparers, FilteringRule rule, bool append)
		{
			if (this.filterCollection == null)
			{
				this.filterCollection = new LayoutFilterCollection(this);
			}
			List<LayoutFilterComparer> filters = append ? this.filterCollection.Filters : new List<LayoutFilterComparer>();
			if (comparers != null)
			{
				filters.AddRange(comparers);
			}
			this.filterCollection.Rule = (rule == FilteringRule.SumInTheEnd) ? FilteringRule.Or : rule;
			ApplyFilters(filters.Count > 0, filters);
		}

		#endregion
	}
}
