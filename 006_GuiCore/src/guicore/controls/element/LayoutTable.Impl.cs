using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using App.Layout;
using c = System.Drawing;

namespace guicore.controls.element
{
	public partial class LayoutTable
	{
		#region Brushes

		private c.Brush headerBackBrush;
		private c.Color headerBackBrushColor;
		private c.Brush headerForeBrush;
		private c.Color headerForeBrushColor;

		/// <summary>Brush of the table background</summary>
		internal c.Brush EvFore { get { return this.backBrush; } }

		internal c.Brush HeaderBackBrush
		{
			get
			{
				if (this.headerBackBrush == null || this.headerBackBrushColor != this.headerBackColor)
				{
					this.headerBackBrush = new SolidBrush(this.headerBackColor);
					this.headerBackBrushColor = this.headerBackColor;
				}
				return this.headerBackBrush;
			}
		}

		internal c.Brush HeaderForeBrush
		{
			get
			{
				if (this.headerForeBrush == null || this.headerForeBrushColor != this.headerForeColor)
				{
					this.headerForeBrush = new SolidBrush(this.headerForeColor);
					this.headerForeBrushColor = this.headerForeColor;
				}
				return this.headerForeBrush;
			}
		}

		#endregion

		#region Invalidation

		/// <summary>Starts the timer that repaints the table and the thread that recalculates the totals</summary>
		private void StartInvalidationImpl()
		{
			if (this.invalidateTimer == null)
			{
				this.invalidateTimer = new System.Windows.Forms.Timer();
				this.invalidateTimer.Interval = 100;
				this.invalidateTimer.Tick += new EventHandler(t_Tick);
				this.invalidateTimer.Start();
				this.workerRunning = true;
				this.workerThread = new Thread(new ThreadStart(WorkerLoop));
				this.workerThread.IsBackground = true;
				this.workerThread.Start();
			}
		}

		private void WorkerLoop()
		{
			while (this.workerRunning)
			{
				int period = RecalcPeriod;
				for (int waited = 0; waited < period && this.workerRunning; waited += 50)
				{
					Thread.Sleep(50);
				}
				if (this.workerRunning)
				{
					RecalcTotalSafe();
				}
			}
		}

