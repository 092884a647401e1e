using System;

namespace utils.dde
{
	/// <summary>
	/// One item, one description.
	/// </summary>
	public class ItemDescriptor
	{
		
		private bool subscribed = false;
		/// <summary>
		/// A non-zero handle is what makes Subscribed true.
		/// </summary>
		internal IntPtr Handle
		{
			get{return itemHSZ;}
			set{itemHSZ = value;}
		}

		IntPtr itemHSZ = IntPtr.Zero;

		private string	name = "";
		/// <summary>
		/// Node item.
		/// </summary>
		public string Item
		{get{return name;}}

		/// <summary>
		/// Starts as a single zero byte, so a first one-byte zero payload reports unchanged.
		/// </summary>
		private byte[] oldData = new byte[1];

		/// <summary>
		/// True if subscribed (by both the server and the client instance), else false.
		/// </summary>
		public bool Subscribed
		{get{return Handle != IntPtr.Zero;}}

		/// <summary>
		/// Gets the last poked or requested data on this item.
		/// </summary>
		public byte[] Data
		{get{return oldData;}}

		/// <summary>
		/// Sets the data on this item.
		/// </summary>
		/// <param name="data">Data to be sent to the server.</param>
		/// <param name="format">Format of the data.</param>
		public void PokeData(byte[] data, uint format)
		{
			// Pokes go through the parent topic, keyed by this item's name. Data is not updated
			// here.
			parentTopic.PokeData(name, data, format);
		}
		
		/// <summary>
		/// Compares byte array and actual data with changed byte array.
		/// </summary>
		/// <param name="data"> Data for testing. </param>
		/// <returns> True if data ware changed, else false. </returns>
		internal bool SetDataIfChanged(byte[] data)
		{
			// Compare lengths
			if(data.Length == oldData.Length)
			{ // Compare byte-by-byte
				for(int i = 0; i < data.Length; i++)
				{
					if(data[i] != oldData[i])
					{
						// Stores the caller's array itself, not a copy, so later changes to it
						// show in Data.
						oldData = data;
						return true;
					}
				}
				// Old equal new
				return false;
			}
			
			// if not equal then...
			oldData = data;
			return true;
		}

		TopicDescriptor parentTopic;
		/// <summary>
		/// Get parent topic of item.
		/// </summary>
		public TopicDescriptor ParentTopic
		{get{return parentTopic;}}

		/// <summary>
		/// Create item descriptor.
		/// </summary>
		/// <param name="topicDescr"> Topic for contain this item. </param>
		/// <param name="item"> Item name. </param>
		public ItemDescriptor(TopicDescriptor topicDescr, string item)
		{
			parentTopic = topicDescr;
			this.name = item;
		}
		
		/// <summary>
		/// Gets name of item.
		/// </summary>
		public override string ToString()
		{
			return this.name;
		}
	}
}
