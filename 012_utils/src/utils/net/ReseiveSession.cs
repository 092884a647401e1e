using System;
using System.Threading;
using System.Text;
using utils.net.servers;

namespace utils.net
{
	/// <summary>
	/// TcpClient Reseive Session Data Listener
	/// </summary>
    public class ReseiveSession : IDisposable
    {
        /// <summary>
        /// Default read buffer size. Equal 4096 bytes.
        /// </summary>
        public const int DEFAULT_READ_BUFFER_SIZE = 4096;

        /// <summary>
        /// Default maximum empty reads count.
        /// </summary>
        public const int DEFAULT_MAXREADS_COUNT = 10;

        /// <summary>
        /// Default Initial read data buffer size. Equal 16384 bytes.
        /// </summary>
        public const int INITIAL_DATA_BUFFER_SIZE = 16384;

        /// <summary>
        /// Size of the reading buffer in bytes.
        /// </summary>
        public int ReadBufferSize
        {
            set
            {
                readBufferSize = value;
                // The new array is swapped in under the same lock that getBuffer reads it with.
                lock (BUFFER_LOCKER) readBuffer = new byte[value];
            }
            get { return readBufferSize; }
        }

        private byte[] getBuffer()
        {
            byte[] result;
            lock (BUFFER_LOCKER) result = readBuffer;
            return result;
        }

