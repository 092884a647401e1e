using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using controls.settings;
using utils.settings;
using Xunit;

namespace ProTrader.Tests.Controls
{
	[Collection("ResourceConverter")]
	public class PropertiesEditorTests
	{
		private class ModeConverter : VariantTypeConverter
		{
			public override string[] Keys
			{
				get { return new string[] { "Fast", "Slow" }; }
			}

			public override object[] Values
			{
				get { return new object[] { 0, 1 }; }
			}
		}

		[Settings("tsts", typeof(TestSettings))]
		[TabPage("tstp", "tstp")]
		private class TestSettings : ICloneable
		{
			private int mode;
			private int hidden = 7;

			[XmlValueCoverter("tstmode", typeof(int), 1)]
			[LocalizedDisplayName(1, "Mode")]
			[TypeConverterWrapper(typeof(ModeConverter))]
			public int getMode()
			{
				return mode;
			}

			[XmlValueCoverter("tstmode", typeof(int), 2)]
			public void setMode(int value)
			{
				mode = value;
			}

			[XmlValueCoverter("tsthid", typeof(int), 1)]
			[HiddenProperty]
			public int getHidden()
			{
				return hidden;
			}

			[XmlValueCoverter("tsthid", typeof(int), 2)]
			public void setHidden(int value)
			{
				hidden = value;
			}

			public object Clone()
			{
				return MemberwiseClone();
			}
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control as T ?? Find<T>(control);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static List<GridItem> Items(GridItem item)
		{
			List<GridItem> list = new List<GridItem>();
			foreach (GridItem child in item.GridItems)
			{
				if (child.GridItemType == GridItemType.Property)
				{
					list.Add(child);
				}
				list.AddRange(Items(child));
			}
			return list;
		}

		[Fact]
		public void OkReturnsTheEditedCopyAndKeepsTheOriginal()
		{
			TestSettings original = new TestSettings();
			List<ICloneable> list = new List<ICloneable>();
			list.Add(original);

			PropertiesEditorScr editor = new PropertiesEditorScr("Panel", list);
			List<string> labels = new List<string>();
			string shownText = null;
			object readByName = null;
			object settingsField = null;
			editor.Shown += delegate
			{
				PropertiesEditor grid = Find<PropertiesEditor>(editor);
				GridItem root = grid.SelectedGridItem;
				while (root.Parent != null)
				{
					root = root.Parent;
				}
				foreach (GridItem item in Items(root))
				{
					labels.Add(item.Label);
				}
				GridItem modeItem = Items(root).Find(delegate(GridItem item) { return item.Label == "Mode"; });
				shownText = modeItem.PropertyDescriptor.Converter.ConvertToString(modeItem.Value);
				object instance = ((ITypeDescriptorContext)modeItem).Instance;
				readByName = instance.GetType().InvokeMember(modeItem.PropertyDescriptor.Name, BindingFlags.GetProperty, null, instance, null);
				settingsField = instance.GetType().GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
				modeItem.PropertyDescriptor.SetValue(root.Value, modeItem.PropertyDescriptor.Converter.ConvertFromString("Slow"));
				editor.AcceptButton.PerformClick();
			};

			Assert.Equal(DialogResult.OK, editor.ShowDialog());
			Assert.Equal(new List<string> { "Mode" }, labels);
			Assert.Equal("Fast", shownText);
			Assert.Equal(0, readByName);
			Assert.Equal(1, ((TestSettings)editor.SettingsList[0]).getMode());
			Assert.Same(editor.SettingsList[0], settingsField);
			Assert.Same(original, editor.PreviousSettingsList[0]);
			Assert.Equal(0, original.getMode());
		}
	}
}
