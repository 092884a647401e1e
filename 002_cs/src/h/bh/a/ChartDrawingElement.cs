using System.Collections.Generic;
using System.Drawing;
using controls.settings;
using utils.settings;
using core.data;
using System.Windows.Forms;
using controls;
using core.scripting;

namespace App.Charting
{
    internal class ChartDrawingElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int HandleSize = 4;
        private Color _color = Color.Red;
        Pen _pen;
        Pen _pen2;
        float _width;
        int _style;
        int _lineIndex;
        int _pointIndex;

        string _titleText;
        string _nameText;
        string _descrText;

        ChartDataModel _dataModel;

        List<PricePoint> _items;
        PricePoint _anchor;

        bool _createOrDelete;
        bool _notifyReadyToDelete;
        bool _readyToDelete = false;
        bool _dragging = false;
        Point _dragStart;

        bool _userCreation;

        #region Public Properties

        #endregion
    }
}
