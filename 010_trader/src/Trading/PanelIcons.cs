namespace Trading
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;

	/// <summary>
	/// Icons of the panels. The art is lost: each class gives a blank (transparent) 16x16 icon in its place.
	/// </summary>
	internal static class IconData
	{
		/// <summary>
		/// A transparent 16x16 32-bit icon file
		/// </summary>
		internal static byte[] Blank()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// ICONDIR
			writer.Write((short)0);
			writer.Write((short)1);
			writer.Write((short)1);
			// ICONDIRENTRY
			writer.Write((byte)16);
			writer.Write((byte)16);
			writer.Write((byte)0);
			writer.Write((byte)0);
			writer.Write((short)1);
			writer.Write((short)32);
			writer.Write(40 + 16 * 16 * 4 + 16 * 4);
			writer.Write(22);
			// BITMAPINFOHEADER (height counts the colour and the mask rows)
			writer.Write(40);
			writer.Write(16);
			writer.Write(32);
			writer.Write((short)1);
			writer.Write((short)32);
			writer.Write(0);
			writer.Write(16 * 16 * 4 + 16 * 4);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(new byte[16 * 16 * 4]);
			for (int i = 0; i < 16 * 4; i++)
			{
				writer.Write((byte)0xFF);
			}
			writer.Flush();
			return stream.ToArray();
		}

		internal static Icon Get(TypeConverter iconConverter)
		{
			return (Icon)iconConverter.ConvertFrom(Blank());
		}
	}

	internal static class NewIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class DataViewIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class SettingsIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class FilterIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class CloseIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class RefreshIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class PrintIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class ExportIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class ColumnsIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class PinIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class StarIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class BarIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class SetNewIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class DeleteIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
	internal static class OkIcon { internal static Icon Get(TypeConverter c) { return IconData.Get(c); } }
}
