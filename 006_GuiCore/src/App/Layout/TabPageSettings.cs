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
