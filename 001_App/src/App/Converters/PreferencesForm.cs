/*
 * Lets the user choose which kinds of action an alert performs and edit the settings of each
 * chosen one. The constructor builds one settings object per kind and swaps in a clone of any
 * given action of the same type. It then fills the list, selects those entries, and calls
 * UpdatePages to add a tab for each selected entry. Every later selection change calls UpdatePages
 * again. Actions clones the selected entries, and Apply passes that result to the data source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using utils.resources;
using guicore.controls.element;

using interfaces;
using controls.element;
using controls.settings;

namespace App.Converters
{
	class PreferencesForm : StyledForm, ILocalizable
	{
		/// <summary>
		/// One action of each kind, in the order of the list; the chosen ones have a tab.
		/// </summary>
		private List<SettingsBase> kinds = new List<SettingsBase>();
		/// <summary>
		/// Records which settings objects already have a tab, so UpdatePages adds or removes each
		/// tab only once.
		/// </summary>
		private Dictionary<SettingsBase, Crownwood.DotNetMagic.Controls.TabPage> pages = new Dictionary<SettingsBase, Crownwood.DotNetMagic.Controls.TabPage>();

		/// <summary>
		/// The alert's actions: a list of the kinds on the left (select those the alert performs) and a tab with the
		/// settings of each chosen one.
		/// </summary>
		/// <param name="dataCacheSource">The alert settings the actions belong to.</param>
		/// <param name="actions">The alert's actions.</param>
		internal PreferencesForm(IBaseDataCacheSource dataCacheSource, ICloneable[] actions)
		{
			this.dataCacheSource = dataCacheSource;
			InitializeComponent();

			kinds.Add(new NamedSettings(dataCacheSource));
			kinds.Add(new TextSettings(dataCacheSource));
			kinds.Add(new ResourceSettings(dataCacheSource));
			kinds.Add(new ModuleSettings(dataCacheSource));
			kinds.Add(new IndicatorSettings());
			kinds.Add(new CacheSettings());
			kinds.Add(new OrderSettings(dataCacheSource));
			List<int> chosen = new List<int>();
			if (actions != null)
			{
				foreach (ICloneable action in actions)
				{
					// Matching uses the exact runtime type. When two given actions share a type,
					// the later clone replaces the earlier one and the same index is added twice.
					for (int i = 0; i < kinds.Count; i++)
					{
						if (action != null && action.GetType() == kinds[i].GetType())
						{
							kinds[i] = (SettingsBase)action.Clone();
							chosen.Add(i);
						}
					}
				}
			}
			foreach (SettingsBase kind in kinds)
			{
				// Set on every entry, so clones taken from the given actions also point at this
				// dialog's source.
				kind.ActionOwner = dataCacheSource;
				itemList.Items.Add(kind);
			}
			// Selects the indices found above; UpdatePages then builds a tab for each of them.
			foreach (int i in chosen)
			{
				itemList.SetSelected(i, true);
			}
			UpdatePages();
		}

		/// <summary>
		/// Copies of the chosen actions, in the order of the list.
		/// </summary>
		internal ICloneable[] Actions
		{
			get
			{
				List<ICloneable> actions = new List<ICloneable>();
				for (int i = 0; i < kinds.Count; i++)
				{
					// List index i refers to kinds[i] because the items were added in the same
					// order and are never reordered.
					if (itemList.GetSelected(i))
					{
						// Returns clones, so the result shares no objects with the editors shown
						// on the tabs.
						actions.Add((ICloneable)kinds[i].Clone());
					}
				}
				return actions.ToArray();
			}
		}

		private void InitializeComponent()
		{
			this.itemList = new ListBox();
			this.okButton = new MyButton();
			this.cancelButton = new MyButton();
			this.applyButton = new MyButton();
			this.titleLabel = new Label();
			this.descriptionLabel = new Label();
			this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
			this.SuspendLayout();
			//
			// titleLabel
			//
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(8, 8);
			this.titleLabel.Name = "titleLabel";
			//
			// itemList
			//
			this.itemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.itemList.IntegralHeight = false;
			this.itemList.Location = new System.Drawing.Point(8, 28);
			this.itemList.Name = "itemList";
			this.itemList.SelectionMode = SelectionMode.MultiSimple;
			this.itemList.Size = new System.Drawing.Size(170, 290);
			this.itemList.TabIndex = 0;
			this.itemList.SelectedIndexChanged += new EventHandler(this.itemList_SelectedIndexChanged);
			//
			// descriptionLabel
			//
			this.descriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.descriptionLabel.Location = new System.Drawing.Point(186, 8);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(366, 17);
			//
			// tabControl
			//
			this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl.Location = new System.Drawing.Point(186, 28);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(366, 290);
			this.tabControl.TabIndex = 1;
			//
			// okButton
			//
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(314, 328);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			//
			// cancelButton
			//
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(395, 328);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			//
			// applyButton
			//
			this.applyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.applyButton.Location = new System.Drawing.Point(476, 328);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 4;
			this.applyButton.Text = ResourceConverter.GetString(StringTable.TextAt576Len10());
			this.applyButton.Click += new EventHandler(this.applyButton_Click);
			//
			// PreferencesForm
			//
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(560, 360);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.itemList);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.applyButton);
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 300);
			this.Name = "PreferencesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void itemList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdatePages();
		}

		/// <summary>
		/// Gives each chosen action a tab with its settings, and takes the tab of an action no longer chosen away.
		/// </summary>
		private void UpdatePages()
		{
			// Checks every kind on each call, so it serves both the first build and a single
			// toggle. For example, if entries 0 and 2 have tabs and the user deselects 2, only
			// that tab goes, and 0 keeps its editor.
			for (int i = 0; i < kinds.Count; i++)
			{
				SettingsBase action = kinds[i];
				bool chosen = itemList.GetSelected(i);
				if (chosen && !pages.ContainsKey(action))
				{
					PropertiesEditor editor = new PropertiesEditor();
					editor.Dock = DockStyle.Fill;
					editor.Settings = action;
					Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(action.ToString());
					page.Control = editor;
					// Tag holds the editor so that the Style setter can restyle it later.
					page.Tag = editor;
					StyledForm.ApplyStyleToControl(editor, Style);
					pages[action] = page;
					tabControl.TabPages.Add(page);
					// The newest tab is brought to the front.
					tabControl.SelectedTab = page;
				}
				else if (!chosen && pages.ContainsKey(action))
				{
					tabControl.TabPages.Remove(pages[action]);
					pages.Remove(action);
				}
			}
		}

		/// <summary>
		/// Gives the alert settings the chosen actions at once.
		/// </summary>
		private void applyButton_Click(object sender, EventArgs e)
		{
			// The source may be either settings type, and each type is tested separately. If it is
			// neither, Apply does nothing. Each read of Actions yields fresh clones.
			SeriesSettings settings = dataCacheSource as SeriesSettings;
			if (settings != null)
			{
				settings.SetActions(Actions);
			}
			SeriesSettings2 settings2 = dataCacheSource as SeriesSettings2;
			if (settings2 != null)
			{
				settings2.Actions(Actions);
			}
		}

		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}

			set
			{
				base.Style = value;
				this.tabControl.Style = value;

				// Restyles the editors of existing tabs through their Tag. Tabs made later get
				// Style in UpdatePages.
				foreach( Crownwood.DotNetMagic.Controls.TabPage page in (this.tabControl.TabPages) )
					StyledForm.ApplyStyleToControl((Control)page.Tag, value);
			}
		}

		public void Localize(string locale)
		{
			this.Text = ResourceConverter.GetString( StringTable.Έ() );
			titleLabel.Text = ResourceConverter.GetString( StringTable.Ή() );
			descriptionLabel.Text = ResourceConverter.GetString( StringTable.Ί() );
			cancelButton.Text = ResourceConverter.GetString( StringTable.Ό() );
			okButton.Text = ResourceConverter.GetString( StringTable.Ύ() );
		}

		private ListBox itemList;
		private MyButton okButton;
		private MyButton cancelButton;
		private Label titleLabel;
		private MyButton applyButton;
		private Label descriptionLabel;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl;

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// No tab means no action is chosen. The user must confirm with Yes, and No keeps the
			// dialog open. This check runs for every way of closing, Cancel included.
			if( this.tabControl.TabPages.Count == 0 )
			{
				string s1 = ResourceConverter.GetString( StringTable.TextAt1402Len50() );
				string s2 = ResourceConverter.GetString( StringTable.TextAt124Len28() );
				DialogResult dr = AdvancedMessageBox.ShowMessage(s1, s2, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, Style);
				e.Cancel = (dr == DialogResult.No);
			}
			base.OnClosing( e );
		}

		private IBaseDataCacheSource dataCacheSource;
	}
}
