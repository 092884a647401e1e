namespace App.Layout
{
    using System;
    using System.Drawing;

    using SController = controls.settings.SettingsAttribute;
    using STabPage = controls.settings.TabPageAttribute;
    using SConverter = utils.settings.ClassConverterAttribute;

    [SController("setv001", typeof(TabPageSettings))]
    [STabPage("setv001", "setv002")]
    [SConverter("setv001", typeof(TabPageSettings))]
    internal class TabPageSettings : ICloneable
    {
        private int _topTableLeft;
        private Font _topTableFont;
        private int _bottomTableLeft;
        private Font _bottomTableFont;
        private int _toolColumnTop;
        private Font _toolColumnFont;
        private bool _winAutoCreate;
        private bool _showHint;
        private bool _showToolHint;
        private bool _showToolBar;
        private bool _showToolColumn;
        private bool _showToolWin;
        private bool _showToolTooltip;
        private bool _showMainStatusBar;
        private bool _showPanelTreeView;
        private bool _saveColumnWidth;
        private bool _isTitleBarVisible;
        private bool _isBoundsSaved;
        private int _setting1;
        private int _setting2;
        private int _setting3;
        private int _setting4 = 30;

        public TabPageSettings()
        {
        }

        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int CellAlignment
        {
        	[utils.settings.XmlValueCoverter("tp1", typeof(int), 1)]
        	get { return this._topTableLeft; }
        	[utils.settings.XmlValueCoverter("tp1", typeof(int), 2)]
        	set { this._topTableLeft = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int HeaderAlignment
        {
        	[utils.settings.XmlValueCoverter("tp2", typeof(int), 1)]
        	get { return this._bottomTableLeft; }
        	[utils.settings.XmlValueCoverter("tp2", typeof(int), 2)]
        	set { this._bottomTableLeft = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(guicore.controls.element.ContentAlignmentTypeConverter))]
        public int TotalAlignment
        {
        	[utils.settings.XmlValueCoverter("tp3", typeof(int), 1)]
        	get { return this._toolColumnTop; }
        	[utils.settings.XmlValueCoverter("tp3", typeof(int), 2)]
        	set { this._toolColumnTop = value; }
        }

        public Font CellFont
        {
        	[utils.settings.FontConverter("tp4", 1)]
        	get { return this._topTableFont; }
        	[utils.settings.FontConverter("tp4", 2)]
        	set { this._topTableFont = value; }
        }

        public Font HeaderFont
        {
        	[utils.settings.FontConverter("tp5", 1)]
        	get { return this._bottomTableFont; }
        	[utils.settings.FontConverter("tp5", 2)]
        	set { this._bottomTableFont = value; }
        }

        public Font TotalFont
        {
        	[utils.settings.FontConverter("tp6", 1)]
        	get { return this._toolColumnFont; }
        	[utils.settings.FontConverter("tp6", 2)]
        	set { this._toolColumnFont = value; }
        }

        public bool ShowPrices
        {
        	[utils.settings.XmlValueCoverter("tp7", typeof(bool), 1)]
        	get { return this._showHint; }
        	[utils.settings.XmlValueCoverter("tp7", typeof(bool), 2)]
        	set { this._showHint = value; }
        }

        public bool ShowBars
        {
        	[utils.settings.XmlValueCoverter("tp8", typeof(bool), 1)]
        	get { return this._showToolBar; }
        	[utils.settings.XmlValueCoverter("tp8", typeof(bool), 2)]
        	set { this._showToolBar = value; }
        }

        public bool ShowColoring
        {
        	[utils.settings.XmlValueCoverter("tp9", typeof(bool), 1)]
        	get { return this._showToolHint; }
        	[utils.settings.XmlValueCoverter("tp9", typeof(bool), 2)]
        	set { this._showToolHint = value; }
        }

        public bool ShowHeader
        {
        	[utils.settings.XmlValueCoverter("tp10", typeof(bool), 1)]
        	get { return this._isTitleBarVisible; }
        	[utils.settings.XmlValueCoverter("tp10", typeof(bool), 2)]
        	set { this._isTitleBarVisible = value; }
        }

        public bool ShowTotal
        {
        	[utils.settings.XmlValueCoverter("tp11", typeof(bool), 1)]
        	get { return this._showMainStatusBar; }
        	[utils.settings.XmlValueCoverter("tp11", typeof(bool), 2)]
        	set { this._showMainStatusBar = value; }
        }

        public bool ShowGrid
        {
        	[utils.settings.XmlValueCoverter("tp12", typeof(bool), 1)]
        	get { return this._showToolColumn; }
        	[utils.settings.XmlValueCoverter("tp12", typeof(bool), 2)]
        	set { this._showToolColumn = value; }
        }

        public bool EnableSorting
        {
        	[utils.settings.XmlValueCoverter("tp13", typeof(bool), 1)]
        	get { return this._showToolWin; }
        	[utils.settings.XmlValueCoverter("tp13", typeof(bool), 2)]
        	set { this._showToolWin = value; }
        }

        public bool EnableEditing
        {
        	[utils.settings.XmlValueCoverter("tp14", typeof(bool), 1)]
        	get { return this._winAutoCreate; }
        	[utils.settings.XmlValueCoverter("tp14", typeof(bool), 2)]
        	set { this._winAutoCreate = value; }
        }

        public bool EnableSelecting
        {
        	[utils.settings.XmlValueCoverter("tp15", typeof(bool), 1)]
        	get { return this._showToolTooltip; }
        	[utils.settings.XmlValueCoverter("tp15", typeof(bool), 2)]
        	set { this._showToolTooltip = value; }
        }

        public bool EnableDragDrop
        {
        	[utils.settings.XmlValueCoverter("tp16", typeof(bool), 1)]
        	get { return this._showPanelTreeView; }
        	[utils.settings.XmlValueCoverter("tp16", typeof(bool), 2)]
        	set { this._showPanelTreeView = value; }
        }

        public bool EnableColumnFiltering
        {
        	[utils.settings.XmlValueCoverter("tp17", typeof(bool), 1)]
        	get { return this._saveColumnWidth; }
        	[utils.settings.XmlValueCoverter("tp17", typeof(bool), 2)]
        	set { this._saveColumnWidth = value; }
        }

        public bool AutoShrink
        {
        	[utils.settings.XmlValueCoverter("tp18", typeof(bool), 1)]
        	get { return this._isBoundsSaved; }
        	[utils.settings.XmlValueCoverter("tp18", typeof(bool), 2)]
        	set { this._isBoundsSaved = value; }
        }

        public int HeaderHeight
        {
        	[utils.settings.XmlValueCoverter("tp19", typeof(int), 1)]
        	get { return this._setting1; }
        	[utils.settings.XmlValueCoverter("tp19", typeof(int), 2)]
        	set { this._setting1 = value; }
        }

        public int ItemHeight
        {
        	[utils.settings.XmlValueCoverter("tp20", typeof(int), 1)]
        	get { return this._setting2; }
        	[utils.settings.XmlValueCoverter("tp20", typeof(int), 2)]
        	set { this._setting2 = value; }
        }

        public int SlippedShowBars
        {
        	[utils.settings.XmlValueCoverter("tp21", typeof(int), 1)]
        	get { return this._setting3; }
        	[utils.settings.XmlValueCoverter("tp21", typeof(int), 2)]
        	set { this._setting3 = value; }
        }

        public int SlippedShowPrices
        {
        	[utils.settings.XmlValueCoverter("tp22", typeof(int), 1)]
        	get { return this._setting4; }
        	[utils.settings.XmlValueCoverter("tp22", typeof(int), 2)]
        	set { this._setting4 = value; }
        }
        public object Clone()
        {
            var copy = new TabPageSettings
            {
                _topTableLeft = _topTableLeft,
                _bottomTableLeft = _bottomTableLeft,
                _toolColumnTop = _toolColumnTop,
                _isBoundsSaved = _isBoundsSaved,
                _showMainStatusBar = _showMainStatusBar,
                _saveColumnWidth = _saveColumnWidth,
                _showToolTooltip = _showToolTooltip,
                _showPanelTreeView = _showPanelTreeView,
                _topTableFont = _topTableFont != null ? (Font)_topTableFont.Clone() : null,
                _isTitleBarVisible = _isTitleBarVisible,
                _bottomTableFont = _bottomTableFont != null ? (Font)_bottomTableFont.Clone() : null,
                _setting1 = _setting1,
                _setting2 = _setting2,
                _showHint = _showHint,
                _showToolHint = _showToolHint,
                _showToolWin = _showToolWin,
                _showToolBar = _showToolBar,
                _winAutoCreate = _winAutoCreate,
                _showToolColumn = _showToolColumn,
                _toolColumnFont = _toolColumnFont != null ? (Font)_toolColumnFont.Clone() : null,
                _setting4 = _setting4,
                _setting3 = _setting3,
            };
            return copy;
        }
    }
}
