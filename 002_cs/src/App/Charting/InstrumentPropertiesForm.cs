namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using controls.element;
	using interfaces;
	using utils.resources;

	/// <summary>
	/// Properties of the chart's instrument series: the instrument, the range of bars (last bars, today, all, from
	/// a date), the chart type and style, the last price label, which indicators are shown; and saving the bars to
	/// a text file (the format SeriesDataCache reads).
	/// </summary>
	internal partial class InstrumentPropertiesForm
	{
		private static readonly int[] RangeDays = new int[] { 7, 30, 91, 365 };
		private ChartControl chart;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblCaption = new Label();
			lblName = new Label();
			txtName = new TextBox();
			btnExport = new Button();
			grpRange = new GroupBox();
			rbLastBars = new RadioButton();
			numBars = new NumericUpDown();
			rbToday = new RadioButton();
			rbAll = new RadioButton();
			rbCustom = new RadioButton();
			cmbRange = new ComboBox();
			lblFrom = new Label();
			lblTo = new Label();
			grpStyle = new GroupBox();
			lblStyle = new Label();
			cmbChartType = new ComboBox();
			lblTemplate = new Label();
			cmbTemplate = new ComboBox();
			chkShowPriceLabels = new CheckBox();
			lstIndicators = new CheckedListBox();
			btnOk = new MyButton();
			btnCancel = new MyButton();
			saveFileDialog = new SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)numBars).BeginInit();
			SuspendLayout();
			lblCaption.Location = new Point(10, 8);
			lblCaption.Size = new Size(380, 18);
			lblName.Location = new Point(10, 34);
			lblName.Size = new Size(80, 20);
			txtName.Location = new Point(95, 32);
			txtName.Size = new Size(170, 20);
			btnExport.Location = new Point(272, 31);
			btnExport.Size = new Size(118, 23);
			btnExport.Click += new EventHandler(OnExportClick);
			grpRange.Location = new Point(10, 62);
			grpRange.Size = new Size(380, 118);
			rbLastBars.Location = new Point(10, 18);
			rbLastBars.Size = new Size(110, 20);
			numBars.Location = new Point(125, 18);
			numBars.Size = new Size(90, 20);
			numBars.Minimum = ChartPanel.MinBarCount;
			numBars.Maximum = ChartPanel.MaxBarCount;
			numBars.ThousandsSeparator = true;
			rbToday.Location = new Point(10, 42);
			rbToday.Size = new Size(110, 20);
			rbAll.Location = new Point(125, 42);
			rbAll.Size = new Size(110, 20);
			rbCustom.Location = new Point(10, 66);
			rbCustom.Size = new Size(110, 20);
			cmbRange.Location = new Point(125, 66);
			cmbRange.Size = new Size(120, 21);
			cmbRange.DropDownStyle = ComboBoxStyle.DropDownList;
			lblFrom.Location = new Point(10, 92);
			lblFrom.Size = new Size(180, 18);
			lblTo.Location = new Point(195, 92);
			lblTo.Size = new Size(180, 18);
			grpRange.Controls.AddRange(new Control[] { rbLastBars, numBars, rbToday, rbAll, rbCustom, cmbRange, lblFrom, lblTo });
			grpStyle.Location = new Point(10, 186);
			grpStyle.Size = new Size(380, 96);
			lblStyle.Location = new Point(10, 20);
			lblStyle.Size = new Size(100, 20);
			cmbChartType.Location = new Point(115, 18);
			cmbChartType.Size = new Size(150, 21);
			cmbChartType.DropDownStyle = ComboBoxStyle.DropDownList;
			lblTemplate.Location = new Point(10, 46);
			lblTemplate.Size = new Size(100, 20);
			cmbTemplate.Location = new Point(115, 44);
			cmbTemplate.Size = new Size(150, 21);
			cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			chkShowPriceLabels.Location = new Point(10, 70);
			chkShowPriceLabels.Size = new Size(250, 20);
			grpStyle.Controls.AddRange(new Control[] { lblStyle, cmbChartType, lblTemplate, cmbTemplate, chkShowPriceLabels });
			lstIndicators.Location = new Point(10, 290);
			lstIndicators.Size = new Size(380, 80);
			lstIndicators.CheckOnClick = true;
			lstIndicators.FormattingEnabled = true;
			lstIndicators.Format += new ListControlConvertEventHandler(OnIndicatorFormat);
			// Localize gives btnCancel the text "OK" and btnOk "Close": the first takes the choices, the second leaves
			btnCancel.Location = new Point(234, 380);
			btnCancel.Size = new Size(75, 23);
			btnCancel.DialogResult = DialogResult.OK;
			btnCancel.Click += new EventHandler(OnOkClick);
			btnOk.Location = new Point(315, 380);
			btnOk.Size = new Size(75, 23);
			btnOk.DialogResult = DialogResult.Cancel;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.DefaultExt = "csv";
			AcceptButton = btnCancel;
			CancelButton = btnOk;
			ClientSize = new Size(400, 414);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.AddRange(new Control[] { lblCaption, lblName, txtName, btnExport, grpRange, grpStyle, lstIndicators, btnOk, btnCancel });
			((System.ComponentModel.ISupportInitialize)numBars).EndInit();
			ResumeLayout(false);
		}

		/// <summary>The chart the form sets.</summary>
		internal ChartControl Chart
		{
			set
			{
				chart = value;
				ShowChartChoices();
			}
		}

		/// <summary>The caption line in bold.</summary>
		private void ApplyFonts()
		{
			lblCaption.Font = new Font(Font, FontStyle.Bold);
		}

		/// <summary>Chart types the series can be drawn as (bars and candles need open, high, low, close).</summary>
		private void FillLists(IDataCacheAccessProvider source)
		{
			cmbChartType.Items.Clear();
			string[] types = new string[] { StringDecryptor.DecryptString221(), StringDecryptor.DecryptString222(), StringDecryptor.DecryptString223(), StringDecryptor.DecryptString224(), StringDecryptor.DecryptString225(), StringDecryptor.DecryptString226() };
			for (int i = 0; i < types.Length; i++)
				cmbChartType.Items.Add(ResourceConverter.GetString(types[i]));
			cmbTemplate.Items.Clear();
			foreach (StyleRegistry style in StyleRegistry.Styles)
				cmbTemplate.Items.Add(ResourceConverter.GetString(style.Name));
			cmbTemplate.Items.Add(ResourceConverter.GetString("ChartTemplate"));
			cmbRange.Items.Clear();
			foreach (int days in RangeDays)
				cmbRange.Items.Add(days.ToString() + " d");
			cmbRange.SelectedIndex = 0;
			lblCaption.Text = source.Instrument != null ? source.Instrument.ToString() : source.ToString();
		}

		/// <summary>Shows the chart's current choices.</summary>
		private void ShowChartChoices()
		{
			txtName.Text = provider.Instrument != null ? provider.Instrument.Name : provider.ToString();
			if (chart == null)
			{
				rbLastBars.Checked = true;
				return;
			}
			numBars.Value = Math.Max(numBars.Minimum, Math.Min(numBars.Maximum, chart.BarCount));
			if (chart.StartDate == DateTime.MinValue)
				rbLastBars.Checked = true;
			else if (chart.StartDate == DateTime.Today)
				rbToday.Checked = true;
			else
				rbCustom.Checked = true;
			cmbChartType.SelectedIndex = Math.Max(0, Math.Min(cmbChartType.Items.Count - 1, chart.ChartType));
			cmbTemplate.SelectedIndex = cmbTemplate.Items.Count - 1;
			chkShowPriceLabels.Checked = chart.PricePainter != null && chart.PricePainter.ShowLabels;
			lstIndicators.Items.Clear();
			foreach (IInteractiveWidget widget in chart.GetAllWidgets())
			{
				ChartIndicatorView view = widget as ChartIndicatorView;
				if (view != null)
					lstIndicators.Items.Add(view.Painter.Caption + ": " + view.Caption + "|" + lstIndicators.Items.Count, view.Visible);
			}
		}

		/// <summary>The first and last bar loaded, and the range texts.</summary>
		private void SetTexts()
		{
			lblName.Text = ResourceConverter.GetString(StringDecryptor.DecryptString414());
			btnExport.Text = ResourceConverter.GetString("ChartExportBars");
			rbLastBars.Text = ResourceConverter.GetString("ChartRangeBars");
			rbToday.Text = ResourceConverter.GetString("ChartRangeToday");
			rbAll.Text = ResourceConverter.GetString("ChartRangeAll");
			rbCustom.Text = ResourceConverter.GetString("ChartRangeCustom");
			lblStyle.Text = ResourceConverter.GetString("ChartStyle");
			lblTemplate.Text = ResourceConverter.GetString("ChartTemplate");
			chkShowPriceLabels.Text = ResourceConverter.GetString("ChartPriceLabels");
			grpRange.Text = ResourceConverter.GetString(StringDecryptor.DecryptString239());
			grpStyle.Text = ResourceConverter.GetString(StringDecryptor.DecryptString220());
			int length = provider.SeriesLength;
			if (length > 0)
			{
				lblFrom.Text = provider.GetSeriesDateTime(0).ToString("g");
				lblTo.Text = provider.GetSeriesDateTime(length - 1).ToString("g");
			}
		}

		private void OnIndicatorFormat(object sender, ListControlConvertEventArgs e)
		{
			string text = e.ListItem as string;
			if (text != null && text.LastIndexOf('|') > 0)
				e.Value = text.Substring(0, text.LastIndexOf('|'));
		}

		/// <summary>Saves the bars of the series to a text file: time;open;high;low;close;volume, one bar a line.</summary>
		private void OnExportClick(object sender, EventArgs e)
		{
			saveFileDialog.Filter = ResourceConverter.GetString("ChartFileFilter");
			saveFileDialog.FileName = txtName.Text + ".csv";
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				SaveBars(provider, saveFileDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Writes the bars of a series (bars or ticks) in the format SeriesDataCache reads.</summary>
		internal static void SaveBars(IDataCacheAccessProvider source, string fileName)
		{
			bool bars = source.DataType == DataType.OHLC;
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				writer.WriteLine(bars ? "time;open;high;low;close;volume" : "time;bid;ask");
				for (int i = 0; i < source.SeriesLength; i++)
				{
					string time = source.GetSeriesDateTime(i).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
					if (bars)
						writer.WriteLine(string.Join(";", new string[] { time, Format(source.GetSeriesValue(i, ChartPainter.OpenIndex)), Format(source.GetSeriesValue(i, ChartPainter.HighIndex)), Format(source.GetSeriesValue(i, ChartPainter.LowIndex)), Format(source.GetSeriesValue(i, ChartPainter.BarCloseIndex)), Format(source.GetSeriesValue(i, ChartPainter.VolumeIndex)) }));
					else
						writer.WriteLine(string.Join(";", new string[] { time, Format(source.GetSeriesValue(i, 0)), Format(source.GetSeriesValue(i, 1)) }));
				}
			}
		}

		private static string Format(double value)
		{
			return double.IsNaN(value) ? "0" : value.ToString("R", CultureInfo.InvariantCulture);
		}

		/// <summary>Gives the chart the choices: instrument, range, chart type, style, price label, shown indicators.</summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			if (chart == null)
				return;
			if (rbLastBars.Checked && ((int)numBars.Value != chart.BarCount || chart.StartDate != DateTime.MinValue))
				chart.SetBarRange((int)numBars.Value, DateTime.MinValue);
			else if (rbToday.Checked && chart.StartDate != DateTime.Today)
				chart.SetBarRange(chart.BarCount, DateTime.Today);
			else if (rbAll.Checked)
				chart.SetBarRange(ChartPanel.MaxBarCount, DateTime.MinValue);
			else if (rbCustom.Checked)
				chart.SetBarRange(chart.BarCount, DateTime.Today.AddDays(-RangeDays[Math.Max(0, cmbRange.SelectedIndex)]));
			if (cmbChartType.SelectedIndex >= 0 && cmbChartType.SelectedIndex != chart.ChartType)
				chart.SetChartType(cmbChartType.SelectedIndex);
			if (cmbTemplate.SelectedIndex >= 0 && cmbTemplate.SelectedIndex < StyleRegistry.Styles.Count)
				chart.TextSettings = StyleRegistry.Styles[cmbTemplate.SelectedIndex].TextSettings;
			if (chart.PricePainter != null)
				chart.PricePainter.ShowLabels = chkShowPriceLabels.Checked;
			int index = 0;
			foreach (IInteractiveWidget widget in chart.GetAllWidgets())
			{
				ChartIndicatorView view = widget as ChartIndicatorView;
				if (view != null && index < lstIndicators.Items.Count)
					view.Visible = lstIndicators.GetItemChecked(index++);
			}
			string name = txtName.Text.Trim();
			if (name.Length > 0 && name != chart.Symbol)
				chart.ChangeSymbolFromPanel(name);
			chart.RefreshChart();
		}
	}
}
