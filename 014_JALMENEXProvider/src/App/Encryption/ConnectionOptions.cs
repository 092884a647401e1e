using System;
using utils.settings;

namespace App.Encryption
{
    // The JALMENEX part of a connection's settings (Connection.OrdersSettings); the server address, login and
    // password are the connection's own.
    [ClassConverter("jxopt", typeof(ConnectionOptions))]
    public class ConnectionOptions : ICloneable
    {
        private string account = "";

        // the trading account to log on to; empty: the login's first account
        public string Account
        {
            get { return account; }
            set { account = value ?? ""; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
