using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using controls.element;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// The settings dialog of a panel: edits copies of the given settings objects, a page for each
	/// [TabPage] (objects with the same page share it, one property grid each; an object without
	/// a page gets its own page).
	/// OK leaves the edited copies in SettingsList; PreviousSettingsList keeps the objects given.
	/// Apply hands a copy of each edited object to ApplyEvent.
	/// </summary>
	public class PropertiesEditorScr : StyledForm
	{
		private TabControl tabControl;
		private Panel buttonPanel;
		private MyButton okButton;
		private MyButton cancelButton;
		private MyButton applyButton;
		private List<PropertiesEditor> editors = new List<PropertiesEditor>();
		private List<ICloneable> previousSettingsList;
		private List<ICloneable> settingsList;

		public event EventHandler<ApplyEventArgs> ApplyEvent;

		public PropertiesEditorScr(string name, List<ICloneable> settings)
		{
			InitializeComponent();

			this.Text = name;
			previousSettingsList = new List<ICloneable>(settings);
			settingsList = new List<ICloneable>();
			foreach (ICloneable item in settings)
			{
				settingsList.Add(item != null ? (ICloneable)item.Clone() : null);
			}
			CreatePages();
		}

		/// <summary>
		/// The edited copies, in the order given.
		/// </summary>
		public List<ICloneable> SettingsList
		{
			get { return settingsList; }
		}

		/// <summary>
		/// The settings objects given to the dialog, unchanged.
		/// </summary>
		public List<ICloneable> PreviousSettingsList
		{
			get { return previousSettingsList; }
		}

		public override VisualStyle Style
		{
			get { return base.Style; }
			set
			{
				base.Style = value;
				ApplyStyleToControl(tabControl, value);
				foreach (System.Windows.Forms.TabPage page in tabControl.TabPages)
				{
					ApplyStyleToControl(page, value);
				}
				foreach (PropertiesEditor editor in editors)
				{
					ApplyStyleToControl(editor, value);
				}
				ApplyStyleToControl(buttonPanel, value);
				ApplyStyleToControl(okButton, value);
				ApplyStyleToControl(cancelButton, value);
				ApplyStyleToControl(applyButton, value);
			}
		}

		private void CreatePages()
		{
			List<string> pageIds = new List<string>();
			Dictionary<string, string> titles = new Dictionary<string, string>();
			Dictionary<string, List<ICloneable>> pages = new Dictionary<string, List<ICloneable>>();

			for (int i = 0; i < settingsList.Count; i++)
			{
				ICloneable item = settingsList[i];
				if (item == null)
				{
					continue;
				}
				string id;
				string title;
				object[] attrs = item.GetType().GetCustomAttributes(typeof(TabPageAttribute), true);
				if (attrs.Length > 0)
				{
					TabPageAttribute page = (TabPageAttribute)attrs[0];
					id = page.Id;
					title = page.Title;
				}
				else
				{
					id = "#" + i;
					title = Wrapper.GetTitle(item);
				}
				if (!pages.ContainsKey(id))
				{
					pageIds.Add(id);
					titles[id] = title;
					pages[id] = new List<ICloneable>();
				}
				pages[id].Add(item);
			}

			foreach (string id in pageIds)
			{
				List<ICloneable> items = pages[id];
				TableLayoutPanel table = new TableLayoutPanel();
				table.Dock = DockStyle.Fill;
				table.ColumnCount = 1;
				table.RowCount = items.Count;
				table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
				foreach (ICloneable item in items)
				{
					PropertiesEditor editor = new PropertiesEditor();
					editor.Dock = DockStyle.Fill;
					editor.Settings = item;
					editors.Add(editor);
					table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / items.Count));
					table.Controls.Add(editor);
				}

				System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(titles[id]);
				page.Controls.Add(table);
				tabControl.TabPages.Add(page);
			}
		}

		protected override void StyledForm_Load(object sender, EventArgs e)
		{
			applyButton.Visible = ApplyEvent != null;
		}

		private void applyButton_Click(object sender, EventArgs e)
		{
			if (ApplyEvent != null)
			{
				foreach (ICloneable item in settingsList)
				{
					if (item != null)
					{
						ApplyEvent(this, new ApplyEventArgs((ICloneable)item.Clone()));
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.tabControl = new TabControl();
			this.buttonPanel = new Panel();
			this.okButton = new MyButton();
			this.cancelButton = new MyButton();
			this.applyButton = new MyButton();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Name = "tabControl";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Controls.Add(this.applyButton);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Size = new Size(392, 40);
			this.buttonPanel.Name = "buttonPanel";
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(132, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(80, 24);
			this.okButton.Text = ResourceConverter.GetString("OK");
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(218, 8);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(80, 24);
			this.cancelButton.Text = ResourceConverter.GetString("Cancel");
			// 
			// applyButton
			// 
			this.applyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.applyButton.Location = new Point(304, 8);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new Size(80, 24);
			this.applyButton.Text = ResourceConverter.GetString("Apply");
			this.applyButton.Click += new EventHandler(this.applyButton_Click);
			// 
			// PropertiesEditorScr
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(392, 440);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(300, 250);
			this.Name = "PropertiesEditorScr";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
