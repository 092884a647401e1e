/*
 * Holds the controls of an instrument's chart-properties dialog and builds it. The constructor
 * stores the data provider, creates the controls and copies the calling panel's style. It then
 * applies fonts, localised texts, list contents, chart choices and the remaining texts, in that
 * order. Localize stores the locale and sets the name label and the two button texts from
 * resources.
 */
namespace App.Charting
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using controls.element;
	using interfaces;
	using global::Panels;
	using utils.resources;

	internal partial class InstrumentPropertiesForm : StyledForm, ILocalizable
	{
		private IContainer components;
		private Label lblCaption;
		private Label lblName;
		private TextBox txtName;
		private Button btnExport;
		private GroupBox grpRange;
		private RadioButton rbLastBars;
		private NumericUpDown numBars;
		private RadioButton rbToday;
		private RadioButton rbAll;
		private RadioButton rbCustom;
		private ComboBox cmbRange;
		private GroupBox grpStyle;
		private Label lblStyle;
		private ComboBox cmbChartType;
		private Label lblTemplate;
		private MyButton btnOk;
		private MyButton btnCancel;
		private Label lblFrom;
		private Label lblTo;
		private CheckBox chkShowPriceLabels;
		private ComboBox cmbTemplate;
		private CheckedListBox lstIndicators;
		private SaveFileDialog saveFileDialog;
		private IDataCacheAccessProvider provider;
		private string locale;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Records when the form object was constructed.
		/// </summary>
		private DateTime createdAt = DateTime.Now;

		internal InstrumentPropertiesForm(ChartApplicationPanel sourceControl, IDataCacheAccessProvider provider, string locale) : base()
		{
			this.provider = provider;

			InitializeComponent();
			Style = sourceControl.Style;

			ApplyFonts();

			Localize(locale);
			FillLists(provider);
			ShowChartChoices();
			SetTexts();

			// The title joins resource text pieces with the instrument's text and the display name
			// of the provider's period.
			this.Text = StringDecryptor.DecryptString418() + provider.Instrument.ToString() + StringDecryptor.DecryptString049() + TimeUnits.GetDisplayName(provider.Period, provider.BasePeriod);
		}

		public void Localize(string locale)
		{
			this.locale = locale;
			lblName.Text = ResourceConverter.GetString(StringDecryptor.DecryptString414());
			btnCancel.Text = ResourceConverter.GetString(StringDecryptor.DecryptString347());
			btnOk.Text = ResourceConverter.GetString(StringDecryptor.DecryptString415());
		}
	}
}
