namespace utils.Zlib
{
    /// <summary>
    /// The zlib stream an InflateState belongs to.
    /// </summary>
    internal sealed class ZStream
    {
    }
}
