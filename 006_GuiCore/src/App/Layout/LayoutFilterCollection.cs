#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using interfaces;
using guicore.controls;
using guicore.controls.element;


#endregion

namespace App.Layout
{
	class LayoutFilterCollection : utils.settings.ISettable, System.Collections.IEnumerable
	{
		#region Variables

		private LayoutTable table;
		private bool status;
		private bool visible;
		private FilteringRule rule;
		private List<LayoutFilterComparer> filters = new List<LayoutFilterComparer>();

		#endregion


		internal LayoutFilterCollection(LayoutTable worktable)
		{
			this.table = worktable;
			this.rule = FilteringRule.And;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.filters.GetEnumerator();
		}

		internal LayoutTable Table
		{
			get { return this.table; }
		}

		/// <summary>
		/// Filtering is switched on
		/// </summary>
		internal bool FilterEnabled
		{
			get { return this.status; }
			set { this.status = value; }
		}

		/// <summary>
		/// How the filters are joined: all of them, or any of them
		/// </summary>
		internal FilteringRule Rule
		{
			get { return this.rule; }
			set { this.rule = value; }
		}

		/// <summary>
		/// A copy of the filters
		/// </summary>
		internal List<LayoutFilterComparer> Filters
		{
			get { return new List<LayoutFilterComparer>(this.filters); }
		}

		/// <summary>
		/// Takes the filters as the table's ones, bound to its columns
		/// </summary>
		internal void SetFilters(bool filterIsOn, List<LayoutFilterComparer> newFilters)
		{
			this.status = filterIsOn;
			if (newFilters != this.filters)
			{
				this.filters.Clear();
				foreach (LayoutFilterComparer item in newFilters)
				{
					item.Criteria = this;
					if (item.Column == null)
						item.Column = this.table.Columns.GetColumnByItemIndex(item.ColumnIndex);
					this.filters.Add(item);
				}
			}
		}

		/// <summary>
		/// Is the item shown by the table's filters
		/// </summary>
		internal bool CheckRowVisibilityByFilters(ITableItem tableItem)
		{
			return CheckRowVisibilityByFilters(this.status, tableItem, this.filters);
		}

		/// <summary>
		/// Is the item shown by the filters: all enabled ones match (rule And) or any of them (rule Or)
		/// </summary>
		internal bool CheckRowVisibilityByFilters(bool filterIsOn, ITableItem tableItem, List<LayoutFilterComparer> checkedFilters)
		{
			if (!filterIsOn || tableItem == null)
				return true;
			bool anyChecked = false;
			foreach (LayoutFilterComparer filter in checkedFilters)
			{
				if (!filter.Enabled || filter.Column == null)
					continue;
				anyChecked = true;
				bool match = Match(filter, tableItem);
				if (this.rule == FilteringRule.And && !match)
					return false;
				if (this.rule == FilteringRule.Or && match)
					return true;
			}
			return !anyChecked || this.rule == FilteringRule.And;
		}

		private static bool Match(LayoutFilterComparer filter, ITableItem tableItem)
		{
			int index = filter.Column.TableItemIndex;
			if (filter.Operation == CompareRules.PRESENT || filter.Operation == CompareRules.NOTPRESENT)
			{
				string text = tableItem.GetFormattedValue(index);
				bool contains = text != null && filter.What != null
					&& text.IndexOf(filter.What, StringComparison.CurrentCultureIgnoreCase) != -1;
				return (filter.Operation == CompareRules.PRESENT) == contains;
			}
			object value = tableItem.GetValue(index);
			if (value is string)
			{
				return new guicore.dataview.StringComparer().Compare(value, filter.What, filter.Operation);
			}
			object parsed;
			IParser parser = filter.Column.Comparer as IParser;
			if (filter.Column.Comparer.ComparerType != ComparerType.StringBase && parser != null && !parser.TryParse(filter.What, out parsed))
			{
				// a text the column's numeric comparer cannot read (the side "Buy" of a column of side codes) is the text the cell shows
				return new guicore.dataview.StringComparer().Compare(tableItem.GetFormattedValue(index), filter.What, filter.Operation);
			}
			return filter.Column.Comparer.Compare(value, filter.What, filter.Operation);
		}


		#region ISettable Members

		/// Object which is able to store this class 
		/// should implement this interface.
		public virtual bool CheckSettings(ICloneable settings)
		{
			return (settings is ConnectionOptions);
		}

		/// This property is called to get/set current settings
		public ICloneable Settings
		{
			get
			{
				ConnectionOptions args = new ConnectionOptions();

				args.SetVisible(this.visible);
				args.SetRule((int)this.rule);
				args.SetStatus(this.status);

				//filters class
				List<ColumnFilterSettings> comparerList = new List<ColumnFilterSettings>();
				foreach (LayoutFilterComparer item in this.filters)
					comparerList.Add((ColumnFilterSettings)item.Settings);
				args.SetFilters(comparerList.ToArray());

				return args;
			}
			set
			{
				ConnectionOptions sargs = value as ConnectionOptions;
				if (sargs != null)
				{
					this.visible = sargs.GetVisible();
					this.rule = (FilteringRule)sargs.GetRule();
					this.status = sargs.GetStatus();

					//filters class
					this.filters.Clear();
					if (sargs.GetFilters() != null)
					{
						LayoutFilterComparer item;
						foreach (ColumnFilterSettings settings in sargs.GetFilters())
						{
							item = new LayoutFilterComparer();
							item.Criteria = this;
							item.Settings = settings;
							this.filters.Add(item);
						}
					}
				}
			}
		}
		#endregion
	}
}
