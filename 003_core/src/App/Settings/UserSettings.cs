/*
 * Holds a settings object made of one bool and many string fields. The strings fall into buy-side
 * and sell-side groups for position events and for order create, modify and remove events, plus
 * margin fields and sound file fields. Three attributes register the type, and the first and third
 * pass the same key with typeof(UserSettings). Clone builds a fresh instance through the
 * parameterless constructor and assigns each field declared here across. The copy therefore shares
 * the same string references, which is enough because strings are immutable.
 */
using System;
using controls.settings;
using utils.settings;
using System.Windows.Forms;

namespace App.Settings { 
	[Settings("setrps001",typeof(UserSettings))]
  	[TabPage("setrps002","setrps003")]
	[ClassConverter("setrps001",typeof(UserSettings))]
	internal partial class UserSettings:ICloneable{
		/// <summary>
		/// Runs the field initializers, so a new instance starts with soundOn true and every string
		/// non-null; Clone depends on this constructor.
		/// </summary>
		public UserSettings() {}
    	/// <summary>
    	/// Returns object as ICloneable requires, so callers cast the result back to UserSettings.
    	/// Changing a field on the copy leaves the source untouched.
    	/// </summary>
    	public object Clone() {
    		UserSettings lParams = new UserSettings();
            // The assignments mirror the field declarations one to one. A field added below but
            // left out here keeps its initializer value in the copy instead of the source value.
            lParams.posOpenMarketBuy=posOpenMarketBuy;
			lParams.posOpenLimitBuy=posOpenLimitBuy;
			lParams.posOpenStopBuy=posOpenStopBuy;
			lParams.posMutualOpenBuy=posMutualOpenBuy;
			lParams.posCloseLimitBuy=posCloseLimitBuy;
			lParams.posMutualCloseBuy=posMutualCloseBuy;
			lParams.posCloseMarketBuy=posCloseMarketBuy;
			lParams.posCloseStopBuy=posCloseStopBuy;
            lParams.createCloseOrderStopBuy=createCloseOrderStopBuy;
			lParams.createCloseOrderLimitBuy=createCloseOrderLimitBuy;
			lParams.createOpenOrderStopBuy=createOpenOrderStopBuy;
			lParams.createOpenOrderLimitBuy=createOpenOrderLimitBuy;
			lParams.modifyOpenOrderStopBuy=modifyOpenOrderStopBuy;
			lParams.modifyOpenOrderLimitBuy=modifyOpenOrderLimitBuy;
			lParams.modifyCloseOrderLimitBuy=modifyCloseOrderLimitBuy;
			lParams.modifyCloseOrderStopBuy=modifyCloseOrderStopBuy;
            lParams.removeCloseOrderStopBuy=removeCloseOrderStopBuy;
			lParams.removeCloseOrderLimitBuy=removeCloseOrderLimitBuy;
			lParams.removeOpenOrderStopBuy=removeOpenOrderStopBuy;
			lParams.removeOpenOrderLimitBuy=removeOpenOrderLimitBuy;
			// The three margin fields are copied between the buy and sell groups; the order
			// differs from the declarations, which is harmless because each assignment is
			// independent.
			lParams.margin=margin;
			lParams.marginNotEnought=marginNotEnought;
			lParams.marginWarning=marginWarning;
			lParams.posOpenLimitSell=posOpenLimitSell;
			lParams.posOpenStopSell=posOpenStopSell;
			lParams.posOpenMarketSell=posOpenMarketSell;
			lParams.posMutualOpenSell=posMutualOpenSell;
			lParams.posMutualCloseSell=posMutualCloseSell;
			lParams.posCloseLimitSell=posCloseLimitSell;
 			lParams.posCloseMarketSell=posCloseMarketSell;
			lParams.posCloseStopSell=posCloseStopSell;
			lParams.createCloseOrderStopSell=createCloseOrderStopSell;
			lParams.createCloseOrderLimitSell=createCloseOrderLimitSell;
			lParams.createOpenOrderStopSell=createOpenOrderStopSell;
			lParams.createOpenOrderLimitSell=createOpenOrderLimitSell;
			lParams.modifyOpenOrderStopSell=modifyOpenOrderStopSell;
			lParams.modifyOpenOrderLimitSell=modifyOpenOrderLimitSell;
 			lParams.modifyCloseOrderLimitSell=modifyCloseOrderLimitSell;
			lParams.modifyCloseOrderStopSell=modifyCloseOrderStopSell;
			lParams.removeCloseOrderStopSell=removeCloseOrderStopSell;
			lParams.removeCloseOrderLimitSell=removeCloseOrderLimitSell;
			lParams.removeOpenOrderStopSell=removeOpenOrderStopSell;
			lParams.removeOpenOrderLimitSell=removeOpenOrderLimitSell;
			lParams.soundOn=soundOn;
			lParams.newOrderSoundFile=newOrderSoundFile;
			lParams.connectSoundFile=connectSoundFile;
			lParams.startSoundFile=startSoundFile;
			lParams.newMsgSoundFile=newMsgSoundFile;
			lParams.disconnectSoundFile=disconnectSoundFile;			
    		return lParams;
    	}
    	/// <summary>
    	/// Defaults to true, while every string field below defaults to an empty string.
    	/// </summary>
    	private bool soundOn=true;
      	private string newOrderSoundFile="";
		private string startSoundFile="";
		private string newMsgSoundFile="";
		private string disconnectSoundFile="";
        private string connectSoundFile="";
		/// <summary>
		/// Each side has eight pos fields combining Open or Close with Market, Limit or Stop, plus
		/// MutualOpen and MutualClose without an order type.
		/// </summary>
		private string posOpenMarketBuy="";
		private string posOpenStopBuy="";
		private string posOpenLimitBuy="";
		private string posMutualOpenBuy="";
		private string posMutualCloseBuy="";
		private string posCloseLimitBuy="";
		private string posCloseMarketBuy="";
		private string posCloseStopBuy="";
        /// <summary>
        /// Each side has twelve order fields: create, modify and remove, each for Open and Close
        /// orders, each with Stop or Limit (3 × 2 × 2).
        /// </summary>
        private string createCloseOrderStopBuy="";
		private string createCloseOrderLimitBuy="";
		private string createOpenOrderStopBuy="";
		private string createOpenOrderLimitBuy="";
		private string modifyOpenOrderStopBuy="";
		private string modifyOpenOrderLimitBuy="";
		private string modifyCloseOrderLimitBuy="";
		private string modifyCloseOrderStopBuy="";
        private string removeCloseOrderStopBuy="";
		private string removeCloseOrderLimitBuy="";
		private string removeOpenOrderStopBuy="";
		private string removeOpenOrderLimitBuy="";
		private string margin="";
		private string marginWarning="";
		private string marginNotEnought="";
		/// <summary>
		/// The sell side repeats the buy side's eight pos names and twelve order names with a Sell
		/// suffix, so both sides keep the same shape.
		/// </summary>
		private string posOpenLimitSell="";
		private string posOpenMarketSell="";
        private string posOpenStopSell="";
		private string posMutualOpenSell="";
		private string posMutualCloseSell="";
		private string posCloseLimitSell="";
		private string posCloseMarketSell="";
		private string posCloseStopSell="";
		private string createCloseOrderStopSell="";
		private string createCloseOrderLimitSell="";
		private string createOpenOrderStopSell="";
        private string createOpenOrderLimitSell="";
		private string modifyOpenOrderStopSell="";
		private string modifyOpenOrderLimitSell="";
		private string modifyCloseOrderLimitSell="";
		private string modifyCloseOrderStopSell="";
		private string removeCloseOrderStopSell="";
		private string removeCloseOrderLimitSell="";
		private string removeOpenOrderStopSell="";
		private string removeOpenOrderLimitSell="";
	}
}
