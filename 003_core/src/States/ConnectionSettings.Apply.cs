using System;
using core.connection;
using utils.settings;

namespace States
{
    internal partial class ConnectionSettings
    {
        /// <summary>
        /// Makes the list hold the saved connections, the active ones and the saved login.
        /// </summary>
        internal void Apply(ConnectionList to)
        {
            to.Clear();
            if (save_connection__ != null)
            {
                foreach (__Connection c in save_connection__)
                {
                    Connection conn = new Connection(to.SessionSettings);
                    conn.Settings = c;
                    to.Add(conn);
                }
            }
            if (save_activeConnections != null)
            {
                foreach (string name in save_activeConnections)
                {
                    Connection conn = to[name];
                    if (conn != null && !to.ActiveConnection.Contains(conn))
                        to.ActiveConnection.Add(conn);
                }
            }
            to.SaveLoginPassword = save_saveLoginPassword;
            to.Login = save_login ?? "";
            to.Password = save_password ?? "";
        }

        #region serialized values

        [ArrayConverter("cns", typeof(__Connection), 1)]
        public __Connection[] getConnections()
        {
            return save_connection__;
        }
        [ArrayConverter("cns", typeof(__Connection), 2)]
        public void setConnections(__Connection[] value)
        {
            save_connection__ = value;
        }

        [ArrayConverter("act", typeof(string), 1)]
        public string[] getActiveConnections()
        {
            return save_activeConnections;
        }
        [ArrayConverter("act", typeof(string), 2)]
        public void setActiveConnections(string[] value)
        {
            save_activeConnections = value;
        }

        [XmlValueCoverter("slp", typeof(bool), 1)]
        public bool getSaveLoginPassword()
        {
            return save_saveLoginPassword;
        }
        [XmlValueCoverter("slp", typeof(bool), 2)]
        public void setSaveLoginPassword(bool value)
        {
            save_saveLoginPassword = value;
        }

        [PasswordConverter("lg", 1)]
        public string getLogin()
        {
            return save_login;
        }
        [PasswordConverter("lg", 2)]
        public void setLogin(string value)
        {
            save_login = value;
        }

        [PasswordConverter("pw", 1)]
        public string getPassword()
        {
            return save_password;
        }
        [PasswordConverter("pw", 2)]
        public void setPassword(string value)
        {
            save_password = value;
        }

        #endregion
    }
}
