namespace App.Charting
{
  /// <summary>
  /// Binds a widget to an index.
  /// </summary>
  internal class SeriesBinding
  {
    private IWidget widget;
    private int index;

    #region Constructor.
    /// <summary>
    /// The widget and index are stored as given, and a null widget is not rejected.
    /// </summary>
    internal SeriesBinding(IWidget widget, int index)
    {
      this.widget = widget;
      this.index = index;
    }
    #endregion
  }
}
