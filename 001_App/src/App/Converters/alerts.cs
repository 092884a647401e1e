/*
 * Defines the alert settings objects and the plug-in controller that serves them. SeriesSettings2
 * holds one value alert's settings and its array of actions. It registers itself as owner of those
 * actions and exposes its data caches through IBaseDataCacheSource. CacheSettings places an order
 * and ModuleSettings sends an e-mail; each stores its values as get/set method pairs tied to a key
 * through XmlValueCoverter attributes. DataCacheController keeps the workspace, session settings
 * and control point in static fields set by Init and cleared by Dispose. It answers string and
 * action requests, and its static ExecuteActions runs every action of a fired alert with that
 * shared state, so Init must come before alerts are created or run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using System.Globalization;
using controls.settings;
using utils.settings;
using utils.resources;
using core.data;
using core;
using interfaces.settings;
using interfaces;
using core.interfaces;
using core.components;
using utils;
namespace App.Converters
{
	/// <summary>
	/// Order action stored under key "aaplo". Each value is a getter/setter pair whose
	/// XmlValueCoverter attributes share one key, with 1 on the getter and 2 on the setter. The
	/// display numbers run 1 to 11 in the order the pairs appear, and DataCacheController answers
	/// the text for every "aaplo_n" key.
	/// </summary>
	[ClassConverter( "aaplo", typeof(CacheSettings) )]
	[Settings( "aaplo", typeof(CacheSettings) )]
	internal class CacheSettings : SettingsBase
	{
		private int	side			= Const.VALUE_BUY;
		private string account;
		private double price			= 0;
		private double amount		= 0;
		private string instrumentName;
		private bool trailingStop		= false;
		private int timeInForce		= Const.VALUE_GTC;
		private double stopLoss		= 0;

		private double takeProfit		= 0;

		private int orderType		= Const.VALUE_LIMIT;
		/// <summary>
		/// Stays null until set; Execute sends an empty string in its place.
		/// </summary>
		private string boundTo;

		/// <summary>
		/// Starts with a null owner; Clone copies ActionOwner over afterwards.
		/// </summary>
		public CacheSettings() : base(null){
		}
		public override object Clone()
		{
			// Copies every field and the owner reference; the fields are value types or immutable
			// strings, so the copy shares no mutable state except the owner. A new field must be
			// added here or clones lose it.
			CacheSettings copy					= new CacheSettings();
			copy.ActionOwner		= ActionOwner;
			copy.instrumentName		= instrumentName;
			copy.amount		= amount;
			copy.boundTo		= boundTo;
			copy.account		= account;
			copy.side	= side;
			copy.orderType		= orderType;
			copy.price		= price;
			copy.takeProfit	= takeProfit;
			copy.stopLoss			= stopLoss;
			copy.timeInForce		= timeInForce;
			copy.trailingStop		= trailingStop;
			return copy;
		}
		public override string ToString(){
			// Looks up the key "Operation of alerts system", which DataCacheController maps to the
			// same text as "aaplo".
			return ResourceConverter.GetString(@"Operation of alerts system", new object[0]);
		}

		/// <summary>
		/// VariantKeyConverter pairs two keys with Const.VALUE_BUY and Const.VALUE_SELL, so only
		/// those two ints are offered for this value.
		/// </summary>
		[LocalizedDisplayName(1, "aaplo_1")]
		[TypeConverterWrapper(typeof(VariantKeyConverter))]
		[XmlValueCoverter("aaplo_1", typeof(int), 1)]
		public int getSide(){
			return side;
		}
		[XmlValueCoverter("aaplo_1", typeof(int), 2)]
		public void setSide(int value){
			side = value;
		}

		[LocalizedDisplayName(2, "aaplo_2")]
		[TypeConverterWrapper(typeof(OrderTypeConverter))]
		[XmlValueCoverter("aaplo_2", typeof(int), 1)]
		public int getOrderType(){
			return orderType;
		}
		[XmlValueCoverter("aaplo_2", typeof(int), 2)]
		public void setOrderType(int value){
			orderType = value;
		}

		[LocalizedDisplayName(3, "aaplo_3")]
		[TypeConverterWrapper(typeof(PriceValueConverter))]
		[XmlValueCoverter("aaplo_3", typeof(double), 1)]
		public double getPrice(){
			return price;
		}
		[XmlValueCoverter("aaplo_3", typeof(double), 2)]
		public void setPrice(double value){
			price = value;
		}

		[LocalizedDisplayName(4, "aaplo_4")]
		[XmlValueCoverter("aaplo_4", typeof(double), 1)]
		public double getAmount(){
			return amount;
		}
		[XmlValueCoverter("aaplo_4", typeof(double), 2)]
		public void setAmount(double value){
			amount = value;
		}

		[LocalizedDisplayName(5, "aaplo_5")]
		[TypeConverterWrapper(typeof(ProviderListConverter))]
		[XmlValueCoverter("aaplo_5", typeof(string), 1)]
		public string getInstrument(){
			return instrumentName;
		}
		[XmlValueCoverter("aaplo_5", typeof(string), 2)]
		public void setInstrument(string value){
			instrumentName = value;
		}

		[LocalizedDisplayName(6, "aaplo_6")]
		[TypeConverterWrapper(typeof(ProviderNameConverter))]
		[XmlValueCoverter("aaplo_6", typeof(string), 1)]
		public string getAccount(){
			return account;
		}
		[XmlValueCoverter("aaplo_6", typeof(string), 2)]
		public void setAccount(string value){
			account = value;
		}

		[LocalizedDisplayName(7, "aaplo_7")]
		[TypeConverterWrapper(typeof(ValueTypeConverter))]
		[XmlValueCoverter("aaplo_7", typeof(int), 1)]
		public int getTimeInForce(){
			return timeInForce;
		}
		[XmlValueCoverter("aaplo_7", typeof(int), 2)]
		public void setTimeInForce(int value){
			timeInForce = value;
		}

		/// <summary>
		/// Stop loss and take profit share PriceOffsetConverter and are both passed to
		/// DelayedOrderArgs after boundTo.
		/// </summary>
		[LocalizedDisplayName(8, "aaplo_8")]
		[TypeConverterWrapper(typeof(PriceOffsetConverter))]
		[XmlValueCoverter("aaplo_8", typeof(double), 1)]
		public double getStopLoss(){
			return stopLoss;
		}
		[XmlValueCoverter("aaplo_8", typeof(double), 2)]
		public void setStopLoss(double value){
			stopLoss = value;
		}

		[LocalizedDisplayName(9, "aaplo_9")]
		[TypeConverterWrapper(typeof(PriceOffsetConverter))]
		[XmlValueCoverter("aaplo_9", typeof(double), 1)]
		public double getTakeProfit(){
			return takeProfit;
		}
		[XmlValueCoverter("aaplo_9", typeof(double), 2)]
		public void setTakeProfit(double value){
			takeProfit = value;
		}

		/// <summary>
		/// Has no converter; Execute copies it onto args.TrailingStop after construction rather
		/// than through the constructor.
		/// </summary>
		[LocalizedDisplayName(10, "aaplo_10")]
		[XmlValueCoverter("aaplo_10", typeof(bool), 1)]
		public bool getTrailingStop(){
			return trailingStop;
		}
		[XmlValueCoverter("aaplo_10", typeof(bool), 2)]
		public void setTrailingStop(bool value){
			trailingStop = value;
		}

		[LocalizedDisplayName(11, "aaplo_11")]
		[TypeConverterWrapper(typeof(SecondaryProviderConverter))]
		[XmlValueCoverter("aaplo_11", typeof(string), 1)]
		public string getBoundTo(){
			return boundTo;
		}
		[XmlValueCoverter("aaplo_11", typeof(string), 2)]
		public void setBoundTo(string value){
			boundTo = value;
		}

		/// <summary>
		/// Places the pending order (on the alert's instrument unless another is set).
		/// </summary>
		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message){
			// The account is resolved against the instrument chosen here, so this step must come
			// first.
			Instrument instr = GetOrderInstrument(controlPoint, instrument, instrumentName);
			// price is passed both as the third and as the last argument, and the sixth argument
			// is null; a null boundTo becomes "".
			DelayedOrderArgs args = new DelayedOrderArgs(instr, side, price, amount, GetOrderAccount(instr, account), null, timeInForce, orderType, boundTo != null ? boundTo : "", stopLoss, takeProfit, price);
			args.TrailingStop = trailingStop;
			args.QuiteMode = true;
			// The request is routed by the vendor name of the chosen instrument's data cache, with
			// this action as sender. If CheckResponse throws, ExecuteActions catches it and
			// reports it.
			CheckResponse(controlPoint.PlaceOrder(instr.DataCache.VendorName, this, args));
		}
	}

	internal partial class SettingsTypeConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(System.ICloneable[]))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(System.ICloneable[]))		{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		/// <summary>
		/// destinationType is not checked here, so any requested type gets FormatArray's result.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			return FormatArray(value as System.ICloneable[]);
		}
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			return FormatArray(value as System.ICloneable[]);
		}
	}

	/// <summary>
	/// Value alert settings stored under key "al001". It implements IBaseDataCacheSource so that
	/// the actions it owns can list accounts, instruments and orders from its provider's caches.
	/// </summary>
	[Settings( "al001", typeof(SeriesSettings2) )]
	[TabPage( "lta001", "lta001" )]
	[ClassConverter( "al001", typeof(SeriesSettings2) )]
	class SeriesSettings2 : SingleSerieSettings, IBaseDataCacheSource
	{
		private double lastValue		= 0;
		private double level		= 0;
		private int compareMode		= 0;
		private int barsBack		= 0;
		private System.ICloneable[] actions;
		public SeriesSettings2()
		{
		}
	
		public override object Clone()
		{
			SeriesSettings2 copy	= new SeriesSettings2();
			// The provider is cloned rather than shared, so editing the copy's source leaves the
			// original alone.
			copy.DataProvider = DataProvider!=null?(SeriesObject)DataProvider.Clone():null;
			copy.lastValue     = lastValue;
			copy.compareMode       = compareMode;
			copy.barsBack       = barsBack;
			copy.level     = level;
			// A null array stays null in the copy. Each element is cloned on its own and null
			// elements stay null. For example, [order, null] becomes a new two-slot array holding
			// a cloned order and a null.
			if(actions!=null){
				System.ICloneable[]  clonedChildren = new System.ICloneable[actions.Length];
				for(int index=0; index<clonedChildren.Length; index++){
					clonedChildren[index]= actions[index]!=null?(System.ICloneable)actions[index].Clone():null;
				}
				copy.actions = clonedChildren;
			}
			return copy;
		}

		#region value alert

		/// <summary>
		/// Hidden from display but still saved under "al001_1"; the strings table has no "al001_1"
		/// entry.
		/// </summary>
		[XmlValueCoverter("al001_1", typeof(double), 1)]
		[HiddenProperty]
		public double LastValue()
		{
			return lastValue;
		}
		[XmlValueCoverter("al001_1", typeof(double), 2)]
		public void LastValue(double value)
		{
			lastValue = value;
		}

		/// <summary>
		/// Level, CompareMode, BarsBack and Actions are display items 5 to 8, all in category 3 of
		/// "al001".
		/// </summary>
		[LocalizedDisplayName(5, "al001_2")]
		[LocalizedCategory(3, "al001")]
		[XmlValueCoverter("al001_2", typeof(double), 1)]
		public double Level()
		{
			return level;
		}
		[XmlValueCoverter("al001_2", typeof(double), 2)]
		public void Level(double value)
		{
			level = value;
		}

		[LocalizedDisplayName(6, "al001_3")]
		[LocalizedCategory(3, "al001")]
		[TypeConverterWrapper(typeof(CompareModeConverter))]
		[XmlValueCoverter("al001_3", typeof(int), 1)]
		public int CompareMode()
		{
			return compareMode;
		}
		[XmlValueCoverter("al001_3", typeof(int), 2)]
		public void CompareMode(int value)
		{
			compareMode = value;
		}

		[LocalizedDisplayName(7, "al001_4")]
		[LocalizedCategory(3, "al001")]
		[XmlValueCoverter("al001_4", typeof(int), 1)]
		public int BarsBack()
		{
			return barsBack;
		}
		[XmlValueCoverter("al001_4", typeof(int), 2)]
		public void BarsBack(int value)
		{
			barsBack = value;
		}

		/// <summary>
		/// Edited with PreferencesEditor and saved element by element as ICloneable through
		/// ObjectArrayConverter.
		/// </summary>
		[LocalizedDisplayName(8, "al001_5")]
		[LocalizedCategory(3, "al001")]
		[TypeConverterWrapper(typeof(SettingsTypeConverter))]
		[Editor(typeof(PreferencesEditor), typeof(UITypeEditor))]
		[ObjectArrayConverter("al001_5", typeof(System.ICloneable), 1)]
		public System.ICloneable[] Actions()
		{
			return actions;
		}
		[ObjectArrayConverter("al001_5", typeof(System.ICloneable), 2)]
		public void Actions(System.ICloneable[] value)
		{
			actions = value;
			// Makes this alert the owner of the new actions. Assigning the field directly would
			// skip this step.
			SettingsBase.SetOwner(actions, this);
		}

		#endregion

		#region IBaseDataCacheSource Members

		public List<BaseDataCache> GetDataCaches()
		{
			// A fresh list on each call; with no provider, a null is passed to FillDataCacheList.
			List<BaseDataCache> list = new List<BaseDataCache>();
			SeriesObject.FillDataCacheList(list, DataProvider != null ? DataProvider.DataProvider : null);
			return list;
		}

		public BaseDataCache DataCache
		{
			get
			{
				// Rebuilds the list on every read and returns its first cache, or null when the
				// list is empty.
				List<BaseDataCache> list = GetDataCaches();
				return list.Count > 0 ? list[0] : null;
			}
		}

		#endregion
	}
	/// <summary>
	/// Keys and Values are parallel arrays: the first key maps to VALUE_BUY and the second to
	/// VALUE_SELL. DataCacheController gives the same two keys their display text, so the order of
	/// the arrays must stay matched.
	/// </summary>
	internal class VariantKeyConverter : controls.settings.VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				return new string[]{ @"Απμ.", @"Συμ." };
			}
		}
		public override object[] Values
		{
			get
			{
				return new object[]{ Const.VALUE_BUY, Const.VALUE_SELL };
			}
		}
	}

	/// <summary>
	/// Each collector walks all of the owner's caches and keeps values in first-seen order without
	/// duplicates. List.Contains makes each check linear, and a null owner throws.
	/// </summary>
	class ObjectNameHelper
	{
		/// <summary>
		/// The account numbers of the owner's connections.
		/// </summary>
		internal static List<string> GetAccountNumbers(IBaseDataCacheSource owner)
		{
			List<string> names = new List<string>();
			foreach(BaseDataCache cache in owner.GetDataCaches())
			{
				foreach(Account account in cache.AccountList)
				{
					if(!names.Contains(account.AcctNumber))
					{
						names.Add(account.AcctNumber);
					}
				}
			}
			return names;
		}

		/// <summary>
		/// The instrument names of the owner's connections.
		/// </summary>
		internal static List<string> GetInstrumentNames(IBaseDataCacheSource owner)
		{
			List<string> names = new List<string>();
			foreach(BaseDataCache cache in owner.GetDataCaches())
			{
				foreach(Instrument instrument in cache.InstrumentList)
				{
					if(!names.Contains(instrument.Name))
					{
						names.Add(instrument.Name);
					}
				}
			}
			return names;
		}

		/// <summary>
		/// The numbers of the orders open on the owner's connections (an order can be bound to one of them).
		/// </summary>
		internal static List<string> GetOrderNumbers(IBaseDataCacheSource owner)
		{
			List<string> names = new List<string>();
			foreach(BaseDataCache cache in owner.GetDataCaches())
			{
				foreach(Order order in cache.OrderList)
				{
					if(!names.Contains(order.OrderNumber))
					{
						names.Add(order.OrderNumber);
					}
				}
			}
			return names;
		}

		/// <summary>
		/// The sound files of the program's sounds folder.
		/// </summary>
		internal static List<string> GetSoundFiles(IBaseDataCacheSource owner)
		{
			List<string> names = new List<string>();
			// The folder is relative to the application's base directory. With no such folder the
			// result is empty, and owner is not used.
			string folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.TextAt1056Len12());
			if(System.IO.Directory.Exists(folder))
			{
				foreach(string file in System.IO.Directory.GetFiles(folder, StringTable.TextAt162Len10()))
				{
					// Returns folder-relative paths such as folder\name, not absolute ones.
					names.Add(System.IO.Path.Combine(StringTable.TextAt1056Len12(), System.IO.Path.GetFileName(file)));
				}
			}
			return names;
		}
	}

	/// <summary>
	/// The three static fields are shared by every instance and read by the static ExecuteActions;
	/// the dictionaries belong to each instance.
	/// </summary>
	class DataCacheController
	{
		private static interfaces.IWorkSpace workSpace;
		private static SessionSettings sessionSettings;
		private static interfaces.IDataCacheAccessControl dataCacheAccess = null;

		private Type[] settingTypes;
		private object providerValue;
		private Dictionary<string,string> descriptions   = new Dictionary<string,string>();
		private Dictionary<string,int> sortIds   = new Dictionary<string,int>();
		private Dictionary<string,string> groups   = new Dictionary<string,string>();
		private Dictionary<string,string> strings   = new Dictionary<string,string>();

		internal DataCacheController()
		{
			// descriptions, groups and sortIds use the same two keys. DoAction reads all three by
			// a key found in descriptions, so a new key missing from groups or sortIds throws
			// KeyNotFoundException there.
			descriptions[StringTable.IndicatorName()]			= StringTable.IndicatorDescription();
			descriptions[StringTable.Φ()]	= StringTable.Υ();

			groups[StringTable.IndicatorName()]		= StringTable.TextAt564Len12();
			groups[StringTable.Φ()]		= StringTable.TextAt564Len12();

			sortIds[StringTable.IndicatorName()]			=  40;
			sortIds[StringTable.Φ()]	=  50;

			// The nine settings classes returned by SettingTypes.
			settingTypes = new Type[] { typeof(SeriesSettings2), typeof(SeriesSettings), typeof(NamedSettings), typeof(TextSettings), typeof(ResourceSettings),
				typeof(OrderSettings), typeof(ModuleSettings), typeof(IndicatorSettings), typeof(CacheSettings) };

			// the texts the plug-in answers: settings keys, display names of the settings, names of the actions
			strings[@"al001"]		= StringTable.IndicatorName();
			strings[@"al001_2"]		= StringTable.TextAt978Len10();
			strings[@"al001_3"]		= StringTable.TextAt904Len18();
			strings[@"al001_4"]		= StringTable.TextAt1226Len18();
			strings[@"al001_5"]		= StringTable.TextAt1340Len14();
			strings[@"al002"]		= StringTable.Φ();
			strings[@"al002_1"]		= StringTable.TextAt1384Len18();
			strings[@"al002_2"]		= StringTable.TextAt1576Len18();
			strings[@"al002_3"]		= StringTable.TextAt904Len18();
			strings[@"al002_4"]		= StringTable.TextAt586Len26();
			strings[@"al002_5"]		= StringTable.TextAt1340Len14();
			strings[@"aaps"]		= StringTable.TextAt612Len34();
			strings[StringTable.TextAt294Len10()]	= StringTable.TextAt612Len34();
			strings[@"aaps_1"]		= StringTable.TextAt1530Len16();
			strings[@"aasm"]		= StringTable.TextAt1094Len30();
			strings[StringTable.TextAt152Len10()]	= StringTable.TextAt1094Len30();
			strings[@"aasm_1"]		= StringTable.TextAt452Len36();
			strings[@"aaco"]		= StringTable.TextAt954Len24();
			strings[@"aaco_1"]		= StringTable.TextAt922Len32();
			strings[@"aacp"]		= StringTable.TextAt1546Len30();
			strings[StringTable.TextAt1452Len10()]	= StringTable.TextAt1546Len30();
			strings[@"aacp_1"]		= StringTable.TextAt1354Len30();
			strings[@"aase"]		= StringTable.TextAt1506Len22();
			strings[@"Structure of a using system"]	= StringTable.TextAt1506Len22();
			strings[@"aase_1"]		= StringTable.TextAt848Len56();
			strings[@"aase_2"]		= StringTable.TextAt1594Len62();
			strings[@"aase_3"]		= StringTable.TextAt370Len64();
			strings[@"aapmo"]		= StringTable.TextAt220Len36();
			strings[@"aapmo_1"]		= StringTable.TextAt510Len16();
			strings[@"aapmo_2"]		= StringTable.TextAt304Len12();
			strings[@"aapmo_3"]		= StringTable.TextAt1320Len20();
			strings[@"aapmo_4"]		= StringTable.TextAt1354Len30();
			strings[@"aapmo_5"]		= StringTable.TextAt670Len16();
			strings[@"aapmo_6"]		= StringTable.TextAt754Len16();
			strings[@"aapmo_7"]		= StringTable.TextAt172Len48();
			strings[@"aaplo"]		= StringTable.TextAt332Len38();
			// Some entries repeat a short key's text under a second id. For example, "aaplo" and
			// "Operation of alerts system" both give TextAt332Len38, which CacheSettings.ToString
			// looks up.
			strings[@"Operation of alerts system"]	= StringTable.TextAt332Len38();
			strings[@"aaplo_1"]		= StringTable.TextAt510Len16();
			strings[@"aaplo_2"]		= StringTable.TextAt770Len50();
			strings[@"aaplo_3"]		= StringTable.TextAt1310Len10();
			strings[@"aaplo_4"]		= StringTable.TextAt304Len12();
			strings[@"aaplo_5"]		= StringTable.TextAt1320Len20();
			strings[@"aaplo_6"]		= StringTable.TextAt1354Len30();
			strings[@"aaplo_7"]		= StringTable.TextAt712Len42();
			strings[@"aaplo_8"]		= StringTable.TextAt670Len16();
			strings[@"aaplo_9"]		= StringTable.TextAt754Len16();
			strings[@"aaplo_10"]	= StringTable.TextAt172Len48();
			strings[@"aaplo_11"]	= StringTable.TextAt50Len52();
			// The two keys of VariantKeyConverter, shown as Const.BuySellString of buy and sell.
			strings[@"Απμ."]		= Const.BuySellString(Const.VALUE_BUY);
			strings[@"Συμ."]		= Const.BuySellString(Const.VALUE_SELL);
		}

		#region plug-in members

		internal string[] Locales
		{
			get
			{
				// A single locale, and the lookups below ignore the locale argument.
				return new string[] { StringTable.TextAt46Len4() };
			}
		}

		internal string[] GetAvailableStrings(string locale)
		{
			// Returns every key in a new array, whatever the locale.
			return new List<string>(strings.Keys).ToArray();
		}

		internal string GetString(string stringId, string locale)
		{
			string text;
			// The null check matters because Dictionary.TryGetValue throws ArgumentNullException
			// on a null key. Unknown ids give null.
			if (stringId != null && strings.TryGetValue(stringId, out text))
			{
				return text;
			}
			return null;
		}

		internal string[] AvailableResources
		{
			get
			{
				// No resources, and no enabled states, are offered; GetEnabled always answers
				// Undefined.
				return new string[0];
			}
		}

		internal object GetResource(string stringId)
		{
			return null;
		}

		internal string[] AvailableEnabled
		{
			get
			{
				return new string[0];
			}
		}

		internal BoolState GetEnabled(string stringId)
		{
			return BoolState.Undefined;
		}

		internal string[] AvailableActions
		{
			get
			{
				// The same four ids that DoAction tests.
				return new string[] { StringTable.TextAt1186Len40(), StringTable.TextAt1124Len42(), StringTable.TextAt1462Len44(), StringTable.TextAt1166Len20() };
			}
		}

		/// <summary>
		/// Answers the core's questions about the alerts: their names, their descriptions, and a new alert by name.
		/// </summary>
		internal ActionResult DoAction(string actionId, EventArgs args)
		{
			// Adds each name from descriptions that is not already in the list. It returns
			// Unprocessed even after adding, so the request is not marked as handled.
			if (actionId == StringTable.TextAt1186Len40())
			{
				GetAvailableObjectArgs listArgs = args as GetAvailableObjectArgs;
				if (listArgs != null)
				{
					foreach (string name in descriptions.Keys)
					{
						if (!listArgs.ObjectList.Contains(name))
						{
							listArgs.ObjectList.Add(name);
						}
					}
				}
				// every alerts plug-in adds its names
				return ActionResult.Unprocessed;
			}
			// Two action ids share this branch. A known id fills description, group and sort id
			// and returns true; an unknown id or wrong args type gives Unprocessed.
			if (actionId == StringTable.TextAt1124Len42() || actionId == StringTable.TextAt1462Len44())
			{
				GetObjectDescriptionArgs descrArgs = args as GetObjectDescriptionArgs;
				if (descrArgs != null && descriptions.ContainsKey(descrArgs.ObjectId))
				{
					descrArgs.Description = descriptions[descrArgs.ObjectId];
					descrArgs.Group = groups[descrArgs.ObjectId];
					descrArgs.SortId = sortIds[descrArgs.ObjectId];
					return new ActionResult(true);
				}
				return ActionResult.Unprocessed;
			}
			// Builds an alert with the static control point, which is null until Init has run. An
			// unknown id falls through to the final Unprocessed.
			if (actionId == StringTable.TextAt1166Len20())
			{
				GetObjectArgs objArgs = args as GetObjectArgs;
				if (objArgs != null)
				{
					BaseAbstractIndicator alert = null;
					if (objArgs.ObjectId == StringTable.IndicatorName())
					{
						alert = new SeriesIndicator(dataCacheAccess);
					}
					else if (objArgs.ObjectId == StringTable.Φ())
					{
						alert = new CustomIndicator(dataCacheAccess);
					}
					if (alert != null)
					{
						objArgs.Object = alert;
						return new ActionResult(true);
					}
				}
			}
			return ActionResult.Unprocessed;
		}

		internal int Priority
		{
			get
			{
				return 0;
			}
		}

		internal string PluginDescription
		{
			get
			{
				return StringTable.TextAt0Len46();
			}
		}

		internal interfaces.IWorkSpace CurrentWorkSpace
		{
			get
			{
				return workSpace;
			}
		}

		internal SessionSettings Settings
		{
			get
			{
				return sessionSettings;
			}
		}

		internal interfaces.IDataCacheAccessControl ControlPoint
		{
			get
			{
				return dataCacheAccess;
			}
		}

		/// <summary>
		/// Writes the static fields, so the last call wins for every instance. A null controlPoint
		/// leaves sessionSettings null, and the result is always true.
		/// </summary>
		internal bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
		{
			dataCacheAccess = controlPoint;
			sessionSettings = controlPoint != null ? controlPoint.Settings : null;
			DataCacheController.workSpace = workSpace;
			return true;
		}

		internal Type[] SettingTypes
		{
			get
			{
				return settingTypes;
			}
		}

		internal void Dispose()
		{
			// After this, ExecuteActions has no workspace and writes failures to Trace instead of
			// showing them.
			workSpace = null;
			sessionSettings = null;
			dataCacheAccess = null;
		}

		#endregion

		/// <summary>
		/// Runs the actions of an alert that fired; an action that fails is reported in the main window and the others still run.
		/// </summary>
		internal static void ExecuteActions(ICloneable[] actions, interfaces.IDataCacheAccessControl controlPoint, Instrument instrument, string message)
		{
			// A null array does nothing; null items and items that are not SettingsBase are
			// skipped.
			if (actions == null)
			{
				return;
			}
			foreach (ICloneable item in actions)
			{
				SettingsBase action = item as SettingsBase;
				if (action == null)
				{
					continue;
				}
				try
				{
					// Passes the static workSpace set by Init, not one from the caller.
					action.Execute(workSpace, controlPoint, instrument, message);
				}
				catch (Exception e)
				{
					// Formats the action's ToString text with the exception message. The catch
					// keeps one failing action from stopping the rest of the loop.
					string text = String.Format(StringTable.TextAt316Len16(), action, e.Message);
					if (workSpace != null)
					{
						workSpace.ShowMessage(text, ResourceConverter.GetString(StringTable.TextAt526Len38()), MessageBoxIcon.Error);
					}
					else
					{
						System.Diagnostics.Trace.WriteLine(text);
					}
				}
			}
		}
	}

	/// <summary>
	/// E-mail action stored under key "aase". Its three strings start as "" rather than null.
	/// </summary>
	[ClassConverter( "aase", typeof(ModuleSettings) )]
	[Settings( "aase", typeof(ModuleSettings) )]
	internal class ModuleSettings : SettingsBase
	{
		private string address				= "";
		private string subject				= "";
		private string text				= "";

		/// <summary>
		/// Takes its owner directly; the parameterless form leaves the owner null for Clone to
		/// fill.
		/// </summary>
		public ModuleSettings(IBaseDataCacheSource actionOwner) : base(actionOwner){
		}
		public ModuleSettings() : base(null){
		}
		public override object Clone()
		{
			ModuleSettings copy					= new ModuleSettings();
			copy.ActionOwner		= ActionOwner;
			copy.address		= address;
			copy.subject		= subject;
			copy.text		= text;
			return copy;
		}
		public override string ToString(){
			return ResourceConverter.GetString(@"Structure of a using system", new object[0]);
		}

		[LocalizedDisplayName(1, "aase_1")]
		[XmlValueCoverter("aase_1", typeof(string), 1)]
		public string getAddress(){
			return address;
		}
		[XmlValueCoverter("aase_1", typeof(string), 2)]
		public void setAddress(string value){
			address = value;
		}

		[LocalizedDisplayName(2, "aase_2")]
		[XmlValueCoverter("aase_2", typeof(string), 1)]
		public string getSubject(){
			return subject;
		}
		[XmlValueCoverter("aase_2", typeof(string), 2)]
		public void setSubject(string value){
			subject = value;
		}

		[LocalizedDisplayName(3, "aase_3")]
		[XmlValueCoverter("aase_3", typeof(string), 1)]
		public string getText(){
			return text;
		}
		[XmlValueCoverter("aase_3", typeof(string), 2)]
		public void setText(string value){
			text = value;
		}

		/// <summary>
		/// Sends the e-mail through the SMTP server of the terminal settings; subject and text default to the alert's text.
		/// </summary>
		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message){
			SessionSettings settings = controlPoint.Settings;
			// A new Mailer is built from the session's SMTP settings on each run; a null
			// controlPoint throws here, and ExecuteActions catches it.
			Mailer mailer = new Mailer(settings.SmtpMailFrom, settings.SmtpServer, settings.SmtpPort, settings.SmtpAutenticate, settings.SmtpLogin, settings.SmtpPassword, settings.SmtpSSL, settings.SmtpSendTimeOut, settings.SmtpPictureFormat);
			// Only subject and text fall back to the alert message when null or empty. The address
			// is sent as stored, "" by default.
			mailer.Send(address, string.IsNullOrEmpty(subject) ? message : subject, string.IsNullOrEmpty(text) ? message : text);
		}
	}
}
