using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using guicore;
using controls.element;
using core.data;
using interfaces;
using utils.resources;

namespace Trading
{
	//The Chat Panel: sessions (one tab each), receiving and sending
	internal partial class ChatPanel
	{
		/// <summary>
		/// Creates the controls: the session tabs above, the message box and its buttons below
		/// </summary>
		private void OpenChat()
		{
			components = new System.ComponentModel.Container();
			m_splitContainer = new SplitContainer();
			m_tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
			m_panel = new Panel();
			m_messageTextBox = new RichTextBox();
			m_sendButton = new MyButton();
			m_cancelButton = new MyButton();

			m_splitContainer.SuspendLayout();
			SuspendLayout();

			m_tabControl.Dock = DockStyle.Fill;

			m_messageTextBox.Dock = DockStyle.Fill;
			m_messageTextBox.Multiline = true;
			m_messageTextBox.KeyDown += new KeyEventHandler(OnMessageKeyDown);

			m_sendButton.Dock = DockStyle.Top;
			m_sendButton.Height = 23;
			m_sendButton.Click += new EventHandler(OnSendClick);
			m_cancelButton.Dock = DockStyle.Top;
			m_cancelButton.Height = 23;
			m_cancelButton.Click += new EventHandler(OnCancelClick);

			m_panel.Dock = DockStyle.Right;
			m_panel.Width = 80;
			m_panel.Controls.Add(m_cancelButton);
			m_panel.Controls.Add(m_sendButton);

			m_splitContainer.Dock = DockStyle.Fill;
			m_splitContainer.Orientation = Orientation.Horizontal;
			m_splitContainer.Panel1.Controls.Add(m_tabControl);
			m_splitContainer.Panel2.Controls.Add(m_messageTextBox);
			m_splitContainer.Panel2.Controls.Add(m_panel);

			Controls.Add(m_splitContainer);
			Size = new Size(400, 300);
			m_splitContainer.SplitterDistance = 200;

			m_splitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Opens the general chat of a vendor
		/// </summary>
		private void OpenChat(string vendorName)
		{
			foreach (ChatSession session in Sessions)
			{
				if (session.VendorName == vendorName && string.IsNullOrEmpty(session.UserName))
				{
					return;
				}
			}
			AddTab(new ChatSession(vendorName, ControlPoint));
		}

		/// <summary>
		/// Opens the session of a message, or adds the message to its session
		/// </summary>
		private void OpenChat(ChatMessage message)
		{
			Crownwood.DotNetMagic.Controls.TabPage page = FindTab(message);
			if (page == null)
			{
				AddTab(new ChatSession(message, ControlPoint));
			}
			else
			{
				((ChatSession)page.Tag).AddMessage(message);
			}
		}

		/// <summary>
		/// Opens the general chat of a loaded cache and the sessions of its messages
		/// </summary>
		private void OpenChat(BaseDataCache dataCache, ChatMessage message)
		{
			if (message != null)
			{
				OpenChat(message);
				RefreshTabs();
				return;
			}
			OpenChat(dataCache.VendorName);
			foreach (object item in dataCache.TextMessagesList)
			{
				ChatMessage old = item as ChatMessage;
				if (old != null && FindTab(old) == null)
				{
					OpenChat(old);
				}
			}
			RefreshTabs();
		}

		/// <summary>
		/// Opens a private session with each user
		/// </summary>
		private void OpenPrivateChat(List<User> users)
		{
			if (users == null)
			{
				return;
			}
			foreach (User user in users)
			{
				bool found = false;
				foreach (ChatSession session in Sessions)
				{
					if (session.VendorName == user.VendorName && session.UserName == user.Login)
					{
						found = true;
					}
				}
				if (!found)
				{
					AddTab(new ChatSession(user, ControlPoint));
				}
			}
		}

		private List<ChatSession> Sessions
		{
			get
			{
				List<ChatSession> sessions = new List<ChatSession>();
				foreach (System.Windows.Forms.TabPage page in m_tabControl.TabPages)
				{
					sessions.Add((ChatSession)page.Tag);
				}
				return sessions;
			}
		}

		private Crownwood.DotNetMagic.Controls.TabPage FindTab(ChatMessage message)
		{
			foreach (Crownwood.DotNetMagic.Controls.TabPage page in m_tabControl.TabPages)
			{
				if (((ChatSession)page.Tag).Contains(message))
				{
					return page;
				}
			}
			return null;
		}

		private void AddTab(ChatSession session)
		{
			RichTextBox transcript = new RichTextBox();
			transcript.Dock = DockStyle.Fill;
			transcript.ReadOnly = true;
			Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(session.ToString());
			page.Tag = session;
			page.Controls.Add(transcript);
			m_tabControl.TabPages.Add(page);
		}

		/// <summary>
		/// Shows the titles and transcripts of the sessions
		/// </summary>
		private void RefreshTabs()
		{
			foreach (Crownwood.DotNetMagic.Controls.TabPage page in m_tabControl.TabPages)
			{
				ChatSession session = (ChatSession)page.Tag;
				page.Title = session.ToString();
				RichTextBox transcript = (RichTextBox)page.Controls[0];
				transcript.Text = session.Transcript;
				transcript.SelectionStart = transcript.TextLength;
				transcript.ScrollToCaret();
			}
		}

		/// <summary>
		/// A message arrived: it goes to its session, which opens when new
		/// </summary>
		private void OnAddTextMessage(BaseDataCache sender, ChatMessage message)
		{
			m_invoker.Invoke(new TextMessageDelegate(OpenChat), new object[] { sender, message });
		}

		/// <summary>
		/// Session of the selected tab
		/// </summary>
		internal ChatSession SelectedSession
		{
			get
			{
				System.Windows.Forms.TabPage page = m_tabControl.SelectedTab;
				return page != null ? (ChatSession)page.Tag : null;
			}
		}

		/// <summary>
		/// Sends the text of the message box in the selected session
		/// </summary>
		private void OnSendClick(object sender, EventArgs e)
		{
			ChatSession session = SelectedSession;
			string text = m_messageTextBox.Text.Trim();
			if (session == null || text.Length == 0)
			{
				return;
			}
			ResponseEventArgs response = session.Send(text);
			if (response != null && response.Code == 0)
			{
				m_messageTextBox.Clear();
			}
			else
			{
				GuiCore.ShowResultMessage(response, response != null ? response.Response : "", WorkSpace);
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			m_messageTextBox.Clear();
		}

		/// <summary>
		/// Ctrl+Enter sends the message
		/// </summary>
		private void OnMessageKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && e.Control)
			{
				OnSendClick(sender, e);
				e.Handled = true;
			}
		}
	}
}
