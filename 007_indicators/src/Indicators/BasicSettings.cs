/*
 * Settings type whose Clone returns a new instance with a cloned data provider and the same
 * signature.
 */
using controls.settings;
using interfaces;
using interfaces.settings;
using System;
using utils.settings;

namespace Indicators
{
	[Settings("lta022", typeof(BasicSettings))]
	[TabPage("lta001", "lta001")]
	[ClassConverter("lta022", typeof(BasicSettings))]
	internal class BasicSettings : SingleSettings
	{
		#region Clone

		public override System.Object Clone()
		{
			BasicSettings s = new BasicSettings();

			// A null provider stays null; otherwise the copy gets its own clone.
			s.DataProvider = (DataProvider != null ? (SeriesObject) DataProvider.Clone() : null);
			s.Signature = Signature;
			
			return s;
		}
		
		#endregion
	}
}
