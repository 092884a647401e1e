using System;
using System.Drawing;

using utils.settings;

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
          copy[i] = series[i];
        clone.series = copy;
      }
      return clone;
    }
    #endregion
  }
}
