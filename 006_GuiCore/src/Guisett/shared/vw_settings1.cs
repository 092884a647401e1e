#region Using directives

using System;
using System.Drawing;


#endregion

namespace App.Layout
{
	/// <summary>
	/// Colors
	/// </summary>
	[utils.settings.ClassConverter("setc001", typeof(ColorSettings))]
	[controls.settings.Settings("setc001", typeof(ColorSettings))]
	[controls.settings.TabPage("setc001", "setc002")]
	class ColorSettings : System.ICloneable
	{
		#region Variables

		private Color primaryColor = Color.Blue;
		private Color primaryShadowColor = Color.FromArgb(128, Color.Black);
		private Color secondaryColor = Color.Red;
		private Color secondaryShadowColor = Color.FromArgb(128, Color.Black);
		private Color positiveColor = Color.Green;
		private Color selectionColor = Color.LightBlue;
		private Color alertColor = Color.Tomato;
		private Color alertTextColor = Color.Black;
		private Color activeColor = Color.LawnGreen;
		private Color activeTextColor = Color.Black;
		private Color warningColor = Color.Red;
		private Color warningTextColor = Color.Black;
		private Color backgroundColor = Color.White;
		private Color upColor = Color.FromArgb(0, 0, 192);
		private Color downColor = Color.FromArgb(250, 0, 0);
		private Color customColor1;
		private Color customColor2;
		private Color customColor3;
		private Color customColor4;
		private Color customColor5;


		#endregion


		#region Constructors

		public ColorSettings()
		{}

		#endregion


		#region Properties

		public Color PriceFracColor
		{
			[utils.settings.ColorConverter("clr1", 1)]
			get { return this.upColor; }
			[utils.settings.ColorConverter("clr1", 2)]
			set { this.upColor = value; }
		}

		public Color PricePointColor
		{
			[utils.settings.ColorConverter("clr2", 1)]
			get { return this.customColor1; }
			[utils.settings.ColorConverter("clr2", 2)]
			set { this.customColor1 = value; }
		}

		public Color OverflowBarColor
		{
			[utils.settings.ColorConverter("clr3", 1)]
			get { return this.alertColor; }
			[utils.settings.ColorConverter("clr3", 2)]
			set { this.alertColor = value; }
		}

		public Color PositiveBarColor
		{
			[utils.settings.ColorConverter("clr4", 1)]
			get { return this.positiveColor; }
			[utils.settings.ColorConverter("clr4", 2)]
			set { this.positiveColor = value; }
		}

		public Color NegativeBarColor
		{
			[utils.settings.ColorConverter("clr5", 1)]
			get { return this.primaryColor; }
			[utils.settings.ColorConverter("clr5", 2)]
			set { this.primaryColor = value; }
		}

		public Color CellBackColor
		{
			[utils.settings.ColorConverter("clr6", 1)]
			get { return this.backgroundColor; }
			[utils.settings.ColorConverter("clr6", 2)]
			set { this.backgroundColor = value; }
		}

		public Color CellForeColor
		{
			[utils.settings.ColorConverter("clr7", 1)]
			get { return this.alertTextColor; }
			[utils.settings.ColorConverter("clr7", 2)]
			set { this.alertTextColor = value; }
		}

		public Color SelectionBackColor
		{
			[utils.settings.ColorConverter("clr8", 1)]
			get { return this.selectionColor; }
			[utils.settings.ColorConverter("clr8", 2)]
			set { this.selectionColor = value; }
		}

		public Color TableBackColor
		{
			[utils.settings.ColorConverter("clr9", 1)]
			get { return this.customColor2; }
			[utils.settings.ColorConverter("clr9", 2)]
			set { this.customColor2 = value; }
		}

		public Color TableGridColor
		{
			[utils.settings.ColorConverter("clr10", 1)]
			get { return this.customColor3; }
			[utils.settings.ColorConverter("clr10", 2)]
			set { this.customColor3 = value; }
		}

		public Color ValueUpForeCollor
		{
			[utils.settings.ColorConverter("clr11", 1)]
			get { return this.activeTextColor; }
			[utils.settings.ColorConverter("clr11", 2)]
			set { this.activeTextColor = value; }
		}

		public Color ValueDownForeCollor
		{
			[utils.settings.ColorConverter("clr12", 1)]
			get { return this.warningTextColor; }
			[utils.settings.ColorConverter("clr12", 2)]
			set { this.warningTextColor = value; }
		}

		public Color ValueNoChangeForeCollor
		{
			[utils.settings.ColorConverter("clr13", 1)]
			get { return this.downColor; }
			[utils.settings.ColorConverter("clr13", 2)]
			set { this.downColor = value; }
		}

		public Color ValueUpBackColor
		{
			[utils.settings.ColorConverter("clr14", 1)]
			get { return this.activeColor; }
			[utils.settings.ColorConverter("clr14", 2)]
			set { this.activeColor = value; }
		}

		public Color ValueDownBackColor
		{
			[utils.settings.ColorConverter("clr15", 1)]
			get { return this.warningColor; }
			[utils.settings.ColorConverter("clr15", 2)]
			set { this.warningColor = value; }
		}

		public Color ValueNoChangeBackColor
		{
			[utils.settings.ColorConverter("clr16", 1)]
			get { return this.secondaryShadowColor; }
			[utils.settings.ColorConverter("clr16", 2)]
			set { this.secondaryShadowColor = value; }
		}

		public Color TotalBackColor
		{
			[utils.settings.ColorConverter("clr17", 1)]
			get { return this.primaryShadowColor; }
			[utils.settings.ColorConverter("clr17", 2)]
			set { this.primaryShadowColor = value; }
		}

		public Color TotalForeColor
		{
			[utils.settings.ColorConverter("clr18", 1)]
			get { return this.secondaryColor; }
			[utils.settings.ColorConverter("clr18", 2)]
			set { this.secondaryColor = value; }
		}

		public Color HeaderForeColor
		{
			[utils.settings.ColorConverter("clr19", 1)]
			get { return this.customColor4; }
			[utils.settings.ColorConverter("clr19", 2)]
			set { this.customColor4 = value; }
		}

		public Color HeaderBackColor
		{
			[utils.settings.ColorConverter("clr20", 1)]
			get { return this.customColor5; }
			[utils.settings.ColorConverter("clr20", 2)]
			set { this.customColor5 = value; }
		}

		#endregion

		#region ICloneable

		public object Clone()
		{
			ColorSettings newSettings = new ColorSettings();

			newSettings.customColor2 = this.customColor2;
			newSettings.customColor1 = this.customColor1;
			newSettings.customColor3 = this.customColor3;

			newSettings.selectionColor = this.selectionColor;
			newSettings.alertColor = this.alertColor;
			newSettings.positiveColor = this.positiveColor;
			newSettings.upColor = this.upColor;
			newSettings.downColor = this.downColor;
			newSettings.secondaryShadowColor = this.secondaryShadowColor;
			newSettings.secondaryColor = this.secondaryColor;
			newSettings.primaryShadowColor = this.primaryShadowColor;
			newSettings.primaryColor = this.primaryColor;
			newSettings.customColor4 = this.customColor4;
			newSettings.customColor5 = this.customColor5;
			newSettings.warningColor = this.warningColor;
			newSettings.activeTextColor = this.activeTextColor;
			newSettings.warningTextColor = this.warningTextColor;
			newSettings.activeColor = this.activeColor;
			newSettings.alertTextColor = this.alertTextColor;
			newSettings.backgroundColor = this.backgroundColor;

			return newSettings;
		}

		#endregion
	}
}
