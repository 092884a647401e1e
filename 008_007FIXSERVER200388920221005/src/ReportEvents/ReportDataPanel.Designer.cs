using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using core.data;
using guicore.controls.element;

namespace ReportEvents
{
	internal partial class ReportDataPanel
	{
		private void InitializeComponent()
		{
			emptyLabel = new Label();
			SuspendLayout();
			emptyLabel.Dock = DockStyle.Top;
			emptyLabel.Name = "emptyLabel";
			emptyLabel.Size = new Size(300, 24);
			emptyLabel.TextAlign = ContentAlignment.MiddleCenter;
			panel.Controls.Add(emptyLabel);
			Dock = DockStyle.Top;
			Name = "ReportDataPanel";
			ResumeLayout(false);
		}

		/// <summary>
		/// Raised when a cell of the report is clicked (the window follows link cells).
		/// </summary>
		internal event RowClickHandler RowClick;

		/// <summary>
		/// Builds the table row of a report row.
		/// </summary>
		private void Table_OnCreateItemRequest(object sender, LayoutCreateItemArgs e)
		{
			ReportTableItem item = (ReportTableItem) e.DataObject;
			LayoutRow row = new LayoutRow(item, item.ControlPoint);
			LayoutColumnCollection columns = table.Columns;
			for (int index = 0; index < columns.Count; index++)
			{
				row.Add(new LayoutCell(item, columns[index].TableItemIndex));
			}

			e.VisualObject = row;
		}

		private void Table_OnCellClick(object sender, LayoutCellEventArgs e)
		{
			ReportTableItem item = e.Cell.TableItem as ReportTableItem;
			if (item != null && RowClick != null)
			{
				RowClick(this, item, e.Cell.ItemIndex);
			}
		}

		internal void OnSettingsChanged()
		{
			table.UpdateAllItems();
		}

		/// <summary>
		/// Prints the table, after a preview when the settings ask for one.
		/// </summary>
		internal void Print(string header, bool preview)
		{
			if (preview)
			{
				table.PrintPreview(header, null);
			}
			else
			{
				table.Print(header, null);
			}
		}

		/// <summary>
		/// Writes the table as shown (title, column names, rows in their order) as comma separated values.
		/// </summary>
		internal void Save(TextWriter writer)
		{
			LayoutColumnCollection columns = table.Columns;
			writer.WriteLine(Quote(Text));
			string[] cells = new string[columns.Count];
			for (int i = 0; i < columns.Count; i++)
			{
				cells[i] = Quote(columns[i].Text);
			}

			writer.WriteLine(String.Join(",", cells));
			foreach (ITableItem item in table.Items)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					cells[i] = Quote(item.GetFormattedValue(columns[i].TableItemIndex));
				}

				writer.WriteLine(String.Join(",", cells));
			}
		}

		private static string Quote(string text)
		{
			return "\"" + (text ?? "").Replace("\"", "\"\"") + "\"";
		}
	}
}
