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
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.filters.GetEnumerator();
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
