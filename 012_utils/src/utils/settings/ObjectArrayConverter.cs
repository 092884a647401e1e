/*
 * Converts arrays to and from a binary record and an XML element, passing each element to the base
 * converter and rebuilding an array of the stored element type on read. A null array is written as
 * a record with a null payload list in binary, and as an element carrying a null-marker attribute
 * in XML. GetAttrBuilder rebuilds the three-argument constructor call, so the emitted attribute
 * keeps the same key, element type and method type.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections;
using System.Collections.Generic;

namespace utils.settings
{
	public class ObjectArrayConverter : ObjectConverterAttribute
	{
		/// <summary>
		/// Element type of the arrays rebuilt on read; the two-argument constructor sets it to
		/// object.
		/// </summary>
		private Type elementType;
		public override void BinSerialize(List<byte> byteBuffer, object value)
		{
			List<byte> list = null;
			if (value != null)
			{
				list = new List<byte>();
				Array array = (Array)value;
				foreach (object current in array)
				{
					base.BinSerialize(list, current);
				}
			}
			// A record is written even for a null array, so the reader can tell null from empty.
			base.CreateRecord(byteBuffer, base.DisplayKey, list);
		}
		public override XmlNode Serialize(object value)
		{
			XmlNode xmlNode = XmlValueCoverterAttribute.CreateElement(Checksums.StringTable.ReadText007());
			XmlAttribute xmlAttribute = XmlValueCoverterAttribute.CreateAttribute(Checksums.StringTable.ReadText008());
			xmlAttribute.Value = base.DisplayKey;
			xmlNode.Attributes.Append(xmlAttribute);
			Array values = (Array)value;
			if (values != null)
			{
				foreach (object value2 in values)
				{
					XmlNode xmlNode2 = base.Serialize(value2);
					if (xmlNode2 != null)
					{
						xmlNode.AppendChild(xmlNode2);
					}
				}
			}
			else
			{
				// Only the presence of this attribute signals null, since its value is never set;
				// Deserialize checks for it by name.
				xmlAttribute = XmlValueCoverterAttribute.CreateAttribute(Checksums.StringTable.ReadNullMarker());
				xmlNode.Attributes.Append(xmlAttribute);
			}
			return xmlNode;
		}
		public override object BinDeserialize(byte[] byteBuffer, ref int offset)
		{
			int num = 0;
			int num2 = 0;
			// A positive flag in num2 means elements follow, zero means null, and any other value
			// is rejected below.
			int num3 = base.ParseHeader(byteBuffer, offset, ref num, ref num2);
			if (num2 > 0)
			{
				ArrayList arrayList = new ArrayList();
				// Elements are read until num reaches this end point, and offset is then set to
				// it.
				int num4 = offset + num3;
				while (num < num4)
				{
					arrayList.Add(base.BinDeserialize(byteBuffer, ref num));
				}
				offset = num4;
				// ToArray throws if an element can't be stored in the element type.
				return arrayList.ToArray(this.elementType);
			}
			if (num2 == 0)
			{
				offset += num3;
				return null;
			}
			throw new Exception(Checksums.StringTable.ReadInvalidHeaderMessage());
		}
		public override object Deserialize(XmlNode xmlNode)
		{
			// Reading .Value throws if the key attribute is missing.
			string _ = xmlNode.Attributes[Checksums.StringTable.ReadText008()].Value;
			if (xmlNode.Attributes.GetNamedItem(Checksums.StringTable.ReadNullMarker()) != null)
			{
				return null;
			}
			ArrayList arrayList = new ArrayList();
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// Whitespace, comments and other non-element children are skipped.
				if (xmlNode2 is XmlElement)
				{
					object value = base.Deserialize(xmlNode2);
					arrayList.Add(value);
				}
			}
			return arrayList.ToArray(this.elementType);
		}
		public ObjectArrayConverter(string displayName, Type interfaceType, int methodType) : base(displayName, methodType)
		{
			this.elementType = interfaceType;
		}
		public ObjectArrayConverter(string displayName, int methodType) : this(displayName, typeof(object), methodType)
		{
		}
		public override CustomAttributeBuilder GetAttrBuilder()
		{
			// This signature matches the three-argument constructor.
			ConstructorInfo constructor = this.GetType().GetConstructor(new Type[]
			{
				typeof(string),
				typeof(Type),
				typeof(int)
			});
			return new CustomAttributeBuilder(constructor, new object[]
			{
				base.DisplayKey,
				this.elementType,
				base.MethodType
			});
		}
	}
}
