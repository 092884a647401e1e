using System;
using System.ComponentModel;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// Display name of a settings member: the resource string of the key.
	/// The settings editor lists the members of a class by the order number.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private int order;
		private string key;

		public LocalizedDisplayNameAttribute(int order, string key)
		{
			this.order = order;
			this.key = key;
		}

		public int Order
		{
			get { return order; }
		}

		public override string DisplayName
		{
			get { return ResourceConverter.GetString(key); }
		}
	}
}
