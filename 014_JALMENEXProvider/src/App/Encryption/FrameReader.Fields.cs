using System;
using System.IO;
using System.Threading;
using core.messages;
using utils;
using utils.net;

namespace App.Encryption
{
    internal partial class FrameReader :
        IDisposable
    {
        #region interface for enter point of the rdp protocol by subsid

        public void Dispose()
        {
            disposed = true;
            DropSocket();
        }      
        #endregion

        #region private

        private const int RECEIVE_BUFFER_SIZE = 8192;
        private const int RETRY_COUNT = 10;
        internal const int WriteBufferSize = 16384;
        private System.Threading.Thread receiveThread;
        private int bufferOffset;
        private bool receiving;
        protected System.IO.Stream Stream;
        private utils.IBufferedProcessor processor;
        private bool connected;
        private utils.net.ConnectState connectState;
        private readonly object syncRcv;
        private int receiveBufferSize;
        private byte[] receiveBuffer;
        private string rcvString;
        private int numIoByte;
        private utils.net.IEncorder encoder;
        private readonly object syncSnd;
        private System.Text.StringBuilder stringBuilder;
        private utils.net.DataBuffer inBuffer;
        private byte[] sendBuffer;
        private bool disposed = false;
     
        private static readonly byte[] HEADER = new byte[] { 254, 0, 0 };

        #endregion
    }
}
