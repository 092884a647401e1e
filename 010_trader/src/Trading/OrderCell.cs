/*
 * Shows one instrument's bid and ask prices as trading panel cells and turns the user's order
 * choices into trade arguments. Each price is split into three labels: main digits, a large middle
 * part and a small trailing part. The constructor builds and wires the child controls, binds the
 * instrument and lays the cell out. UpdateWholeItem reloads quantity, order type and enabled state
 * and then calls UpdateItem, which reformats the prices and lays the cell out again only when some
 * label's text length changes. BeginEdit and EndEdit put an instrument combo box over the
 * instrument label and remove it again. GetTradeAction reads the order type selected in the combo
 * box to choose between a market order and a limit order.
 */
namespace Trading
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Common;
	using controls.element;
	using guicore;
	using guicore.controls.element;
	using core;
	using core.interfaces;
	using core.data;
	using guicore.dataview;
	using interfaces;
	using utils;
	using utils.resources;
	using utils.win32;

	internal partial class OrderCell : Cell
	{
		/// <summary>
		/// Set from the instrument's GetLevel1Item(0, 0) when UpdateWholeItem finds an updated
		/// instrument, and cleared to null on every other path.
		/// </summary>
		private IDataCacheAccessProvider dataCache = null;

		private EventHandler quantityChanged;
		private OrderTypeChangedHandler orderTypeChanged;
		private LockControlsHandler lockControls;

		private AntiAliasLabel labelInstrument = new AntiAliasLabel();
		private AntiAliasLabel labelBid        = new AntiAliasLabel();
		private AntiAliasLabel labelAsk        = new AntiAliasLabel();
		private AntiAliasLabel labelP1         = new AntiAliasLabel();
		private AntiAliasLabel labelPBid       = new AntiAliasLabel();
		private AntiAliasLabel labelP          = new AntiAliasLabel();
		private AntiAliasLabel labelPAsk       = new AntiAliasLabel();
		private AntiAliasSlippedButton buttonSell = new AntiAliasSlippedButton();
		private AntiAliasSlippedButton buttonBuy  = new AntiAliasSlippedButton();
		private AntiAliasButton buttonPosition = new AntiAliasButton();

		private ShortcutComboBox comboOrderType = new ShortcutComboBox();

		private PFNumeric numericQuantity = new PFNumeric();

		/// <summary>
		/// Both flags are held false only while UpdateWholeItem itself sets the order type or
		/// quantity, and are true at all other times.
		/// </summary>
		private bool changeOrderType = true;
		private bool changeQtyAttribute = true;

		/// <summary>
		/// Non-null only between BeginEdit and EndEdit; IsEditing, SetSelected, PerformCellLayout
		/// and OnPaint all branch on it.
		/// </summary>
		private ComboBox textBoxInstrument =  null;

		/// <summary>
		/// Written by every UpdateItem call and read by OnPaint to choose between DrawTriangle
		/// (Changes), DrawLines (Profit) or neither.
		/// </summary>
		private guicore.controls.element.ViewFormatOptions pipsMode;

		private IContainer components = null;

		/// <summary>
		/// These gate the indicator and frame drawing in OnPaint and are reported through Visual.
		/// </summary>
		private bool profitVisible = true;
		private bool pipsVisible   = true;

		private Point[] triangle1 = new Point[7];
		private Point[] triangle2 = new Point[7];

		private System.Collections.Generic.List<double> cached = new System.Collections.Generic.List<double>();
		private System.Collections.Generic.List<Point> cachedPoints1 = new System.Collections.Generic.List<Point>();


		private Color labelInstrumentColor = SystemColors.ControlDarkDark;

		private Color labelBidColor  = Color.RoyalBlue;
		private Color labelBidColor1 = Color.RoyalBlue;
		private Color labelBidColor2 = Color.RoyalBlue;
		private Color labelAskColor  = Color.RoyalBlue;
		private Color labelAskColor1 = Color.RoyalBlue;
		private Color labelAskColor2 = Color.RoyalBlue;

		private Color labelPAskColor1 = Color.RoyalBlue;

		private Brush buyColor         = new SolidBrush(Color.FromArgb(128, 255, 128));
		private Color buyNormalColor   = Color.FromArgb(128, 255, 128);

		private Brush sellColor        = new SolidBrush(Color.FromArgb(255, 128, 128));
		private Color sellNormalColor  = Color.FromArgb(255, 128, 128);

		/// <summary>
		/// Chooses Item.Difference(7) instead of Item.Difference(5) in UpdateItem, and is reported
		/// as Visual.Position.
		/// </summary>
		private bool drawFrameOnPositionView;

		/// <summary>
		/// Builds and styles every child control, hooks up their events and sets the tab order,
		/// then binds the item's instrument and lays the cell out. The layout runs last so that
		/// every child already exists and has been added when it is sized.
		/// </summary>
		internal OrderCell(InstrumentItem item, IDataCacheAccessControl dataCacheAccess) :
			base(item, dataCacheAccess)
		{
			InitializeComponent();

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

			this.BorderStyle = BorderStyle.None;

			labelInstrument.Font = new Font(labelInstrument.Font.FontFamily,
				                            labelInstrument.Font.Size,
											FontStyle.Bold);
			labelInstrument.Text = StringTable.GetText330();
			labelInstrument.Anchor = AnchorStyles.None;
			labelInstrument.TextAlign = ContentAlignment.MiddleCenter;
			labelInstrument.BackColor = Color.Transparent;
			labelInstrument.ForeColor = labelBidColor;
			labelInstrument.DoubleClick += LabelInstrument_DoubleClick;
			labelInstrument.DragStartEvent += new EventHandler(LabelInstrument_DragStart);

			labelP.Font = new Font(labelP.Font.FontFamily,
								   labelP.Font.Size,
								   FontStyle.Bold);
			labelP.ForeColor = labelBidColor1;
			labelP.BackColor = Color.Transparent;

			labelPAsk.Font = new Font(labelPAsk.Font.FontFamily,
									labelPAsk.Font.Size,
									FontStyle.Bold);
			labelPAsk.ForeColor = labelAskColor1;
			labelPAsk.BackColor = Color.Transparent;

			labelBid.ForeColor = labelBidColor2;
			labelBid.BackColor = Color.Transparent;

			labelAsk.ForeColor = labelAskColor2;
			labelAsk.BackColor = Color.Transparent;

			labelP1.ForeColor = labelAskColor;
			labelP1.BackColor = Color.Transparent;

			labelPBid.ForeColor = labelPAskColor1;
			labelPBid.BackColor = Color.Transparent;

			buttonSell.Text = StringTable.GetText331();
			buttonSell.BackColor = sellNormalColor;
			buttonSell.FlatAppearance.BorderColor = sellNormalColor;
			buttonSell.UseVisualStyleBackColor = false;
			buttonSell.CausesValidation = false;
			buttonSell.ForeColor = ForeColor;

			// Replaces the sell colour set a few lines above, so only the flat border keeps that
			// colour.
			buttonSell.BackColor = Color.Transparent;
			
			buttonSell.Click += ButtonSell_Click;
			buttonSell.GotFocus += ButtonSell_GotFocus;
			buttonSell.DragStartEvent += Button_DragStart;
			
			buttonBuy.Text = StringTable.GetText332();
			buttonBuy.BackColor = buyNormalColor;
			buttonBuy.FlatAppearance.BorderColor = buyNormalColor;
			buttonBuy.UseVisualStyleBackColor = false;
			buttonBuy.CausesValidation = false;
			buttonBuy.ForeColor = ForeColor;

			buttonBuy.BackColor = Color.Transparent;

			buttonBuy.Click += ButtonBuy_Click;
			buttonBuy.GotFocus += ButtonSell_GotFocus;
			buttonBuy.DragStartEvent += Button_DragStart;
            
			numericQuantity.CausesValidation = false;

			numericQuantity.AutoSize = false;
			// The quantity range starts at 0.25 to 100; UpdateWholeItem later passes the spinner
			// to GuiCore.SetupQtyNumeric for the bound instrument.
			numericQuantity.Maximum = 100;
			numericQuantity.Minimum = new decimal(0.25);

			numericQuantity.KeyDown += NumericQuantity_KeyDown;
			numericQuantity.ValueChanged += NumericQuantity_ValueChanged;
			// Leaving the field runs the same handler as a value change.
			numericQuantity.Leave += NumericQuantity_ValueChanged;
			comboOrderType.CausesValidation = false;

			comboOrderType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboOrderType.SelectedIndexChanged += ComboOrderType_SelectedIndexChanged;
			// Index 0 is market and index 1 is limit; UpdateWholeItem and GetTradeAction both
			// depend on this order.
			comboOrderType.Items.AddRange(new object[]{Const.OrderTypeName(Const.VALUE_MARKET),
											   Const.OrderTypeName(Const.VALUE_LIMIT)});
			comboOrderType.SelectedIndex = 0;
			comboOrderType.KeyDown += NumericQuantity_KeyDown;
			
			buttonPosition.AutoSize = false;
			buttonPosition.Image = (Image) ResourceConverter.GetResource(StringTable.GetText333());
			buttonPosition.Click += ButtonPosition_Click;
			buttonPosition.MouseDown += NumericQuantity_KeyDown;
			buttonPosition.GotFocus += ButtonSell_GotFocus;
			buttonPosition.KeyDown += Upper_KeyDown;
			
			this.Controls.Add(this.labelInstrument);
			this.Controls.Add(this.labelBid);
			this.Controls.Add(this.labelAsk);
			this.Controls.Add(this.labelP);
			this.Controls.Add(this.labelPAsk);
			this.Controls.Add(this.buttonSell);
			this.Controls.Add(this.buttonBuy);
			this.Controls.Add(this.labelP1);
			this.Controls.Add(this.labelPBid);
			this.Controls.Add(this.numericQuantity);
			this.Controls.Add(this.comboOrderType);
			this.Controls.Add(buttonPosition);

			this.TabIndex = 0;
			comboOrderType.TabIndex = 1;
			numericQuantity.TabIndex = 2;
			buttonBuy.TabIndex = 3;
			buttonSell.TabIndex = 4;
			buttonPosition.TabIndex = 5;

			this.MinimumSize = new System.Drawing.Size(150,130);
			BackColor = Color.LightGray;

			this.AllowDrop = true;

			// Only children deriving from MyLabel get these handlers, which covers the
			// AntiAliasLabel fields; buttons, combo and spinner are skipped.
			foreach (Control oControl in Controls)
			{
				if (oControl is MyLabel)
				{
					oControl.MouseDown += new MouseEventHandler(Label_MouseDown);
					oControl.MouseMove += new System.Windows.Forms.MouseEventHandler(LabelInstrument_MouseMove);
				}
			}

			// Double buffering with all painting done in WM_PAINT keeps the custom triangle, line
			// and frame drawing from flickering on each price tick.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, true);
            
			UpdateStyles();

			BorderStyle = BorderStyle.FixedSingle;

			SetItemInstrument(item.Instrument);

			PerformCellLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private delegate void ItemUpdateHandler(ITableItem item);
		private delegate void LockStateHandler(bool blocked);

		/// <summary>
		/// Runs on the UI thread; a call from any other thread is queued with BeginInvoke and
		/// returns at once. If the instrument is null or not yet Updated, both prices stay 0 and
		/// pipsMode drops to 0, so OnPaint draws no indicator.
		/// </summary>
		public override void UpdateItem(ITableItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemUpdateHandler(UpdateItem), new object[]{item});
				return;
			}
			
			double bid = 0;
			double ask = 0;

			guicore.controls.element.ViewFormatOptions ca = 0;

			Instrument instrument = item.Instrument;
			bool validInstrument = false;

			if (instrument != null && instrument.Updated)
			{
				bid = instrument.Bid;
				ask = instrument.Ask;

				if (drawFrameOnPositionView)
					ca = Item.Difference(7);
				else
					ca = Item.Difference(5);

				// The comparison uses lengths only, so a name of the same length as the shown text
				// does not trigger a layout on its own.
				validInstrument = !labelInstrument.Text.Length.Equals(
					instrument.Name.Length);
			}

			pipsMode = ca;

			string bidStr = "";
			string prefix = "";
			string sufix  = "";

			Instrument.FormatValue(bid, instrument, ref bidStr, ref prefix, ref sufix);

			// A layout is also needed when the length of any bid part changes. Example: going from
			// 9.999 to 10.001 changes a length and lays the cell out again, while 1.2345 to 1.2350
			// keeps every length and only repaints.
			if (!validInstrument)
			{
				if (labelBid.Text.Length != bidStr.Length ||
					labelP.Text.Length != prefix.Length ||
					labelP1.Text.Length != sufix.Length)
				{
					validInstrument = true;
				}
			}

			labelBid.Text = bidStr;
			labelP.Text   = prefix;
			labelP1.Text  = sufix;

			string askStr = "";
			string askPrefix = "";
			string askSufix = "";

			Instrument.FormatValue(ask, instrument, ref askStr, ref askPrefix, ref askSufix);

			if (!validInstrument)
			{
				if (labelAsk.Text.Length != askStr.Length ||
					labelPAsk.Text.Length != askPrefix.Length ||
					labelPBid.Text.Length != askSufix.Length)
				{
					validInstrument = true;
				}
			}

			labelAsk.Text = askStr;
			labelPAsk.Text = askPrefix;
			labelPBid.Text = askSufix;

			// A layout is needed because PerformCellLayout refits each label's font to its text.
			if (validInstrument)
			{
				PerformCellLayout();
			}

			// Always repaints so the indicators follow the new pipsMode even when no layout ran.
			Invalidate();
		}

		/// <summary>
		/// Reloads the controls that depend on the instrument, then calls UpdateItem for the
		/// prices. While the flags are false, the quantity and order type are set without counting
		/// as user changes.
		/// </summary>
		public override void UpdateWholeItem(ITableItem item)
		{
			InstrumentItem position = (InstrumentItem) item;
			
			if (InvokeRequired)
			{
				BeginInvoke(new ItemUpdateHandler(UpdateWholeItem), new object[]{item});
				return;
			}

			Instrument instrument = position.Instrument;

			if (instrument != null)
			{
				labelInstrument.Text = instrument.ToString();

				if (instrument.Updated)
				{
					changeQtyAttribute = false; 

					GuiCore.SetupQtyNumeric(numericQuantity, instrument, item.SessionSettings.ShowLots);
					// The stored value is unboxed as double before the conversion to decimal, so
					// it must be a boxed double.
					numericQuantity.Value = (decimal) (double) item.GetValue(16);

					changeQtyAttribute = true;

					changeOrderType = false;
					
					// An order type other than market or limit leaves the current selection
					// unchanged.
					int na = position.OrderType;

                    if (na == Const.VALUE_MARKET)
					{
						comboOrderType.SelectedIndex = 0;
					}
					else if (na == Const.VALUE_LIMIT)
					{
						comboOrderType.SelectedIndex = 1;
					}

					changeOrderType = true;

					dataCache = instrument.GetLevel1Item(0, 0);
					
					numericQuantity.Enabled = true;
					comboOrderType.Enabled = true;
					buttonSell.Enabled  = true;
					buttonBuy.Enabled   = true;

					// The early return means the disabling code below runs only when the
					// instrument is null or not yet Updated.
					UpdateItem(item);
					return;
				}
			}
			else
			{
				labelInstrument.Text = StringTable.GetText330();
			}

			// Without a usable instrument, trading input is disabled and the level-1 data
			// reference is dropped.
			dataCache = null;
			
			numericQuantity.Enabled = false;
			comboOrderType.Enabled = false;
			buttonSell.Enabled  = false;
			buttonBuy.Enabled   = false;

			UpdateItem(item);
		}

		/// <summary>
		/// In external use the buttons drop their slipped behaviour and the position button is
		/// hidden. PerformCellLayout then widens the quantity field, but this setter does not
		/// trigger a layout itself.
		/// </summary>
		public override bool ExternalUsing
		{
			get
			{
				return base.ExternalUsing;
			}
			set
			{
				base.ExternalUsing = value;
				buttonSell.SlippedLogic   = !value;
				buttonBuy.SlippedLogic    = !value;
				buttonPosition.Visible = !value;
			}
		}

		/// <summary>
		/// While editing, focus goes to the instrument combo box; otherwise it goes to the cell
		/// itself.
		/// </summary>
		public override void SetSelected(bool value)
		{
			base.SetSelected(value);

			if (value)
			{
				if (textBoxInstrument != null)
				{
					textBoxInstrument.Focus();
				}
				else
				{
					Focus();
				}
			}
		}

		/// <summary>
		/// A selection at index 0 gives MarketOrderArgs. Any other selection gives DelayedOrderArgs
		/// as a good-till-cancelled limit order. Quantity, stop-loss and take-profit offsets and
		/// the account all come from the bound item, not straight from the controls.
		/// </summary>
		public override ParamEventArgs GetTradeAction(out string commandId)
		{
			commandId = StringTable.GetText009();

			InstrumentItem position = (InstrumentItem)Item;

			if (comboOrderType.SelectedIndex == 0)
			{
				// market order
				return new MarketOrderArgs(Instrument,
										   operation,   
										   GetToggleValue(operation),
										   position.Quantity,
										   position.SLOffset, position.TPOffset, position.Account, null);
			}

			// default is delayed buy order
			return new DelayedOrderArgs(Instrument,
										operation,
										GetToggleValue(operation),
										position.Quantity,
										position.Account,
										null,
										Const.VALUE_GTC,
										Const.VALUE_LIMIT,
										"", position.SLOffset, position.TPOffset, 0);
		}

		public override bool IsEditing
		{
			get
			{
				return textBoxInstrument != null;
			}
		}

		/// <summary>
		/// Does nothing when already editing or in external use. A cancelled before-event still
		/// raises the after-event, with no editor created.
		/// </summary>
		public override void BeginEdit()
		{
			if (IsEditing || ExternalUsing)
				return;

			CellCancelEventArgs args = new CellCancelEventArgs(this);
			OnBeforeBeginEditCell(args);

			if (args.Cancel)
			{
				OnAfterBeginEditCell(new CellEventArgs(this));
				return;
			}

			textBoxInstrument = new ComboBox();

			// The list is sorted before filling, so the combo box shows instruments in
			// Instrument's own sort order.
			System.Collections.Generic.List<Instrument> arrayList = DataControl.InstrumentList;
			arrayList.Sort();

			foreach (Instrument instr in arrayList)
			{
				textBoxInstrument.Items.Add(instr.ToString());
			}

			if (Instrument != null)
			{
				string selSymbol = Instrument.ToString();
                        
				// The current instrument is added if the list lacks it, so it can always be
				// preselected.
				if (!textBoxInstrument.Items.Contains(selSymbol))
				{
					textBoxInstrument.Items.Add(selSymbol);
				}

				textBoxInstrument.SelectedItem = selSymbol;
			}
			else
			{
				// With no current instrument, the session's default symbol is preselected if it is
				// listed; otherwise the first entry is.
				if (textBoxInstrument.Items.Count > 0)
				{ 
					string strDefSymbol = Item.SessionSettings.DefaultSymbol;
					if (strDefSymbol != null && textBoxInstrument.Items.Contains(strDefSymbol))
						textBoxInstrument.SelectedItem = strDefSymbol;
					else
						textBoxInstrument.SelectedIndex = 0;
				}
			}

			// Only an explicit False from the resource setting makes the box free-text; any other
			// state restricts input to the listed symbols.
			if (ResourceConverter.GetEnabled(StringTable.GetText329()) == BoolState.False)
			{
				textBoxInstrument.DropDownStyle = ComboBoxStyle.DropDown;
			}
			else
			{
				textBoxInstrument.DropDownStyle = ComboBoxStyle.DropDownList;
			}

			textBoxInstrument.KeyDown += 
				new KeyEventHandler(Upper_KeyDown);

			StyledForm.ApplyStyleToControl(textBoxInstrument, Style);

			Controls.Add(textBoxInstrument);
			labelInstrument.Visible = false;
			// The label is hidden but takes the chosen symbol's text, so the layout sizes the
			// shared font for that text.
			labelInstrument.Text = textBoxInstrument.Text;
			PerformCellLayout();

			this.Refresh();

			textBoxInstrument.Focus();

            OnAfterBeginEditCell(new CellEventArgs(this));
		}

		/// <summary>
		/// Applying looks up the instrument by the text in the combo box and binds it. Discarding
		/// calls UpdateWholeItem to restore the label and controls. A cancelled before-event leaves
		/// the editor in place.
		/// </summary>
		public override void EndEdit(bool apply)
		{
			if (textBoxInstrument == null) 
				return;

			CellCancelEventArgs args = new CellCancelEventArgs(this);
			OnBeforeEndEditCell(args);

			if (args.Cancel)
			{
				OnAfterEndEditCell(new CellCancelEventArgs(this));
				return;
			}

			if (apply)
			{
				SetItemInstrument(DataControl.GetInstrument(textBoxInstrument.Text));
			}
			else
			{
				UpdateWholeItem(Item);
			}

			Controls.Remove(textBoxInstrument);

			textBoxInstrument = null;
			labelInstrument.Visible = true;

			PerformCellLayout();

			this.Refresh();

			comboOrderType.Focus();

            OnAfterEndEditCell(new CellCancelEventArgs(this));
		}

        /// <summary>
        /// Places every child in proportion to the client size, less the two system-metric margins.
        /// Example: 200x150 with margins summing to 4 gives Width2 196 and Height2 146. The
        /// instrument label then gets Top 36, Height 48-18=30, Left 65-15=50 and Width 130-3=127.
        /// </summary>
        protected override void PerformCellLayout()
		{
			base.PerformCellLayout();
		   
			SuspendLayout();

			// Container size
			int width  = Width;
			int height = Height;

			// Edge and frame
			int sx = User32.GetSystemMetrics(46);
			int sy = User32.GetSystemMetrics(33);

			int Width2 = width - (sx + sy);
			int Height2 = height - (sx + sy);
			
			labelInstrument.Top = Height2/4;
			labelInstrument.Height = Height2/3 - Height2/8;
			labelInstrument.Left = (int)(Width2 /3 - 0.5 * labelInstrument.Height);
			labelInstrument.Width = 2 * Width2 / 3 - 3;
			labelInstrument.TextAlign = ContentAlignment.MiddleCenter;
			// The font is fitted to four fifths of the label width, which leaves side room for the
			// centred text.
			labelInstrument.Font = GetRequiredFont(labelInstrument.Text,
									   labelInstrument.Font,  
									   (labelInstrument.Width/5) * 4,
									   labelInstrument.Height);

			if (textBoxInstrument != null)
			{
				textBoxInstrument.Font = labelInstrument.Font;

				textBoxInstrument.Location = new System.Drawing.Point(width / 7, labelInstrument.Top);
				textBoxInstrument.Width = width * 5 / 7; 
			}

			labelBid.Left = 0;
			labelBid.Top = Height2/2;
			// Integer division happens before the float factor: 196/2/4 is 24, giving bid 31,
			// middle part 48 and trailing part 16 pixels wide, which fits inside the 98-pixel
			// half.
			labelBid.Width = (int)(Width2/2/4 * 1.30);
			labelBid.Height = (int)(Height2/7f);
			labelBid.TextAlign = ContentAlignment.BottomRight;

			labelBid.Font = GetRequiredFont(labelBid.Text, labelBid.Font, labelBid.Width, labelBid.Height);
			
			labelP.Left = labelBid.Left + labelBid.Width;
			labelP.Top = Height2/2;
			labelP.Width = Width2/2/4*2;
			labelP.Height = (int)(Height2/3.5f);
			labelP.TextAlign = ContentAlignment.MiddleCenter;
			labelP.Font = GetRequiredFont(labelP.Text, labelP.Font, labelP.Width, labelP.Height);

			labelP1.Width = (int)(Width2/2/4 * 0.7);
			labelP1.Height = (int)(Height2/7f);
			labelP1.Left = labelP.Left + labelP.Width;
			// Places the small trailing part so its bottom sits 3 pixels above the bottom of the
			// taller middle part.
			labelP1.Top = labelP.Top + labelP.Height-labelP1.Height - 3;
			labelP1.TextAlign = ContentAlignment.TopLeft;
			labelP1.Font = GetRequiredFont(labelP1.Text, labelP1.Font, labelP1.Width, labelP1.Height);

			labelAsk.Left = Width2/2;
			labelAsk.Top = Height2/2;
			labelAsk.Width = (int) (Width2/2/4 * 1.30);
			labelAsk.Height = (int) (Height2/7f - 0);
			labelAsk.TextAlign = ContentAlignment.BottomRight;

			labelAsk.Font = GetRequiredFont(labelAsk.Text, labelAsk.Font, labelAsk.Width, labelAsk.Height);

			labelPAsk.Left = Width2/2 + labelAsk.Width;
			labelPAsk.Top = Height2/2;
			labelPAsk.Width = Width2/2/4*2;
			labelPAsk.Height = (int)(Height2/3.5f);
			labelPAsk.TextAlign = ContentAlignment.MiddleCenter;
			labelPAsk.Font = GetRequiredFont(labelPAsk.Text, labelPAsk.Font,  labelPAsk.Width, labelPAsk.Height);

			labelPBid.Width = (int)(Width2/2/4 * 0.7);
			labelPBid.Height = (int)(Height2/7f);
			labelPBid.Left = labelPAsk.Left + labelPAsk.Width;
			labelPBid.Top = labelPAsk.Top + labelPAsk.Height-labelPBid.Height - 3;
			labelPBid.TextAlign = ContentAlignment.TopLeft;
			labelPBid.Font = GetRequiredFont(labelPBid.Text, labelPBid.Font, labelPBid.Width, labelPBid.Height);

			buttonSell.Left = 5;
			// Both trade buttons have a fixed height of 23 pixels and sit 6 pixels above the
			// bottom edge, splitting the width into two halves.
			buttonSell.Top = height - 23 - 6;
			buttonSell.Width = Width2/2 - 8;
			buttonSell.Height = 23;
			buttonSell.TextAlign = ContentAlignment.MiddleCenter;
			buttonSell.Font = GetRequiredFont(buttonSell.Text, buttonSell.Font, buttonSell.Width, buttonSell.Height);

			buttonBuy.Left = Width2/2 + 6;
			buttonBuy.Top = height - 23 - 6;
			buttonBuy.Height = 23;
			buttonBuy.Width = Width2/2 - 8;
			buttonBuy.TextAlign = ContentAlignment.MiddleCenter;
			buttonBuy.Font = GetRequiredFont(buttonBuy.Text, buttonBuy.Font, buttonBuy.Width, buttonBuy.Height);

			comboOrderType.Top = 2;
            comboOrderType.Left = buttonSell.Left;
			comboOrderType.Width = buttonSell.Width;
			comboOrderType.Height = 23;

			// The top row lines up with the buttons: the order type is above Sell and the quantity
			// above Buy. Outside external use the quantity field gives up 21 pixels for the
			// 17-pixel position button and a 4-pixel gap.
			if (ExternalUsing)
			{
				numericQuantity.Top = 2;
				numericQuantity.Left = buttonBuy.Left;
				numericQuantity.Width = buttonBuy.Width;
				numericQuantity.Height = 23;
			}
			else
			{
				numericQuantity.Top = 2;
				numericQuantity.Left = buttonBuy.Left; 
				numericQuantity.Width = buttonBuy.Width - 21; 
				numericQuantity.Height = 23;

				buttonPosition.Top = 2;
				buttonPosition.Height = 17;
				buttonPosition.Width = 17; 
				buttonPosition.Left = numericQuantity.Left + numericQuantity.Width + 4;
			}

            ResumeLayout(false);
		}

		/// <summary>
		/// Draws nothing extra while editing. At height 150 the frame starts at 75-7=68 and is
		/// 75-31=44 pixels tall, ending above the button row.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (IsEditing) 
				return;

			int width  = Width;
			int height = Height;

			if (profitVisible)
			{
				if (pipsMode == guicore.controls.element.ViewFormatOptions.Changes)
				{
					DrawTriangle(e.Graphics, width / 9, height / 10);
				}
				else if (pipsMode == guicore.controls.element.ViewFormatOptions.Profit)
				{
					DrawLines(e.Graphics, width / 9, height / 10);
				}
			}

			if (pipsVisible)
			{
				DrawFrame(e.Graphics, 0, height/2 - height/20, Width, height/2 - 23-8);
			}
		}

		/// <summary>
		/// Builds a new settings snapshot on each call, so changing the result does not affect the
		/// cell.
		/// </summary>
		public override ICloneable Visual
		{
			get
			{
				PanelToggleSettings visual = new PanelToggleSettings();

				visual.Profit = profitVisible;
				visual.Pips   = pipsVisible;

				visual.Position = drawFrameOnPositionView;

				visual.AllowDrop = AllowDrop;

				return visual;
			}
		}

		/// <summary>
		/// When the toolstrip renderer is a ToolStripProfessionalRenderer, its gradient-middle
		/// colour is returned instead of the stored value.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				ToolStripProfessionalRenderer renderer = ToolStripManager.Renderer as ToolStripProfessionalRenderer;
				if (renderer != null)
				{
					return renderer.ColorTable.ToolStripGradientMiddle;
				}
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		public override Color ForeColor 
		{
			get 
			{
				return base.ForeColor;
			}
			set 
			{
				base.ForeColor = value;

				buttonSell.ForeColor = value;
				buttonBuy.ForeColor = value;
			}
		}

		/// <summary>
		/// Restyles the four input controls and replaces Colors with a new ColorSettings2 each time
		/// the style is set.
		/// </summary>
		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				base.Style = value;

				StyledForm.ApplyStyleToControl(numericQuantity, value);
				StyledForm.ApplyStyleToControl(comboOrderType,  value);
				StyledForm.ApplyStyleToControl(buttonBuy, value);
				StyledForm.ApplyStyleToControl(buttonSell, value);

				Colors = new ColorSettings2();
			}
		}

		/// <summary>
		/// Outside external use, a copy drop is accepted only when the first dragged item has an
		/// instrument; otherwise the effect is left unchanged.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			if (!ExternalUsing)
			{
				ITableItem item;
				DraggedArgs args = (DraggedArgs) drgevent.Data.GetData(typeof(DraggedArgs));

				item = GuiCore.GetFirstItem(args);

				if (item != null && item.Instrument != null)
				{
					drgevent.Effect = DragDropEffects.Copy;
				}
			}
			else
			{
				base.OnDragEnter(drgevent);
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if (!ExternalUsing)
			{
				ITableItem item;
				DraggedArgs args = (DraggedArgs) drgevent.Data.GetData(typeof(DraggedArgs));

				item = GuiCore.GetFirstItem(args);

				if (item != null && item.Instrument != null)
				{
					// The dropped item's instrument replaces the cell's current binding.
					SetItemInstrument(item.Instrument);
				}
			}
			else
			{
				base.OnDragDrop(drgevent);
			}
		}

		/// <summary>
		/// Tracks Ctrl and Shift itself so that an arrow key pressed with either modifier is raised
		/// as a KeyDown with that modifier and then swallowed. This keeps the list from changing
		/// its selection. Ctrl is checked first when both are held.
		/// </summary>
		private class ShortcutComboBox : controls.element.MyCombobox
		{
			private const int WM_KEYDOWN = 0x0100;
			private const int WM_KEYUP   = 0x0101;

			/// <summary>
			/// Static, so the modifier state is shared by every instance of this combo box.
			/// </summary>
			static bool controlPressed = false;
			static bool shiftPressed   = false;

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WM_KEYDOWN)
				{
					Keys key = (Keys) (int) m.WParam;
					switch (key)
					{
						case Keys.ControlKey:
							controlPressed = true;
							break;
						case Keys.ShiftKey:
							shiftPressed = true;
							break;
						case Keys.Left:
						case Keys.Right:
						case Keys.Up:
						case Keys.Down:
							if (controlPressed)
							{
								OnKeyDown(new KeyEventArgs((Keys) (int)m.WParam | Keys.Control));
								return;
							}
							else if (shiftPressed)
							{
								OnKeyDown(new KeyEventArgs((Keys) (int)m.WParam | Keys.Shift));
								return;
							}
							break;
					}
				}
				else if (m.Msg == WM_KEYUP)
				{
					Keys key = (Keys) (int) m.WParam;
					switch (key)
					{
						case Keys.ControlKey:
							controlPressed = false;
							break;
						case Keys.ShiftKey:
							shiftPressed = false;
							break;
					}
				}
				// Plain arrow keys and all other messages reach the normal combo box handling.
				base.WndProc (ref m);
			}
		}

        /// <summary>
        /// Draws label text with grid-fitted anti-aliasing, then restores the previous hint so
        /// later painting on the same Graphics is unaffected.
        /// </summary>
        private class AntiAliasLabel : controls.element.MyLabel
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics gr = e.Graphics;
				System.Drawing.Text.TextRenderingHint tr = gr.TextRenderingHint;

				gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

				base.OnPaint (e);

				gr.TextRenderingHint = tr;
			}
		}

		/// <summary>
		/// Same temporary anti-aliasing switch as the label, applied to the position button.
		/// </summary>
		private class AntiAliasButton : controls.element.MyButton
		{
			protected override void OnPaint(PaintEventArgs pevent)
			{
				Graphics graph = pevent.Graphics;
				System.Drawing.Text.TextRenderingHint trh = graph.TextRenderingHint;

				graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

				base.OnPaint (pevent);

				graph.TextRenderingHint = trh;
			}
		}

		/// <summary>
		/// Same temporary anti-aliasing switch, applied to the buy and sell buttons.
		/// </summary>
		private class AntiAliasSlippedButton : controls.element.SlippedButton
		{
			protected override void OnPaint(PaintEventArgs pevent)
			{
				Graphics graph = pevent.Graphics;

				System.Drawing.Text.TextRenderingHint trh = graph.TextRenderingHint;
				graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

				base.OnPaint (pevent);

				graph.TextRenderingHint = trh;
			}
		}
	}
}
