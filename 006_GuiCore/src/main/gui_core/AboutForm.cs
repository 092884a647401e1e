using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using core;
using core.commands;
using core.connection;
using core.utils;

using interfaces;

using utils;

using utils.resources;
using ResourceConverter=utils.resources.ResourceConverter;

using Crownwood.DotNetMagic.Common;

using controls.element;
using ColorEvent = controls.element.basic_grid.ColorEvent;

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
		
		private DynamicInvoker invoker = new DynamicInvoker(1, -1, false);
		private MyButton btnTest;
		private IWorkSpace workSpace = null;
		private ConnectionList connectList;
		private SessionSettings settings;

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
						string tip = "";
						for (int i = 0; i < connectList.ActiveConnection.Count; i++)
						{
							Connection conn = connectList.ActiveConnection[i];
							string s = Helper.GetConnectionHint(conn.Settings, settings);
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
						invoker.Invoke(new TooltipTextSetter(SetGridCellsToolTip), new object[] { tip });
					}
					base.OnMouseMove(e);
					return;
				}
			}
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
				this.richTextBox1.BackColor = this.BackColor;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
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
			Init(connectList);
		}

		#endregion
	}
}
