/*
 * Holds twenty colors, each with a default, behind property pairs whose getter and setter carry a
 * ColorConverter attribute with the same key, 1 on the getter and 2 on the setter. The class-level
 * attributes register the type under one key for a class converter and a settings page, plus a tab
 * page. Clone rebuilds the object field by field; Color is a value type, so the copy shares no
 * state with its source.
 */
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

		private Color negativeBarColor = Color.Blue;
		/// <summary>
		/// Color.FromArgb(128, Color.Black) keeps black's RGB of 0, 0, 0 and sets alpha to 128 of
		/// 255, about half transparent; valueNoChangeBackColor below uses the same value.
		/// </summary>
		private Color totalBackColor = Color.FromArgb(128, Color.Black);
		private Color totalForeColor = Color.Red;
		private Color valueNoChangeBackColor = Color.FromArgb(128, Color.Black);
		/// <summary>
		/// Positive, negative and overflow bar colors default to green, blue and tomato.
		/// </summary>
		private Color positiveBarColor = Color.Green;
		private Color selectionBackColor = Color.LightBlue;
		private Color overflowBarColor = Color.Tomato;
		private Color cellForeColor = Color.Black;
		/// <summary>
		/// The up, down and no-change back colors default to lawn green, red and half-transparent
		/// black; the matching fore colors default to black, black and opaque red.
		/// </summary>
		private Color valueUpBackColor = Color.LawnGreen;
		private Color valueUpForeColor = Color.Black;
		private Color valueDownBackColor = Color.Red;
		private Color valueDownForeColor = Color.Black;
		private Color cellBackColor = Color.White;
		/// <summary>
		/// The three-argument FromArgb takes red, green and blue and makes the color opaque: here R
		/// 0, G 0, B 192.
		/// </summary>
		private Color priceFracColor = Color.FromArgb(0, 0, 192);
		/// <summary>
		/// Opaque, with R 250, G 0, B 0.
		/// </summary>
		private Color valueNoChangeForeColor = Color.FromArgb(250, 0, 0);
		/// <summary>
		/// These five have no initializer, so they start as Color.Empty, the default value of the
		/// Color struct, until a setter or Clone assigns them.
		/// </summary>
		private Color pricePointColor;
		private Color tableBackColor;
		private Color tableGridColor;
		private Color headerForeColor;
		private Color headerBackColor;


		#endregion


		#region Constructors

		/// <summary>
		/// Leaves every field at its initializer value or Color.Empty.
		/// </summary>
		public ColorSettings()
		{}

		#endregion


		#region Properties

		/// <summary>
		/// Each property pairs its getter and setter under one key, clr1 to clr20 in declaration
		/// order, and no two properties in this class share a key.
		/// </summary>
		public Color PriceFracColor
		{
			[utils.settings.ColorConverter("clr1", 1)]
			get { return this.priceFracColor; }
			[utils.settings.ColorConverter("clr1", 2)]
			set { this.priceFracColor = value; }
		}

		/// <summary>
		/// PricePointColor starts as Color.Empty, unlike PriceFracColor, which defaults to opaque
		/// blue.
		/// </summary>
		public Color PricePointColor
		{
			[utils.settings.ColorConverter("clr2", 1)]
			get { return this.pricePointColor; }
			[utils.settings.ColorConverter("clr2", 2)]
			set { this.pricePointColor = value; }
		}

		public Color OverflowBarColor
		{
			[utils.settings.ColorConverter("clr3", 1)]
			get { return this.overflowBarColor; }
			[utils.settings.ColorConverter("clr3", 2)]
			set { this.overflowBarColor = value; }
		}

		public Color PositiveBarColor
		{
			[utils.settings.ColorConverter("clr4", 1)]
			get { return this.positiveBarColor; }
			[utils.settings.ColorConverter("clr4", 2)]
			set { this.positiveBarColor = value; }
		}

		public Color NegativeBarColor
		{
			[utils.settings.ColorConverter("clr5", 1)]
			get { return this.negativeBarColor; }
			[utils.settings.ColorConverter("clr5", 2)]
			set { this.negativeBarColor = value; }
		}

		public Color CellBackColor
		{
			[utils.settings.ColorConverter("clr6", 1)]
			get { return this.cellBackColor; }
			[utils.settings.ColorConverter("clr6", 2)]
			set { this.cellBackColor = value; }
		}

		public Color CellForeColor
		{
			[utils.settings.ColorConverter("clr7", 1)]
			get { return this.cellForeColor; }
			[utils.settings.ColorConverter("clr7", 2)]
			set { this.cellForeColor = value; }
		}

		public Color SelectionBackColor
		{
			[utils.settings.ColorConverter("clr8", 1)]
			get { return this.selectionBackColor; }
			[utils.settings.ColorConverter("clr8", 2)]
			set { this.selectionBackColor = value; }
		}

		/// <summary>
		/// The table background and grid colors also start as Color.Empty.
		/// </summary>
		public Color TableBackColor
		{
			[utils.settings.ColorConverter("clr9", 1)]
			get { return this.tableBackColor; }
			[utils.settings.ColorConverter("clr9", 2)]
			set { this.tableBackColor = value; }
		}

		public Color TableGridColor
		{
			[utils.settings.ColorConverter("clr10", 1)]
			get { return this.tableGridColor; }
			[utils.settings.ColorConverter("clr10", 2)]
			set { this.tableGridColor = value; }
		}

		public Color ValueUpForeCollor
		{
			[utils.settings.ColorConverter("clr11", 1)]
			get { return this.valueUpForeColor; }
			[utils.settings.ColorConverter("clr11", 2)]
			set { this.valueUpForeColor = value; }
		}

		public Color ValueDownForeCollor
		{
			[utils.settings.ColorConverter("clr12", 1)]
			get { return this.valueDownForeColor; }
			[utils.settings.ColorConverter("clr12", 2)]
			set { this.valueDownForeColor = value; }
		}

		public Color ValueNoChangeForeCollor
		{
			[utils.settings.ColorConverter("clr13", 1)]
			get { return this.valueNoChangeForeColor; }
			[utils.settings.ColorConverter("clr13", 2)]
			set { this.valueNoChangeForeColor = value; }
		}

		public Color ValueUpBackColor
		{
			[utils.settings.ColorConverter("clr14", 1)]
			get { return this.valueUpBackColor; }
			[utils.settings.ColorConverter("clr14", 2)]
			set { this.valueUpBackColor = value; }
		}

		public Color ValueDownBackColor
		{
			[utils.settings.ColorConverter("clr15", 1)]
			get { return this.valueDownBackColor; }
			[utils.settings.ColorConverter("clr15", 2)]
			set { this.valueDownBackColor = value; }
		}

		public Color ValueNoChangeBackColor
		{
			[utils.settings.ColorConverter("clr16", 1)]
			get { return this.valueNoChangeBackColor; }
			[utils.settings.ColorConverter("clr16", 2)]
			set { this.valueNoChangeBackColor = value; }
		}

		public Color TotalBackColor
		{
			[utils.settings.ColorConverter("clr17", 1)]
			get { return this.totalBackColor; }
			[utils.settings.ColorConverter("clr17", 2)]
			set { this.totalBackColor = value; }
		}

		public Color TotalForeColor
		{
			[utils.settings.ColorConverter("clr18", 1)]
			get { return this.totalForeColor; }
			[utils.settings.ColorConverter("clr18", 2)]
			set { this.totalForeColor = value; }
		}

		public Color HeaderForeColor
		{
			[utils.settings.ColorConverter("clr19", 1)]
			get { return this.headerForeColor; }
			[utils.settings.ColorConverter("clr19", 2)]
			set { this.headerForeColor = value; }
		}

		public Color HeaderBackColor
		{
			[utils.settings.ColorConverter("clr20", 1)]
			get { return this.headerBackColor; }
			[utils.settings.ColorConverter("clr20", 2)]
			set { this.headerBackColor = value; }
		}

		#endregion

		#region ICloneable

		/// <summary>
		/// All twenty fields are copied, so no color falls back to its default in the clone. A
		/// field added to the class must also be copied here, or the clone resets it.
		/// </summary>
		public object Clone()
		{
			ColorSettings newSettings = new ColorSettings();

			newSettings.tableBackColor = this.tableBackColor;
			newSettings.pricePointColor = this.pricePointColor;
			newSettings.tableGridColor = this.tableGridColor;

			newSettings.selectionBackColor = this.selectionBackColor;
			newSettings.overflowBarColor = this.overflowBarColor;
			newSettings.positiveBarColor = this.positiveBarColor;
			newSettings.priceFracColor = this.priceFracColor;
			newSettings.valueNoChangeForeColor = this.valueNoChangeForeColor;
			newSettings.valueNoChangeBackColor = this.valueNoChangeBackColor;
			newSettings.totalForeColor = this.totalForeColor;
			newSettings.totalBackColor = this.totalBackColor;
			newSettings.negativeBarColor = this.negativeBarColor;
			newSettings.headerForeColor = this.headerForeColor;
			newSettings.headerBackColor = this.headerBackColor;
			newSettings.valueDownBackColor = this.valueDownBackColor;
			newSettings.valueUpForeColor = this.valueUpForeColor;
			newSettings.valueDownForeColor = this.valueDownForeColor;
			newSettings.valueUpBackColor = this.valueUpBackColor;
			newSettings.cellForeColor = this.cellForeColor;
			newSettings.cellBackColor = this.cellBackColor;

			return newSettings;
		}

		#endregion
	}
}
