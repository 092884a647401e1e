using System;
using System.ComponentModel;

namespace utils.resources
{
	/// <summary>
	/// Resource manager of a designed component (the designer's ComponentResourceManager).
	/// </summary>
	public class ComponentLocalizer : ComponentResourceManager
	{
		public ComponentLocalizer(Type type) : base(type)
		{
		}
	}
}
