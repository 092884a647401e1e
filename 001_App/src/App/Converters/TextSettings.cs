/*
 * Settings object registered under the key "aasm" that holds one status string. Getter and setter
 * carry XmlValueCoverter attributes under "aasm_1", with order 1 for reading and 2 for writing.
 * Execute hands the chosen text to ResourceConverter.DoAction.
 */
using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;
using core.data;
using guicore.interfaces;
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
		/// <summary>
		/// The parameterless constructor gives a null owner, so Clone sets the owner afterwards.
		/// </summary>
		public TextSettings()
			: base(null)
		{ }

		public override object Clone()
		{
			TextSettings statusObj = new TextSettings();
			// The clone copies the owner reference and the string, and nothing else.
			statusObj.ActionOwner = ActionOwner;
			statusObj.statusString = statusString;
			return statusObj;
		}
		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt152Len10(), new object[0]);
		}

		/// <summary>
		/// The display-name attribute sits only on the getter, and both methods share the "aasm_1"
		/// key.
		/// </summary>
		[LocalizedDisplayName(1, "aasm_1")]
		[XmlValueCoverter("aasm_1", typeof(string), 1)]
		public string getStatusText()
		{
			return statusString;
		}
		[XmlValueCoverter("aasm_1", typeof(string), 2)]
		public void setStatusText(string value)
		{
			statusString = value;
		}

		/// <summary>
		/// Writes the text (the alert's own if none is set) into the main window's status bar.
		/// </summary>
		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message)
		{
			// A null or empty statusString falls back to the message passed in. For example, with
			// "" stored, message "Price crossed" is the text shown.
			string text = string.IsNullOrEmpty(statusString) ? message : statusString;
			ResourceConverter.DoAction(this, StringTable.TextAt488Len22(), new SelectedObjectArgs(text));
		}
	}
}
