/*
 * Offers a sorted list of sound files from the edited settings object's owner, which NamedSettings
 * uses for its file property. When the context, owner or list is missing, it falls back to the
 * base values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using controls.settings;
using utils.resources;
namespace App.Converters
{
	class ProviderStateConverter : TypeConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				SettingsBase actionObject = (SettingsBase)Wrapper.GetObject(context.Instance);
				if (actionObject.ActionOwner != null)
				{
					List<string> lst = ObjectNameHelper.GetSoundFiles(actionObject.ActionOwner);
					if (lst != null)
					{
						lst.Sort();
						return new StandardValuesCollection(lst);
					}
				}
			}
			return base.GetStandardValues(context);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// The list is exclusive only when the GetEnabled lookup returns something other than
			// the BoolState default.
			return ResourceConverter.GetEnabled(StringTable.TextAt1244Len48()) != default(BoolState);
		}
	}
}
