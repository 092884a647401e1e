/*
 * Captures a connection list's state as a flat snapshot for storage: the constructor copies each
 * connection's settings object, the names of the active connections, the save-credentials flag
 * and, only when that flag is set, the login and password. Clone builds a new snapshot with its
 * own arrays and a cloned copy of each connection settings entry.
 */
using System;
using System.Collections.Generic;
using core.connection;
using utils.settings;


namespace States
{
    /// <summary>
    /// Summary description for ConnectionSettings.
    /// </summary>
    [ClassConverter("cnlst", typeof (ConnectionSettings))]
    internal partial class ConnectionSettings : ICloneable
    {
        private __Connection[] save_connection__;
        private string[] save_activeConnections;
        private bool save_saveLoginPassword;
        private string save_login;
        private string save_password;

        /// <summary>
        /// Each connection's Settings is cast to __Connection, so an entry whose Settings is
        /// another type throws InvalidCastException.
        /// </summary>
        internal ConnectionSettings(ConnectionList from)
        {
            var connection__ = new List<__Connection>();
            for (int ki = 0; ki < from.Count; ki++)
                connection__.Add((__Connection) from[ki].Settings);
            var activeConnections = new List<string>();
            for (int i = 0; i < from.ActiveConnection.Count; i++)
                activeConnections.Add(from.ActiveConnection[i].Name);
            save_connection__ = connection__.ToArray();
            save_activeConnections = activeConnections.ToArray();
            // When credentials are not to be saved, empty strings are stored rather than the real
            // values, so after this constructor the login and password fields are never null.
            if (from.SaveLoginPassword)
            {
                save_login = from.Login;
                save_password = from.Password;
            }
            else
            {
                save_login = "";
                save_password = "";
            }
            save_saveLoginPassword = from.SaveLoginPassword;
        }

        /// <summary>
        /// Leaves both arrays and both strings null and the flag false; Clone starts from this
        /// state.
        /// </summary>
        public ConnectionSettings()
        {
        }

        public object Clone()
        {
            var s = new ConnectionSettings();
            // A null array stays null in the copy; a non-null one gets a new array of the same
            // length, so changing one snapshot's array does not change the other's.
            if (save_activeConnections != null)
            {
                s.save_activeConnections = new string[save_activeConnections.Length];
                save_activeConnections.CopyTo(s.save_activeConnections, 0);
            }
            if (save_connection__ != null)
            {
                s.save_connection__ = new __Connection[save_connection__.Length];
                for (int i = 0; i < s.save_connection__.Length; i++)
                    s.save_connection__[i] = (__Connection) save_connection__[i].Clone();
            }
            s.save_saveLoginPassword = save_saveLoginPassword;
            s.save_login = save_login;
            s.save_password = save_password;
            return s;
        }
    }
}
