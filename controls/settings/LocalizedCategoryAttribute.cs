using System;
using System.ComponentModel;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// Category of a settings member: the resource string of the key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		private int order;

		public LocalizedCategoryAttribute(int order, string key) : base(key)
		{
			this.order = order;
		}

		protected override string GetLocalizedString(string value)
		{
			return ResourceConverter.GetString(value);
		}
	}
}
