using System;
using System.Drawing;

using utils.settings;
using controls.settings;

namespace App.Charting
{
  /// <summary>
  /// Options of a chart and its series.
  /// </summary>
  [ClassConverterAttribute("chse_", typeof(SeriesOptions))]
  internal class SeriesOptions : ICloneable
  {
    #region Data members.
    private bool autoScale;
    private int selectedPeriod;
    private bool showVolume;
    private int leftMargin;
    private int topMargin;
    private int rightMargin;
    private int bottomMargin;
    private ICloneable mainSeries;
    private bool logScale;
    private bool invertScale;
    private int seriesCount;
    private ICloneable[] series;
    private ICloneable[] studies;
    private bool showToolbar = true;
    private int selectedTemplate = -1;
    private bool showCrosshair = true;
    private Font font = new Font(StringDecryptor.DecryptString330(), 8f);
    private Color foreColor = Color.Black;
    private Color backColor = Color.White;
    private Color gridColor = ChartDefaults.GridColor;
    private int gridWidth = 1;
    private bool showDateAxis = true;
    private bool showValueAxis = true;
    #endregion

    #region Accessors.
    [HiddenProperty]
    [XmlValueCoverter("chp", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetPeriod()
    {
      return selectedPeriod;
    }

    [XmlValueCoverter("chp", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetPeriod(int value)
    {
      selectedPeriod = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chc", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetBarCount()
    {
      return seriesCount;
    }

    [XmlValueCoverter("chc", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetBarCount(int value)
    {
      seriesCount = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("cht", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetTemplate()
    {
      return selectedTemplate;
    }

    [XmlValueCoverter("cht", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetTemplate(int value)
    {
      selectedTemplate = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chas", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetAutoScroll()
    {
      return autoScale;
    }

    [XmlValueCoverter("chas", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetAutoScroll(bool value)
    {
      autoScale = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chv", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetVolume()
    {
      return showVolume;
    }

    [XmlValueCoverter("chv", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetVolume(bool value)
    {
      showVolume = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chtb", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetInfoBox()
    {
      return showToolbar;
    }

    [XmlValueCoverter("chtb", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetInfoBox(bool value)
    {
      showToolbar = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chx", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetCrosshair()
    {
      return showCrosshair;
    }

    [XmlValueCoverter("chx", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetCrosshair(bool value)
    {
      showCrosshair = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chg", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetGrid()
    {
      return showDateAxis;
    }

    [XmlValueCoverter("chg", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetGrid(bool value)
    {
      showDateAxis = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chl", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetLastPrice()
    {
      return showValueAxis;
    }

    [XmlValueCoverter("chl", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetLastPrice(bool value)
    {
      showValueAxis = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chls", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetScaleLeft()
    {
      return logScale;
    }

    [XmlValueCoverter("chls", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetScaleLeft(bool value)
    {
      logScale = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chis", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetInverted()
    {
      return invertScale;
    }

    [XmlValueCoverter("chis", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetInverted(bool value)
    {
      invertScale = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chbd", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetBarDistance()
    {
      return leftMargin;
    }

    [XmlValueCoverter("chbd", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetBarDistance(int value)
    {
      leftMargin = value;
    }

    [HiddenProperty]
    [FontConverter("chf", XmlValueCoverterAttribute.GET_METHOD)]
    public Font GetFont()
    {
      return font;
    }

    [FontConverter("chf", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetFont(Font value)
    {
      font = value;
    }

    [HiddenProperty]
    [ColorConverter("chfc", XmlValueCoverterAttribute.GET_METHOD)]
    public Color GetForeColor()
    {
      return foreColor;
    }

    [ColorConverter("chfc", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetForeColor(Color value)
    {
      foreColor = value;
    }

    [HiddenProperty]
    [ColorConverter("chbc", XmlValueCoverterAttribute.GET_METHOD)]
    public Color GetBackColor()
    {
      return backColor;
    }

    [ColorConverter("chbc", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetBackColor(Color value)
    {
      backColor = value;
    }

    [HiddenProperty]
    [ColorConverter("chgc", XmlValueCoverterAttribute.GET_METHOD)]
    public Color GetGridColor()
    {
      return gridColor;
    }

    [ColorConverter("chgc", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetGridColor(Color value)
    {
      gridColor = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chgw", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetGridWidth()
    {
      return gridWidth;
    }

    [XmlValueCoverter("chgw", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetGridWidth(int value)
    {
      gridWidth = value;
    }

    [HiddenProperty]
    [ObjectConverter("chm", XmlValueCoverterAttribute.GET_METHOD)]
    public ICloneable GetMainSeries()
    {
      return mainSeries;
    }

    [ObjectConverter("chm", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetMainSeries(ICloneable value)
    {
      mainSeries = value;
    }

    [HiddenProperty]
    [ObjectArrayConverter("chps", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
    public ICloneable[] GetPanes()
    {
      return series;
    }

    [ObjectArrayConverter("chps", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetPanes(ICloneable[] value)
    {
      series = value;
    }

    internal int Period
    {
      get { return selectedPeriod; }
      set { selectedPeriod = value; }
    }

    internal int BarCount
    {
      get { return seriesCount; }
      set { seriesCount = value; }
    }

    internal int Template
    {
      get { return selectedTemplate; }
      set { selectedTemplate = value; }
    }

    internal bool AutoScroll
    {
      get { return autoScale; }
      set { autoScale = value; }
    }

    internal bool ShowVolume
    {
      get { return showVolume; }
      set { showVolume = value; }
    }

    internal bool ShowInfoBox
    {
      get { return showToolbar; }
      set { showToolbar = value; }
    }

    internal bool ShowCrosshair
    {
      get { return showCrosshair; }
      set { showCrosshair = value; }
    }

    internal bool ShowGrid
    {
      get { return showDateAxis; }
      set { showDateAxis = value; }
    }

    internal bool ShowLastPrice
    {
      get { return showValueAxis; }
      set { showValueAxis = value; }
    }

    internal bool ScaleLeft
    {
      get { return logScale; }
      set { logScale = value; }
    }

    internal int BarDistance
    {
      get { return leftMargin; }
      set { leftMargin = value; }
    }

    internal Font Font
    {
      get { return font; }
      set { font = value; }
    }

    internal Color ForeColor
    {
      get { return foreColor; }
      set { foreColor = value; }
    }

    internal Color BackColor
    {
      get { return backColor; }
      set { backColor = value; }
    }

    internal Color GridColor
    {
      get { return gridColor; }
      set { gridColor = value; }
    }

    internal int GridWidth
    {
      get { return gridWidth; }
      set { gridWidth = value; }
    }

    internal ICloneable MainSeries
    {
      get { return mainSeries; }
      set { mainSeries = value; }
    }

    internal ICloneable[] Panes
    {
      get { return series; }
      set { series = value; }
    }

    #endregion

    #region Constructor.
    public SeriesOptions()
    {
    }
    #endregion

    #region Methods.
    public object Clone()
    {
      SeriesOptions clone = (SeriesOptions)MemberwiseClone();
      if (series != null && series.Length > 0)
      {
        ICloneable[] copy = new ICloneable[series.Length];
        for (int i = 0; i < series.Length; i++)
          copy[i] = series[i] == null ? null : (ICloneable)series[i].Clone();
        clone.series = copy;
      }
      return clone;
    }
    #endregion
  }
}
