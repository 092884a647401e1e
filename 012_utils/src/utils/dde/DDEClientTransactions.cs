using System;

namespace utils.dde
{
	public partial class DDEClient
	{
		/// <summary>
		/// Timeout of a synchronous DDE transaction, ms.
		/// </summary>
		private const uint TransactionTimeout = 5000;

		private IntPtr CreateStringHandle(string name)
		{
			return i.DdeNative.DdeCreateStringHandle(instanceId, name, 1004);
		}

		/// <summary>
		/// Registers the item with its topic and, if the topic is open, starts the advise loop on it.
		/// </summary>
		private void DoOpenItem(ItemDescriptor item)
		{
			TopicDescriptor topic = item.ParentTopic;
			topic.AddItem(item);
			if (topic.ConversationHandle == IntPtr.Zero || item.Subscribed)
			{
				return;
			}
			IntPtr hsz = CreateStringHandle(item.Item);
			uint result = 0;
			if (i.DdeNative.DdeClientTransaction(null, 0, topic.ConversationHandle, hsz, i.DdeNative.CF_TEXT, i.DdeNative.XTYP_ADVSTART, TransactionTimeout, ref result) != IntPtr.Zero)
			{
				item.Handle = hsz;
			}
			else
			{
				i.DdeNative.DdeFreeStringHandle(instanceId, hsz);
			}
		}

		/// <summary>
		/// Stops the advise loop on the item; it stays registered with its topic.
		/// </summary>
		private void StopAdvise(ItemDescriptor item)
		{
			if (item.Subscribed)
			{
				IntPtr conversation = item.ParentTopic.ConversationHandle;
				if (conversation != IntPtr.Zero)
				{
					uint result = 0;
					i.DdeNative.DdeClientTransaction(null, 0, conversation, item.Handle, i.DdeNative.CF_TEXT, i.DdeNative.XTYP_ADVSTOP, TransactionTimeout, ref result);
				}
				i.DdeNative.DdeFreeStringHandle(instanceId, item.Handle);
				item.Handle = IntPtr.Zero;
			}
		}

		private void DoCloseItem(ItemDescriptor item)
		{
			item.ParentTopic.RemoveItem(item);
			StopAdvise(item);
		}

		private void DoCloseTopic(TopicDescriptor topic)
		{
			ItemDescriptor[] items = topic.Items;
			if (items != null)
			{
				foreach (ItemDescriptor item in items)
				{
					StopAdvise(item);
				}
			}
			IntPtr conversation = topic.ConversationHandle;
			if (conversation != IntPtr.Zero)
			{
				i.DdeNative.DdeDisconnect(conversation);
				topicsByConversation.Remove(conversation);
				topic.ConversationHandle = IntPtr.Zero;
			}
		}

		private void DoPokeItem(TopicDescriptor topic, string itemId, byte[] data, uint format)
		{
			if (topic.ConversationHandle == IntPtr.Zero)
			{
				return;
			}
			IntPtr hsz = CreateStringHandle(itemId);
			IntPtr hPokeResult;
			try
			{
				uint result = 0;
				hPokeResult = i.DdeNative.DdeClientTransaction(data, (uint)data.Length, topic.ConversationHandle, hsz, format, i.DdeNative.XTYP_POKE, TransactionTimeout, ref result);
			}
			finally
			{
				i.DdeNative.DdeFreeStringHandle(instanceId, hsz);
			}
			if (hPokeResult == IntPtr.Zero)
			{
				return;
			}
			ItemDescriptor item = topic[itemId];
			if (item != null)
			{
				item.SetDataIfChanged(data);
			}
		}

		/// <summary>
		/// Requests the data of an item; null if the topic is not open or the server refuses.
		/// </summary>
		private byte[] DoRequestData(TopicDescriptor topic, string itemId, uint format)
		{
			if (topic.ConversationHandle == IntPtr.Zero)
			{
				return null;
			}
			IntPtr hsz = CreateStringHandle(itemId);
			IntPtr hData;
			try
			{
				uint result = 0;
				hData = i.DdeNative.DdeClientTransaction(null, 0, topic.ConversationHandle, hsz, format, i.DdeNative.XTYP_REQUEST, TransactionTimeout, ref result);
			}
			finally
			{
				i.DdeNative.DdeFreeStringHandle(instanceId, hsz);
			}
			if (hData == IntPtr.Zero)
			{
				return null;
			}
			byte[] data = new byte[i.DdeNative.DdeGetData(hData, null, 0u, 0u)];
			i.DdeNative.DdeGetData(hData, data, (uint)data.Length, 0u);
			i.DdeNative.DdeFreeDataHandle(hData);
			ItemDescriptor item = topic[itemId];
			if (item != null)
			{
				item.SetDataIfChanged(data);
			}
			return data;
		}

		/// <summary>
		/// Removes the topic from the client and closes it.
		/// </summary>
		public void Remove(TopicDescriptor topic)
		{
			lock (this)
			{
				topics.Remove(MakeKey(topic.Service, topic.Topic));
			}
			CloseTopic(topic);
		}
	}
}
