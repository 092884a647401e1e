/*
 * Builds a panel that, on construction, fills a dictionary with nine entries, each keyed by a text
 * loaded from the string table and holding an icon object made from a panel icon resource through
 * the shared bitmap converter. A second panel type holds three untyped action fields and does
 * nothing beyond its base construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using utils.resources;

using interfaces;

using App.Forms;


namespace App.Actions
{
	/// <summary>
	/// Набор действий панелей с их значками
	/// </summary>
	internal partial class ControlActionMap : PanelBase
	{
		private Object FTradeUniform;
		private Object FCourseOptim;
		/// <summary>
		/// Dictionary.Add throws ArgumentException on a repeated key, so the nine loaded texts must
		/// all differ or the constructor fails partway.
		/// </summary>
		private Dictionary<String, Object> FAvailableAction = new Dictionary<string, Object>();

		internal ControlActionMap(PluginBase owner) : base(owner)
		{
			FAvailableAction.Add(StringTable.LoadText348(), Containers.PanelIcons.Icon1.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText349(), Containers.PanelIcons.Icon2.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText350(), Containers.PanelIcons.Icon3.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText351(), Containers.PanelIcons.Icon4.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText352(), Containers.PanelIcons.Icon5.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText353(), Containers.PanelIcons.Icon6.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText354(), Containers.PanelIcons.Icon7.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText355(), Containers.PanelIcons.Icon8.Create(ConverterRegistry.IconBitmapConverter));
			FAvailableAction.Add(StringTable.LoadText356(), Containers.PanelIcons.Icon9.Create(ConverterRegistry.IconBitmapConverter));
		}

	}

	/// <summary>
	/// Набор действий элементов управления
	/// </summary>
	internal partial class ControlActionSet : PanelBase
	{
		private Object FFirstAction;
		private Object FSecondAction;
		private Object FThirdAction;

		/// <summary>
		/// Only the owner is passed to the base; the three action fields stay null here.
		/// </summary>
		internal ControlActionSet(PluginBase owner) : base(owner)
		{
		}
	}
}
