using System;
using utils.settings;
namespace App
{
	/// <summary>
	/// Settings of the updater (kept in program.ini under its key): the address of the update description.
	/// </summary>
	[ClassConverter("UpdaterSettings", typeof(UpdaterSettings))]
	[controls.settings.Settings("UpdaterSettings", typeof(UpdaterSettings))]
	public class UpdaterSettings: ICloneable
	{
		private string updateUrl = "";
		public string UpdateUrl
		{
			get
			{
				return updateUrl;
			}
			set
			{
				updateUrl = value;
			}
		}
		public object Clone()
		{
			UpdaterSettings copy = new UpdaterSettings();
			copy.updateUrl = updateUrl;
			return copy;
		}
	}
}
