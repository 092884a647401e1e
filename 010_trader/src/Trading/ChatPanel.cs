/*
 * Shows chat conversations as tabs in a panel and keeps them in sync with incoming text messages.
 * Each constructor opens the starting chats: one per active vendor, one for a received message, or
 * a private chat with chosen users. It then refreshes the tabs. Each tab page carries a
 * ChatSession in its Tag and a RichTextBox as its first control, which shows that session's
 * transcript. The panel subscribes to the control point's text-message event while connected to
 * the core and unsubscribes on disconnect. A ChatSession holds one conversation (vendor, other
 * user's login, messages) and sends text through the control point.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.dataview;

using controls.element;
using core;
using core.data;
using interfaces;
using utils;
using utils.settings;
using utils.resources;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;


namespace Trading
{
	//The Chat Panel
	internal partial class ChatPanel : ApplicationPanel
	{
		private System.ComponentModel.IContainer components;
		private Panel m_panel;
		
		private System.Windows.Forms.SplitContainer m_splitContainer;
		
		private Crownwood.DotNetMagic.Controls.TabControl m_tabControl;
		private RichTextBox m_messageTextBox;
        private MyButton m_sendButton;
        private MyButton m_cancelButton;
		/// <summary>
		/// Only disposes the designer container when called from Dispose(), not from a finalizer,
		/// and only if the container was created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
				components.Dispose();
			base.Dispose(disposing);
		}

        /// <summary>
        /// Shared by the whole panel and disposed in OnClosed, so no invocation should be queued
        /// through it after the panel closes.
        /// </summary>
        private DynamicInvoker m_invoker = new DynamicInvoker(DynamicInvoker.ExceptionHandlingAction.Notify, DynamicInvoker.UiObjectState.Undefined, false);

		internal ChatPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
			: base(controlPoint, newPanelCreated)
		{
			string[] vendors = controlPoint.ActiveVendors;
			for ( int index = 0; index < vendors.Length; index++)
				OpenChat(vendors[index]);
			RefreshTabs();
		}
		internal ChatPanel(IDataCacheAccessControl controlPoint, ChatMessage message)
			: base(controlPoint, true)
		{
			OpenChat(message);
			RefreshTabs();
		}
		internal ChatPanel(IDataCacheAccessControl controlPoint, List<User> users)
			: base(controlPoint, true)
		{
			OpenPrivateChat(users);
			RefreshTabs();
		}

		protected override void OnCreateMainControl( IDataCacheAccessControl controlPoint)
		{
			OpenChat();
		}
		
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{		
		}

		protected override void OnClosed(EventArgs e)
		{
			m_invoker.Dispose();
			base.OnClosed(e);
		}
		
		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			// Besides the panel itself, restyles the tab control, every tab page, each page's
			// first child control (the transcript box) and the message entry box. Each page is
			// assumed to have at least one child control.
			set
			{
				base.Style = value;
				m_tabControl.Style = value;
				StyledForm.ApplyStyleToControl(m_tabControl, value);
				IEnumerator tabEnumerator = m_tabControl.TabPages.GetEnumerator();
				while (tabEnumerator.MoveNext())
				{
					Crownwood.DotNetMagic.Controls.TabPage tmp = (Crownwood.DotNetMagic.Controls.TabPage)tabEnumerator.Current;
					StyledForm.ApplyStyleToControl(tmp, value );
					StyledForm.ApplyStyleToControl(tmp.Controls[0], value);
				}
				StyledForm.ApplyStyleToControl(m_messageTextBox, value);
			}
		}
		/// <summary>
		/// Rebuilds each tab's text from its session's transcript, so times and text are formatted
		/// again after a settings change.
		/// </summary>
		public override void OnSettingsChanged()
		{
			IEnumerator tabEnumerator = m_tabControl.TabPages.GetEnumerator();
			while (tabEnumerator.MoveNext())
			{
				RichTextBox textBox = (RichTextBox)((Crownwood.DotNetMagic.Controls.TabPage)tabEnumerator.Current).Controls[0];
				textBox.Text = ((ChatSession)((Crownwood.DotNetMagic.Controls.TabPage)tabEnumerator.Current).Tag).Transcript;
			}
			base.OnSettingsChanged();
		}

		protected override void OnConnectToCore()
		{
			base.OnConnectToCore();
			ControlPoint.OnAddTextMessageEvent += new core.data.TextMessageDelegate(OnAddTextMessage);
		}
		protected override void OnDisconnectFromCore()
		{
			base.OnDisconnectFromCore();
			// Removal works with a new delegate instance because delegates compare equal when
			// target and method match; without it the closed panel would keep receiving messages.
			ControlPoint.OnAddTextMessageEvent -= new core.data.TextMessageDelegate(OnAddTextMessage);
		}
		public override string ToString()
		{
			return StringTable.GetText165();
		}
		
		
		public override void Localize(string locale)
		{
			m_sendButton.Text = ResourceConverter.GetString(StringTable.GetText257());
			m_cancelButton.Text = ResourceConverter.GetString(StringTable.GetText258());
			base.Localize(locale);
		}
		/// <summary>
		/// Opens chats for a cache only once it reports loaded, passing a null message through
		/// m_invoker. Auto-sizing on first load runs whether or not the cache is loaded.
		/// </summary>
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			if (dataCache.Loaded)
			{
				m_invoker.Invoke(new TextMessageDelegate(OpenChat), new object[] { dataCache, null });
			}

			if (FirstLoad) SetAutoPanelSize();
		}
	}

    /// <summary>
    /// Represents a users tab in a chat panel - one tab per user
    /// </summary>
	internal class ChatSession
	{
		/// <summary>
		/// Null until the first message supplies one, through the constructor or AddMessage.
		/// </summary>
		private string m_sessionId;
		private string m_vendorName = "";
		private string m_userName = "";
		private List<ChatMessage> m_messages = new List<ChatMessage>();
		private IDataCacheAccessControl m_controlPoint;
		//Private's chat
		private ChatSession(IDataCacheAccessControl controlPoint)
		{
			m_controlPoint = controlPoint;
		}
		/// <summary>
		/// The other party is the sender when this login is the recipient, otherwise the recipient.
		/// With login "me": a message from "bob" to "me" gives "bob", and one from "me" to "bob"
		/// also gives "bob".
		/// </summary>
		internal ChatSession(ChatMessage message, IDataCacheAccessControl controlPoint)
			: this(controlPoint)
		{
			m_vendorName = message.DataCache.VendorName;
			if (message.Recepient == message.DataCache.Login)
				m_userName = message.Sender;
			else
				m_userName = message.Recepient;
			m_sessionId = message.SessionId;
			m_messages.Add(message);
		}
		internal ChatSession(string vendorName, IDataCacheAccessControl controlPoint)
			: this(controlPoint)
		{
			m_vendorName = vendorName;
		}

		internal ChatSession(User user, IDataCacheAccessControl controlPoint)
			: this(controlPoint)
		{
			m_vendorName = user.VendorName;
			m_userName = user.Login;
		}


		internal string VendorName
		{
			get { return m_vendorName; }
		}

		/// <summary>
		/// Login of the other user; empty for the general chat of the vendor
		/// </summary>
		internal string UserName
		{
			get { return m_userName; }
		}

		/// <summary>
		/// The session's messages as text, one line each
		/// </summary>
		internal string Transcript
		{
			get
			{
				// Example: a message sent at 14:05:09 UTC by "bob" saying "hi", on a machine at
				// UTC+2, yields the line "[16:05:09] bob: hi".
				StringBuilder text = new StringBuilder();
				foreach (ChatMessage message in m_messages)
				{
					text.AppendFormat("[{0:HH:mm:ss}] {1}: {2}", message.UTСDateTime.ToLocalTime(), message.Sender, message.Text);
					text.AppendLine();
				}
				return text.ToString();
			}
		}

		/// <summary>
		/// True when the message belongs to this session
		/// </summary>
		internal bool Contains(ChatMessage message)
		{
			// A message from another vendor, or with no data cache, never matches. A message with
			// an empty recipient is a general one and matches only the general session (empty user
			// name). Otherwise the other party, worked out as in the message constructor, must
			// equal this session's user.
			if (message.DataCache == null || message.DataCache.VendorName != m_vendorName)
				return false;
			string other = message.Recepient == message.DataCache.Login ? message.Sender : message.Recepient;
			if (string.IsNullOrEmpty(message.Recepient))
				return string.IsNullOrEmpty(m_userName);
			return other == m_userName;
		}

		internal void AddMessage(ChatMessage message)
		{
			// Keeps the first known session id; later messages never overwrite it.
			if (m_sessionId == null)
				m_sessionId = message.SessionId;
			m_messages.Add(message);
		}

		/// <summary>
		/// Sends a text to the session's user, or to everyone of the vendor for the general chat
		/// </summary>
		internal ResponseEventArgs Send(string text)
		{
			// An empty user name addresses the vendor's general chat. The session passes itself as
			// the action source and returns the control point's response unchanged.
			core.interfaces.SendTextMessageArgs args = new core.interfaces.SendTextMessageArgs(m_vendorName, m_userName, text, null);
			return m_controlPoint.SetAction(m_vendorName, this, args);
		}

		public override string ToString()
		{
			// Uses one format with user and vendor for a private chat and another with the vendor
			// alone for the general chat.
			if (!string.IsNullOrEmpty(m_userName))
				return string.Format( StringTable.GetText240(), m_userName, m_vendorName); //Name, provider
			else
				return string.Format ( StringTable.GetText241(), m_vendorName); //[General,provider]
		}
	}

}
