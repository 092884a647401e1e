using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;
namespace App.Converters
{
	[SettingsAttribute("aasm", typeof(TextSettings))]
	[ClassConverterAttribute("aasm", typeof(TextSettings))]
	class TextSettings : SettingsBase
	{
		private string statusString = "";

		internal TextSettings(IBaseDataCacheSource actionOwner)
			: base(actionOwner)
		{ }
		public TextSettings()
			: base(null)
		{ }

		public override object Clone()
		{
			TextSettings statusObj = new TextSettings();
			statusObj.ActionOwner = ActionOwner;
			statusObj.statusString = statusString;
			return statusObj;
		}
		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt152Len10(), new object[0]);
		}
	}
}
