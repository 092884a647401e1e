/*
 * Holds a flat set of display options: three alignment integers, three fonts, twelve on/off
 * switches and four other integers, each exposed as a plain property. The class-level attributes
 * register the type with the settings framework. On each property, the getter and setter both
 * carry a converter attribute with the same key, tp1 through tp22, one key per property; the
 * getter is tagged 1 and the setter 2. Clone produces an independent copy, including the fonts.
 */
namespace App.Layout
{
    using System;
    using System.Drawing;

    using SController = controls.settings.SettingsAttribute;
    using STabPage = controls.settings.TabPageAttribute;
    using SConverter = utils.settings.ClassConverterAttribute;

    /// <summary>
    /// The three attributes share the same first key, and two of them name this type.
    /// </summary>
    [SController("setv001", typeof(TabPageSettings))]
    [STabPage("setv001", "setv002")]
    [SConverter("setv001", typeof(TabPageSettings))]
    internal class TabPageSettings : ICloneable
    {
        private int _cellAlignment;
        /// <summary>
        /// The fonts may be null: they default to null and Clone checks for it.
        /// </summary>
        private Font _cellFont;
        private int _headerAlignment;
        private Font _headerFont;
        private int _totalAlignment;
        private Font _totalFont;
        private bool _enableEditing;
        private bool _showPrices;
        private bool _showColoring;
        private bool _showBars;
        private bool _showGrid;
        private bool _enableSorting;
        private bool _enableSelecting;
        private bool _showTotal;
        private bool _enableDragDrop;
        private bool _enableColumnFiltering;
        private bool _showHeader;
        private bool _autoShrink;
        private int _headerHeight;
        private int _itemHeight;
        private int _slippedShowBars;
        /// <summary>
        /// The only field with a non-zero default; every other field starts at 0, false or null.
        /// </summary>
        private int _slippedShowPrices = 30;

        /// <summary>
        /// The parameterless constructor is used by Clone through its object initializer.
        /// </summary>
        public TabPageSettings()
        {
        }

