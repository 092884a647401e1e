/*
 * A layout cell showing a localized label for a fixed name instead of a data value, and painting
 * no selection highlight.
 */
using System.Text;

using core.data;
using core;

using guicore.controls.element;
using utils.resources;

using System.Drawing;

namespace guicore.controls.element
{
    public class LayoutCellName : LayoutCell
    {
        string FName;

        public string Name { 
            get { return FName; }
        }

        /// <summary>
        /// Always -1, so this cell maps to no item index.
        /// </summary>
        public override int ItemIndex { 
            get { return -1; }
        }
        
        public LayoutCellName(string name)
            : base(null, 0)
        {
            FName = name;
            FFormattedValue = ResourceConverter.GetString(name);
        }

        public override bool UpdateCell(string formattedValue)
        {
            // The argument is overwritten: the text is re-resolved from FName, and true is
            // returned only when that lookup differs from the cached text.
            formattedValue = ResourceConverter.GetString(FName);

            if (FFormattedValue != formattedValue)
            {
                FFormattedValue = formattedValue;
                return true;
            }
            
            return false;
        }

        protected override void OnPaintSelection(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
        {
            
        }
    }
}