        /// <summary>
        /// Data listening thread.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Starts the data listening thread.
        /// </summary>
        private void startingDataListener()
        {
            this.thread = new Thread(new ThreadStart(thread_run));
            // As a background thread it does not keep the process alive.
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        private IRequest request;
        public ReseiveSession(IRequest request)
        {
            this.request = request;
        }

        public void Start()
        {
            startingDataListener();
        }

        private void stopDataListening()
        {
            request.Close();

            // The request is closed before the join, and the join waits at most 5000 ms. Dispose
            // returns after that even if the listener thread is still running.
            this.thread.Join(5000);
        }

        /// <summary>
        /// Size of the reading buffer in bytes.
        /// </summary>
        private int readBufferSize = DEFAULT_READ_BUFFER_SIZE;

        /// <summary>
        /// Reading buffer.
        /// </summary>
        private byte[] readBuffer = new byte[DEFAULT_READ_BUFFER_SIZE];

        /// <summary>
        /// Current count of empty reads in a row.
        /// </summary>
        private int emptyReads = 0;

        /// <summary>
        /// Maximum empty reads count at the end of data.
        /// </summary>
        private int maxEmptyReads = DEFAULT_MAXREADS_COUNT;
        /// <summary>
        /// Maximum empty reads cout at the end of data.
        /// </summary>
        public int MaxEmptyReads
        {
            set { maxEmptyReads = value; }
            get { return maxEmptyReads; }
        }

        private void emptyDataBuffers()
        {
            lock (dataLocker)
            {
                textData.Length = 0;
                binaryData.Clear();
            }
        }

        private void thread_run()
        {
            try
            {
                OnStart(EventArgs.Empty);

                // Data left from an earlier run is dropped each time listening starts.
                emptyDataBuffers();

                // The loop ends on a negative Receive result, on too many empty reads in a row, or
                // on an exception. With the default limit of 10, the 11th zero-length read in a
                // row stops it. Any read with data resets the count.
                while (thread != null)
                {
                    // The buffer is fetched anew on each pass, so a ReadBufferSize change applies
                    // from the next Receive. A Receive already in progress keeps the old array.
                    byte[] buffer = getBuffer();

                    // Receive data buffer.
                    int readCount = request.Receive(buffer);

                    // If we read some data...
                    if (readCount > 0)
                    {
                        // Заполняем буфер блоками
                        Append(buffer, readCount);
                        // Zero empty reads count.
                        emptyReads = 0;
                    }
                    else if (readCount == 0)
                    {
                        // Stop after too many empty reads.
                        if ((++emptyReads) > maxEmptyReads)
                            break;
                    }
                    else if (readCount < 0) break;
                }
            }
            catch (Exception e)
            {
                // An exception ends listening. Only its message is written to the console.
                Console.WriteLine(
                    "Attention! An exception was thrown in ReportListener: {0}",
                    e.Message);
            }
            finally
            {
                // OnStop is always raised on the listener thread, including after an exception.
                OnStop(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires, when the data reading has stopped. 
        /// </summary>
        public event EventHandler OnStopEvent;

        /// <summary>
        /// Raises the OnStopEvent event.
        /// </summary>
        protected virtual void OnStop(EventArgs e)
        {
            if (OnStopEvent != null) OnStopEvent(this, e);
        }

        /// <summary>
        /// Fires, when the data reading has just started. 
        /// </summary>
        public event EventHandler OnStartEvent;

        IEncorder encoder = new Encoder(Encoding.UTF8);

        public IEncorder Encoder
        {
            get { return encoder; }
            set { encoder = value; }
        }

        /// <summary>
        /// Raises the OnStartEvent event.
        /// </summary>
        protected virtual void OnStart(EventArgs e)
        {
            if (OnStartEvent != null) OnStartEvent(this, e);
        }

        bool textMode = false;

        /// <summary>
        /// Gets or speciefies DataBuffer text mode
        /// </summary>
        public bool TextMode
        {
            get { lock (dataLocker)return textMode; }
            set { lock (dataLocker) textMode = value; }
        }

        /// <summary>
        /// Returns length of the received data.
        /// </summary>
        public int DataLength
        {
            // The length comes from the store the current mode selects. Changing TextMode does not
            // move data between the text and binary stores.
            get { lock (dataLocker)return textMode ? textData.Length : binaryData.Length; }
        }

        private void Append(byte[] buffer, int count)
        {
            lock (dataLocker)
            {
                if (textMode)
                {
                    // In text mode each received chunk is decoded on its own, and only its first
                    // count bytes are used.
                    textData.Append(encoder.ToString(buffer, count));
                }
                else binaryData.Append(buffer, count);
            }
            // This is raised after the data lock is released, so other threads are not blocked
            // while an override runs.
            OnAppendData();
        }

        protected virtual void OnAppendData()
        {
        }

        private readonly object BUFFER_LOCKER = new object();
        private object dataLocker = new object();
        private StringBuilder textData = new StringBuilder(INITIAL_DATA_BUFFER_SIZE);
        /// <summary>
        /// Binary read data buffer
        /// </summary>
        private DataBuffer binaryData = new DataBuffer(INITIAL_DATA_BUFFER_SIZE);
        /// <summary>
        /// Removes count of chars or bytes from the start of the received data. 
        /// </summary>
        public void CutData(int count)
        {
            lock (dataLocker)
            {
                // The count means chars in text mode and bytes in binary mode.
                if (textMode)
                    textData.Remove(0, count);
                else
                    binaryData.Remove(0, count);
            }
        }
        /// <summary>
        /// Returns a copy of the received text data. 
        /// </summary>
        public StringBuilder GetData()
        {
            lock (dataLocker)
            {
                // A copy is returned, so the caller's edits do not change the received text.
                StringBuilder buff = new StringBuilder(textData.Length);
                buff.Append(textData);
                return buff;
            }
        }
        public byte[] GetBinaryData()
        {
            lock (dataLocker)
                return binaryData.GetBytes();
        }

        public byte[] GetBinaryData(int count)
        {
            lock (dataLocker)
                return binaryData.GetBytes(count);
        }
        /// <summary>
        /// Returns a copy of the first count chars of the received text data. 
        /// </summary>
        public StringBuilder GetData(int count)
        {
            lock (dataLocker)
            {
                StringBuilder buff = new StringBuilder(binaryData.Length);
                int index;
                // The count is capped at the text length. For example, asking for 50 chars when 20
                // are held returns 20.
                if (count > textData.Length) count = textData.Length;
                for (index = 0; index < count; index++)
                    buff.Append(textData[index]);
                return buff;
            }
        }

        public virtual void Dispose()
        {
            stopDataListening();
        }
    }
}
