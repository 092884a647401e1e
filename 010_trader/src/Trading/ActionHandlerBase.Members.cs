/*
 * Defines an abstract action handler that keeps the settings object it was built with and makes
 * each subclass implement Execute to return an ActionResult for an action id. Several settings
 * classes carry converter attributes, and their Clone methods copy fields into fresh instances.
 * ColumnSettingsMap fills a dictionary that maps StringTable texts to icon objects, each produced
 * through a shared IconConverter. It then copies the dictionary keys into a name array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using core.data;
using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.dataview;
using interfaces;
using utils;
using utils.resources;
using utils.win32;

namespace Trading
{
	abstract partial class ActionHandlerBase
	{
		#region Private data
		private object _parent;
		private object toolStripObject1;
		private object toolStripObject2;
		private object toolStripObject3;
		#endregion
		/// <summary>
		/// Each subclass implements Execute; it receives the sender, the action id and the event
		/// arguments.
		/// </summary>
		abstract internal ActionResult Execute(object sender, string actionId, EventArgs eventArgs);
		internal ActionHandlerBase(object settings)
		{
			// The settings argument is stored without a cast or a null check.
			_parent = settings;
		}

	}
	/// <summary>
	/// Установки вида панели
	/// </summary>
	[utils.settings.ClassConverter("op", typeof(OptionsSettings))]
	class OptionsSettings : ICloneable
	{
		#region Private data
		private bool showGrid = false;
		#endregion

		/// <summary>
		/// Конструктор
		/// </summary>
		public OptionsSettings()
		{
		}
		public object Clone()
		{
			OptionsSettings vs = new OptionsSettings();
			// Only showGrid exists to copy, so this copy is complete.
			vs.showGrid = showGrid;
			return vs;
		}
	}
	/// <summary>
	/// Установки
	/// </summary>
	[utils.settings.ClassConverter("dvvs", typeof(FontSettings))]
	[controls.settings.Settings("dvvs", typeof(FontSettings))]
	[controls.settings.TabPage("setv001", "setv002")]
	class FontSettings : ICloneable
	{
		#region Private data
		private Font headerFont;
		private int headerFontSize;
		private Font textFont;
		private int textFontSize;
		private bool headerBold;
		private bool headerItalic;
		private bool headerUnderline;
		private int minimalRowHeight;
		private int minimalColumnWidth;
		#endregion
		public FontSettings() { }
		public object Clone()
		{
			FontSettings instance = new FontSettings();
			instance.headerFontSize = headerFontSize;
			// Font is cloned rather than shared, so disposing one instance's font leaves the other
			// usable; a null font stays null.
			instance.headerFont = ((headerFont != null) ? ((Font)headerFont.Clone()) : null);
			instance.textFontSize = textFontSize;
			instance.textFont = ((textFont != null) ? ((Font)textFont.Clone()) : null);
			instance.minimalColumnWidth = minimalColumnWidth;
			instance.minimalRowHeight = minimalRowHeight;
			instance.headerBold = headerBold;
			instance.headerItalic = headerItalic;
			instance.headerUnderline = headerUnderline;
			return instance;
		}
	}
	/// <summary>
	/// Настройки
	/// </summary>
	[utils.settings.ClassConverter("chp", typeof(ChartPanelSettings))]
	class ChartPanelSettings
	{
		private StyleSettings[] styles;
		public ChartPanelSettings() { }
	}
	partial class ColumnSettingsMap : ActionHandlerBase
	{
		#region Private data
		private Dictionary<string, object> toolStripObjectDictionary;
		private string[] toolStripNames;
		/// <summary>
		/// This converter is passed to every Icon.Get call in the constructor.
		/// </summary>
		private System.ComponentModel.TypeConverter iconConverter = new IconConverter();
		private System.ComponentModel.TypeConverter iconTypeConverter = GuiCore.IconToImageTypeConverter;
		#endregion
		internal ColumnSettingsMap(object settings)
			: base(settings)
		{
			toolStripObjectDictionary = new Dictionary<string, object>();
			// Add throws ArgumentException on a duplicate key, so every StringTable text used as a
			// key here must be distinct.
			toolStripObjectDictionary.Add(StringTable.GetText166(), NewIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText324(), DataViewIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText120(), SettingsIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText127(), FilterIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText305(), CloseIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText165(), RefreshIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText149(), PrintIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText326(), ExportIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText319(), ColumnsIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText067(), PinIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText325(), StarIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText175(), BarIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText011(), SetNewIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText001(), DeleteIcon.Get(iconConverter));
			toolStripObjectDictionary.Add(StringTable.GetText196(), OkIcon.Get(iconConverter));
			// These two entries call GetIcon with keys that were added above, so they must stay
			// after those entries.
			toolStripObjectDictionary.Add(StringTable.GetText128(), GetIcon(StringTable.GetText166()));
			toolStripObjectDictionary.Add(StringTable.GetText163(), GetIcon(StringTable.GetText325()));
			// The array is sized from Count after the last Add, so CopyTo fills it exactly and
			// includes every key.
			toolStripNames = new string[toolStripObjectDictionary.Count];
			toolStripObjectDictionary.Keys.CopyTo(toolStripNames, 0);
		}
	}
}
