using System;
using System.Collections.Generic;

using controls;
using controls.element;
using controls.settings;
using utils;
using utils.resources;
using utils.settings;

using System.Drawing;
using System.Windows.Forms;
using interfaces;
using System.Drawing.Drawing2D;

namespace App.Charting
{
  /// <summary>
  /// Panel which shows a chart with its toolbars: x-axis with date/ time and y-axis with values.
  /// </summary>
  internal partial class ChartPanel : UserControl, ILocalizable
  {
    #region Data members private.
    /// <summary>
    /// ControlPointNone is -1, outside the 1..3 range of the other control-point constants, so it
    /// cannot be mistaken for a real point.
    /// </summary>
    private const int UpdateInterval = 1800000;
    private const int ControlPointNone = -1;
    private const int ControlPointFirst = 1;
    private const int ControlPointSecond = 2;
    private const int ControlPointThird = 3;
    private const int MarginSize = 2;
    /// <summary>
    /// These bounds are internal so PeriodPickerForm can clamp the bar amount to the same range,
    /// 3..256000.
    /// </summary>
    internal const int MinBarCount = 3;
    internal const int MaxBarCount = 256000;
    /// <summary>
    /// These are the largest values with one and two decimal digits.
    /// </summary>
    private const int SingleDigitLimit = 9;
    private const int DoubleDigitLimit = 99;
    private System.ComponentModel.IContainer components;
    // Toolbars.
    private ToolStrip toolStrip;
    private ToolStripButton toolButton_settings;
    private ToolStripButton toolButton_reset;
    private ToolStripButton toolButton_moveTo;
    private ToolStripButton toolButton_refresh;
    private ToolStrip toolStripNavigation;
    private ChartRenderResources dynamicButtons;
    // General properties.
    private int ibardistance;  // Bardistance in pixels.
    private Rectangle Forminconrect;
    private Rectangle Formminorgrid;
    private int clickcpt;  // Indicate control-point where the mousedown event took effect.
    private Mode actualcontrolpoint;
    // Deleters.
    private EventHandler m_deleter;
    private ChartControl chartControl;
    private ChartRenderer renderer;
    private SeriesDataWrapper seriesData;
    // Canvas/ Graphics.
    private Bitmap drawingbitmap;
    private Graphics drawingsurface;
    private Bitmap bufferbitmap;
    private Graphics buffersurface;
    private IntPtr bitmapHandle;
    private IntPtr bufferHandle;
    private Rectangle NormalForm;
    private int imaxnumbars;
    private int ifirstbar;
    private int ilastbar;
    private DateTime startDate;
    private DateTime endDate;
    private DateTime cursorDate;
    private Mode mode;
    private TimestampCache timestampCache;
    private TimeSpan period;
    private int cursorX;
    private int cursorY;
    private double scaleFactor;
    private int visibleFrom;
    private int visibleTo;
    private List<IInteractiveWidget> multicharts;  // Keep track of the charts to draw.
    private IntPtr surfaceHdc;
    private IntPtr bufferHdc;
    private Point mouseDownPoint;
    private Point mouseMovePoint;
    private int dragOffset;
    private int updateCount;
    #endregion
    #region Overrides.
    // Dispose resources.
    protected override void Dispose(bool disposing)
    {
      // Components are released only on an explicit Dispose, not from the finalizer path.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);

      // This runs whether or not disposing is true, so it also runs when Dispose(false) comes from
      // the finalizer.
      this.dispose();
    }

    protected override void OnCreateControl()
    {
      // UserControl raises Load from the base call, so Load handlers run before the chart is
      // initialized.
      base.OnCreateControl();
      this.InitializeChart();
    }
    #endregion

    #region Properties.
    ///<summary> Returns/ sets the backcolor. Very useful when changing/ loading style settings. </summary>
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;

        // Semi-transparent color contrasting with the backcolor.
        Color contrast = Color.FromArgb(110, ChartDefaults.GetContrastColor(value, 43));

        // dynamicButtons must already be assigned whenever BackColor is set.
        this.dynamicButtons.BackColor = contrast;
      }
    }
    #endregion

    #region Methods Localisation.
    public void Localize(string locale)
    {
      // Tooltip texts are assigned again on every call, so calling this again refreshes them.
      this.toolButton_refresh.ToolTipText = ResourceConverter.GetString(StringDecryptor.DecryptString008(), new object[0]);
      this.toolButton_reset.ToolTipText = ResourceConverter.GetString(StringDecryptor.DecryptString007(), new object[0]);
      this.toolButton_moveTo.ToolTipText = ResourceConverter.GetString(StringDecryptor.DecryptString005(), new object[0]);
      this.toolButton_settings.ToolTipText = ResourceConverter.GetString(StringDecryptor.DecryptString006(), new object[0]);
    }
    #endregion

    #region Delegates.
    private delegate void SafeDeleter();
    #endregion
  }
}
