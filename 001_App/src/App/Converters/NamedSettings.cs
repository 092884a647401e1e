/*
 * Settings action that plays a sound file when executed. The file path sits in one field and is
 * read and written through a getter/setter pair that the XML attributes tie to the same "aaps_1"
 * key, with ProviderStateConverter supplying its choices; Clone copies both the path and the
 * owner.
 */
using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;
using utils;
using core.data;

namespace App.Converters
{
	[ClassConverterAttribute("aaps", typeof(NamedSettings))]
	[SettingsAttribute("aaps", typeof(NamedSettings))]
	class NamedSettings : SettingsBase
	{
		private string soundFile;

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
			soundObj.soundFile = this.soundFile;
			return soundObj;
		}

		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt294Len10(), new object[0]);
		}

		[LocalizedDisplayName(1, "aaps_1")]
		[TypeConverterWrapper(typeof(ProviderStateConverter))]
		[XmlValueCoverter("aaps_1", typeof(string), 1)]
		public string getSoundFile()
		{
			return soundFile;
		}
		[XmlValueCoverter("aaps_1", typeof(string), 2)]
		public void setSoundFile(string value)
		{
			soundFile = value;
		}

		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message)
		{
			// A null or empty path makes Execute do nothing, so an action with no file chosen
			// stays silent.
			if (!string.IsNullOrEmpty(soundFile))
			{
				Utils.PlaySound(soundFile);
			}
		}

	}
}
