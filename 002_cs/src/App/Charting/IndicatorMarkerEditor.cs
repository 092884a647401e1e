/*
 * Property-grid editor that draws a preview of a line style beside the value. Editing is left to
 * the base editor. PaintValue reads the integer style, takes the colour from the edited object's
 * private settings field and draws a sample of that style in the preview box. The colour depends
 * on both the settings type and the property name, so one style value previews in the colour it
 * will be used with.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;

using controls.settings;
using interfaces;
using core.data;

namespace App.Charting
{
    class IndicatorMarkerEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return base.EditValue(context, provider, value);
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid call PaintValue for the preview box.
            return true;
        }

        /// <summary>
        /// Vertical offsets from the centre line for the ticks of style 5, one tick every 2 pixels
        /// starting at x = 2.
        /// </summary>
        int[] dpoints = new int[] { 1, -3, 2, -3, -4, -3, 3 };

        public override void PaintValue(PaintValueEventArgs e)
        {
            int value = (int)e.Value;

            object interval = e.Context.Instance;
            string name = e.Context.PropertyDescriptor.Name;

            // The selected object must have a private instance field named settings; if its value
            // is none of the four settings types below, the colour stays black.
            FieldInfo fieldInterval = interval.GetType().GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
            interval = fieldInterval.GetValue(interval);

            Color color = Color.Black;

            ChartVisualSettings3 hItem = interval as ChartVisualSettings3;
            if (hItem != null)
            {
                color = hItem.Color;
            }

            SeriesStyleSettings lineItem = interval as SeriesStyleSettings;
            if (lineItem != null)
            {
                // For line settings the Color property previews in the main colour and any other
                // property in the edge colour.
                if (e.Context.PropertyDescriptor.Name == ComponentNames.Color)
                    color = lineItem.Color;
                else color = lineItem.EdgeColor;
            }

            ChartStyleSettings chanItem = interval as ChartStyleSettings;
            if (chanItem != null)
            {
                // Three property names map to three colours here, with the area colour as the
                // fallback.
                if (e.Context.PropertyDescriptor.Name == ComponentNames.Color)
                    color = chanItem.Color;
                else if (e.Context.PropertyDescriptor.Name == ComponentNames.BorderColor)
                    color = chanItem.BorderColor;
                else color = chanItem.AreaColor;
            }

            ChartVisualSettings fibItem = interval as ChartVisualSettings;
            if (fibItem != null)
            {
                // An unmatched name here leaves the colour from the earlier checks, or black.
                if (e.Context.PropertyDescriptor.Name == ComponentNames.Color)
                    color = fibItem.Color;
                else if (e.Context.PropertyDescriptor.Name == ComponentNames.BorderColor)
                    color = fibItem.BorderColor;
                else if (e.Context.PropertyDescriptor.Name == ComponentNames.ExtendColor)
                    color = fibItem.ExtendColor;
            }

            // The initial red is replaced by the chosen colour once the width has been set from
            // the style value.
            Pen pen = new Pen(Color.Red);

            OptionLists.SetPenWidth(pen, value);
            pen.Color = color;
            
            // Vertical middle of the preview box, where each sample is centred.
            int centerY = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            int left = e.Bounds.Left + 1;
            if (value == 5)
            {
                // Style 5: a horizontal line with short ticks above and below it.
                e.Graphics.DrawLine(pen, 0, centerY, e.Bounds.Width - 1, centerY);

                for (int i = 0; i < dpoints.Length; ++i)
                {
                    int x = 2 + i * 2;
                    e.Graphics.DrawLine(pen, x, centerY, x, centerY + dpoints[i]);
                }
            }
            else if (value == 6)
            {
                // Style 6: two seven-point polylines that cross the centre line in opposite
                // directions, passed to DrawSmoothLines with a dark green second pen.
                Point[] p1 = {
                               new Point(left+ 1,centerY),
                               new Point(left+ 2,centerY+3),
                               new Point(left+ 3,centerY+4),
                               new Point(left+ 7,centerY-4), 
                               new Point(left+ 9,centerY-4), 
                               new Point(left+ 12,centerY+2), 
                               new Point(left+ 15,centerY)
                             };

                Point[] p2 = {
                               new Point(left+ 1,centerY),
                               new Point(left+ 2,centerY-3),
                               new Point(left+ 3,centerY-3),
                               new Point(left+ 7,centerY+4), 
                               new Point(left+ 9,centerY+3), 
                               new Point(left+ 12,centerY-2), 
                               new Point(left+ 15,centerY)
                             };
                ChartDefaults.DrawSmoothLines(pen, Pens.DarkGreen, p1, p2, e.Graphics, e.Bounds);
            }
            else if (value == 7)
            {
                SolidBrush sb = new SolidBrush(pen.Color);
                // Style 7: dots of pen width plus one, alternating 2 pixels above and below the
                // centre because s flips before each dot; with width 1 the dots are 2 pixels wide
                // at x = 1, 6, 11 and so on.
                for (int x = 1, s = 2, sz = (int)(pen.Width + 1); x < e.Bounds.Width; )
                {
                    s = -s;
                    e.Graphics.FillEllipse(sb, x, centerY + s, sz, sz);
                    x += sz * 2 + 1;
                }
                sb.Dispose();
            }
            else e.Graphics.DrawLine(pen, 0, centerY, e.Bounds.Width, centerY);
            
            
            // The pen is created for this call only, so it is disposed here.
            pen.Dispose();       
        }
    }
}
