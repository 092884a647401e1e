/*
 * A fixed two-column table row holding a name and a value under a group key. It is tied to no data
 * cache, account or instrument, so those members return null. Its contents never change: listeners
 * are not kept, SetValue and UpdateItem do nothing, and every column counts as updated with no
 * highlight.
 */
namespace App.Charting
{
    using controls.element;
    using core;
    using core.data;
    using System;
    using System.Windows.Forms;
    internal class StaticTableItem : guicore.controls.element.ITableItem, System.IDisposable
    {
        private string name;
        private string value;
        private string group;
        private object userData;
        public StaticTableItem(string name, string value, string group)
        {
            this.name = name;
            this.value = value;
            this.group = group;
        }
        public interfaces.IDataCacheAccessControl ControlPoint
        {
            get
            {
                return null;
            }
        }
        public guicore.controls.element.ITableItemDescriptor TableItemDescriptor
        {
            get
            {
                return null;
            }
        }
        public core.SessionSettings SessionSettings
        {
            get
            {
                return null;
            }
        }
        public core.data.BaseDataCache DataCache
        {
            get
            {
                return null;
            }
        }
        public core.data.Account Account
        {
            get
            {
                return null;
            }
        }
        public core.data.Instrument Instrument
        {
            get
            {
                return null;
            }
        }
        public object DataObject
        {
            get
            {
                return null;
            }
        }
        public int ColumnCount
        {
            get
            {
                return 2;
            }
        }
        public void addItemListener(guicore.controls.element.IItemListener listener)
        {
        }
        public void removeItemListener(guicore.controls.element.IItemListener listener)
        {
        }
        public object GetValue(int index)
        {
            // Column 0 is the name and every other index is the value, in both GetValue and
            // GetFormattedValue.
            if (index == 0)
            {
                return name;
            }
            return value;
        }
        public void SetValue(string bufferKey, object value)
        {
        }
        public string GetFormattedValue(int index)
        {
            if (index == 0)
            {
                return name;
            }
            return value;
        }
        public string GetGroupingKey(string groupKey)
        {
            // The same group is returned whatever key is asked for.
            return group;
        }
        public bool IsUpdated(int index)
        {
            // Every column reports as updated, since nothing tracks changes.
            return true;
        }
        public void UpdateItem(bool fullUpdate)
        {
        }
        public bool Visible
        {
            get
            {
                return true;
            }
            // Setting visibility is ignored, so the row is always visible.
            set
            {
            }
        }
        public guicore.controls.element.ViewFormatOptions Difference(int column)
        {
            return guicore.controls.element.ViewFormatOptions.noHighlight;
        }
        public object Tag
        {
            get
            {
                // Tag is free for the caller to use; the item itself never reads it.
                return userData;
            }
            set
            {
                userData = value;
            }
        }
        public void Dispose()
        {
        }
    }
}
