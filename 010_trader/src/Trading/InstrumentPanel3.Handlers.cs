using System;
using System.Collections.Generic;
using System.Windows.Forms;
using core;
using core.data;
using guicore;
using guicore.controls.element;
using guicore.dataview;
using guicore.interfaces;

namespace Trading
{
    /// <summary>
    /// Information panel: table events and menu commands
    /// </summary>
    internal partial class InstrumentPanel3
    {
        /// <summary>
        /// Double click on a data cell opens the order entry panel of the row
        /// </summary>
        private void Element_OnCellDoubleClickEvent(object sender, LayoutCellEventArgs e)
        {
            if (e.Cell == null || e.Cell is LayoutCellButton || e.Cell.TableItem == null)
            {
                return;
            }
            ITableItem item = e.Cell.TableItem;
            if (item.Instrument != null)
            {
                GuiCore.DoAction(this, StringTable.GetText497(), new NewOrderArgs(item.Instrument, item.Account));
            }
        }

        /// <summary>
        /// Sell and buy buttons send the row's order; the trailing button switches the trailing stop
        /// </summary>
        private void Element_OnButtonCellClickEvent(object sender, LayoutCellEventArgs e)
        {
            InstrumentItem item = e.Cell != null ? e.Cell.TableItem as InstrumentItem : null;
            if (item == null)
            {
                return;
            }
            if (e.Cell.ItemIndex == 20)
            {
                item.SetValue(e.Cell.Column.Name, !item.TrailingStop);
            }
            else
            {
                item.SetValue(e.Cell.Column.Name, null);
            }
        }

        /// <summary>
        /// The selected row's instrument goes to the linked panels
        /// </summary>
        private void Element_OnRowSelectEvent(object sender, LayoutRowEventArgs e)
        {
            if (_fireSelectOnRowClickEvent && e.Row != null && e.Row.TableItem != null && e.Row.TableItem.Instrument != null)
            {
                base.changeSymbol(e.Row.TableItem.Instrument.ToString(), true);
            }
        }

        /// <summary>
        /// A click on an order parameter starts its editing
        /// </summary>
        private void Element_OnCellClickEvent(object sender, LayoutCellEventArgs e)
        {
            if (e.Cell != null && IsEditable(e.Cell.ItemIndex) && !_layoutTable.IsEditing)
            {
                _layoutTable.BeginEdit(e.Cell);
            }
        }

        private static bool IsEditable(int index)
        {
            return index == 0 || (index >= 14 && index <= 19);
        }

        private void _layoutTable_OnRowAskSelectEvent(object sender, LayoutCellEventArgs e)
        {
            e.Cancel = e.Cell is LayoutCellButton;
        }

        /// <summary>
        /// Editor of the cell
        /// </summary>
        private void _layoutTable_OnCellBeginEditEvent(object sender, LayoutCellEditArgs e)
        {
            InstrumentItem item = e.Cell != null ? e.Cell.TableItem as InstrumentItem : null;
            if (item == null)
            {
                return;
            }
            switch (e.Cell.ItemIndex)
            {
                case 0:
                    e.Control = GuiCore.CreateInstrumentCombobox(_layoutTable, item.Instrument);
                    break;
                case 14:
                    e.Control = GuiCore.CreateAccountCombobox(_layoutTable, item);
                    break;
                case 15:
                    e.Control = GuiCore.CreateOrderTypeCombobox(_layoutTable, item);
                    break;
                case 16:
                    e.Control = GuiCore.CreateQtyNumeric(_layoutTable, item);
                    break;
                case 17:
                    e.Control = GuiCore.CreateOrderPriceNumeric(_layoutTable, item);
                    break;
                case 18:
                    e.Control = GuiCore.CreatePriceOffsetNumeric(_layoutTable, item.SLOffset, item.Instrument);
                    break;
                case 19:
                    e.Control = GuiCore.CreatePriceOffsetNumeric(_layoutTable, item.TPOffset, item.Instrument);
                    break;
            }
        }

        /// <summary>
        /// The edited value goes to the row
        /// </summary>
        private void Element_OnCellEndEditEvent1(object sender, LayoutCellEndEditArgs e)
        {
            InstrumentItem item = e.Cell != null ? e.Cell.TableItem as InstrumentItem : null;
            if (!e.Apply || item == null || e.Control == null)
            {
                return;
            }
            object value;
            ComboBox combo = e.Control as ComboBox;
            NumericUpDown numeric = e.Control as NumericUpDown;
            if (e.Cell.ItemIndex == 0)
            {
                value = ControlPoint.GetInstrument(e.Control.Text);
                if (value == null)
                {
                    return;
                }
            }
            else if (e.Cell.ItemIndex == 15 && combo != null)
            {
                value = Const.OrderTypeName((string)combo.SelectedItem);
            }
            else if (combo != null)
            {
                value = combo.SelectedItem;
            }
            else if (numeric != null)
            {
                value = (double)numeric.Value;
            }
            else
            {
                return;
            }
            item.SetValue(e.Cell.Column.Name, value);
        }

        /// <summary>
        /// Adds a row of the default instrument and starts choosing its instrument
        /// </summary>
        private void MenuItemNewOrder_Click(object sender, EventArgs e)
        {
            Instrument instrument = ControlPoint.GetInstrument(ControlPoint.Settings.DefaultSymbol);
            if (instrument == null)
            {
                List<Instrument> instruments = ControlPoint.InstrumentList;
                if (instruments == null || instruments.Count == 0)
                {
                    return;
                }
                instrument = instruments[0];
            }
            InstrumentItem item = new InstrumentItem(instrument, ControlPoint);
            _layoutTable.AddItem(item);
            _layoutTable.SelectedObject = item;
        }

        /// <summary>
        /// Opens the order entry panel of the selected row
        /// </summary>
        private void MenuItemNewOrder2_Click(object sender, EventArgs e)
        {
            ITableItem item = _layoutTable.SelectedItem;
            if (item != null && item.Instrument != null)
            {
                GuiCore.DoAction(this, StringTable.GetText497(), new NewOrderArgs(item.Instrument, item.Account));
            }
        }

        /// <summary>
        /// Releases the pressed buttons of the table
        /// </summary>
        private void MenuItemCancelAll_Click(object sender, EventArgs e)
        {
            _layoutTable.ClearSlippedButtons();
        }

        private void LayoutTable_OnSetCellCursorEvent(object sender, LayoutCursorArgs e)
        {
            LayoutCell cell = e.Cell as LayoutCell;
            if (cell is LayoutCellButton || (cell != null && IsEditable(cell.ItemIndex)))
            {
                e.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Delete removes the selected rows, Insert adds a row
        /// </summary>
        private void _layoutTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (_layoutTable.IsEditing)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                List<object> selected = _layoutTable.SelectedObjects;
                if (selected != null && selected.Count > 0)
                {
                    _layoutTable.RemoveItemList(new List<object>(selected));
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert)
            {
                MenuItemNewOrder_Click(sender, e);
                e.Handled = true;
            }
        }
    }
}
