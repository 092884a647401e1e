using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;

namespace App.Converters
{
	[ClassConverterAttribute("aaps", typeof(NamedSettings))]
	[SettingsAttribute("aaps", typeof(NamedSettings))]
	class NamedSettings : SettingsBase
	{
		private string statusString;

		public NamedSettings(IBaseDataCacheSource actionOwner)
			: base(actionOwner)
		{ }
		public NamedSettings()
			: base(null)
		{ }

		public override object Clone()
		{
			NamedSettings soundObj = new NamedSettings();
			soundObj.ActionOwner = ActionOwner;
			soundObj.statusString = this.statusString;
			return soundObj;
		}

		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt294Len10(), new object[0]);
		}

	}
}
