using System;
using System.Windows.Forms;
using guicore.controls.element;
using App.Layout;

namespace App.Forms
{
	/// <summary>
	/// The columns of the table: shown or not, and the fonts, colors and alignments of the selected one, previewed;
	/// OK gives the settings to the table's columns
	/// </summary>
	internal partial class ColumnChooserForm
	{
		private LayoutColumnSettings SelectedSettings
		{
			get { return checkedInnerSettingsList.SelectedItem as LayoutColumnSettings; }
		}

		private void checkedInnerSettingsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			InnerSettings.SelectedObject = SelectedSettings;
			UpdatePreview();
		}

		private void checkedInnerSettingsList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			LayoutColumnSettings settings = checkedInnerSettingsList.Items[e.Index] as LayoutColumnSettings;
			if (settings != null)
			{
				settings.Checked = e.NewValue == CheckState.Checked;
			}
		}

		private void InnerSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			UpdatePreview();
			checkedInnerSettingsList.Refresh();
		}

		/// <summary>
		/// Shows a cell and a total row with the fonts and colors of the selected column
		/// </summary>
		private void UpdatePreview()
		{
			LayoutColumnSettings settings = SelectedSettings;
			if (settings == null || _bt == null || _bt.Columns.Count == 0)
			{
				return;
			}
			LayoutColumn preview = _bt.Columns[0];
			if (settings.HeaderFont != null)
			{
				preview.HeaderFont = settings.HeaderFont;
			}
			preview.HeaderForeColor = settings.HeaderForeColor;
			preview.HeaderBackColor = settings.HeaderBackColor;
			preview.HeaderAlignment = (System.Drawing.ContentAlignment)settings.HeaderAlignment;
			if (settings.CellFont != null)
			{
				preview.CellFont = settings.CellFont;
			}
			preview.CellForeColor = settings.CellForeColor;
			preview.CellBackColor = settings.CellBackColor;
			preview.CellAlignment = (System.Drawing.ContentAlignment)settings.CellAlignment;
			if (settings.TotalFont != null)
			{
				preview.TotalFont = settings.TotalFont;
			}
			preview.TotalForeColor = settings.TotalForeColor;
			preview.TotalBackColor = settings.TotalBackColor;
			preview.TotalAlignment = (System.Drawing.ContentAlignment)settings.TotalAlignment;
			_bt.Invalidate(true);
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			foreach (object item in checkedInnerSettingsList.Items)
			{
				LayoutColumnSettings settings = item as LayoutColumnSettings;
				if (settings == null)
				{
					continue;
				}
				LayoutColumn column = _t.Columns.GetColumnByItemIndex(settings.ColIndex);
				if (column != null)
				{
					column.Settings = settings;
				}
			}
			_t.AlignColumnsWidth(null);
			_t.Invalidate(true);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
