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
    private int lineWidth = 1;
    private int lineStyle;
    private Color markerColor;
    private int markerWidth = 1;
    private int markerStyle;
    private int transparency = 100;
    private bool visible = true;

    #region Constructor.
    public SeriesStyleSettings()
    {
    }
    #endregion

    #region Overrides.
    public override object Clone()
    {
      return (SeriesStyleSettings)MemberwiseClone();
    }
    #endregion
  }
}
