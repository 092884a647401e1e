/*
 * Displays a finished report and collects the parameters for a new one. ReportDataPanel builds one
 * ReportTableDescriptor from the report's headers and column types. It then wraps each data row
 * and its formatted texts in a ReportTableItem that shares that descriptor, and adds the rows to a
 * LayoutTable. ReportWindow passes style, settings and language changes down to the
 * ExpandablePanel, ReportDataPanel and localizable controls in its content panel.
 * ReportRequestForm fills its report list from the main menu's report commands and its trader list
 * from the access control's traders. Both forms register with the workspace when built and
 * unregister when closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using controls.element;
using core;
using core.data;
using core.interfaces;
using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.dataview;
using guicore.interfaces;
using interfaces;
using utils;
using utils.resources;

namespace ReportEvents
{
	/// <summary>
	/// One read-only report row for LayoutTable: the constructor fixes the raw values, display
	/// texts and links per column, and afterwards only the per-cell repaint flags change.
	/// </summary>
	internal class ReportTableItem : ITableItem, IDisposable
	{
		/// <summary>
		/// Report rows have no data cache, account or instrument behind them, so these members
		/// return null.
		/// </summary>
		public BaseDataCache DataCache
		{
			get { return null; }
		}

		public SessionSettings Settings
		{
			get { return settings; }
		}

		private SessionSettings settings;

		/// <summary>
		/// Report rows are not edited, so writes through a buffer key are ignored.
		/// </summary>
		public void SetValue(string bufferKey, object value)
		{
		}

		public virtual Account Account
		{
			get { return null; }
		}

		public virtual Instrument Instrument
		{
			get { return null; }
		}

		public virtual object RawValues
		{
			get { return rawValues; }
		}

		private object rawValues;
		private object userData;

		public virtual object UserData
		{
			get { return userData; }
			set { userData = value; }
		}

		public virtual void Dispose()
		{
		}

		/// <summary>
		/// Reads and clears a cell's repaint flag in one locked step, so each UpdateItem call is
		/// reported once per cell: after UpdateItem, IsUpdated(2) returns true, and a second call
		/// returns false until the next UpdateItem. index must be below the column count.
		/// </summary>
		public bool IsUpdated(int index)
		{
			bool result;
			object lockObject;
			lock (lockObject = syncRoot)
			{
				result = updated[index];
				if (result)
				{
					updated[index] = false;
				}

				return result;
			}
		}

		/// <summary>
		/// Guards updated so the read-and-clear in IsUpdated and the set-all in UpdateItem do not
		/// interleave.
		/// </summary>
		private object syncRoot = new object();
		private bool[] updated;

		/// <summary>
		/// Holds a single listener: a second call replaces the first.
		/// </summary>
		public void addItemListener(IItemListener listener)
		{
			itemListener = listener;
		}

		/// <summary>
		/// Clears the listener only when the same instance is passed; any other listener stays in
		/// place.
		/// </summary>
		public void removeItemListener(IItemListener listener)
		{
			if (itemListener == listener)
			{
				itemListener = null;
			}
		}

		private IItemListener itemListener;

		public virtual bool IsSelectable
		{
			get { return selectable; }
			set { selectable = value; }
		}

		private bool selectable = true;

		/// <summary>
		/// Returns the same format option for every column, whatever its index.
		/// </summary>
		public ViewFormatOptions Difference(int column)
		{
			return ViewFormatOptions.AlignRightAndFontRed;
		}

		public string GetFormattedValue(int index)
		{
			return formattedValues[index];
		}

		public object GetValue(int index)
		{
			return values[index];
		}

		/// <summary>
		/// Per-column arrays, all sized to the descriptor's column count in the constructor.
		/// </summary>
		private string[] formattedValues;
		private object[] values;
		private ReportLink[] links;
		private Report report;
		private char[] separators = new char[] {' '};

		/// <summary>
		/// Fills the per-column arrays from items. items must have no more entries than the
		/// descriptor has columns, because every array is sized by the column count; trailing
		/// columns with no item stay null. The cell kind decides value and text: a ReportLink puts
		/// its text in both and keeps the link, a string keeps the raw value and is shown localized
		/// word by word, a DateTime is shown through LocaleManager, and anything else takes
		/// texts[i] as its display text.
		/// </summary>
		internal ReportTableItem(ReportTableDescriptor tableDescriptor, IDataCacheAccessControl accessControl, object[] items, string[] texts)
		{
			descriptor = tableDescriptor;
			report = tableDescriptor.Report;
			settings = accessControl.Settings;
			int count = tableDescriptor.Columns.Count;
			values = new object[count];
			formattedValues = new string[count];
			links = new ReportLink[count];
			columnCount = tableDescriptor.Columns.Count;
			controlPoint = accessControl;
			updated = new bool[count];
			int i;
			ReportLink rl;
			string sr;
			string[] sa;
			string res;
			for (i = 0; i < items.Length; i++)
			{
				if ((rl = items[i] as ReportLink) != null)
				{
					links[i] = rl;
					values[i] = rl.Text;
					formattedValues[i] = rl.Text;
				}
				else if (items[i] is string)
				{
					sr = (string) items[i];
					// Splits on spaces and drops empty pieces, so each word is looked up as its
					// own resource key: "A  B" gives keys A and B and the text "tA tB", where tA
					// and tB are their lookups. An empty string yields an empty text.
					sa = sr.Split(separators, StringSplitOptions.RemoveEmptyEntries);
					values[i] = sr;
					res = "";
					foreach (string st in sa)
					{
						res += ResourceConverter.GetString(st) + " ";
					}

					// Removes the space appended after the last word.
					formattedValues[i] = res.Trim();
				}
				else if (items[i] is DateTime)
				{
					values[i] = items[i];
					formattedValues[i] = LocaleManager.ToString((DateTime) items[i]);
				}
				else
				{
					values[i] = items[i];
					// texts is read only here, so it needs an entry for every index whose item is
					// not a link, string or DateTime.
					formattedValues[i] = texts[i];
				}
			}

			// Keeps the original items array, which RawValues and DataObject expose.
			rawValues = items;
		}

		private int columnCount;

		public int ColumnCount
		{
			get { return columnCount; }
		}

		/// <summary>
		/// Maps a grouping key, which is a column header name, to that column's display text
		/// through the descriptor's header-to-index map; an unknown key returns null.
		/// </summary>
		public string GetGroupingKey(string groupKey)
		{
			if (descriptor.Keys.ContainsKey(groupKey))
			{
				return formattedValues[descriptor.Keys[groupKey]];
			}
			else
			{
				return null;
			}
		}

		private IDataCacheAccessControl controlPoint;

		public IDataCacheAccessControl ControlPoint
		{
			get { return controlPoint; }
		}

		public ITableItemDescriptor Descriptor
		{
			get { return descriptor; }
		}

		private ReportTableDescriptor descriptor;

		#region ITableItem

		public ITableItemDescriptor TableItemDescriptor
		{
			get { return Descriptor; }
		}

		public SessionSettings SessionSettings
		{
			get { return Settings; }
		}

		public object DataObject
		{
			get { return RawValues; }
		}

		public object Tag
		{
			get { return UserData; }
			set { UserData = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		private bool visible = true;

		/// <summary>
		/// A report row does not change: an update marks all its cells for repainting.
		/// </summary>
		public void UpdateItem(bool fullUpdate)
		{
			// Takes the same lock as IsUpdated. fullUpdate makes no difference: every call sets
			// all flags.
			lock (syncRoot)
			{
				for (int i = 0; i < updated.Length; i++)
				{
					updated[i] = true;
				}
			}
		}

		#endregion

		/// <summary>
		/// The link of a cell (null when the cell is not a link).
		/// </summary>
		internal ReportLink GetLink(int index)
		{
			// The entry is set only for link cells in the constructor, so other cells return null.
			return links[index];
		}
	}

	internal partial class ReportInfoPanel : ExpandablePanel, ILocalizable
	{
		/// <summary>
		/// Fills the value labels once, from the request and its creation time. Localize later
		/// redoes only the header texts and the report name, so these values keep the ToString
		/// format they got at construction.
		/// </summary>
		public ReportInfoPanel(ReportResponceArgs args, SessionSettings settings)
		{
			InitializeComponent();
			reportArgs = args;
			this.settings = settings;
			string login = "";
			// Users may be null, in which case the user label ends up empty.
			if (reportArgs.Request.Users != null)
			{
				foreach (User us in reportArgs.Request.Users)
				{
					login += us.Login + "; ";
				}
			}

			string lg = login;
			login = lg.Trim(new char[1] {';'});
			userLabel.Text = login;
			fromLabel.Text = args.Request.From.ToString();
			toLabel.Text = args.Request.To.ToString();
			runLabel.Text = args.Created.ToString();
			// Called last because Localize reads reportArgs, which must be assigned first.
			Localize(settings.Locale);
		}

		/// <summary>
		/// Looks up each header caption, and the report key, through ResourceConverter; the locale
		/// argument is not read here.
		/// </summary>
		public override void Localize(string locale)
		{
			userHeaderLabel.Text = ResourceConverter.GetString("Пользователи");
			reportHeaderLabel.Text = ResourceConverter.GetString("Отчет");
			runHeaderLabel.Text = ResourceConverter.GetString("Создан");
			fromHeaderLabel.Text = ResourceConverter.GetString("С");
			valuesLabel.Text = ResourceConverter.GetString(reportArgs.Request.ReportKey);
		}

		/// <summary>
		/// Applies the style to the panel itself and then to each direct child of its inner panel.
		/// </summary>
		public override VisualStyle Style
		{
			get { return base.Style; }
			set
			{
				base.Style = value;
				foreach (Control c in panel.Controls)
				{
					StyledForm.ApplyStyleToControl(c, value);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private ReportResponceArgs reportArgs;
		private SessionSettings settings;
		private System.ComponentModel.IContainer components;
		private Label userHeaderLabel;
		private Label userLabel;
		private Label reportHeaderLabel;
		private Label valuesLabel;
		private Label fromHeaderLabel;
		private Label fromLabel;
		private Label toLabel;
		private Label runHeaderLabel;
		private Label runLabel;
	}

	internal partial class ReportRequestForm : StyledForm, ILocalizable
	{
		/// <summary>
		/// Sets every caption through a resource lookup of its key; the locale argument is not
		/// read.
		/// </summary>
		public void Localize(string locale)
		{
			Text = ResourceConverter.GetString("Параметры отчета");
			groupingLabel.Text = ResourceConverter.GetString("Группировка");
			periodGroupBox.Text = ResourceConverter.GetString("Период");
			recentRadioButton.Text = ResourceConverter.GetString("За последние");
			intervalRadioButton.Text = ResourceConverter.GetString("Установленный");
			timeZoneRadioButton.Text = ResourceConverter.GetString("Часовой пояс");
			sessionRadioButton.Text = ResourceConverter.GetString("Торговая сессия");
			exchangeMetaSessionRadioButton.Text = ResourceConverter.GetString("Биржевая метасессия");
			fromLabel.Text = ResourceConverter.GetString("С");
			untilLabel.Text = ResourceConverter.GetString("По");
			okButton.Text = ResourceConverter.GetString("Сформировать");
			cancelButton.Text = ResourceConverter.GetString("Отмена");
		}

		public override string ToString()
		{
			return "Параметры отчета";
		}

		/// <summary>
		/// Shared setup for the public constructor: designer layout, window icon, then one run of
		/// the period radio-button handler with recentRadioButton as sender, so the period controls
		/// start in the state that handler sets.
		/// </summary>
		private ReportRequestForm()
		{
			InitializeComponent();
			Icon = (Icon) ResourceConverter.GetResource("Report03.ico");
			timeZoneRadioButton_CheckedChanged(recentRadioButton, null);
		}

		/// <summary>
		/// Registers with the workspace, which OnClosed undoes, then builds the report list from
		/// the main menu and the trader list from controlPoint.Traders. The menu is fetched through
		/// ResourceConverter.DoAction with an AskMenuArgs, and only UICommand items whose Args are
		/// GetReportArgs become entries.
		/// </summary>
		internal ReportRequestForm(GetReportArgs args, IDataCacheAccessControl accessControl, IWorkSpace space) : this()
		{
			controlPoint = accessControl;
			workSpace = space;
			if (workSpace != null)
			{
				workSpace.AddForm(this);
			}

			invoker = new DynamicInvoker(1, -1, false);
			Localize(accessControl.Settings.Locale);
			AskMenuArgs am0 = new AskMenuArgs(MenuGroup.MainMenu);
			ResourceConverter.DoAction(this, "get_menu", am0);
			UICommand uic;
			if (am0.Items != null)
			{
				foreach (UICommandBase u in am0.Items)
				{
					if ((uic = u as UICommand) != null && uic.Args is GetReportArgs)
					{
						comboBoxReport.Items.Add(uic.Args);
					}
				}
			}

			// Selects the menu entry whose ReportKey matches the request; if none matches, the
			// request itself is appended and selected, so the combo box always ends with a
			// selection.
			bool found = false;
			foreach (GetReportArgs gra in comboBoxReport.Items)
			{
				if (gra.ReportKey == args.ReportKey)
				{
					comboBoxReport.SelectedItem = gra;
					found = true;
					break;
				}
			}

			if (!found)
			{
				comboBoxReport.Items.Add(args);
				comboBoxReport.SelectedItem = args;
			}

			// Traders must not be null, since Count is read directly. One trader is listed and
			// selected, and the form height is 255. Several traders are listed, the box text shows
			// the requested users or the all-users text, and the height is 285. With none, the
			// trader controls stay as the designer set them.
			List<User> admins = controlPoint.Traders;
			if (admins.Count == 1)
			{
				traderComboBox.Items.Add(admins[0]);
				traderComboBox.SelectedIndex = 0;
				traderComboBox.Visible = true;
				traderLabel.Visible = true;
				Height = 255;
			}
			else if (admins.Count > 1)
			{
				foreach (User us in admins)
				{
					traderComboBox.Items.Add(us);
				}

				if (args.Users != null && args.Users.Count > 0)
				{
					// Joins the requested users as "u1; u2; ", keeping the trailing separator.
					StringBuilder sb = new StringBuilder();
					foreach (User us in args.Users)
					{
						sb.Append(us.ToString() + "; ");
					}

					traderComboBox.Text = sb.ToString();
				}
				else
				{
					traderComboBox.Text = "все";
				}

				traderComboBox.Visible = true;
				traderLabel.Visible = true;
				Height = 285;
			}
		}

		/// <summary>
		/// Disposes the invoker made in the constructor and unregisters from the workspace before
		/// the base closing logic runs.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			invoker.Dispose();
			if (workSpace != null)
			{
				workSpace.RemoveForm(this);
			}

			base.OnClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private Label fromLabel;
		private Label untilLabel;
		private DateTimePicker fromDateTimePicker;
		private DateTimePicker untilDateTimePicker;
		private Label groupingLabel;
		private ComboBox comboBoxReport;
		private GroupBox periodGroupBox;
		private RadioButton recentRadioButton;
		private RadioButton intervalRadioButton;
		private RadioButton timeZoneRadioButton;
		private RadioButton sessionRadioButton;
		private RadioButton exchangeMetaSessionRadioButton;
		private Panel bottomPanel;
		private MyButton cancelButton;
		private MyButton okButton;
		private ComboBox traderComboBox;
		private Label traderLabel;
		private System.ComponentModel.Container components;
		private IDataCacheAccessControl controlPoint;
		private IWorkSpace workSpace;
		private DynamicInvoker invoker;
		private delegate void ValueChangedHandler(bool value);
	}

	internal partial class PluginHost
	{
		/// <summary>
		/// owner must implement IPlugin; the cast throws InvalidCastException otherwise.
		/// </summary>
		internal PluginHost(object owner)
		{
			plugin = (IPlugin) owner;
		}

		private IWorkSpace workSpace;
		private SessionSettings settings;
		private IDataCacheAccessControl controlPoint;
		private IPlugin plugin;
		private string[] names;
	}

	/// <summary>
	/// Column layout shared by every ReportTableItem of one report: one column per header, plus a
	/// map from header name to column index used for grouping.
	/// </summary>
	internal class ReportTableDescriptor : TableItemDescriptorAbstract
	{
		internal ReportTableDescriptor(Report source, IDataCacheAccessControl accessControl)
		{
			ControlPoint = accessControl;
			report = source;
			// A null Headers array gives no columns. When ColumnTypes is present it needs at least
			// as many entries as Headers; when it is null, every column is treated as a string.
			int count = (source.Headers != null ? source.Headers.Length : 0);
			for (int i = 0; i < count; i++)
			{
				string name = source.Headers[i];
				// A repeated header name keeps the last index in keys, while both columns are
				// still added.
				keys[name] = i;
				Type st = (source.ColumnTypes != null ? source.ColumnTypes[i] : typeof(string));
				ColumnParams cp = new ColumnParams(name, false, true, true, false, false, 60, 60, 150, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, null);
				// The column type picks the sort comparer. String columns are also left-aligned,
				// all others stay centered, and unlisted types fall back to BaseComparer.
				if (st == typeof(int))
				{
					cp.Comparer = new IntComparer();
				}
				else if (st == typeof(double))
				{
					cp.Comparer = new DoubleComparer();
				}
				else if (st == typeof(string))
				{
					cp.Comparer = new guicore.dataview.StringComparer();
					cp.CellAlignment = ContentAlignment.MiddleLeft;
				}
				else if (st == typeof(DateTime))
				{
					cp.Comparer = new DateTimeComparer();
				}
				else
				{
					cp.Comparer = new BaseComparer();
				}

				Columns.Add(cp);
			}

			// Runs once, after all columns are added.
			Reindex();
		}

		/// <summary>
		/// Returns null, leaving reports without base grouping keys.
		/// </summary>
		protected override string[] GetBaseGroupingKeys()
		{
			return null;
		}

		/// <summary>
		/// Offers each header name as a grouping key, in the dictionary's enumeration order.
		/// </summary>
		protected override string[] GetGroupingKeys()
		{
			string[] result = new string[keys.Keys.Count];
			keys.Keys.CopyTo(result, 0);
			return result;
		}

		internal Report Report
		{
			get { return report; }
		}

		internal Dictionary<string, int> Keys
		{
			get { return keys; }
		}

		private Report report;
		private Dictionary<string, int> keys = new Dictionary<string, int>();
	}

	internal partial class ReportDataPanel : ExpandablePanel, ILocalizable
	{
		/// <summary>
		/// Restyles the table when it exists, and the empty-data label in every case.
		/// </summary>
		public override VisualStyle Style
		{
			get { return base.Style; }
			set
			{
				base.Style = value;
				if (table != null)
				{
					table.Style = value;
				}

				StyledForm.ApplyStyleToControl(emptyLabel, value);
			}
		}

		/// <summary>
		/// Relocalizes the table and then has it update all items.
		/// </summary>
		public override void Localize(string locale)
		{
			if (table != null)
			{
				table.Localize(locale);
				table.UpdateAllItems();
			}
		}

		/// <summary>
		/// Builds one descriptor for the report and shares it between the table and every row item.
		/// The item-creation and cell-click handlers are hooked before any rows are added. Row i
		/// pairs report.Data[i] with report.FormattedData[i], so FormattedData needs at least
		/// Data.Count entries.
		/// </summary>
		internal ReportDataPanel(Report report, IDataCacheAccessControl controlPoint)
		{
			InitializeComponent();
			// The empty-data label shows only when the report has no rows; the table is still
			// created.
			emptyLabel.Visible = report.Data.Count == 0;
			emptyLabel.Text = ResourceConverter.GetString("Нет данных за период");
			ReportTableDescriptor descriptor = new ReportTableDescriptor(report, controlPoint);
			table = new LayoutTable(descriptor, controlPoint);
			table.Dock = DockStyle.Fill;
			table.OnCreateItemRequestEvent += new EventHandler<LayoutCreateItemArgs>(Table_OnCreateItemRequest);
			panel.Controls.Add(table);
			table.OnCellClickEvent += new EventHandler<LayoutCellEventArgs>(Table_OnCellClick);
			for (int i = 0; i < report.Data.Count; i++)
			{
				table.AddItem(new ReportTableItem(descriptor, controlPoint, report.Data[i], report.FormattedData[i]));
			}
		}

		private Label emptyLabel;
		private LayoutTable table;
		private EventHandler changedHandler;
	}

	internal partial class ReportWindow : ApplicationPanel
	{
		/// <summary>
		/// Applies the base style first, then copies the resulting back color to the content panel
		/// and restyles each ExpandablePanel in it; other controls keep their look.
		/// </summary>
		public override VisualStyle Style
		{
			get { return base.Style; }
			set
			{
				base.Style = value;
				panel.BackColor = BackColor;
				foreach (Control c in panel.Controls)
				{
					ExpandablePanel tc;
					if ((tc = c as ExpandablePanel) != null)
					{
						tc.Style = value;
					}
				}
			}
		}

		public override ToolStripMenuItem[] CreateNewMenu()
		{
			return null;
		}

		/// <summary>
		/// Registers with the workspace and starts a 250 ms timer; OnClosed undoes both. Each
		/// toolbar button's Tag keeps the resource name of its image.
		/// </summary>
		private ReportWindow(IDataCacheAccessControl controlPoint, GetReportArgs args, Report report, IWorkSpace space) : base(controlPoint, true)
		{
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
			workSpace = space;
			if (workSpace != null)
			{
				workSpace.AddForm(this);
			}

			reportArgs = args;
			reportData = report;
			AutoScroll = true;
			closeToolStripButton.Image = (Image) ResourceConverter.GetResource("cancel.png");
			closeToolStripButton.Tag = "cancel.png";
			printToolStripButton.Image = (Image) ResourceConverter.GetResource("print.png");
			printToolStripButton.Tag = "print.png";
			saveToolStripButton.Image = (Image) ResourceConverter.GetResource("disk.png");
			saveToolStripButton.Tag = "disk.png";
			FixedDialog = false;
			// Clears the bits of 62 (2, 4, 8, 16 and 32) from the title strip's visible-button
			// set; bit 1 and higher bits keep their values.
			titleToolStrip.SetVisibleButtons &= ~62;
			timer = new System.Windows.Forms.Timer();
			timer.Tick += new EventHandler(Timer_Tick);
			timer.Interval = 250;
			timer.Enabled = true;
			// Needs reportArgs, which is set above, because Localize builds the window title from
			// it.
			Localize(ControlPoint.Settings.Locale);
			waitIconPictureBox.Image = (Image) ResourceConverter.GetResource("60316.png");
		}

		/// <summary>
		/// Builds the hidden toolbar with print, save and close buttons, and the hidden, scrolling
		/// content panel. Style, Localize and OnSettingsChanged all walk panel.Controls, so panel
		/// must exist before any of them runs.
		/// </summary>
		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
			toolStrip = new ToolStrip();
			printToolStripButton = new ToolStripButton();
			saveToolStripButton = new ToolStripButton();
			closeToolStripButton = new ToolStripButton();
			printToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			printToolStripButton.ImageTransparentColor = Color.Magenta;
			printToolStripButton.Name = "printToolStripButton";
			printToolStripButton.Size = new Size(23, 22);
			printToolStripButton.Text = "&Печать...";
			printToolStripButton.Click += new EventHandler(PrintToolStripButton_Click);
			saveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			saveToolStripButton.ImageTransparentColor = Color.Magenta;
			saveToolStripButton.Name = "saveToolStripButton";
			saveToolStripButton.Size = new Size(23, 22);
			saveToolStripButton.Text = "Сохранить...";
			saveToolStripButton.Click += new EventHandler(SaveToolStripButton_Click);
			closeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			closeToolStripButton.ImageTransparentColor = Color.Magenta;
			closeToolStripButton.Name = "closeToolStripButton";
			closeToolStripButton.Size = new Size(23, 22);
			closeToolStripButton.Text = "Закрыть";
			closeToolStripButton.Click += new EventHandler(CloseToolStripButton_Click);
			toolStrip.Items.AddRange(new ToolStripItem[3] {printToolStripButton, saveToolStripButton, closeToolStripButton});
			toolStrip.Location = new Point(0, 0);
			toolStrip.Name = "toolStrip";
			toolStrip.Size = new Size(339, 25);
			toolStrip.TabIndex = 5;
			toolStrip.Text = "toolStrip1";
			toolStrip.Visible = false;
			base.Controls.Add(toolStrip);
			panel = new System.Windows.Forms.Panel();
			panel.BackColor = Color.White;
			panel.Dock = DockStyle.Fill;
			panel.AutoSize = true;
			panel.AutoScroll = true;
			panel.Visible = false;
			base.Controls.Add(panel);
		}

		protected override FirstAlignOption FirstAlignOption
		{
			get { return FirstAlignOption.Auto; }
		}

		/// <summary>
		/// Forwards the settings change to each ReportDataPanel directly inside the content panel.
		/// </summary>
		public override void OnSettingsChanged()
		{
			ReportDataPanel dataPanel;
			foreach (object c in panel.Controls)
			{
				if ((dataPanel = c as ReportDataPanel) != null)
				{
					dataPanel.OnSettingsChanged();
				}
			}
		}

		/// <summary>
		/// Base localization runs first; the title is then rebuilt from the request text plus, when
		/// users are set, their logins.
		/// </summary>
		public override void Localize(string locale)
		{
			base.Localize(locale);
			okButton.Text = ResourceConverter.GetString("Сформировать отчет");
			string vn;
			if (reportArgs != null)
			{
				vn = reportArgs.ToString();
				List<User> li = reportArgs.Users;
				if (li != null)
				{
					string us = "";
					foreach (User u in li)
					{
						us += u.Login + ", ";
					}

					string lg = us;
					// Trims the trailing separator: logins a and b give "a, b, " and then "a, b".
					// With no logins the string is empty and no suffix is added.
					us = lg.Trim(new char[2] {' ', ','});
					if (us != "")
					{
						vn = vn + ResourceConverter.GetString("для ", us);
					}
				}

				VisName = vn;
			}

			// Then relocalizes the toolbar items and each localizable child of the content panel.
			GuiCore.LocalizeMenu(toolStrip.Items, locale);
			foreach (object c in panel.Controls)
			{
				ILocalizable t;
				if ((t = c as ILocalizable) != null)
				{
					t.Localize(locale);
				}
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			timer.Enabled = false;
			timer.Dispose();
			if (workSpace != null)
			{
				workSpace.RemoveForm(this);
			}

			base.OnClosed(e);
		}

		public override string ToString()
		{
			return "Отчет";
		}

		public override void OnExportMenuMakeShot(object sender, EventArgs e)
		{
			base.OnExportMenuMakeShot(sender, e);
		}

		/// <summary>
		/// Once a report is loaded, hides four menu entries by id; an id missing from the base menu
		/// is skipped.
		/// </summary>
		protected override void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			base.ContextMenuStrip_Opening(sender, e);
			if (reportData != null)
			{
				ToolStripMenuItem tsmi = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, "filterToolStripMenu");
				if (tsmi != null)
				{
					tsmi.Visible = false;
				}

				tsmi = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, "exportXMLToolStripMenuItem");
				if (tsmi != null)
				{
					tsmi.Visible = false;
				}

				tsmi = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, "AutofitColumnsToolStripMenu");
				if (tsmi != null)
				{
					tsmi.Visible = false;
				}

				tsmi = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, "hideGhostColumnsMenu");
				if (tsmi != null)
				{
					tsmi.Visible = false;
				}
			}
		}

		/// <summary>
		/// Ignores x, y and height. The form keeps its width, is centered horizontally on the
		/// primary screen with the left edge clamped to 0, and is 150 px shorter than the screen,
		/// which always puts its top at 75. A 1920x1080 screen and width 800 give left 560, top 75
		/// and height 930.
		/// </summary>
		protected override void SetAutoPanelSize(Form form, int x, int y, int width, int height)
		{
			form.SuspendLayout();
			int nwidth, nheight, ny;
			System.Drawing.Rectangle rsc = Screen.PrimaryScreen.Bounds;
			nwidth = (rsc.Width - width) / 2;
			if (nwidth < 0)
			{
				nwidth = 0;
			}

			System.Drawing.Rectangle rs = Screen.PrimaryScreen.Bounds;
			nheight = rs.Height - 150;
			ny = (Screen.PrimaryScreen.Bounds.Height - nheight) / 2;
			if (ny < 0)
			{
				ny = 0;
			}

			form.SetBounds(nwidth, ny, width, nheight);
			form.ResumeLayout(true);
		}

		/// <summary>
		/// While a load is running, the first close request cancels the load, shows the cancelling
		/// state and keeps the window open. Because LoadProgress is then cleared, the next close
		/// goes through the base handler.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			ILoadProgressInfo pl = this.LoadProgress;
			if (pl != null)
			{
				pl.CancelLoad();
				this.LoadProgress = null;
				waitLabel.TextAlign = ContentAlignment.MiddleCenter;
				waitProgressBar.Visible = false;
				waitIconPictureBox.Image = (Image) ResourceConverter.GetResource("clock_stop.png");
				waitLabel.Text = ResourceConverter.GetString("Задача на отмене");
				okButton.Text = ResourceConverter.GetString("Закрыть");
				e.Cancel = true;
			}
			else
			{
				base.OnClosing(e);
			}
		}

		private System.Windows.Forms.Panel panel;
		private MyButton okButton;
		private ProgressBar waitProgressBar;
		private Label waitLabel;
		private PictureBox waitIconPictureBox;
		private ToolStrip toolStrip;
		private ToolStripButton printToolStripButton;
		private ToolStripButton saveToolStripButton;
		private ToolStripButton closeToolStripButton;
		private IWorkSpace workSpace;
		private System.Windows.Forms.Timer timer;
		private ILoadProgressInfo loadProgress;
		private Report reportData;
		private GetReportArgs reportArgs;

		private delegate void ResponseHandler(ResponseEventArgs args);
	}
}
