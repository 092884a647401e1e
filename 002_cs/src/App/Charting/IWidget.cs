namespace App.Charting
{
    using interfaces;
    /// <summary>
    /// A series drawn from a data source (the instrument's bars or an indicator): it gives the value range of
    /// the bars in view, so that its pane can scale.
    /// </summary>
    internal interface IWidget
    {
        string Caption { get; }
        IDataCacheAccessProvider DataProvider { get; }
        bool GetMinMax(int from, int count, out double min, out double max);
    }
}
