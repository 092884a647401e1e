using interfaces;
using System.Collections.Generic;
using System.Drawing;
using controls.settings;
using core.scripting;
using utils.settings;
using System.Windows.Forms;
using controls;

namespace App.Charting
{
    internal class ChartItemCollection : IWidget, IPlaceable, IPaintable
    {
        internal const int MaxItems = 5;
        SeriesDataWrapper _anaLogic;
        List<Color> _colors;
        List<int> _widths;
        List<int> _lineStyles;
        List<Pen> _lines;
        List<Pen> _linesMini;

        #region Private Handlers
        float _lineMax;

        List<IWidget> _children;

        #endregion
        static IWidget _cursorItem = null;
        internal static string DefaultTitle = "msgDramaticScaleChannel_";
        bool _hasRuler;
        bool _drawLines;
        ChartDataModel _dataModel;
        bool _showLabels;
        List<int> _levels;
        bool _dragging;
        bool _userCreation;
        Pen _dashPen;
        #region Public Properties


        public override string ToString()
        {
            return _anaLogic.ToString();
        }
        #endregion
    }
}
