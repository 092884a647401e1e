/*
 * A status-bar panel that shows one connection's state as an icon plus a response-time text, with
 * a tooltip and a context menu for that connection. The constructor subscribes to the connection's
 * connect, lost and message events, and Dispose unsubscribes the same handlers, so the panel has
 * to be disposed to let go of a connection that outlives it. Tick, called through ITickable,
 * refreshes the image and text from the connection; OnMouseEnter rebuilds the tooltip from the
 * connection settings; Localize fills in the title and menu texts, which the constructor leaves
 * empty.
 */
using System;
using System.Data;
using Crownwood.DotNetMagic.Controls;
using core.connection;
using core.utils;
using interfaces;
using System.Windows.Forms;
using System.Text;
using utils.resources;
using System.Drawing;

namespace App.Layout
{
    partial class ConnectionStatusPanel : StatusPanel, ITickable, ILocalizable
    {
        #region private fields

        private core.connection.Connection connection = null;
        private core.SessionSettings sessionSettings = null;
        private IWorkSpace ownerWorkSpace = null;
        private StatusBarControl statusBar = null;
        private ContextMenuStrip contextMenu = null;
        private ToolTip toolTip = null;

        private ToolStripLabel titleLabel = null;
        private ToolStripMenuItem reconnectItem = null;
        private ToolStripMenuItem disconnectItem = null;
        private ToolStripMenuItem autoReconnectItem = null;
        private ToolStripMenuItem propertiesItem = null;
        #endregion

        #region ctor
        /// <summary>
        /// conn and settings must not be null: conn is dereferenced right away, and settings is
        /// read on every mouse entry.
        /// </summary>
        public ConnectionStatusPanel(Connection conn, core.SessionSettings settings, IWorkSpace workSpace, StatusBarControl mainStatusBar)
        {
            statusBar = mainStatusBar;
            connection = conn;
            connection.OnConnectionLost += new EventHandler(Connection_ConnectionLost);
            connection.OnConnect += new EventHandler(Connection_Connect);
            connection.OnMessage += new core.connection.NewMessageDelegate(Connection_Message);
            sessionSettings = settings;
            ownerWorkSpace = workSpace;

            // Всплывающая подсказка
            toolTip = new ToolTip();
            toolTip.IsBalloon = true;
            toolTip.ToolTipIcon = ToolTipIcon.Info;

            // Размер на панели состояния
            Width = 30; // Задаётся вручную, иначе будет невозможно сделать его автоматически изменяемым
            AutoSize = false;
            // Width is fixed and AutoSize turned off so that the panel's own content-based sizing
            // controls the width.
            AutoSizing = StatusBarPanelAutoSize.Contents;

            // Контектсное меню
            contextMenu = new ContextMenuStrip();
            // All four command items share the MenuItem_Click handler; their Name values come from
            // string table entries and their Text is set later by Localize.
            contextMenu.Opening += new System.ComponentModel.CancelEventHandler(ContextMenu_Opening);

            // Надпись сверху
            titleLabel = new ToolStripLabel();
            titleLabel.Font = new Font(titleLabel.Font, FontStyle.Bold);
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            contextMenu.Items.Add(titleLabel);

            // "Переподключиться"
            reconnectItem = new ToolStripMenuItem();
            reconnectItem.Name = App.Forms.StringTable.DecodeText29508Len32();
            reconnectItem.Size = new System.Drawing.Size(275, 22);
            reconnectItem.Click += new System.EventHandler(MenuItem_Click);
            contextMenu.Items.Add(reconnectItem);

            // "Отключиться"
            disconnectItem = new ToolStripMenuItem();
            disconnectItem.Name = App.Forms.StringTable.DecodeText28862Len38();
            disconnectItem.Size = new System.Drawing.Size(275, 22);
            disconnectItem.Click += new System.EventHandler(MenuItem_Click);
            contextMenu.Items.Add(disconnectItem);

            // Переподключаться ли при каждом разрыве связи. Можно отключить.
            autoReconnectItem = new ToolStripMenuItem();
            autoReconnectItem.Name = App.Forms.StringTable.DecodeText28320Len44();
            autoReconnectItem.Size = new System.Drawing.Size(275, 22);
            autoReconnectItem.Click += new System.EventHandler(MenuItem_Click);
            // The check mark mirrors AutoReconnect as it stands when the panel is built.
            autoReconnectItem.Checked = connection.AutoReconnect;
            contextMenu.Items.Add(autoReconnectItem);

            // "Свойства"
            propertiesItem = new ToolStripMenuItem();
            propertiesItem.Name = App.Forms.StringTable.DecodeText27680Len52();
            propertiesItem.Size = new System.Drawing.Size(275, 22);
            propertiesItem.Click += new System.EventHandler(MenuItem_Click);
            contextMenu.Items.Add(propertiesItem);
        }
        #endregion

