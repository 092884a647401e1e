/*
 * Windows Forms members for a trading client. They cover a dialog that lists orders and shows
 * their net volume, a vendor picker, and a stop/limit editor that converts between an absolute
 * rate and a pip offset from the order price. They also cover an instrument lookup panel that
 * sends menu commands through GuiCore.DoAction, an exposition table panel, a news table row with
 * its shared column descriptor, and cloneable settings classes whose accessors carry converter
 * attributes. Forms given an IWorkSpace add themselves to it when built and remove themselves on
 * dispose or close. Every caption is filled by Localize from ResourceConverter strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Trading {

  internal partial class OrderSummaryForm : controls.element.StyledForm, interfaces.ILocalizable {
    private System.ComponentModel.Container components;
    private Label instrumentCaptionLabel;
    private Label instrumentValueLabel;
    private Label totalAmountValueLabel;
    private ListBox positionsListBox;
    private Label totalAmountCaptionLabel;
    private GroupBox positionsGroupBox;
    private Label positionsCaptionLabel;
    private controls.element.MyButton cancelButton;
    private controls.element.MyButton closeButton;
    /// <summary>
    /// Holds the same objects that were passed in as orders, in input order.
    /// </summary>
    private List<core.data.Position> positions;
    /// <summary>
    /// May be null; every call on it is guarded, so the form also works without a workspace.
    /// </summary>
    private interfaces.IWorkSpace workSpace;

    /// <summary>
    /// Builds the controls, registers with the workspace, then fills one list line per order while
    /// keeping a running signed volume. Localize runs last, after the data labels are set.
    /// </summary>
    internal OrderSummaryForm(List<core.data.Order> orders, core.SessionSettings settings, interfaces.IWorkSpace workSpace) {
      InitializeComponent();
      Icon = (Icon)utils.resources.ResourceConverter.GetResource(StringTable.GetText528());
      this.workSpace = workSpace;
      if (this.workSpace != null) {
        this.workSpace.AddForm(this);
      }
      string locale = settings.Locale;
      int totalAmount = 0;
      positions = new List<core.data.Position>();
      // The foreach treats each element of orders as a Position, because Account and the volume
      // fields are read from that type.
      foreach (core.data.Position position in orders) {
        positions.Add(position);
        string text = utils.resources.ResourceConverter.GetString(StringTable.GetText529(), new object[] {
          position.Account,
          position.OrderNumber,
          core.Const.BuySellString(position.BuySell),
          position.UnitVolume
        });
        positionsListBox.Items.Add(text);
        // Buys add their UnitVolume and any other side subtracts it. For example, a buy of 3 and a
        // sell of 5 give a total of -2.
        if (position.BuySell == core.Const.VALUE_BUY) {
          totalAmount += position.UnitVolume;
        } else {
          totalAmount -= position.UnitVolume;
        }
      }
      // The instrument label shows only the first order's instrument, so the list is expected to
      // hold one instrument. An empty list leaves the label blank and the total at 0.
      if (positions.Count > 0) {
        instrumentValueLabel.Text = orders[0].Instrument.ToString();
      } else {
        instrumentValueLabel.Text = "";
      }
      totalAmountValueLabel.Text = totalAmount.ToString();
      Localize(locale);
    }

    /// <summary>
    /// Removes the form from the workspace on every Dispose call, whatever the disposing flag is,
    /// and before the base class releases the window.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (workSpace != null) {
        workSpace.RemoveForm(this);
      }
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    public override string ToString() {
      return StringTable.GetText516();
    }

    /// <summary>
    /// Only rewrites the fixed captions and button texts, so it can be called again after a locale
    /// change without touching the order data. The locale argument is not used.
    /// </summary>
    public void Localize(string locale) {
      Text = utils.resources.ResourceConverter.GetString(StringTable.GetText516(), new object[0]);
      instrumentCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText517(), new object[0]);
      positionsCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText518(), new object[0]);
      totalAmountCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText519(), new object[0]);
      cancelButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText089(), new object[0]);
      closeButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText514(), new object[0]);
    }
  }

  internal partial class VendorSelectForm : controls.element.StyledForm, interfaces.ILocalizable {
    private interfaces.IDataCacheAccessControl controlPoint;
    private System.ComponentModel.IContainer components;
    private controls.element.MyButton selectButton;
    private controls.element.MyButton closeButton;
    private Label vendorLabel;
    private ComboBox vendorComboBox;

    /// <summary>
    /// The control point is stored before InitializeComponent runs, and the vendor list is filled
    /// from its ActiveVendors afterwards.
    /// </summary>
    internal VendorSelectForm(interfaces.IDataCacheAccessControl controlPoint) {
      this.controlPoint = controlPoint;
      InitializeComponent();
      string[] vendors = controlPoint.ActiveVendors;
      foreach (string vendor in vendors) {
        vendorComboBox.Items.Add(vendor);
      }
      // The first vendor is preselected whenever there is one. With no active vendors the combo
      // box is left with no selection.
      if (vendorComboBox.Items.Count > 0) {
        vendorComboBox.SelectedIndex = 0;
      }
      Icon = (Icon)utils.resources.ResourceConverter.GetResource(StringTable.GetText515());
      Localize(controlPoint.Settings.Locale);
    }

    public void Localize(string locale) {
      Text = utils.resources.ResourceConverter.GetString(StringTable.GetText511(), new object[0]);
      vendorLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText512(), new object[0]);
      selectButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText513(), new object[0]);
      closeButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText514(), new object[0]);
    }

    /// <summary>
    /// Unlike the order dialogs, this form takes no workspace, so disposing only releases its
    /// components.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Settings holder for an array of InstrumentOrderSettings. The class attribute and the accessor
  /// attributes give its keys to the settings converter.
  /// </summary>
  [utils.settings.ClassConverterAttribute("inf", typeof(ItemListSettings2))]
  internal class ItemListSettings2 : ICloneable {
    private InstrumentOrderSettings[] items;

    public ItemListSettings2() {
    }

    /// <summary>
    /// Deep copy: the new array has the same length, each non-null entry is cloned, and null slots
    /// stay null. A null array stays null in the copy.
    /// </summary>
    public object Clone() {
      ItemListSettings2 copy = new ItemListSettings2();
      if (items != null) {
        copy.items = new InstrumentOrderSettings[items.Length];
        for (int i = 0; i < copy.items.Length; i++) {
          InstrumentOrderSettings item = items[i];
          if (item != null) {
            copy.items[i] = (InstrumentOrderSettings)item.Clone();
          } else {
            copy.items[i] = null;
          }
        }
      }
      return copy;
    }

    /// <summary>
    /// Returns and replaces the stored array itself, not a copy, so callers that edit it change
    /// this object.
    /// </summary>
    public InstrumentOrderSettings[] Orders {
      get {
        return items;
      }
      set {
        items = value;
      }
    }

    /// <summary>
    /// Getter half of the converter pair; the same key with index 1 marks the read accessor and
    /// index 2 the write accessor.
    /// </summary>
    [utils.settings.ArrayConverter("inf001", typeof(InstrumentOrderSettings), 1)]
    private InstrumentOrderSettings[] getItems() {
      return items;
    }

    /// <summary>
    /// Setter half of the same converter key; it stores the array given, including null.
    /// </summary>
    [utils.settings.ArrayConverter("inf001", typeof(InstrumentOrderSettings), 2)]
    private void setItems(InstrumentOrderSettings[] value) {
      items = value;
    }
  }

  internal partial class InstrumentActionPanel : guicore.controls.panels.ExpandablePanel {
    private core.SessionSettings settings;
    private controls.element.MyButton firstButton;
    private controls.element.MyButton secondButton;
    private controls.element.MyButton thirdButton;
    private controls.element.MyButton fourthButton;
    private ToolTip firstToolTip;
    private ToolTip secondToolTip;
    private core.data.Account account;
    private core.data.Instrument instrument;
    /// <summary>
    /// Action handler slots for this panel; assigning them is outside the shown members.
    /// </summary>
    private EventHandler primaryActionHandler;
    private EventHandler secondaryActionHandler;
    private EventHandler tertiaryActionHandler;
    private ContextMenuStrip firstMenu = new ContextMenuStrip();
    private ContextMenuStrip secondMenu = new ContextMenuStrip();

    /// <summary>
    /// Both tooltips are built as informational balloons that share one Popup handler. They exist
    /// before InitializeComponent runs, so the designer code can already use them.
    /// </summary>
    public InstrumentActionPanel() {
      firstToolTip = new ToolTip();
      firstToolTip.IsBalloon = true;
      firstToolTip.ToolTipIcon = ToolTipIcon.Info;
      firstToolTip.Popup += new PopupEventHandler(OnToolTipPopup);
      secondToolTip = new ToolTip();
      secondToolTip.IsBalloon = true;
      secondToolTip.ToolTipIcon = ToolTipIcon.Info;
      secondToolTip.Popup += new PopupEventHandler(OnToolTipPopup);
      InitializeComponent();
    }
  }

  internal partial class InstrumentLookupPanel : guicore.controls.panels.ApplicationPanel {
    private guicore.controls.element.InstrLookup instrumentLookup;
    /// <summary>
    /// Calls coming from the data cache are routed through this invoker rather than run directly.
    /// </summary>
    private utils.DynamicInvoker invoker = new utils.DynamicInvoker(1, -1, false);

    /// <summary>
    /// Sets fixed size and dialog behaviour and localizes through the base ControlPoint. It then
    /// ORs an extra bit into the title-button mask, keeping the bits the base already set.
    /// </summary>
    internal InstrumentLookupPanel(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated) {
      AutoScroll = true;
      Height = 450;
      Width = 358;
      FixedDialog = true;
      Localize(ControlPoint.Settings.Locale);
      SetVisibleTitleButtons |= 64;
    }

    /// <summary>
    /// Creates the lookup control filling the panel and wires its OK and Cancel events. Every menu
    /// handler below reads the selected instrument from this control.
    /// </summary>
    protected override void OnCreateMainControl(interfaces.IDataCacheAccessControl controlPoint) {
      instrumentLookup = new guicore.controls.element.InstrLookup(controlPoint.Settings);
      instrumentLookup.Dock = DockStyle.Fill;
      instrumentLookup.OnOkButtonClick += new EventHandler(OnLookupOk);
      instrumentLookup.OnCancelButtonClick += new EventHandler(OnLookupCancel);
      instrumentLookup.Dock = DockStyle.Fill;
      Controls.Add(instrumentLookup);
    }

    /// <summary>
    /// Cache removal is forwarded through the invoker, with the cache as the single argument to
    /// RemoveCacheInternal.
    /// </summary>
    protected override void OnRemoveCache(core.data.BaseDataCache dataCache) {
      invoker.Invoke(new core.DataCacheDelegate(RemoveCacheInternal), new object[] { dataCache });
    }

    public override string ToString() {
      return StringTable.GetText324();
    }

    /// <summary>
    /// Enables each context command only when its click handler would act. Two commands need a
    /// selected instrument, and the order command also needs a main account on that instrument's
    /// cache. Commands not found in the menu are skipped.
    /// </summary>
    public override void OnNewMenuOpen(object sender, EventArgs e) {
      core.data.Instrument instrument = instrumentLookup.SelectedObject;
      ToolStripMenuItem item = guicore.GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText128());
      if (item != null) {
        item.Enabled = instrument != null;
      }
      item = guicore.GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText497());
      if (item != null) {
        item.Enabled = instrument != null && instrument.DataCache.MainAccount != null;
      }
      item = guicore.GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText163());
      if (item != null) {
        item.Enabled = instrument != null;
      }
    }

    /// <summary>
    /// The menu item's Tag supplies the action id passed to DoAction. Nothing happens when no
    /// instrument is selected.
    /// </summary>
    public override void OnNewOpenChartMenuClick(object sender, EventArgs e) {
      core.data.Instrument instrument = instrumentLookup.SelectedObject;
      if (instrument != null) {
        guicore.GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new guicore.interfaces.OpenChartArgs(instrument));
      }
    }

    /// <summary>
    /// Same checks as the order entry in OnNewMenuOpen. The new-order arguments use the
    /// instrument's cache main account.
    /// </summary>
    public override void OnNewOpenOrderClick(object sender, EventArgs e) {
      core.data.Instrument instrument = instrumentLookup.SelectedObject;
      if (instrument != null && instrument.DataCache.MainAccount != null) {
        guicore.GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new guicore.interfaces.NewOrderArgs(instrument, instrument.DataCache.MainAccount));
      }
    }

    public override void OnNewOpenQuoteHistoryMenuClick(object sender, EventArgs e) {
      core.data.Instrument instrument = instrumentLookup.SelectedObject;
      if (instrument != null) {
        guicore.GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new guicore.interfaces.OpenQuoteHistoryArgs(instrument, 0, 200));
      }
    }

    /// <summary>
    /// Returning null from these menu factories gives this panel no common, filter, export or view
    /// menus.
    /// </summary>
    public override ToolStripMenuItem[] CreateCommonMenu() {
      return null;
    }

    public override ToolStripMenuItem CreateFiltersMenu() {
      return null;
    }

    public override ToolStripMenuItem CreateExportMenu() {
      return null;
    }

    public override ToolStripMenuItem CreateViewMenu() {
      return null;
    }

    /// <summary>
    /// The lookup control is localized before the base panel.
    /// </summary>
    public override void Localize(string locale) {
      instrumentLookup.Localize(locale);
      base.Localize(locale);
    }

    /// <summary>
    /// Setting the style passes the same value on to the lookup control, so both stay visually in
    /// step.
    /// </summary>
    public override Crownwood.DotNetMagic.Common.VisualStyle Style {
      get {
        return base.Style;
      }
      set {
        base.Style = value;
        instrumentLookup.Style = value;
      }
    }
  }

  /// <summary>
  /// Cloneable pair of settings objects saved under two converter keys, one for each slot.
  /// </summary>
  [utils.settings.ClassConverterAttribute("gi", typeof(PairSettings))]
  internal class PairSettings : ICloneable {
    private ICloneable first;
    private ICloneable second;

    public PairSettings() {
    }

    /// <summary>
    /// Deep copy: each slot that is set is cloned through its own ICloneable, and empty slots stay
    /// null.
    /// </summary>
    public object Clone() {
      PairSettings copy = new PairSettings();
      if (first != null) {
        copy.first = (ICloneable)first.Clone();
      } else {
        copy.first = null;
      }
      if (second != null) {
        copy.second = (ICloneable)second.Clone();
      } else {
        copy.second = null;
      }
      return copy;
    }

    /// <summary>
    /// Index 1 marks the getter and index 2 the setter of each converter key.
    /// </summary>
    [utils.settings.ObjectConverter("gi001", 1)]
    public ICloneable GetFirst() {
      return first;
    }

    [utils.settings.ObjectConverter("gi001", 2)]
    public void SetFirst(ICloneable value) {
      first = value;
    }

    [utils.settings.ObjectConverter("gi002", 1)]
    public ICloneable GetSecond() {
      return second;
    }

    [utils.settings.ObjectConverter("gi002", 2)]
    public void SetSecond(ICloneable value) {
      second = value;
    }
  }

  /// <summary>
  /// Column layout for the news table; a single instance is shared by every NewsItem.
  /// </summary>
  internal class NewsTableDescriptor : guicore.controls.element.TableItemDescriptorAbstract {
    /// <summary>
    /// Returns the two keys that rows can be grouped by; NewsItem.InitGroupingHandlers registers a
    /// getter for each.
    /// </summary>
    protected override string[] GetGroupingKeys() {
      return new string[] { StringTable.GetText490(), StringTable.GetText491() };
    }

    /// <summary>
    /// Five columns: the first two sort with a date-time comparer and the other three with a string
    /// comparer. Reindex runs after all columns are added, so it sees the full set.
    /// </summary>
    internal NewsTableDescriptor() {
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText492(), false, true, true, false, false, 100, 30, 200, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.DateTimeComparer()));
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText493(), false, true, true, false, false, 100, 30, 200, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.DateTimeComparer()));
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText494(), false, true, true, false, false, 200, 30, 350, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, new guicore.dataview.StringComparer()));
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText495(), false, true, true, false, false, 300, 30, 500, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, new guicore.dataview.StringComparer()));
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText496(), false, true, true, false, false, 100, 30, 200, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, new guicore.dataview.StringComparer()));
      Reindex();
    }
  }

  internal partial class NewsItem : guicore.dataview.BaseItem {
    /// <summary>
    /// Static, so all news rows share one descriptor and its column list.
    /// </summary>
    private static NewsTableDescriptor descriptor = new NewsTableDescriptor();
    private core.data.News news;

    public override guicore.controls.element.ITableItemDescriptor TableItemDescriptor {
      get {
        return descriptor;
      }
    }

    /// <summary>
    /// Fills the cells once and then follows the news object's Update event, so the whole row is
    /// refreshed on each change.
    /// </summary>
    public NewsItem(core.data.News news, interfaces.IDataCacheAccessControl controlPoint) : base(controlPoint, news.DataCache) {
      this.news = news;
      UpdateItem(true);
      if (this.news != null) {
        this.news.Update += new EventHandler(UpdateWholeItem);
      }
    }

    public override object DataObject {
      get {
        return news;
      }
    }

    /// <summary>
    /// Unsubscribing with a new delegate works because delegates compare equal when they have the
    /// same target and method.
    /// </summary>
    public override void Dispose() {
      base.Dispose();
      if (news != null) {
        news.Update -= new EventHandler(UpdateWholeItem);
      }
    }

    /// <summary>
    /// The first grouping key reuses the first column's value getter; the second uses its own key
    /// method.
    /// </summary>
    protected override void InitGroupingHandlers() {
      SetGetGroupingKeyMethod(StringTable.GetText490(), new guicore.dataview.GetGroupDelegate(GetColumn0Value));
      SetGetGroupingKeyMethod(StringTable.GetText491(), new guicore.dataview.GetGroupDelegate(GetSecondGroupKey));
    }

    /// <summary>
    /// Value getters are registered by column index and are looked up by that index.
    /// </summary>
    protected override void InitHandlers() {
      SetGetValueMethod(0, new guicore.dataview.GetValueDelegate(GetColumn0Value));
      SetGetValueMethod(1, new guicore.dataview.GetValueDelegate(GetColumn1Value));
      SetGetValueMethod(2, new guicore.dataview.GetValueDelegate(GetColumn2Value));
      SetGetValueMethod(3, new guicore.dataview.GetValueDelegate(GetColumn3Value));
      SetGetValueMethod(4, new guicore.dataview.GetValueDelegate(GetColumn4Value));
      SetGetValueMethod(5, new guicore.dataview.GetValueDelegate(GetColumn5Value));
    }

    public override string ToString() {
      return news.ToString();
    }
  }

  internal partial class ObjectWrapper : ActionHandlerBase {
    internal ObjectWrapper(object target) : base(target) {
    }
  }

  /// <summary>
  /// A positions panel that lists expositions. It drops one command from the inherited context menu
  /// and has no "new" menu.
  /// </summary>
  internal class ExpositionPanel : PositionsPanel {
    private guicore.controls.element.LayoutTable layoutTable;

    /// <summary>
    /// The base menu is built first, so the command lookup can find and remove the inherited entry.
    /// Nothing changes if it is absent.
    /// </summary>
    protected override void CreateMenu(ContextMenuStrip contextMenuStrip) {
      base.CreateMenu(contextMenuStrip);
      ToolStripMenuItem item = guicore.GuiCore.GetMenuCommandById(contextMenuStrip.Items, StringTable.GetText437());
      if (item != null) {
        contextMenuStrip.Items.Remove(item);
      }
    }

    public override ToolStripMenuItem[] CreateNewMenu() {
      return null;
    }

    /// <summary>
    /// Opens centred and docked at the bottom with a 300 by 300 starting size.
    /// </summary>
    public ExpositionPanel(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated) {
      StartPosition = FormStartPosition.CenterScreen;
      dockState = Crownwood.DotNetMagic.Docking.State.DockBottom;
      Bounds = new Rectangle(0, 0, 300, 300);
    }

    /// <summary>
    /// The table uses ExpositionItem's descriptor, shrinks to its content and becomes the panel's
    /// layout control before the columns are aligned.
    /// </summary>
    protected override void OnCreateMainControl(interfaces.IDataCacheAccessControl controlPoint) {
      layoutTable = new guicore.controls.element.LayoutTable(ExpositionItem.Descriptor, controlPoint);
      layoutTable.AutoShrink = true;
      layoutTable.Dock = DockStyle.Fill;
      LayoutControl = layoutTable;
      layoutTable.AlignColumnsWidth(null);
    }

    /// <summary>
    /// Builds a row for each exposition the table asks for. Cells follow the table's current column
    /// order, so reordered columns still map to the right item fields.
    /// </summary>
    protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, guicore.controls.element.LayoutCreateItemArgs e) {
      core.data.Exposition exposition = (core.data.Exposition)e.DataObject;
      ExpositionItem item = new ExpositionItem(exposition, ControlPoint);
      guicore.controls.element.LayoutRow row = new guicore.controls.element.LayoutRow(item, ControlPoint);
      guicore.controls.element.LayoutColumnCollection columns = layoutTable.Columns;
      for (int i = 0; i < columns.Count; i++) {
        int index = columns[i].TableItemIndex;
        // The column bound to item index 0 gets a plain cell; every other index gets a numeric
        // cell.
        if (index == 0) {
          row.Add(new guicore.controls.element.LayoutCell(item, index));
        } else {
          row.Add(new guicore.controls.element.LayoutCellNumeric(item, index));
        }
      }
      e.VisualObject = row;
    }

    public override string ToString() {
      return StringTable.GetText326();
    }
  }

  internal partial class OrderStopEditForm : controls.element.StyledForm, interfaces.ILocalizable {
    /// <summary>
    /// The order being edited; its instrument's quote event stays subscribed until the form closes.
    /// </summary>
    private core.data.Order order;
    /// <summary>
    /// Chooses between stop and limit editing; it drives the initial values and the title.
    /// </summary>
    private int stopType;
    private core.SessionSettings settings;
    private interfaces.IWorkSpace workSpace;
    private Label instrumentCaptionLabel;
    private Label instrumentValueLabel;
    private Label amountCaptionLabel;
    private Label amountValueLabel;
    private Label buySellCaptionLabel;
    private Label priceCaptionLabel;
    private Label buySellValueLabel;
    private Label priceValueLabel;
    private Label marketCaptionLabel;
    private Label rateCaptionLabel;
    private Label marketValueLabel;
    private Label noteLabel;
    private System.ComponentModel.Container components;
    private GroupBox orderGroupBox;
    private GroupBox stopGroupBox;
    private Label orderNumberCaptionLabel;
    private Label orderNumberValueLabel;
    private controls.element.MyButton applyButton;
    private controls.element.MyButton cancelButton;
    private controls.element.PFNumeric pipsNumeric;
    private Label pipsUnitLabel;
    private controls.element.MyButton resetButton;
    private Label pipsCaptionLabel;
    private Label rateHintLabel;
    private controls.element.PFNumeric rateNumeric;
    private utils.DynamicInvoker invoker;
    /// <summary>
    /// The rate shown when the form opened: the existing stop or limit price, or else the market
    /// rate.
    /// </summary>
    private double initialRate;
    /// <summary>
    /// These flags are cleared while the constructor writes the initial rate and pip values and set
    /// back afterwards. This lets change handling tell those writes apart from user edits.
    /// </summary>
    private bool handleRateChange = true;
    private bool handlePipsChange = true;

    /// <summary>
    /// Shared setup for the public constructor, which chains to it.
    /// </summary>
    private OrderStopEditForm() {
      InitializeComponent();
      Icon = (Icon)utils.resources.ResourceConverter.GetResource(StringTable.GetText436());
    }

    /// <summary>
    /// Fills the order labels, works out the pip size and the pip limits, seeds both numerics, then
    /// sets rate limits and starts listening for quotes.
    /// </summary>
    public OrderStopEditForm(core.data.Order order, int type, core.SessionSettings settings, interfaces.IWorkSpace workSpace) : this() {
      this.settings = settings;
      this.workSpace = workSpace;
      if (this.workSpace != null) {
        this.workSpace.AddForm(this);
      }
      stopType = type;
      this.order = order;
      instrumentValueLabel.Text = order.Instrument.ToString();
      buySellValueLabel.Text = core.Const.BuySellString(order.BuySell);
      priceValueLabel.Text = core.data.Instrument.FormatValue(order.Price, order.Instrument);
      amountValueLabel.Text = order.Amount.ToString() + StringTable.GetText434() + order.UnitVolume.ToString() + StringTable.GetText435();
      orderNumberValueLabel.Text = order.OrderNumber;
      double marketRate = order.Price;
      // For a position, the market rate is the side it would close at: Bid for a buy and Ask
      // otherwise. For other orders it is the order price.
      if (order is core.data.Position) {
        marketRate = order.BuySell == core.Const.VALUE_BUY ? order.Instrument.Bid : order.Instrument.Ask;
      }
      double price = order.Price;
      double pipSize = order.Instrument.PointSize;
      // With odd precision, a pip is two points and the pip field allows halves. For example,
      // precision 5 with point 0.00001 gives a pip of 0.00002 and 0.5 steps.
      if (order.Instrument.Precision % 2 != 0) {
        pipSize *= 2d;
        pipsNumeric.DecimalPlaces = 1;
        pipsNumeric.Increment = 0.5m;
      } else {
        pipsNumeric.DecimalPlaces = 0;
        pipsNumeric.Increment = 1.0m;
      }
      // The lowest offset keeps the derived rate one pip above zero. For example, with price
      // 1.1000 and pip 0.0001, min = -11000 + 1 = -10999, so the rate is 1.1000 - 1.0999 = 0.0001.
      // The maximum is 100 times that offset, 1099900, turned positive.
      double minPips = -Math.Round(price / pipSize) + 1d;
      double maxPips = -minPips * 100d;
      pipsNumeric.Maximum = (decimal)maxPips;
      pipsNumeric.Minimum = (decimal)minPips;
      handleRateChange = false;
      handlePipsChange = false;
      // Both cases seed the rate from the existing stop or limit order when there is one, else
      // from the market rate. The pips are the rate's distance from the order price in whole
      // rounded pips; a stop at 1.0990 on 1.1000 with pip 0.0001 gives -10.
      switch (type) {
      case core.Const.VALUE_SLTP_STOP:
        if (order.SLOrder != null) {
          initialRate = order.SLOrder.Price;
          utils.Utils.SetNumericValue(rateNumeric, initialRate);
          utils.Utils.SetNumericValue(pipsNumeric, Math.Round((initialRate - order.Price) / pipSize));
        } else {
          initialRate = marketRate;
          utils.Utils.SetNumericValue(rateNumeric, initialRate);
          utils.Utils.SetNumericValue(pipsNumeric, Math.Round((marketRate - order.Price) / pipSize));
        }
        break;
      case core.Const.VALUE_SLTP_LIMIT:
        if (order.TPOrder != null) {
          initialRate = order.TPOrder.Price;
          utils.Utils.SetNumericValue(rateNumeric, initialRate);
          utils.Utils.SetNumericValue(pipsNumeric, Math.Round((initialRate - order.Price) / pipSize));
        } else {
          initialRate = marketRate;
          utils.Utils.SetNumericValue(rateNumeric, marketRate);
          utils.Utils.SetNumericValue(pipsNumeric, Math.Round((marketRate - order.Price) / pipSize));
        }
        break;
      }
      handleRateChange = true;
      handlePipsChange = true;
      // Rate precision and step follow the instrument. Its minimum is one point, so rates at or
      // below zero cannot be entered.
      rateNumeric.LostFocus += new EventHandler(OnNumericLostFocus);
      rateNumeric.DecimalPlaces = order.Instrument.Precision;
      rateNumeric.Minimum = (decimal)order.Instrument.PointSize;
      rateNumeric.Increment = (decimal)order.Instrument.PointSize;
      pipsNumeric.LostFocus += new EventHandler(OnNumericLostFocus);
      Localize(this.settings.Locale);
      // Fills the market rate once now, before the first quote arrives; the invoker and quote
      // subscription are set up after this.
      UpdateMarketRate(order.Instrument, null);
      invoker = new utils.DynamicInvoker(1, 10000, false);
      order.Instrument.NewQuoteSecondary += new EventHandler(OnInstrumentNewQuote);
    }

    /// <summary>
    /// Undoes the constructor: stops quote updates, disposes the invoker and removes the form from
    /// the workspace, then lets the base class finish closing.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
      order.Instrument.NewQuoteSecondary -= new EventHandler(OnInstrumentNewQuote);
      invoker.Dispose();
      if (workSpace != null) {
        workSpace.RemoveForm(this);
      }
      base.OnClosed(e);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    public override string ToString() {
      return StringTable.GetText407();
    }

    /// <summary>
    /// The title depends on stopType. Each caption is the localized text followed by the same
    /// shared suffix string.
    /// </summary>
    public void Localize(string locale) {
      LocalizeTitle(stopType, locale);
      orderNumberCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText405(), new object[0]) + StringTable.GetText339();
      instrumentCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText406(), new object[0]) + StringTable.GetText339();
      amountCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText407(), new object[0]) + StringTable.GetText339();
      buySellCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText408(), new object[0]) + StringTable.GetText339();
      priceCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText409(), new object[0]) + StringTable.GetText339();
      rateCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText410(), new object[0]) + StringTable.GetText339();
      pipsCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText411(), new object[0]) + StringTable.GetText339();
      noteLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText349(), new object[0]);
      applyButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText412(), new object[0]);
      cancelButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText089(), new object[0]);
    }
  }

  /// <summary>
  /// Settings with a symbol and a bar count. It is registered as a converter class and as a
  /// settings page, and each value has a getter and setter pair under one key.
  /// </summary>
  [utils.settings.ClassConverterAttribute("qpps", typeof(QppsSettings))]
  [controls.settings.TabPageAttribute("qpps002", "qpps003")]
  [controls.settings.SettingsAttribute("qpps", typeof(QppsSettings))]
  internal class QppsSettings : ICloneable {
    private string symbol;
    private int barCount;

    public QppsSettings() {
    }

    /// <summary>
    /// A member-wise copy is a full copy here because the string is immutable and the count is a
    /// value type.
    /// </summary>
    public object Clone() {
      QppsSettings copy = new QppsSettings();
      copy.symbol = symbol;
      copy.barCount = barCount;
      return copy;
    }

    /// <summary>
    /// Overloads share a name: the parameterless one reads and the one taking a value writes,
    /// matching indices 1 and 2.
    /// </summary>
    [utils.settings.XmlValueCoverter("qpps001", typeof(string), 1)]
    public string Symbol() {
      return symbol;
    }

    [utils.settings.XmlValueCoverter("qpps001", typeof(string), 2)]
    public void Symbol(string value) {
      symbol = value;
    }

    [utils.settings.XmlValueCoverter("qpps004", typeof(int), 1)]
    public int BarCount() {
      return barCount;
    }

    [utils.settings.XmlValueCoverter("qpps004", typeof(int), 2)]
    public void BarCount(int value) {
      barCount = value;
    }
  }

  /// <summary>
  /// Two-column descriptor: the first column sorts as strings and the second as doubles. Reindex
  /// runs after both columns are added.
  /// </summary>
  internal class ValueTableDescriptor : guicore.controls.element.TableItemDescriptorAbstract {
    internal ValueTableDescriptor() {
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText403(), false, true, true, false, false, 150, 20, 300, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.StringComparer()));
      Columns.Add(new guicore.controls.element.ColumnParams(StringTable.GetText404(), false, true, true, false, false, 150, 20, 300, true, false, guicore.controls.element.ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.DoubleComparer()));
      Reindex();
    }
  }
}
