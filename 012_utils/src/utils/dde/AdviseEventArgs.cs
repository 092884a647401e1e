using System;

namespace utils.dde
{
	public delegate void AdviseDelegate(object sender, AdviseEventArgs e);

	/// <summary>
	/// New data of an advised item.
	/// </summary>
	public class AdviseEventArgs : EventArgs
	{
		private ItemDescriptor item;
		private TopicDescriptor topic;

		public AdviseEventArgs(ItemDescriptor item, TopicDescriptor topic)
		{
			this.item = item;
			this.topic = topic;
		}

		public ItemDescriptor Item
		{get{return item;}}

		public TopicDescriptor Topic
		{get{return topic;}}
	}
}
