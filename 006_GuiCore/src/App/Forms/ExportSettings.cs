/*
 * Settings object whose class attributes register it under one key for a class converter and a
 * settings page, plus a tab page. Clone copies each of its six private fields into a new instance.
 * The strings are shared by reference, and since strings are immutable a change to one copy cannot
 * reach the other.
 */
#region Using directives

using System;

using utils.resources;

#endregion

namespace App.Forms
{
	[utils.settings.ClassConverter("prx", typeof(ExportSettings))]
	[controls.settings.Settings("prx", typeof(ExportSettings))]
	[controls.settings.TabPage("setss005", "setss005")]
	class ExportSettings : ICloneable
	{
		#region Variables

		private bool corverSite;
		private int startMode;
		private bool prxT;
		private string sltd = "";
		private string prxP = "";
		private string prxOD = "";

		#endregion

		public ExportSettings()
		{}

		#region ICloneable

		public object Clone()
		{
			ExportSettings newSettings = new ExportSettings();

			newSettings.corverSite = this.corverSite;
			newSettings.sltd = this.sltd;
			newSettings.startMode = this.startMode;
			newSettings.prxT = this.prxT;
			newSettings.prxP = this.prxP;
			newSettings.prxOD = this.prxOD;

			return newSettings;
		}

		#endregion
	}
}
