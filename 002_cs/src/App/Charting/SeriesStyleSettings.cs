/*
 * Holds the look of a series (colour, width, line style, visibility and a marker colour) for the
 * settings framework and for code. The public Get/Set pairs carry converter keys, the first four
 * also carry display name and category attributes, and the marker colour is marked hidden.
 * Internal properties over the same fields serve code, and Name goes through the base class's
 * GetName and SetName.
 */
using System.Drawing;

using controls.settings;

using utils.settings;

namespace App.Charting
{
  /// <summary>
  /// Visual settings of a series.
  /// </summary>
  [TabPageAttribute("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
  [ClassConverterAttribute("ists_", typeof(SeriesStyleSettings)), SettingsAttribute("ists_", typeof(SeriesStyleSettings))]
  internal class SeriesStyleSettings : LayoutSettings
  {
    private Color lineColor;
    /// <summary>
    /// Width starts at 1, the lowest value SetSeriesWidth lets through.
    /// </summary>
    private int lineWidth = 1;
    private int lineStyle;
    private Color markerColor;
    private int markerWidth = 1;
    private int markerStyle;
    private int transparency = 100;
    private bool visible = true;

    #region Accessors.
    [LocalizedDisplayName(1, "SeriesColor")]
    [LocalizedCategory(1, "SeriesCategory")]
    [ColorConverter("SeriesColor", XmlValueCoverterAttribute.GET_METHOD)]
    public Color GetSeriesColor()
    {
      return lineColor;
    }

    [ColorConverter("SeriesColor", XmlValueCoverterAttribute.SET_METHOD)]
    public void SetSeriesColor(Color value)
    {
      lineColor = value;
    }

    [LocalizedDisplayName(2, "SeriesWidth")]
    [LocalizedCategory(1, "SeriesCategory")]
    [XmlValueCoverter("SeriesWidth", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetSeriesWidth()
    {
      return lineWidth;
    }

    [XmlValueCoverter("SeriesWidth", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetSeriesWidth(int value)
    {
      // Width is clamped to 1 to 10: 0 becomes 1 and 15 becomes 10.
      lineWidth = System.Math.Max(1, System.Math.Min(10, value));
    }

    /// <summary>
    /// Edited with IndicatorMarkerEditor and converted by EightItemOptionConverter; the setter
    /// stores the value as given.
    /// </summary>
    [LocalizedDisplayName(3, "LineStyle")]
    [LocalizedCategory(1, "SeriesCategory")]
    [System.ComponentModel.Editor(typeof(IndicatorMarkerEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverterWrapper(typeof(EightItemOptionConverter))]
    [XmlValueCoverter("LineStyle", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
    public int GetSeriesStyle()
    {
      return lineStyle;
    }

    [XmlValueCoverter("LineStyle", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetSeriesStyle(int value)
    {
      lineStyle = value;
    }

    [LocalizedDisplayName(4, "SeriesVisible")]
    [LocalizedCategory(1, "SeriesCategory")]
    [XmlValueCoverter("SeriesVisible", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
    public bool GetSeriesVisible()
    {
      return visible;
    }

    [XmlValueCoverter("SeriesVisible", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetSeriesVisible(bool value)
    {
      visible = value;
    }

    /// <summary>
    /// Marked hidden but still read and written under its own converter key.
    /// </summary>
    [HiddenProperty]
    [XmlValueCoverter("SeriesMarkerColor", typeof(Color), XmlValueCoverterAttribute.GET_METHOD)]
    public Color GetSeriesMarkerColor()
    {
      return markerColor;
    }

    [XmlValueCoverter("SeriesMarkerColor", typeof(Color), XmlValueCoverterAttribute.SET_METHOD)]
    public void SetSeriesMarkerColor(Color value)
    {
      markerColor = value;
    }

    internal Color Color
    {
      get { return lineColor; }
      set { lineColor = value; }
    }

    /// <summary>
    /// EdgeColor is another name for the marker colour.
    /// </summary>
    internal Color EdgeColor
    {
      get { return markerColor; }
      set { markerColor = value; }
    }

    internal int LineWidth
    {
      get { return lineWidth; }
      // Stores the value without the 1 to 10 clamp that SetSeriesWidth applies.
      set { lineWidth = value; }
    }

    internal int LineStyle
    {
      get { return lineStyle; }
      set { lineStyle = value; }
    }

    internal bool Visible
    {
      get { return visible; }
      set { visible = value; }
    }

    internal string Name
    {
      get { return GetName(); }
      set { SetName(value); }
    }

    #endregion

    #region Constructor.
    public SeriesStyleSettings()
    {
    }
    #endregion

    #region Overrides.
    public override object Clone()
    {
      // Every field declared in this class is a value type, so the copy shares none of them with
      // the original.
      return MemberwiseClone();
    }
    #endregion
  }
}
