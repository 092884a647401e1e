using System;

using controls.settings;

using utils.settings;

namespace App.Charting
{
  /// <summary>
  /// Format settings for the charts.
  /// </summary>
  [ClassConverterAttribute("cfs", typeof(FormatSettings)), SettingsAttribute("cfs", typeof(FormatSettings))]
  internal class FormatSettings : SettingsBase
  {
    /// <summary>
    /// The cached dates and percentages start at DateTime.MinValue and 0 until they are assigned.
    /// </summary>
    private DateTime cacheddt_min = DateTime.MinValue;
    private DateTime cacheddt_max = DateTime.MinValue;
    private double cachedpercentage_min = 0;
    private double cachedpercentage_max = 0;

    #region Constructor.
    /// <summary>
    /// Parameterless so the type can be created from its registered type.
    /// </summary>
    public FormatSettings()
      : base()
    {
    }
    #endregion
  }
}
