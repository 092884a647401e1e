using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
    internal class ChartShapeElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int MarkerSize = 4;
        private Color _color;
        Pen _pen;
        Pen _pen2;
        Pen _pen3;
        float _width;
        int _style;
        int _fontSize;
        Alignment _alignment;

        string _titleText;
        string _nameText;
        string _descrText;
        string _valueText;

        ChartDataModel _dataModel;
        int _firstIndex;
        int _lastIndex;
        double _startPrice;
        int _pointCount;
        int _selectedIndex;
        double _endPrice;

        SeriesDataWrapper _seriesData;
        Rectangle _bounds;
        PricePoint _startPoint;
        PricePoint _endPoint;
        List<PricePoint> _items;

        bool _createOrDelete;
        int _hoverIndex;
        bool _readyToDelete;
        bool _dragging;
        Point _dragStart;
        bool _userCreation;
    }
}
