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

        public ConnectionOptions() { }
        public object Clone()
        {
            ConnectionOptions options = new ConnectionOptions();
            options.isEnabled = isEnabled;
            options.selectedIndex = selectedIndex;
            options.isVisible = isVisible;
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
