using System;
using utils.settings;
namespace App
{
	[ClassConverter("UpdateVersion", typeof(UpdateInfo))]
	class UpdateInfo: ICloneable
	{
		private bool enabled;
		private string downloadUrl;
		private bool downloaded;
		private string fileName;
		private int fileSize;
		private string description;
		private ReleaseVersion version;
		private string name;
		private string notesUrl;
		private string[] notes;
		private string[] locales;
		public UpdateInfo()
		{
		}
		public object Clone()
		{
			UpdateInfo copy = new UpdateInfo();
			copy.name = name;
			copy.notesUrl = notesUrl;
			copy.downloadUrl = downloadUrl;
			if (locales != null)
			{
				copy.locales = new string[locales.Length];
				locales.CopyTo(copy.locales, 0);
			}
			else
			{
				copy.locales = null;
			}
			copy.description = description;
			copy.version = version;
			if (notes != null)
			{
				copy.notes = new string[notes.Length];
				notes.CopyTo(copy.notes, 0);
			}
			else
			{
				copy.notes = null;
			}
			return copy;
		}
	}
}
