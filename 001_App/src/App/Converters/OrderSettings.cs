using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;

namespace App.Converters
{
	[SettingsAttribute("aacp", typeof(OrderSettings))]
	[ClassConverterAttribute("aacp", typeof(OrderSettings))]
	class OrderSettings : SettingsBase
	{
		private string statusString = "";

		public OrderSettings(IBaseDataCacheSource actionOwner)
			: base(actionOwner)
		{ }
		public OrderSettings()
			: base(null)
		{ }
		public override object Clone()
		{
			OrderSettings posObj = new OrderSettings();
			posObj.ActionOwner = ActionOwner;
			posObj.statusString = statusString;
			return posObj;
		}

		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt1452Len10(), new object[0]);
		}
	}
}
