namespace App.Charting
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using guicore.hotkeys;

	/// <summary>
	/// The chart's hot keys: a category "Chart" in the program's hot key manager (where the user can change them),
	/// with the sub-categories "Chart type" and "Drawing tools". Each key's action is a chart command id.
	/// </summary>
	internal partial class HotKeys
	{
		/// <summary>The chart's hot keys (made and registered once).</summary>
		internal static HotKeys Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new HotKeys();
				}
				return instance;
			}
		}

		private void CreateHotKeys()
		{
			chartCategory = new HotKey(StringDecryptor.DecryptString048());
			chartTypeCategory = new HotKey(StringDecryptor.DecryptString220());
			drawingToolsCategory = new HotKey(StringDecryptor.DecryptString227());
			HotKey03 = new HotKey(Shortcut.CtrlShiftS, StringDecryptor.DecryptString006());
			HotKey05 = new HotKey(Shortcut.CtrlShiftI, StringDecryptor.DecryptString304());
			HotKey06 = new HotKey(Shortcut.CtrlShiftO, StringDecryptor.DecryptString305());
			HotKey07 = new HotKey(Shortcut.CtrlShiftA, StringDecryptor.DecryptString306());
			HotKey08 = new HotKey(Shortcut.CtrlShiftE, StringDecryptor.DecryptString215());
			HotKey09 = new HotKey(Shortcut.CtrlShiftG, StringDecryptor.DecryptString216());
			HotKey10 = new HotKey(Shortcut.CtrlShiftC, StringDecryptor.DecryptString218());
			HotKey11 = new HotKey(Shortcut.CtrlShiftV, StringDecryptor.DecryptString219());
			HotKey12 = new HotKey(Shortcut.CtrlShiftB, StringDecryptor.DecryptString005());
			HotKey13 = new HotKey(Shortcut.CtrlShiftR, StringDecryptor.DecryptString007());
			HotKey14 = new HotKey(Shortcut.F5, StringDecryptor.DecryptString008());
			HotKey15 = new HotKey(Shortcut.CtrlShiftP, StringDecryptor.DecryptString047());
			HotKey16 = new HotKey(Shortcut.CtrlShiftF, StringDecryptor.DecryptString112());
			HotKey17 = new HotKey(Shortcut.Del, StringDecryptor.DecryptString229());
			HotKey18 = new HotKey(Shortcut.CtrlDel, StringDecryptor.DecryptString237());
			HotKey19 = new HotKey(Shortcut.AltLeftArrow, StringDecryptor.DecryptString015());
			HotKey20 = new HotKey(Shortcut.AltRightArrow, StringDecryptor.DecryptString016());
			HotKey21 = new HotKey(Shortcut.AltUpArrow, StringDecryptor.DecryptString017());
			HotKey22 = new HotKey(Shortcut.Alt1, StringDecryptor.DecryptString221());
			HotKey23 = new HotKey(Shortcut.Alt2, StringDecryptor.DecryptString222());
			HotKey24 = new HotKey(Shortcut.Alt3, StringDecryptor.DecryptString223());
			HotKey25 = new HotKey(Shortcut.Alt4, StringDecryptor.DecryptString224());
			HotKey26 = new HotKey(Shortcut.Alt5, StringDecryptor.DecryptString225());
			HotKey27 = new HotKey(Shortcut.Alt6, StringDecryptor.DecryptString226());
			HotKey28 = new HotKey(Shortcut.CtrlShiftT, StringDecryptor.DecryptString228());
			HotKey29 = new HotKey(Shortcut.CtrlShiftK, StringDecryptor.DecryptString230());
			HotKey30 = new HotKey(Shortcut.CtrlShiftY, StringDecryptor.DecryptString231());
			HotKey31 = new HotKey(Shortcut.CtrlShiftN, StringDecryptor.DecryptString232());
			HotKey32 = new HotKey(Shortcut.CtrlShiftX, StringDecryptor.DecryptString233());
			HotKey33 = new HotKey(Shortcut.CtrlShiftW, StringDecryptor.DecryptString234());
			HotKey34 = new HotKey(Shortcut.CtrlShiftM, StringDecryptor.DecryptString235());
			HotKey35 = new HotKey(Shortcut.CtrlShiftH, StringDecryptor.DecryptString236());
			HotKey36 = new HotKey(Shortcut.CtrlShiftU, StringDecryptor.DecryptString009());
			HotKey37 = new HotKey(Shortcut.CtrlShiftQ, StringDecryptor.DecryptString010());

			chartCategory.Items.Add(HotKey03);
			chartCategory.Items.Add(HotKey05);
			chartCategory.Items.Add(HotKey06);
			chartCategory.Items.Add(HotKey07);
			chartCategory.Items.Add(HotKey08);
			chartCategory.Items.Add(HotKey09);
			chartCategory.Items.Add(HotKey10);
			chartCategory.Items.Add(HotKey11);
			chartCategory.Items.Add(HotKey12);
			chartCategory.Items.Add(HotKey13);
			chartCategory.Items.Add(HotKey14);
			chartCategory.Items.Add(HotKey15);
			chartCategory.Items.Add(HotKey16);
			chartCategory.Items.Add(HotKey17);
			chartCategory.Items.Add(HotKey18);
			chartCategory.Items.Add(HotKey19);
			chartCategory.Items.Add(HotKey20);
			chartCategory.Items.Add(HotKey21);
			chartTypeCategory.Items.Add(HotKey22);
			chartTypeCategory.Items.Add(HotKey23);
			chartTypeCategory.Items.Add(HotKey24);
			chartTypeCategory.Items.Add(HotKey25);
			chartTypeCategory.Items.Add(HotKey26);
			chartTypeCategory.Items.Add(HotKey27);
			drawingToolsCategory.Items.Add(HotKey28);
			drawingToolsCategory.Items.Add(HotKey29);
			drawingToolsCategory.Items.Add(HotKey30);
			drawingToolsCategory.Items.Add(HotKey31);
			drawingToolsCategory.Items.Add(HotKey32);
			drawingToolsCategory.Items.Add(HotKey33);
			drawingToolsCategory.Items.Add(HotKey34);
			drawingToolsCategory.Items.Add(HotKey35);
			drawingToolsCategory.Items.Add(HotKey36);
			drawingToolsCategory.Items.Add(HotKey37);
			chartCategory.Items.Add(chartTypeCategory);
			chartCategory.Items.Add(drawingToolsCategory);
		}

		/// <summary>The chart category goes into the program's hot key manager (its editor shows and changes the keys).</summary>
		private void RegisterHotKeys()
		{
			HotKeysManager.Instance.AddCategory(chartCategory);
		}

		/// <summary>All keys with an action.</summary>
		private IEnumerable<HotKey> ActionKeys
		{
			get
			{
				List<HotKey> keys = new List<HotKey>();
				Collect(chartCategory, keys);
				return keys;
			}
		}

		private static void Collect(HotKey parent, List<HotKey> keys)
		{
			foreach (HotKey key in parent.Items)
			{
				if (key.Action != null)
				{
					keys.Add(key);
				}
				Collect(key, keys);
			}
		}

		/// <summary>The chart command of a key (null: the key is not the chart's).</summary>
		internal string FindAction(Keys keyData)
		{
			foreach (HotKey key in ActionKeys)
			{
				if (key.Shortcut != Shortcut.None && (Keys)key.Shortcut == keyData)
				{
					return key.Action;
				}
			}
			return null;
		}

		internal void Localize(string locale)
		{
			chartCategory.Localize(locale);
		}
	}
}
