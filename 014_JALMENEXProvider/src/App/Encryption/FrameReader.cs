using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using utils;
using utils.net;

namespace App.Encryption
{
    // The socket of the rdp protocol: frames of HEADER (254, body length big-endian) and a body whose first byte is
    // the message code. Received bodies go to the processor (the session) one by one.
    internal partial class FrameReader
    {
        private TcpClient client;

        // host names given to ParseEndPoint, by the end point they were resolved to
        private static readonly Dictionary<IPEndPoint, string> hostNames = new Dictionary<IPEndPoint, string>();

        internal FrameReader(IBufferedProcessor processor)
        {
            this.processor = processor;
            syncRcv = new object();
            syncSnd = new object();
            receiveBufferSize = RECEIVE_BUFFER_SIZE;
            sendBuffer = new byte[WriteBufferSize];
            connectState = ConnectState.Disconnected;
        }

        // "host:port" (a leading "scheme://" is ignored); null if it is not such an address
        internal static IPEndPoint ParseEndPoint(string address)
        {
            if (address == null) return null;
            address = address.Trim();
            int scheme = address.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0) address = address.Substring(scheme + 3);
            address = address.TrimEnd('/');
            int colon = address.LastIndexOf(':');
            int port;
            if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port) || port <= 0 || port > 65535) return null;
            string host = address.Substring(0, colon).Trim('[', ']');
            IPAddress ip;
            bool named = !IPAddress.TryParse(host, out ip);
            if (named)
            {
                try
                {
                    IPAddress[] list = Dns.GetHostAddresses(host);
                    ip = Array.Find(list, a => a.AddressFamily == AddressFamily.InterNetwork) ?? (list.Length > 0 ? list[0] : null);
                }
                catch (SocketException)
                {
                    ip = null;
                }
            }
            if (ip == null) return null;
            IPEndPoint endPoint = new IPEndPoint(ip, port);
            if (named)
            {
                lock (hostNames) hostNames[endPoint] = host;
            }
            return endPoint;
        }

        internal bool Connected
        {
            get { return connected; }
        }

        // connects and starts receiving; the error text, or null
        internal string Open(IPEndPoint endPoint, bool secure, int timeout)
        {
            lock (syncRcv)
            {
                DropSocket();
                disposed = false;
                connectState = ConnectState.Connecting;
                try
                {
                    TcpClient tcp = new TcpClient(endPoint.AddressFamily);
                    IAsyncResult result = tcp.BeginConnect(endPoint.Address, endPoint.Port, null, null);
                    if (!result.AsyncWaitHandle.WaitOne(timeout))
                    {
                        tcp.Close();
                        connectState = ConnectState.Disconnected;
                        return StringResources.DecodeTimeoutText();
                    }
                    tcp.EndConnect(result);
                    Stream stream = tcp.GetStream();
                    if (secure)
                    {
                        SslStream ssl = new SslStream(stream, false);
                        string targetHost;
                        lock (hostNames)
                        {
                            if (!hostNames.TryGetValue(endPoint, out targetHost)) targetHost = endPoint.Address.ToString();
                        }
                        ssl.AuthenticateAsClient(targetHost);
                        stream = ssl;
                    }
                    client = tcp;
                    Stream = stream;
                }
                catch (Exception e)
                {
                    connectState = ConnectState.Disconnected;
                    return e.Message;
                }
                // each connection reads into buffers of its own: a receive thread of a dropped socket may still be ending
                DataBuffer data = inBuffer = new DataBuffer(WriteBufferSize);
                byte[] bytes = receiveBuffer = new byte[receiveBufferSize];
                Stream opened = Stream;
                connected = true;
                connectState = ConnectState.Connected;
                receiving = true;
                receiveThread = new Thread(() => Receive(opened, data, bytes));
                receiveThread.IsBackground = true;
                receiveThread.Name = "rdp receive";
                receiveThread.Start();
                return null;
            }
        }

        internal void Close()
        {
            lock (syncRcv)
            {
                DropSocket();
            }
        }

        internal bool Write(int code, string text)
        {
            Stream stream = Stream;
            if (stream == null || !connected) return false;
            int length = EncodingHolder.Encoding.GetByteCount(text) + 1;
            if (length > 65535) return false;
            lock (syncSnd)
            {
                byte[] buffer = length + HEADER.Length <= sendBuffer.Length ? sendBuffer : new byte[length + HEADER.Length];
                Buffer.BlockCopy(HEADER, 0, buffer, 0, HEADER.Length);
                buffer[1] = (byte)(length >> 8);
                buffer[2] = (byte)length;
                buffer[3] = (byte)code;
                EncodingHolder.Encoding.GetBytes(text, 0, text.Length, buffer, HEADER.Length + 1);
                try
                {
                    stream.Write(buffer, 0, length + HEADER.Length);
                    return true;
                }
                catch (Exception)
                {
                    connected = false;
                    return false;
                }
            }
        }

        private void Receive(Stream stream, DataBuffer data, byte[] bytes)
        {
            try
            {
                while (receiving)
                {
                    numIoByte = stream.Read(bytes, 0, bytes.Length);
                    if (numIoByte <= 0) break;
                    data.Append(bytes, numIoByte);
                    while (data.Length >= HEADER.Length)
                    {
                        byte[] head = data.GetBytes(HEADER.Length);
                        if (head[0] != HEADER[0]) throw new IOException(string.Format(StringResources.DecodeUnknownFormat(), head[0]));
                        int length = (head[1] << 8) | head[2];
                        if (data.Length < HEADER.Length + length) break;
                        byte[] frame = data.GetBytes(HEADER.Length + length);
                        data.Remove(0, HEADER.Length + length);
                        if (length == 0) continue;
                        byte[] body = new byte[length];
                        Buffer.BlockCopy(frame, HEADER.Length, body, 0, length);
                        processor.Push(body);
                    }
                }
            }
            catch (Exception)
            {
            }
            if (Stream == stream)
            {
                connected = false;
                connectState = ConnectState.Disconnected;
            }
        }

        private void DropSocket()
        {
            receiving = false;
            connected = false;
            connectState = ConnectState.Disconnected;
            Stream stream = Stream;
            TcpClient tcp = client;
            Stream = null;
            client = null;
            if (stream != null) stream.Close();
            if (tcp != null) tcp.Close();
        }
    }
}
