using System;

namespace controls.settings
{
	/// <summary>
	/// The page of the settings editor a settings class is shown on: settings classes with the same
	/// page id share one page, titled by the resource string of the title key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
	public class TabPageAttribute : Attribute
	{
		private string id;
		private string titleKey;

		public TabPageAttribute(string id, string titleKey)
		{
			this.id = id;
			this.titleKey = titleKey;
		}

		public string Id
		{
			get { return id; }
		}

		public string Title
		{
			get { return utils.resources.ResourceConverter.GetString(titleKey); }
		}
	}
}
