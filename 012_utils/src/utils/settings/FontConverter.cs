/*
 * Converts System.Drawing.Font values for the settings attribute framework, both as XML attributes
 * and as binary records. The binary body is the family name written by SerializeString, then the
 * size as a 4-byte float and the style as a 4-byte int, both through BitConverter. In XML the
 * display key is always written, but name, style and size only for a non-null font. A null font
 * therefore reads back as null because its name attribute is absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Reflection.Emit;

namespace utils.settings
{
    public class FontConverterAttribute : XmlValueCoverterAttribute
    {
        public override object BinDeserialize(byte[] byteBuffer, ref int offset)
        {
            // ParseHeader returns a length and sets valid: positive means a body starts at
            // beginIndex, zero means a stored null, and anything else is rejected.
            int valid = 0;
            int beginIndex = 0;
            int delta = ParseHeader(byteBuffer, offset, ref beginIndex, ref valid);
            if (valid > 0)
            {
                offset = offset + delta;
                string family = DeserializeString(byteBuffer, beginIndex);
                // Skips the name by its character count plus one, so it relies on SerializeString
                // using that many bytes. For "Arial" the size is read 6 bytes in and the style 10
                // bytes in.
                beginIndex += family.Length + 1;
                float size = BitConverter.ToSingle(byteBuffer, beginIndex);
                beginIndex += 4;
                FontStyle style = (FontStyle)BitConverter.ToInt32(byteBuffer, beginIndex);
                return new Font(family, size, style);
            }
            else
                if (valid == 0)
                {
                    offset = offset + delta;
                    return null;
                }
                else
                    throw new Exception(Properties.Resources.FontConverterAttribute_BinDeserialize_ItIsAComplexTypeAndCannotBeDeserialized);
        }

        public override object Deserialize(XmlNode xmlNode)
        {
            XmlAttribute nameAttr = (XmlAttribute)xmlNode.Attributes.GetNamedItem(Properties.Resources._Property_NAME_key);
            string name = null;
            if (nameAttr != null)
                name = nameAttr.Value;
            if (name != null)
            {
                XmlAttribute styleAttr = (XmlAttribute)xmlNode.Attributes.GetNamedItem(Properties.Resources.DigitConverterAttribute_BinDeserialize_Style_key);
                // A missing style means 0 (FontStyle.Regular) and a missing size means 8 points.
                // The size is parsed with the DoubleFormatProvider that Serialize writes with, so
                // the two agree on the decimal separator.
                FontStyle style = (styleAttr != null) ? (FontStyle)Int32.Parse(styleAttr.Value) : (FontStyle)0;
                XmlAttribute sizeAttr = (XmlAttribute)xmlNode.Attributes.GetNamedItem(Properties.Resources.DigitConverterAttribute_BinDeserialize_Size_key);
                float size = (sizeAttr != null) ? Single.Parse(sizeAttr.Value, DoubleFormatProvider) : 8.0f;
                return new Font(name, size, style);
            }
            else
                return null;
        }

        public override void BinSerialize(List<byte> byteBuffer, object value)
        {
            List<byte> list = null;
            if (value != null)
            {
                list = new List<byte>();
                Font font = (Font)value;
                SerializeString(list, font.FontFamily.Name);
                list.AddRange(BitConverter.GetBytes(font.Size));
                list.AddRange(BitConverter.GetBytes((int)font.Style));
            }
            // For a null font, CreateRecord receives a null body instead of a byte list.
            CreateRecord(byteBuffer, this.DisplayKey, list);
        }

        public override XmlNode Serialize(object value)
        {
            XmlNode node = XmlValueCoverterAttribute.CreateElement(Properties.Resources.FontConverterAttribute_Serialize_font);
            XmlAttribute attr = XmlValueCoverterAttribute.CreateAttribute(Properties.Resources._Property_DISPLAY_KEY_key);
            attr.Value = this.DisplayKey;
            node.Attributes.Append(attr);
            if (value != null)
            {
                Font font = (Font)value;
                attr = XmlValueCoverterAttribute.CreateAttribute(Properties.Resources._Property_NAME_key);
                attr.Value = font.FontFamily.Name;
                node.Attributes.Append(attr);
                attr = XmlValueCoverterAttribute.CreateAttribute(Properties.Resources.DigitConverterAttribute_BinDeserialize_Style_key);
                // The style is stored as its integer flags, e.g. Bold | Italic as 3, which the
                // Int32.Parse in Deserialize reads back.
                attr.Value = ((int)font.Style).ToString();
                node.Attributes.Append(attr);
                attr = XmlValueCoverterAttribute.CreateAttribute(Properties.Resources.DigitConverterAttribute_BinDeserialize_Size_key);
                attr.Value = font.Size.ToString(XmlValueCoverterAttribute.DoubleFormatProvider);
                node.Attributes.Append(attr);
            }
            return node;
        }

        public FontConverterAttribute(string displayName, int methodType) : base(displayName, typeof(Font), methodType) { }
        public FontConverterAttribute(string displayName) : base(displayName, typeof(Font), 0) { }

        public override CustomAttributeBuilder GetAttrBuilder()
        {
            // Finds the (string, int) constructor on the runtime type and passes it DisplayKey and
            // MethodType, so an emitted copy of this attribute carries the same settings.
            System.Reflection.ConstructorInfo constructor = this.GetType().GetConstructor(new Type[] { typeof(string), typeof(int) });
            object[] args = new object[] { this.DisplayKey, this.MethodType };
            return new CustomAttributeBuilder(constructor, args);
        }
    }
}
