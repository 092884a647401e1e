#region Using directives

using System;

using guicore.controls.element;


#endregion

namespace App.Layout
{
	[utils.settings.ClassConverter("msb", typeof(ViewFlagSettings))]
	class ViewFlagSettings : System.ICloneable
	{
		#region Variables

		private bool pressed;
		private bool price;
		private bool lookback;
		private bool profit;
		private bool cost;
		private bool point;

		#endregion

		#region ICloneable

		public object Clone()
		{
			ViewFlagSettings newSettings = new ViewFlagSettings();

			newSettings.pressed = this.pressed;
			newSettings.price = this.price;
			newSettings.lookback = this.lookback;
			newSettings.profit = this.profit;
			newSettings.cost = this.cost;
			newSettings.point = this.point;

			return newSettings;
		}

		#endregion
	}
}
