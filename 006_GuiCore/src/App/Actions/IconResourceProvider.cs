using System;
using System.Collections.Generic;
using System.Windows.Forms;
using utils.resources;
using System.ComponentModel;
using System.Drawing;
using Containers;
using App.Forms;

namespace App.Actions
{
	/// <summary>
	/// plugin
	/// </summary>
	internal partial class IconResourceProvider : PanelBase
	{
		/// <summary>
		/// Resources by key.
		/// </summary>
		private Dictionary<string, object> resources;
		/// <summary>
		/// All keys.
		/// </summary>
		private object resourceKeys;
		private System.ComponentModel.TypeConverter iconToImageConverter = guicore.GuiCore.IconToImageTypeConverter;
		private object tag;
		private TypeConverter iconConverter = new IconConverter();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent node.</param>
		internal IconResourceProvider(PluginBase parent) : base(parent)
		{
			resources = new Dictionary<string, object>();
			resources.Add(StringTable.LoadText189(), fw.hk.cok(this.iconConverter));
			//collection of keys
			resourceKeys = new string[resources.Count];
			resources.Keys.CopyTo((string[])resourceKeys, 0);
		}
	}
}
