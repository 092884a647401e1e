using System;
using utils.settings;
using App.Layout;

namespace guicore.controls.element
{
	/// <summary>
	/// Фильтр для колонки
	/// </summary>
	public class LayoutFilterComparer : ISettable
	{
		/// <summary>
		/// Код оператора отбора
		/// </summary>
		private int operation;
		/// <summary>
		/// Колонка
		/// </summary>
		private LayoutColumn column;
		private LayoutFilterCollection criteria;

		#region ISettable Members

		public virtual bool CheckSettings(ICloneable settings)
		{
			if ((settings as ColumnFilterSettings) != null)
				return true;
			return false;
		}

		/// <summary>
		/// Настройки таблицы
		/// </summary>
		public ICloneable Settings
		{
			get
			{
				ColumnFilterSettings v = new ColumnFilterSettings();
				v.SetColumn(ColumnIndex);
				v.SetRule(Operation);
				v.SetValue(What);
				v.SetEnabled(Enabled);
				if (Column != null)
					v.Range = Column.Collection;
				return v;
			}
			set
			{
				ColumnFilterSettings v = value as ColumnFilterSettings;
				if (v != null)
				{
					columnIndex = v.Column;
					Operation = v.Rule;
					What = v.Value;
					Enabled = v.Enabled;
					Column = (criteria != null) ? criteria.Table.Columns.GetColumnByItemIndex(columnIndex) : null;
				}
			}
		}

		/// <summary>
		/// Item index of the column, kept until the filter is bound to its table
		/// </summary>
		private int columnIndex;

		internal int ColumnIndex
		{
			get { return (column != null) ? column.TableItemIndex : columnIndex; }
		}

		#endregion

		/// <summary>
		/// Признак активности фильтра
		/// </summary>
		private bool enabled = true;
		/// <summary>
		/// Строковое представление
		/// </summary>
		private string what = "";

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public int Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		public string What
		{
			get { return what; }
			set { what = value; }
		}

		public LayoutColumn Column
		{
			get { return column; }
			set { column = value; }
		}

		internal LayoutFilterCollection Criteria
		{
			get { return criteria; }
			set { criteria = value; }
		}

		/// <summary>
		/// How a filter compares the text of a cell (the CompareRules codes)
		/// </summary>
		public enum StringCompareOption
		{
			Equality = CompareRules.EQUAL,
			Inequality = CompareRules.NOTEQUAL,
			Contains = CompareRules.PRESENT,
			NotContains = CompareRules.NOTPRESENT
		}

		public LayoutFilterComparer(LayoutColumn column, StringCompareOption option, string what)
			: this(column, (int)option, what)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="column">Колонка</param>
		/// <param name="operCode">Код условия сравнения</param>
		/// <param name="what">Строковое представление</param>
		public LayoutFilterComparer(LayoutColumn column, int operCode, string what)
		{
			Column = column;
			Operation = operCode;
			What = what;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public LayoutFilterComparer()
		{
		}

	}
}
