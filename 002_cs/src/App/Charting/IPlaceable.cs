namespace App.Charting
{
    /// <summary>
    /// Something placed in a chart pane: it knows the pane's data model (its scales) and can be hidden.
    /// </summary>
    internal interface IPlaceable
    {
        ChartDataModel DataModel { get; set; }
        bool Visible { get; set; }
    }
}
