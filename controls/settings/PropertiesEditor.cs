using System;
using System.Windows.Forms;

namespace controls.settings
{
	/// <summary>
	/// The property grid of the settings editor: shows the members of a settings object (through its
	/// Wrapper) by category, and writes edited values straight into that object.
	/// </summary>
	public class PropertiesEditor : PropertyGrid
	{
		private ICloneable settings;

		public PropertiesEditor()
		{
			this.PropertySort = PropertySort.Categorized;
			this.ToolbarVisible = false;
		}

		/// <summary>
		/// The settings object shown and edited.
		/// </summary>
		public ICloneable Settings
		{
			get { return settings; }
			set
			{
				settings = value;
				SelectedObject = value != null ? Wrapper.Create(value) : null;
			}
		}
	}
}
