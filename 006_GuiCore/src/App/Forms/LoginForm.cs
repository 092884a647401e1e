/*
 * A login dialog for the connections marked active in a shared connection list. The internal
 * constructor takes that list, the session settings and an optional workspace. It fills the login
 * box, the password box and the connection names from the list, then localizes the captions. Mouse
 * movement over two controls drives two balloon tooltips. The test button probes each connection's
 * server on a background thread and reports the results through the invoker. OK, Apply and closing
 * the form write the credentials back to the same list, and OK also starts connecting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Net.Sockets;

using core;
using core.connection;
using core.utils;

using interfaces;

using utils;

using utils.resources;
using ResourceConverter=utils.resources.ResourceConverter;

using Crownwood.DotNetMagic.Common;

using controls.element;

namespace App.Forms
{
	partial class LoginForm : StyledForm, ILocalizable
	{
		private delegate void TooltipTextSetter(string text);

		private Label label1;
		private Label label2;
		private CheckBox saveLoginPasswordCheckBox;
		private TextBox loginTextBox;
		private TextBox passwordTextBox;
		private Label passwordLabel;
		private RichTextBox richTextBox1;
		private Label version;
		private PictureBox pictureBox1;
		private LinkLabel link;
		private Label labelSpid;
		private Label lblName;
		private BlockedTextBox txtBlockedName;
		private MyButton ok;
		private MyButton apply;
		private MyButton cancel;
		private LinkLabel link1;
		
		/// <summary>
		/// Every tooltip update and the ping report go through this invoker, including calls made
		/// from the ping thread. OnClosed disposes it.
		/// </summary>
		private DynamicInvoker invoker = new DynamicInvoker(1, -1, false);
		private MyButton btnTest;
		private IWorkSpace workSpace = null;
		private ConnectionList connectList;
		private SessionSettings settings;

		/// <summary>
		/// These flags make a tooltip show once when the pointer enters its control, instead of on
		/// every mouse move. They are cleared when the pointer leaves.
		/// </summary>
		private bool isGridCellsToolTipShowing = false;
		private bool isBlockedLabelToolTipShowing = false;

		private ToolTip tooltipGridCells;
		private ToolTip tooltipBlocked;
		Thread pingThread;

		public LoginForm()
		{
			InitializeComponent();
		}

		public override string ToString()
		{
			return StringTable.DecodeText14074Len28();
		}

		/// <summary>
		/// Chaining to this() runs InitializeComponent first, so every control exists before it is
		/// used here. The workspace registration is undone in OnClosed.
		/// </summary>
		internal LoginForm(ConnectionList list, SessionSettings sets, IWorkSpace ws): this()
		{
			connectList = list;
			settings = sets;
			workSpace = ws;
			if (workSpace != null)
			{
				workSpace.AddForm(this);
			}
			
			pictureBox1.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText13686Len36());
			this.Icon = (Icon)ResourceConverter.GetResource(StringTable.LoadText076());
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			tooltipGridCells = new ToolTip();
			tooltipGridCells.IsBalloon = true;
			tooltipGridCells.ShowAlways = true;
			tooltipGridCells.ToolTipIcon = ToolTipIcon.Info;

			tooltipBlocked = new ToolTip();
			tooltipBlocked.IsBalloon = true;
			tooltipBlocked.ShowAlways = true;
			tooltipBlocked.ToolTipIcon = ToolTipIcon.Info;

	
			// Init runs again inside Localize below. Both runs read the same list, so the second
			// run only refreshes the values.
			Init(connectList);
			saveLoginPasswordCheckBox.Checked = list.SaveLoginPassword;

			string loc = sets.Locale;
			Localize(loc);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (settings.ShowToolTips)
			{
				if (txtBlockedName.Bounds.Contains(e.Location))
				{
					
					if (!isGridCellsToolTipShowing)
					{
						// The hints are joined with a separator. One is added only after a
						// non-null hint that is not the last. With three connections whose hints
						// are A, null and C, the result is A, separator, C. If every hint is
						// empty, no tooltip is shown.
						string tip = "";
						for (int i = 0; i < connectList.ActiveConnection.Count; i++)
						{
							Connection conn = connectList.ActiveConnection[i];
							string s = Helper.GetConnectionHint(conn.Settings as __Connection, settings);
							tip += s;
							if (s != null && i < connectList.ActiveConnection.Count - 1)
								tip += StringTable.LoadText224();
						}
						if (string.IsNullOrEmpty(tip))
						{
							base.OnMouseMove(e);
							return;
						}
						isGridCellsToolTipShowing = true;

						tooltipGridCells.RemoveAll();
						tooltipGridCells.ToolTipTitle = ResourceConverter.GetString(StringTable.LoadText002());
						// The flag is set before the tooltip is shown. Further moves inside the
						// box then return early without rebuilding the hint text.
						invoker.Invoke(new TooltipTextSetter(SetGridCellsToolTip), new object[] { tip });
					}
					base.OnMouseMove(e);
					return;
				}
			}
			// Unlike the connection hints, this tooltip does not depend on the ShowToolTips
			// setting.
			if (labelSpid.Bounds.Contains(e.Location))
			{
				if (!isBlockedLabelToolTipShowing)
				{
					string text = ResourceConverter.GetString(StringTable.DecodeText12328Len48());
					if (!string.IsNullOrEmpty(text))
					{
						isBlockedLabelToolTipShowing = true;

						tooltipBlocked.RemoveAll();
						tooltipBlocked.ToolTipTitle = ResourceConverter.GetHintString(StringTable.LoadText002());
						invoker.Invoke(new TooltipTextSetter(SetBlockedToolTip), new object[] { text });

					}
				}
			}
			else
			{
				if (isGridCellsToolTipShowing)
				{
					invoker.Invoke(new TooltipTextSetter(SetGridCellsToolTip), new object[] { "" });
				}
				isGridCellsToolTipShowing = false;

				if (isBlockedLabelToolTipShowing)
				{
					invoker.Invoke(new TooltipTextSetter(SetBlockedToolTip), new object[] { "" });
				}
				isBlockedLabelToolTipShowing = false;
			}
			base.OnMouseMove(e);
		}

		public override Crownwood.DotNetMagic.Common.VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				base.Style = value;
				// Keeps the rich text box background the same as the form background after each
				// style change.
				this.richTextBox1.BackColor = this.BackColor;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// The typed credentials are stored only when the checkbox is both visible and checked.
			// Otherwise only the flag is cleared, and the list's login and password keep their
			// earlier values.
			if (saveLoginPasswordCheckBox.Visible && saveLoginPasswordCheckBox.Checked)
			{
				connectList.SaveLoginPassword = true;
				connectList.Login = loginTextBox.Text;
				connectList.Password = passwordTextBox.Text;
			}
			else
			{
				connectList.SaveLoginPassword = false;
			}
			invoker.Dispose();

			if (pingThread != null)
			{
				pingThread.Interrupt();
				pingThread.Abort();
			}

			if (workSpace != null)
			{
				workSpace.RemoveForm(this);
			}

			base.OnClosed(e);
		}

		#region ILocalizable Members

		public void Localize(string locale)
		{
			string productName = ResourceConverter.GetString(StringTable.LoadText140());
			// The title combines the product name, the same string-table entry that ToString
			// returns, and a second resource string, joined by literal separators.
			this.Text = productName + StringTable.LoadText110() + ResourceConverter.GetString(StringTable.DecodeText14074Len28());
			this.Text += StringTable.DecodeText1690Len4() + ResourceConverter.GetString(StringTable.LoadText142()) + StringTable.DecodeText290Len2();

			richTextBox1.Text = ResourceConverter.GetString(StringTable.DecodeText12328Len38());

			lblName.Text = ResourceConverter.GetString(StringTable.DecodeText23588Len52());
			version.Text = ResourceConverter.GetString(StringTable.DecodeText22802Len36());
			label1.Text = ResourceConverter.GetString(StringTable.DecodeText22386Len34());
			label2.Text = ResourceConverter.GetString(StringTable.DecodeText13940Len34());
			passwordLabel.Text = ResourceConverter.GetString(StringTable.DecodeText21276Len36());
			btnTest.Text = ResourceConverter.GetString(StringTable.DecodeText20682Len28());
			saveLoginPasswordCheckBox.Text = ResourceConverter.GetString(StringTable.DecodeText20184Len34());
			link.Text = ResourceConverter.GetString(StringTable.DecodeText19550Len34());
			ok.Text = ResourceConverter.GetString(StringTable.DecodeText27732Len24());
			cancel.Text = ResourceConverter.GetString(StringTable.DecodeText19268Len22());
			link1.Text = ResourceConverter.GetString(StringTable.DecodeText18846Len22());
			// Init reloads the login and password boxes from the list. Any text typed but not yet
			// applied is replaced.
			Init(connectList);
		}

		#endregion

		#region Connections

		/// <summary>
		/// Shows the active connections and the saved login
		/// </summary>
		private void Init(ConnectionList list)
		{
			StringBuilder names = new StringBuilder();
			foreach (Connection conn in list.ActiveConnection)
			{
				if (names.Length > 0)
					names.Append(", ");
				names.Append(conn.Name);
			}
			txtBlockedName.Text = names.ToString();
			loginTextBox.Text = list.Login;
			// The stored password is shown only when saving is enabled. Otherwise the box is
			// cleared.
			passwordTextBox.Text = list.SaveLoginPassword ? list.Password : "";
		}

		private void SetGridCellsToolTip(string text)
		{
			if (string.IsNullOrEmpty(text))
				tooltipGridCells.Hide(this);
			else
				tooltipGridCells.Show(text, this, txtBlockedName.Left, txtBlockedName.Bottom);
		}

		private void SetBlockedToolTip(string text)
		{
			if (string.IsNullOrEmpty(text))
				tooltipBlocked.Hide(this);
			else
				tooltipBlocked.Show(text, this, labelSpid.Left, labelSpid.Bottom);
		}

		private void SetTestResult(string text)
		{
			MessageBox.Show(this, text, btnTest.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void ApplyLogin()
		{
			connectList.Login = loginTextBox.Text;
			connectList.Password = passwordTextBox.Text;
		}

		/// <summary>
		/// Measures how long the servers of the active connections take to accept a connection
		/// </summary>
		private void PingConnections()
		{
			StringBuilder result = new StringBuilder();
			// ToArray iterates over a snapshot, because this runs on a worker thread while the
			// list can change elsewhere.
			foreach (Connection conn in connectList.ActiveConnection.ToArray())
			{
				result.Append(conn.Name);
				result.Append(StringTable.LoadText114());
				string address = conn.OrdersServerURL;
				// The port is the text after the last colon. For "host:8080", colon is 4, the host
				// is "host" and the port is 8080. A missing colon (-1), a leading colon (0) or a
				// non-numeric port appends the raw address instead of probing it. A null address
				// appends nothing.
				int colon = address != null ? address.LastIndexOf(':') : -1;
				int port;
				if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port))
				{
					result.Append(address);
				}
				else
				{
					try
					{
						// The measured time covers name resolution and the TCP handshake. The
						// client is closed as soon as the connection succeeds.
						DateTime start = DateTime.Now;
						using (TcpClient client = new TcpClient())
						{
							client.Connect(address.Substring(0, colon), port);
						}
						result.Append((int)(DateTime.Now - start).TotalMilliseconds);
						result.Append(StringTable.DecodeText20980Len4());
					}
					catch (SocketException ex)
					{
						result.Append(ex.Message);
					}
					catch (ArgumentOutOfRangeException ex)
					{
						result.Append(ex.Message);
					}
				}
				result.Append(StringTable.LoadText224());
			}
			// The whole report is shown in one message box, titled with the test button's caption.
			invoker.Invoke(new TooltipTextSetter(SetTestResult), new object[] { result.ToString() });
		}

		#endregion

		#region Event handlers

		private void ok_Click(object sender, EventArgs e)
		{
			// The credentials are applied before BeginConnect so the connection attempt uses them.
			// DialogResult is set before Close so the caller sees OK.
			ApplyLogin();
			DialogResult = DialogResult.OK;
			connectList.BeginConnect();
			Close();
		}

		private void apply_Click(object sender, EventArgs e)
		{
			ApplyLogin();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			// Only one probe runs at a time, so clicks made while a test is running are ignored.
			// The thread is a background thread, so it does not keep the process alive.
			if (pingThread != null && pingThread.IsAlive)
				return;
			pingThread = new Thread(new ThreadStart(PingConnections));
			pingThread.IsBackground = true;
			pingThread.Start();
		}

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ResourceConverter.DoAction(this, StringTable.LoadText082(), new guicore.interfaces.GetHelpArgs(this, ResourceConverter.GetString(StringTable.LoadText088())));
		}

		private void link1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ConnectionSettingsForm form = new ConnectionSettingsForm(settings, workSpace);
			form.Connections = connectList;
			form.ShowDialog(this);
			// The settings dialog can change which connections are active, so the names are
			// reloaded. This also reloads the login and password boxes.
			Init(connectList);
		}

		#endregion
	}
}