        /// <summary>
        /// The alignment is stored as an int; the attribute names the converter a property grid
        /// uses to show and edit it.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int CellAlignment
        {
        	// Same key on getter and setter; the last argument is 1 on the getter and 2 on the
        	// setter. This pattern repeats for every property below.
        	[utils.settings.XmlValueCoverter("tp1", typeof(int), 1)]
        	get { return this._cellAlignment; }
        	[utils.settings.XmlValueCoverter("tp1", typeof(int), 2)]
        	set { this._cellAlignment = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int HeaderAlignment
        {
        	[utils.settings.XmlValueCoverter("tp2", typeof(int), 1)]
        	get { return this._headerAlignment; }
        	[utils.settings.XmlValueCoverter("tp2", typeof(int), 2)]
        	set { this._headerAlignment = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int TotalAlignment
        {
        	[utils.settings.XmlValueCoverter("tp3", typeof(int), 1)]
        	get { return this._totalAlignment; }
        	[utils.settings.XmlValueCoverter("tp3", typeof(int), 2)]
        	set { this._totalAlignment = value; }
        }

        /// <summary>
        /// Fonts use FontConverter rather than XmlValueCoverter, with the same key and 1/2 pattern.
        /// </summary>
        public Font CellFont
        {
        	[utils.settings.FontConverter("tp4", 1)]
        	get { return this._cellFont; }
        	[utils.settings.FontConverter("tp4", 2)]
        	set { this._cellFont = value; }
        }

        public Font HeaderFont
        {
        	[utils.settings.FontConverter("tp5", 1)]
        	get { return this._headerFont; }
        	[utils.settings.FontConverter("tp5", 2)]
        	set { this._headerFont = value; }
        }

        public Font TotalFont
        {
        	[utils.settings.FontConverter("tp6", 1)]
        	get { return this._totalFont; }
        	[utils.settings.FontConverter("tp6", 2)]
        	set { this._totalFont = value; }
        }

        public bool ShowPrices
        {
        	[utils.settings.XmlValueCoverter("tp7", typeof(bool), 1)]
        	get { return this._showPrices; }
        	[utils.settings.XmlValueCoverter("tp7", typeof(bool), 2)]
        	set { this._showPrices = value; }
        }

        public bool ShowBars
        {
        	[utils.settings.XmlValueCoverter("tp8", typeof(bool), 1)]
        	get { return this._showBars; }
        	[utils.settings.XmlValueCoverter("tp8", typeof(bool), 2)]
        	set { this._showBars = value; }
        }

        public bool ShowColoring
        {
        	[utils.settings.XmlValueCoverter("tp9", typeof(bool), 1)]
        	get { return this._showColoring; }
        	[utils.settings.XmlValueCoverter("tp9", typeof(bool), 2)]
        	set { this._showColoring = value; }
        }

        public bool ShowHeader
        {
        	[utils.settings.XmlValueCoverter("tp10", typeof(bool), 1)]
        	get { return this._showHeader; }
        	[utils.settings.XmlValueCoverter("tp10", typeof(bool), 2)]
        	set { this._showHeader = value; }
        }

        public bool ShowTotal
        {
        	[utils.settings.XmlValueCoverter("tp11", typeof(bool), 1)]
        	get { return this._showTotal; }
        	[utils.settings.XmlValueCoverter("tp11", typeof(bool), 2)]
        	set { this._showTotal = value; }
        }

        public bool ShowGrid
        {
        	[utils.settings.XmlValueCoverter("tp12", typeof(bool), 1)]
        	get { return this._showGrid; }
        	[utils.settings.XmlValueCoverter("tp12", typeof(bool), 2)]
        	set { this._showGrid = value; }
        }

        public bool EnableSorting
        {
        	[utils.settings.XmlValueCoverter("tp13", typeof(bool), 1)]
        	get { return this._enableSorting; }
        	[utils.settings.XmlValueCoverter("tp13", typeof(bool), 2)]
        	set { this._enableSorting = value; }
        }

        public bool EnableEditing
        {
        	[utils.settings.XmlValueCoverter("tp14", typeof(bool), 1)]
        	get { return this._enableEditing; }
        	[utils.settings.XmlValueCoverter("tp14", typeof(bool), 2)]
        	set { this._enableEditing = value; }
        }

        public bool EnableSelecting
        {
        	[utils.settings.XmlValueCoverter("tp15", typeof(bool), 1)]
        	get { return this._enableSelecting; }
        	[utils.settings.XmlValueCoverter("tp15", typeof(bool), 2)]
        	set { this._enableSelecting = value; }
        }

        public bool EnableDragDrop
        {
        	[utils.settings.XmlValueCoverter("tp16", typeof(bool), 1)]
        	get { return this._enableDragDrop; }
        	[utils.settings.XmlValueCoverter("tp16", typeof(bool), 2)]
        	set { this._enableDragDrop = value; }
        }

        public bool EnableColumnFiltering
        {
        	[utils.settings.XmlValueCoverter("tp17", typeof(bool), 1)]
        	get { return this._enableColumnFiltering; }
        	[utils.settings.XmlValueCoverter("tp17", typeof(bool), 2)]
        	set { this._enableColumnFiltering = value; }
        }

        public bool AutoShrink
        {
        	[utils.settings.XmlValueCoverter("tp18", typeof(bool), 1)]
        	get { return this._autoShrink; }
        	[utils.settings.XmlValueCoverter("tp18", typeof(bool), 2)]
        	set { this._autoShrink = value; }
        }

        public int HeaderHeight
        {
        	[utils.settings.XmlValueCoverter("tp19", typeof(int), 1)]
        	get { return this._headerHeight; }
        	[utils.settings.XmlValueCoverter("tp19", typeof(int), 2)]
        	set { this._headerHeight = value; }
        }

        public int ItemHeight
        {
        	[utils.settings.XmlValueCoverter("tp20", typeof(int), 1)]
        	get { return this._itemHeight; }
        	[utils.settings.XmlValueCoverter("tp20", typeof(int), 2)]
        	set { this._itemHeight = value; }
        }

        /// <summary>
        /// Integer companion to ShowBars, starting at 0.
        /// </summary>
        public int SlippedShowBars
        {
        	[utils.settings.XmlValueCoverter("tp21", typeof(int), 1)]
        	get { return this._slippedShowBars; }
        	[utils.settings.XmlValueCoverter("tp21", typeof(int), 2)]
        	set { this._slippedShowBars = value; }
        }

        /// <summary>
        /// Integer companion to ShowPrices, starting at 30 unless a stored value or a setter
        /// replaces it.
        /// </summary>
        public int SlippedShowPrices
        {
        	[utils.settings.XmlValueCoverter("tp22", typeof(int), 1)]
        	get { return this._slippedShowPrices; }
        	[utils.settings.XmlValueCoverter("tp22", typeof(int), 2)]
        	set { this._slippedShowPrices = value; }
        }
        /// <summary>
        /// Copies all 22 fields; any new field must be added here or the copy will silently keep
        /// its default.
        /// </summary>
        public object Clone()
        {
            // Each font is cloned so the copy does not share a Font instance with the original; a
            // null font stays null.
            var copy = new TabPageSettings
            {
                _cellAlignment = _cellAlignment,
                _headerAlignment = _headerAlignment,
                _totalAlignment = _totalAlignment,
                _autoShrink = _autoShrink,
                _showTotal = _showTotal,
                _enableColumnFiltering = _enableColumnFiltering,
                _enableSelecting = _enableSelecting,
                _enableDragDrop = _enableDragDrop,
                _cellFont = _cellFont != null ? (Font)_cellFont.Clone() : null,
                _showHeader = _showHeader,
                _headerFont = _headerFont != null ? (Font)_headerFont.Clone() : null,
                _headerHeight = _headerHeight,
                _itemHeight = _itemHeight,
                _showPrices = _showPrices,
                _showColoring = _showColoring,
                _enableSorting = _enableSorting,
                _showBars = _showBars,
                _enableEditing = _enableEditing,
                _showGrid = _showGrid,
                _totalFont = _totalFont != null ? (Font)_totalFont.Clone() : null,
                _slippedShowPrices = _slippedShowPrices,
                _slippedShowBars = _slippedShowBars,
            };
            return copy;
        }
    }
}