		private void AllocateBuffer()
		{
			if (this.bufferedGraphics != null)
			{
				this.bufferedGraphics.Dispose();
				this.bufferedGraphics = null;
			}
			if (this.IsHandleCreated && this.Width > 0 && this.Height > 0)
			{
				this.bufferedContext.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
				this.bufferedGraphics = this.bufferedContext.Allocate(this.CreateGraphics(), this.ClientRectangle);
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			AllocateBuffer();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			AllocateBuffer();
			lock (layoutRows)
			{
				UpdateScrollBarsImpl();
			}
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			lock (layoutRows)
			{
				DoPaint(e.Graphics, false);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>Number of whole rows the rows area shows</summary>
		private int RowsPerPage
		{
			get
			{
				int height = RowsRectangle.Height;
				if (this.hScrollBar.Visible)
					height -= this.hScrollBar.Height;
				return Math.Max(1, height / Math.Max(1, this.itemHeight));
			}
		}

		/// <summary>Paint the header and the visible rows; refreshCells takes the new values of the items first</summary>
		private void DoPaint(c.Graphics gr, bool refreshCells)
		{
			UpdateScrollBarsImpl();
			Rectangle client = this.ClientRectangle;
			int width = client.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
			gr.FillRectangle(this.backBrush, client);
			if (this.showHeader)
			{
				DrawColumnHeaders(gr, new Rectangle(0, 0, width, this.headerHeight), this.headerHeight);
			}
			int first, last;
			GetVisibleIndexArea(out first, out last);
			int y = RowsRectangle.Y;
			int rowIndex = first;
			Rectangle rowsArea = new Rectangle(0, y, width, RowsRectangle.Height);
			gr.SetClip(rowsArea);
			for (int i = first; i < last; i++)
			{
				LayoutRow row = layoutRows.getVisibleAt(i);
				if (refreshCells)
				{
					for (int j = 0; j < row.Count; j++)
					{
						LayoutCell cell = row[j];
						// a row built without an item (010's account summary) has its item in each cell
						ITableItem item = cell != null ? (cell.TableItem ?? row.TableItem) : null;
						if (item != null && item.IsUpdated(cell.ItemIndex))
						{
							cell.UpdateCell();
						}
					}
				}
				Rectangle rect = new Rectangle(-this.hScrollBar.Value, y, Math.Max(width + this.hScrollBar.Value, this.layoutColumns.Width), this.itemHeight);
				row.PaintRow(gr, rect, ref rowIndex, true);
				y += this.itemHeight;
			}
			gr.ResetClip();
			if (this.editArgs != null && this.editArgs.Control != null)
			{
				this.editArgs.Control.Invalidate();
			}
		}

		#endregion

		#region Scrolling

		private void UpdateScrollBarsImpl()
		{
			int columnsWidth = this.layoutColumns != null ? this.layoutColumns.Width : 0;
			int clientWidth = this.ClientSize.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
			bool hVisible = columnsWidth > clientWidth && clientWidth > 0;
			if (this.hScrollBar.Visible != hVisible)
			{
				this.hScrollBar.Visible = hVisible;
			}
			if (hVisible)
			{
				this.hScrollBar.Maximum = columnsWidth;
				this.hScrollBar.LargeChange = Math.Max(1, clientWidth);
				if (this.hScrollBar.Value > columnsWidth - clientWidth)
					this.hScrollBar.Value = Math.Max(0, columnsWidth - clientWidth);
			}
			else if (this.hScrollBar.Value != 0)
			{
				this.hScrollBar.Value = 0;
			}

			int rows = layoutRows.VisibleCount;
			int page = RowsPerPage;
			bool vVisible = rows > page;
			if (this.vScrollBar.Visible != vVisible)
			{
				this.vScrollBar.Visible = vVisible;
			}
			if (vVisible)
			{
				this.vScrollBar.Minimum = 0;
				this.vScrollBar.Maximum = rows - 1;
				this.vScrollBar.LargeChange = page;
				if (this.vScrollBar.Value > rows - page)
					this.vScrollBar.Value = rows - page;
			}
			else if (this.vScrollBar.Value != 0)
			{
				this.vScrollBar.Value = 0;
			}
		}

		/// <summary>First shown row and the row after the last shown one</summary>
		private void GetVisibleIndexArea(out int firstIndex, out int lastIndex)
		{
			firstIndex = this.vScrollBar.Visible ? this.vScrollBar.Value : 0;
			if (firstIndex > layoutRows.VisibleCount)
				firstIndex = layoutRows.VisibleCount;
			lastIndex = Math.Min(layoutRows.VisibleCount, firstIndex + RowsPerPage);
		}

		/// <summary>Is the shown row inside the shown area</summary>
		private bool MaxCountStrikeToImpl(int index)
		{
			int first, last;
			GetVisibleIndexArea(out first, out last);
			return index >= first && index < last;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (this.vScrollBar.Visible)
			{
				int step = this.weelScroll > 0 ? this.weelScroll : SystemInformation.MouseWheelScrollLines;
				int value = this.vScrollBar.Value - Math.Sign(e.Delta) * step;
				value = Math.Max(0, Math.Min(value, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1));
				this.vScrollBar.Value = value;
				Invalidate(true);
			}
		}

		#endregion

		#region Columns width

		/// <summary>Share the width of the table between the resizable columns, keeping the given one</summary>
		public void AlignColumnsWidth(LayoutColumn fixedColumn)
		{
			if (this.layoutColumns == null)
			{
				return;
			}
			lock (layoutRows)
			{
				int available = this.ClientSize.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
				if (available <= 0)
				{
					return;
				}
				int fixedWidth = 0;
				int resizable = 0;
				foreach (LayoutColumn column in this.layoutColumns)
				{
					if (!column.Visible)
						continue;
					if (column.IsFixedSize || column == fixedColumn)
						fixedWidth += column.Width;
					else
						resizable += column.Width;
				}
				if (resizable <= 0)
				{
					return;
				}
				double rate = (double)(available - fixedWidth) / resizable;
				foreach (LayoutColumn column in this.layoutColumns)
				{
					if (column.Visible && !column.IsFixedSize && column != fixedColumn)
					{
						column.Width = (int)(column.Width * rate);
					}
				}
				OnDataChanged();
			}
		}

		/// <summary>Columns get the widths of their parameters</summary>
		private void SetSizeByDefaultImpl()
		{
			foreach (LayoutColumn column in this.layoutColumns)
			{
				if (column.Parameters != null)
				{
					column.Width = column.Parameters.Width;
				}
			}
			notifyParentSize(true);
			this.sizeByDefaultPending = false;
		}

		#endregion

		#region Rows

		/// <summary>Take the rows out of the table and of their totals</summary>
		private void RemoveRowsImpl(List<LayoutRow> rows)
		{
			if (rows == null)
			{
				return;
			}
			foreach (LayoutRow row in rows)
			{
				layoutRows.remove(row);
				if (this.totalRow != null)
				{
					this.totalRow.RemoveCellValue(row, false);
				}
				GroupHeaderRow groupRow = row.GroupRow;
				if (groupRow != null)
				{
					groupRow.RemoveCellValue(row, false);
					if (groupRow.ItemCount == 0)
					{
						layoutRows.remove(groupRow);
						this.groupRows.Remove(groupRow.GetGroupValue(null));
					}
				}
				if (row == this.activeRow)
				{
					this.activeRow = null;
				}
				if (row.TableItem != null)
				{
					row.TableItem.removeItemListener(this);
				}
				row.Table = null;
			}
			RecalcTotalImpl();
		}

		private void AddItemList(ItemListHolder holder)
		{
			foreach (object item in holder.Objects)
			{
				AddItem(item);
			}
		}

		#endregion

		#region Grouping

		/// <summary>Split the rows in groups of the active key: a header row before the rows of each group</summary>
		private void BuildMyGroupingLayoutRowsImpl()
		{
			if (this.totalRow != null) this.layoutRows.remove(this.totalRow);
			this.groupRows = BuildMyGroupingLayoutRowsImpl(this.activeGroupKey);
			if (this.totalRow != null) this.layoutRows.add(this.totalRow);
			List<LayoutRow> rows = layoutRows.toList();
			List<LayoutRow> ordered = new List<LayoutRow>();
			List<string> keys = new List<string>(this.groupRows.Keys);
			keys.Sort();
			foreach (string key in keys)
			{
				GroupHeaderRow groupRow = this.groupRows[key];
				groupRow.Table = this;
				ordered.Add(groupRow);
				foreach (LayoutRow row in rows)
				{
					if (row.TableItem == null)
						continue;
					string value = row.TableItem.GetGroupingKey(this.activeGroupKey);
					if ((value ?? "") == key)
					{
						groupRow.RefreshCellValue(row, false);
						ordered.Add(row);
					}
				}
				groupRow.RecalcTotal();
			}
			foreach (LayoutRow row in rows)
			{
				if (!ordered.Contains(row))
					ordered.Add(row);
			}
			foreach (LayoutRow row in rows)
				layoutRows.remove(row);
			foreach (LayoutRow row in ordered)
				layoutRows.add(row);
		}

		/// <summary>Remove the group header rows</summary>
		private void SalvageGroupingLayoutRowsImpl()
		{
			foreach (GroupHeaderRow groupRow in this.groupRows.Values)
			{
				layoutRows.remove(groupRow);
				foreach (LayoutRow row in layoutRows)
				{
					if (row.GroupRow == groupRow)
					{
						row.GroupRow = null;
						row.IsGrouped = false;
					}
				}
				groupRow.Table = null;
			}
			this.groupRows.Clear();
		}

		/// <summary>The position after the last row of the group; -1 with a new header row when the group is new</summary>
		private int FindGroupIndexImpl(string value, out GroupHeaderRow groupRow)
		{
			if (this.groupRows.TryGetValue(value, out groupRow))
			{
				int index = layoutRows.rowIndex(groupRow) + 1;
				while (index < layoutRows.Count && layoutRows.getAt(index).GroupRow == groupRow)
				{
					index++;
				}
				return index;
			}
			groupRow = new GroupHeaderRow(value, CreateRowVisibilityIsOn(value), this.layoutColumns, this.dataControlPoint);
			return -1;
		}

		/// <summary>Add the header row of a new group before the total row; return the position of its first row</summary>
		private int AddGroup(GroupHeaderRow groupRow)
		{
			groupRow.Table = this;
			this.groupRows[groupRow.GetGroupValue(null)] = groupRow;
			int index = layoutRows.Count;
			if (this.totalRow != null && layoutRows.rowIndex(this.totalRow) >= 0)
			{
				index = layoutRows.rowIndex(this.totalRow);
			}
			layoutRows.insert(index, groupRow);
			return index + 1;
		}

		#endregion

		#region Hit test

		/// <summary>What lies under the point: the header, a row, nothing; the column and the row index</summary>
		private void HitTestImpl(int x, int y, out Phase area, out int left, out int top, out int rowIndex, out int columnIndex, out ListStates state)
		{
			area = Phase.Empty;
			left = 0;
			top = 0;
			rowIndex = -1;
			columnIndex = -1;
			state = ListStates.stateNone;
			int width = this.ClientSize.Width - (this.vScrollBar.Visible ? this.vScrollBar.Width : 0);
			if (x < 0 || x >= width || y < 0 || this.layoutColumns == null)
			{
				return;
			}
			int columnX = -this.hScrollBar.Value;
			for (int i = 0; i < this.layoutColumns.Count; i++)
			{
				LayoutColumn column = this.layoutColumns[i];
				if (!column.Visible)
					continue;
				if (x >= columnX && x < columnX + column.Width)
				{
					columnIndex = i;
					left = columnX;
					if (columnX + column.Width - x <= 3 && this.allowColumnResize && !column.IsFixedSize)
					{
						state = ListStates.stateColumnResizing;
					}
					break;
				}
				columnX += column.Width;
			}
			if (this.showHeader && y < this.headerHeight)
			{
				if (columnIndex >= 0)
				{
					area = Phase.Column;
					if (state != ListStates.stateColumnResizing)
						state = ListStates.stateColumnSelect;
				}
				return;
			}
			if (state == ListStates.stateColumnResizing)
				state = ListStates.stateNone;
			int first, last;
			GetVisibleIndexArea(out first, out last);
			int index = first + (y - RowsRectangle.Y) / Math.Max(1, this.itemHeight);
			if (index >= first && index < last)
			{
				rowIndex = index;
				top = RowsRectangle.Y + (index - first) * this.itemHeight;
				area = Phase.Row;
				state = ListStates.stateSelecting;
			}
		}

		#endregion

		#region Mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();
			lock (layoutRows)
			{
				Phase area;
				int left, top, rowIndex, columnIndex;
				ListStates state;
				HitTestImpl(e.X, e.Y, out area, out left, out top, out rowIndex, out columnIndex, out state);
				this.mouseDownPoint = e.Location;
				this.lastArea = area;
				this.pressedRow = null;
				if (state == ListStates.stateColumnResizing)
				{
					this.resizeColumn = this.layoutColumns[columnIndex];
				}
				else if (area == Phase.Column)
				{
					LayoutColumn column = this.layoutColumns[columnIndex];
					if (e.Button == MouseButtons.Left)
					{
						MouseClickCacheColumn(column);
					}
					column.RaiseMouseDown(new LayoutMouseEventArgs(Control.ModifierKeys, e.Button, e.Clicks, e.X, e.Y, e.Delta));
				}
				else if (area == Phase.Row)
				{
					LayoutRow row = layoutRows.getVisibleAt(rowIndex);
					this.pressedRow = row;
					GroupHeaderRow groupRow = row as GroupHeaderRow;
					if (groupRow != null)
					{
						groupRow.Expanded = !groupRow.Expanded;
						layoutRows.rebuildArray();
					}
					else
					{
						LayoutMouseEventArgs args = new LayoutMouseEventArgs(Control.ModifierKeys, e.Button, e.Clicks, e.X, e.Y, e.Delta);
						row.RaiseMouseDown(args);
						LayoutCell cell = columnIndex >= 0 ? row[columnIndex] : null;
						if (cell != null)
						{
							cell.RaiseMouseDown(args);
							this.lastCell = cell;
							if (e.Button == MouseButtons.Left && !args.Cancel)
							{
								MouseClickCacheCell(cell);
							}
						}
						if (this.enableSelecting && !args.Cancel && (e.Button == MouseButtons.Left || !row.Selected))
						{
							NewSelectionImpl(row);
						}
					}
				}
				OnDataChanged();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor cursor = Cursors.Default;
			lock (layoutRows)
			{
				if (this.resizeColumn != null)
				{
					int columnLeft = GetColumnLeft(this.layoutColumns.IndexOf(this.resizeColumn));
					this.resizeColumn.Width = Math.Max(this.resizeColumn.MinWidth, e.X - columnLeft);
					cursor = Cursors.VSplit;
					OnDataChanged();
				}
				else
				{
					Phase area;
					int left, top, rowIndex, columnIndex;
					ListStates state;
					HitTestImpl(e.X, e.Y, out area, out left, out top, out rowIndex, out columnIndex, out state);
					if (state == ListStates.stateColumnResizing)
					{
						cursor = Cursors.VSplit;
					}
					MouseMoveHotTrackColumn(area == Phase.Column ? this.layoutColumns[columnIndex] : null);
					if (area == Phase.Row && columnIndex >= 0)
					{
						LayoutRow row = layoutRows.getVisibleAt(rowIndex);
						MouseMoveHotTrackRow(row, columnIndex);
						LayoutCell cell = row[columnIndex];
						MouseMoveHotTrackCell(cell);
						if (cell != null)
						{
							cell.RaiseMouseMove(new LayoutMouseEventArgs(Control.ModifierKeys, e.Button, e.Clicks, e.X, e.Y, e.Delta));
						}
						if (e.Button == MouseButtons.Left && this.pressedRow != null && this.enableDragDrop && cell != null
							&& (Math.Abs(e.X - this.mouseDownPoint.X) > ClickTolerance || Math.Abs(e.Y - this.mouseDownPoint.Y) > ClickTolerance)
							&& (cell.Column.IsDragStarter || !this.dragOnlyButtons))
						{
							StartRowDrag(cell);
						}
					}
					else
					{
						MouseMoveHotTrackCell(null);
					}
				}
			}
			if (this.Cursor != cursor)
			{
				this.Cursor = cursor;
			}
		}

		/// <summary>Drag the selected items; the table's own args ride in the tag</summary>
		private void StartRowDrag(LayoutCell cell)
		{
			List<object> objects = new List<object>();
			foreach (LayoutRow row in layoutRows)
			{
				if (row.Selected && row.TableItem != null)
					objects.Add(row.TableItem);
			}
			if (objects.Count == 0 && cell.TableItem != null)
				objects.Add(cell.TableItem);
			LayoutDraggedArgs args = new LayoutDraggedArgs(this, cell);
			OnStartRowDrag(args);
			this.pressedRow = null;
			this.clickArgs = null;
			core.interfaces.DraggedArgs dragged = new core.interfaces.DraggedArgs(objects.ToArray(), 0, this.mouseDownPoint.X, this.mouseDownPoint.Y, args);
			DoDragDrop(new DataObject(dragged), DragDropEffects.Copy | DragDropEffects.Move);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			LayoutColumn sortColumn = null;
			LayoutCell clickedCell = null;
			LayoutColumn menuColumn = null;
			lock (layoutRows)
			{
				if (this.resizeColumn != null)
				{
					LayoutColumn column = this.resizeColumn;
					this.resizeColumn = null;
					if (this.autoShrink)
						AlignColumnsWidth(column);
					OnDataChanged();
					return;
				}
				Phase area;
				int left, top, rowIndex, columnIndex;
				ListStates state;
				HitTestImpl(e.X, e.Y, out area, out left, out top, out rowIndex, out columnIndex, out state);
				LayoutMouseEventArgs args = new LayoutMouseEventArgs(Control.ModifierKeys, e.Button, e.Clicks, e.X, e.Y, e.Delta);
				if (area == Phase.Column)
				{
					LayoutColumn column = this.layoutColumns[columnIndex];
					column.RaiseMouseUp(args);
					if (e.Button == MouseButtons.Left && this.columnClickArgs != null && this.columnClickArgs.Column == column)
					{
						sortColumn = column;
					}
					else if (e.Button == MouseButtons.Right)
					{
						menuColumn = column;
					}
					MouseClickUncacheColumns(column);
				}
				else if (area == Phase.Row && columnIndex >= 0)
				{
					LayoutRow row = layoutRows.getVisibleAt(rowIndex);
					row.RaiseMouseUp(args);
					LayoutCell cell = row[columnIndex];
					if (cell != null)
					{
						cell.RaiseMouseUp(args);
						if (this.clickArgs != null && this.clickArgs.Cell == cell)
						{
							clickedCell = cell;
						}
					}
				}
				this.columnClickArgs = null;
				this.pressedRow = null;
			}
			if (sortColumn != null)
			{
				SortByColumn(sortColumn);
			}
			if (clickedCell != null)
			{
				MouseClickUncacheCells(clickedCell);
			}
			else
			{
				this.clickArgs = null;
			}
			if (menuColumn != null)
			{
				ShowColumnMenu(menuColumn);
			}
			Invalidate(true);
		}

		/// <summary>A click on a header sorts by its column: ascending, then descending; with Ctrl the column is added to the sorting</summary>
		private void SortByColumn(LayoutColumn column)
		{
			if (!this.enableSorting || !column.IsSortable)
			{
				return;
			}
			LayoutColumnEventArgs args = new LayoutColumnEventArgs(column);
			OnBeforeSort(args);
			if (args.Cancel)
			{
				return;
			}
			lock (layoutRows)
			{
				int maxOrder = 0;
				foreach (LayoutColumn other in this.layoutColumns)
				{
					if (other != column && Control.ModifierKeys != Keys.Control)
					{
						other.SortOrder = SortOrder.None;
					}
					else if (other != column && other.CompareOrder > maxOrder)
					{
						maxOrder = other.CompareOrder;
					}
				}
				if (column.SortOrder == SortOrder.Ascending)
				{
					column.SortOrder = SortOrder.Descending;
				}
				else
				{
					column.SortOrder = SortOrder.Ascending;
					column.CompareOrder = maxOrder + 1;
				}
				SortItems();
			}
		}

		/// <summary>The right click on a header: the column's filter menu, or the menu of the columns</summary>
		private void ShowColumnMenu(LayoutColumn column)
		{
			LayoutColumnEventArgs args = new LayoutColumnEventArgs(column);
			OnBeforeColumnVisibleMenu(args);
			if (args.Cancel)
			{
				return;
			}
			if (this.enableColumnFiltering && column.IsFilterable && this.filterMenu != null)
			{
				LayoutTableContextMenu menu = column.Comparer != null && column.Comparer.ComparerType != ComparerType.StringBase ? this.tableMenu : this.filterMenu;
				menu.Tag = column;
				menu.Show(this, this.PointToClient(Cursor.Position));
			}
			else if (this.columnSelectMenu != null)
			{
				ShowColumnVisibleMenu(column);
			}
		}

		#endregion

		#region Editing

		/// <summary>Start the editing of a cell with the control the handler gives</summary>
		private void BeginEditImpl(LayoutCellEditArgs args)
		{
			if (!this.enableEditing || args.Cell == null)
			{
				return;
			}
			CompleteEditing(true);
			OnCellBeginEdit(args);
			Control control = args.Control;
			if (control == null)
			{
				return;
			}
			Rectangle bounds = GetCellBounds(args.Cell);
			if (bounds == Rectangle.Empty)
			{
				return;
			}
			this.editArgs = args;
			control.Bounds = bounds;
			control.KeyDown += new KeyEventHandler(EditControl_KeyDown);
			control.LostFocus += new EventHandler(EditControl_LostFocus);
			this.Controls.Add(control);
			control.BringToFront();
			control.Focus();
		}

		private Rectangle GetCellBounds(LayoutCell cell)
		{
			int first, last;
			GetVisibleIndexArea(out first, out last);
			int index = layoutRows.indexOf(cell.Row);
			int columnIndex = this.layoutColumns.IndexOf(cell.Column);
			if (index < first || index >= last || columnIndex < 0)
			{
				return Rectangle.Empty;
			}
			int y = RowsRectangle.Y + (index - first) * this.itemHeight;
			return new Rectangle(GetColumnLeft(columnIndex), y, cell.Column.Width, this.itemHeight);
		}

		private void EditControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				CompleteEditing(true);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CompleteEditing(false);
				e.Handled = true;
			}
		}

		private void EditControl_LostFocus(object sender, EventArgs e)
		{
			if (this.editArgs != null && this.editArgs.Control == sender && !((Control)sender).ContainsFocus)
			{
				CompleteEditing(true);
			}
		}

		#endregion

		private partial class ItemListHolder
		{
			/// <summary>The items or the data objects of the list</summary>
			internal System.Collections.IEnumerable Objects
			{
				get
				{
					if (itemList != null)
						return new List<ITableItem>(itemList);
					return new List<object>(objectList);
				}
			}
		}
	}
}
