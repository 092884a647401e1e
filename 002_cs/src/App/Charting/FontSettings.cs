/*
 * Settings of a text placed on a chart: its text, font, border width, alignment and anchor point.
 * Text, font and border are visible, localized entries. Alignment and the anchor's time and price
 * are hidden and stored as numbers. Internal properties give drawing code the same fields, with
 * the anchor joined into a PricePoint and the alignment cast to Alignment.
 */
namespace App.Charting
{
    using controls.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("txxs", typeof(FontSettings)), SettingsAttribute("txxs", typeof(FontSettings))]
    internal class FontSettings : SettingsBase
    {
        private System.DateTime anchorTime = System.DateTime.MinValue;
        private double anchorPrice;
        /// <summary>
        /// Every new object creates its own 8 point font.
        /// </summary>
        private System.Drawing.Font font = new System.Drawing.Font(StringDecryptor.DecryptString330(), 8f);
        /// <summary>
        /// Text is never null, because both setters turn null into an empty string, so callers can
        /// read Length directly.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// With a border width of 1, a new text is framed. A value of 0 or less draws no frame.
        /// </summary>
        private int borderWidth = 1;
        private int textAlignment;

        [LocalizedDisplayName(7, "TextText")]
        [LocalizedCategory(1, "ToolCategory")]
        [XmlValueCoverter("TextText", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
        public string GetTextText()
        {
            return text;
        }

        [XmlValueCoverter("TextText", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetTextText(string value)
        {
            text = value != null ? value : string.Empty;
        }

        [LocalizedDisplayName(8, "TextFont")]
        [LocalizedCategory(1, "ToolCategory")]
        [FontConverter("TextFont", XmlValueCoverterAttribute.GET_METHOD)]
        public Font GetTextFont()
        {
            return font;
        }

        [FontConverter("TextFont", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetTextFont(Font value)
        {
            font = value;
        }

        [LocalizedDisplayName(9, "TextBorder")]
        [LocalizedCategory(1, "ToolCategory")]
        [XmlValueCoverter("TextBorder", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetTextBorder()
        {
            return borderWidth;
        }

        [XmlValueCoverter("TextBorder", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetTextBorder(int value)
        {
            borderWidth = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("TextAlign", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetTextAlign()
        {
            // The alignment is stored as the integer value of Alignment, 0 for a new object.
            return textAlignment;
        }

        [XmlValueCoverter("TextAlign", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetTextAlign(int value)
        {
            textAlignment = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("txat", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetAnchorTicks()
        {
            // The anchor time is stored as ticks. An unset anchor, DateTime.MinValue, stores 0.
            return anchorTime.Ticks;
        }

        [XmlValueCoverter("txat", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetAnchorTicks(long value)
        {
            anchorTime = new System.DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("txap", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetAnchorPrice()
        {
            return anchorPrice;
        }

        [XmlValueCoverter("txap", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetAnchorPrice(double value)
        {
            anchorPrice = value;
        }

        internal PricePoint Anchor
        {
            // Each read builds a new PricePoint, so changing it has no effect until it is assigned
            // back.
            get { return new PricePoint(anchorTime, anchorPrice); }
            set { anchorTime = value.DateTime; anchorPrice = value.Price; }
        }

        internal string Text
        {
            get { return text; }
            set { text = value != null ? value : string.Empty; }
        }

        internal System.Drawing.Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// Read-only for code: only SetTextBorder changes it.
        /// </summary>
        internal int BorderWidth
        {
            get { return borderWidth; }
        }

        internal Alignment TextAlignment
        {
            get { return (Alignment)textAlignment; }
            set { textAlignment = (int)value; }
        }
    }
}
