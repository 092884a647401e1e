/*
 * Implements a custom-painted table panel. Its rows, columns, group headers, total row, filters,
 * selection, printing, clipboard output and spreadsheet export all work on one row list,
 * layoutRows, which is also the lock object for nearly every change. Public members take that lock
 * and call Impl helpers that expect it to be held already. Changes mostly just raise pending
 * flags, through OnDataChanged or the SetSizeBy… and SetTableFillHeight setters. A timer tick
 * later tries the lock without blocking and performs at most one pending action or renders the
 * buffered image. Rows are built by handlers of OnCreateItemRequestEvent, and removed rows are
 * detached inside the lock but disposed after it is released.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;

using App.Forms;
using App.Layout;
using c = System.Drawing;

namespace guicore.controls.element
{
	public partial class LayoutTable : Panel, ILayoutPanel, utils.settings.ISettable, Crownwood.DotNetMagic.Forms.IStyledForm, global::interfaces.ILocalizable, IItemListener, IDisposable
	{
		/// <summary>
		/// Builds a fresh set of menu items, one per grouping key of the descriptor. Each item
		/// shows the localized key text and carries the raw key in Tag, and GroupMenuItem_Click
		/// reads that Tag back. A new list is created on every read, so callers own the items they
		/// get.
		/// </summary>
		public System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> GroupMenuItems
		{
			get
			{
				// Stays null when the descriptor offers no grouping keys, so callers must handle a
				// null result rather than an empty list.
				List<ToolStripItem> list = null;
				//build items
				string[] keys = this.TableItemDescriptor.GroupingKeys;
				if ((keys != null) && (keys.Length > 0))
				{
					list = new List<ToolStripItem>();
					ToolStripMenuItem item;
					foreach (string key in keys)
					{
						item = new ToolStripMenuItem();
						item.Text = utils.resources.ResourceConverter.GetString(key, new object[0]);
						item.Tag = key;
						// Every item built here shares one handler, which tells items apart only
						// by their Tag.
						item.Click += new EventHandler(GroupMenuItem_Click);
						list.Add(item);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Switches grouping to the clicked key through the GroupKey setter, which takes the lock,
		/// rebuilds the row array and requests a repaint.
		/// </summary>
		private void GroupMenuItem_Click(object sender, EventArgs e)
		{
			this.GroupKey = (string)((ToolStripItem)sender).Tag;
		}
		#region Visual Properties
		/// <summary>
		/// Group header rows keyed by group value. RecalcTotalImpl walks this dictionary to refresh
		/// group totals, and Clear empties it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, GroupHeaderRow> groupRows = new System.Collections.Generic.Dictionary<string, GroupHeaderRow>();
		/// <summary>
		/// When the group menu has entries it is shown. Otherwise the call acts as a toggle: an
		/// active grouping is turned off, and with no grouping active the table groups by the only
		/// key when exactly one is available. With zero or several keys and no menu entries,
		/// nothing happens.
		/// </summary>
		public void ShowGroupMenu()
		{
			if (groupMenu.HasItems())
			{
				if (this.Parent != null)
				{
					// The horizontal position is taken from the parent's center and the vertical
					// position from this control's center.
					groupMenu.Show(this.Parent.Left + this.Parent.Width / 2, this.Top + this.Height / 2);
				}
				else
				{
					groupMenu.Show(this.Left + this.Width / 2, this.Top + this.Height / 2);
				}
			}
			else
			{
				if (this.activeGroupKey != null)
				{
					//disable grouping
					this.GroupKey = null;
				}
				else
				{
					//if single available group
					string[] avaliableKeys = AvaliableGroupKeys;
					// The length must be exactly 1. With several keys there is no single obvious
					// choice, so nothing is applied.
					if ((avaliableKeys != null) && (avaliableKeys.Length == 1)) this.GroupKey = avaliableKeys[0];
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when the table was built without a descriptor (the
		/// column-and-row constructor leaves itemDescriptor null).
		/// </summary>
		public string[] AvaliableGroupKeys
		{
			get
			{
				if (this.itemDescriptor == null) return null;
				return this.itemDescriptor.GroupingKeys; 
			}
		}

		/// <summary>
		/// Reads and writes of the active key both go through the layoutRows lock, so they never
		/// interleave with row insertion or a timer tick.
		/// </summary>
		public string GroupKey
		{
			get
			{
				string value;
				lock (layoutRows)
				{ 
					value = this.activeGroupKey;
				}
				return value;
			}
			set
			{
				lock (layoutRows)
				{
					// Group rows are swapped first, then the visible-row array is rebuilt so
					// painting and hit testing see the new order, and finally a repaint is flagged
					// for the next tick.
					GroupKeyImpl(value);
					layoutRows.rebuildArray();
					OnDataChanged();
				}
			}
		}

		/// <summary>
		/// Does nothing when the key is unchanged, so assigning the same key twice does not rebuild
		/// the groups. Old group rows are salvaged before the key changes, and new ones are built
		/// only for a non-null key, so setting null simply removes grouping.
		/// </summary>
		private void GroupKeyImpl(string value)
		{
			if (this.activeGroupKey != value)
			{
				if (this.activeGroupKey != null) SalvageGroupingLayoutRowsImpl();
				activeGroupKey = value;
				if (this.activeGroupKey != null) BuildMyGroupingLayoutRowsImpl();
			}
		}

		/// <summary>
		/// Sorts every row into a header row per group value, creating the header the first time a
		/// value is seen. Each row's cell values are then added to its header, so a header ends up
		/// holding the aggregate of its members.
		/// </summary>
		private Dictionary<string, GroupHeaderRow> BuildMyGroupingLayoutRowsImpl(string groupKey)
		{
			Dictionary<string, GroupHeaderRow> groupRowDic = new Dictionary<string, GroupHeaderRow>();
			//fill
			ITableItem tableItem;
			string key;
			GroupHeaderRow groupRow;
			foreach (LayoutRow row in layoutRows)
			{
				tableItem = row.TableItem;
				key = tableItem.GetGroupingKey(groupKey);
				// Items without a group value go into one shared group under the empty key. That
				// group is never stored in groupVisibility, so it always starts expanded.
				if (key == null) key = "";
				groupRow = null;
				if (!groupRowDic.ContainsKey(key))
				{
					// The new header starts expanded or collapsed according to the state last
					// saved for this group value.
					groupRow = new GroupHeaderRow(key, CreateRowVisibilityIsOn(key), this.layoutColumns, this.dataControlPoint);
					groupRowDic.Add(key, groupRow);
				}
				else
				{
					groupRow = groupRowDic[key];
				}
				// The false argument is passed through to RefreshCellValue. The same method is
				// called with true when single rows are added in AddItem.
				groupRow.RefreshCellValue(row, false);
			}
			return groupRowDic;
		}

		/// <summary>
		/// Returns the saved expand state for a group, or true when none was saved or the key is
		/// null or empty. For example, a group "A" saved as collapsed returns false, and a
		/// never-seen group "B" returns true.
		/// </summary>
		private bool CreateRowVisibilityIsOn(string groupKey)
		{
			if (!string.IsNullOrEmpty(groupKey))
			{
				bool isSaved = false;
				if (this.groupVisibility.TryGetValue(groupKey, out isSaved)) return isSaved;
			}
			return true;
		}

		/// <summary>
		/// Null and empty keys are ignored, which is why the shared empty-key group cannot be
		/// remembered as collapsed.
		/// </summary>
		private void SaveMyGroupingRowVisibility(string groupKey, bool isVisible)
		{
			if (!string.IsNullOrEmpty(groupKey))
			{
				groupVisibility[groupKey] = isVisible;
			}
		}

		/// <summary>
		/// Entry point used by group header rows to record their expand state under the table lock.
		/// The state survives regrouping because groupVisibility is never cleared here.
		/// </summary>
		internal void setGroupExpanded(string groupKey, bool isVisible)
		{ 
			lock (layoutRows)
			{
				SaveMyGroupingRowVisibility(groupKey, isVisible);
			} 
		}

		/// <summary>
		/// Expand state per group value. It outlives the header rows themselves, so switching the
		/// grouping key away and back restores the state.
		/// </summary>
		private Dictionary<string, bool> groupVisibility = new Dictionary<string, bool>();
		
		public void SetRowInVisibleArea(LayoutRow row)
		{
			lock (layoutRows)
			{
				SetRowInVisibleAreaImpl(row);
			}
		}

		/// <summary>
		/// Makes the row visible if it was hidden, then scrolls just enough to bring it inside the
		/// visible index range. A row that is not in the list (index -1) is made visible but causes
		/// no scroll.
		/// </summary>
		private void SetRowInVisibleAreaImpl(LayoutRow row)
		{
			// A hidden row has no visible index, so the array is rebuilt before the visible area
			// is measured.
			if (row.Visible == false)
			{
				row.Visible = true;
				layoutRows.rebuildArray();
			}
			int firstIndex, lastIndex;
			GetVisibleIndexArea(out firstIndex, out lastIndex);
			int index = layoutRows.indexOf(row); 
			if (index != -1)
			{
				//if row is before first or below last visible scroll table
				if (index >= lastIndex)
				{
					// Scroll bar limits are refreshed first so the new value is clamped against
					// the current maximum.
					UpdateScrollBarsImpl();
					// Scrolls down by the overshoot plus one. For example, with lastIndex 30,
					// index 35 and a scroll value of 10, the new value is 10 + 35 - 30 + 1 = 16,
					// clamped to Maximum.
					int newValue = vScrollBar.Value + index - lastIndex + 1;
					if (newValue > vScrollBar.Maximum) newValue = vScrollBar.Maximum;
					vScrollBar.Value = newValue;
				}
				else 
					if (index < firstIndex)
						{
							UpdateScrollBarsImpl();
							// Scrolls up by the distance above the first visible index. With
							// firstIndex 10, index 4 and value 12, the new value is 6; a negative
							// result is clamped to 0.
							int newValue = vScrollBar.Value - (firstIndex - index);
							if (newValue < 0) newValue = 0;
							vScrollBar.Value = newValue;
						}
			}
		}



		/// <summary>
		/// Opens the column visibility menu with the given column as context; the second argument
		/// is passed as null.
		/// </summary>
		public void ShowColumnVisibleMenu(LayoutColumn activeColumn)
		{
			columnSelectMenu.ShowColumnVisibleMenu(activeColumn, null);
		}

		/// <summary>
		/// Gives other classes in the assembly direct access to the total row, which may be null
		/// for a table built from columns and rows.
		/// </summary>
		internal ColumnRow totalRowAccess { get { return this.totalRow; } }
		/// <summary>Has table a total</summary>
		public bool TotalPresent { get { return ((this.totalRow != null) && (this.totalRow.Count > 0)); } }

		/// <summary>
		/// Raised after every timer tick with the row list's total value and total count.
		/// </summary>
		public event UpdateTotalEventDelegate UpdateTotalEvent;
		protected virtual void OnUpdateTotalEvent()
		{
			if (UpdateTotalEvent != null) UpdateTotalEvent(this, layoutRows.TotalValue, layoutRows.TotalCount);
		}

		/// <summary>
		/// Counts only the rows in the visible array, so filtered-out rows and rows of collapsed
		/// groups are not included.
		/// </summary>
		public int VisibleCount { get { return layoutRows.VisibleCount; } }
		#endregion
		#region Columns
		/// <summary>
		/// Puts the columns, and the matching cells in every row, in DisplayIndex order. Settings
		/// calls it after applying column settings.
		/// </summary>
		private void RecalcDIsIndex()
		{
			lock (layoutRows)
			{
				//test for repeated display indexes
				List<int> testIsIndex = new List<int>();
				// The duplicate check is required: if two columns claimed the same slot, the
				// reordering loop below would keep moving them back and forth and never end.
				bool repeat = false;
				foreach (LayoutColumn col in this.layoutColumns)
				{
					if (testIsIndex.Contains(col.DisplayIndex))
					{
						repeat = true; 
						break;
					}
					testIsIndex.Add(col.DisplayIndex);
				}
				// On any duplicate, all display indexes are reset to each column's TableItemIndex,
				// so the order falls back to the descriptor order.
				if (repeat)
				{
					//rebuild display indexes
					foreach (LayoutColumn col in this.layoutColumns)
					{
						col.DisplayIndex = col.TableItemIndex;
					}
				}

				//arrange columns by display index
				int i = 0;
				LayoutColumn column;
				// Works like a cycle sort. A column out of place is moved to its target slot and
				// the same position is checked again; i advances only when the column there is
				// correct. Example: display indexes [2,0,1] become [0,1,2] after one move, and
				// then i passes all three.
				while (i < this.layoutColumns.Count)
				{
					column = layoutColumns[i];
					if (column.DisplayIndex != i)
					{
						layoutColumns.MoveTo(i, column.DisplayIndex);
						// The row cells are moved with the columns, and the NoLock variant is used
						// because this method already holds the layoutRows lock.
						layoutRows.MoveToNoLock(i, column.DisplayIndex);
					}
					else
					{
						++i;
					}
				}
			}
				
		}
		#endregion Columns
		/// <summary>
		/// When true, new rows go to the bottom, just above the total row, and trimming drops the
		/// oldest rows from the top. When false, new rows go to the top and trimming drops rows
		/// from the bottom.
		/// </summary>
		public bool AddToEnd
		{
			get { return addToEnd; }
			set { addToEnd = value; }
		}
		/// <summary>
		/// -1 means unlimited. Any other value caps the data rows kept by AddItem when grouping is
		/// off.
		/// </summary>
		public int MaxRowCount
		{
			get { return maxRowCount; }
			set { maxRowCount = value; }
		}

		/// <summary>
		/// Looks up the row's full-list index and passes it to MaxCountStrikeToImpl.
		/// </summary>
		private bool MaxCountStrikeTo(LayoutRow row)
		{
			return MaxCountStrikeToImpl(layoutRows.indexOf(row));
		}

		#region Adding items
		public event System.EventHandler<LayoutCreateItemArgs> OnCreateItemRequestEvent;
		/// <summary>
		/// Handlers must set VisualObject on the arguments to a LayoutRow. If none does, AddItem
		/// adds nothing and returns null.
		/// </summary>
		protected virtual void OnCreateRowRequest(LayoutCreateItemArgs args)
		{
			if (this.OnCreateItemRequestEvent != null) this.OnCreateItemRequestEvent(this, args);
		}
		/// <summary>
		/// Re-evaluates the row against the active filters and returns true only when its
		/// visibility changed: true becomes false or false becomes true. Without a filter
		/// collection, or with a null row, it changes nothing and returns false.
		/// </summary>
		private bool SetRowVisible(LayoutRow row, ITableItem tableItem)
		{
			if ((row != null) && (filterCollection != null))
			{
				bool visibleBefore = row.Visible;
				bool visibleAfter = filterCollection.CheckRowVisibilityByFilters(tableItem);
				row.Visible = visibleAfter;
				return visibleBefore ^ visibleAfter;				
			}
			return false;
		}

		/// <summary>
		/// Adds one data item as a row and returns that row, or null when no handler built one. Row
		/// creation, totals, grouping, placement, trimming and filter visibility are all done under
		/// the lock. Disposal of trimmed rows and listener registration happen after the lock is
		/// released.
		/// </summary>
		public object AddItem(object dataItem)
		{
			List<LayoutRow> redundantRows = null;

			LayoutRow layoutRow = null;
			lock (layoutRows)
			{
				//build new layoutRow
				LayoutCreateItemArgs createItemArgs = new LayoutCreateItemArgs(dataItem);
				// The row is produced by event handlers, so their code runs while this table's
				// lock is held.
				OnCreateRowRequest(createItemArgs);
				layoutRow = createItemArgs.VisualObject as LayoutRow;
				if (layoutRow != null)
				{
					layoutRow.Table = this;
					if (this.totalRow != null)
					{
						// The total row absorbs the new row's values right away rather than
						// waiting for a full recalculation.
						this.totalRow.RefreshCellValue(layoutRow, true);
					}
								
					if (activeGroupKey != null)
					{
						//Grouping
						GroupHeaderRow groupPanel = null;
						//find grouping index
						string value = layoutRow.GetGroupValue(activeGroupKey);
						// A missing group value is mapped to the empty key, the same rule
						// BuildMyGroupingLayoutRowsImpl uses, so the row lands in the shared
						// no-value group.
						if (value == null) value = "";
						// Finds the insert position for this group and returns the existing header
						// through groupPanel. -1 means no header exists yet, and AddGroup then
						// creates one and returns the position to use.
						int index = FindGroupIndexImpl(value, out groupPanel);

						if (index == -1) index = AddGroup(groupPanel);

						// The header's aggregate is updated with RefreshCellValue when appending
						// and with FillCellValue when inserting at the top.
						if (this.addToEnd)
						{
							groupPanel.RefreshCellValue(layoutRow, true);
						}
						else
						{
							groupPanel.FillCellValue(layoutRow, true);
						}
						//insert
						layoutRows.insert(index, layoutRow);
					}
					else
					{
						if (this.addToEnd)
						{
							// Inserts at Count - 1, before the last entry, which keeps the total
							// row at the bottom of a descriptor-built table.
							layoutRows.insert(layoutRows.Count - 1, layoutRow);
						}
						else
						{
							//insert to top
							layoutRows.insert(0, layoutRow);

							//keep the scroll position
							if ((vScrollBar.KeepPosition) && (vScrollBar.Value > 0))
							{
								// A top insert shifts every existing row down by one, so the
								// scroll value is raised by one to keep the same rows on screen.
								// This is skipped at scroll position 0, where the user is watching
								// the newest rows.
								int newValue = vScrollBar.Value + 1;
								if (newValue < vScrollBar.Maximum) vScrollBar.Value = newValue;
							}
						}
						// Trimming runs only in this ungrouped branch. Grouped tables are never
						// cut to maxRowCount here.
						if (this.maxRowCount != -1)
						{
							redundantRows = RemoveRedundantRowsImpl();
						}
					}
					// Applied after insertion so a new item that fails the active filters is
					// present but hidden.
					SetRowVisible(layoutRow, layoutRow.TableItem);
				}

				// The array is rebuilt even when no row was created, so a failed add still
				// triggers a repaint request.
				layoutRows.rebuildArray();
				OnDataChanged();
			}
			//remove rows over the limit
			RemoveRows(redundantRows);
			// The listener is registered after the lock is released, so callbacks from the item
			// cannot meet a lock held by this call.
			if (layoutRow != null)
			{
				layoutRow.TableItem.addItemListener(this);
			}
			return layoutRow;
		}

		/// <summary>
		/// Wraps the list in an ItemListHolder and hands it to the AddItemList overload that
		/// accepts a holder.
		/// </summary>
		public void AddItemList(List<ITableItem> dataItemList)
		{
    		AddItemList(new ItemListHolder(dataItemList));
		}

		/// <summary>
		/// Same as the ITableItem overload, but for raw data objects.
		/// </summary>
		public void AddItemList(List<object> dataItemList)
		{
    		AddItemList(new ItemListHolder(dataItemList));
		}
		
		/// <summary>Remove LayoutRow's whose TableItem.DataObject is in the list</summary>
		public void RemoveItemList(List<object> dataItemList)
		{
			// Collects the rows to remove inside the lock, detaches them, and disposes them after
			// the lock is released.
			List<LayoutRow> redundantRows = null;

			lock (layoutRows)
			{
			  // Stops scanning as soon as every requested object has been matched, because matched
			  // objects are taken out of the caller's list. Note that the caller's list is
			  // changed: on return it holds only the objects that were not found.
			  for (int i=0; i<layoutRows.Count && dataItemList.Count > 0; i++)
			  {
				LayoutRow layoutRow = layoutRows.getAt(i);
				ITableItem tableItem = layoutRow.TableItem;
				if ((tableItem != null) && (tableItem.DataObject != null) && (dataItemList.Contains(tableItem.DataObject)))
				{
					if (redundantRows == null) redundantRows = new List<LayoutRow>();
					redundantRows.Add(layoutRow);
					// Removing the object after a match means each entry in the list removes at
					// most one row. If an object appears twice in the list, up to two rows holding
					// it are removed.
					dataItemList.Remove(tableItem.DataObject);
				}
			  }
			  // RemoveRowsImpl receives null when nothing matched.
			  RemoveRowsImpl(redundantRows);
			  layoutRows.rebuildArray();
			  OnDataChanged();
			}
			// Disposes the rows, drops any slipped buttons on them and informs a connected
			// exporter.
			RemoveRows(redundantRows);
		}

		/// <summary> Remove LayoutRow's wich have LayoutRow.TableItem.DataCache == dataCache</summary>
		public void RemoveItemList(core.data.BaseDataCache dataCache)
		{
		    // Removes every row whose item belongs to the given data cache, compared with ==, in
		    // the same two phases as the other removal methods.
		    List<LayoutRow> removedRows = null;
		    lock (layoutRows)
		    {
		    	foreach (LayoutRow layoutRow in layoutRows)
			    {
				    ITableItem tableItem = layoutRow.TableItem;
				    if ((tableItem != null) && (tableItem.DataCache == dataCache))
				    {
    					if (removedRows == null) removedRows = new List<LayoutRow>();
    					removedRows.Add(layoutRow);
				    }
			    }
    		    RemoveRowsImpl(removedRows);
		    	layoutRows.rebuildArray();
    		    OnDataChanged();
		    }
    		// Rows are disposed only after the lock is released and the repaint has been flagged.
    		RemoveRows(removedRows);
		}
		/// <summary>Remove LayoutRow</summary>
		public void RemoveRow(LayoutRow row)
		{
		    // A null row is ignored. Unlike RemoveRows, this path only disposes the row; it does
		    // not clear slipped buttons or notify the exporter.
		    if (row != null)
		    {
		    	List<LayoutRow> removedRows = null;
		        lock (layoutRows)
		        {
              		removedRows = new List<LayoutRow>();
    		        removedRows.Add(row);
		          	RemoveRowsImpl(removedRows);
		            layoutRows.rebuildArray();
		            OnDataChanged();
		        }
			    row.Dispose();
		    }
		}
		/// <summary>Remove LayoutRow's from list</summary>
		public void RemoveRowsList(System.Collections.Generic.List<LayoutRow> rowList)
		{
		    // Removes the given rows in the same two phases as the other removal methods. A null
		    // list is passed on unchanged.
		    lock (layoutRows)
		    { 
			    //remove redundant
			    RemoveRowsImpl(rowList);
			    layoutRows.rebuildArray();
              	OnDataChanged();
		    }
			RemoveRows(rowList);
		}

		/// <summary>
		/// Trims rows beyond maxRowCount and returns the removed rows, or null when none were over
		/// the limit. The caller disposes them later, outside the lock.
		/// </summary>
		private List<LayoutRow> RemoveRedundantRowsImpl()
		{
			List<LayoutRow> list = null;
			// Count - 1 leaves the total row out of the count. Example: maxRowCount 3 with 4 data
			// rows plus the total row gives 3 < 4, so one row is removed; then 3 < 3 is false and
			// the loop ends.
			while (this.maxRowCount < layoutRows.Count - 1)
			{
				if (list == null) list  = new List <LayoutRow> ();
				LayoutRow layoutRow = null;
				// Appending drops the oldest rows, which are at the top. Inserting at the top
				// drops the rows at the bottom.
				if (this.addToEnd)
				{
					layoutRow = layoutRows.getAt(0);
					list.Add(layoutRow);
					layoutRows.removeAt(0);
				}
				else
				{
					// Count - 2 is the last data row, directly above the total row.
					int lastIndex = layoutRows.Count - 2;
					layoutRow = layoutRows.getAt(lastIndex);
					list.Add(layoutRow);
					layoutRows.removeAt(lastIndex);
				}
				// Each row's contribution is subtracted from the total, and the row is unlinked
				// from the table, before it is handed back.
				if (this.totalRow != null) this.totalRow.RemoveCellValue(layoutRow, false);
				layoutRow.Table = null;
			}
			//recalc total
			if (this.totalRow != null) this.totalRow.RecalcTotal();
			// The total is recalculated once after all removals, not once per row.
			return list;
		}

		/// <summary>
		/// Second phase of every removal: for each detached row, drops slipped buttons that point
		/// at it, collects its item and disposes it. The collected items are then passed to the
		/// exporter only while it is connected.
		/// </summary>
		private void RemoveRows(List<LayoutRow> list)
		{
			if (list != null)
			{  
				List<ITableItem> itemList = new List<ITableItem>();
				//remove slipped
				foreach (LayoutRow row in list)
				{
					// The index advances only when nothing was removed, because RemoveAt shifts
					// the next element into the current slot.
					if (this.slippedButtons.Count > 0)
					{
						int i = 0;
						while (i < this.slippedButtons.Count)
						{
							if (this.slippedButtons[i].Row == row)
							{
								this.slippedButtons.RemoveAt(i);
							}
							else
							{
								++i;
							}
						}
						
					}
					// The item is collected before Dispose so the exporter still receives it.
					if (row.TableItem != null) itemList.Add(row.TableItem);
					row.Dispose();
				}
				//notify exporter about removed items
				if ((this.exporter != null) && (this.exporter.ExcelConnected)) 
					this.exporter.RemoveItem(itemList); 
			}
		}
		#endregion
		#region Items
		/// <summary>
		/// Empties the row list but keeps the total row, re-adding it with its clear flag set. All
		/// other rows are disposed after the lock is released.
		/// </summary>
		public void Clear()
		{
			List<LayoutRow> oldRows;
			lock (layoutRows)
			{
				// A copy is taken first so the rows can still be disposed after the list itself is
				// emptied.
				oldRows = layoutRows.toList();
				while (layoutRows.Count > 0) layoutRows.removeAt(layoutRows.Count - 1);
				// Group headers are forgotten together with the rows. groupVisibility is kept, so
				// expand states survive a clear.
				this.groupRows.Clear();
				if (this.totalRow != null)
				{
					// The total row is taken out of the disposal list so it is not disposed along
					// with the data rows.
					oldRows.Remove(this.totalRow);
					layoutRows.add(this.totalRow);
					totalRow.SetClearFlag(true);
				}
				layoutRows.rebuildArray();
			}
			// The clear itself does not call OnDataChanged.
			RemoveRows(oldRows);
		}

		/// <summary>
		/// Any open editor is completed first, with true passed to CompleteEditing, so the refresh
		/// does not run under an editor. Every item is then refreshed and re-filtered under the
		/// lock.
		/// </summary>
		public void UpdateAllItems()
		{
			if (this.IsEditing)
			{
				this.CompleteEditing(true);
			}
		    lock (this.layoutRows)
		    {
			    foreach (LayoutRow layoutRow in this.layoutRows)
			    {
				    if (layoutRow.TableItem != null)
				    {
					    // Visibility is re-checked after the update because the refreshed values
					    // can make a row pass or fail a filter.
					    layoutRow.TableItem.UpdateItem(true);
					    SetRowVisible(layoutRow, layoutRow.TableItem);
				    }
			    }
			    layoutRows.rebuildArray();
      			OnDataChanged();
		    }
		}


		/// <summary>
		/// Linear search by reference equality of the data object. Returns the first match, or null
		/// when none matches.
		/// </summary>
		public ITableItem GetTableItem(object dataObject)
		{
		    lock (layoutRows)
		    {
			    foreach (LayoutRow layoutRow in layoutRows)
			    {
				    if ((layoutRow.TableItem != null) && (layoutRow.TableItem.DataObject == dataObject))
				    {
					    return layoutRow.TableItem;
				    }
			    }
		    }
		    return null;
		}

		/// <summary>
		/// Same linear reference search as GetTableItem, returning only whether a match exists.
		/// </summary>
		public bool ContainsItem(object dataObject)
		{
		    lock (layoutRows)
		    {
			    foreach (LayoutRow layoutRow in layoutRows)
			    {
				    if ((layoutRow.TableItem != null) && (layoutRow.TableItem.DataObject == dataObject))
			    	{
				    	return true;
				    }
			    }
		    }
 			return false;
		}

		/// <summary>
		/// A snapshot copy taken under the lock, so callers can enumerate it while other threads
		/// change the table. It includes the total row and any group header rows.
		/// </summary>
		public System.Collections.Generic.List<LayoutRow> Rows
		{
			get
			{
				System.Collections.Generic.List<LayoutRow> rows;
				lock (layoutRows)
				{
					rows = new List<LayoutRow>();
					rows.AddRange(layoutRows);
				}
				return rows;
			}
		}

		/// <summary>
		/// Snapshot of the items of all rows that have one, taken under the lock.
		/// </summary>
		public System.Collections.Generic.List<ITableItem> Items
		{
			get
			{
				System.Collections.Generic.List<ITableItem> items;
				lock (layoutRows)
				{
					items = new List<ITableItem>();
					foreach (LayoutRow layoutRow in layoutRows)
					{
						if (layoutRow.TableItem != null) items.Add(layoutRow.TableItem);
					}
				}
				return items;
			}
		}

		/// <summary>
		/// Snapshot of non-null data objects taken under the lock, in row-list order.
		/// </summary>
		public System.Collections.Generic.List<object> DataObjects
		{
			get
			{
				System.Collections.Generic.List<object> objects;
				lock (layoutRows)
				{
					objects = new List<object>();
					foreach (LayoutRow layoutRow in layoutRows)
					{
						if ((layoutRow.TableItem != null) && (layoutRow.TableItem.DataObject != null)) objects.Add(layoutRow.TableItem.DataObject);
					}
				}
				return objects;
			}
		}

		/// <summary>
		/// Indexes the full row list, not the visible one, and does not take the lock.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("RowAt")]
		internal LayoutRow this[int index]
		{
			get
			{
				return this.layoutRows.getAt(index);
			}
		}

		/// <summary>
		/// Counts every entry of the row list, so this includes the total row when one exists. It
		/// locks on the control itself, not on layoutRows.
		/// </summary>
		public int ItemsCount
		{
		    get
		    {
		        int num;
		        lock (this)
		        {
    		        num = layoutRows.Count;
		        }
		        return num;
		    }
		}

		#endregion
		#region Editing
		/// <summary>
		/// Editing is in progress exactly while editArgs is non-null.
		/// </summary>
		public bool IsEditing { get { return this.editArgs != null; } }

		/// <summary>
		/// Anything other than a LayoutCell is ignored silently.
		/// </summary>
		public void BeginEdit(object visualObjectToEdit)
		{
			LayoutCell cell = visualObjectToEdit as LayoutCell;
			if (cell != null)
			{
				BeginEditImpl(new LayoutCellEditArgs(cell));
			}
		}
		public event EventHandler<LayoutCellEditArgs> OnCellBeginEditEvent;
		/// <summary>
		/// Raised so listeners can inspect or change the edit arguments.
		/// </summary>
		protected virtual void OnCellBeginEdit(LayoutCellEditArgs e)
		{
			if (this.OnCellBeginEditEvent != null) this.OnCellBeginEditEvent(this, e);
		}
		public event EventHandler<LayoutCellEndEditArgs> OnCellEndEditEvent;
		protected virtual void OnCellEndEdit(LayoutCellEndEditArgs e)
		{
			if (this.OnCellEndEditEvent != null) this.OnCellEndEditEvent(this, e);
		}
		#endregion
		#region Export
		/// <summary>
		/// Exports the current items with the named columns, each looked up by name, in the order
		/// the names are given.
		/// </summary>
		public bool ExportToExcel(string fileName, string sheetName, System.Collections.Generic.List<string> colNameList)
		{
			List<ITableItem> itemList = Items;
			List<LayoutColumn> colList = new List<LayoutColumn>();
			foreach (string colName in colNameList)
			{
				colList.Add(layoutColumns.GetColumnByName(colName));
			}
			return this.exporter.ExportToExcel(itemList, colList, fileName, sheetName);
		}

		/// <summary>
		/// Starts an online export only when none is connected. It returns false without doing
		/// anything when one already is.
		/// </summary>
		public bool ExportToExcelOnline(string fileName, string sheetName, System.Collections.Generic.List<string> colNameList)
		{
			if (!exporter.ExcelConnected)
		    {
    			List<ITableItem> itemList = Items;
    			List<LayoutColumn> colList = new List<LayoutColumn>();
    			foreach (string colName in colNameList)
    			{
    				colList.Add(layoutColumns.GetColumnByName(colName));
    			}
    			bool value = exporter.ExportToExcelOnLine(itemList, fileName, sheetName, colList);
    			return value;
		    }
			return false;
		}
		
		
        /// <summary>
        /// Forwards to the exporter, which exists only for descriptor-built tables.
        /// </summary>
        public bool ExcelConnected
        {
			get { return exporter.ExcelConnected; } 
		}
        


        /// <summary>
        /// Stops only a running online export, so calling it again has no effect.
        /// </summary>
        public void StopExportOnline()
        {
            if (exporter.ExcelConnected)
            { 
                exporter.StopExportOnLine();
            }
        }
        

        
		/// <summary>
		/// The dialog is seeded with the remembered settings, and the results are kept only when
		/// the user confirms with OK.
		/// </summary>
		public void PrintSetup()
		{
			PageSetupDialog dlg = new PageSetupDialog();
			if (printerSettings != null) dlg.PrinterSettings = printerSettings;
			if (pageSettings != null) dlg.PageSettings = pageSettings;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
			    printerSettings = dlg.PrinterSettings;
				pageSettings = dlg.PageSettings;
			}
		}

		/// <summary>
		/// Builds the print document once and shows it in a preview. Confirming with OK sends that
		/// same document to the printer; any other result disposes it.
		/// </summary>
		public void PrintPreview(string headerString, Image headerImage)
		{
			TablePrintDocument pr = BuildPrintLayoutTable(headerString, headerImage);
			PrintPreviewDialog prv = new PrintPreviewDialog();
			prv.ShowIcon = true;
			prv.Document = pr;
			if (prv.ShowDialog() == DialogResult.OK)
			{
			    PrintLayoutTable(pr);
			    return ;
			}
			pr.Dispose();			
		}

		/// <summary>
		/// Copies the cell layout of the header and of every visible row under the lock, then
		/// builds the print document outside it. Page settings are initialized first if none exist
		/// yet.
		/// </summary>
		private TablePrintDocument BuildPrintLayoutTable(string headerString, Image headerImage)
		{
			if (pageSettings == null) InitPrintPageSettings();
			System.Collections.Generic.List<System.Collections.Generic.List<TextLayoutCell>> rowList = new System.Collections.Generic.List<System.Collections.Generic.List<TextLayoutCell>>();
			System.Collections.Generic.List<int> columnWidthList = new System.Collections.Generic.List<int>();
			lock (layoutRows)
			{
				//add header
				if (ShowHeader)
				{
					// The header row and the column widths are collected only when the header is
					// shown.
					List<TextLayoutCell> colList = new List<TextLayoutCell>();
					foreach (LayoutColumn column in layoutColumns) 
					{ 
						if (column.Visible)
						{
							colList.Add(((LayoutCellBase)column).CellMetrics);
							columnWidthList.Add(column.Width);
						}
					}
					rowList.Add(colList);
				}
				//add rows
				for (int i=0; i<layoutRows.VisibleCount; i++)
				{
					List<TextLayoutCell> colList = new List<TextLayoutCell>();
					// Uses visible indexes, so filtered-out rows and rows of collapsed groups are
					// not printed.
					LayoutRow row = layoutRows.getVisibleAt(i);
					//one cell for group
					if (row is GroupHeaderRow)
					{
    					// A group header contributes a single cell taken from its first column.
    					colList.Add(row.GetCellStyle(0));
					}
					else
					{
					    // Data rows contribute one cell per visible column, matching the header's
					    // columns.
					    for (int j=0; j < layoutColumns.Count; j++)
					    {
					        if (layoutColumns[j].Visible)
					        {
						        colList.Add(row.GetCellStyle(j));
    					    }
					    }
					}
					rowList.Add(colList);
				}
			}
			// Read from the control point's settings and passed to the document.
			bool alignColumnWidthOnPaging = ControlPoint.Settings.PrintAlignColumnWidth;
			TablePrintDocument pr = new TablePrintDocument(rowList, columnWidthList, headerString, headerImage, alignColumnWidthOnPaging);
			pr.PrinterSettings = printerSettings;
			pr.DefaultPageSettings = pageSettings;
			return pr;
		}		

		/// <summary>
		/// Returns false when printing throws. The exception is caught and swallowed.
		/// </summary>
		private bool PrintLayoutTable(TablePrintDocument pr)
		{
		    try
		    {
				pr.Print();
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		public void Print(string headerString, Image headerImage)
		{
			// When the setting asks for a preview, printing goes through the preview dialog
			// instead.
			if (dataControlPoint.Settings.PrintPreviewBefore)
			{
				PrintPreview(headerString, headerImage);
				return;
			}
			PrintLayoutTable(BuildPrintLayoutTable(headerString, headerImage));
		}

		/// <summary>
		/// Creates default settings from a temporary PrintDocument and switches them to landscape;
		/// the temporary document is then disposed.
		/// </summary>
		private void InitPrintPageSettings()
		{
			PrintDocument doc = new PrintDocument();
			pageSettings = doc.DefaultPageSettings;
			pageSettings.Landscape = true;
			printerSettings = doc.PrinterSettings;
			doc.Dispose();
		}

		/// <summary>
		/// Copies the column headers and then the selected rows as text under the lock, and places
		/// the text on the clipboard only when something was written.
		/// </summary>
		public void ExportToClipBoard()
		{
			StringBuilder builder = new StringBuilder();			
			lock (layoutRows)
			{ 
				foreach (LayoutColumn column in layoutColumns)
				{
					// Each column title is followed by a separator text from StringTable.
					builder.Append(column.Text + StringTable.LoadText415());
				}
				// Another StringTable text ends the header line; the same text is appended after
				// each selected row.
				builder.Append(StringTable.DecodeText29854Len4());
				foreach (LayoutRow layoutRow in layoutRows)
				{
				    if (layoutRow.Selected)
				    {
    					// Each row appends its own cell texts; true is passed as the second
    					// argument.
    					layoutRow.GetItemAsString(builder, true);
	    				builder.Append(StringTable.DecodeText29854Len4());
	    			}
				}
			}
			if (builder.Length > 0)
			{
				Clipboard.SetDataObject(builder.ToString());
			}
		}
		#endregion
		#region clone

		/// <summary>
		/// The getter returns a new ColorSettings snapshot on every call. The setter ignores
		/// anything that is not a ColorSettings.
		/// </summary>
		public virtual System.ICloneable Colors
		{
			get
			{
				ColorSettings layoutTableCopier = new ColorSettings();
				layoutTableCopier.PriceFracColor = this.PriceFracColor;
				layoutTableCopier.PricePointColor = this.PricePointColor;
				layoutTableCopier.OverflowBarColor = this.OverflowBarColor;
				layoutTableCopier.PositiveBarColor = this.PositiveBarColor;
				layoutTableCopier.NegativeBarColor = this.NegativeBarColor;
				layoutTableCopier.CellBackColor = this.CellBackColor;
				layoutTableCopier.CellForeColor = this.CellForeColor;
				layoutTableCopier.SelectionBackColor = this.SelectionBackColor;

				layoutTableCopier.TableBackColor = this.BackColor;
				layoutTableCopier.TableGridColor = this.GridColor;

				layoutTableCopier.ValueUpForeCollor = this.ValueUpForeColor;
				layoutTableCopier.ValueDownForeCollor = this.ValueDownForeColor;
				layoutTableCopier.ValueNoChangeForeCollor = this.ValueNoChangeForeColor;

				layoutTableCopier.ValueUpBackColor = this.ValueUpBackColor;
				layoutTableCopier.ValueDownBackColor = this.ValueDownBackColor;
				layoutTableCopier.ValueNoChangeBackColor = this.ValueNoChangeBackColor;

				layoutTableCopier.TotalBackColor = this.TotalBackColor;
				layoutTableCopier.TotalForeColor = this.TotalForeColor;

				layoutTableCopier.HeaderForeColor = this.HeaderForeColor;
				layoutTableCopier.HeaderBackColor = this.HeaderBackColor;

				return layoutTableCopier;
			}
			set
			{
				// Each color goes through its property setter, so brushes and pens are rebuilt and
				// pushed down to the columns.
				ColorSettings colorsCopier = value as ColorSettings;
				if (colorsCopier != null)
				{
					this.PriceFracColor = colorsCopier.PriceFracColor;
					this.PricePointColor = colorsCopier.PricePointColor;
					this.OverflowBarColor = colorsCopier.OverflowBarColor;
					this.PositiveBarColor = colorsCopier.PositiveBarColor;
					this.NegativeBarColor = colorsCopier.NegativeBarColor;
					this.CellBackColor = colorsCopier.CellBackColor;
					this.CellForeColor = colorsCopier.CellForeColor;
					this.SelectionBackColor = colorsCopier.SelectionBackColor;
					this.TotalBackColor = colorsCopier.TotalBackColor;
					this.TotalForeColor = colorsCopier.TotalForeColor;
					this.HeaderBackColor = colorsCopier.HeaderBackColor;
					this.HeaderForeColor = colorsCopier.HeaderForeColor;

					this.BackColor = colorsCopier.TableBackColor;
					this.GridColor = colorsCopier.TableGridColor;

					this.ValueUpForeColor = colorsCopier.ValueUpForeCollor;
					this.ValueDownForeColor = colorsCopier.ValueDownForeCollor;
					this.ValueNoChangeForeColor = colorsCopier.ValueNoChangeForeCollor;

					this.ValueUpBackColor = colorsCopier.ValueUpBackColor;
					this.ValueDownBackColor = colorsCopier.ValueDownBackColor;
					this.ValueNoChangeBackColor = colorsCopier.ValueNoChangeBackColor;
				}
			}
		}
		/// <summary>
		/// The getter snapshots fonts, alignments, flags and sizes into a new TabPageSettings. The
		/// setter applies them, including AutoShrink.
		/// </summary>
		public virtual System.ICloneable Visual
		{
			get
			{
				TabPageSettings layoutTableCopier = new TabPageSettings();
				layoutTableCopier.CellAlignment = (int)this.CellAlignment;
				layoutTableCopier.HeaderAlignment = (int)this.HeaderAlignment;
				layoutTableCopier.TotalAlignment = (int)this.TotalAlignment;
				layoutTableCopier.CellFont = this.CellFont;
				layoutTableCopier.HeaderFont = this.HeaderFont;
				layoutTableCopier.TotalFont = this.TotalFont;
				layoutTableCopier.ShowPrices = this.ShowPrices;
				layoutTableCopier.ShowBars = this.ShowBars;
				layoutTableCopier.ShowColoring = this.ShowColoring;
				layoutTableCopier.ShowHeader = this.ShowHeader;
				layoutTableCopier.ShowTotal = this.ShowTotal;
				layoutTableCopier.ShowGrid = this.ShowGrid;
				layoutTableCopier.EnableSorting = this.EnableSorting;
				layoutTableCopier.EnableEditing = this.EnableEditing;
				layoutTableCopier.EnableSelecting = this.EnableSelecting;
				layoutTableCopier.EnableDragDrop = this.EnableDragDrop;
				layoutTableCopier.EnableColumnFiltering = this.EnableColumnFiltering;
				layoutTableCopier.AutoShrink = this.AutoShrink;
				layoutTableCopier.HeaderHeight = this.HeaderHeight;
				layoutTableCopier.ItemHeight = this.ItemHeight;

				// The two font rates are carried in these two fields, and ApplyVisualSettings
				// reads them back with the same pairing.
				layoutTableCopier.SlippedShowPrices = this.priceFracFontRate;
				layoutTableCopier.SlippedShowBars = this.pricePointFontRate;

				return layoutTableCopier;
			}
			set
			{
				this.ApplyVisualSettings(value, true);
			}
		}

		/// <summary>
		/// Applies a TabPageSettings snapshot and ignores anything else. applyAutoShrink false
		/// leaves AutoShrink untouched, so Settings can apply it later.
		/// </summary>
		private void ApplyVisualSettings(System.ICloneable settings, bool applyAutoShrink)
		{
			TabPageSettings layoutTableCopier = settings as TabPageSettings;
			if (layoutTableCopier != null)
			{
				this.CellAlignment = (ContentAlignment)layoutTableCopier.CellAlignment;
				this.HeaderAlignment = (ContentAlignment)layoutTableCopier.HeaderAlignment;
				this.TotalAlignment = (ContentAlignment)layoutTableCopier.TotalAlignment;
				// The rates are stored before CellFont is assigned, because the CellFont setter
				// rebuilds both price fonts from the current rates.
				this.priceFracFontRate = layoutTableCopier.SlippedShowPrices;
				this.pricePointFontRate = layoutTableCopier.SlippedShowBars;
				this.CellFont = layoutTableCopier.CellFont;
				this.HeaderFont = layoutTableCopier.HeaderFont;
				this.TotalFont = layoutTableCopier.TotalFont;
				this.ShowPrices = layoutTableCopier.ShowPrices;
				this.ShowBars = layoutTableCopier.ShowBars;
				this.ShowColoring = layoutTableCopier.ShowColoring;
				this.ShowHeader = layoutTableCopier.ShowHeader;
				this.ShowTotal = layoutTableCopier.ShowTotal;
				this.ShowGrid = layoutTableCopier.ShowGrid;
				this.EnableSorting = layoutTableCopier.EnableSorting;
				this.EnableEditing = layoutTableCopier.EnableEditing;
				this.EnableSelecting = layoutTableCopier.EnableSelecting;
				this.EnableSorting = layoutTableCopier.EnableSorting;
				this.EnableDragDrop = layoutTableCopier.EnableDragDrop;
				this.EnableColumnFiltering = layoutTableCopier.EnableColumnFiltering;
				// Switching AutoShrink on triggers column alignment at once, which is why the
				// caller can hold it back until the columns are ready.
				if (applyAutoShrink) this.AutoShrink = layoutTableCopier.AutoShrink;
				this.HeaderHeight = layoutTableCopier.HeaderHeight;
				this.ItemHeight = layoutTableCopier.ItemHeight;
			}
		}

		/// <summary>
		/// Only CompositeSettings are accepted.
		/// </summary>
		public virtual bool CheckSettings(System.ICloneable settings)
		{
		    return (settings is CompositeSettings);
		}

        /// <summary>
        /// The setter applies colors, visuals without AutoShrink, per-column settings, column
        /// order, then AutoShrink, and filters last. This order lets alignment see the final column
        /// layout.
        /// </summary>
        public System.ICloneable Settings
        {
			get { return CreateSettings(); }
			set
			{
				CompositeSettings settings = value as CompositeSettings;
				if (settings != null)
				{
					//coloring
					Colors = settings.ColorsCloneCopier;
					//visual settings
					ApplyVisualSettings(settings.VisualCloneCopier, false);
					//columns
					if (settings.LayoutColumnCopierArr != null)
					{
						// Column settings are matched by FieldName. A name with no matching column
						// is skipped.
						for (int i = 0; i < settings.LayoutColumnCopierArr.Length; ++i)
						{
							LayoutColumnSettings copier = settings.LayoutColumnCopierArr[i];
							LayoutColumn column = Columns.GetColumnByName(copier.FieldName);
							if (column != null)
							{
								column.Settings = copier;
							}
						}
					}
					//format before autoshrink
					RecalcDIsIndex();
					//AutoShrink
					TabPageSettings visualSettings = settings.VisualCloneCopier as TabPageSettings;
					// AutoShrink is applied only after RecalcDIsIndex has put the columns in their
					// final order.
					if (visualSettings != null)
					{
						AutoShrink = visualSettings.AutoShrink;
					}
					// Filters are applied last so they evaluate rows against the final columns.
					ApplyFilters(settings.FilterOn, settings.FilterCloneCopier);
				}
			}
		}
		#endregion
		#region Search
		/// <summary>
		/// Clears the selection and, for non-empty text, selects each selectable row whose
		/// formatted cell text matches, optionally sorting afterwards. With empty text only the
		/// selection is cleared.
		/// </summary>
		public void Search(guicore.interfaces.SearchTextArgs args)
		{
			lock (layoutRows)
			{
				ClearSelectionImpl();
				if (!string.IsNullOrEmpty(args.Text))
				{
					// Case-insensitive matching unless MatchCases is set.
					System.Text.RegularExpressions.RegexOptions options = (args.MatchCases ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					// The search text is escaped, so it matches literally. For example, "a.b"
					// becomes the pattern a\.b and does not match "axb".
					string pattern = System.Text.RegularExpressions.Regex.Escape(args.Text);
					if (args.MatchWholeWord)
					{
						// Word-boundary anchors make "ab" match "x ab y" but not "xaby".
						pattern = @"\b" + pattern + @"\b";
					}
					int columnCount = layoutColumns.Count;
					foreach (LayoutRow row in layoutRows)
					{
						// Non-selectable rows, such as header or total rows if they report
						// themselves so, are never searched.
						if (row.Selectable)
						{
							for (int i = 0; i < columnCount; i++)
							{
								LayoutCell cell = row[i];
								string value = null;
								if (cell != null) value = cell.FormattedValue;
								// One matching cell is enough; the loop breaks at once so each row
								// is selected at most once.
								if (!string.IsNullOrEmpty(value) && System.Text.RegularExpressions.Regex.IsMatch(value, pattern, options))
								{
									row.Selected = true;
									break;
								}
							}
						}
					}
					// The comparer receives the active group key.
					if (args.SortByFind)
					{
						SortWFImpl(new LayoutRowSortComparer(activeGroupKey));
					}
					// Runs only for non-empty text.
					OnDataChanged();
				}
			}
		}
		#endregion
		#region Column manager
		/// <summary>
		/// Shows the column chooser as a modal dialog.
		/// </summary>
		public void ShowColumnManager()
		{
			ColumnChooserForm dlg = new ColumnChooserForm(this, null);
			dlg.ShowDialog();
		}

		public bool ColumnManagerAvailable { get { return true; } }

		public string[] VisibleColumnsNames
		{
			get 
			{
				List<string> names = new List<string>();
				foreach (LayoutColumn column in layoutColumns)
				{
					if (column.Visible)
					{
						names.Add(column.Name);
					}
				}
				return names.ToArray();
			}
		}
		#endregion
		/// <summary>
		/// True while the cursor is over the column header area. ContextMenu_Popup uses it to
		/// cancel the assigned context menu there.
		/// </summary>
		public bool UseOwnContextMenu
		{
			get
			{
				// Converts the screen cursor position to client coordinates before hit testing.
				Point p = this.PointToClient(Cursor.Position);
				LayoutColumn col = null;
				Phase t = this.PointInAreaImpl(p.X, p.Y, out col);
				return (t == Phase.Column);
			}
		}

		/// <summary>
		/// Shows the column visibility menu for the header under the cursor; anywhere else it does
		/// nothing.
		/// </summary>
		public void ShowOwnContextMenu()
		{
			Point p = this.PointToClient(Cursor.Position);
			LayoutColumn col = null;
			Phase t = this.PointInAreaImpl(p.X, p.Y, out col);
			if (t == Phase.Column)
			{
				ShowColumnVisibleMenu(col);
			}
		}

		#region Key's
		/// <summary>
		/// Up and Down move the selection one selectable row and consume the key, but only while no
		/// cell is being edited. Every other key, and these keys during editing, go to the base
		/// class.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Up)
			{
				if (this.IsEditing == false)
				{
					lock (this.layoutRows)
					{
						SelectNextImpl(-1);
					}
					// Invalidate(true) repaints child controls as well, such as the scroll bars.
					this.Invalidate(true);
					return true;
				}
			}
			else if (keyData == Keys.Down)
			{
				if (this.IsEditing == false)
				{
					lock (this.layoutRows)
					{
						SelectNextImpl(1);
					}
					this.Invalidate(true);
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}


		/// <summary>
		/// Escape clears both the row selection and the pressed buttons. The key is still passed to
		/// the base handler.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				lock (layoutRows)
				{ 
					ClearSelectionImpl();
					ClearSlippedButtonsImpl();
				}
				this.Invalidate(true);
			}
			base.OnKeyDown(e);
		}

		#endregion
		#region ILayoutPanel Members

		/// <summary>
		/// The interface events are forwarded to the control's own drag events, so handlers added
		/// through ILayoutPanel are ordinary control handlers.
		/// </summary>
		event DragEventHandler ILayoutPanel.DragEnter
		{
			add
			{ 
				this.DragEnter += value;
			}
			remove
			{ 
				this.DragEnter -= value;
			}
		}

		event DragEventHandler ILayoutPanel.DragDrop
		{
			add
			{ 
				this.DragDrop += value; 
			}
			remove
			{
				this.DragDrop -= value;
			}
		}
		#endregion

		#region Private Fileds
		/// <summary>
		/// Number of entries in barPens and barBrushes.
		/// </summary>
		private const int BarColorCount = 3;
		/// <summary>
		/// The three index constants address barPens and barBrushes: positive at 0, negative at 1,
		/// overflow at 2.
		/// </summary>
		internal const int PositiveBarIndex = 0;
		internal const int NegativeBarIndex = 1;
		internal const int OverflowBarIndex = 2;
		/// <summary>
		/// Populated with group entries only for descriptor-built tables, which create it in their
		/// constructor.
		/// </summary>
		private LocalizedMenu groupMenu = null;
		//group
		private string activeGroupKey = null;
		/// <summary>
		/// Created only by the descriptor constructor.
		/// </summary>
		private ColumnSelectMenu columnSelectMenu = null;
		/// <summary>Total row</summary>
		private ColumnRow totalRow = null;
		/// <summary>
		/// Non-null exactly while a cell is being edited, as IsEditing shows.
		/// </summary>
		private LayoutCellEditArgs editArgs = null;

		/// <summary>
		/// Created only by the descriptor constructor, so export and online-export members need
		/// that constructor.
		/// </summary>
		private TableExporter exporter = null;
		private PrinterSettings printerSettings = null;
		private PageSettings pageSettings = null;
		private LayoutTableContextMenu tableHandler = null;
		private LayoutTableContextMenu tableMenu = null;
		private LayoutTableContextMenu filterMenu = null;
		private LayoutFilterCollection filterCollection = null;
		/// <summary>
		/// Vertical scroll bar; its Value is a row offset, as the scrolling arithmetic in
		/// SetRowInVisibleAreaImpl shows.
		/// </summary>
		private ExtendedScrollBar vScrollBar = null;
		private HorizontalScrollBar hScrollBar = null;
		private global::interfaces.IDataCacheAccessControl dataControlPoint = null;
		private ITableItemDescriptor itemDescriptor = null;
		private IContainer components = null;
		private bool dragOnlyButtons = false;
		private int pricePointFontRate;
		#region Hidden Properties
		/// <summary>
		/// Defaults to -1 and is exposed through WeelScroll.
		/// </summary>
		private int weelScroll = -1;
		private Crownwood.DotNetMagic.Common.VisualStyle visualStyle;
		private LayoutColumn resizeColumn;
		private LayoutColumnCollection layoutColumns;
		private bool validateHeightPending;
		private bool sizeByContentPending;
		/// <summary>
		/// Pending-work flags read by the timer tick; each is set under the layoutRows lock by its
		/// public setter.
		/// </summary>
		private bool sizeByDefaultPending;
		/// <summary>Last selected row</summary>
		private LayoutRow activeRow = null;
		#endregion
		/// <summary>
		/// Drives t_Tick. It is stopped and disposed by StopInvalidationImpl.
		/// </summary>
		private System.Windows.Forms.Timer invalidateTimer;
		/// <summary>
		/// Set by OnDataChanged and cleared by the tick that repaints, so many changes between
		/// ticks cost one repaint.
		/// </summary>
		private bool invalidatePending = false;
		/// <summary>
		/// Owns the back buffer that the tick renders to the window when nothing else is pending.
		/// </summary>
		private BufferedGraphicsContext bufferedContext = new BufferedGraphicsContext();
		private BufferedGraphics bufferedGraphics;
		/// <summary>
		/// Joined for up to five seconds when invalidation stops.
		/// </summary>
		private Thread workerThread;
		/// <summary>
		/// Set to false by StopInvalidationImpl before it joins the thread.
		/// </summary>
		private bool workerRunning = true;
		/// <summary>
		/// While true, the tick skips its buffered repaint.
		/// </summary>
		private bool paintSuspended = false;
		/// <summary>
		/// When false, scroll bar movement does not trigger a repaint.
		/// </summary>
		private bool scrollInvalidates = true;

		/// <summary>The pressed buttons</summary>
		private System.Collections.Generic.List<LayoutCell> slippedButtons = new System.Collections.Generic.List<LayoutCell>();
		/// <summary>
		/// Click arguments remembered at mouse-down. A click counts only if the mouse is released
		/// on the same cell.
		/// </summary>
		private LayoutCellEventArgs clickArgs = null;
		/// <summary>
		/// Time of the previous click, used for double-click detection. MinValue means no previous
		/// click.
		/// </summary>
		private DateTime lastClickTime = DateTime.MinValue;
		private LayoutCellEventArgs lastClickArgs = null;

		/// <summary>
		/// Column header click remembered at mouse-down, matched on release the same way cell
		/// clicks are.
		/// </summary>
		private LayoutColumnEventArgs columnClickArgs = null;
		/// <summary>
		/// The drag in progress over this table, kept for painting column drag feedback and cleared
		/// when the drag leaves.
		/// </summary>
		private LayoutDraggedArgs dragArgs = null;
		/// <summary>
		/// Hot-tracking state: the column, cell and row under the mouse, so enter and leave events
		/// are raised only on change.
		/// </summary>
		private LayoutColumn hotColumn = null;
		private LayoutColumn hotCellColumn = null;
		private LayoutRow hotRow = null;
		private LayoutCell hotCell = null;
		private LayoutRow pressedRow = null;
		private LayoutCell lastCell = null;
		private LayoutMouseEventArgs lastMouseArgs = null;
		private Phase lastArea = Phase.Empty;
		/// <summary>
		/// Where the mouse button went down.
		/// </summary>
		private System.Drawing.Point mouseDownPoint = Point.Empty;
		private bool enableSelecting = true;
		private bool enableFiltering = true;
		private bool enableGrouping = true;
		/// <summary>
		/// Holds the rows and is also the lock object for nearly all table state.
		/// </summary>
		private LayoutRowList layoutRows = new LayoutRowList();
		/// <summary>
		/// Backs AddToEnd.
		/// </summary>
		private bool addToEnd = true;
		/// <summary>
		/// Backs MaxRowCount; -1 disables trimming.
		/// </summary>
		private int maxRowCount = -1;
		#endregion
		#region constructors
		/// <summary>
		/// Shared setup for both public constructors: user-painted, double-buffered, selectable,
		/// with docked scroll bars and drop enabled.
		/// </summary>
		private LayoutTable()
		{
			this.TabStop = true;
			// UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer lets the
			// control paint itself without background flicker.
			SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.hScrollBar = new HorizontalScrollBar();
			this.vScrollBar = new ExtendedScrollBar();
			// Both scroll bars report to VScrollScroll, which repaints the table.
			this.hScrollBar.Scroll += new ScrollEventHandler(VScrollScroll);
			this.vScrollBar.Scroll += new ScrollEventHandler(VScrollScroll);
			// Layout is suspended while the scroll bars are configured and added, and resumed
			// afterwards without a forced layout pass.
			SuspendLayout();

			this.hScrollBar.Anchor = AnchorStyles.None;
			this.hScrollBar.CausesValidation = false;
			this.hScrollBar.Location = new System.Drawing.Point(24, 0);
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.LargeChange = 19;
			this.hScrollBar.SmallChange = 120;
			this.hScrollBar.Name = "hScrollBar1";
			this.hScrollBar.Size = new System.Drawing.Size(120, 19);
			this.hScrollBar.Scroll += new ScrollEventHandler(this.VScrollScroll);
			// Each bar is docked, with the horizontal one at the bottom and the vertical one at
			// the right, so they keep their edges on resize.
			this.hScrollBar.Parent = this;
			this.Controls.Add(hScrollBar);

			this.vScrollBar.Anchor = AnchorStyles.None;
			this.vScrollBar.CausesValidation = false;
			this.vScrollBar.Location = new System.Drawing.Point(0, 12);
			this.vScrollBar.LargeChange = 120;
			this.vScrollBar.SmallChange = 19;
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Name = "vScrollBar1";
			this.vScrollBar.Size = new System.Drawing.Size(19, 120);
			this.vScrollBar.Scroll += new ScrollEventHandler(this.VScrollScroll);
			this.vScrollBar.Parent = this;
			this.Controls.Add(vScrollBar);

			Name = "LayoutTable";
			ResumeLayout(false);
			AllowDrop = true;
		}

		/// <summary>
		/// Builds a table from ready-made columns and rows. There is no descriptor, total row,
		/// filter collection, menus or exporter, and the timer starts only when startInvalidation
		/// is true.
		/// </summary>
		public LayoutTable(System.Collections.Generic.List<LayoutColumn> columns, System.Collections.Generic.List<LayoutRow> rows, global::interfaces.IDataCacheAccessControl controlPoint, bool startInvalidation)
			: this()
		{
			this.dataControlPoint = controlPoint;
			this.layoutColumns = new LayoutColumnCollection(this);
			foreach (LayoutColumn column in columns)
			{
				layoutColumns.Add(column);
			}
			// Every given row is linked back to this table.
			foreach (LayoutRow row in rows)
			{
				layoutRows.add(row);
				row.Table = this;
			}
			// The visible array must be built before anything paints or hit-tests.
			layoutRows.rebuildArray();
			if (startInvalidation)
			{
			    StartInvalidationImpl();
			}

		}

		/// <summary>
		/// Builds a table from a descriptor. It creates the columns, a total row, the filter
		/// collection, the menus and the exporter, and always starts the timer.
		/// </summary>
		public LayoutTable(ITableItemDescriptor tableItemDescriptor, global::interfaces.IDataCacheAccessControl controlPoint)
			: this()
		{
			this.dataControlPoint = controlPoint;
			this.itemDescriptor = tableItemDescriptor;
			this.layoutColumns = new LayoutColumnCollection(this);
			System.Collections.Generic.List<ColumnParams> DescColms = tableItemDescriptor.Columns;
			for (int i = 0; i < DescColms.Count; i++) layoutColumns.Add(DescColms[i]);
			// The total row is the first and, at this point, only entry of the row list. Later
			// inserts go before it, which keeps it last.
			this.totalRow = new ColumnRow(this.layoutColumns, this.dataControlPoint);
			totalRow.Table = this;
			this.layoutRows.add(this.totalRow);
			// Created before any rows are added, so SetRowVisible in AddItem can filter from the
			// first item on.
			filterCollection = new LayoutFilterCollection(this);
			this.tableHandler = new LayoutTableHandler(this);
			this.tableMenu = new LayoutTableMenu(this);
			this.filterMenu = new FilterContextMenu(this);

			this.columnSelectMenu = new ColumnSelectMenu(this);
			this.groupMenu = new LocalizedMenu(this);
			this.exporter = new TableExporter(this);
			// Started last, once every member a tick can touch has been created.
			this.StartInvalidationImpl();
		}

		/// <summary>
		/// Stops the timer and joins the worker before the rows and drawing buffers are freed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//stop the invalidation
			StopInvalidationImpl();
			// The rows are disposed whether or not disposing is true.
			layoutRows.Dispose();
			if (this.bufferedGraphics != null) bufferedGraphics.Dispose();
			if (this.bufferedContext != null) bufferedContext.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Construstors
		#region Public Properties

		private bool enableDragDrop = true;
		private bool showPrices = true;
		private bool showGroupedAmounts = true;
		private bool showBars = true;
		private bool showColoring = true;
		private bool enableEditing = true;
		private bool enableSorting = true;
		private bool autoShrink = true;
		private bool enableColumnFiltering = true;

		public bool EnableDragDrop { get { return this.enableDragDrop; } set { this.enableDragDrop = value; } }
		public bool DragOnlyButtons { get { return this.dragOnlyButtons; } set { this.dragOnlyButtons = value; } }
		public bool ShowPrices { get { return this.showPrices; } set { this.showPrices = value; } }
		public bool ShowGroupedAmounts { get { return this.showGroupedAmounts; } set { this.showGroupedAmounts = value; } }
		public bool ShowBars { get { return this.showBars; } set { this.showBars = value; } }
		public bool ShowColoring { get { return this.showColoring; } set { this.showColoring = value; } }
		public bool EnableEditing { get { return this.enableEditing; } set { this.enableEditing = value; } }
		public bool EnableSorting { get { return this.enableSorting; } set { this.enableSorting = value; } }
		/// <summary>
		/// Only a real change takes effect. Turning it on aligns the column widths to the table
		/// immediately; turning it off leaves the widths as they are.
		/// </summary>
		public bool AutoShrink
		{
			get { return this.autoShrink; }
			set
			{
				if (this.autoShrink ^ value)
				{
					autoShrink = value;
					if (value) AlignColumnsWidth(null);
				}
			}
		}

		public bool EnableColumnFiltering { get { return this.enableColumnFiltering; } set { this.enableColumnFiltering = value; } }

		/// <summary>
		/// Bar outline pens and half-transparent fill brushes, indexed by PositiveBarIndex,
		/// NegativeBarIndex and OverflowBarIndex.
		/// </summary>
		private c.Pen[] barPens = new c.Pen[]{new System.Drawing.Pen(System.Drawing.Color.LimeGreen)
			, new System.Drawing.Pen(System.Drawing.Color.LightBlue)
			, new System.Drawing.Pen(System.Drawing.Color.Tomato)};
		private c.Brush[] barBrushes = new c.Brush[]{new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.LimeGreen))
			, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.LightBlue))
			, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Tomato))};
		/// <summary>
		/// The arrays are shared, not copied. Color setters replace their entries, so readers
		/// should fetch the entry each time they draw.
		/// </summary>
		internal c.Brush[] BarBrushes { get { return this.barBrushes; } }
		internal c.Pen[] BarPens { get { return this.barPens; } }

		/// <summary>show table header</summary>
		private bool showHeader = true;
		public bool ShowHeader
		{
			get { return this.showHeader; }
			set { this.showHeader = value; }
		}

		/// <summary>Header alignment</summary>
		private c.ContentAlignment headerAlignment = c.ContentAlignment.MiddleCenter;
		/// <summary>
		/// The table-wide value is pushed to every column, overriding per-column alignments. The
		/// header color, font and total setters below follow the same rule.
		/// </summary>
		public c.ContentAlignment HeaderAlignment
		{
			get { return this.headerAlignment; }
			set
			{
				this.headerAlignment = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.HeaderAlignment = value;
				}
			}
		}

		private c.Color headerForeColor = System.Drawing.Color.Black;
		public c.Color HeaderForeColor
		{
			get { return this.headerForeColor; }
			set
			{
				this.headerForeColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.HeaderForeColor = value;
				}
			}
		}

		private c.Color headerBackColor = System.Drawing.Color.WhiteSmoke;
		public c.Color HeaderBackColor
		{
			get { return this.headerBackColor; }
			set
			{
				this.headerBackColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.HeaderBackColor = value;
				}
			}
		}

		private c.Font headerFont = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Regular);
		public c.Font HeaderFont
		{
			get { return this.headerFont; }
			set
			{
				this.headerFont = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.HeaderFont = value;
				}
			}
		}

		private bool showTotal = true;
		/// <summary>On\Off totals view</summary>
		public bool ShowTotal
		{
			get { return this.showTotal; }
			set { this.showTotal = value; }
		}

		/// <summary>Total alignment</summary>
		private c.ContentAlignment totalAlignment = c.ContentAlignment.MiddleLeft;
		public c.ContentAlignment TotalAlignment
		{
			get { return this.totalAlignment; }
			set
			{
				this.totalAlignment = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.TotalAlignment = value;
				}
			}
		}

		/// <summary>
		/// Defaults to black at alpha 128, so the total background is half-transparent.
		/// </summary>
		private c.Color totalBackColor = c.Color.FromArgb(128, System.Drawing.Color.Black);
		public c.Color TotalBackColor
		{
			get { return this.totalBackColor; }
			set
			{
				this.totalBackColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.TotalBackColor = value;
				}
			}
		}

		/// <summary>
		/// Fixed red pen and brush. No setter changes them.
		/// </summary>
		private c.Pen totalPen = new System.Drawing.Pen(c.Color.Red);
		internal c.Pen TotalPen { get { return this.totalPen; } }

		private c.Brush totalBrush = new System.Drawing.SolidBrush(c.Color.Red);
		internal c.Brush TotalBrush { get { return this.totalBrush; } }

		private c.Color totalForeColor = System.Drawing.Color.Red;
		public c.Color TotalForeColor
		{
			get { return this.totalForeColor; }
			set
			{
				this.totalForeColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.TotalForeColor = value;
				}
			}
		}

		private c.Font totalFont = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Regular);
		public c.Font TotalFont
		{
			get { return this.totalFont; }
			set
			{
				this.totalFont = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.TotalFont = value;
				}
			}
		}

		/// <summary>
		/// Each bar color setter rebuilds the brush at alpha 128 and a solid pen in the same slot.
		/// The new object is stored before the old one is disposed.
		/// </summary>
		private c.Color overflowBarColor = System.Drawing.Color.Tomato;
		public c.Color OverflowBarColor
		{
			get { return this.overflowBarColor; }
			set
			{
				overflowBarColor = value;
				//new brush
				c.Brush old = this.barBrushes[2];
				this.barBrushes[2] = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
				//new Pen
				c.Pen oldp = this.barPens[2];
				this.barPens[2] = new System.Drawing.Pen(value);
				oldp.Dispose();
			}
		}

		private c.Color positiveBarColor = System.Drawing.Color.LimeGreen;
		public c.Color PositiveBarColor
		{
			get { return this.positiveBarColor; }
			set
			{
				this.positiveBarColor = value;
				//new brush
				c.Brush old = this.barBrushes[0];
				this.barBrushes[0] = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
				//new Pen
				c.Pen oldp = this.barPens[0];
				this.barPens[0] = new System.Drawing.Pen(value);
				oldp.Dispose();
			}
		}

		private c.Color negativeBarColor = System.Drawing.Color.LightBlue;
		public c.Color NegativeBarColor
		{
			get { return this.negativeBarColor; }
			set
			{
				this.negativeBarColor = value;
				//new brush
				c.Brush old = this.barBrushes[1];
				this.barBrushes[1] = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
				//new Pen
				c.Pen oldp = this.barPens[1];
				this.barPens[1] = new System.Drawing.Pen(value);
				oldp.Dispose();
			}
		}

		/// <summary>
		/// Value-change background brushes use alpha 128, and the fore brushes are solid. Each
		/// setter replaces its brush and disposes the old one.
		/// </summary>
		private c.Brush valueUpBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.LawnGreen));
		internal c.Brush ValueUpBackBrush { get { return this.valueUpBackBrush; } }

		private c.Color valueUpBackColor = System.Drawing.Color.LawnGreen;
		public c.Color ValueUpBackColor
		{
			get { return this.valueUpBackColor; }
			set
			{
				this.valueUpBackColor = value;
				c.Brush old = this.valueUpBackBrush;
				this.valueUpBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
			}
		}

		private c.Brush valueUpForeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
		internal c.Brush ValueUpForeBrush { get { return this.valueUpForeBrush; } }

		private c.Color valueUpForeColor = System.Drawing.Color.Black;
		public c.Color ValueUpForeColor
		{
			get { return this.valueUpForeColor; }
			set
			{
				this.valueUpForeColor = value;
				c.Brush old = this.valueUpForeBrush;
				this.valueUpForeBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Brush valueDownBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Red));
		internal c.Brush ValueDownBackBrush { get { return this.valueDownBackBrush; } }

		private c.Color valueDownBackColor = System.Drawing.Color.Red;
		public c.Color ValueDownBackColor
		{
			get { return this.valueDownBackColor; }
			set
			{
				this.valueDownBackColor = value;
				c.Brush old = this.valueDownBackBrush;
				this.valueDownBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
			}
		}

		private c.Brush valueDownForeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
		internal c.Brush ValueDownForeBrush { get { return this.valueDownForeBrush; } }

		private c.Color valueDownForeColor = System.Drawing.Color.Black;
		public c.Color ValueDownForeColor
		{
			get { return this.valueDownForeColor; }
			set
			{
				this.valueDownForeColor = value;
				c.Brush old = this.valueDownForeBrush;
				this.valueDownForeBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Brush valueNoChangeBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.White));
		internal c.Brush ValueNoChangeBackBrush { get { return this.valueNoChangeBackBrush; } }

		private c.Color valueNoChangeBackColor = System.Drawing.Color.White;
		public c.Color ValueNoChangeBackColor
		{
			get { return this.valueNoChangeBackColor; }
			set
			{
				this.valueNoChangeBackColor = value;
				c.Brush old = this.valueNoChangeBackBrush;
				this.valueNoChangeBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, value));
				old.Dispose();
			}
		}

		private c.Brush valueNoChangeForeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
		internal c.Brush ValueNoChangeForeBrush { get { return this.valueNoChangeForeBrush; } }

		private c.Color valueNoChangeForeColor = System.Drawing.Color.Black;
		public c.Color ValueNoChangeForeColor
		{
			get { return this.valueNoChangeForeColor; }
			set
			{
				this.valueNoChangeForeColor = value;
				c.Brush old = this.ValueNoChangeForeBrush;
				this.valueNoChangeForeBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Color pricePointColor = System.Drawing.SystemColors.ControlText;
		public c.Color PricePointColor
		{
			get { return this.pricePointColor; }
			set
			{
				this.pricePointColor = value;
				c.Brush old = this.pricePointBrush;
				this.pricePointBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Brush pricePointBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.ControlText);
		internal c.Brush PricePointBrush { get { return this.pricePointBrush; } }

		private c.Font pricePointFont = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Regular);
		internal c.Font PricePointFont { get { return this.pricePointFont; } }

		/// <summary>
		/// The fractional-part brush and the point brush are rebuilt by their color setters.
		/// </summary>
		private c.Color priceFracColor = System.Drawing.Color.FromArgb(0, 0, 192);
		public c.Color PriceFracColor
		{
			get { return this.priceFracColor; }
			set
			{
				this.priceFracColor = value;
				c.Brush old = this.priceFracBrush;
				this.priceFracBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Brush priceFracBrush = new System.Drawing.SolidBrush(c.Color.FromArgb(0, 0, 192));
		internal c.Brush PriceFracBrush { get { return this.priceFracBrush; } }

		private c.Font priceFracFont = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 10f, System.Drawing.FontStyle.Regular);
		internal c.Font PriceFracFont { get { return this.priceFracFont; } }

		/// <summary>
		/// Percentage by which the fractional-part font is larger than CellFont. The initial
		/// priceFracFont is a fixed 10pt font until a rate or cell font is set.
		/// </summary>
		private int priceFracFontRate = 30;
		public int PriceFracFontRate
		{
			get { return priceFracFontRate; }
			set
			{
				priceFracFontRate = value;
				c.Font font = this.CellFont;
				// 100f avoids integer division. With an 8pt cell font and a rate of 30, the size
				// is 8 * 1.3 = 10.4pt; a negative rate makes the font smaller.
				priceFracFont = new System.Drawing.Font(font.FontFamily, font.Size * (1 + priceFracFontRate / 100f), font.Style);
			}
		}

		/// <summary>
		/// Same scaling as PriceFracFontRate, but for the point font. The rate starts at 0, so by
		/// default this font matches the cell font size.
		/// </summary>
		public int PricePointFontRate
		{
			get { return pricePointFontRate; }
			set
			{
				pricePointFontRate = value;
				c.Font font = this.CellFont;
				pricePointFont = new System.Drawing.Font(font.FontFamily, font.Size * (1 + pricePointFontRate / 100f), font.Style);
			}
		}

		/// <summary>alignment text in column (for table and individual)</summary>
		private c.ContentAlignment cellAlignment = System.Drawing.ContentAlignment.MiddleCenter;
		/// <summary>
		/// Pushed to every column, overriding column-level alignment.
		/// </summary>
		public c.ContentAlignment CellAlignment
		{
			get { return this.cellAlignment; }
			set
			{
				this.cellAlignment = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.CellAlignment = value;
				}
			}
		}

		private c.Color cellForeColor = System.Drawing.Color.Black;
		/// <summary>
		/// Updates the columns, then replaces the shared fore pen and brush, disposing the old
		/// ones.
		/// </summary>
		public c.Color CellForeColor
		{
			get { return this.cellForeColor; }
			set
			{
				this.cellForeColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.CellForeColor = value;
				}
				c.Pen oldp = this.cellForePen;
				this.cellForePen = new System.Drawing.Pen(value);
				oldp.Dispose();
				c.Brush old = this.cellForeBrush;
				this.cellForeBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Pen cellForePen = new System.Drawing.Pen(System.Drawing.Color.Black);
		internal c.Pen CellForePen { get { return this.cellForePen; } }

		private c.Brush cellForeBrush = new System.Drawing.SolidBrush(c.Color.Black);
		internal c.Brush CellForeBrush { get { return this.cellForeBrush; } }

		private c.Color cellBackColor = System.Drawing.Color.White;
		public c.Color CellBackColor
		{
			get { return this.cellBackColor; }
			set
			{
				this.cellBackColor = value;
				foreach (LayoutColumn column in this.Columns)
				{
					column.CellBackColor = value;
				}
				c.Brush old = cellBackBrush;
				this.cellBackBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private c.Brush cellBackBrush = new System.Drawing.SolidBrush(c.Color.White);
		internal c.Brush CellBackBrush { get { return this.cellBackBrush; } }

		private c.Font cellFont = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Regular);
		/// <summary>
		/// A null font is replaced by the default 8pt sans-serif font. Both price fonts are then
		/// rebuilt from the new size and the current rates.
		/// </summary>
		public c.Font CellFont
		{
			get { return this.cellFont; }
			set
			{
				if (value == null)
				{
					value = new System.Drawing.Font(c.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Regular);
				}
				foreach (LayoutColumn column in this.Columns)
				{
					column.CellFont = value;
				}
				this.cellFont = value;
				this.priceFracFont = new System.Drawing.Font(value.FontFamily, value.Size * (1f + this.priceFracFontRate / 100f), value.Style);
				this.pricePointFont = new System.Drawing.Font(value.FontFamily, value.Size * (1f + this.pricePointFontRate / 100f), value.Style);
			}
		}

		/// <summary>setting the font for all LayoutTable components</summary>
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			// Setting Font sets the header, cell and total fonts to the same value before the base
			// font.
			set
			{
				this.HeaderFont = value;
				this.CellFont = value;
				this.TotalFont = value;
				base.Font = value;
			}
		}

		/// <summary>Slipped buttons</summary>
		private bool enableSlippedButtons = true;
		public bool EnableSlippedButtons
		{
			get { return this.enableSlippedButtons; }
			set { enableSlippedButtons = value; }
		}

		/// <summary>
		/// Backs weelScroll.
		/// </summary>
		public int WeelScroll { get { return this.weelScroll; } set { this.weelScroll = value; } }

		/// <summary>
		/// A style value compared against in the Style setter; other values take the light palette.
		/// </summary>
		private const Crownwood.DotNetMagic.Common.VisualStyle DarkVisualStyle = (Crownwood.DotNetMagic.Common.VisualStyle)6;

		/// <summary>
		/// Applies either the dark or the light palette, then overrides the background colors from
		/// the current tool strip renderer when it is a professional renderer, and from system
		/// control colors otherwise. Finally it passes the style to both scroll bars.
		/// </summary>
		public Crownwood.DotNetMagic.Common.VisualStyle Style
		{
			get { return this.visualStyle; }
			set
			{
				if (value == DarkVisualStyle)
				{
					this.GridColor = c.Color.FromArgb(20, 20, 20);
					this.HeaderBackColor = c.Color.FromArgb(33, 33, 33);
					this.HeaderForeColor = c.Color.DarkOrange;
					this.CellForeColor = c.Color.FromArgb(150, 100, 20);
					this.ValueDownForeColor = c.Color.FromArgb(150, 100, 20);
					this.ValueUpForeColor = c.Color.FromArgb(150, 100, 20);
					this.ValueNoChangeForeColor = c.Color.FromArgb(150, 100, 20);
					this.ValueDownBackColor = c.Color.FromArgb(148, 00, 00);
					this.ValueUpBackColor = c.Color.FromArgb(00, 118, 00);
					this.ValueNoChangeBackColor = c.Color.FromArgb(33, 33, 33);
					this.PositiveBarColor = c.Color.FromArgb(0, 60, 0);
					this.NegativeBarColor = c.Color.FromArgb(60, 0, 0);
					this.OverflowBarColor = c.Color.FromArgb(0, 0, 60);
					this.PriceFracColor = c.Color.FromArgb(125, 125, 125);
					this.PricePointColor = c.Color.FromArgb(153, 85, 22);
					this.TotalForeColor = c.Color.FromArgb(148, 00, 00);
				}
				else
				{
					this.GridColor = c.Color.FromArgb(205, 207, 226);
					this.HeaderBackColor = c.Color.WhiteSmoke;
					this.HeaderForeColor = c.SystemColors.ControlText;
					this.CellForeColor = c.SystemColors.ControlText;
					this.ValueDownForeColor = c.SystemColors.ControlText;
					this.ValueUpForeColor = c.SystemColors.ControlText;
					this.ValueNoChangeForeColor = c.SystemColors.ControlText;
					this.ValueDownBackColor = c.Color.Red;
					this.ValueUpBackColor = c.Color.LawnGreen;
					this.ValueNoChangeBackColor = c.Color.White;
					this.PositiveBarColor = c.Color.FromArgb(0, 255, 0);
					this.NegativeBarColor = c.Color.FromArgb(255, 0, 0);
					this.OverflowBarColor = c.Color.FromArgb(0, 0, 255);
					this.PriceFracColor = c.Color.FromArgb(0, 0, 192);
					this.PricePointColor = c.SystemColors.ControlText;
					this.TotalForeColor = c.Color.Red;
				}
				// This block runs after the palette, so its background colors always win over the
				// palette's.
				ToolStripProfessionalRenderer r = ToolStripManager.Renderer as ToolStripProfessionalRenderer;
				if (r != null)
				{
					ProfessionalColorTable colors = r.ColorTable;
					// Only the table, cell and total backgrounds follow the renderer. The header
					// background stays the palette's.
					this.BackColor = colors.ToolStripGradientMiddle;
					this.CellBackColor = colors.ToolStripGradientMiddle;
					this.TotalBackColor = colors.ToolStripGradientMiddle;
				}
				else
				{
					// Without a professional renderer the header background is also overridden, to
					// the system control color.
					this.BackColor = c.SystemColors.Control;
					this.HeaderBackColor = c.SystemColors.Control;
					this.CellBackColor = c.SystemColors.Control;
					this.TotalBackColor = c.SystemColors.Control;
				}
				this.vScrollBar.Style = value;
				this.hScrollBar.Style = value;
				this.visualStyle = value;
			}
		}

		private bool allowColumnResize = true;
		private bool allowMultiselect = true;
		private bool showGrid = true;

		/// <summary>
		/// AllowMultiselect enables Ctrl and Shift selection in NewSelectionImpl and range
		/// selection in LazySelect.
		/// </summary>
		public bool AllowColumnResize { get { return this.allowColumnResize; } set { this.allowColumnResize = value; } }	//allow user resize columns
		public bool AllowMultiselect { get { return this.allowMultiselect; } set { this.allowMultiselect = value; } }	//allow user select several items with pressed SHIFT or CTRL
		public bool ShowGrid { get { return this.showGrid; } set { this.showGrid = value; } }
		internal c.Pen GridPen { get { return gridPen; } }


		private c.Pen gridPen = new c.Pen(System.Drawing.Color.LightGray);
		/// <summary>
		/// The grid pen is replaced and the old one disposed on each change.
		/// </summary>
		public c.Color GridColor
		{
			get { return this.gridColor; }
			set
			{
				this.gridColor = value;
				c.Pen old = this.gridPen;
				this.gridPen = new System.Drawing.Pen(value);
				old.Dispose();
			}
		}

    	private Color gridColor = System.Drawing.Color.LightGray;

		private c.Brush backBrush = new System.Drawing.SolidBrush(c.SystemColors.ControlLightLight);

		/// <summary>
		/// Keeps backBrush in step with the base background color, disposing the old brush.
		/// </summary>
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				c.Brush old = this.backBrush;
				base.BackColor = value;
				backBrush = new System.Drawing.SolidBrush(value);
				old.Dispose();
			}
		}

		private int itemHeight = 17;
		/// <summary>
		/// Row height in pixels used by ValidateHeight, VisibleRowsHeight and RowsRectangle.
		/// </summary>
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set { this.itemHeight = value; }
		}

		private int headerHeight = 18;
		public int HeaderHeight
		{
			get { return this.headerHeight; }
			set { this.headerHeight = value; }
		}

		/// <summary>
		/// Fixed 2-pixel padding; measureColumnWidth uses twice this as the minimum column width.
		/// </summary>
		public int CellPaddingSize { get { return 2; } }

		#endregion
		#region SelfValidationsByTableFillHeight
		/// <summary>Invalidate Height and scroll on needed area</summary>
		public void SetTableFillHeight()
		{
			// Only raises the flag. The next tick that gets the lock resizes the table.
			lock (layoutRows)
			{
				this.validateHeightPending = true;
			}
		}

		/// <summary>invalidate Height</summary>
		private void ValidateHeight()
		{
			// Runs at most once per request because the flag is cleared first. Example: 10 visible
			// rows at 17px plus an 18px header gives a height of 188.
			if (this.validateHeightPending)
			{
				this.validateHeightPending = false;

				int newHeight = this.itemHeight * layoutRows.VisibleCount;
				if (showHeader) newHeight += this.headerHeight;
				this.Height = newHeight;
			}
		}
		#endregion
		#region ContextMenu Membership
		/// <summary>
		/// Moves the Opening handler from the old strip to the new one, so only the current strip
		/// is hooked and a replaced strip keeps no handler.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				if (base.ContextMenuStrip != null)
				{
					base.ContextMenuStrip.Opening -= new CancelEventHandler(ContextMenu_Popup);
				}
				base.ContextMenuStrip = value;
				if (base.ContextMenuStrip != null)
				{
					base.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenu_Popup);
				}
			}
		}

		protected override void OnContextMenuChanged(System.EventArgs e)
		{
			base.OnContextMenuChanged(e);
		}


		/// <summary>
		/// Cancels the assigned strip over column headers, where the table shows its own column
		/// menu instead.
		/// </summary>
		private void ContextMenu_Popup(object sender, CancelEventArgs e)
		{
			e.Cancel = this.UseOwnContextMenu;
		}

		#endregion
		#region Columns
		/// <summary>
		/// The live collection, not a copy.
		/// </summary>
		public LayoutColumnCollection Columns { get { return this.layoutColumns; } }
		/// <summary>
		/// Height needed for all visible rows, without the header.
		/// </summary>
		private int VisibleRowsHeight { get { return this.ItemHeight * layoutRows.VisibleCount; } }
		private int ColumnsOffset { get; set; }
		#endregion
		/// <summary>Table header area</summary>
		private Rectangle HeaderRectangle { get { if (this.showHeader) return new Rectangle(0, 0, this.Width, this.HeaderHeight); else return new Rectangle(0, 0, this.Width, 0); } }
		/// <summary>Table rows area</summary>
		private Rectangle RowsRectangle
		{
			// The area below the header; when the header is hidden it starts at the top and fills
			// the whole height.
			get
			{
				int topIndent = this.HeaderHeight;
				if (!showHeader) topIndent = 0;
				int height = this.Height - topIndent;
				return new System.Drawing.Rectangle(0, topIndent, this.Width, height);
			}
		}

		internal Rectangle scrollRectangle { get; private set; }
		internal Rectangle viewRectangle { get; private set; }
		/// <summary>Max field width in column</summary>		
		internal int measureColumnWidth(c.Graphics gr, LayoutColumn column)
		{
			int min;
			int colIndex;
			int value;
			LayoutCell cell;
			lock (layoutRows)
			{
				// The result is the widest cell among visible rows, but never less than twice the
				// padding, 4 pixels. Hidden rows are not measured.
				colIndex = layoutColumns.IndexOf(column);
				min = CellPaddingSize * 2;
				for (int i = 0; i < layoutRows.VisibleCount; i++)
				{
					cell = layoutRows.getVisibleAt(i)[colIndex];
					if (cell != null)
					{
						value = cell.MeasureWidth(gr);
						if (value > min) min = value;
					}
				}
				value = min;
			}
			return value;
		}
		/// <summary>Max row height</summary>
		internal int measureRowHeight(c.Graphics gr)
		{
			int min;
			int value;
			LayoutRow layoutRow;
			int rowMin;
			lock (layoutRows)
			{
				min = 0;
				// All rows are measured, visible or not, and the result is 0 when the list is
				// empty.
				for (int i = 0; i < layoutRows.Count; i++)
				{
					layoutRow = layoutRows.getAt(i);
					rowMin = layoutRow.GetMaxCellHeight(gr);
					if (rowMin > min) min = rowMin;
				}
				value = min;
			}
			return value;
		}

		/// <summary>
		/// Raised when the table wants its parent resized; a handler can refuse through Cancel.
		/// </summary>
		public event System.EventHandler<LayoutChangeParentArgs> ChangeParentSizeEvent;
		protected virtual void OnChangeParentSize(LayoutChangeParentArgs e)
		{
			if (this.ChangeParentSizeEvent != null) this.ChangeParentSizeEvent(this, e);
		}

		internal bool notifyParentSize(bool value)
		{
			// The requested width is the total column width plus the vertical scroll bar's
			// SmallChange. The result is true when a handler cancelled.
			LayoutChangeParentArgs args = new LayoutChangeParentArgs(layoutColumns.Width + vScrollBar.SmallChange, value);
			OnChangeParentSize(args);
			return args.Cancel;
		}

		internal bool isPrinting { get; private set; }

		/// <summary>
		/// Flags a repaint without rebuilding the visible array.
		/// </summary>
		public void DoInvalidate()
		{
			DoInvalidate(false);
		}

		/// <summary>
		/// Runs on the timer tick: recalculates totals and scroll bars, auto-sizes every visible
		/// non-fixed column, asks the parent to fit, then clears its flag.
		/// </summary>
		private void SetSizeByContentImpl()
		{
			RecalcTotalImpl();
			UpdateScrollBarsImpl();
			foreach (LayoutColumn column in layoutColumns)
			{
				if (column.Visible && !column.IsFixedSize)
				{
					column.AutoSizeWidth();
				}
			}
			notifyParentSize(true);
			sizeByContentPending = false;
		}

		/// <summary>
		/// Only raises the flag, under the lock, for the next tick.
		/// </summary>
		public void SetSizeByContent()
		{
			lock (layoutRows)
			{
				sizeByContentPending = true;
			}
		}

		/// <summary>
		/// Only raises the flag, under the lock, for the next tick.
		/// </summary>
		public void SetSizeByDefault()
		{
			lock (layoutRows)
			{
				sizeByDefaultPending = true;
			}
		}

		/// <summary>
		/// Hit-tests the current cursor position, converted to client coordinates.
		/// </summary>
		private Phase PointInAreaImpl(out LayoutColumn column)
		{
			Point p = this.PointToClient(Cursor.Position);
			return PointInAreaImpl(p.X, p.Y, out column);
		}

		private Phase PointInArea(int x, int y)
		{
			LayoutColumn column;
			return PointInAreaImpl(x, y, out column);
		}

		/// <summary>
		/// Translates the hit test's column index into a column object, or null when the index is
		/// outside the column list.
		/// </summary>
		private Phase PointInAreaImpl(int x, int y, out LayoutColumn column)
		{
			Phase area;
			ListStates state;
			int left, top, rowIndex, columnIndex;
			HitTestImpl(x, y, out area, out left, out top, out rowIndex, out columnIndex, out state);
			if (columnIndex >= 0 && columnIndex < layoutColumns.Count)
			{
				column = layoutColumns[columnIndex];
			}
			else
			{
				column = null;
			}
			return area;
		}

		/// <summary>
		/// Like the two-output overload, but also returns the row. The row index is a visible
		/// index, so it maps through getVisibleAt.
		/// </summary>
		private Phase PointInAreaImpl(int x, int y, out LayoutColumn column, out LayoutRow row)
		{
			Phase area;
			ListStates state;
			int left, top, rowIndex, columnIndex;
			HitTestImpl(x, y, out area, out left, out top, out rowIndex, out columnIndex, out state);
			if (columnIndex >= 0 && columnIndex < layoutColumns.Count)
			{
				column = layoutColumns[columnIndex];
			}
			else
			{
				column = null;
			}
			if (rowIndex >= 0 && rowIndex < layoutRows.VisibleCount)
			{
				row = layoutRows.getVisibleAt(rowIndex);
			}
			else
			{
				row = null;
			}
			return area;
		}

		/// <summary>
		/// Returns the scrolled left edge of the column at index. Hidden columns add no width and
		/// resolve to the edge of the next visible column, and an out-of-range index gives 0.
		/// Example: widths 50 (visible), 30 (hidden), 40 (visible) with no scroll give 50 for both
		/// index 1 and index 2.
		/// </summary>
		private int GetColumnLeft(int index)
		{
			if (index >= Columns.Count) return 0;
			int x = -hScrollBar.Value;
			int i = 0;
			foreach (LayoutColumn column in Columns)
			{
				if (column.Visible)
				{
					if (i >= index) return x;
					x += column.Width;
				}
				i++;
			}
			return 0;
		}
		#region Selecting
		/// <summary>
		/// Raised after a user click changes the selection.
		/// </summary>
		public event System.EventHandler<LayoutRowEventArgs> OnRowSelectEvent;
		protected virtual void OnRowSelect(LayoutRowEventArgs e)
		{
			if (this.OnRowSelectEvent != null) this.OnRowSelectEvent(this, e);
		}



		/// <summary>Return the item of the last selected LayoutRow</summary>
		public ITableItem SelectedItem
		{
			// Based on the last active row, not on every selected row, and read without the lock.
			get
			{
				if (activeRow != null)
				{
					return activeRow.TableItem;
				}
				return null;
			}
		}

		/// <summary>Return the items of the LayoutRows selected by user</summary>
		public System.Collections.Generic.List<ITableItem> SelectedItems
		{
			// Every selected row with an item, in list order, collected under the lock.
			get
			{
				System.Collections.Generic.List<ITableItem> items = new List<ITableItem>();
				lock (layoutRows)
				{
					foreach (LayoutRow layoutRow in layoutRows)
					{
						if (layoutRow.Selected && (layoutRow.TableItem != null))
						{
							items.Add(layoutRow.TableItem);
						}
					}
				}
				return items;
			}
		}

		/// <summary>Return data object of the last selected layout row</summary>
		public object SelectedObject
		{
			// The getter reads the active row; the setter selects every row whose data object is
			// the same reference and flags a repaint.
			get
			{
				if ((activeRow != null) && (activeRow.TableItem != null))
				{
					return activeRow.TableItem.DataObject;
				}
				return null;
			}
			set
			{
				lock (layoutRows)
				{
					// An existing selection is always cleared, so assigning null just deselects
					// everything.
					ClearSelectionImpl();
					if (value != null)
					{
						foreach (LayoutRow layoutRow in layoutRows)
						{
							if ((layoutRow.TableItem != null) && (layoutRow.TableItem.DataObject == value))
							{
								layoutRow.Selected = true;
							}
						}
					}
					OnDataChanged();
				}
			}
		}

		/// <summary>
		/// Non-null data objects of all selected rows, collected under the lock.
		/// </summary>
		public System.Collections.Generic.List<object> SelectedObjects
		{
			get
			{
				System.Collections.Generic.List<object> objects = new List<object>();
				lock (layoutRows)
				{
					foreach (LayoutRow layoutRow in layoutRows)
					{
						if (layoutRow.Selected && (layoutRow.TableItem != null) && (layoutRow.TableItem.DataObject != null))
						{
							objects.Add(layoutRow.TableItem.DataObject);
						}
					}
				}
				return objects;
			}
		}


		/// <summary>Select all LayoutRows</summary>
		public void SelectAll()
		{
			// Marks every row selected, including non-selectable ones, and does not flag a
			// repaint.
			lock (layoutRows)
			{
				foreach (LayoutRow layoutRow in layoutRows)
				{
					layoutRow.Selected = true;
				}
			}
		}

		#region Visibility
		/// <summary>
		/// True shows only selected rows and false shows only unselected ones. Non-selectable rows
		/// keep their visibility either way.
		/// </summary>
		private void ShowSelectionImpl(bool mode)
		{
			if (mode)
			{
				foreach (LayoutRow layoutRow in layoutRows)
				{
					if (layoutRow.Selectable)
					{
						layoutRow.Visible = layoutRow.Selected;
					}
				}
			}
			else
			{
				foreach (LayoutRow layoutRow in layoutRows)
				{
					if (layoutRow.Selectable)
					{
						layoutRow.Visible = !layoutRow.Selected;
					}
				}
			}
			
		}

		/// <summary>Show only selected dataobjects and hide all other</summary>
		public void ShowSelected()
		{
			// The filter is switched off first, because its visibility would otherwise conflict
			// with the one set from the selection.
			lock (layoutRows)
			{
				//disable filter
				filterCollection.FilterEnabled = false;
				ShowSelectionImpl(true);
				layoutRows.rebuildArray();
				OnDataChanged();
			}
		}

		/// <summary>Show only dataobjects, wich are NOT selected and hide all other</summary>
		public void ShowNonSelected()
		{
			lock (this.layoutRows)
			{
				//disable filter
				this.filterCollection.FilterEnabled = false;
				ShowSelectionImpl(false);
				layoutRows.rebuildArray();
				OnDataChanged();
			}
		}

		/// <summary>show all LayoutRows (visible = true), clear filter</summary>
		public void ShowAll()
		{
			// Clears every column's filter mark, disables the filter and shows every row.
			lock (layoutRows)
			{
				foreach (LayoutColumn column in this.layoutColumns)
				{
					column.IsFilteredBy = false;
				}
				//disable filter
				filterCollection.FilterEnabled = false;
				foreach (LayoutRow layoutRow in layoutRows)
				{
					layoutRow.Visible = true;
				}
				layoutRows.rebuildArray();
				OnDataChanged();
			}
		}
		#endregion
		#region Visual Proporites

		/// <summary>
		/// Selection brushes at alpha 100 and a lighter one at alpha 50, both rebuilt by
		/// SelectionBackColor.
		/// </summary>
		private c.Brush selectionBrush = new System.Drawing.SolidBrush(c.Color.FromArgb(100, System.Drawing.Color.Blue));
		internal c.Brush SelectionBrush { get { return selectionBrush; } }

		private c.Brush selectionLightBrush = new System.Drawing.SolidBrush(c.Color.FromArgb(50, System.Drawing.Color.Blue));
		internal c.Brush SelectionLightBrush { get { return selectionLightBrush; } }

		private c.Color selectionBackColor = System.Drawing.Color.Blue;
		public c.Color SelectionBackColor
		{
			get { return this.selectionBackColor; }
			set
			{
				selectionBackColor = value;
				c.Brush old = this.selectionBrush;
				this.selectionBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(100, value));
				old.Dispose();
				old = this.selectionLightBrush;
				this.selectionLightBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(50, value));
				old.Dispose();
			}
		}

		/// <summary>Selected rows</summary>
		public System.Collections.Generic.List<LayoutRow> SelectedRows
		{
			// Snapshot of the selected rows taken under the lock.
			get
			{
				System.Collections.Generic.List<LayoutRow> rows = new List<LayoutRow>();
				lock (layoutRows)
				{
					foreach (LayoutRow row in layoutRows)
					{
						if (row.Selected) rows.Add(row);
					}
				}
				return rows;
			}
		}

		/// <summary>Is any row selected</summary>
		private bool HasSelection
		{
			// Does not lock, so callers must hold the layoutRows lock.
			get
			{
				foreach (LayoutRow row in layoutRows)
				{
					if (row.Selected)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>clear all LayoutCells selection</summary>
		public void ClearSelection()
		{
			lock (layoutRows)
			{
				ClearSelectionImpl();
			}
			this.Invalidate(true);
		}

		/// <summary>clear all LayoutCells selection</summary>
		private void ClearSelectionImpl()
		{
			// Clearing also forgets the active row, so the keyboard navigation below does nothing
			// until something is selected again.
			foreach (LayoutRow layoutRow in layoutRows)
			{
				layoutRow.Selected = false;
			}
			activeRow = null;
		}

		/// <summary>Select next row</summary>
		private void SelectNextImpl(int direct)
		{
			// Moves the single selection from the active row in the given direction, skipping
			// non-selectable rows. The vertical scroll moves one step when MaxCountStrikeToImpl
			// rejects the new index. If no selectable row is found, the original row is selected
			// again.
			if (activeRow != null)
			{
				int index = layoutRows.indexOf(activeRow);
				if (index >= 0)
				{
					ClearSelectionImpl();
					int newIndex = index;
					// Downward search stops at VisibleCount. Example: active row at 3, row 4 not
					// selectable, row 5 selectable: the search stops at 5.
					if (direct > 0)
					{
						do
						{
							newIndex += direct;
						} while ((newIndex < layoutRows.VisibleCount) && !layoutRows.getVisibleAt(newIndex).Selectable);
					}
					else
						do
						{
							// Upward search stops at 0 without testing row 0 inside the loop; the
							// check after the loop decides whether row 0 qualifies.
							newIndex += direct;
						} while ((newIndex > 0) && (!layoutRows.getVisibleAt(newIndex).Selectable));
					if ((newIndex >= 0) && (newIndex < layoutRows.VisibleCount) && (layoutRows.getVisibleAt(newIndex).Selectable))
					{
						activeRow = layoutRows.getVisibleAt(newIndex);
						//if must scroll
						if (!MaxCountStrikeToImpl(newIndex))
						{
							// The scroll moves by exactly one step in the direction of travel.
							if (direct > 0)
							{
								vScrollBar.Value += 1;
							}
							else
							{
								vScrollBar.Value -= 1;
							}
						}
					}
					else
					{
						// Nothing suitable was found in that direction, so the row at the starting
						// index is selected again.
						activeRow = layoutRows.getVisibleAt(index);
					}
					activeRow.Selected = true;
				}
			}
		}

		/// <summary>
		/// Applies a click to the selection. Ctrl adds the row, Shift selects the range from the
		/// active row while keeping it as the anchor, and a plain click selects only this row.
		/// Non-selectable rows are ignored and raise no event.
		/// </summary>
		private void NewSelectionImpl(LayoutRow row)
		{
			if (row.Selectable)
			{
				if (this.AllowMultiselect)
				{
					// The modifiers must match exactly, so Ctrl+Shift falls through to the
					// plain-click branch.
					if (Control.ModifierKeys == Keys.Control)
					{
						row.Selected = true;
						activeRow = row;
					}
					else
						if (Control.ModifierKeys == Keys.Shift)
					{
						LayoutRow oldActiveRow = activeRow;
						LazySelectionToRowImpl(activeRow, row);
						// The anchor is restored after the range selection cleared it, so repeated
						// Shift-clicks extend from the same row.
						activeRow = oldActiveRow;
					}
					else
					{
						ClearSelectionImpl();
						row.Selected = true;
						activeRow = row;
					}
				}
				else
				{
					ClearSelectionImpl();
					row.Selected = true;
					activeRow = row;
				}
				// Raised for every accepted click, including Ctrl and Shift clicks.
				OnRowSelect(new LayoutRowEventArgs(row));
			}
		}

		/// <summary>
		/// Extends the selection from the active row to dest, keeping the anchor. It does nothing
		/// when multiselect is off.
		/// </summary>
		private void LazySelect(LayoutRow dest)
		{
			if (this.AllowMultiselect)
			{
				LayoutRow oldActiveRow = activeRow;
				LazySelectionToRowImpl(activeRow, dest);
				dest.Selected = true;
				activeRow = oldActiveRow;
			}
		}
		/// <summary>
		/// Clears the selection and selects every row from srcRow to dstRow inclusive, in either
		/// direction. A null source or a row missing from the list changes nothing.
		/// </summary>
		private void LazySelectionToRowImpl(LayoutRow srcRow, LayoutRow dstRow)
		{
			if (srcRow != null)
			{
				int ind = layoutRows.indexOf(srcRow);
				int newInd = ind;
				if (srcRow != dstRow) newInd = layoutRows.indexOf(dstRow);
				if ((ind >= 0) && (newInd >= 0))
				{
					ClearSelectionImpl();
					if (ind <= newInd)
					{
						for (int i = ind; i <= newInd; i++)
						{
							layoutRows.getVisibleAt(i).Selected = true;
						}
					}
					else
					{
						for (int i = ind; i >= newInd; i--)
						{
							layoutRows.getVisibleAt(i).Selected = true;
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#region Local Format
		/// <summary>
		/// Only forwards to the exporter while it is connected; visibility is not re-checked.
		/// </summary>
		public void UpdateItem(ITableItem item)
		{
			if (this.exporter.ExcelConnected) this.exporter.UpdateItem(item);
		}

		/// <summary>update row visibility in filter</summary>
    	public void UpdateWholeItem(ITableItem item)
		{
			// Forwards the update to a connected exporter, then re-checks the row's filter
			// visibility. The row is found through the item's Tag.
			if (this.exporter.ExcelConnected) this.exporter.UpdateItem(item);

			lock (layoutRows)
			{
				LayoutRow layoutRow = (LayoutRow)item.Tag;
				if (layoutRow != null && layoutRow.TableItem != null)
				{
					// The array is rebuilt and a repaint flagged only when visibility actually
					// flipped, which keeps frequent item updates cheap.
					bool newVisibility = SetRowVisible(layoutRow, layoutRow.TableItem);
					if (newVisibility)
					{
						layoutRows.rebuildArray();
						OnDataChanged();
					}
				}
			}
		}

		/// <summary>
		/// Does nothing once the timer is gone, so a second call, as from Dispose, is harmless.
		/// </summary>
		private void StopInvalidationImpl()
		{
			if (invalidateTimer != null)
			{
				invalidateTimer.Enabled = false;
				invalidateTimer.Stop();
				invalidateTimer.Dispose();
				invalidateTimer = null;
				if (workerThread != null)
				{
					workerRunning = false;
					// Waits up to five seconds for the worker thread to end, then drops the
					// reference even if it has not ended.
					workerThread.Join(5000);
					this.workerThread = null;
				}
			}
		}

		/// <summary>rebuild & repaint the whole table gui</summary>
		public void DoInvalidate(bool rebuildVisible)
		{
			// Rebuilds the visible array only on request and always flags a repaint.
			lock (layoutRows)
			{
				if (rebuildVisible) layoutRows.rebuildArray();
				OnDataChanged();
			}
		}

		/// <summary>
		/// Only raises a flag; the actual Invalidate happens on the next timer tick.
		/// </summary>
		private void OnDataChanged()
		{
			this.invalidatePending = true;
		}

		/// <summary>
		/// Timer handler. It tries the lock without waiting and, if it gets it, performs exactly
		/// one pending action in this priority: default sizing, content sizing, height,
		/// invalidation. With nothing pending it redraws into the back buffer and copies it to the
		/// window.
		/// </summary>
		private void t_Tick(object sender, System.EventArgs e)
		{
			bool monitorEntered = false;
			try
			{
				// TryEnter returns at once when another thread holds the lock, so the UI thread
				// never blocks; the work waits for a later tick.
				if (System.Threading.Monitor.TryEnter(layoutRows))
				{
					monitorEntered = true;
					// The else-if chain means each tick handles one flag, so several flags set
					// together are served over several ticks.
					if (this.sizeByDefaultPending)
					{
						SetSizeByDefaultImpl();
						this.Invalidate(true);

					}
					else if (this.sizeByContentPending)
					{
						this.SetSizeByContentImpl();
						this.Invalidate(true);

					}
					else if (validateHeightPending)
					{
						ValidateHeight();
						this.Invalidate(true);

					}
					else if (this.invalidatePending)
					{
						this.invalidatePending = false;
						this.Invalidate(true);

					}
					else
						if ((this.paintSuspended == false) && (this.bufferedGraphics != null))
						{
							// The buffered frame is drawn and copied to the window directly,
							// without a WM_PAINT cycle.
							this.DoPaint(bufferedGraphics.Graphics, true);
							using (Graphics hwndGraphics = Graphics.FromHwnd(this.Handle))
							{
								bufferedGraphics.Render(hwndGraphics);
							}
						}
				}
			}
			finally
			{
				// The lock is released only if it was actually taken.
				if (monitorEntered) System.Threading.Monitor.Exit(layoutRows);
			}
			// Raised on every tick, even when the lock was busy, and outside the lock.
			OnUpdateTotalEvent();
		}

		/// <summary>
		/// Return time period between table reconstructed event
		/// </summary>
		private int RecalcPeriod
		{
			// Period grows with the row count: under 100 rows gives 100, under 1000 gives 250,
			// under 5000 gives 500, otherwise 750. For example, 250 rows gives 250.
			get
			{
				int count = layoutRows.Count;
				if (count < 100)
				{
					return 100;
				}
				else if (count < 1000)
				{
					return 250;
				}
				else if (count < 5000)
				{
					return 500;
				}
				return 750;
			}
		}

		/// <summary>
		/// Recalculates totals only when the lock is free at once; otherwise it skips the work
		/// rather than waiting.
		/// </summary>
		private void RecalcTotalSafe()
		{
			bool monitorEntered = false;
			try
			{
				if (System.Threading.Monitor.TryEnter(layoutRows))
				{
					monitorEntered = true;
					RecalcTotalImpl();
				}
			}
			finally
			{
				if (monitorEntered) System.Threading.Monitor.Exit(layoutRows);
			}
		}
		#region totals
		/// <summary>
		/// Blocking variant: waits for the lock and then recalculates.
		/// </summary>
		public void RecalcTotal()
		{
			lock (this.layoutRows)
			{
				RecalcTotalImpl();
			}
		}

		/// <summary>Recalc total value only</summary>
		private void RecalcTotalImpl()
		{
			// Recalculates the total row and then every group header.
			if (this.totalRow != null) totalRow.RecalcTotal();
		    if (groupRows != null)
		    {
				foreach (GroupHeaderRow p in this.groupRows.Values) p.RecalcTotal();
			}
		}
		#endregion
		#endregion
		#region Painting
		/// <summary>
		/// With AutoShrink on, the columns are re-fitted on every resize before the base handler
		/// runs.
		/// </summary>
		protected override void OnResize(System.EventArgs eventargs)
		{
			if (this.autoShrink) this.AlignColumnsWidth(null);
			base.OnResize(eventargs);
		}

		/// <summary>
		/// Paints the visible column headers from the scrolled left edge, skipping those fully to
		/// the left and stopping past the right edge. Each painted column's rectangle is stored for
		/// hit testing.
		/// </summary>
		private void DrawColumnHeaders(c.Graphics gr, Rectangle headerRectangle, int height)
		{
			int x = -this.hScrollBar.Value + headerRectangle.X;
			Rectangle rect;
			Rectangle resizeRectangle;
			foreach (LayoutColumn column in Columns)
			{
				if (column.Visible)
				{
					// A column that ends left of the view is skipped but still advances x, so the
					// later columns stay aligned.
					if (x + column.Width < 0)
					{
						x += column.Width;
						continue;
					}
					else
						if (x > headerRectangle.Right) break;
					// Zero-width columns get an empty rectangle, so hit testing cannot find them.
					if (column.Width > 0)
					{
						rect = new Rectangle(x, headerRectangle.Y, column.Width, height);
						column.PaintContent(gr, rect, 0);
						//Draw focus
						if (this.dragArgs != null)
						{
							// The column being dragged is shaded with the selection brush.
							if (this.dragArgs.LayoutCell == column)
							{
								resizeRectangle = new Rectangle(x + 1, headerRectangle.Y + 1, column.Width - 2, height - 2);
								gr.FillRectangle(this.selectionBrush, resizeRectangle);
							}
							else
								if (this.dragArgs.LayoutCell is LayoutColumn)
							{
								// While another column is dragged over this one, a 4-pixel
								// half-transparent bar marks the drop side.
								Point p = this.PointToClient(Cursor.Position);
								if (rect.Contains(p))
								{
									// The bar goes on the right border of the last visible
									// resizable column and on the left border of any other column.
									if (this.layoutColumns.IsLastVisibleResizable(column))
									{
										//draw on the right border
										using (c.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(128, this.selectionBackColor), 4))
										{
											gr.DrawLine(pen, rect.Right - 3, rect.Y, rect.Right - 3, rect.Bottom);
										}
									}
									else
									{
										//draw on the left border
										using (c.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(128, this.selectionBackColor), 4))
										{
											gr.DrawLine(pen, rect.X + 3, rect.Y, rect.X + 3, rect.Bottom);
										}
									}
								}
							}
						}
						column.RectangleArea = rect;
					}
					else
					{
						column.RectangleArea = Rectangle.Empty;
					}
					x += column.Width;
				}
			}
		}



		/// <summary>
		/// Shortcut that paints with false as the second argument.
		/// </summary>
		private void DoPaint(c.Graphics gr)
		{
			DoPaint(gr, false);
		}

		/// <summary>
		/// Repaints on scroll unless scrollInvalidates is off.
		/// </summary>
		private void VScrollScroll(object sender, ScrollEventArgs e)
		{
			if (this.scrollInvalidates) Invalidate(true);
		}
		#endregion
		#region Slipped Buttons
		/// <summary>
		/// A copy, so callers cannot change the internal list.
		/// </summary>
		public System.Collections.Generic.List<LayoutCell> SlippedButtonList
		{
			get
			{
				List<LayoutCell> res = new List<LayoutCell>();
				res.AddRange(this.slippedButtons);
				return res;
			}
		}
		/// <summary>
		/// Duplicates are not added.
		/// </summary>
		private void AddSlippedButton(LayoutCellButton cell)
		{
			if (!this.slippedButtons.Contains(cell)) this.slippedButtons.Add(cell);
		}
		internal void removeSlippedButton(LayoutCellButton cell)
		{
			this.slippedButtons.Remove(cell);
		}
		/// <summary>
		/// Releases every pressed button before forgetting them. Callers must hold the lock.
		/// </summary>
		private void ClearSlippedButtonsImpl()
		{
			foreach (LayoutCellButton cell in this.slippedButtons)
			{
				cell.Pressed = false;
			}
			this.slippedButtons.Clear();
		}
		/// <summary>Clear slipped buttons</summary>
		public void ClearSlippedButtons()
		{
			lock (layoutRows)
			{
				ClearSlippedButtonsImpl();
				OnDataChanged();
			}
		}
		#endregion
		#region Event interfaces
		#region Common Cell Click event
		/// <summary>
		/// Raised for a click on an active, unpressed button cell, after OnCellClickEvent was not
		/// cancelled.
		/// </summary>
		public event System.EventHandler<LayoutCellEventArgs> OnButtonCellClickEvent;
		protected virtual void OnButtonCellClick(LayoutCellEventArgs e)
		{
			if (OnButtonCellClickEvent != null) OnButtonCellClickEvent(this, e);
		}
		public event System.EventHandler<LayoutCellEventArgs> OnCellClickEvent;
		protected virtual void OnCellClick(LayoutCellEventArgs e)
		{
			if (OnCellClickEvent != null) OnCellClickEvent(this, e);
		}

		/// <summary>
		/// Remembers the cell under the mouse at button-down.
		/// </summary>
		private void MouseClickCacheCell(LayoutCell cell)
		{
			this.clickArgs = new LayoutCellEventArgs(cell);
		}
		/// <summary>
		/// Completes a click only when the button is released on the cell cached at button-down.
		/// OnCellClickEvent may cancel. An active button then becomes slipped if it stays pressed,
		/// or raises a button click. Other cells go on to double-click detection. The cache is
		/// cleared in every case.
		/// </summary>
		private void MouseClickUncacheCells(LayoutCell cell)
		{
			if ((this.clickArgs != null) && (this.clickArgs.Cell == cell))
			{
				OnCellClick(this.clickArgs);
				// A cancelled click stops here, so button handling and double-click detection are
				// skipped.
				if (!this.clickArgs.Cancel)
				{
					LayoutCellButton button = this.clickArgs.Cell as LayoutCellButton;
					if ((button != null) && button.Active)
					{
						// A button still pressed after the click is remembered as slipped instead
						// of raising a click.
						if (button.Pressed)
						{
							AddSlippedButton(button);
						}
						else
						{
							//the user pressed the button
							OnButtonCellClick(new LayoutCellEventArgs(this.clickArgs.Cell));
						}
					}
					else
					{
						MouseClickCacheCellImpl(this.clickArgs);
					}
				}
			}
			this.clickArgs = null;
		}
		#endregion Common Cell Click event
		#region Normal CellDoubleClick event
		public event System.EventHandler<LayoutCellEventArgs> OnCellDoubleClickEvent;
		protected virtual void OnCellDoubleClick(LayoutCellEventArgs e)
		{
			if (OnCellDoubleClickEvent != null) OnCellDoubleClickEvent(this, e);
		}
		/// <summary>
		/// Detects double clicks by hand: a second click on the same cell within 5,000,000 ticks,
		/// which is 0.5 seconds, counts as a double click. Otherwise the click becomes the new
		/// first click.
		/// </summary>
		private void MouseClickCacheCellImpl(LayoutCellEventArgs e)
		{
			// The first click is only remembered.
			if (this.lastClickArgs == null)
			{
				this.lastClickArgs = new LayoutCellEventArgs(e.Cell);
				this.lastClickTime = DateTime.Now;
				return;
			}
			DateTime now = DateTime.Now;
			if (((now - this.lastClickTime).Ticks < 5000000L) && (this.lastClickArgs.Cell == e.Cell))
			{
				//DoubleClick
				MouseClickUncacheCells(new LayoutCellEventArgs(e.Cell));
				// After a double click the state is reset, so a third quick click starts a new
				// pair.
				this.lastClickArgs = null;
				this.lastClickTime = DateTime.MinValue;
			}
			else
			{
				this.lastClickArgs = new LayoutCellEventArgs(e.Cell);
				this.lastClickTime = System.DateTime.Now;
			}
		}
		/// <summary>
		/// Raises the double-click event and, unless a handler cancels, opens the cell editor.
		/// </summary>
		private void MouseClickUncacheCells(LayoutCellEventArgs e)
		{
			OnCellDoubleClick(e);
			if (!e.Cancel)
			{
				BeginEditImpl(new LayoutCellEditArgs(e.Cell));
			}
		}
		#endregion Normal CellDoubleClick event
		#region Empty Area Click event
		public event System.EventHandler OnEmptyAreaClickEvent;
		protected virtual void OnEmptyAreaClick(System.EventArgs e)
		{
			if (OnEmptyAreaClickEvent != null) OnEmptyAreaClickEvent(this, e);
		}
		/// <summary>
		/// The base click runs first; the empty-area event fires only when the cursor is over no
		/// column, row or cell.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);
	        System.Drawing.Point p = this.PointToClient(System.Windows.Forms.Cursor.Position);
	        if (this.PointInArea(p.X, p.Y) == Phase.Empty) OnEmptyAreaClick(e);
		}
		public event System.EventHandler OnEmptyAreaDoubleClickEvent;
		protected virtual void OnEmptyAreaDoubleClick(System.EventArgs e)
		{
			if (OnEmptyAreaDoubleClickEvent != null) OnEmptyAreaDoubleClickEvent(this, e);
		}
		/// <summary>
		/// Same as OnClick but for double clicks on the empty area.
		/// </summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick(e);
			Point p = this.PointToClient(Cursor.Position);
			if (PointInArea(p.X, p.Y) == Phase.Empty) OnEmptyAreaDoubleClick(e);
		}
		#endregion Empty Area Click event
		#region column Header Click event
		public event System.EventHandler<LayoutColumnEventArgs> OnBeforeSortEvent;
		protected virtual void OnBeforeSort(LayoutColumnEventArgs e)
		{
			if (OnBeforeSortEvent != null) OnBeforeSortEvent(this, e);
		}
		/// <summary>
		/// Sorts with the total row taken out and re-added afterwards, so it never takes part in
		/// the sort and always ends up last.
		/// </summary>
		private void SortWFImpl(System.Collections.Generic.IComparer<LayoutRow> comparer)
		{
			if (this.totalRow != null) this.layoutRows.remove(this.totalRow);
			layoutRows.sort(comparer);
			if (this.totalRow != null) this.layoutRows.add(this.totalRow);
			layoutRows.rebuildArray();
			OnDataChanged();
		}

		/// <summary>Sort rows</summary>
		public void SortItems(System.Collections.Generic.IComparer<LayoutRow> comparer)
		{
			// Locked wrapper for sorting with a caller-supplied comparer.
			lock (layoutRows)
			{
				SortWFImpl(comparer);
			}
		}
		public event System.EventHandler<LayoutColumnEventArgs> OnBeforeColumnFilterEvent;
		protected virtual void OnBeforeColumnFilter(LayoutColumnEventArgs e)
		{
			if (OnBeforeColumnFilterEvent != null) OnBeforeColumnFilterEvent(this, e);
		}
		public event System.EventHandler<LayoutColumnEventArgs> OnColumnClickEvent;
		protected virtual void OnColumnClick(LayoutColumnEventArgs e)
		{
			if (OnColumnClickEvent != null) OnColumnClickEvent(this, e);
		}
		/// <summary>
		/// Remembers the header clicked at button-down.
		/// </summary>
		private void MouseClickCacheColumn(LayoutColumn column)
		{
			columnClickArgs = new LayoutColumnEventArgs(column);
		}
		/// <summary>
		/// Raises the column click only when the release happens on the header cached at press; the
		/// cache is cleared either way.
		/// </summary>
		private void MouseClickUncacheColumns(LayoutColumn column)
		{
			if (columnClickArgs != null)
			{
				if (columnClickArgs.Column == column)
				{
					OnColumnClick(columnClickArgs);
				}
			}
			columnClickArgs = null;
		}
		public event System.EventHandler<LayoutColumnEventArgs> OnBeforeColumnVisibleMenuEvent;
		protected virtual void OnBeforeColumnVisibleMenu(LayoutColumnEventArgs e)
		{
			if (OnBeforeColumnVisibleMenuEvent != null) OnBeforeColumnVisibleMenuEvent(this, e);
		}
		#endregion Column header click event
		#region Cursor events
		public event System.EventHandler<LayoutCursorArgs> OnSetCellCursorEvent;
		protected virtual void OnSetCellCursor(LayoutCursorArgs args)
		{
			if (OnSetCellCursorEvent != null) OnSetCellCursorEvent(this, args);
		}
		#endregion Cursor events
		#region Row select events
		/// <summary>Is asked by button cell activation from user</summary>
		public event System.EventHandler<LayoutCellEventArgs> OnAskRowSelectBySellClickEvent;
		protected virtual void OnAskRowSelectBySellClick(LayoutCellEventArgs e)
		{
			if (OnAskRowSelectBySellClickEvent != null) OnAskRowSelectBySellClickEvent(this, e);
		}
		#endregion Row select events
		#region Drag Events
		/// <summary>
		/// Accepts only drags whose payload wraps LayoutDraggedArgs from this same table. These are
		/// stored for painting feedback and shown with the Copy effect. Other drags are passed to
		/// the base handler untouched.
		/// </summary>
		protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			// GetData returns null when the payload type is absent, and the null checks below
			// handle that.
			core.interfaces.DraggedArgs args = (core.interfaces.DraggedArgs)drgevent.Data.GetData(typeof(core.interfaces.DraggedArgs));
			LayoutDraggedArgs argsl = (args != null) ? args.Tag as LayoutDraggedArgs : null;
			if (argsl != null)
			{
				if (argsl.Table == this)
				{
					this.dragArgs = argsl;
					drgevent.Effect = DragDropEffects.Copy;
					this.Invalidate(true);
				}
			}
			base.OnDragOver(drgevent);
		}

		protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
		{
			core.interfaces.DraggedArgs args = (core.interfaces.DraggedArgs)drgevent.Data.GetData(typeof(core.interfaces.DraggedArgs));
			LayoutDraggedArgs argsl = (args != null) ? args.Tag as LayoutDraggedArgs : null;
			if (argsl != null)
			{
				if (argsl.Table == this)
				{
					this.dragArgs = argsl;
					drgevent.Effect = DragDropEffects.Copy;
					this.Invalidate(true);
				}
			}
			base.OnDragEnter(drgevent);
		}

		/// <summary>
		/// Drops the drag feedback when the cursor leaves.
		/// </summary>
		protected override void OnDragLeave(System.EventArgs e)
		{
			dragArgs = null;
			base.OnDragLeave(e);
		}
		public event System.EventHandler<LayoutDraggedArgs> StartRowDragEvent;
		protected virtual void OnStartRowDrag(LayoutDraggedArgs e)
		{
			if (this.StartRowDragEvent != null) this.StartRowDragEvent(this, e);
		}
		public event System.EventHandler<LayoutRowEventArgs> RowDropEvent;
		protected virtual void OnRowDrop(LayoutRowEventArgs e)
		{
			if (this.RowDropEvent != null) this.RowDropEvent(this, e);
		}
		#endregion Drag Events
		#endregion
		#region Event handlers
		/// <summary>
		/// Raises leave on the old header and enter on the new one, and only when the hot column
		/// changes.
		/// </summary>
		private void MouseMoveHotTrackColumn(LayoutColumn column)
		{
			if (column != hotColumn)
			{
				if (hotColumn != null) hotColumn.RaiseMouseLeave(System.EventArgs.Empty);
				hotColumn = column;
				if (hotColumn != null) hotColumn.RaiseMouseEnter(System.EventArgs.Empty);
			}
		}
		/// <summary>
		/// Updates the hot cell and its row and column. Events are raised in the order: old row
		/// leave, old cell leave, new row enter, new cell enter. Row events fire only when the row
		/// itself changes.
		/// </summary>
		private void MouseMoveHotTrackCell(LayoutCell cell)
		{
			if (cell != hotCell)
			{
				LayoutCell oldCell = this.hotCell;
				LayoutRow oldRow = this.hotRow;
				this.hotCell = cell;
				if (hotCell != null)
				{
					this.hotCellColumn = hotCell.Column;
					this.hotRow = hotCell.Row;
				}
				else
				{
					this.hotCellColumn = null;
					this.hotRow = null;
				}
				if (oldRow != hotRow)
				{
					if (oldRow != null) oldRow.RaiseMouseLeave(System.EventArgs.Empty);
				}
				if (oldCell != null) oldCell.RaiseMouseLeave(System.EventArgs.Empty);
				if (oldRow != hotRow)
				{
					if (hotRow != null) hotRow.RaiseMouseEnter(System.EventArgs.Empty);
				}
				if (hotCell != null) hotCell.RaiseMouseEnter(System.EventArgs.Empty);
			}
		}
		/// <summary>
		/// Like MouseMoveHotTrackCell, but triggered only when the row changes, with the hot cell
		/// taken from column index colID.
		/// </summary>
		private void MouseMoveHotTrackRow(LayoutRow row, int colID)
		{
			if (this.hotRow != row)
			{
				LayoutCell oldCell = this.hotCell;
				LayoutRow oldRow = this.hotRow;
				this.hotRow = row;
				this.hotCell = row[colID];

				if (hotCell != null)
				{
					this.hotCellColumn = hotCell.Column;
				}
				else
				{
					this.hotCellColumn = null;
				}

				if (oldRow != hotRow)
				{
					if (oldRow != null) oldRow.RaiseMouseLeave(System.EventArgs.Empty);
				}
				if (oldCell != null) oldCell.RaiseMouseLeave(System.EventArgs.Empty);
				if (oldRow != hotRow)
				{
					if (hotRow != null) hotRow.RaiseMouseEnter(System.EventArgs.Empty);
				}
				if (hotCell != null) hotCell.RaiseMouseEnter(System.EventArgs.Empty);
			}
		}
		#endregion
		#region Selection vars
		/// <summary>
		/// Backs lastCell.
		/// </summary>
		private LayoutCell LastCell { get { return this.lastCell; } set { this.lastCell = value; } }

		/// <summary>
		/// Fixed tolerance of 5.
		/// </summary>
		private int ClickTolerance { get { return 5; } }
		#endregion

		#region ILocalizable Members

		/// <summary>
		/// The locale argument is not used; the table just repaints so cell texts are drawn again.
		/// </summary>
		public void Localize(string locale)
		{
			this.Invalidate(true);
		}

		#endregion


		public bool EnableSelecting
		{
			get
			{ 
				return this.enableSelecting;
			}

			set
			{ 
				this.enableSelecting = value;
			}
		}

		public bool EnableFiltering
		{
			get
			{ 
				return this.enableFiltering;
			}

			set
			{ 
				this.enableFiltering = value;
			}
		}

		public bool EnableGrouping
		{
			get
			{ 
				return this.enableGrouping;
			}

			set
			{ 
				this.enableGrouping = value;
			}
		}

		/// <summary>
		/// The data access object passed at construction, also read for print settings.
		/// </summary>
		public global::interfaces.IDataCacheAccessControl ControlPoint
		{
			get { return this.dataControlPoint; }
		}
		public ITableItemDescriptor TableItemDescriptor
		{
			get { return itemDescriptor; }
		}

		#region Filters

		/// <summary>
		/// Forwards to the filter collection, which a table built from columns and rows does not
		/// have until ApplyFilters creates one.
		/// </summary>
		public bool FilterIsOn
		{
			get { return this.filterCollection.FilterEnabled; }
			set { this.filterCollection.FilterEnabled = value; }
		}

		/// <summary>
		/// Gives other classes in the assembly direct access to the filter collection, including
		/// replacing it.
		/// </summary>
		internal LayoutFilterCollection filterStateAccess { get { return this.filterCollection; } set { this.filterCollection = value; } }

		/// <summary>Reset filter and apply the new filters</summary>
		private void ApplyFilters(bool filterIsOn, System.Collections.Generic.List<LayoutFilterComparer> filters)
		{
			if (this.filterCollection == null)
			{
				// a table built from columns and rows gets its filters when some are given
				this.filterCollection = new LayoutFilterCollection(this);
			}
			lock (layoutRows)
			{
				// Filters are applied, the visible array rebuilt and a repaint flagged, all under
				// one lock.
				ApplyFiltersImpl(filterIsOn, filters);
				layoutRows.rebuildArray();
				OnDataChanged();
			}
		}

		/// <summary>Reset filter and apply the new filters</summary>
		private void ApplyFiltersImpl(bool filterIsOn, System.Collections.Generic.List<LayoutFilterComparer> filters)
		{
			// Resets the column filter marks, marks the columns used by the given filters with
			// filterIsOn, and re-evaluates every row that has an item. Rows without an item keep
			// their visibility.
			this.filterCollection.SetFilters(filterIsOn, filters);
			//clear filter
			foreach (LayoutColumn column in this.layoutColumns)
			{
				column.IsFilteredBy = false;
			}
			foreach (LayoutFilterComparer filter in filters)
			{
				if (filter.Column != null) filter.Column.IsFilteredBy = filterIsOn;
			}
			//filter
			foreach (LayoutRow row in layoutRows)
			{
				if (row.TableItem != null) row.Visible = this.filterCollection.CheckRowVisibilityByFilters(filterIsOn, row.TableItem, filters);
			}
		}
		#endregion

		private partial class ItemListHolder
		{
			/// <summary>
			/// Exactly one of the two lists is set, depending on the type passed to the
			/// constructor.
			/// </summary>
			private System.Collections.Generic.List<object> objectList;
			private System.Collections.Generic.List<ITableItem> itemList;

			/// <summary>
			/// A List&lt;ITableItem&gt; is stored as items. Anything else is cast to
			/// List&lt;object&gt;, so null yields a null objectList, and any other type makes the
			/// cast throw.
			/// </summary>
			internal ItemListHolder(object list)
			{
				if (list is System.Collections.Generic.List<ITableItem>)
				{
					itemList = (System.Collections.Generic.List<ITableItem>)list;
					return;
				}
				objectList = (System.Collections.Generic.List<object>)list;
			}
		}
	}
}
