using System;
using System.Collections;
using Microsoft.Win32;

using utils.io;
using utils.settings;

namespace Dialogs
{
	#region Settings
	[ClassConverter( "HotKeysManagerSettings", typeof( HotKeySettings ) )]
	internal class HotKeySettings : ICloneable
	{
		private Hashtable FHKsC = new Hashtable();

		public HotKeySettings()
		{
		}

		#region ICloneable Members

		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion ICloneable Members
	}

	#endregion Settings
}
