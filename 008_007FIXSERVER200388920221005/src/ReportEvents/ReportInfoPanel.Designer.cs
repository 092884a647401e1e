using System.Drawing;
using System.Windows.Forms;

namespace ReportEvents
{
	internal partial class ReportInfoPanel
	{
		private void InitializeComponent()
		{
			reportHeaderLabel = new Label();
			valuesLabel = new Label();
			userHeaderLabel = new Label();
			userLabel = new Label();
			fromHeaderLabel = new Label();
			fromLabel = new Label();
			toLabel = new Label();
			runHeaderLabel = new Label();
			runLabel = new Label();
			SuspendLayout();
			Label[] headers = new Label[] { reportHeaderLabel, userHeaderLabel, fromHeaderLabel, runHeaderLabel };
			Label[] values = new Label[] { valuesLabel, userLabel, fromLabel, runLabel };
			for (int i = 0; i < headers.Length; i++)
			{
				headers[i].Location = new Point(8, 6 + i * 20);
				headers[i].Size = new Size(90, 18);
				headers[i].Font = new Font(Font, FontStyle.Bold);
				values[i].Location = new Point(100, 6 + i * 20);
				values[i].Size = new Size(i == 2 ? 130 : 360, 18);
				panel.Controls.Add(headers[i]);
				panel.Controls.Add(values[i]);
			}

			toLabel.Location = new Point(236, 46);
			toLabel.Size = new Size(224, 18);
			panel.Controls.Add(toLabel);
			Dock = DockStyle.Top;
			Height = 110;
			Name = "ReportInfoPanel";
			ResumeLayout(false);
		}
	}
}
