/*
 * Describes one available update: its name, description, release version, download and notes
 * addresses, file name and size, a downloaded flag, release notes and locales. The converter
 * attributes bind each get/set pair to an XML element name so the settings layer can read and
 * write it. Scalar values go through XmlValueCoverter, and the string arrays go through
 * ArrayConverter. Clone makes a copy in which the arrays are new but the ReleaseVersion object is
 * shared.
 */
using System;
using utils.settings;
namespace App
{
	[ClassConverter("UpdateVersion", typeof(UpdateInfo))]
	class UpdateInfo: ICloneable
	{
		/// <summary>
		/// Has no converter accessor, so the XML mapping never reads or writes it; only Clone
		/// carries it over to the copy.
		/// </summary>
		private bool enabled;
		private string downloadUrl;
		private bool downloaded;
		private string fileName;
		/// <summary>
		/// Kept as int, so a size above int.MaxValue bytes cannot be held here.
		/// </summary>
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
		[XmlValueCoverter("name", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string getName()
		{
			return name;
		}
		[XmlValueCoverter("name", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setName(string value)
		{
			name = value;
		}
		[XmlValueCoverter("description", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string getDescription()
		{
			return description;
		}
		[XmlValueCoverter("description", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setDescription(string value)
		{
			description = value;
		}
		[XmlValueCoverter("version", typeof(ReleaseVersion), XmlValueCoverterAttribute.GET_METHOD)]
		internal ReleaseVersion getVersion()
		{
			return version;
		}
		[XmlValueCoverter("version", typeof(ReleaseVersion), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setVersion(ReleaseVersion value)
		{
			version = value;
		}
		[XmlValueCoverter("downloadUrl", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string getDownloadUrl()
		{
			return downloadUrl;
		}
		[XmlValueCoverter("downloadUrl", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setDownloadUrl(string value)
		{
			downloadUrl = value;
		}
		[XmlValueCoverter("notesUrl", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string getNotesUrl()
		{
			return notesUrl;
		}
		[XmlValueCoverter("notesUrl", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setNotesUrl(string value)
		{
			notesUrl = value;
		}
		[XmlValueCoverter("fileName", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string getFileName()
		{
			return fileName;
		}
		[XmlValueCoverter("fileName", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setFileName(string value)
		{
			fileName = value;
		}
		[XmlValueCoverter("fileSize", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		internal int getFileSize()
		{
			return fileSize;
		}
		[XmlValueCoverter("fileSize", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setFileSize(int value)
		{
			fileSize = value;
		}
		[XmlValueCoverter("downloaded", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		internal bool getDownloaded()
		{
			return downloaded;
		}
		[XmlValueCoverter("downloaded", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setDownloaded(bool value)
		{
			downloaded = value;
		}
		/// <summary>
		/// Uses ArrayConverter rather than XmlValueCoverter because the value is a string array,
		/// not a single value.
		/// </summary>
		[ArrayConverter("locales", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string[] GetLocales()
		{
			return locales;
		}
		[ArrayConverter("locales", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setLocales(string[] value)
		{
			locales = value;
		}
		[ArrayConverter("notes", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		internal string[] GetNotes()
		{
			return notes;
		}
		[ArrayConverter("notes", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setNotes(string[] value)
		{
			notes = value;
		}
		/// <summary>
		/// Needs version to be set first; with a null version this call throws
		/// NullReferenceException.
		/// </summary>
		internal string GetVersionText()
		{
			return version.ToString();
		}
		/// <summary>
		/// Builds the copy field by field instead of using MemberwiseClone, so that the two arrays
		/// can be given fresh storage.
		/// </summary>
		public object Clone()
		{
			UpdateInfo copy = new UpdateInfo();
			copy.name = name;
			copy.notesUrl = notesUrl;
			copy.downloadUrl = downloadUrl;
			copy.fileName = fileName;
			copy.fileSize = fileSize;
			copy.downloaded = downloaded;
			copy.enabled = enabled;
			// A three-entry locales array gives the copy its own three-slot array with the same
			// strings, so replacing a slot in one copy leaves the other unchanged; a null array
			// stays null.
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
			// Only the reference is copied, so both objects share one ReleaseVersion, and a
			// setMajor call through either one is seen by both.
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
