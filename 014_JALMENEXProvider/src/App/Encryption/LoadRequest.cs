/*
 * Tracks one history load. Add appends parts of the answer, and then Complete or Fail ends the
 * load, signalling the event that Wait blocks on and calling the matching handler. The records
 * list is filled under a lock, so Add and the reading of results may run on different threads.
 */
using System.Collections.Generic;
using System.Threading;

namespace App.Encryption
{
    internal class LoadRequest
    {
        private string symbol;
        private int count;
        private string period;
        private interfaces.ILoadProgressInfo progressInfo;
        private object result;
        private MessageHandler failedHandler;
        private HistoryHandler loadedHandler;

        internal LoadRequest(string symbol, string period, int count, MessageHandler failedHandler, HistoryHandler loadedHandler, interfaces.ILoadProgressInfo progressInfo)
        {
            this.symbol = symbol;
            this.failedHandler = failedHandler;
            this.loadedHandler = loadedHandler;
            this.period = period;
            this.count = count;
            this.progressInfo = progressInfo;
            // Field initializers run before the constructor body, so result refers to the very
            // list that Add fills, and loadedHandler later receives that list.
            result = records;
        }

        private List<string[]> records = new List<string[]>();
        private ManualResetEvent done = new ManualResetEvent(false);
        private string error;

        internal string Symbol
        {
            get { return symbol; }
        }

        internal string Period
        {
            get { return period; }
        }

        internal int Count
        {
            get { return count; }
        }

        // the records received so far; null when the load failed
        internal List<string[]> Records
        {
            // Fail always sets error to at least an empty string, so after a failure this returns
            // null.
            get { return error == null ? records : null; }
        }

        internal string Error
        {
            get { return error; }
        }

        // a part of the answer: its records from index on
        internal void Add(string[][] part, int from)
        {
            lock (records)
            {
                // Entries before from are skipped: a part of five records with from = 1 adds four.
                for (int i = from; i < part.Length; i++) records.Add(part[i]);
            }
        }

        internal void Complete()
        {
            // The event is set before the handler runs, so a waiter is released even if the
            // handler throws.
            done.Set();
            if (loadedHandler != null) loadedHandler(result);
        }

        internal void Fail(string text)
        {
            error = text ?? "";
            done.Set();
            if (failedHandler != null) failedHandler(error);
        }

        internal bool Wait(int timeout)
        {
            // Returns false if neither Complete nor Fail has happened within timeout milliseconds.
            return done.WaitOne(timeout);
        }
    }
}
