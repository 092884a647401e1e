namespace App.Charting
{
	using System.Drawing;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using interfaces;
	using utils.settings;
	using Panels;
	using controls.settings;
	using guicore.hotkeys;

	internal class LineSeries2 : IInteractiveWidget, IPlaceable, IPaintable
	{
				
		internal const int MarginSize = 4;

					
		private int count = 0;
		private Color lineColor;
		private int styleIndex = 0;
		private string title;
		private System.Drawing.Pen primaryPen;
		private System.Drawing.Pen secondaryPen;
		private System.Drawing.Pen tertiaryPen;
		private float scale = 0F;
		private int mode = 0;
		private string labelText;
		private string valueText;
		private List<PricePoint> points;

		private ChartDataModel dataModel;

		private bool stateFlag1,stateFlag2;

		private PricePoint currentPoint;

		private bool stateFlag3 = false;
		private bool stateFlag4 = false;
		private Point lastPoint = Point.Empty;
	}
}
