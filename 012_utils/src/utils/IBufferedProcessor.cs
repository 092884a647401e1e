using System;

namespace utils
{
    /// <summary>
    /// A queue whose items are handed one by one to the Process handlers on a thread of its own.
    /// </summary>
    public interface IBufferedProcessor : IDisposable
    {
        int Push(object what);
        int Count { get; }
        bool Enabled { get; set; }
        event ProcessEventDelegate Process;
    }
}
