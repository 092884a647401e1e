namespace App.Charting
{
    /// <summary>When a data binding refreshes its chart: on every tick, or on a new bar only.</summary>
    internal enum Direction
    {
        TICK,
        BAR
    }

    /// <summary>Horizontal alignment of a label.</summary>
    internal enum Alignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>Side of a pane where its price scale stands.</summary>
    internal enum Stance
    {
        Left,
        Right
    }

    /// <summary>What a drag on the time axis does.</summary>
    internal enum Mode
    {
        None,
        Scrolling,
        Zooming
    }

    /// <summary>What the mouse is doing in a chart pane.</summary>
    internal enum Phase
    {
        Idle,
        Scrolling,
        Scaling,
        Drawing,
        Moving
    }
}
