/*
 * Arranges a set of Cell controls in a scrolling grid, one cell per data object, and keeps their
 * size, look, selection and edit state in step. Public add, remove, clear and select calls hand
 * their work to a DynamicInvoker, which runs the matching private *_High method; those methods
 * change the cells list under lock(this) and then re-run UpdateCellsLocationAndSize. That layout
 * pass wraps cells into rows, fills lineList and writes each cell's Row and Column, which
 * arrow-key navigation then reads. Cells are not built here: OnCreateItemRequestEvent subscribers
 * must supply them, after which AddCell wires each cell's events back into the panel. Many
 * ILayoutPanel members throw or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

using core.data;
using guicore.interfaces;

using utils;

using App.Forms;
using App.Layout;


namespace guicore.controls.element
{
    /// <summary>
    /// Holds four views of the same cells: cells in layout order, lineList by row, selected in
    /// selection order, and cellEditing for the single cell being edited. cellFixed is the base
    /// cell that colours, visual settings and drop permission are copied to and read back from.
    /// </summary>
    public class LayoutPanel: Panel, ILayoutPanel
	{
        // 
        public int PrefferedWidth
        {
            get
            {
                // Constant value. It does not change with CellSize or CellPadding.
                return 540;
            }
        }


		// размер ячейки
		Size cellSize = new Size(180, 140);
        /// <summary>
        /// The setter only stores the size. Cells are resized on the next
        /// UpdateCellsLocationAndSize, which sets the size of any cell that differs from cellSize.
        /// </summary>
        public Size CellSize
        {
            get { return cellSize; }
            set { cellSize = value; }
        }

        // априори зададим что ячейки расположены впритык другу другу - из-за этого будут слишком громоздкие рамочки.. добавляем для красоты
        Padding cellPadding = new Padding(2, 2, 2, 2);         // внешний отступ
        /// <summary>
        /// Padding is added on both sides of each cell. With the defaults the horizontal step is
        /// 180+2+2=184 and the vertical step is 140+2+2=144.
        /// </summary>
        public Padding CellPadding
        {
            get { return cellPadding; }
            set { cellPadding = value; }
        }

        // положение, в котором будет выведена следующая новая ячейка
        Point fixedCellLocation = new Point(2, 2);

        // все ячейки панели
        List<Cell> cells = new List<Cell>();

        // ячейки, разбитые по строкам - для перемещения стрелками
        List<List<Cell>> lineList = new List<List<Cell>>();

        // выделенные ячейки
        List<Cell> selected = new List<Cell>();

        // базовая ячейка - от нее берутся настройки
        Cell cellFixed;

        // ячейка в режиме редактирования
        Cell cellEditing;

        /// <summary>
        /// Starts false. Until EnableSelection is set to true, SelectCell cancels every selection
        /// request that comes from a cell.
        /// </summary>
        bool enableSelection;

        /// <summary>
        /// The same references are handed to cellFixed and to every cell, both in AddCell and in
        /// the Colors, Visual and Settings setters.
        /// </summary>
        ICloneable colors;
        ICloneable visual;

        /// <summary>
        /// Each public mutating entry (AddItem, AddItemList, RemoveItem(s), RemoveCellList, Clear,
        /// SelectCell(object)) passes a delegate and argument array to this invoker instead of
        /// calling the *_High method directly. It is disposed in Dispose.
        /// </summary>
        DynamicInvoker invoker = new DynamicInvoker(1, -1, false);

        /// <summary>
        /// The setter pushes the value to the base cell and then to every current cell. It
        /// dereferences cellFixed, so it must not run before the constructor has assigned it.
        /// </summary>
        public override bool AllowDrop
        {
            get
            {
                return base.AllowDrop;
            }
            set
            {
                base.AllowDrop = value;
                cellFixed.AllowDrop = value;
                foreach( Cell cell in cells )
                    cell.AllowDrop = value;
            }
        }

        bool allowResizing = true;
        /// <summary>
        /// Stored for cells added later by AddCell and also pushed to each existing cell.
        /// </summary>
        public bool AllowResizing
        {
            get { return allowResizing; }
            set 
            { 
                allowResizing = value;
                foreach (Cell cell in cells)
                    cell.AllowResizing = value;
            }
        }

        bool fixedMode = false;
        /// <summary>
        /// When true, clicks and double clicks on the panel background neither end an edit nor
        /// create a new cell.
        /// </summary>
        public bool FixedMode
        {
            get { return fixedMode; }
            set { fixedMode = value; }
        }

        /// <summary>
        /// Order matters here: cellFixed is assigned first because the AllowDrop and Visual setters
        /// write to it. Colors is set on the field only, so it is not pushed to the base cell,
        /// while Visual goes through its property, which also re-applies AllowDrop from the base
        /// cell. A null baseCell throws at the first property read.
        /// </summary>
        public LayoutPanel(Cell baseCell)
        {
            fixedCellLocation = new Point(2, 2);
            cellFixed = baseCell;
            this.AutoScroll = true;
            AllowDrop = baseCell.AllowDrop;
            AllowResizing = baseCell.AllowResizing;
            cellSize = baseCell.DefaultCellSize;
            colors = baseCell.Colors;
            Visual = baseCell.Visual;
            this.AutoScrollMinSize = new Size(100, 100);
        }

        /// <summary>
        /// Disposes only the Item of each cell and of the base cell. The cells stay in the cells
        /// list and in Controls, and item listeners are not removed.
        /// </summary>
        public void DisposeAllCells()
        {
            foreach (Cell cell in cells)
            {
                if (cell.Item != null)
                    cell.Item.Dispose();
            }
            if (cellFixed != null && cellFixed.Item != null)
                cellFixed.Item.Dispose();
        }

        VisualStyle style;
        /// <summary>
        /// Pushed to existing cells here, and AddCell copies it to new cells.
        /// </summary>
        public VisualStyle Style
        {
            get { return style; }
            set 
            {
                style = value;
                foreach (Cell cell in cells)
                    cell.Style = value;
            }
        }

        /// <summary>
        /// Runs any delegate through the same invoker as the panel's own mutating calls.
        /// </summary>
        public void DoInvoke(Delegate method, object[] args)
        {
            this.invoker.Invoke(method, args);
        }

        protected override void Dispose(bool disposing)
        {
            // The invoker is disposed before the base control is disposed.
            invoker.Dispose();
            base.Dispose(disposing);
        }

        // точная обработка - создать ячейку по нашему запросу (сами мы этого не умеем, как и ConfigCreator)
        private event EventHandler<LayoutCreateItemArgs>                onCreateItemRequestEvent = null;
        /// <summary>
        /// должны создать для нашей таблицы обработку - запись вернуть в args
        /// </summary>
        public event EventHandler<LayoutCreateItemArgs>                 OnCreateItemRequestEvent
        {
            add     { onCreateItemRequestEvent += value; }
            remove  { onCreateItemRequestEvent -= value; }
        }

        /// <summary>
        /// запрос к клиенту - создать класс-обработчик для записи
        /// </summary>
        protected virtual void OnCreateCellRequest(LayoutCreateItemArgs args)
        {
            // Subscribers are expected to put a Cell into args.VisualObject. If no subscriber
            // does, the callers get null and no cell is added.
            if (onCreateItemRequestEvent != null)
                onCreateItemRequestEvent(this, args);
        }

        // определение для обновления информации о числе данных в ListView (число стоит в title окна)
        private event UpdateTotalEventDelegate updateTotalEvent = null;
        /// <summary>
        /// возникает если появились какие то изменения и необходимо обновить Итог в title
        /// </summary>
        public event UpdateTotalEventDelegate                           UpdateTotalEvent
        {
            add { updateTotalEvent += value; }
            remove { updateTotalEvent -= value; }
        }

        /// <summary>
        /// число видимых в настоящий момент ячеек в layoutPanel - для определения Итогов
        /// </summary>
        public int VisibleCount
        {
            get { 
                // Counts every cell in the list, read without the lock that ItemsCount takes.
                return cells.Count; 
            }
        }

        /// <summary>
        /// добавление нового свойства
        /// </summary>
        /// <returns></returns>
        public object AddItem(object dataItem)
        {
            // добавление элемента из контроллера при событии любого рода
            // должен делаться при посредстве Invoker
            if (dataItem != null)
            {
                // The item is wrapped in a new one-element list, so the in-place pruning in
                // AddItemList_High never touches a list owned by the caller. A null item is
                // ignored and the argument is returned unchanged.
                List<object> list = new List<object>();
                list.Add(dataItem);
                this.invoker.Invoke(new AddItemsDelegate(AddItemList_High), new object[] { list });
            }
            return dataItem;
        }

        /// <summary>
        /// The caller's list is passed as is. AddItemList_High removes from it the objects that
        /// already have cells, so the list may be shorter after the call.
        /// </summary>
        public void AddItemList(List<object> dataItemList)
        {
            // добавление элемента из контроллера при событии любого рода
            // должен делаться при посредстве Invoker
            if (dataItemList != null && dataItemList.Count > 0)
            {
                this.invoker.Invoke(new AddItemsDelegate(AddItemList_High), new object[] { dataItemList });
            }
        }

        /// <summary>
        /// Same wrapping as AddItem. It goes through RemoveItemList, so a null item or an empty
        /// list does nothing.
        /// </summary>
        public object RemoveItem(object dataItem)
        {
            if (dataItem != null)
            {
                List<object> list = new List<object>();
                list.Add(dataItem);
                RemoveItemList(list);
            }
            return dataItem;
        }

        public void RemoveItemList(List<object> dataItemList)
        {
            // удаление элемента из контроллера при событии любого рода
            // должен делаться при посредстве Invoker
            if (dataItemList != null && dataItemList.Count > 0)
            {
                // AddItemsDelegate is reused because RemoveItemList_High(List<object>) has the
                // same signature.
                this.invoker.Invoke(new AddItemsDelegate(RemoveItemList_High), new object[] { dataItemList });
            }
        }

        public void RemoveItemList(BaseDataCache dataCache)
        {
            if (dataCache != null)
            {
                // Removes every cell whose item's DataCache is the given cache, compared by
                // reference.
                this.invoker.Invoke(new RemoveCacheDelegate(RemoveItemList_High), new object[] { dataCache });
            }
        }

        public void RemoveCellList(List<Cell> cellList)
        {
            // удаление ячеек из контроллера при событии любого рода
            // должен делаться при посредстве Invoker
            if (cellList != null && cellList.Count > 0)
            {
                // Passes the given Cell objects through as they are. Each one is removed and
                // destroyed, whether or not it is still in cells.
                this.invoker.Invoke(new RemoveCellsDelegate(RemoveCellList_High), new object[] { cellList });
            }
        }

        public void Clear()
        {
            // Passes null as the argument array because Clear_High takes no parameters.
            this.invoker.Invoke(new ClearDelegate(Clear_High), null);
        }

        // ********************** защищенные методы, которые должны вызываться через Invoker



        private void Clear_High()
        {
			// Tears down every cell, then clears every collection, so no selected or editing
			// reference outlives its cell.
			lock (this)
			{
                // не забыть сделать removeItemListener (он мог быть не Cell а TableRowEditor)));
                // освобождаем ресурсы из Cell
				foreach (Cell info in cells)
				{
						// The item is disposed before its listener is removed, and the cell is
						// disposed last. DestroyCell uses the same order.
						info.Item.Dispose();
						info.Item.removeItemListener(info);
						info.Dispose();
				}
				cells.Clear();
                cellEditing = null;
                selected.Clear();
                // Controls.Clear removes every child control of the panel, not only the cells.
                this.Controls.Clear();
                lineList.Clear();
            }
        }

        /// <summary>
        /// Creates cells only for data objects that have none yet. Existing cells are left
        /// untouched, and the whole grid is then laid out again.
        /// </summary>
        private void AddItemList_High(List<object> dataItemList)
        {
            lock (this)
            {
                // добавление нескольких записей в DataTable - основной метод. При этом данные могут уже находиться в таблице - их не добавлять
                // для этого сначала сделаем коллекцию только тех данных, которых еще нет в текущей таблице  
                Cell cell;
                object dataInTable;
                // Matching here goes through List.Contains and Remove, which use Equals, not the
                // == test that ContainsItem uses. Remove drops only the first match, so an object
                // listed twice that already has a cell still gets one new cell; an object listed
                // twice with no cell gets two cells.
                foreach (Cell info in cells)
                {
                    dataInTable = info.Item.DataObject;
                    if (dataInTable != null)
                    {
                        if (dataItemList.Contains(dataInTable))
                        {
                            dataItemList.Remove(dataInTable);
                        }
                    }
                }

                // Layout is suspended while controls are added and resumed with false; the final
                // positions come from UpdateCellsLocationAndSize just below.
                this.SuspendLayout();
                // затем все новые записи от клиента просто добавляем
                foreach (object dataInDataset in dataItemList)
                {
                    // AddCellForDataObject only creates and wires the cell. Adding it to Controls
                    // and to cells is done here.
                    cell = AddCellForDataObject(dataInDataset);
                    if (cell != null)
                    {
                        this.Controls.Add(cell);
                        cells.Add(cell);
                    }
                }
                this.ResumeLayout(false);
                // Places the new cells in reading order after the existing ones and rebuilds
                // lineList.
                UpdateCellsLocationAndSize();                
            }
        }

        /// <summary>
        /// удаление его из Layout - с разрушением
        /// </summary>
        /// <param name="dataItemList"></param>
        private void RemoveItemList_High(List<object> dataItemList)
        {
            // For each object, removes and destroys every cell whose item's DataObject is that
            // object, compared by reference. More than one cell may match.
            lock (this)
            {
                this.SuspendLayout();
                foreach (object dataObject in dataItemList)
                {
                    // A new snapshot is taken for each data object, because RemoveCell changes
                    // cells while the loop runs.
                    Cell[] cellArray = cells.ToArray();
                    foreach (Cell cell in cellArray)
                    {
                        // для всех найденых ячеек - разрушить
                        // разрушаем ячейку. А визуальный элемент разрушаем в виду того, что это возможно будет обертка, которая не будет ему передана
                        if (cell.Item.DataObject == dataObject)
                        {
                            // RemoveCell detaches the cell from the lists and from Controls;
                            // DestroyCell then disposes its item and the cell itself.
                            RemoveCell(cell);
                            DestroyCell(cell);
                        }
                    }
                }
                this.ResumeLayout(false);
                UpdateCellsLocationAndSize();                
            }
        }


        /// <summary>
        /// удаление его из Layout - с разрушением
        /// </summary>
        /// <param name="dataCache"></param>
        private void RemoveItemList_High(BaseDataCache dataCache)
        {
            // Same removal as the list overload, but the match is the item's DataCache. One
            // snapshot is enough because a single key is tested.
            lock (this)
            {
                this.SuspendLayout();
                Cell[] cellArray = cells.ToArray();
                foreach (Cell cell in cellArray)
                {
                    // для всех найденых ячеек - разрушить
                    // разрушаем ячейку. А визуальный элемент разрушаем в виду того, что это возможно будет обертка, которая не будет ему передана
                    if (cell.Item.DataCache == dataCache)
                    {
                        RemoveCell(cell);
                        DestroyCell(cell);
                    }
                }
                this.ResumeLayout(false);
                UpdateCellsLocationAndSize();                
            }
        }


        /// <summary>
        /// удаление из Layout - с разрушением
        /// </summary>
        /// <param name="cellList"></param>
        private void RemoveCellList_High(List<Cell> cellList)
        {
            // Each cell is removed and destroyed without checking whether it belongs to this
            // panel. RemoveCell's List.Remove calls are no-ops for foreign cells.
            lock (this)
            {
                this.SuspendLayout();
                foreach (Cell cell in cellList)
                {
                    // для всех найденых ячеек - разрушить
                    // разрушаем ячейку. А визуальный элемент разрушаем в виду того, что это возможно будет обертка, которая не будет ему передана
                    RemoveCell(cell);
                    DestroyCell(cell);
                }
                this.ResumeLayout(false);
                UpdateCellsLocationAndSize();
            }
        }


        /// <summary>
        /// полное обновление данных
        /// </summary>
        public void UpdateAllItems()
        {
            // Runs directly, not through the invoker or the lock. Each item is refreshed first,
            // then the cell redraws from that item.
            foreach (Cell cell in cells)
            {
                // задать для обработчика элемент таблицы - в виз объект при этом сразу будет обновлен. Обработчик, если в нем нет коллекций, турбо-обновится
                cell.Item.UpdateItem(true);
                cell.UpdateWholeItem(cell.Item);
            }
        }


        /// <summary>
        /// есть ли такой объект в списках
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool ContainsItem(object item)
        {
			// Compares the object with ==, so only a cell holding that same object counts.
			lock (this)
			{
				for (int i = 0; i < cells.Count; i++)
				{
					if (cells[i].Item.DataObject == item)
						return true;
				}
				return false;
			}
        }

        // определение свойств - возвращающих все обработчики присоединенные к этой таблице
        public List<Cell> Cells
        {
            // Returns a new list copied under the lock, so callers can iterate it while cells are
            // being added or removed.
            get
			{
				List<Cell> list = null;
				lock (this)
				{
					list = new List<Cell>();
					list.AddRange(cells);
				}
				return list;
			}
        }

        /// <summary>
        /// Copies each cell's Item in layout order. A cell without an item adds a null entry.
        /// </summary>
        public List<ITableItem> Items
        {
            get
			{
				List<ITableItem> list = null;
				lock (this)
				{
					list = new List<ITableItem>();
					foreach (Cell cell in cells)
					{
						list.Add(cell.Item);
					}
				}
				return list;
			}
        }

        public int ItemsCount
        {
            get
            {
				int itemCount;
				lock (this)
				{
					// Read under the lock, unlike VisibleCount.
					itemCount = cells.Count;
				}
				return itemCount;
            }
        }


        /// <summary>
        /// Returns null when either index is out of range. The arrow-key handler relies on this to
        /// do nothing at the grid edges or past the end of a short last row.
        /// </summary>
        private Cell GetCellFromLine(int lineInd, int cellInd)
        {
            if (lineInd >= 0 && lineInd < lineList.Count)
            {
                List<Cell> cellList = lineList[lineInd];
                if (cellInd >= 0 && cellInd < cellList.Count)
                {
                    return cellList[cellInd];
                }
            }
            return null;
        }

        /// <summary>
        /// расположение ячеек по размерам окна
        /// </summary>
        private void UpdateCellsLocationAndSize()
        {
            // Wraps cells left to right into rows no wider than the client area. Example with
            // 180x140 cells, padding 2 and client width 560: cells 0, 1 and 2 go to x=2, 186 and
            // 370 (next x=554). Cell 3 would end at 734 > 560, so it starts row 1 at (2,146) with
            // Column 0, and the next free spot is stored as (186,146).
            if (cells.Count > 0)
            {
                this.SuspendLayout();
                lineList.Clear();
                lineList.Add(new List<Cell>());

                // The start point includes AutoScrollPosition (zero or negative), so positions are
                // in scrolled client coordinates.
                int lineLeft = cellPadding.Left + this.AutoScrollPosition.X;
                int lineTop = cellPadding.Top + this.AutoScrollPosition.Y;

                // исходли из размеров окна расположим наши ячейки

                for (int i = 0; i < cells.Count; i++)
                {
                    Cell cell = cells[i];
                    // всякий раз если текущее положение ячеек маленькое - установить его новое значение
                    // однако учитывает смещение !!!

                    if (cell.Size != cellSize)
                        cell.Size = cellSize;

                    // The i > 0 test keeps the first cell on row 0 even when it is wider than the
                    // client area, so no empty row is created.
                    if (lineLeft + cellSize.Width > this.ClientRectangle.Width && i > 0)
                    {
                        // новая строка
                        lineTop += cellSize.Height + cellPadding.Top + cellPadding.Bottom;
                        // lineLeft restarts at the left padding on each new row.
                        lineLeft = cellPadding.Left;
                        // добавляем новую строку для учета ссылок
                        lineList.Add(new List<Cell>());
                    }
                    cell.Location = new Point(lineLeft, lineTop);
                    // Both the left and right padding are added, so the space between neighbours
                    // is Left+Right (4 with the defaults).
                    lineLeft += cellSize.Width + cellPadding.Left + cellPadding.Right; // горизонтальные отступы слева и справа должны отсутствовать

                    // Row and Column are the cell's indexes in lineList, which GetCellFromLine
                    // reads for arrow-key moves.
                    lineList[lineList.Count - 1].Add(cell);
                    cell.Row = lineList.Count - 1;
                    cell.Column = lineList[lineList.Count - 1].Count - 1;
                }
                // The scroll offset is subtracted, so fixedCellLocation is kept in unscrolled
                // coordinates for MakeFixedCellLocation.
                fixedCellLocation.X = lineLeft - this.AutoScrollPosition.X;
                fixedCellLocation.Y = lineTop - this.AutoScrollPosition.Y;

                this.ResumeLayout(true);
            }
            else
            {
                // размер для вывода в виде одной ячейки
                fixedCellLocation = new Point(2, 2);
            }
        }

        /// <summary>
        /// Returns the next free spot and advances past it. Example with width 560 and stored
        /// X=554: 554+180 &gt; 560, so Y grows by 144 and X resets to 2. The returned point is (2,
        /// Y) shifted by AutoScrollPosition, and the stored X becomes 186.
        /// </summary>
        private Point MakeFixedCellLocation()
        {
            if (fixedCellLocation.X + cellSize.Width > this.Width)
            {
                // надо сделать новую строку
                fixedCellLocation.Y += cellSize.Height + cellPadding.Top + cellPadding.Bottom;
                fixedCellLocation.X = cellPadding.Left;
            }
            // с учетом смещения полосы скроллинга
            Point pt = new Point(fixedCellLocation.X + this.AutoScrollPosition.X, fixedCellLocation.Y + this.AutoScrollPosition.Y);
            // на будущее
            fixedCellLocation.X += cellSize.Width + cellPadding.Left + cellPadding.Right;
            return pt;
        }


        #region window events

        /// <summary>
        /// Re-wraps the rows for the new width before the base handler runs.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            // пересчитывает с учетом положения полосы
            UpdateCellsLocationAndSize();
            base.OnResize(eventargs);
        }

        /// <summary>
        /// On a background double click, a new cell is requested unless fixed mode is on or a cell
        /// is being edited.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {        
            base.OnDoubleClick(e);
            if (fixedMode == false)
            {
                if (!this.IsEditing)
                {
                    CreateNewCell();
                }
            }
        }


        /// <summary>
        /// A background click ends the current edit with true. Nothing happens in fixed mode.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (fixedMode == false)
            {
                if (this.IsEditing){
                    cellEditing.EndEdit(true);
                }
            }
        }
        #endregion


        #region table cell control

        /// <summary>
        /// создание нового поля .. простая версия
        /// </summary>
        public void CreateNewCell()
        {
            // создать новый объект Cell с его визуальной ячейкой -
            // сама ячейка может создать визуальную ячейку ТОЛЬКО при создании PersonView - мы это должны знать

            LayoutCreateItemArgs newArgs = new LayoutCreateItemArgs(null);

            // создание объекта визуализации данных - их атрибутов
            OnCreateCellRequest(newArgs);
            // The request is made with a null data object. If no subscriber returns a Cell,
            // nothing else happens.
            Cell cell = newArgs.VisualObject as Cell;

            if (cell != null)
            {
                // Order: the old selection is cleared, the cell is wired, then placed and scrolled
                // into view. Once selected, the whole grid is laid out again (so the cell ends up
                // at its wrapped position, not necessarily at the spot MakeFixedCellLocation
                // gave), and editing starts last.
                ClearSelected();
                AddCell(cell);
                PlaceNewCell(cell);

                // осталось все его показать - визуально
                cell.Selected = true;
                UpdateCellsLocationAndSize();
                cell.BeginEdit();
            }
        }

        // создание новой ячейки без события - это для клонирования
        private Cell AddCellForDataObject(object cloneObject)
        {
            // Asks subscribers to build a cell for the given object and wires it with AddCell. The
            // caller must add it to Controls and cells. Returns null when no Cell is supplied.
            LayoutCreateItemArgs newCell = new LayoutCreateItemArgs(cloneObject);
            OnCreateCellRequest(newCell);
            Cell visObj = newCell.VisualObject as Cell;
            if (visObj != null)
            {
                AddCell(visObj);
            }
            return visObj;
        }


        /// <summary>
        /// Connects every cell event to the panel's handlers, which re-raise them with the panel as
        /// sender. It then copies the panel-wide settings onto the cell and registers the cell as a
        /// listener of its Item, so Item must be non-null.
        /// </summary>
        private void AddCell(Cell cell)
        {

            // теперь просто привяжем их события к нашим - в итоге будем пользоваться только Cell..  хз.. Кажется можно сделать как то по-другому
            cell.BeforeBeginEditCellEvent += BeforeBeginEditCell;
            cell.AfterBeginEditCellEvent += AfterBeginEditCell;
            cell.BeforeEndEditCellEvent += BeforeEndEditCell;
            cell.AfterEndEditCellEvent += AfterEndEditCell;
            cell.CloseCellEvent += CloseCell;
            cell.SelectCellEvent += SelectCell;
            cell.ResizeBeginEvent += CellResizeBegin;
            cell.ResizeEndEvent += CellResizeEnd;
            cell.CellKeyDownEvent += cell_CellKeyDown;

            // Moving is always turned off; only the grid decides positions.
            cell.Size = cellSize;
            cell.AllowMoving = false;
            cell.AllowResizing = allowResizing;
            cell.AllowDrop = this.AllowDrop;

            cell.Style = style;

            // Reads the Colors and Visual properties, so a derived class that overrides them
            // supplies the values.
            cell.Colors = Colors;
            cell.Visual = Visual;

            // обработчик привязать               
            cell.Item.addItemListener(cell);
        }

        // вывод новой ячейки на следующее свободное место
        private void PlaceNewCell(Cell cell)
        {
            // The location comes from the running fixedCellLocation cursor, not from a full layout
            // pass.
            cell.Location = MakeFixedCellLocation();
            this.Controls.Add(cell);
            cells.Add(cell);
            this.ScrollControlIntoView(cell);
        }

        // удаление ячейки из панели - без разрушения
        private void RemoveCell(Cell cell)
        {
            // Clears cellEditing if this was the cell being edited, so IsEditing never points at a
            // removed cell. The cell is not disposed here.
            if (cellEditing == cell)
                cellEditing = null;
            cells.Remove(cell);
            this.Controls.Remove(cell);
            selected.Remove(cell);
        }


        /// <summary>
        /// Disposes the item and removes the cell as its listener, then disposes the cell. Call
        /// RemoveCell first so no list still refers to the disposed control.
        /// </summary>
        private void DestroyCell(Cell cell)
        {
            ITableItem itemCell = cell.Item;
            itemCell.Dispose();
            // дополнительная безопасность
            itemCell.removeItemListener(cell);
            cell.Dispose();
        }

        /// <summary>
        /// Arrow keys move by row and column in lineList. Up and Down keep the same column index,
        /// so moving Down from column 2 onto a last row of two cells finds nothing and the key is
        /// ignored.
        /// </summary>
        private void cell_CellKeyDown(object sender, KeyEventArgs e)
        {
            // перемещение клавишами стрелки
            Cell cell = (Cell)sender;
            Cell next = null;
            switch (e.KeyCode)
            {
            case Keys.Up:
                next = GetCellFromLine(cell.Row - 1, cell.Column);
                break;
            case Keys.Down:
                next = GetCellFromLine(cell.Row + 1, cell.Column);
                break;
            case Keys.Left:
                next = GetCellFromLine(cell.Row, cell.Column - 1);
                break;
            case Keys.Right:
                next = GetCellFromLine(cell.Row, cell.Column + 1);
                break;
            }
            if (next != null)
            {
                // если нажат Control - сбросить прежнее выделение
                if (e.Modifiers == Keys.Control)
                {
                    this.ClearSelected();
                }
                next.Selected = true;
            }
        }

        // изменилась размерность
        void CellResizeEnd(object sender, EventArgs e)
        {
            // A resize of one cell becomes the new size for all cells. If the sender is not a
            // Control, only the re-layout runs.
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                CellSize = new Size(ctrl.Width, ctrl.Height);
            }
            UpdateCellsLocationAndSize();
        }


        /// <summary>
        /// Subscribed in AddCell but does nothing.
        /// </summary>
        void CellResizeBegin(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// выделение/невыделение ячейки (например - при нажатии на него, или при изменении события)
        /// </summary>
        public event EventHandler<CellSelectedEventArgs>            SelectCellEvent = null;

        /// <summary>
        /// запрос на закрытие ячейки
        /// </summary>
        public EventHandler<CellCancelEventArgs>                    CloseCellEvent;

        /// <summary>
        /// обработка выделения ячейки
        /// </summary>
        /// <param name="args"></param>
        private void SelectCell(object sender, CellSelectedEventArgs e)
        {
            // With selection disabled the request is cancelled through e.Cancel, so the cell can
            // tell whether to show itself as selected.
            if (enableSelection)
            {
                // Unless exactly Shift is held, all earlier selections are cleared first, so the
                // selection only grows with Shift held.
                if (Control.ModifierKeys != Keys.Shift)
                {
                    this.ClearSelected();
                }
                // выделение и наблюдение в обоих режимах
                ITableItem item = e.Cell.Item;

                // The selected list never holds a cell twice, and a newly selected cell is
                // scrolled into view.
                if (e.Selected)
                {
                    // добавление в список выделенных
                    if (!selected.Contains(e.Cell))
                        selected.Add(e.Cell);
                    this.ScrollControlIntoView(e.Cell);
                }
                else
                {
                    // отменить выделение
                    selected.Remove(e.Cell);
                }
                // Re-raised only when selection is enabled, with the panel as sender.
                if (SelectCellEvent != null)
                    SelectCellEvent(this, e);
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// при любом запросе на закрытия ячейки(CloseCellEvent) - мы просто ее закрываем
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseCell(object sender, CellCancelEventArgs e)
        {
            // Outside subscribers see the request first and may set Cancel. Only if it stays false
            // is the cell removed, destroyed and the grid laid out again.
            Cell cellInfo = e.Cell;
            if (CloseCellEvent != null)
                CloseCellEvent(this, e);

            if (e.Cancel == false)
            {
                RemoveCell(cellInfo);
                DestroyCell(cellInfo);
                UpdateCellsLocationAndSize();
            }
        }

        /// <summary>
        /// говорит о том, что ячейка находится в режиме редактирования
        /// </summary>
        public bool IsEditing
        {
            // True while a cell between BeforeBeginEditCell and AfterEndEditCell is recorded, or
            // until that cell is removed.
            get { return cellEditing != null; }
        }

        private event EventHandler<CellCancelEventArgs>             beforeEndEditEvent = null;
        public event EventHandler<CellCancelEventArgs>              BeforeEndEditCellEvent
        {
            add { beforeEndEditEvent += value; }
            remove { beforeEndEditEvent -= value; }
        }
        /// <summary>
        /// Only passes the event on; this handler itself never cancels.
        /// </summary>
        private void BeforeEndEditCell(object sender, CellCancelEventArgs e)
        {
            if (beforeEndEditEvent != null)
                beforeEndEditEvent(this, e);
        }

        private event EventHandler<CellCancelEventArgs>             afterEndEditEvent = null;
        public event EventHandler<CellCancelEventArgs>              AfterEndEditCellEvent
        {
            add { afterEndEditEvent += value; }
            remove { afterEndEditEvent -= value; }
        }

        /// <summary>
        /// Subscribers run first. The ending cell must be the one recorded as editing, otherwise an
        /// exception is thrown and cellEditing stays as it was.
        /// </summary>
        private void AfterEndEditCell(object sender, CellCancelEventArgs e)
        {
            if (afterEndEditEvent != null)
                afterEndEditEvent(this, e);

            if (e.Cell != cellEditing)
                throw new Exception(StringTable.DecodeText11576Len52());
            cellEditing = null;
            // если клиент удалил данные - явно - то реакция на нее
            if (e.Cell.Item.DataObject == null)
            {
                // If the edit left the item without a data object, the cell is closed through
                // CloseCell, where CloseCellEvent subscribers can still cancel it.
                CloseCell(sender, e);
            }
        }


        private event EventHandler<CellCancelEventArgs>             beforeBeginEditEvent = null;
        public event EventHandler<CellCancelEventArgs>              BeforeBeginEditCellEvent
        {
            add { beforeBeginEditEvent += value; }
            remove { beforeBeginEditEvent -= value; }
        }
        /// <summary>
        /// Allows one editing cell at a time. After subscribers have had a chance to cancel, a
        /// second begin on the same cell throws, and any other editing cell has EndEdit(false)
        /// called before the new one is recorded.
        /// </summary>
        private void BeforeBeginEditCell(object sender, CellCancelEventArgs e)
        {
            if (beforeBeginEditEvent != null)
                beforeBeginEditEvent(this, e);

            // что бы ни сделал обработчик - мы заканчиваем редактирование - watchout - повторное редактированеи - напр при добавлении класса..
            if (e.Cancel == false)
            {
                if (cellEditing == e.Cell)
                    throw new Exception(StringTable.DecodeText28686Len54());
                // cellEditing still holds the old cell while its EndEdit runs; if that raises
                // AfterEndEditCellEvent, the check there expects the old cell, which is why the
                // assignment comes after.
                if (cellEditing != null)
                    cellEditing.EndEdit(false);
                cellEditing = e.Cell;
            }
        }

        private event EventHandler<CellEventArgs>                   afterBeginEditEvent = null;
        public event EventHandler<CellEventArgs>                    AfterBeginEditCellEvent
        {
            add { afterBeginEditEvent += value; }
            remove { afterBeginEditEvent -= value; }
        }
        /// <summary>
        /// Pure pass-through with the panel as sender.
        /// </summary>
        private void AfterBeginEditCell(object sender,CellEventArgs e)
        {
            if (afterBeginEditEvent != null)
                afterBeginEditEvent(this, e);
        }



        /// <summary>
        /// событие свыше - выделение/рыделение данного объекта
        /// </summary>
        /// <param name="dataItem"></param>
        public void SelectCell(object dataItem)
        {
            // Goes through the invoker like the other external calls.
            invoker.Invoke(new SelectItemDelegate(SelectCell_High), new object[] { dataItem });
        }

        private void SelectCell_High(object dataItem)
        {
            // A null argument selects the first cell, if there is any. Otherwise the first cell
            // whose DataObject is the same object is selected, and the search stops there.
            if (dataItem == null)
            {
                if (cells.Count > 0)
                {
                    cells[0].Selected = true;
                }
            }
            else
            {
                foreach (Cell cellInfo in cells)
                {
                    if (cellInfo.Item.DataObject == dataItem)
                    {
                        cellInfo.Selected = true;
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// разрешить выделение записей в таблице.. иначе запрещать не более фиксированного набора
        /// </summary>
        public bool EnableSelection
        {
            get { return enableSelection; }
            // Either value clears the current selection.
            set
            {
                enableSelection = value;
                this.ClearSelected();
            }
        }

        /// <summary>
        /// The first cell selected among the current ones, in the order they were selected; null
        /// when nothing is selected.
        /// </summary>
        public ITableItem SelectedItem
        {
            get
			{
				if (selected.Count > 0)
 					return selected[0].Item; 
				return null;
			}
        }

        /// <summary>
        /// A new list; cells whose Item is null are skipped.
        /// </summary>
        public List<ITableItem> SelectedItems
        {
            get
			{
				List<ITableItem> list = new List<ITableItem>();
				foreach (Cell cell in selected)
				{
					if (cell.Item != null)
						list.Add(cell.Item);
				}
				return list;
			}
        }

        public Cell SelectedCell
        {
            get { 
				if (selected.Count > 0)
					return selected[0]; 
				return null;
			}
        }

        /// <summary>
        /// A copy, so callers may change it without affecting the panel's selection.
        /// </summary>
        public List<Cell> SelectedCells
        {
            get { 
				List<Cell> list = new List<Cell>();
				list.AddRange(selected);
				return list;
			}
        }

        /// <summary>
        /// Clears the list and then calls SetSelected(false) on every cell in the cells list.
        /// </summary>
        public void ClearSelected()
        {
			selected.Clear();
            foreach (Cell cell in cells)
            {
                cell.SetSelected(false);
            }
        }

        /// <summary>
        /// Passes the locale to each cell, then repaints the panel once.
        /// </summary>
        public void Localize(string locale)
        {
            foreach (Cell cell in cells)
            {
                cell.Localize(locale);
            }
            this.Refresh();
        }
        #region ISettable Members

        /// <summary>
        /// вернуть совокупность настроек для сохранения в конфиге
        /// </summary>
        public virtual ICloneable Colors
        {
            get
            {
                return colors;
            }
            // Stores the value, then pushes it to the base cell and to each cell and repaints.
            set
            {
                colors = value;
                cellFixed.Colors = value;
                foreach (Cell cell in cells)
                {
                    cell.Colors = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// вернуть совокупность настроек для сохранения в конфиге
        /// </summary>
        public virtual ICloneable Visual
        {
            get
            {
                return visual;
            }
            // After pushing the value, AllowDrop is re-read from the base cell and applied to the
            // panel and to all cells, since setting Visual on the base cell may change it.
            set
            {
                visual = value;
                cellFixed.Visual = value;
                foreach (Cell cell in cells)
                {
                    cell.Visual = value;
                }
                this.AllowDrop = cellFixed.AllowDrop;
                this.Refresh();
            }
        }



        /// <summary>
        /// вернуть совокупность настроек для сохранения в конфиге
        /// </summary>
        public ICloneable Settings
        {
            // Builds a new PanelSettings each time from the current colours, visual settings and
            // cell size.
            get
            {
                PanelSettings settings = new PanelSettings();
                settings.Colors = Colors;
                settings.Visual = Visual;
                settings.CellSizeWidth = cellSize.Width;
                settings.CellSizeHeight = cellSize.Height;
                return settings;
            }
            set
            {
                // Any value that is not a PanelSettings is ignored. Otherwise size, colours and
                // visual settings are stored, pushed to the base cell and each cell, and the grid
                // is laid out again; unlike the Colors setter, no Refresh is called.
                PanelSettings config = value as PanelSettings;
                if (config != null)
                {
                    Size size = new Size(config.CellSizeWidth, config.CellSizeHeight);
                    cellSize = size;
                    colors = config.Colors;
                    visual = config.Visual;
                    cellFixed.Colors = colors;
                    cellFixed.Visual = visual;
                    this.AllowDrop = cellFixed.AllowDrop;
                    foreach (Cell cell in cells)
                    {
                        cell.Size = size;
                        cell.Colors = colors;
                        cell.Visual = visual;
                    }
                    UpdateCellsLocationAndSize();
                }
            }
        }

        /// <summary>
        /// Проверяет, правильный ли объект "пришел" в качестве Settings
        /// </summary>
        public bool CheckSettings(ICloneable settings)
        {
            // A pure type test; the values inside are not checked.
            return settings is PanelSettings;
        }

        #endregion

        /// <summary>
        /// This and most of the ILayoutPanel members below throw an exception whose message comes
        /// from StringTable on every get, set or call. Callers must not use them on a layout panel.
        /// </summary>
        public bool EnableSorting
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());

            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableEditing
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableSelecting
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableDragDrop
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableFiltering
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableGrouping
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool ShowColoring
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool EnableColumnFiltering
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool ShowTotal
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool ShowGrid
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public bool ShowScrollBars
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public void CompleteEditing(bool apply)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void BeginEdit(object visualObjectToEdit)
        {
        }

        public void Search(SearchTextArgs args)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ExportToClipBoard()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ShowColumnManager()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public bool ColumnManagerAvailable
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public String[] VisibleColumnsNames
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public bool UseOwnContextMenu
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public void ShowOwnContextMenu()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ShowFilter(object sender, EventArgs e)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void CancelFilter(object sender, EventArgs e)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void RemoveFilter(object sender, EventArgs e)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        /// <summary>
        /// Always reads false; the setter ignores its value.
        /// </summary>
        public bool FilterIsOn
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public void PrintSetup()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void PrintPreview(string headerString, Image header)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void Print(string headerString, Image header)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public bool ExportToExcel(string fileName, string sheetName, List<string> columnList)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public bool ExportToExcelOnline(string fileName, string sheetName, List<string> columnList)
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public string ExcelFileName
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public string ExcelSheetName
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public bool ExcelConnected
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public void StopExportOnline()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }


        public void MoveSelectedUp()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void SelectAll()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ShowNonSelected()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ShowSelected()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ShowAll()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public void ClearSelection()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public object SelectedObject
        {
            get { throw new Exception(StringTable.DecodeText34908Len86()); }
        }

        public List<object> SelectedObjects
        {
            get { throw new Exception(StringTable.DecodeText34908Len86());  }
        }

        public bool TotalPresent
        {
            get { throw new Exception(StringTable.DecodeText34908Len86());  }
        }

        public void ShowGroupMenu()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }

        public string[] AvaliableGroupKeys
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public string GroupKey
        {
            get
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
            set
            {
                throw new Exception(StringTable.DecodeText34908Len86());
            }
        }

        public event EventHandler<LayoutChangeParentArgs> ChangeParentSizeEvent = null;

        public void SetSizeByContent()
        {
            throw new Exception(StringTable.DecodeText34908Len86());
        }
		public void SetSizeByDefault()
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}
        /// <summary>
        /// DoInvalidate and SortItems below have empty bodies.
        /// </summary>
        public void DoInvalidate()
        {
        }

        public void SortItems()
        {
        }


        /// <summary>
        /// The explicit ILayoutPanel events forward subscriptions to the control's own DragEnter
        /// and DragDrop events.
        /// </summary>
        event DragEventHandler ILayoutPanel.DragEnter    // явно обеспечиваем передачу в LayoutPanel событий Drag
        {
            add { this.DragEnter += value; }
            remove { this.DragEnter -= value; }
        }
        event DragEventHandler ILayoutPanel.DragDrop     // явно обеспечиваем передачу в LayoutPanel событий Drag
        {
            add { this.DragDrop += value; }
            remove { this.DragDrop -= value; }
        }

        /// <summary>
        /// Delegate types for handing *_High methods to the invoker. Each one matches the signature
        /// of the method it wraps.
        /// </summary>
        private delegate void ClearDelegate();
        private delegate void SelectItemDelegate(object dataItem);
        private delegate void AddItemsDelegate(List<object> dataItemList);
        private delegate void RemoveCacheDelegate(BaseDataCache dataCache);
        private delegate void RemoveCellsDelegate(List<Cell> dataItemList);
    }
}
