using System;

namespace controls.settings
{
	/// <summary>
	/// A settings member (property or get/set method) the settings editor does not show.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public class HiddenPropertyAttribute : Attribute
	{
	}
}
