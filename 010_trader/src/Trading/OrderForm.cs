/*
 * Window that shows one order and its instrument, registered with the workspace while it is open.
 * The public constructor stores the session settings and workspace, sets the order and instrument,
 * and applies localized texts. It then subscribes to the cache's order-removal event and to the
 * tick of a DynamicInvoker. Closing clears the instrument and order, disposes the invoker and
 * removes the form from the workspace.
 */
namespace Trading
{
internal partial class OrderForm : controls.element.StyledForm, interfaces.ILocalizable {
  private System.Windows.Forms.ComboBox comboBox1;
  private System.Windows.Forms.ComboBox comboBox2;
  private controls.element.PFNumeric numeric1;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.Label label4;
  private System.Windows.Forms.Label label5;
  private System.Windows.Forms.Label label6;
  private System.Windows.Forms.Label label7;
  private System.Windows.Forms.Label label8;
  private System.Windows.Forms.Label label9;
  private System.Windows.Forms.Label label10;
  private System.Windows.Forms.Label label11;
  private System.Windows.Forms.Label label12;
  private System.ComponentModel.Container components;
  private System.Windows.Forms.Label label13;
  private System.Windows.Forms.Label label14;
  private System.Windows.Forms.Label label15;
  private System.Windows.Forms.DateTimePicker dateTimePicker1;
  private System.Windows.Forms.Label label16;
  private System.Windows.Forms.Label label17;
  private controls.element.PFNumeric numeric2;
  private System.Windows.Forms.GroupBox groupBox1;
  private controls.element.MyButton button1;
  private controls.element.MyButton button2;
  private controls.element.MyButton button3;
  private System.Windows.Forms.Label label18;
  private System.Windows.Forms.Label label19;
  private System.Windows.Forms.Label label20;
  private delegate void EnabledChangedHandler(bool enabled);
  /// <summary>
  /// Session settings and workspace passed to the public constructor; the settings also supply the
  /// locale used on open.
  /// </summary>
  private core.SessionSettings settings;
  private interfaces.IWorkSpace workSpace;
  private core.data.Order order;
  private core.data.Instrument instrument;
  /// <summary>
  /// Cache taken from the order at construction; it is kept separately from the order.
  /// </summary>
  private core.data.BaseDataCache dataCache;
  private utils.DynamicInvoker invoker;
  private string stateText;
  /// <summary>
  /// Loads the window icon from resources and builds the controls; the public constructor chains
  /// here so every form gets both.
  /// </summary>
  private OrderForm() {
    this.Icon = (System.Drawing.Icon)utils.resources.ResourceConverter.GetResource(StringTable.GetText389());
    this.InitializeComponent();
  }
  public override string ToString() {
    return StringTable.GetText336();
  }
  /// <summary>
  /// order and settings must not be null, because order.DataCache, order.Instrument and
  /// settings.Locale are read directly. The removal handler is attached through this.order, so it
  /// depends on SetOrder having stored the order first. A null workspace is allowed and just skips
  /// registration.
  /// </summary>
  internal OrderForm(core.data.Order order, core.SessionSettings settings, interfaces.IWorkSpace workSpace) : this() {
    this.settings = settings;
    this.workSpace = workSpace;
    if (this.workSpace != null) workSpace.AddForm(this);
    this.invoker = new utils.DynamicInvoker(1, -1, false);
    this.dataCache = order.DataCache;
    this.SetOrder(order);
    this.SetInstrument(order.Instrument);
    this.Localize(settings.Locale);
    this.order.DataCache.RemoveOrderEvent += new core.data.OrderDelegate(this.OnRemoveOrder);
    this.invoker.Tick += new System.EventHandler(this.OnTimerTick);
  }
  /// <summary>
  /// Instrument and order are set to null first, then the invoker is disposed and the form leaves
  /// the workspace before base.OnClosed.
  /// </summary>
  protected override void OnClosed(System.EventArgs e) {
    this.SetInstrument(null);
    this.SetOrder(null);
    this.invoker.Dispose();
    if (this.workSpace != null) this.workSpace.RemoveForm(this);
    base.OnClosed(e);
  }
  /// <summary>
  /// Managed parts are released only when disposing is true: the workspace registration and the
  /// designer container. base.Dispose runs in both cases.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing) {
      if (this.workSpace != null) this.workSpace.RemoveForm(this);
      if (this.components != null) this.components.Dispose();
    }
    base.Dispose(disposing);
  }
  /// <summary>
  /// Each text is looked up through ResourceConverter with no format arguments. Label texts also
  /// get the suffix from StringTable.GetText339, while the title and button texts do not. Labels
  /// not named here keep their designer text.
  /// </summary>
  public void Localize(string locale) {
    this.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText336(), new object[0]);
    this.button1.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText337(), new object[0]);
    this.button3.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText089(), new object[0]);
    this.label20.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText338(), new object[0]) + StringTable.GetText339();
    this.label1.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText340(), new object[0]) + StringTable.GetText339();
    this.label17.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText341(), new object[0]) + StringTable.GetText339();
    this.label3.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText342(), new object[0]) + StringTable.GetText339();
    this.label5.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText343(), new object[0]) + StringTable.GetText339();
    this.label7.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText344(), new object[0]) + StringTable.GetText339();
    this.label8.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText345(), new object[0]) + StringTable.GetText339();
    this.label9.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText346(), new object[0]) + StringTable.GetText339();
    this.label11.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText347(), new object[0]) + StringTable.GetText339();
    this.label15.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText348(), new object[0]) + StringTable.GetText339();
  }
}
}
