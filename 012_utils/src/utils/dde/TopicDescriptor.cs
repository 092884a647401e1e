using System;
using System.Collections.Generic;

namespace utils.dde
{
	/// <summary>
	/// One conversation (service and topic) of a DDEClient, with its open items.
	/// </summary>
	public class TopicDescriptor
	{
		private DDEClient client;
		private string service;
		private string topic;
		private IntPtr conversationHandle = IntPtr.Zero;
		private Dictionary<string, ItemDescriptor> items = new Dictionary<string, ItemDescriptor>();

		public TopicDescriptor(DDEClient client, string service, string topic)
		{
			this.client = client;
			this.service = service;
			this.topic = topic;
		}

		public string Service
		{get{return service;}}

		public string Topic
		{get{return topic;}}

		/// <summary>
		/// Conversation handle; zero while the topic is not open.
		/// </summary>
		public IntPtr ConversationHandle
		{
			get{return conversationHandle;}
			internal set{conversationHandle = value;}
		}

		/// <summary>
		/// Items opened on this topic, null if none.
		/// </summary>
		public ItemDescriptor[] Items
		{
			get
			{
				lock(items)
				{
					if(items.Count == 0)
						return null;
					ItemDescriptor[] result = new ItemDescriptor[items.Count];
					items.Values.CopyTo(result, 0);
					return result;
				}
			}
		}

		/// <summary>
		/// Item by name, null if it is not opened.
		/// </summary>
		public ItemDescriptor this[string item]
		{
			get
			{
				lock(items)
				{
					ItemDescriptor result;
					return items.TryGetValue(item, out result) ? result : null;
				}
			}
		}

		internal void AddItem(ItemDescriptor item)
		{
			lock(items)
				items[item.Item] = item;
		}

		internal void RemoveItem(ItemDescriptor item)
		{
			lock(items)
				items.Remove(item.Item);
		}

		/// <summary>
		/// Sends data to an item of this topic.
		/// </summary>
		public void PokeData(string itemId, byte[] data, uint format)
		{
			client.PokeData(this, itemId, data, format);
		}

		/// <summary>
		/// Sends data to several items of this topic.
		/// </summary>
		public void PokeData(Dictionary<string, byte[]> data, uint format)
		{
			client.PokeData(this, data, format);
		}
	}
}
