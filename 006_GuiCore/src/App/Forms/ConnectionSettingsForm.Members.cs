using System;
using System.Collections.Generic;
using System.Windows.Forms;

using controls.settings;
using core;
using core.connection;
using utils.resources;

namespace App.Forms
{
	/// <summary>
	/// Editing of the connection list (new connection of an available protocol, its properties, delete, active or not)
	/// and of the proxy of the session
	/// </summary>
	internal partial class ConnectionSettingsForm
	{
		/// <summary>
		/// A connection of the list while it is edited: applied on OK / Apply
		/// </summary>
		private class ConnectionEntry
		{
			internal Connection Original;
			internal __Connection Settings;
			internal bool Active;

			public override string ToString()
			{
				string text = Settings.getName() + " (" + Settings.getOrdersVendor() + ")";
				return Active ? "* " + text : text;
			}
		}

		private ConnectionList FConnections;
		private readonly List<ConnectionEntry> FEntries = new List<ConnectionEntry>();
		private readonly List<Connection> FRemoved = new List<Connection>();
		private bool FLoaded;

		/// <summary>
		/// The connection list edited; the main window's one when not set
		/// </summary>
		internal ConnectionList Connections
		{
			get
			{
				if (FConnections == null && Configuration.MainForm.Instance != null)
				{
					FConnections = Configuration.MainForm.Instance.ProgramApplication.ConnectionList;
				}
				return FConnections;
			}
			set { FConnections = value; }
		}

		/// <summary>
		/// The default settings the plug-in of the protocol gives for a new connection ("get_connection_settings");
		/// null when no plug-in serves the protocol
		/// </summary>
		private ICloneable GetControlCategoryAttribute(string protocol)
		{
			core.interfaces.GetConnectionSettingsArgs args = new core.interfaces.GetConnectionSettingsArgs(protocol);
			ResourceConverter.DoAction(this, GetConnectionSettingsAction, args);
			return args.DefaultSettings;
		}

		/// <summary>Action the provider plug-ins answer with the default settings of their protocol</summary>
		internal const string GetConnectionSettingsAction = "get_connection_settings";

		/// <summary>
		/// The proxy fields are editable when the proxy is used
		/// </summary>
		private void ProxyEnabled(object sender, EventArgs e)
		{
			bool enabled = chProxyEnabled.Checked;
			FieldA.Enabled = enabled;
			ipAddress.Enabled = enabled;
			FieldN.Enabled = enabled;
			ipName.Enabled = enabled;
			FieldP.Enabled = enabled;
			ipPort.Enabled = enabled;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadEntries();
		}

		private void LoadEntries()
		{
			if (FLoaded)
			{
				return;
			}
			FLoaded = true;
			if (FSettings != null)
			{
				ipAddress.Text = FSettings.ProxyAddress;
				ipName.Text = FSettings.ProxyUser;
				ipPort.Text = FSettings.ProxyPassword;
			}
			ConnectionList list = Connections;
			if (list != null)
			{
				foreach (Connection connection in list)
				{
					ConnectionEntry entry = new ConnectionEntry();
					entry.Original = connection;
					entry.Settings = (__Connection)connection.Settings;
					entry.Active = list.ActiveConnection.Contains(connection);
					FEntries.Add(entry);
				}
			}
			FillList(null);
			if (cbProtocolList.Items.Count > 0)
			{
				cbProtocolList.SelectedIndex = 0;
			}
			UpdateButtons();
		}

		private void FillList(ConnectionEntry selected)
		{
			ipElements.BeginUpdate();
			ipElements.Items.Clear();
			foreach (ConnectionEntry entry in FEntries)
			{
				ipElements.Items.Add(entry);
			}
			ipElements.EndUpdate();
			if (selected != null)
			{
				ipElements.SelectedItem = selected;
			}
			else if (ipElements.Items.Count > 0)
			{
				ipElements.SelectedIndex = 0;
			}
		}

		private void UpdateButtons()
		{
			bool selected = ipElements.SelectedItem != null;
			imgProperties.Enabled = selected;
			imgDeleteElement.Enabled = selected;
			imgNewElement.Enabled = cbProtocolList.SelectedItem != null;
		}

		private void ipElements_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void cbProtocolList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// A double click makes the connection active (connected at the login) or not
		/// </summary>
		private void ipElements_DoubleClick(object sender, EventArgs e)
		{
			ConnectionEntry entry = ipElements.SelectedItem as ConnectionEntry;
			if (entry != null)
			{
				entry.Active = !entry.Active;
				FillList(entry);
			}
		}

