/*
 * Manages a DDE client instance. Callers register service/topic pairs as TopicDescriptor objects,
 * then open, close or poke them; these requests are wrapped in private delegates and run through
 * InvokeOnLoop on one loop thread. The constructor picks that loop and runs Initialize on it, and
 * Dispose runs Shutdown on it. Each opened conversation is recorded in topicsByConversation, so
 * the native callback can map incoming data back to its topic and item and raise Data when the
 * item's value changes.
 */
using utils;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace utils.dde
{
	public partial class DDEClient : IDisposable
	{
		private delegate void ItemAction(ItemDescriptor item);
		private delegate void ItemListAction(ItemDescriptor[] itemList);
		private delegate void TopicAction(TopicDescriptor topic);
		private delegate void TopicListAction(TopicDescriptor[] topicList);
		private delegate void PokeItemAction(TopicDescriptor topic, string itemId, byte[] data, uint format);
		private delegate void PokeItemsAction(TopicDescriptor topic, Dictionary<string, byte[]> data, uint format);
		private delegate void VoidAction();

		private AdviseDelegate dataHandler;
		/// <summary>
		/// Topic descriptors keyed by MakeKey(service, topic). Add, Topics and Count read or change
		/// it under lock(this).
		/// </summary>
		private Dictionary<string, TopicDescriptor> topics = new Dictionary<string, TopicDescriptor>();
		/// <summary>
		/// Maps a conversation handle returned by DdeConnect to its topic. DoOpenTopic fills it and
		/// OnDdeCallback reads it.
		/// </summary>
		private Hashtable topicsByConversation = new Hashtable();
		/// <summary>
		/// Held in a field so the delegate passed to DdeInitialize stays reachable while native
		/// code may still call it.
		/// </summary>
		private i.DdeCallback callback;
		/// <summary>
		/// Zero before Initialize and after Shutdown; Connected tests it.
		/// </summary>
		private uint instanceId;
		/// <summary>
		/// The constructor sets only one of messageLoop and invoker. InvokeOnLoop and Shutdown use
		/// whichever is non-null.
		/// </summary>
		private MessageLoop messageLoop;
		private DynamicInvoker invoker;
		private string MakeKey(string service, string topic)
		{
			return service + Checksums.StringTable.ReadKeySeparator() + topic;
		}
		/// <summary>
		/// A duplicate service/topic pair returns the existing descriptor, so repeated calls share
		/// one object.
		/// </summary>
		public TopicDescriptor Add(string service, string topic)
		{
			string text;
			lock (this)
			{
				text = MakeKey(service, topic);
				if (topics.ContainsKey(text))
				{
					return topics[text];
				}
				TopicDescriptor topicDescriptor = new TopicDescriptor(this, service, topic);
				topics.Add(text, topicDescriptor);
				return topicDescriptor;
			}
		}
		/// <summary>
		/// Returns a copy taken under the lock, or null rather than an empty array when no topics
		/// are registered.
		/// </summary>
		public TopicDescriptor[] Topics
		{
			get
			{
				lock (this)
				{
					TopicDescriptor[] result = null;
					if (topics.Count > 0)
					{
						result = new TopicDescriptor[topics.Count];
						topics.Values.CopyTo(result, 0);
					}
					return result;
				}
			}
		}
		public int Count
		{
			get
			{
				lock (this)
				{
					return topics.Count;
				}
			}
		}
		/// <summary>
		/// Returns null when the pair was never added.
		/// </summary>
		public TopicDescriptor this[string service, string topic]
		{
			get
			{
				string key = MakeKey(service, topic);
				if (topics.ContainsKey(key))
				{
					return topics[key];
				}
				return null;
			}
		}
		protected virtual void OnData(AdviseEventArgs e)
		{
			if (dataHandler != null)
			{
				dataHandler(this, e);
			}
		}
		public event AdviseDelegate Data
		{
			add
			{
				dataHandler = (AdviseDelegate)Delegate.Combine(dataHandler, value);
			}
			remove
			{
				if (dataHandler != null)
				{
					dataHandler = (AdviseDelegate)Delegate.Remove(dataHandler, value);
				}
			}
		}
		/// <summary>
		/// Handles only the one transaction type below and returns zero for every other type.
		/// </summary>
		private IntPtr OnDdeCallback(uint uType, uint uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, uint dwData1, uint dwData2)
		{
			switch (uType)
			{
			case 16400u:
			{
				StringBuilder stringBuilder = new StringBuilder(256);
				// Reads the item name from hsz2 into a 256-character buffer.
				i.DdeNative.DdeQueryString(instanceId, hsz2, stringBuilder, (uint)stringBuilder.Capacity, 1004);
				// The first call, with a null buffer, returns the data size; the second fills an
				// array of that size. For example, 12 bytes of item data give a 12-byte array.
				dwData1 = i.DdeNative.DdeGetData(hData, null, 0u, 0u);
				byte[] array = new byte[dwData1];
				dwData1 = i.DdeNative.DdeGetData(hData, array, (uint)array.Length, 0u);
				TopicDescriptor topicDescriptor = (TopicDescriptor)topicsByConversation[hConv];
				ItemDescriptor itemDescriptor = (topicDescriptor != null) ? topicDescriptor[stringBuilder.ToString()] : null;
				// Data is raised only when the item is known for this conversation and
				// SetDataIfChanged reports a change, so a repeated identical value fires no event.
				if (itemDescriptor != null && itemDescriptor.SetDataIfChanged(array))
				{
					OnData(new AdviseEventArgs(itemDescriptor, topicDescriptor));
				}
				// The same non-zero value is returned whether or not an item matched.
				return new IntPtr(32768L);
			}
			default:
				return IntPtr.Zero;
			}
		}
		private void DoPokeItems(TopicDescriptor topic, Dictionary<string, byte[]> data, uint format)
		{
			foreach (string current in data.Keys)
			{
				DoPokeItem(topic, current, data[current], format);
			}
		}
		private void DoOpenItems(ItemDescriptor[] itemList)
		{
			for (int i = 0; i < itemList.Length; i++)
			{
				DoOpenItem(itemList[i]);
			}
		}
		private void DoCloseItems(ItemDescriptor[] itemList)
		{
			for (int i = 0; i < itemList.Length; i++)
			{
				DoCloseItem(itemList[i]);
			}
		}
		private void DoOpenTopic(TopicDescriptor topic)
		{
			// The string handles are only needed for DdeConnect. The finally block frees them even
			// if connecting throws.
			IntPtr serviceHandle = i.DdeNative.DdeCreateStringHandle(instanceId, topic.Service, 1004);
			IntPtr topicHandle = i.DdeNative.DdeCreateStringHandle(instanceId, topic.Topic, 1004);
			try
			{
				IntPtr conversation = i.DdeNative.DdeConnect(instanceId, serviceHandle, topicHandle, IntPtr.Zero);
				// The handle is stored even when it is zero. A failed connect therefore leaves the
				// topic with a zero ConversationHandle and no entry in topicsByConversation.
				topic.ConversationHandle = conversation;
				if (conversation != IntPtr.Zero)
				{
					topicsByConversation[conversation] = topic;
					// Items already registered on the topic are opened on the new conversation
					// straight away.
					ItemDescriptor[] items = topic.Items;
					if (items != null)
					{
						DoOpenItems(items);
					}
				}
			}
			finally
			{
				i.DdeNative.DdeFreeStringHandle(instanceId, serviceHandle);
				i.DdeNative.DdeFreeStringHandle(instanceId, topicHandle);
			}
		}
		private void DoOpenTopics(TopicDescriptor[] topicList)
		{
			for (int i = 0; i < topicList.Length; i++)
			{
				DoOpenTopic(topicList[i]);
			}
		}
		private void DoCloseTopics(TopicDescriptor[] topicList)
		{
			for (int i = 0; i < topicList.Length; i++)
			{
				DoCloseTopic(topicList[i]);
			}
		}
		/// <summary>
		/// Unlike the other public operations, this calls DoRequestData directly on the caller's
		/// thread rather than through InvokeOnLoop.
		/// </summary>
		public byte[] RequestData(TopicDescriptor topic, string itemId, uint format)
		{
			return DoRequestData(topic, itemId, format);
		}
		public void PokeData(TopicDescriptor topic, Dictionary<string, byte[]> data, uint format)
		{
			// The argument array order must match the PokeItemsAction signature, since
			// InvokeOnLoop passes it positionally.
			PokeItemsAction method = new PokeItemsAction(DoPokeItems);
			object[] args = new object[]
			{
				topic,
				data,
				format
			};
			InvokeOnLoop(method, args);
		}
		public void PokeData(TopicDescriptor topic, string itemId, byte[] data, uint format)
		{
			PokeItemAction method = new PokeItemAction(DoPokeItem);
			object[] args = new object[]
			{
				topic,
				itemId,
				data,
				format
			};
			InvokeOnLoop(method, args);
		}
		public void OpenItem(ItemDescriptor item)
		{
			ItemAction method = new ItemAction(DoOpenItem);
			object[] args = new object[]
			{
				item
			};
			InvokeOnLoop(method, args);
		}
		public void OpenItemList(ItemDescriptor[] itemList)
		{
			// A null list is ignored and nothing is queued.
			if (itemList != null)
			{
				ItemListAction method = new ItemListAction(DoOpenItems);
				object[] args = new object[]
				{
					itemList
				};
				InvokeOnLoop(method, args);
			}
		}
		public void OpenTopic(TopicDescriptor topicDescr)
		{
			TopicAction method = new TopicAction(DoOpenTopic);
			object[] args = new object[]
			{
				topicDescr
			};
			InvokeOnLoop(method, args);
		}
		public void OpenTopicList(TopicDescriptor[] topicDescrList)
		{
			if (topicDescrList != null)
			{
				TopicListAction method = new TopicListAction(DoOpenTopics);
				object[] args = new object[]
				{
					topicDescrList
				};
				InvokeOnLoop(method, args);
			}
		}
		public void CloseItemList(ItemDescriptor[] itemList)
		{
			if (itemList != null)
			{
				ItemListAction method = new ItemListAction(DoCloseItems);
				object[] args = new object[]
				{
					itemList
				};
				InvokeOnLoop(method, args);
			}
		}
		public void CloseItem(ItemDescriptor item)
		{
			ItemAction method = new ItemAction(DoCloseItem);
			object[] args = new object[]
			{
				item
			};
			InvokeOnLoop(method, args);
		}
		public void CloseTopic(TopicDescriptor topicDesc)
		{
			TopicAction method = new TopicAction(DoCloseTopic);
			object[] args = new object[]
			{
				topicDesc
			};
			InvokeOnLoop(method, args);
		}
		public void CloseTopicList(TopicDescriptor[] topiceDesrList)
		{
			if (topiceDesrList != null)
			{
				TopicListAction method = new TopicListAction(DoCloseTopics);
				object[] args = new object[]
				{
					topiceDesrList
				};
				InvokeOnLoop(method, args);
			}
		}
		public bool Connected
		{
			get
			{
				return instanceId != 0u;
			}
		}
		/// <summary>
		/// Runs on the loop thread, so the DDE instance is created on the same thread that later
		/// runs every operation queued through InvokeOnLoop.
		/// </summary>
		private void Initialize()
		{
			callback = new i.DdeCallback(OnDdeCallback);
			i.DdeNative.DdeInitialize(ref instanceId, callback, 0u, 0u);
		}
		/// <summary>
		/// Closes every registered topic before DdeUninitialize. Disposing the loop it runs on is
		/// the last step.
		/// </summary>
		private void Shutdown()
		{
			TopicDescriptor[] topics = Topics;
			if (topics != null)
			{
				DoCloseTopics(topics);
			}
			i.DdeNative.DdeUninitialize(instanceId);
			instanceId = 0u;
			if (invoker != null)
			{
				invoker.Dispose();
			}
			else
			{
				messageLoop.Dispose();
			}
		}
		private void InvokeOnLoop(Delegate method, object[] args)
		{
			if (invoker != null)
			{
				invoker.Invoke(method, args);
			}
			else
			{
				messageLoop.Invoke(method, args);
			}
		}
		public DDEClient(string name)
		{
			// If the calling thread already runs a Windows Forms message loop, a DynamicInvoker is
			// used. Otherwise a separate MessageLoop is created with the given name.
			if (System.Windows.Forms.Application.MessageLoop)
			{
				invoker = new DynamicInvoker(1, -1, false);
			}
			else
			{
				messageLoop = new MessageLoop(name);
			}
			InvokeOnLoop(new VoidAction(Initialize), null);
		}
		public virtual void Dispose()
		{
			// Shutdown is queued like the other operations, so native cleanup happens on the loop
			// thread.
			InvokeOnLoop(new VoidAction(Shutdown), null);
		}
	}
}
