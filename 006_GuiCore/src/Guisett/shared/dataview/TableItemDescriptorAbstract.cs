/*
 * Describes the columns of a table item: a list of ColumnParams plus two maps between a column's
 * name and its position, which Reindex builds. Lookups by name or index cover only the columns
 * present when Reindex last ran, so a subclass adds its columns and then calls Reindex, as
 * InstrumentItemDescriptor does in its constructor. Grouping keys come from two hooks:
 * GetBaseGroupingKeys gives one key when the control point is set and is not a single connection,
 * and GetGroupingKeys gives the subclass keys. GroupingKeys joins them in that order. IsUpdatable
 * copies one flag per column into a fresh array.
 */
#region Using directives

using System.Collections.Generic;

using guicore.controls.element;
using App.Forms;


#endregion

namespace guicore.controls.element
{
	#region class TableItemDescriptorAbstract

	public abstract class TableItemDescriptorAbstract: ITableItemDescriptor
	{
		#region Variables

		/// <summary>
		/// A column's position in this list is the index used by the two maps below.
		/// </summary>
		private readonly List<ColumnParams> columns = new List<ColumnParams>();
		/// <summary>
		/// Filled only by Reindex; for unique names the two maps are inverses of each other.
		/// </summary>
		private readonly Dictionary<string, int> indexByName = new Dictionary<string,int>();
		private readonly Dictionary<int, string> nameByIndex = new Dictionary<int, string>();
		private global::interfaces.IDataCacheAccessControl controlPoint;

		#endregion


		#region Construction

		protected TableItemDescriptorAbstract()
		{}

		#endregion


		#region Properties

		/// <summary>
		/// Returns the live list, not a copy; columns added through it are not found by name until
		/// Reindex runs.
		/// </summary>
		public List<ColumnParams> Columns
		{
			get { return this.columns; }
		}

		/// <summary>
		/// Subclasses may override this; the base reads ColumnParams.IsUpdatable for each column.
		/// </summary>
		public virtual bool[] IsUpdatable
		{
			get
			{
				List<ColumnParams> p = Columns;
				// A new array is built on each call, with index i matching Columns[i]; an empty
				// column list yields an empty array.
				bool[] c = new bool[p.Count];
				for (int i = 0; i < c.Length; i++)
					c[i] = p[i].IsUpdatable;
				return c;
			}
		}
		
		public string[] GroupingKeys
		{
			get
			{
				string[] keys1 = GetBaseGroupingKeys();
				string[] keys2 = GetGroupingKeys();

				// keys stays null until one source has entries, so the result is null rather than
				// an empty array when both sources are null or empty.
				List<string> keys = null;
				if (keys1 != null && keys1.Length > 0)
				{
					keys = new List<string>();
					keys.AddRange(keys1);
				}
				if (keys2 != null && keys2.Length > 0)
				{
					if (keys == null)
						keys = new List<string>();
					keys.AddRange(keys2);
				}

				// Example: one base key and three subclass keys give four keys, the base key
				// first; no control point and no subclass keys give null.
				if (keys != null)
					return keys.ToArray();

				return null;
			}
		}

		protected virtual string[] GetGroupingKeys()
		{
			return null;
		}

		protected virtual string[] GetBaseGroupingKeys()
		{
			// No base key is given without a control point, or when the control point reports a
			// single connection.
			if (this.controlPoint == null || this.controlPoint.IsSingleConnection)
				return null;

			return new string[] { StringTable.LoadText250() };
		}

		#endregion

		#region Other public methods

		/// <summary>
		/// The grouping hooks read this control point each time GroupingKeys is read, so setting it
		/// later changes the keys returned.
		/// </summary>
		public global::interfaces.IDataCacheAccessControl ControlPoint
		{
			get { return this.controlPoint; }
			set { this.controlPoint = value; }
		}

		public int ItemIndexByName(string name)
		{
			// Throws KeyNotFoundException for a name that Reindex has not indexed; the
			// dictionary's default comparer matches names case-sensitively.
			return this.indexByName[name];
		}

		public string NameByItemIndex(int itemIndex)
		{
			// Throws the same exception for an index with no entry.
			return this.nameByIndex[itemIndex];
		}

		#endregion


		protected void Reindex()
		{
			// Entries are added or overwritten, never removed. With two columns of the same name,
			// indexByName keeps the later position while nameByIndex holds both.
			for (int i = 0; i < this.columns.Count; i++)
			{
				this.indexByName[this.columns[i].Name] = i;
				this.nameByIndex[i] = this.columns[i].Name;
			}
		}
	}

	#endregion
}

namespace guicore.dataview
{
    #region TradableDescriptor

    /// <summary>
	/// Specific item description
	/// </summary>
	public class InstrumentItemDescriptor: guicore.controls.element.TableItemDescriptorAbstract
	{
		protected override string[] GetGroupingKeys()
		{
			// Four keys when the control point reports more than one tradable account, otherwise
			// three. Without a control point the three-key list is still returned, never null.
			if (this.ControlPoint != null && this.ControlPoint.TradableAccountsCount > 1)
				return new string[] {
					StringTable.LoadText231(),
					StringTable.LoadText233(),
					StringTable.LoadText234(),
					StringTable.LoadText232() };
			else
				return new string[] {
					StringTable.LoadText231(),
					StringTable.LoadText233(),
					StringTable.LoadText234() };
		}


		public InstrumentItemDescriptor()
			: base()
		{
			// Twenty-three columns are added, and each gets its item index from its position, 0
			// for the first, so inserting one in the middle shifts every index after it. Each
			// column gets its own comparer instance, except the last three, which get none.
			this.Columns.Add(new ColumnParams(StringTable.LoadText241(), false, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new InstrumentComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText19722Len38(), false, true, true, false, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new InstrumentTypeComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText34510Len36(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DateComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText18672Len36(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new TimeComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText18292Len40(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.MaxValue, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new LongComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText17818Len34(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText17466Len34(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText15664Len40(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText15664Len44(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText15106Len36(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText30784Len36(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText30388Len34(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText14102Len46(), true, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.DecodeText11524Len52(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new IntComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText242(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new AccountComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText244(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new IntComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText245(), false, true, true, true, false, 60, 20, 200, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText243(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText246(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText247(), false, true, true, true, false, 60, 20, 200, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.LoadText248(), false, false, false, false, true, 60, 40, 40, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, null));
			this.Columns.Add(new ColumnParams(StringTable.LoadText235(), false, false, false, true, true, 60, 40, 40, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, null));
			this.Columns.Add(new ColumnParams(StringTable.LoadText236(), false, false, false, true, true, 60, 40, 40, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, null));
			// Runs after every Add, so all twenty-three names are indexed.
			base.Reindex();
		}
	}

    #endregion
}
