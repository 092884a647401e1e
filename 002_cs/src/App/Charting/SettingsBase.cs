/*
 * Common settings of a chart drawing tool: name, colour, line width, line style, opacity and
 * visibility, plus a description, key and id used by code. Each edited value has a Get/Set pair
 * whose attributes place it in the settings editor and bind it to the XML converter under a fixed
 * key. The setters clamp the width to 1..10 and the opacity to 0..100. DrawColor and CreatePen
 * turn these values into drawing objects. Derived settings classes add their own points and
 * values, and Clone copies all fields shallowly unless a class overrides it.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using controls.settings;
	using utils.settings;

	internal class SettingsBase : ICloneable
	{
		private int id;

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		private string key = string.Empty;
		private string name = string.Empty;
		private string description = string.Empty;
		private Color color = Color.Black;
		private int lineWidth = 1;
		private int opacity = 100;
		private bool visible = true;
		private int lineStyle;

		#region Accessors (settings editor and serializer)

		[LocalizedDisplayName(1, "ToolName")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("ToolName", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
		public string GetName()
		{
			return name;
		}

		[XmlValueCoverter("ToolName", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetName(string value)
		{
			// Null is stored as an empty string, so GetName never returns null.
			name = value != null ? value : string.Empty;
		}

		[LocalizedDisplayName(2, "ToolColor")]
		[LocalizedCategory(1, "ToolCategory")]
		[ColorConverter("ToolColor", XmlValueCoverterAttribute.GET_METHOD)]
		public Color GetLineColor()
		{
			return color;
		}

		[ColorConverter("ToolColor", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetLineColor(Color value)
		{
			color = value;
		}

		[LocalizedDisplayName(3, "ToolLineWidth")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("ToolLineWidth", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		public int GetLineWidth()
		{
			return lineWidth;
		}

		[XmlValueCoverter("ToolLineWidth", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetLineWidth(int value)
		{
			// Clamped to 1..10; 0 becomes 1 and 15 becomes 10.
			lineWidth = Math.Max(1, Math.Min(10, value));
		}

		[LocalizedDisplayName(4, "LineStyle")]
		[LocalizedCategory(1, "ToolCategory")]
		[Editor(typeof(LineMarkerEditor), typeof(UITypeEditor))]
		[TypeConverterWrapper(typeof(FiveItemOptionConverter))]
		[XmlValueCoverter("LineStyle", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		public int GetLineStyle()
		{
			return lineStyle;
		}

		[XmlValueCoverter("LineStyle", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetLineStyle(int value)
		{
			// The style index is stored as given. OptionLists.SetPenStyle interprets it when a pen
			// is created.
			lineStyle = value;
		}

		[LocalizedDisplayName(5, "ToolOpacity")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("ToolOpacity", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		public int GetOpacity()
		{
			return opacity;
		}

		[XmlValueCoverter("ToolOpacity", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetOpacity(int value)
		{
			// Clamped to 0..100; -5 becomes 0 and 120 becomes 100.
			opacity = Math.Max(0, Math.Min(100, value));
		}

		[LocalizedDisplayName(6, "ToolVisible")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("ToolVisible", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		public bool GetVisible()
		{
			return visible;
		}

		[XmlValueCoverter("ToolVisible", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetVisible(bool value)
		{
			visible = value;
		}

		#endregion

		/// <summary>The line colour with the opacity applied.</summary>
		internal Color DrawColor
		{
			// Maps the opacity percent to alpha: 100 gives 255, 50 gives 127 (12750 / 100 in
			// integer division), 0 gives 0.
			get { return Color.FromArgb(Math.Max(0, Math.Min(255, opacity * 255 / 100)), color); }
		}

		/// <summary>A pen of the colour, width and style.</summary>
		internal Pen CreatePen()
		{
			// The caller owns the returned pen and disposes it, as the renderers' UpdatePens do
			// when they replace it.
			Pen pen = new Pen(DrawColor, lineWidth);
			OptionLists.SetPenStyle(pen, lineStyle);
			return pen;
		}

		internal string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>Id of the tool that made these settings (for the object list of a chart).</summary>
		internal string Key
		{
			get { return key; }
			set { key = value; }
		}

		internal int Id
		{
			get { return id; }
			set { id = value; }
		}
	}
}