		/// <summary>
		/// A connection of the chosen protocol, with the protocol's default settings, named uniquely
		/// </summary>
		private void imgNewElement_Click(object sender, EventArgs e)
		{
			string protocol = cbProtocolList.SelectedItem as string;
			if (protocol == null)
			{
				return;
			}
			__Connection settings = new __Connection();
			settings.setName(UniqueName(protocol));
			settings.setOrdersVendor(protocol);
			settings.setAutoReconnect(true);
			settings.setOrdersUseLoginPwd(false);
			settings.setOrderSettings(GetControlCategoryAttribute(protocol));
			__Connection edited = EditSettings(settings);
			if (edited == null)
			{
				return;
			}
			ConnectionEntry entry = new ConnectionEntry();
			entry.Settings = edited;
			entry.Active = true;
			FEntries.Add(entry);
			FillList(entry);
		}

		private string UniqueName(string protocol)
		{
			for (int i = 1; ; i++)
			{
				string name = i == 1 ? protocol : protocol + " " + i;
				bool used = false;
				foreach (ConnectionEntry entry in FEntries)
				{
					if (entry.Settings.getName() == name)
					{
						used = true;
						break;
					}
				}
				if (!used)
				{
					return name;
				}
			}
		}

		private void imgProperties_Click(object sender, EventArgs e)
		{
			ConnectionEntry entry = ipElements.SelectedItem as ConnectionEntry;
			if (entry == null)
			{
				return;
			}
			__Connection edited = EditSettings(entry.Settings);
			if (edited != null)
			{
				entry.Settings = edited;
				FillList(entry);
			}
		}

		/// <summary>
		/// Opens the settings editor on a copy of the connection settings; the edited copy, or null when cancelled
		/// </summary>
		private __Connection EditSettings(__Connection settings)
		{
			List<ICloneable> list = new List<ICloneable>();
			list.Add(settings);
			using (PropertiesEditorScr editor = new PropertiesEditorScr(imgProperties.Text, list))
			{
				editor.Style = Style;
				if (editor.ShowDialog(this) == DialogResult.OK && editor.SettingsList.Count > 0)
				{
					return editor.SettingsList[0] as __Connection;
				}
			}
			return null;
		}

		private void imgDeleteElement_Click(object sender, EventArgs e)
		{
			ConnectionEntry entry = ipElements.SelectedItem as ConnectionEntry;
			if (entry == null)
			{
				return;
			}
			FEntries.Remove(entry);
			if (entry.Original != null)
			{
				FRemoved.Add(entry.Original);
			}
			FillList(null);
			UpdateButtons();
		}

		private void imgOK_Click(object sender, EventArgs e)
		{
			ApplySettings();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void imgCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void imgApply_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		/// <summary>
		/// Writes the proxy into the session settings and the edited connections into the connection list
		/// </summary>
		private void ApplySettings()
		{
			if (!FActiveSettings)
			{
				return;
			}
			if (FSettings != null)
			{
				FSettings.ProxyEnabled = chProxyEnabled.Checked;
				FSettings.ProxyAddress = ipAddress.Text;
				FSettings.ProxyUser = ipName.Text;
				FSettings.ProxyPassword = ipPort.Text;
				FSettings.ProxyAuthorization = ipName.Text.Length > 0;
			}
			ConnectionList list = Connections;
			if (list == null)
			{
				return;
			}
			foreach (Connection removed in FRemoved)
			{
				removed.Disconnect();
				list.Remove(removed.Name);
			}
			FRemoved.Clear();
			foreach (ConnectionEntry entry in FEntries)
			{
				Connection connection = entry.Original;
				if (connection == null)
				{
					connection = new Connection(FSettings);
					connection.Settings = entry.Settings;
					if (list.Add(connection) == null)
					{
						continue;
					}
					entry.Original = connection;
				}
				else if (connection.Name != entry.Settings.getName())
				{
					// the list keeps its connections by name
					list.Remove(connection.Name);
					connection.Settings = entry.Settings;
					list.Add(connection);
				}
				else
				{
					connection.Settings = entry.Settings;
				}
				bool active = list.ActiveConnection.Contains(connection);
				if (entry.Active && !active)
				{
					list.ActiveConnection.Add(connection);
				}
				else if (!entry.Active && active)
				{
					list.ActiveConnection.Remove(connection);
				}
			}
		}
	}
}
