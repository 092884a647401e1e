/*
 * Stores six visibility flags, all false on a new instance. Each flag is read and written through
 * a pair of overloaded methods with the same name: the parameterless one returns the value and the
 * one-argument one sets it. Both methods in a pair carry one XmlValueCoverter key with type bool,
 * argument 1 on the getter and 2 on the setter. Clone copies all six flags into a new instance.
 */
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

		private bool mainConnectionVisible;
		private bool newsTickerVisible;
		private bool cacheVisible;
		private bool summaryVisible;
		private bool rateVisible;
		private bool serverTimeVisible;

		#endregion

		#region Serialization helpers

		/// <summary>
		/// This pair shares the key mv1; mv2 to mv6 follow the same pattern for the other flags, in
		/// declaration order.
		/// </summary>
		[utils.settings.XmlValueCoverter("mv1", typeof(bool), 1)]
		public bool MainConnectionVisible()
		{
			return this.mainConnectionVisible;
		}
		[utils.settings.XmlValueCoverter("mv1", typeof(bool), 2)]
		public void MainConnectionVisible(bool value)
		{
			this.mainConnectionVisible = value;
		}

		[utils.settings.XmlValueCoverter("mv2", typeof(bool), 1)]
		public bool NewsTickerVisible()
		{
			return this.newsTickerVisible;
		}
		[utils.settings.XmlValueCoverter("mv2", typeof(bool), 2)]
		public void NewsTickerVisible(bool value)
		{
			this.newsTickerVisible = value;
		}

		[utils.settings.XmlValueCoverter("mv3", typeof(bool), 1)]
		public bool CacheVisible()
		{
			return this.cacheVisible;
		}
		[utils.settings.XmlValueCoverter("mv3", typeof(bool), 2)]
		public void CacheVisible(bool value)
		{
			this.cacheVisible = value;
		}

		[utils.settings.XmlValueCoverter("mv4", typeof(bool), 1)]
		public bool SummaryVisible()
		{
			return this.summaryVisible;
		}
		[utils.settings.XmlValueCoverter("mv4", typeof(bool), 2)]
		public void SummaryVisible(bool value)
		{
			this.summaryVisible = value;
		}

		[utils.settings.XmlValueCoverter("mv5", typeof(bool), 1)]
		public bool RateVisible()
		{
			return this.rateVisible;
		}
		[utils.settings.XmlValueCoverter("mv5", typeof(bool), 2)]
		public void RateVisible(bool value)
		{
			this.rateVisible = value;
		}

		[utils.settings.XmlValueCoverter("mv6", typeof(bool), 1)]
		public bool ServerTimeVisible()
		{
			return this.serverTimeVisible;
		}
		[utils.settings.XmlValueCoverter("mv6", typeof(bool), 2)]
		public void ServerTimeVisible(bool value)
		{
			this.serverTimeVisible = value;
		}

		#endregion
		#region ICloneable

		/// <summary>
		/// Every flag is copied; a flag added to the class needs a line here, or the clone resets
		/// it to false.
		/// </summary>
		public object Clone()
		{
			ViewFlagSettings newSettings = new ViewFlagSettings();

			newSettings.mainConnectionVisible = this.mainConnectionVisible;
			newSettings.newsTickerVisible = this.newsTickerVisible;
			newSettings.cacheVisible = this.cacheVisible;
			newSettings.summaryVisible = this.summaryVisible;
			newSettings.rateVisible = this.rateVisible;
			newSettings.serverTimeVisible = this.serverTimeVisible;

			return newSettings;
		}

		#endregion
	}
}
