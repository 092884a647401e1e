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