        #region public protected
        protected override void Dispose(bool disposing)
        {
            if (connection != null)
            {
                // Removing with new delegate instances works because delegates compare equal by
                // target and method, so these match the handlers added in the constructor.
                connection.OnMessage -= new core.connection.NewMessageDelegate(Connection_Message);
                connection.OnConnectionLost -= new EventHandler(Connection_ConnectionLost);
                connection.OnConnect -= new EventHandler(Connection_Connect);
            }
            base.Dispose(disposing);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (toolTip.Active)
            {
                toolTip.Hide(this);
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The tooltip is rebuilt on every entry so it reflects the current state and settings.
            if (sessionSettings.ShowToolTips)
            {
                toolTip.RemoveAll();

                // The settings are cast with as, so settings of another type reach the helper as
                // null; when the helper returns null, no tooltip is set.
                string tooltip = Helper.GetConnectionHint(connection.Settings as __Connection, sessionSettings);
                string title = ResourceConverter.GetString(App.Forms.StringTable.LoadText416()) + App.Forms.StringTable.LoadText114() + connection.Name;
                if (tooltip != null)
                {
                    // The tooltip is built as the localized state label, a separator, the state
                    // text resolved for the session locale, another separator, and then the
                    // connection hint.
                    tooltip = (ResourceConverter.GetString(App.Forms.StringTable.DecodeText22596Len44()) + App.Forms.StringTable.LoadText114() + (ResourceConverter.GetString(connection.Connected, new object[] { sessionSettings.Locale }))) + App.Forms.StringTable.LoadText224() + tooltip;

                    // Отображение скорости передачи данных, если есть эти данные
                    string responceTime = "";
                    // For example, -250 and 250 both give "250"; 15000 gives a fixed string table
                    // text; 0 and 25000 add nothing. Math.Abs throws OverflowException for
                    // int.MinValue.
                    int rt = Math.Abs(connection.ResponceTime);
                    if (rt > 0 && rt < 10000)
                    {
                        responceTime = rt.ToString();
                    }
                    else
                    {
                        if (rt >= 10000 && rt < 20000)
                        {
                            responceTime = App.Forms.StringTable.LoadText003();
                        }
                        else
                        {
                            responceTime = "";
                        }
                    }
                    if (responceTime != "")
                    {
                        // The response time is passed as a format argument to the resource lookup
                        // and appended after the hint.
                        tooltip = tooltip + (ResourceConverter.GetString(App.Forms.StringTable.DecodeText21706Len56(), new object[] { responceTime }));
                    }

                    toolTip.ToolTipTitle = title;
                    toolTip.SetToolTip(this, tooltip);
                }
            }
            base.OnMouseEnter(e);
        }
        #endregion

        #region ITickable Members

        public void Tick()
        {
            if (connection != null)
            {
                // The icon is looked up by connection state; when a state has no image, the
                // CONNECTING image is shown instead.
                Image image = (Image)(ResourceConverter.GetResource(connection.Connected));
                if (image != null)
                {
                    Image = image;
                }
                else
                {
                    Image = (Image)(ResourceConverter.GetResource(CONNECTED_STATE.CONNECTING));
                }
                // Unlike the tooltip, the thresholds here are: 2–9999 shows the number with a
                // suffix, 10000–19999 shows a fixed text, 0 shows another fixed text, and 1 or
                // 20000 and above show nothing. Any state other than CONNECTED clears the text.
                if (connection.Connected == CONNECTED_STATE.CONNECTED)
                {
                    // rt может быть отрицательным числом, если sync-сервер вернул неожиданные данные. Нельзя отображать такие числа
                    int rt = Math.Abs(connection.ResponceTime);
                    if (rt > 1 && rt < 10000)
                    {
                        Text = rt + App.Forms.StringTable.DecodeText20980Len4();
                    }
                    else
                    {
                        if (rt >= 10000 && rt < 20000)
                        {
                            Text = App.Forms.StringTable.LoadText003();
                        }
                        else
                        {
                            if (rt <= 0)
                            {
                                Text = App.Forms.StringTable.DecodeText20978Len6();
                            }
                            else
                            {
                                Text = "";
                            }
                        }
                    }
                }
                else
                {
                    Text = "";
                }
            }
        }

        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Only the title label lookup receives the locale argument. The tooltip title set here is
        /// replaced by the connection title on the next mouse entry that builds a tooltip.
        /// </summary>
        public void Localize(string locale)
        {
            toolTip.ToolTipTitle = ResourceConverter.GetString(App.Forms.StringTable.LoadText002());
            titleLabel.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText416(), locale) + App.Forms.StringTable.LoadText114() + connection.Name;
            reconnectItem.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText417());
            disconnectItem.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText418());
            autoReconnectItem.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText419());
            propertiesItem.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText420());
        }

        #endregion

        private delegate void ToolTipDelegate(string message, string caption, ToolTipIcon icon);
    }
}
