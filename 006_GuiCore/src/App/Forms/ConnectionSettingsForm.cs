/*
 * Settings dialog bound to a SessionSettings object and an optional IWorkSpace. The private
 * parameterless constructor only builds the controls, so callers must use the constructor that
 * takes settings. That constructor registers the form with the workspace, sets the captions and
 * icon, and fills the protocol combo box. It then copies the proxy flag from the settings.
 * OnClosed removes the form from the workspace again, so a workspace sees one add and one remove
 * per form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using interfaces;

using utils;
using utils.resources;

using controls.element;

using core;

namespace App.Forms
{
	/// <summary>
	/// Форма настроек
	/// </summary>
	internal partial class ConnectionSettingsForm : StyledForm, ILocalizable
	{
		private SessionSettings FSettings;
		private IWorkSpace FWorkSpace;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListBox ipElements;
		private System.Windows.Forms.ComboBox cbProtocolList;
	
		private System.Windows.Forms.Label FieldP;
		private System.Windows.Forms.Label FieldN;
		private System.Windows.Forms.TextBox ipName;
		private System.Windows.Forms.CheckBox chProxyEnabled;
		private System.Windows.Forms.TextBox ipPort;
		private System.Windows.Forms.TextBox ipAddress;
		private System.Windows.Forms.Label FieldA;
		private System.Windows.Forms.CheckBox chShowLocationFinder;
		private System.Windows.Forms.CheckBox chShowMacroVariablesPanel;
		private System.Windows.Forms.Label FieldMC;
		private System.Windows.Forms.Label FieldHV;
		private System.Windows.Forms.Label FieldHR;

		private MyButton imgCancel;
		private MyButton imgOK;
		private MyButton imgApply;
		private MyButton imgNewElement;
		private MyButton imgProperties;
		private MyButton imgDeleteElement;

		private bool FActiveSettings = true;

		/// <summary>
		/// Конструктор, запрещенный для создания. Требуется создавать с параметрами конструктора
		/// </summary>
		private ConnectionSettingsForm()
		{
			// InitializeComponent creates every control field. It must finish before the public
			// constructor, which chains here through this(), touches any of them.
			InitializeComponent();
		}

		/// <summary>
		/// Создание формы
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="workSpace"></param>
		internal ConnectionSettingsForm(SessionSettings settings, IWorkSpace workSpace) : this()
		{
			FWorkSpace = workSpace;
			FSettings = settings;
			// With a null workspace the form is never registered, and OnClosed skips the matching
			// removal by the same check.
			if (FWorkSpace != null)
			{
				FWorkSpace.AddForm(this);
			}
			
			// settings must not be null: its Locale is read here and its ProxyEnabled below.
			Localize(settings.Locale);
			this.Icon = (Icon) ResourceConverter.GetResource("Settings");

			core.interfaces.GetAvailableConnectionArgs args = new core.interfaces.GetAvailableConnectionArgs();
			// The action call fills args, and only after it returns is args.ProtocolList read in
			// the loop below.
			ResourceConverter.DoAction(this, StringTable.LoadText413(), args);
			foreach(string protocol in args.ProtocolList)
			{
				// Only protocols for which GetControlCategoryAttribute returns non-null are
				// offered. The rest are left out of the combo box.
				if (GetControlCategoryAttribute(protocol) != null)
				{
					cbProtocolList.Items.Add(protocol);
				}
			}
			chProxyEnabled.Checked = settings.ProxyEnabled;
			// The handler is called directly, so it runs once for the starting value whether or
			// not assigning Checked raised a change event.
			ProxyEnabled(chProxyEnabled, EventArgs.Empty);
		}

		public override string ToString()
		{
			// Returns the same resource key that Localize uses for the window title.
			return "TitleSessionSettings";
		}

		/// <summary>
		/// При закрытии формы. Удаляет добавленную форму из рабочего пространства
		/// </summary>
		/// <param name="e"/>
		protected override void OnClosed(EventArgs e)
		{
			if (FWorkSpace != null)
			{
				// Removal comes before base.OnClosed, so the workspace no longer lists the form
				// while the base close handling runs.
				FWorkSpace.RemoveForm(this);
			}
			base.OnClosed (e);
		}

		/// <summary>
		/// Локализация формы
		/// </summary>
		/// <param name="locale"></param>
		public void Localize(string locale)
		{
			// The locale argument is not read. Each caption is looked up by key through
			// ResourceConverter.
			imgCancel.Text = ResourceConverter.GetString("Cancel");
			imgOK.Text = ResourceConverter.GetString("OK");
			imgApply.Text = ResourceConverter.GetString("Apply");
			imgNewElement.Text = ResourceConverter.GetString("New");
			imgDeleteElement.Text = ResourceConverter.GetString("Delete");
			this.Text = ResourceConverter.GetString("TitleSessionSettings");

			FieldP.Text = ResourceConverter.GetString("LabelPassword");
			FieldN.Text = ResourceConverter.GetString("LabelName");
			chProxyEnabled.Text = ResourceConverter.GetString("LabelProxyEnabled");
			FieldA.Text = ResourceConverter.GetString("LabelProxyAddress");
			imgProperties.Text = ResourceConverter.GetString(StringTable.LoadText400());
			chShowLocationFinder.Text = ResourceConverter.GetString("LabelShowPanelLocationFinder");
			chShowMacroVariablesPanel.Text = ResourceConverter.GetString("LabelShowPanelMacroVariables");
			FieldMC.Text = ResourceConverter.GetString("LabelAvailableMarketConection");
			FieldHV.Text = ResourceConverter.GetString("LabelMarketConection");//Подключение к рынку
			FieldHR.Text = ResourceConverter.GetString("LabelAvailableFilters");
		}


		/// <summary>
		/// Освобождение выделенных ресурсов
		/// </summary>
		/// <param name="disposing">true in case release all ресурсы; else false. </param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when it was created. Disposing the child controls
			// themselves is left to base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
