using System;
using System.Xml;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections.Generic;

namespace utils.settings
{
	/// <summary>
	/// Converter of a value declared as object: the value is stored by the converter of its class,
	/// and read back by the class found under the stored class key (Serializer.GetClassSerialiser).
	/// </summary>
	public class ObjectConverterAttribute : XmlValueCoverterAttribute
	{
		private static XmlValueCoverterAttribute GetClassConverter(Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			return attrs.Length > 0 ? (XmlValueCoverterAttribute)attrs[0] : null;
		}
		private static XmlValueCoverterAttribute GetClassConverter(string classKey)
		{
			SerialPair pair = Serializer.GetClassSerialiser(classKey);
			return pair != null ? pair.Converter : null;
		}
		public override void BinSerialize(List<byte> byteBuffer, object value)
		{
			List<byte> list = null;
			XmlValueCoverterAttribute converter = value != null ? GetClassConverter(value.GetType()) : null;
			if (converter != null)
			{
				list = new List<byte>();
				converter.BinSerialize(list, value);
			}
			base.CreateRecord(byteBuffer, base.DisplayKey, list);
		}
		public override object BinDeserialize(byte[] byteBuffer, ref int offset)
		{
			int dataOffset = 0;
			int dataLength = 0;
			int recLen = base.ParseHeader(byteBuffer, offset, ref dataOffset, ref dataLength);
			if (dataLength < 0)
			{
				throw new Exception(Checksums.StringTable.ReadInvalidHeaderMessage());
			}
			offset += recLen;
			if (dataLength == 0)
			{
				return null;
			}
			string classKey = null;
			int classOffset = 0;
			int classLength = 0;
			base.ParseHeader(byteBuffer, dataOffset, ref classKey, ref classOffset, ref classLength);
			XmlValueCoverterAttribute converter = GetClassConverter(classKey);
			return converter != null ? converter.BinDeserialize(byteBuffer, ref dataOffset) : null;
		}
		public override XmlNode Serialize(object value)
		{
			XmlNode xmlNode = XmlValueCoverterAttribute.CreateElement(node_element_name);
			XmlAttribute xmlAttribute = XmlValueCoverterAttribute.CreateAttribute(ATR_KEY);
			xmlAttribute.Value = base.DisplayKey;
			xmlNode.Attributes.Append(xmlAttribute);
			XmlValueCoverterAttribute converter = value != null ? GetClassConverter(value.GetType()) : null;
			XmlNode classNode = converter != null ? converter.Serialize(value) : null;
			if (classNode != null)
			{
				xmlNode.AppendChild(classNode);
			}
			else
			{
				xmlNode.Attributes.Append(XmlValueCoverterAttribute.CreateAttribute(ATR_VALUE));
			}
			return xmlNode;
		}
		public override object Deserialize(XmlNode xmlNode)
		{
			if (xmlNode.Attributes.GetNamedItem(ATR_VALUE) != null)
			{
				return null;
			}
			foreach (XmlNode classNode in xmlNode.ChildNodes)
			{
				if (classNode is XmlElement)
				{
					XmlValueCoverterAttribute converter = GetClassConverter(classNode.Attributes[ATR_KEY].Value);
					return converter != null ? converter.Deserialize(classNode) : null;
				}
			}
			return null;
		}
		public ObjectConverterAttribute(string displayName, int methodType) : base(displayName, typeof(object), methodType)
		{
		}
		public override CustomAttributeBuilder GetAttrBuilder()
		{
			ConstructorInfo constructor = this.GetType().GetConstructor(new Type[]
			{
				typeof(string),
				typeof(int)
			});
			return new CustomAttributeBuilder(constructor, new object[]
			{
				base.DisplayKey,
				base.MethodType
			});
		}
	}
}
