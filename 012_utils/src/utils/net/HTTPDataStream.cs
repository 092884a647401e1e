/*
 * Queues byte arrays and writes each one to a wrapped stream on the BufferedProcessor worker
 * thread, flushing after every write. A failed write only marks the object disconnected, after
 * which Send stops queueing. Dispose stops the worker and then flushes and closes the stream,
 * ignoring any errors.
 */
using System;
using System.IO;

namespace utils.net
{
    public class HTTPDataStream : utils.BufferedProcessor
    {
        private Stream stream;
        private bool connected = true;
        private object lockCtx = new object();
        private int maxCount = 5000;

        public HTTPDataStream(Stream context, string name) : base(name)
        {
            stream = context;
            connected = true;
        }

        protected override void OnProcess(object message)
        {
            try
            {
                byte[] buffer = (byte[])message;
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
            }
            catch (Exception)
            {
                Connected = false;
            }
        }

        public bool Connected
        {
            get
            {
                bool ret;
                lock (lockCtx)
                {
                    ret = connected;
                }
                return ret;
            }
            set
            {
                lock (lockCtx)
                {
                    connected = value;
                }
            }
        }

        public int MaxCount
        {
            get
            {
                return maxCount;
            }
        }

        public bool Send(byte[] message)
        {
            // The && short-circuits, so nothing is queued once disconnected. The push happens
            // before the limit check: with 4999 items waiting, the message is still queued, but
            // Send returns false because the count is now 5000.
            bool result = Connected && base.Push(message) < maxCount;
            return result;
        }

        public override void Dispose()
        {
            base.Dispose();
            try
            {
                stream.Flush();
            }
            catch (Exception)
            { }//we just try a close and don't care
            try
            {
                stream.Close();
            }
            catch (Exception)
            { }//we just try a close and don't care
        }
    }
}
