/*
 * Holds chart-wide options, such as period, bar count and spacing, template, scrolling, which
 * extras are shown, scale side and direction, font, colours, the main series and the pane
 * settings. Each value has a public Get/Set pair tagged with a short key for the settings
 * converters, the getters marked HiddenProperty, plus an internal property over the same field for
 * code. Clone copies the object member by member and then replaces the pane array with clones of
 * its entries.
 */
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
    private bool autoScroll;
    private int selectedPeriod;
    private bool showVolume;
    private int barDistance;
    private int topMargin;
    private int rightMargin;
    private int bottomMargin;
    private ICloneable mainSeries;
    private bool scaleLeft;
    private bool invertScale;
    private int barCount;
    private ICloneable[] panes;
    private ICloneable[] studies;
    /// <summary>
    /// Info box, crosshair, grid and last price start switched on.
    /// </summary>
    private bool showInfoBox = true;
    /// <summary>
    /// -1 is the starting template number.
    /// </summary>
    private int selectedTemplate = -1;
    private bool showCrosshair = true;
    /// <summary>
    /// Each new instance creates its own 8-point font.
    /// </summary>
    private Font font = new Font(StringDecryptor.DecryptString330(), 8f);
    private Color foreColor = Color.Black;
    private Color backColor = Color.White;
    /// <summary>
    /// The same default grid colour that ChartRenderer starts with.
    /// </summary>
    private Color gridColor = ChartDefaults.GridColor;
    private int gridWidth = 1;
    private bool showGrid = true;
    private bool showLastPrice = true;
    #endregion

    #region Accessors.
    /// <summary>
    /// Getter and setter of one value share a key ("chp" here) and differ only in the GET_METHOD or
    /// SET_METHOD tag; the same pattern holds for every pair below.
    /// </summary>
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
      return barCount;
    }

    [XmlValueCoverter("chc", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetBarCount(int value)
    {
      barCount = value;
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
      return autoScroll;
    }

    [XmlValueCoverter("chas", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetAutoScroll(bool value)
    {
      autoScroll = value;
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
      return showInfoBox;
    }

    [XmlValueCoverter("chtb", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetInfoBox(bool value)
    {
      showInfoBox = value;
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
      return showGrid;
    }

    [XmlValueCoverter("chg", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetGrid(bool value)
    {
      showGrid = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chl", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetLastPrice()
    {
      return showLastPrice;
    }

    [XmlValueCoverter("chl", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetLastPrice(bool value)
    {
      showLastPrice = value;
    }

    [HiddenProperty]
    [XmlValueCoverter("chls", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetScaleLeft()
    {
      return scaleLeft;
    }

    [XmlValueCoverter("chls", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetScaleLeft(bool value)
    {
      scaleLeft = value;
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
      return barDistance;
    }

    [XmlValueCoverter("chbd", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetBarDistance(int value)
    {
      barDistance = value;
    }

    /// <summary>
    /// The font goes through FontConverter under "chf"; the stored Font object itself is returned.
    /// </summary>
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

    /// <summary>
    /// Colours go through ColorConverter rather than XmlValueCoverter.
    /// </summary>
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

    /// <summary>
    /// The main series is a single cloneable object handled by ObjectConverter.
    /// </summary>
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

    /// <summary>
    /// Panes are an array of cloneable objects handled by ObjectArrayConverter.
    /// </summary>
    [HiddenProperty]
    [ObjectArrayConverter("chps", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
    public ICloneable[] GetPanes()
    {
      return panes;
    }

    [ObjectArrayConverter("chps", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetPanes(ICloneable[] value)
    {
      panes = value;
    }

    /// <summary>
    /// The internal properties read and write the same fields as the Get/Set pairs, so a change
    /// through either is seen by the other.
    /// </summary>
    internal int Period
    {
      get { return selectedPeriod; }
      set { selectedPeriod = value; }
    }

    internal int BarCount
    {
      get { return barCount; }
      set { barCount = value; }
    }

    internal int Template
    {
      get { return selectedTemplate; }
      set { selectedTemplate = value; }
    }

    internal bool AutoScroll
    {
      get { return autoScroll; }
      set { autoScroll = value; }
    }

    internal bool ShowVolume
    {
      get { return showVolume; }
      set { showVolume = value; }
    }

    internal bool ShowInfoBox
    {
      get { return showInfoBox; }
      set { showInfoBox = value; }
    }

    internal bool ShowCrosshair
    {
      get { return showCrosshair; }
      set { showCrosshair = value; }
    }

    internal bool ShowGrid
    {
      get { return showGrid; }
      set { showGrid = value; }
    }

    internal bool ShowLastPrice
    {
      get { return showLastPrice; }
      set { showLastPrice = value; }
    }

    internal bool ScaleLeft
    {
      get { return scaleLeft; }
      set { scaleLeft = value; }
    }

    internal int BarDistance
    {
      get { return barDistance; }
      set { barDistance = value; }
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
      get { return panes; }
      set { panes = value; }
    }

    #endregion

    #region Constructor.
    /// <summary>
    /// Leaves every field at its initializer: numbers without one are 0, and panes and main series
    /// are null.
    /// </summary>
    public SeriesOptions()
    {
    }
    #endregion

    #region Methods.
    public object Clone()
    {
      // MemberwiseClone shares reference fields with the original: the font, the main series and
      // the studies array are the same objects in both.
      SeriesOptions clone = (SeriesOptions)MemberwiseClone();
      // Only a non-empty pane array is rebuilt; a null or empty one stays shared.
      if (panes != null && panes.Length > 0)
      {
        ICloneable[] copy = new ICloneable[panes.Length];
        for (int i = 0; i < panes.Length; i++)
          copy[i] = panes[i] == null ? null : (ICloneable)panes[i].Clone();
        clone.panes = copy;
      }
      return clone;
    }
    #endregion
  }
}
