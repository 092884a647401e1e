using System;

using controls;
using controls.element;
using controls.settings;

using utils;
using utils.resources;
using utils.settings;

using System.Windows.Forms;

namespace App.Charting
{
  /// <summary>
  /// Settings for the charts.
  /// </summary>
  [ClassConverterAttribute("culs", typeof(CultureSettings)), SettingsAttribute("culs", typeof(CultureSettings))]
  internal class CultureSettings : SettingsBase
  {
    /// <summary>
    /// The cached values start at DateTime.MinValue and 0, so anything reading them must allow for
    /// those unset defaults.
    /// </summary>
    private DateTime cacheddt_min = DateTime.MinValue;
    private DateTime cacheddt_max = DateTime.MinValue;
    private DateTime cacheddt_delete = DateTime.MinValue;
    private double cachedpercentage_der_min = 0;
    private double cachedpercentage_der_max = 0;
    private double cachedpercentage_der_delete = 0;
    private double TEMP_PERCENTAGESTORAGE = 0.4;

    #region Constructor.
    /// <summary>
    /// The public parameterless constructor lets the type be created from the type registered in
    /// its attributes.
    /// </summary>
    public CultureSettings()
      : base()
    {
    }
    #endregion
  }
}
