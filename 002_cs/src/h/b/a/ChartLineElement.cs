using System.Drawing;
using controls.settings;
using utils.settings;
using core.data;
using System.Windows.Forms;
using controls;
using core.scripting;

namespace App.Charting
{
    internal class ChartLineElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int HitTolerance = 4;
        private Color _color = Color.Red;
        Pen _pen;
        Pen _pen2;
        float _width;
        int _style;
        int _pointIndex;

        string _titleText;
        string _nameText;
        string _descrText;
        int _shortenValue;

        ChartDataModel _dataModel;
        PricePoint _anchor;

        bool _createOrDelete;
        bool _dragging = false;

        bool _extended = false;
        bool _extendedLeft = false;
        Point _dragStart;
        #region Public Properties

        #endregion
    }
}
