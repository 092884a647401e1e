using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using controls.settings;
using core.connection;
using core.messages;
using utils.resources;

namespace App.Layout
{
    /// <summary>
    /// The connection's events and the context menu of the connection status panel
    /// </summary>
    partial class ConnectionStatusPanel
    {
        private void Connection_ConnectionLost(object sender, EventArgs e)
        {
            RefreshState();
            if (sessionSettings != null && sessionSettings.ShowToolTips)
            {
                ShowBalloon(ResourceConverter.GetString(CONNECTED_STATE.CONNECTION_LOST),
                    ResourceConverter.GetString(App.Forms.StringTable.LoadText416()) + App.Forms.StringTable.LoadText114() + connection.Name,
                    ToolTipIcon.Warning);
            }
        }

        private void Connection_Connect(object sender, EventArgs e)
        {
            RefreshState();
        }

        /// <summary>
        /// A server text message without a chat sender (a notice of the server) is shown as a balloon over the panel.
        /// </summary>
        private void Connection_Message(string vendorName, core.messages.Message msg)
        {
            TextMessage text = msg as TextMessage;
            if (text == null || !string.IsNullOrEmpty(text.Sender) || string.IsNullOrEmpty(text.Text))
            {
                return;
            }
            ShowBalloon(text.Text, connection.Name, ToolTipIcon.Info);
        }

        private void RefreshState()
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new MethodInvoker(Tick));
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            Tick();
        }

        private void ShowBalloon(string message, string caption, ToolTipIcon icon)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new ToolTipDelegate(ShowBalloon), message, caption, icon);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            toolTip.ToolTipTitle = caption;
            toolTip.ToolTipIcon = icon;
            toolTip.Show(message, this, 0, -40, 5000);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
            {
                contextMenu.Show(this, e.Location);
            }
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Localize(sessionSettings != null ? sessionSettings.Locale : null);
            string state = connection.Connected;
            bool connected = state == CONNECTED_STATE.CONNECTED;
            bool connecting = state == CONNECTED_STATE.CONNECTING;
            reconnectItem.Enabled = !connecting;
            disconnectItem.Enabled = connected || connecting;
            autoReconnectItem.Checked = connection.AutoReconnect;
            propertiesItem.Enabled = !connected && !connecting;
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (sender == reconnectItem)
            {
                Connection conn = connection;
                ThreadPool.QueueUserWorkItem(delegate
                {
                    conn.Disconnect();
                    conn.Connect();
                    RefreshState();
                });
                RefreshState();
            }
            else if (sender == disconnectItem)
            {
                connection.Disconnect();
                RefreshState();
            }
            else if (sender == autoReconnectItem)
            {
                connection.AutoReconnect = !connection.AutoReconnect;
                autoReconnectItem.Checked = connection.AutoReconnect;
            }
            else if (sender == propertiesItem)
            {
                List<ICloneable> list = new List<ICloneable>();
                list.Add(connection.Settings);
                using (PropertiesEditorScr editor = new PropertiesEditorScr(propertiesItem.Text, list))
                {
                    editor.ApplyEvent += delegate(object s, ApplyEventArgs a) { connection.Settings = a.Settings; };
                    if (statusBar != null)
                    {
                        editor.Style = statusBar.Style;
                    }
                    if (editor.ShowDialog(FindForm()) == DialogResult.OK && editor.SettingsList.Count > 0)
                    {
                        connection.Settings = editor.SettingsList[0];
                    }
                }
            }
        }
    }
}
