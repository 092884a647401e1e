using System;

using controls.element;
using controls.settings;

using utils;
using utils.resources;
using utils.settings;

using interfaces;

using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace App.Charting
{
  /// <summary>
  /// Custom editor for a line with color, width and style.
  /// </summary>
  internal class LineMarkerEditor : UITypeEditor
  {
    #region Overrides.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return base.EditValue(context, provider, value);
    }

    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    // Paint the line on the small image rectangle when not in edit-mode, comprising of LineWidth,
    // LineColor and Linestyle.
    public override void PaintValue(PaintValueEventArgs e)
    {
      int linestyle = (int)e.Value;

      // Get the object from the context of the propertygrid.
      object obj = e.Context.Instance;
      string propname = e.Context.PropertyDescriptor.Name;
      // Get the internal settings object through reflection.
      FieldInfo fi = obj.GetType().GetField(StringDecryptor.DecryptString365(), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
      obj = fi.GetValue(obj);

      // Initial values for when the settings object is null.
      int linewidth = 1;
      Color linecolor = Color.Black;

      // Canvas needs to be adjusted to the settings obj's linewidth.
      SettingsBase setting = obj as SettingsBase;
      if (setting != null)
      {
        linewidth = setting.GetLineWidth();
        linecolor = setting.GetLineColor();
      }

      // Pen
      Pen linedraw = new Pen(Color.DarkRed);
      // Set Penstyle.
      OptionLists.SetPenStyle(linedraw, linestyle);
      // Update pen-attribs.
      linedraw.Width = linewidth;
      linedraw.Color = linecolor;

      // Drawing parameters.
      int middleheight = (e.Bounds.Top + e.Bounds.Bottom) / 2;

      // Draw the line.
      e.Graphics.DrawLine(linedraw, 0, middleheight, e.Bounds.Width, middleheight);
      linedraw.Dispose();
    }
    #endregion
  }
}
