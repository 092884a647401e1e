using System;
using System.Collections.Generic;
using utils.settings;

namespace Plugins
{
	internal partial class ProviderHolder
	{
		/// <summary>
		/// The settings classes of the core (those with a settings converter attribute):
		/// the core plug-in hands them to the settings serialiser as its SettingTypes.
		/// </summary>
		internal object SettingTypes
		{
			get
			{
				if (settingTypes == null)
				{
					List<Type> types = new List<Type>();
					foreach (Type type in typeof(ProviderHolder).Assembly.GetTypes())
					{
						if (type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), false).Length > 0)
							types.Add(type);
					}
					settingTypes = types.ToArray();
				}
				return settingTypes;
			}
		}
	}
}
