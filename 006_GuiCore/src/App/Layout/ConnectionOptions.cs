/*
 * Holds per-connection display options for the settings serializer: an enabled flag, a visibility
 * flag, a selected index and an array of column filter settings. Each value is exposed as a getter
 * and setter pair whose attributes share one key, with 1 as the third argument on the getter and 2
 * on the setter, and the class attribute ties the type to its own key. Clone returns a deep copy,
 * so changing the copy's filters leaves the original untouched.
 */
using System;
using utils.settings;

namespace App.Layout
{
    [ClassConverter("fi", typeof(ConnectionOptions))]
    class ConnectionOptions : ICloneable
    {
        private bool isEnabled;

        private bool isVisible;

        private int selectedIndex;

        private ColumnFilterSettings[] columnFilters;

        /// <summary>
        /// Leaves both flags false, the index zero and the filter array null until the setters run.
        /// </summary>
        public ConnectionOptions() { }

        [XmlValueCoverter("fi1", typeof(bool), 1)]
        public bool GetStatus()
        {
            return isEnabled;
        }
        [XmlValueCoverter("fi1", typeof(bool), 2)]
        public void SetStatus(bool value)
        {
            isEnabled = value;
        }

        [XmlValueCoverter("fi2", typeof(bool), 1)]
        public bool GetVisible()
        {
            return isVisible;
        }
        [XmlValueCoverter("fi2", typeof(bool), 2)]
        public void SetVisible(bool value)
        {
            isVisible = value;
        }

        [XmlValueCoverter("fi3", typeof(int), 1)]
        public int GetRule()
        {
            return selectedIndex;
        }
        [XmlValueCoverter("fi3", typeof(int), 2)]
        public void SetRule(int value)
        {
            selectedIndex = value;
        }

        [ArrayConverter("fi4", typeof(ColumnFilterSettings), 1)]
        public ColumnFilterSettings[] GetFilters()
        {
            return columnFilters;
        }
        [ArrayConverter("fi4", typeof(ColumnFilterSettings), 2)]
        public void SetFilters(ColumnFilterSettings[] value)
        {
            columnFilters = value;
        }
        public object Clone()
        {
            ConnectionOptions options = new ConnectionOptions();
            options.isEnabled = isEnabled;
            options.selectedIndex = selectedIndex;
            options.isVisible = isVisible;
            // A null array stays null in the copy; otherwise each filter is cloned one by one, so
            // a null entry inside the array throws NullReferenceException.
            if (columnFilters != null)
            {
                options.columnFilters = new ColumnFilterSettings[columnFilters.Length];
                for (int i = 0; i < columnFilters.Length; i++)
                {
                    options.columnFilters[i] = (ColumnFilterSettings)columnFilters[i].Clone();
                }
            }
            else
            {
                options.columnFilters = null;
            }

            return options;
        }
    }
}
