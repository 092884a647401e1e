/*
 * Paints a preview for an integer property in a property grid: the value picks one of the
 * ColorSwatchSettings images, which is tinted with a color read from a private field of the edited
 * object and drawn centred in the cell.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;

	internal class ColorSwatchEditor : UITypeEditor
	{
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return base.EditValue(context, provider, value);
		}

		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			int index = (int)e.Value;
			object instance = e.Context.Instance;
			var propertyName = e.Context.PropertyDescriptor.Name;

			// Reads a non-public instance field whose name comes from StringDecryptor; its value
			// replaces instance.
			System.Reflection.FieldInfo field = instance.GetType().GetField(StringDecryptor.DecryptString365(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);
			instance = field.GetValue(instance);
			Color color = Color.Black;

			ColorSwatchSettings swatch = instance as ColorSwatchSettings;
			if (swatch != null)
			{
				color = swatch.GetColor();
			}

			// Clamps index into the Images range, so -3 becomes 0.
			if (index < 0)
			{
				index = 0;
			}

			if (index >= ColorSwatchSettings.Images.Length)
			{
				index = ColorSwatchSettings.Images.Length - 1;
			}

			// Works on a clone, so tinting and disposing leave the static Images entry untouched.
			Bitmap bitmap = (Bitmap)((Bitmap)ColorSwatchSettings.Images[index]).Clone();

			// The first paint only records the index; after a change, index 0 picks green, index 1
			// picks red, other indexes keep the current color, and the color is written back to
			// the swatch.
			if (lastIndex == -1)
			{
				lastIndex = index;
			}
			else if (lastIndex != index)
			{
				lastIndex = index;
				if (lastIndex == 0)
				{
					color = Color.Green;
				}
				else if (lastIndex == 1)
				{
					color = Color.Red;
				}
				swatch.SetColor(color);
			}

			if (lastColor != color)
			{
				lastColor = color;
			}
			ChartDefaults.SetTransparentColor(bitmap, color);

			int x, y;

			{ Rectangle rect = e.Bounds; x = rect.Left + (e.Bounds.Width - bitmap.Width) / 2; }
			{ Rectangle rect = e.Bounds; y = rect.Top + (e.Bounds.Height - bitmap.Height) / 2; }

			e.Graphics.DrawImageUnscaled(bitmap, x, y);
			bitmap.Dispose();
		}
		private Color lastColor = Color.Red;
		private int lastIndex = -1;
	}
}
