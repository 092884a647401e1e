/*
 * Static helpers for the Windows Forms trading interface. They build menus for instruments, chart
 * periods and trailing offsets, set up numeric and combobox controls for order entry, localize
 * menus, and turn trade responses into messages. Menu builders store the meaning of each entry in
 * its Tag, and the Process methods, click handlers and localizers read those tags back, so both
 * sides must agree on tag values. The one piece of shared state is the static control point,
 * stored by CompleteInit and cleared by Dispose; methods that read ControlPoint only work between
 * those calls. Most control builders return null when the instrument is missing or not tradable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;
using App.Actions;
using App.Forms;
using Configuration;
using core;
using core.data;
using core.interfaces;
using Crownwood.DotNetMagic.Common;
using guicore.controls;
using guicore.controls.element;
using guicore.dataview;
using guicore.interfaces;
using interfaces;
using utils;
using utils.resources;

namespace guicore
{
	/// <summary>
	/// Class providing GUI controls and actions, 
	/// </summary>
	public class GuiCore
	{
		#region Fields & Properties
		/// <summary>
		/// Shared by every method that reads ControlPoint. It is null until CompleteInit stores it
		/// and null again after Dispose, so SelectCustomTrailOffset, CreateInstrumentCombobox and
		/// SetupInstrumentCombobox need CompleteInit to have run first.
		/// </summary>
		private static IDataCacheAccessControl _controlPoint;
	    /// <summary>
	    /// Methods to access data cache
	    /// </summary>
	    public static IDataCacheAccessControl ControlPoint
	    {
	        get { return GuiCore._controlPoint; }
		}
		#endregion
	    #region Initialization
		/// <summary>
		/// Initialize resources and load setting data
		/// </summary>
		public static void Init()
		{
			// Only loads resources; the control point is not set here, so ControlPoint stays null
			// until CompleteInit.
			ConverterStub.LoadResources();
		}

		/// <summary>
		/// Load minimum required data, must be first call after DataCenter initialized 
		/// </summary>
		public static void LoadCore()
		{
			ConverterStub.LoadCoreResources();
		}

		/// <summary>
		/// Release all references 
		/// </summary>
		public static void Dispose()
		{
			// Clears only the stored control point. A later CompleteInit can store a new one.
			GuiCore._controlPoint = null;
		}


		/// <summary>
		/// Initialize resources
		/// </summary>
		public static void CompleteInit(IDataCacheAccessControl controlPoint, object ws)
		{
			// The control point is stored before InitResources runs, so ControlPoint already
			// returns it during that call.
			GuiCore._controlPoint = controlPoint;

			ConverterStub.InitResources(controlPoint, ws);
		}

	    #endregion
		#region Menu & Toolbar

		/// <summary>
		/// Orders tool strip items by a fixed rank looked up from the string form of their Tag:
		/// ResId.im_Customization ranks 10, and each following category id ranks 10 higher, up to
		/// 80 for ResId.im_Other.
		/// </summary>
		class TagOrderComparer : System.Collections.Generic.IComparer<ToolStripItem>
		{
			private Dictionary<string, int> _ht = new Dictionary<string, int>();
			internal TagOrderComparer()
			{
				// A null Tag maps to the empty string and gets rank -1. Compare gives the same
				// rank to any tag missing from this table, so all such items sort ahead of ranked
				// ones.
				this._ht[""] = -1;
				this._ht[ResId.im_Customization] = 10;
				this._ht[ResId.im_Accumulation_Distribution] = 20;
				this._ht[ResId.im_Oscillator] = 30;
				this._ht[ResId.im_Overbought_Oversold] = 40;
				this._ht[ResId.im_Trend] = 50;
				this._ht[ResId.im_Volatility] = 60;
				this._ht[ResId.im_Volume] = 70;
				this._ht[ResId.im_Other] = 80;
			}
			#region IComparer<ToolStripItem> Members

			public int Compare(ToolStripItem x, ToolStripItem y)
			{
				string x_value = x.Tag != null ? x.Tag.ToString() : "";
				string y_value = y.Tag != null ? y.Tag.ToString() : "";

				// Example: tags ResId.im_Trend and ResId.im_Oscillator give 50 and 30, so Compare
				// returns 1 and the trend item sorts after the oscillator item.
				int xi = this._ht.ContainsKey(x_value) ? this._ht[x_value] : -1;
				int yi = this._ht.ContainsKey(y_value) ? this._ht[y_value] : -1;

				// Equal ranks compare as 0, and since List.Sort is not stable, items of equal rank
				// may change their relative order.
				if (xi > yi)
					return 1;
				if (xi < yi)
					return -1;

				return 0;
			}

			#endregion
		}
		/// <summary>
		/// Sort indicators
		/// </summary>
		public static void SortIndicatorMenuItems(List<ToolStripItem> indicatorsList)
		{
			// Sorts the caller's list in place.
			indicatorsList.Sort(new TagOrderComparer());
		}
		
		#endregion

		#region Select period

		/// <summary>
		/// Show dialog to select period
		/// </summary>
		/// <param name="ws"></param>
		/// <param name="period"></param>
		/// <param name="basePeriod"></param>
		/// <returns></returns>
		public static bool ShowSelectPeriod(IWorkSpace ws, ref int period, ref int basePeriod)
		{
			// period and basePeriod are written back only when the user confirms with OK.
			// Otherwise they keep the caller's values and false is returned.
			PreferencesDialog dlg = new PreferencesDialog(ws.Settings, ws);

			dlg.SetPeriods(period, basePeriod);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				period = dlg.NewPeriod;
				basePeriod = dlg.NewBasePeriod;
				return true;
			}
			return false;
		}
		#endregion
		#region Combobox creation
		/// <summary>
		/// Builds one flat item per instrument. Each Tag holds a ChangeInstrumentArgs pairing the
		/// instrument with prevInstrument, so the shared click handler can read both from the
		/// sender. A null list yields an empty list, not null.
		/// </summary>
		static List<ToolStripMenuItem> CreateInstMenuItemList(List<Instrument> instList, Instrument prevInstrument, EventHandler clickHandler)
		{
			List<ToolStripMenuItem> miList = new List<ToolStripMenuItem>();
			
			if( instList != null )
			{
				// Sorts the passed list in place, so the caller sees it reordered.
				instList.Sort();
				foreach (Instrument inst in instList)
				{
					ToolStripMenuItem mi = new ToolStripMenuItem();
					mi.Tag = new ChangeInstrumentArgs( inst, prevInstrument );
					mi.Text = inst.Name;
					mi.Click += clickHandler;
					miList.Add( mi );
				} 
			}
			return miList;
		}

		/// <summary>
		/// Puts each type's flat list under one parent item tagged with the InstrumentType; a type
		/// whose list yields no items gets no parent. Parents follow the dictionary's enumeration
		/// order and are not sorted.
		/// </summary>
		static List<ToolStripMenuItem> CreateInstMenuItemList(Dictionary<InstrumentType, List<Instrument>> instTypeDict, Instrument prevInstrument, EventHandler clickHandler)
		{
			List<ToolStripMenuItem> itemList = new List<ToolStripMenuItem>();
			foreach( InstrumentType instType in instTypeDict.Keys )
			{
				List<ToolStripMenuItem> subMenuItems = CreateInstMenuItemList( instTypeDict[instType], prevInstrument, clickHandler );
				if (subMenuItems.Count > 0)
				{
					ToolStripMenuItem mi = new ToolStripMenuItem();
					mi.Tag = instType;
					mi.Text = instType.Name;
					mi.DropDownItems.AddRange( subMenuItems.ToArray() );
					itemList.Add( mi );
				}
			}
			return itemList;
		}
		/// <summary>
		/// Buckets instruments by InstrumentType and picks a shape. Two or more types give a
		/// two-level menu (type, then instrument), exactly one type gives a flat list, and an empty
		/// input gives null rather than an empty list.
		/// </summary>
		static List<ToolStripMenuItem> CreateInstrumentMenu( List<Instrument> instList, Instrument prevInstrument, EventHandler clickHandler )
		{
			Dictionary<InstrumentType, List<Instrument>> dict = new Dictionary<InstrumentType, List<Instrument>>();
			foreach( Instrument inst in instList )
			{
				InstrumentType instType = inst.InstrumentType;
				List<Instrument> instTypeList = null;
				// The first instrument of a type creates its bucket and later ones append to it,
				// so each bucket keeps the input order until CreateInstMenuItemList sorts it.
				if( ! dict.ContainsKey(instType) )
					dict.Add(instType, instTypeList = new List<Instrument>() );
				else
					instTypeList = dict[instType];
				
				instTypeList.Add( inst );
			}

			if (dict.Count > 1)
			{
				return CreateInstMenuItemList(dict, prevInstrument, clickHandler);
			}
			else if (dict.Count == 1)
			{
				// With Count equal to 1, a single MoveNext reaches the only bucket.
				IEnumerator<List<Instrument>> en = dict.Values.GetEnumerator();
				en.MoveNext();
				return CreateInstMenuItemList(en.Current, prevInstrument, clickHandler);
			}
			return null;
		}

		/// <summary>
		/// Creates menu for list of instruments
		/// </summary>
		/// <param name="controlPoint"></param>
		/// <param name="prevInstrument"></param>
		/// <param name="clickHandler"></param>
		/// <returns></returns>
		public static List<ToolStripMenuItem> CreateInstrumentMenu(IDataCacheAccessControl controlPoint, Instrument prevInstrument, EventHandler clickHandler)
		{
			// A single connection gets a menu from the combined instrument list with no vendor
			// level. Several connections add a top level with one item per active cache, labelled
			// with its VendorName.
			if (controlPoint.IsSingleConnection)
				return CreateInstrumentMenu(controlPoint.InstrumentList, prevInstrument, clickHandler);

			List<ToolStripMenuItem> itemList = new List<ToolStripMenuItem>();

			foreach (var cache in controlPoint.ActiveCaches)
			{
				// The per-cache result is null when that cache has no instruments, and the check
				// below skips it. On this path the outer result is an empty list, never null.
				var instList = CreateInstrumentMenu(cache.InstrumentList, prevInstrument, clickHandler);
				if (instList != null && instList.Count > 0)
				{
					ToolStripMenuItem mi = new ToolStripMenuItem
					{
						Tag = cache,
						Text = cache.VendorName
					};
					mi.DropDownItems.AddRange(instList.ToArray());
					itemList.Add(mi);
				}
			}
			return itemList;
		}

		/// <summary>
		/// Creates period menu
		/// </summary>
		/// <returns>false - period is not found</returns>
		public static bool ProcessMultilevelPeriodMenu(ToolStripItemCollection items, Period selectedPeriod)
		{
			// issub turns true once any item at this level or below matches selectedPeriod, and
			// because it is OR-ed it stays true. It is also returned, so the parent level learns
			// that a match lies inside this submenu.
			bool issub = false;

			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem mi = item as ToolStripMenuItem;
				if (mi != null)
				{
					// Children are handled before the item's own Tag, so a match inside a submenu
					// already counts when the Custom check below reads issub.
					issub |= ProcessMultilevelPeriodMenu(mi.DropDownItems, selectedPeriod);

					Period p = mi.Tag as Period;
					if (p != null)
					{
						// Period.Compare decides the match. A matching item is checked and every
						// other Period-tagged item is unchecked, which clears any earlier check
						// mark.
						if (p.Compare(selectedPeriod))
						{
							mi.Checked = true;
							issub = true;
						}
						else
						{
							mi.Checked = false;
						}
					}
					else
					{
						// An item whose Tag is not a Period is checked only if nothing before it
						// matched. The Custom entry from CreateMultilevelPeriodsMenu has a null
						// Tag and comes last, so it ends up checked when the selected period was
						// found in no list or submenu. Its text is refreshed from the resources on
						// every pass.
						mi.Checked = !issub;
						mi.Text = ResourceConverter.GetString(ResId.im_Custom); 
					}
				}
			}

			return issub;
		}

		/// <summary>
		/// Appends to mi one clickable child per period, tagged with that Period and labelled by
		/// its ToString. The parent gets no click handler here.
		/// </summary>
		static void CreateSubmenu(Period[] periods, ToolStripMenuItem mi, EventHandler clickHandler)
		{
			foreach (Period period in periods)
			{
				ToolStripMenuItem subitem = new ToolStripMenuItem();
				subitem.Text = period.ToString();
				subitem.Tag = period;
				subitem.Click += clickHandler;
				mi.DropDownItems.Add(subitem);
			}
		}

        /// <summary>
        /// Creates menu items of period list
        /// </summary>
        /// <returns></returns>
        public static List<ToolStripItem> CreateMultilevelPeriodsMenu(IDataCacheAccessControl controlPoint, EventHandler clickHandler)
        {

			// Builds fixed groups divided by separators. Clickable items are tagged with a Period,
			// group headers are tagged Period.Empty and get their children from CreateSubmenu, and
			// a final Custom item has a null Tag. The click handler and
			// ProcessMultilevelPeriodMenu read these tags. controlPoint is not used.
			List<ToolStripItem> pList = new List<ToolStripItem>();

			ToolStripMenuItem mi = new ToolStripMenuItem(ResId.im_Ticks);
			mi.Tag = new Period(0, 0);
			// The constructor text is replaced by the Period's ToString, so the label comes from
			// Period formatting and not from the resource id passed above.
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
			mi = new ToolStripMenuItem(ResourceConverter.GetString(ResId.im_TicksShort));
			// Header items have no click handler; they only open their submenu, here of periods
			// -10, -50 and -100.
			mi.Tag = Period.Empty;
			pList.Add(mi);

			Period[] submenu1 = { new Period(-10, 0), new Period(-50, 0), new Period(-100, 0) };
			CreateSubmenu(submenu1, mi, clickHandler);
					
			pList.Add(new ToolStripSeparator());

			mi = new ToolStripMenuItem("");
			mi.Tag = new Period(30, 0);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
			
            mi = new ToolStripMenuItem(ResourceConverter.GetString(ResId.im_SecondsShort));
			mi.Tag = Period.Empty;
			pList.Add(mi);
			Period[] submenu2 = { new Period(10, 0), new Period(20, 0), new Period(40, 0) };
			CreateSubmenu(submenu2, mi, clickHandler);
			pList.Add(new ToolStripSeparator());

			
			mi = new ToolStripMenuItem(ResId.im_Minute);
			mi.Tag = new Period(60, 60);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);

			mi = new ToolStripMenuItem(ResId.im_Minute);
            mi.Tag = new Period(300, 60);
            mi.Text = mi.Tag.ToString();
            mi.Click += clickHandler;
            pList.Add(mi);

            mi = new ToolStripMenuItem(ResId.im_Minute);
            mi.Tag = new Period(900, 60);
            mi.Text = mi.Tag.ToString();
            mi.Click += clickHandler;
            pList.Add(mi);

            mi = new ToolStripMenuItem(ResId.im_Minute);
            mi.Tag = new Period(1800, 60);
            mi.Text = mi.Tag.ToString();
            mi.Click += clickHandler;
            pList.Add(mi);
			
			mi = new ToolStripMenuItem(ResourceConverter.GetString(ResId.im_MinutesShort));			
			mi.Tag = Period.Empty;
			pList.Add(mi);
            Period[] submenu3 = { 
                                    new Period(120, 60),
                                    new Period(180, 60),
									new Period(240, 60),
									new Period(360, 60),
                                    new Period(480, 60),									
									new Period(600, 60),
                                    new Period(720, 60),									
									new Period(1200, 60),
									new Period(1440, 60),									
                                    new Period(2400, 60)};
			CreateSubmenu(submenu3, mi, clickHandler);
			pList.Add(new ToolStripSeparator());
					
					
			mi = new ToolStripMenuItem(ResId.im_Hour);
			mi.Tag = new Period(3600, 3600);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
			mi = new ToolStripMenuItem(ResId.im_Hour);
			mi.Tag = new Period(14400, 3600);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
					
			mi = new ToolStripMenuItem(ResourceConverter.GetString(ResId.im_HourShort));
			mi.Tag = Period.Empty;
			pList.Add(mi);
					
            Period[] submenu4 = {
                                    new Period(7200, 3600),
                                    new Period(10800, 3600),									
									new Period(21600, 3600),
									new Period(28800, 3600),
									new Period(43200, 3600)};
			CreateSubmenu(submenu4, mi, clickHandler);
			pList.Add(new ToolStripSeparator());
								
					
			mi = new ToolStripMenuItem();
			mi.Tag = new Period(86400, 3600);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
			mi = new ToolStripMenuItem();
			mi.Tag = new Period(604800, 3600);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
			mi = new ToolStripMenuItem();
            mi.Tag = new Period(-1, 3600);
			mi.Text = mi.Tag.ToString();
			mi.Click += clickHandler;
			pList.Add(mi);
					
			pList.Add(new ToolStripSeparator());
					
			mi = new ToolStripMenuItem();
			// The null Tag marks the Custom entry, so the click handler receives this item with a
			// null Tag.
			mi.Tag = null;
			mi.Text = ResourceConverter.GetString(ResId.im_Custom);
			mi.Click += clickHandler;
			pList.Add(mi);
		   
            return pList;
        }

		#endregion

        #region Trail Offset Menu

		/// <summary>
		/// Nine fixed offsets in ascending order, shown as menu entries. TrailOffsets returns this
		/// same array instance.
		/// </summary>
		private static readonly int[] MenuValues = { 10, 15, 20, 25, 30, 40, 50, 75, 100 };

		internal static int[] TrailOffsets { get { return MenuValues; } }

		/// <summary>
		/// Exact-match test: Double.Epsilon is the smallest positive double, so 25.0 matches 25 but
		/// 25.0001 does not.
		/// </summary>
		private static bool IsPredefinedTrailOffset(double trailOffset)
		{
			foreach (int v in TrailOffsets)
				if (Math.Abs(v - trailOffset) < Double.Epsilon)
					return true;

			return false;
		}

		/// <summary>
		/// Creates menu items of TrailOffset
		/// </summary>
		public static List<ToolStripItem> CreateTrailOffsetMenu(
			IDataCacheAccessControl controlPoint, EventHandler clickHandler)
		{
			// The tags carry the meaning that ProcessTrailOffsetMenu relies on. Offset items are
			// tagged with their value as a decimal string, Custom with ResId.im_Custom and the
			// last item with ResId.trailingOffsetUser. The separator has no tag, and controlPoint
			// is not used.
			var items = new List<ToolStripItem>();
			ToolStripMenuItem mi = null;

			foreach (int value in TrailOffsets)
			{
				mi = new ToolStripMenuItem();
				mi.Tag = value.ToString();
				// The label is the localized trailingOffsetPips format filled with the value, for
				// example 15.
				mi.Text = ResourceConverter.GetString(ResId.trailingOffsetPips, value);
				mi.Click += clickHandler;
				items.Add(mi);
			}

			mi = new ToolStripMenuItem();
			mi.Tag = ResId.im_Custom;
			mi.Text = ResourceConverter.GetString(ResId.im_Custom);
			mi.Click += clickHandler;
			items.Add(mi);

			items.Add(new ToolStripSeparator());


			mi = new ToolStripMenuItem();
			mi.Tag = ResId.trailingOffsetUser;
			mi.Text = ResourceConverter.GetString(ResId.trailingOffsetUser);
			mi.Click += clickHandler;
			items.Add(mi);

			return items;
		}

		/// <summary>
		/// Creates menu items of TrailOffset
		/// </summary>
		public static void ProcessTrailOffsetMenu(ToolStripItemCollection items, double currentTrailOffset)
		{
			// Expects the items from CreateTrailOffsetMenu. Separators fail the type test below
			// and are skipped. A menu item with a null Tag, or with a Tag that is neither resource
			// id nor an integer string, makes the code below throw.
			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem mi = item as ToolStripMenuItem;
				if (mi != null)
				{
					string value = mi.Tag.ToString();
					switch (value)
					{
						// Custom is checked only for a positive offset that is not in MenuValues.
						// For example, 35 checks it; 25 checks the 25 item instead; 0 or a
						// negative value checks nothing.
						case ResId.im_Custom:
							mi.Checked = !IsPredefinedTrailOffset(currentTrailOffset) && currentTrailOffset > 0;
							mi.Text = ResourceConverter.GetString(ResId.im_Custom);
							continue;
						case ResId.trailingOffsetUser:
							mi.Text = ResourceConverter.GetString(ResId.trailingOffsetUser);
							// The user offset entry stays disabled unless currentTrailOffset is
							// above zero.
							mi.Enabled = currentTrailOffset > 0;
							continue;
					}

					// The tag is parsed as an int and widened to double, then compared with the
					// same exact-match test as IsPredefinedTrailOffset.
					double val = int.Parse(value);
					mi.Text = ResourceConverter.GetString(ResId.trailingOffsetPips, val);
					mi.Checked = Math.Abs(val - currentTrailOffset) < Double.Epsilon;
				}
			}
		}

		/// <summary>
		/// Select custom price offset
		/// </summary>
		/// <param name="currentTrailOffset"></param>
		/// <param name="ws"> </param>
		/// <returns></returns>
		public static bool SelectCustomTrailOffset(ref double currentTrailOffset, IWorkSpace ws)
		{
			// Reads the static ControlPoint's settings, so CompleteInit must have run.
			// currentTrailOffset is replaced only on OK.
			PromptDialog dlg = new PromptDialog(ControlPoint.Settings, ws);

			dlg.TrailOffset = currentTrailOffset;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				currentTrailOffset = dlg.TrailOffset;
				return true;
			}
			return false;
		}

		#endregion

        #region Create dynamic controls

        /// <summary>
		/// Create price numeric. 
		/// </summary>
		public static Control CreateOrderPriceNumeric(LayoutTable layoutTable, InstrumentItem instItem)
		{
			// Returns null for a null item, a null instrument or one that is not tradable. It also
			// returns the unset priceNumeric, which is null, when the item's order type is 10031.
			Instrument inst = instItem != null ? instItem.Instrument : null;
			if (inst != null && inst.IsTradable)
			{
				LayoutNumeric priceNumeric = null;

				if (instItem.OrderType != 10031 )
				{
					priceNumeric = new LayoutNumeric(layoutTable);
					// Step and lower bound are both one point, and the number of decimals follows
					// Precision; for example, PointSize 0.0001 with Precision 4 starts at 0.0001
					// and steps by 0.0001.
					priceNumeric.Increment = (decimal)inst.PointSize;
					priceNumeric.Minimum = (decimal)inst.PointSize;
					priceNumeric.DecimalPlaces = inst.Precision;
					priceNumeric.Maximum = 100000000.0m;
					// The value read with key 17 is unboxed to double, so it must be a boxed
					// double; NaN falls back to the bid. NumericUpDown's Value setter throws
					// ArgumentOutOfRangeException for a price outside Minimum..Maximum, such as a
					// bid below one point.
					double m_price = (double)instItem.GetValue(17);
					if( double.IsNaN(m_price) ) m_price = inst.Bid;
					priceNumeric.Value = (decimal)m_price;
				}
				return priceNumeric;
			}
			return null;
		}

		/// <summary>
		/// Create order type
		/// </summary>
		public static Control CreateOrderTypeCombobox(LayoutTable layoutTable, InstrumentItem instItem)
		{
			Instrument inst = instItem != null ? instItem.Instrument : null;
			if (inst != null && inst.IsTradable)
			{
				LayoutCombobox orderTypeCb = new LayoutCombobox(layoutTable);
				// The three fixed codes 10031, 10030 and 10073 always come first, in this order,
				// under their display names.
				orderTypeCb.Items.Add(Const.OrderTypeName(10031));
				orderTypeCb.Items.Add(Const.OrderTypeName(10030));
				orderTypeCb.Items.Add(Const.OrderTypeName(10073));

				int type = instItem.OrderType;
				string typename = Const.OrderTypeName(type);
				
				// The item's own type is appended when its name is not among the three, then
				// selected. A null name leaves the combobox with no selection.
				if (typename != null)
				{
					if (!orderTypeCb.Items.Contains(typename))
						orderTypeCb.Items.Add(typename);

					orderTypeCb.SelectedItem = typename;
				}

				return orderTypeCb;
			}
			return null;
		}

        /// <summary>
        /// Creates account combobox from list
        /// </summary>
        public static Control CreateAccountCombobox(LayoutTable layoutTable, InstrumentItem insItem)
        {
            Instrument inst = insItem != null ? insItem.Instrument : null;

            if (inst != null && inst.IsTradable)
            {
                // The options are the cache's tradable accounts, plus the item's own account when
                // it is not among them.
                List<Account> accounts = inst.DataCache.TradableAccounts;
                List<object> acclist = new List<object>();
                foreach (Account acc in accounts) acclist.Add(acc);
                Account insAccount = insItem.Account;
                if (insAccount != null && !acclist.Contains(insAccount)) acclist.Add(insAccount);
                // A combobox is built only when there is a choice; with zero or one option the
                // method returns null. The item's account is selected when set, otherwise the
                // first option.
                if (acclist.Count > 1)
                {
                    LayoutCombobox accCombobox = new LayoutCombobox(layoutTable);
                    accCombobox.Items.AddRange(acclist.ToArray());
                    if (insAccount != null) accCombobox.SelectedItem = insAccount;
                    else accCombobox.SelectedIndex = 0;
                    return accCombobox;
                }
            }
            return null;
        }
		/// <summary>
		/// Create price offset numeric. 
		/// </summary>
		public static Control CreateQtyNumeric(LayoutTable layoutTable, InstrumentItem insItem)
		{
			Instrument inst = insItem != null ? insItem.Instrument : null;

			if(inst != null && inst.IsTradable)
			{
				// The item's Quantity is in lots. In lot mode it is shown as is. Otherwise it and
				// every bound are multiplied by LotSize and shown with no decimals.
				double amountInLots = insItem.Quantity;

				LayoutNumeric qtyNumeric = new LayoutNumeric(layoutTable);

				if (layoutTable.ControlPoint.Settings.ShowLots) 
				{
					qtyNumeric.Minimum = (decimal)inst.QuantityMin;
					qtyNumeric.Maximum = (decimal)inst.QuantityMax;
					qtyNumeric.Increment = (decimal)inst.QuantityInc;
					qtyNumeric.DecimalPlaces = inst.QuantityDec;
					Utils.SetNumericValue(qtyNumeric, amountInLots);
				} 
				else
				{
					// Example: QuantityMin 0.01, QuantityMax 50, QuantityInc 0.01 and LotSize
					// 100000 give 1000 to 5000000 in steps of 1000, and 0.5 lots shows as 50000.
					int lotSize = inst.LotSize;
					qtyNumeric.Minimum = (decimal)(inst.QuantityMin * lotSize);
					qtyNumeric.Maximum = (decimal)(inst.QuantityMax * lotSize);
					qtyNumeric.Increment = (decimal)(inst.QuantityInc * lotSize);
					qtyNumeric.DecimalPlaces = 0;
					Utils.SetNumericValue(qtyNumeric, (amountInLots * lotSize));
				}

				return qtyNumeric;
			}
			return null;
		}
        /// <summary>
        /// Creates instruments combovbox  
        /// </summary>
        public static Control CreateInstrumentCombobox(LayoutTable layoutTable, Instrument prevInstrument)
        {
			// Fills a new LayoutCombobox through SetupInstrumentCombobox, which reads the static
			// ControlPoint.
			return GuiCore.SetupInstrumentCombobox(new LayoutCombobox(layoutTable), prevInstrument);
        }

        /// <summary>
        /// Create price offset numeric for TakeProfit, StopLoss and TrailingStop. 
        /// </summary>
        public static Control CreatePriceOffsetNumeric( LayoutTable layoutTable, double sltpValue, Instrument prevInstrument )
        {
			if( prevInstrument != null && prevInstrument.IsTradable )
			{
				var numeric = new LayoutNumeric( layoutTable );

				// Odd precision gives half steps with one decimal; for example, Precision 5 allows
				// 0.5, 1.0 and 1.5. Even precision such as 4 gives whole steps. The range is 0 to
				// 10000000 in both cases.
				if( prevInstrument.Precision % 2 != 0 )
				{
					numeric.DecimalPlaces = 1;
					numeric.Increment = 0.5m;
				}
				else
				{
					numeric.DecimalPlaces = 0;
					numeric.Increment = 1.0m;
				}
				numeric.Minimum = 0.0m;
				numeric.Maximum = 10000000.0m;
				Utils.SetNumericValue( numeric, sltpValue );
				return numeric;
			}
			return null;
        }

		#endregion 

		#region Property grid TypeConverters

		/// <summary>
		/// TypeConverter for converting Icon to Image 
		/// </summary>
		public static TypeConverter IconToImageTypeConverter	{ get { return ConverterRegistry.IconBitmapConverter; } }

		/// <summary>
		/// TypeConverter for converting IWorkSpace.GetID to string 
		/// </summary>
		public static TypeConverter WorkSpaceTypeConverter { get { return ConverterRegistry.SettingsConverter; } }

		#endregion

		#region Drag items

		/// <summary>
		/// Return ITableItem's from array
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public static List<ITableItem> GetItems(DraggedArgs args)
		{
			// Returns null, not an empty list, when args is null, Objects is null, or no element
			// is an ITableItem. Other elements are skipped, and matches keep their array order.
			List<ITableItem> res = null;
			if(args != null && (Array)args.Objects != null )
			{
				foreach(object obj in (Array)args.Objects)
				{
					ITableItem ti = obj as ITableItem;
					if(ti != null)
					{
						if(res == null)	res = new List<ITableItem>();
						res.Add( ti );
					}
				}
			}
			return res;
		}
		/// <summary>
		/// Return first ITableItem from array
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public static ITableItem GetFirstItem(DraggedArgs args)
		{
			// Uses the same filter as GetItems but stops at the first ITableItem, returning null
			// when there is none.
			if (args != null && (Array)args.Objects != null)
			{
				foreach (object obj in (Array)args.Objects)
				{
					var item = obj as ITableItem;
					if (item != null)
					{
						return item;	
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Get Style from ICloneable/ConfigEntry
		/// </summary>
		public static VisualStyle GetStyle(ICloneable sett)
		{
			// Only a ConfigEntry carries a style; any other object, including null, falls back to
			// VisualStyle.IDE.
			ConfigEntry gs = sett as ConfigEntry;
			if( gs != null ) return (VisualStyle)gs.GetVisualStyle();
			return VisualStyle.IDE;
		}
		#endregion
		
		#region Print ResponseMessage
		/// <summary>
		/// Do some action
		/// </summary>
		/// <param name="actionId"></param>
		/// <param name="args"></param>
		public static bool DoAction(Object sender, string actionId, ParamEventArgs args)
		{
			// The action is first passed to ResourceConverter. A processed result returns true at
			// once and shows nothing.
			ActionResult r = ResourceConverter.DoAction(sender, actionId, args);
			if (r.Processed) return true;

			// The error box appears only when args is given and not in quiet mode, so a null args
			// fails silently. Either way an unprocessed action returns false. actionId fills the
			// err_InvalidAction format string.
			if (args != null && ! args.QuiteMode)
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_InvalidAction);
				message = string.Format(message, actionId);
				
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return false;
		}
		/// <summary>
		/// Print Order error message 
		/// </summary>
		public static void ShowResultMessage(ResponseEventArgs respArgs, string errorMsg, IWorkSpace workSpace )
		{
			// With no response object, the caller's errorMsg is shown under the localized error
			// caption.
			if(respArgs == null) 
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				workSpace.ShowMessage(errorMsg, caption, MessageBoxIcon.Hand);
				return;
			}

			// An OK code shows nothing. Each known failure code below shows its own localized text
			// and ignores errorMsg; any other code falls through to errorMsg at the end.
			if( respArgs.Code == ResponseEventArgs.AnswerCode.OK )
				return;
			
			if( respArgs.Code == ResponseEventArgs.AnswerCode.NotAuthorized )
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_NotAuthorizedError);
				workSpace.ShowMessage(message, caption, MessageBoxIcon.Hand);
				return;
			}
			if( respArgs.Code == ResponseEventArgs.AnswerCode.AccountNotFound )
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_AccountNotFound);
				workSpace.ShowMessage(message, caption, MessageBoxIcon.Hand);
				return;
			}
			if( respArgs.Code == ResponseEventArgs.AnswerCode.AuthError )
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				// For auth errors and unknown instruments, the response text is inserted into the
				// localized format. The other codes use fixed strings.
				string message = ResourceConverter.GetString(ResId.err_AuthFailError, respArgs.Response);
				workSpace.ShowMessage(message, caption, MessageBoxIcon.Hand);
				return;
			}
			if( respArgs.Code == ResponseEventArgs.AnswerCode.InstrumentNotFound )
			{
				string caption  = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_InstrumentNotFound, respArgs.Response);
				workSpace.ShowMessage(message, caption, MessageBoxIcon.Hand);
				return;
			}
			if( respArgs.Code == ResponseEventArgs.AnswerCode.PriceNoChange )
			{
				// The price-unchanged and no-quote cases use the exclamation icon, unlike the hand
				// icon used elsewhere.
				string caption = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_PriceNoChange);
				workSpace.ShowMessage( message, caption, MessageBoxIcon.Exclamation );
				return;
			}
			if( respArgs.Code == ResponseEventArgs.AnswerCode.NoQuote )
			{
				string caption = ResourceConverter.GetString(ResId.err_Error);
				string message = ResourceConverter.GetString(ResId.err_NoQuote);
				workSpace.ShowMessage( message, caption, MessageBoxIcon.Exclamation );
				return;
			}

			{
				// Only this fallback passes workSpace.Locale when reading the caption.
				string caption = ResourceConverter.GetString(ResId.err_Error, workSpace.Locale);
				workSpace.ShowMessage(errorMsg, caption, MessageBoxIcon.Hand);
				return;
			}
		}

		/// <summary>
		/// Get order placing message
		/// </summary>
		/// <param name="args"></param>
		/// <param name="settings"></param>
		/// <returns></returns>
		public static string GetPlaceOrderMessage( TradeArgs args, SessionSettings settings )
		{
			// Delayed and market orders each get one localized sentence, and any other TradeArgs
			// type yields an empty string. Operation 10000 selects the buy wording and every other
			// value the sell wording.
			if (args is DelayedOrderArgs)
			{
				DelayedOrderArgs dargs = (DelayedOrderArgs)args;

				string amouStr = "";
				if (settings.ShowLots)
				{
					amouStr = ResourceConverter.GetString(ResId.amountLots, dargs.Amount);
				}
				else
				{
					// In unit mode, lots are multiplied by LotSize and truncated to int before
					// formatting. For example, 0.15 lots with LotSize 100000 gives 15000.
					amouStr = Instrument.FormatValue((int)(dargs.Amount * args.Instrument.LotSize));
				}

				string orderType = "";
				if (dargs.Operation == 10000)
				{
					// The arguments fill the format in order: amount text, instrument name, price
					// formatted for the instrument, order type name.
					orderType = ResourceConverter.GetString(ResId.operationbuytostopprice, 
						amouStr, args.Instrument.Name, Instrument.FormatValue(dargs.Price,args.Instrument), Const.OrderTypeName(dargs.OrderType));
				}
				else
				{
					orderType = ResourceConverter.GetString(ResId.operationselltostopprice, 
						amouStr, args.Instrument.Name, Instrument.FormatValue(dargs.Price, args.Instrument), Const.OrderTypeName(dargs.OrderType));
				}
				return orderType;
			}
			else if (args is MarketOrderArgs)
			{
				MarketOrderArgs margs = (MarketOrderArgs)args;

				string amouStr = "";
				if (settings.ShowLots)
				{
					amouStr = ResourceConverter.GetString(ResId.amountLots, margs.Amount);
				}
				else
				{
					amouStr = Instrument.FormatValue((int)(margs.Amount * args.Instrument.LotSize));
				}

				string orderType = "";
				if (margs.Operation == 10000)
				{
					orderType = ResourceConverter.GetString(ResId.operationbuy, amouStr, args.Instrument.Name);
				}
				else
				{
					orderType = ResourceConverter.GetString(ResId.operationsell, amouStr, args.Instrument.Name);
				}
				return orderType;
			}
			return "";
			
		}

		/// <summary>
		/// Get basket order message
		/// </summary>
		/// <param name="basketArgs"></param>
		/// <param name="settings"></param>
		/// <returns></returns>
		public static string GetBasketOrderMessage(BasketOrderArgs basketArgs, SessionSettings settings)
		{
			// Adds one line per order, each ending in a newline, the last included. An order
			// GetPlaceOrderMessage does not recognise adds an empty line.
			string confirmationMessage = "";
			foreach( TradeArgs args in basketArgs )
			{
				confirmationMessage += GuiCore.GetPlaceOrderMessage( args, settings ) + Environment.NewLine;
			}
			return confirmationMessage;
		}

        #endregion Print ResponseMessage


		#region Toolbars 

		/// <summary>
		/// Localize menu item
		/// </summary>
		public static void LocalizeMenuItem(ToolStripMenuItem menuItem, string locale)
		{
            // A UICommand tag takes its text from the attached plugin with the given locale, or
            // else from the shared resources by LocaleId, where locale is not passed on. A string
            // Tag is used as a resource id. Any other tag leaves the text unchanged.
            UICommand nt = menuItem.Tag as UICommand;
			if (nt != null)
			{
				if (nt.Plugin != null)
                    menuItem.Text = nt.Plugin.GetString(nt.LocaleId, locale);
				else
                    menuItem.Text = ResourceConverter.GetString(nt.LocaleId);
			}
			else if( menuItem.Tag is string )
			{
				menuItem.Text = ResourceConverter.GetString( (string)menuItem.Tag );
			}
		}
		/// <summary>
		/// Localize menu item
		/// </summary>
		public static void LocalizeToolStripItem(ToolStripItem item, string locale)
		{
            // For commands only the tooltip is set, from CommandId plus ".hint" in the plugin or
            // from the hint resource. For a string Tag, the hint text goes into Text instead.
            UICommand nt = item.Tag as UICommand;
			if (nt != null)
			{
				if (nt.Plugin != null)
                    item.ToolTipText = nt.Plugin.GetString(nt.CommandId + ".hint", locale);
				else
                    item.ToolTipText = ResourceConverter.GetHintString( nt.CommandId );
			}
			else if( item.Tag is string )
			{
				item.Text = ResourceConverter.GetHintString( (string)item.Tag );
			}
		}
		/// <summary>
		/// Localize menu
		/// </summary>
		/// <param name="itemCollection"></param>
		/// <param name="locale"></param>
		public static void LocalizeMenu(ToolStripItemCollection itemCollection, string locale)
		{
			// Walks depth-first: each menu item is localized before its drop-down. Non-menu items
			// such as separators and buttons get only the tooltip or hint handling.
			for (int n = 0; n < itemCollection.Count; n++) 
			{
				ToolStripItem item = itemCollection[n];
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if( menuItem != null )
				{
					LocalizeMenuItem(menuItem, locale);
					if( menuItem.DropDownItems.Count > 0) LocalizeMenu(menuItem.DropDownItems, locale);
				}
				else
				{
					LocalizeToolStripItem(item, locale);
				}
			}
		}

		/// <summary>
		/// Get menu item by command ID
		/// </summary>
		public static ToolStripMenuItem GetMenuCommandById(ToolStripItemCollection subCommands, string commandId)
		{
			// Searches depth-first in collection order, checking an item's drop-down before the
			// item itself, so a matching descendant wins over its parent. A match is a UICommand
			// with this CommandId or a string Tag equal to it. Returns null when nothing matches.
			for (int i = 0; i < subCommands.Count; i++)
			{
				ToolStripMenuItem cmd = subCommands[i] as ToolStripMenuItem;
				if( cmd != null)
				{
					if (cmd.DropDownItems.Count > 0)
					{
						ToolStripMenuItem menuCmd = GetMenuCommandById(cmd.DropDownItems, commandId);
						if( menuCmd != null ) return menuCmd;
					}

                    UICommand nt = cmd.Tag as UICommand;
					if (nt != null && nt.CommandId == commandId) return cmd;
					if( cmd.Tag is string && (string)cmd.Tag == commandId ) return cmd;
				}
			}
			return null;
		}

		#endregion

		#region Fill controls methods
		/// <summary>
		/// Create folder structure
		/// </summary>
		/// <param name="menuItem"></param>
		/// <param name="instTable"></param>
		/// <param name="clickEventHandler"></param>
		/// <param name="symbol">current symbol</param>
		public static void FillToolstripMenu(ToolStripMenuItem menuItem, ArrayList instTable, EventHandler clickEventHandler, string symbol)
		{
			// instTable is a flat pre-order listing. Each InstrumentType opens a folder at depth
			// Ierarhy, and each following Instrument goes into the last folder opened. The stack
			// holds the parents of the current folder, so its Count is the current depth.
			menuItem.DropDownItems.Clear();

			Stack st = new Stack();
			for (int n = 0; n < instTable.Count; n++)
			{
				if( instTable[n] is InstrumentType )
				{
					InstrumentType it = (InstrumentType)instTable[n];
					// ph is the number of levels to climb. Trace from root R: type A (Ierarhy 0)
					// gives ph 0, goes under R, stack [R]; type B (1) gives ph 0, goes under A,
					// stack [R, A]; type C (1) gives ph 1, one pop returns to A, and C goes under
					// A. A negative ph climbs nothing.
					int ph = st.Count - it.Ierarhy;
					if( ph > 0 )
					{
						for (; ph > 0; ph--) menuItem = (ToolStripMenuItem)st.Pop();
					}

					ToolStripMenuItem newItem = new ToolStripMenuItem(it.Name);
					menuItem.DropDownItems.Add(newItem);

					// The parent is pushed before moving down, so the new folder becomes the
					// target for the instruments and nested types that follow.
					st.Push(menuItem);
					menuItem = newItem;
				}
				else
				{
					// Any entry that is not an InstrumentType is cast to Instrument and throws
					// InvalidCastException if it is something else. The check mark compares symbol
					// with Name, while the label uses ToString.
					Instrument inst = (Instrument)instTable[n];
					ToolStripMenuItem newItem = new ToolStripMenuItem(inst.ToString());
					newItem.Click += new EventHandler(clickEventHandler);
					newItem.Checked = inst.Name == symbol;
					menuItem.DropDownItems.Add(newItem);
				}
			}
		}
		
		/// <summary>
		/// Create folder structure
		/// </summary>
		/// <param name="menuItem"></param>
		/// <param name="instTable"></param>
		/// <param name="clickEventHandler"></param>
		public static void FillToolstripMenu(ToolStripMenuItem menuItem, Hashtable instTable, EventHandler clickEventHandler)
		{
			// Keys are type names, trimmed, and values are lists of instrument names. Entries with
			// an empty key go straight into menuItem. Other keys get a submenu only when their
			// list is non-empty. Folder order follows Hashtable enumeration, which is unsorted.
			menuItem.DropDownItems.Clear();

			ToolStripMenuItem subMenuItem;
			foreach (DictionaryEntry de in instTable)
			{
				string insType = ((string)de.Key).Trim();
				ArrayList insList = (ArrayList)de.Value;

				subMenuItem = null;
				if( insType == "" )
				{
					subMenuItem = menuItem;
				}
				else if( insList != null && insList.Count > 0 ) 
				{
					subMenuItem = new ToolStripMenuItem(insType);
				}

				if( subMenuItem != null && insList != null )
				{
					// foreach casts each element to string, so a non-string element throws
					// InvalidCastException.
					foreach( string instName in insList )
					{
						ToolStripMenuItem instMenuItem = new ToolStripMenuItem(instName);
						instMenuItem.Click += new EventHandler(clickEventHandler);
						subMenuItem.DropDownItems.Add( instMenuItem );
					}
				}

				if( insType != "" && subMenuItem != null )
				{
					menuItem.DropDownItems.Add( subMenuItem );
				}
			}
		}
        /// <summary>
        /// Setup user account combobox
        /// </summary>
        /// <param name="accCombobox"></param>
        /// <returns></returns>
        public static ComboBox SetumAccountCombobox(ComboBox accCombobox, Object pervAccount)
        {
            return accCombobox;
        }

		/// <summary>
		/// Setup instrument combobox
		/// </summary>
		/// <param name="instCombomox"></param>
		/// <param name="prevInstrument"></param>
		/// <returns></returns>
		public static ComboBox SetupInstrumentCombobox( ComboBox instCombomox, object prevInstrument )
		{
			// Reads the static ControlPoint, so CompleteInit must have run. The list it returns is
			// sorted in place before the display strings are added.
			List<Instrument> instrumentList = ControlPoint.InstrumentList;
			instrumentList.Sort();

			foreach( Instrument inst in instrumentList )
			{
				instCombomox.Items.Add( inst.ToString() );
			}

			// A previous instrument takes priority and is added if missing, so it can always be
			// selected. Otherwise DefaultSymbol is chosen when it is in the list, else the first
			// entry. An empty list with no previous instrument leaves no selection.
			if( prevInstrument != null )
			{
				string value = prevInstrument.ToString();
				if ( ! instCombomox.Items.Contains( value ))
					instCombomox.Items.Add( value );
				
				instCombomox.SelectedItem = value;
			}
			else if( instCombomox.Items.Count > 0 )
			{
				string defSym = ControlPoint.Settings.DefaultSymbol;

				if (defSym != null && instCombomox.Items.Contains(defSym))
					instCombomox.SelectedItem = defSym;
				else
					instCombomox.SelectedIndex = 0;
			}

			// The resource flag decides whether the user may type a symbol (DropDown) or only pick
			// from the list (DropDownList).
			if( ResourceConverter.GetEnabled(ResId.ctrlEnbter_InstrumentCombobox) == BoolState.True ) 
					instCombomox.DropDownStyle = ComboBoxStyle.DropDown;
			else	instCombomox.DropDownStyle = ComboBoxStyle.DropDownList;

			return instCombomox;
		}
		/// <summary>
		/// Setup quantity numeric
		/// </summary>
		/// <param name="qtyNumeric"></param>
		/// <param name="instrument"></param>
		/// <param name="showLots"></param>
		/// <param name="amountInLots"></param>
		public static void SetupQtyNumeric(NumericUpDown qtyNumeric, Instrument instrument, bool showLots, double amountInLots)
		{
			// Uses the same lots-or-units rules as CreateQtyNumeric, with the value taken from
			// amountInLots. A null instrument collapses the range and step to zero.
			if (instrument != null)
			{
				if (showLots) 
				{
					qtyNumeric.Minimum = (decimal)instrument.QuantityMin;
					qtyNumeric.Maximum = (decimal)instrument.QuantityMax;
					qtyNumeric.Increment = (decimal)instrument.QuantityInc;
					qtyNumeric.DecimalPlaces = instrument.QuantityDec;
					Utils.SetNumericValue(qtyNumeric, amountInLots);
				} 
				else
				{
					int lotSize = instrument.LotSize;
					qtyNumeric.Minimum = (decimal)(instrument.QuantityMin * lotSize);
					qtyNumeric.Maximum = (decimal)(instrument.QuantityMax * lotSize);
					qtyNumeric.Increment = (decimal)(instrument.QuantityInc * lotSize);
					qtyNumeric.DecimalPlaces = 0;
					Utils.SetNumericValue(qtyNumeric, (decimal)(amountInLots * lotSize));
				}
			}
			else
			{
				qtyNumeric.Minimum = 0.0M;
				qtyNumeric.Maximum = 0.0M;
				qtyNumeric.Increment = 0.0M;
				qtyNumeric.DecimalPlaces = 0;
			}
		}
		/// <summary>
		/// Setup quantity numeric
		/// </summary>
		/// <param name="qtyNumeric"></param>
		/// <param name="instrument"></param>
		/// <param name="showLots"></param>
		public static void SetupQtyNumeric(NumericUpDown qtyNumeric, Instrument instrument, bool showLots)
		{
			// Same as the overload above, except the starting value is the instrument's own
			// Quantity in lots.
			if (instrument != null)
			{
				if (showLots) 
				{
					qtyNumeric.Minimum = (decimal)instrument.QuantityMin;
					qtyNumeric.Maximum = (decimal)instrument.QuantityMax;
					qtyNumeric.Increment = (decimal)instrument.QuantityInc;
					qtyNumeric.DecimalPlaces = instrument.QuantityDec;
					Utils.SetNumericValue(qtyNumeric, instrument.Quantity);
				} 
				else
				{
					int lotSize = instrument.LotSize;
					qtyNumeric.Minimum = (decimal)(instrument.QuantityMin * lotSize);
					qtyNumeric.Maximum = (decimal)(instrument.QuantityMax * lotSize);
					qtyNumeric.Increment = (decimal)(instrument.QuantityInc * lotSize);
					qtyNumeric.DecimalPlaces = 0;
					Utils.SetNumericValue(qtyNumeric, (decimal)(instrument.Quantity * lotSize));
				}
			}
			else
			{
				qtyNumeric.Minimum = 0.0M;
				qtyNumeric.Maximum = 0.0M;
				qtyNumeric.Increment = 0.0M;
				qtyNumeric.DecimalPlaces = 0;
			}
		}

		/// <summary>
		/// Setup price numeric
		/// </summary>
		/// <param name="priceNumeric"></param>
		/// <param name="instrument"></param>
		/// <param name="price"></param>
		public static void SetupPriceNumeric(NumericUpDown priceNumeric, Instrument instrument, double price)
		{
			// The bounds match CreateOrderPriceNumeric, from one point up to 100000000 at the
			// instrument's precision, but the price goes through Utils.SetNumericValue. A null
			// instrument collapses the range to zero.
			if (instrument != null)
			{
				priceNumeric.Minimum = (decimal)instrument.PointSize;
				priceNumeric.Maximum = 100000000.0M;
				priceNumeric.Increment = (decimal)instrument.PointSize;
				priceNumeric.DecimalPlaces = instrument.Precision;
				Utils.SetNumericValue(priceNumeric, (decimal)price);
			}
			else
			{
				priceNumeric.Minimum = 0.0M;
				priceNumeric.Maximum = 0.0M;
				priceNumeric.Increment = 0.0M;
				priceNumeric.DecimalPlaces = 0;
			}
		}
		/// <summary>
		/// Setup orderType combobox
		/// </summary>
		/// <param name="orderTypeCombobox"></param>
		/// <param name="orderType"></param>
		public static void SetupOrderTypeCombobox(ComboBox orderTypeCombobox, int orderType)
		{
		}
		/// <summary>
		/// Setup TIF combobox
		/// </summary>
		/// <param name="tifCombobox"></param>
		/// <param name="tif"></param>
		public static void SetupTifCombobox(ComboBox tifCombobox, int tif)
		{
			// A positive tif refills the list with the two fixed codes 10011 and 10008 and selects
			// the name for tif. Zero or a negative value empties the list.
			if (tif > 0)
			{
				tifCombobox.Items.Clear();
				tifCombobox.Items.Add(Const.TIFName(10011));
				tifCombobox.Items.Add(Const.TIFName(10008));
				tifCombobox.SelectedItem = Const.TIFName(tif);
			}
			else
			{
				tifCombobox.Items.Clear();
			}
		}
		/// <summary>
		/// Setup BindTo combobox
		/// </summary>
		/// <param name="bindtoCombobox"></param>
		/// <param name="order"></param>
		/// <param name="orderList"></param>
		public static void SetupBindToCombobox(ComboBox bindtoCombobox, Order order, Order[] orderList)
		{
			// The empty-string entry comes first and stands for no binding; every order in
			// orderList for which != order is true follows it. A current BindTo missing from the
			// list is appended so it stays selected. A null order only clears the list.
			if (order != null)
			{
				bindtoCombobox.Items.Clear();
				bindtoCombobox.Items.Add("");

				if( orderList != null )
				{
					foreach( Order o in orderList )
					{
						if (o != order)
							bindtoCombobox.Items.Add(o);
					}
				}

				if (order.BindTo != null)
				{
					if (!bindtoCombobox.Items.Contains(order.BindTo))
						bindtoCombobox.Items.Add(order.BindTo);

					bindtoCombobox.SelectedItem = order.BindTo;
				}
				else
				{
					bindtoCombobox.SelectedItem = "";
				}
			}
			else
			{
				bindtoCombobox.Items.Clear();
			}
		}
		#endregion
	}
}
