using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using core.connection;

namespace App.Encryption
{
    internal partial class ConnectionSettings
    {
        // The settings of one logon from the core's connection: the server address is its OrdersServerURL ("host:port").
        internal static ConnectionSettings Create(__Connection connection)
        {
            IPEndPoint endPoint = FrameReader.ParseEndPoint(connection.getOrdersServerURL());
            if (endPoint == null) return null;
            ConnectionOptions options = connection.getOrderSettings() as ConnectionOptions;
            return new ConnectionSettings(endPoint, connection.getLogin(), connection.getPassword(), options != null ? options.Account : "",
                connection.getOrdersServerURL(), connection.TimeOut, "", "", "", connection.getOrdersSSL(), 0, 0, "", "", "", "", "", "", "", "");
        }

        internal IPEndPoint EndPoint
        {
            get { return endPoint; }
        }

        internal bool Secure
        {
            get { return secure; }
        }

        internal string Login
        {
            get { return login; }
        }

        internal string Password
        {
            get { return password; }
            set { password = value; }
        }

        internal string Account
        {
            get { return account; }
        }

        internal int Timeout
        {
            get { return timeout; }
        }

        // server's clock at logon, against ours
        internal void SetServerTime(DateTime serverUtc)
        {
            lastTicks = serverUtc.Ticks;
            timeOffset = serverUtc == DateTime.MinValue ? 0 : serverUtc.Ticks - DateTime.UtcNow.Ticks;
        }

        internal DateTime ToServerTime(DateTime utc)
        {
            return DaylightTimeZone.Instance.ToLocalTime(new DateTime(utc.Ticks + timeOffset, DateTimeKind.Utc));
        }

        private static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private partial class AsyncWebRequest
        {
            private void Run(object state)
            {
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e)
                {
                    response = e.Response as HttpWebResponse;
                }
                completed.Set();
            }
        }
    }
}
