using System;

namespace controls.settings
{
	/// <summary>
	/// Marks a settings class: its key (also the resource key of its title) and its type.
	/// The settings editor names the class by this key when it has no [TabPage].
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
	public class SettingsAttribute : Attribute
	{
		private string id;
		private Type type;

		public SettingsAttribute(string id, Type type)
		{
			this.id = id;
			this.type = type;
		}

		public string Id
		{
			get { return id; }
		}
	}
}
