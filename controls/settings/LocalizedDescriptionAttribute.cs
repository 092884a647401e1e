using System;
using System.ComponentModel;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// Description of a settings member: the resource string of the key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private string key;

		public LocalizedDescriptionAttribute(string key)
		{
			this.key = key;
		}

		public override string Description
		{
			get { return ResourceConverter.GetString(key); }
		}
	}
}
