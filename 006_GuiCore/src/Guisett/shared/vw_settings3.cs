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

		#region Serialization helpers

		[utils.settings.XmlValueCoverter("mv1", typeof(bool), 1)]
		public bool aha()
		{
			return this.pressed;
		}
		[utils.settings.XmlValueCoverter("mv1", typeof(bool), 2)]
		public void aha(bool value)
		{
			this.pressed = value;
		}

		[utils.settings.XmlValueCoverter("mv2", typeof(bool), 1)]
		public bool ahc()
		{
			return this.price;
		}
		[utils.settings.XmlValueCoverter("mv2", typeof(bool), 2)]
		public void ahc(bool value)
		{
			this.price = value;
		}

		[utils.settings.XmlValueCoverter("mv3", typeof(bool), 1)]
		public bool ahe()
		{
			return this.lookback;
		}
		[utils.settings.XmlValueCoverter("mv3", typeof(bool), 2)]
		public void ahe(bool value)
		{
			this.lookback = value;
		}

		[utils.settings.XmlValueCoverter("mv4", typeof(bool), 1)]
		public bool ahf()
		{
			return this.profit;
		}
		[utils.settings.XmlValueCoverter("mv4", typeof(bool), 2)]
		public void ahf(bool value)
		{
			this.profit = value;
		}

		[utils.settings.XmlValueCoverter("mv5", typeof(bool), 1)]
		public bool ahg()
		{
			return this.cost;
		}
		[utils.settings.XmlValueCoverter("mv5", typeof(bool), 2)]
		public void ahg(bool value)
		{
			this.cost = value;
		}

		[utils.settings.XmlValueCoverter("mv6", typeof(bool), 1)]
		public bool ahh()
		{
			return this.point;
		}
		[utils.settings.XmlValueCoverter("mv6", typeof(bool), 2)]
		public void ahh(bool value)
		{
			this.point = value;
		}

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
