/*
 * Converts values of a declared type to and from two formats: XML elements with a key attribute
 * and a value attribute, and binary records made of a 4-byte total length, a 1-byte key length,
 * the key's characters and the payload. Each attribute instance carries a key, a target type and a
 * method-type code. The Serialize/Deserialize and BinSerialize/BinDeserialize pairs switch on that
 * type, and for types not in their lists they delegate to a converter attribute placed on the type
 * itself. ArrayConverterAttribute wraps per-element records or nodes in one outer record or node,
 * and all XML nodes come from one static XmlDocument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Xml;
using System.Globalization;


namespace utils.settings {
	/// <summary>
	/// Utill attribute class for convert types and data to Xml or back
	/// </summary>
	public partial class XmlValueCoverterAttribute : Attribute {
		#region static public fields

		/// <summary>
		/// Show that serialize this method with some other custom method (Normaly Get or Set de/serialize methods)
		/// </summary>
		public const int NO_METHOD = 0;
		/// <summary>
		/// Show that get this method with some other custom method (Normaly Get or Set de/serialize methods)
		/// </summary>
		public const int GET_METHOD = 1;
		/// <summary>
		/// Show that set this method with some other custom method (Normaly Get or Set de/serialize methods)
		/// </summary>
		public const int SET_METHOD = 2;

		/// <summary>
		/// Culture-independent number format with '.' as the decimal separator and no group
		/// separator, so text written under one locale parses under any other; used for double,
		/// float and decimal.
		/// </summary>
		private static NumberFormatInfo dFormat;
		/// <summary>
		/// Shared owner document for every node and attribute created here; nodes belong to it, so
		/// callers placing them in another document have to import them there.
		/// </summary>
		private static XmlDocument xmlDoc;

		/// <summary>
		/// Return the NumberFormatInfo for the Double type usesed by this class
		/// </summary>
		public static NumberFormatInfo DoubleFormatProvider { get { return dFormat; } }

		#endregion
		#region ctor.
		static XmlValueCoverterAttribute() {
			xmlDoc = new XmlDocument();
			dFormat = new NumberFormatInfo();
			dFormat.NumberDecimalSeparator = ".";
			dFormat.NumberDecimalDigits = 10;
			dFormat.NumberGroupSeparator = "";
			dFormat.NumberGroupSizes = new int[] { 3 };
		}
		#endregion

		/// <summary>
		/// Rebuilds this attribute for Reflection.Emit by looking up the runtime type's (string,
		/// Type, int) constructor and passing the current key, type and method code; a subclass
		/// without that constructor gets null from GetConstructor.
		/// </summary>
		public virtual CustomAttributeBuilder GetAttrBuilder() {
			ConstructorInfo ctor = GetType().GetConstructor(new Type[] { typeof(string), typeof(Type), typeof(int) });

			return new CustomAttributeBuilder(ctor, new object[] { DisplayKey, type, methodType });
		}

		/// <summary>
		/// Writes a one-byte length, then one byte per character holding only the char's low 8
		/// bits, so lengths above 255 do not fit the prefix; a null string writes nothing, not even
		/// the length byte.
		/// </summary>
		protected void SerializeString(List<byte> buffer, string value) {
			if (value != null) {
				int len = value.Length;
				buffer.Add((byte)len);

				for (int i = 0; i < len; i++) {
					buffer.Add((byte)value[i]);
				}
			}
		}

		/// <summary>
		/// Reverse of SerializeString: reads the length byte at offset, then that many bytes as
		/// chars; the caller's offset is not advanced.
		/// </summary>
		protected string DeserializeString(byte[] buffer, int offset) {
			int len = buffer[offset++];
			StringBuilder sb = new StringBuilder(len);

			for (int i = 0; i < len; i++) {
				sb.Append((char)buffer[offset++]);
			}

			return sb.ToString();
		}

		/// <summary>
		/// The 4-byte length (BitConverter, machine byte order) counts the whole record including
		/// its header. For key "Width" with an int payload it is 14, so headOffset = 5 + 5 = 10,
		/// dataOffset = offset + 10 and dataLength = 4. Returns the full length so callers can step
		/// past the record.
		/// </summary>
		protected int ParseHeader(byte[] buffer, int offset, ref int dataOffset, ref int dataLength) {
			int len = BitConverter.ToInt32(buffer, offset);
			int headOffset = 5 + buffer[offset + 4];//4 length + string length byte
			dataOffset = offset + headOffset;
			dataLength = len - headOffset;

			return len;
		}

		/// <summary>
		/// Same header parse, also building the key text from the key bytes.
		/// </summary>
		protected int ParseHeader(byte[] byteBuffer, int offset, ref string propName, ref int dataOffset, ref int dataLength) {
			int len = BitConverter.ToInt32(byteBuffer, offset);
			int nameLen = byteBuffer[offset + 4];
			int nameOffset = offset + 5;

			StringBuilder sb = new StringBuilder(nameLen);
			for (int i = 0; i < nameLen; i++) sb.Append((char)byteBuffer[nameOffset + i]);
			propName = sb.ToString();

			int headOffset = 5 + nameLen;//4 length + string length byte
			dataOffset = offset + headOffset;
			dataLength = len - headOffset;

			return len;
		}

		/// <summary>
		/// Record length is 5 header bytes plus key length plus payload length, then the
		/// length-prefixed key and the payload follow; a null payload yields dataLength 0, which
		/// BinDeserialize reads back as null.
		/// </summary>
		protected void CreateRecord(List<byte> byteBuffer, string displayKey, List<byte> buffer) {
			int recLen = 5 + displayKey.Length;
			if (buffer != null) recLen += buffer.Count;
			byteBuffer.AddRange(BitConverter.GetBytes(recLen));
			SerializeString(byteBuffer, displayKey);

			if (buffer != null) byteBuffer.AddRange(buffer);
		}

		/// <summary>
		/// Array overload with the same layout as the List&lt;byte&gt; version.
		/// </summary>
		protected void CreateRecord(List<byte> byteBuffer, string displayKey, byte[] buffer) {
			int recLen = 5 + displayKey.Length;
			if (buffer != null) recLen += buffer.Length;
			byteBuffer.AddRange(BitConverter.GetBytes(recLen));
			SerializeString(byteBuffer, displayKey);

			if (buffer != null) byteBuffer.AddRange(buffer);
		}

		/// <summary>
		/// Encodes by the declared type, not the runtime type, so value must unbox to exactly that
		/// type; the result is appended as one record under DisplayKey.
		/// </summary>
		public virtual void BinSerialize(List<byte> byteBuffer, object value) {
			byte[] buffer = null;
			if (type == typeof(int)) {
				buffer = BitConverter.GetBytes((int)value);
			} else if (type == typeof(double)) {
				buffer = BitConverter.GetBytes((double)value);
			} else if (type == typeof(float)) {
				buffer = BitConverter.GetBytes((float)value);
			} else if (type == typeof(string)) {
				// A null string leaves buffer null and an empty string gives an empty array; both
				// produce a zero-length payload that reads back as null.
				if (value != null)
					buffer = Encoding.UTF8.GetBytes((string)value);
			} else if (type == typeof(decimal)) {
				// Decimal has no BitConverter overload, so it is stored as its text in dFormat
				// with a one-byte length prefix inside the payload.
				List<byte> lByteBuffer = new List<byte>();
				SerializeString(lByteBuffer, ((decimal)value).ToString(dFormat));
				buffer = lByteBuffer.ToArray();
			} else if (type == typeof(long)) {
				buffer = BitConverter.GetBytes((long)value);
			} else if (type == typeof(bool)) {
				buffer = BitConverter.GetBytes((bool)value);
			} else if (type == typeof(char)) {
				buffer = BitConverter.GetBytes((char)value);
			} else if (type == typeof(short)) {
				buffer = BitConverter.GetBytes((short)value);
			} else if (type == typeof(uint)) {
				buffer = BitConverter.GetBytes((uint)value);
			} else if (type == typeof(ulong)) {
				buffer = BitConverter.GetBytes((ulong)value);
			} else if (type == typeof(ushort)) {
				buffer = BitConverter.GetBytes((ushort)value);
			} else {
				// Other types delegate to the converter attribute declared on the type, which
				// writes its own record; when there is none nothing is written.
				object[] attrTmp = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrTmp != null && attrTmp.Length > 0) {
					XmlValueCoverterAttribute cvAttr = (XmlValueCoverterAttribute)attrTmp[0];
					cvAttr.BinSerialize(byteBuffer, value);
				}
				return;
			}

			CreateRecord(byteBuffer, DisplayKey, buffer);
		}

		/// <summary>
		/// For a known type, offset advances by the whole record length before the decoded payload
		/// is returned. A zero-length payload returns null and still advances; a negative one,
		/// where the length field is smaller than the header, throws.
		/// </summary>
		public virtual object BinDeserialize(byte[] byteBuffer, ref int offset) {
			int dataLength = 0;
			int dataOffset = 0;
			int recLen = ParseHeader(byteBuffer, offset, ref dataOffset, ref dataLength);

			if (dataLength > 0) {
				if (type == typeof(int)) {
					offset += recLen;
					return BitConverter.ToInt32(byteBuffer, dataOffset);
				} else if (type == typeof(double)) {
					offset += recLen;
					return BitConverter.ToDouble(byteBuffer, dataOffset);
				} else if (type == typeof(float)) {
					offset += recLen;
					return BitConverter.ToSingle(byteBuffer, dataOffset);
				} else if (type == typeof(string)) {
					offset += recLen;
					return Encoding.UTF8.GetString(byteBuffer, dataOffset, dataLength);
				} else if (type == typeof(decimal)) {
					offset += recLen;
					string strTmp = DeserializeString(byteBuffer, dataOffset);
					return Convert.ToDecimal(strTmp, dFormat);
				} else if (type == typeof(long)) {
					offset += recLen;
					return BitConverter.ToInt64(byteBuffer, dataOffset);
				} else if (type == typeof(bool)) {
					offset += recLen;
					return BitConverter.ToBoolean(byteBuffer, dataOffset);
				} else if (type == typeof(char)) {
					offset += recLen;
					return BitConverter.ToChar(byteBuffer, dataOffset);
				} else if (type == typeof(short)) {
					offset += recLen;
					return BitConverter.ToInt16(byteBuffer, dataOffset);
				} else if (type == typeof(uint)) {
					offset += recLen;
					return BitConverter.ToUInt32(byteBuffer, dataOffset);
				} else if (type == typeof(ulong)) {
					offset += recLen;
					return BitConverter.ToUInt64(byteBuffer, dataOffset);
				} else if (type == typeof(ushort)) {
					offset += recLen;
					return BitConverter.ToUInt16(byteBuffer, dataOffset);
				} else {
					// The nested converter gets the original offset, so it parses this same header
					// itself and advances offset on its own; without a converter null is returned
					// and offset stays unchanged.
					object[] attrTmp = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
					if (attrTmp != null && attrTmp.Length > 0) {
						XmlValueCoverterAttribute cvAttr = (XmlValueCoverterAttribute)attrTmp[0];
						return cvAttr.BinDeserialize(byteBuffer, ref offset);
					}

					return null;
				}
			} else if (dataLength == 0) {
				offset += recLen;
				return null;
			} else {
				throw new Exception("dataLength = " + dataLength);
			}
		}

		/// <summary>
		/// Serialize function for object they not support IXmlSerialization interface
		/// </summary>
		/// <param name="value">Object to serialize</param>
		/// <returns>with this method created xml node off this object</returns>
		public virtual XmlNode Serialize(object value) {
			// The value attribute is appended while still empty and filled in by the type switch
			// below.
			XmlNode node = CreateElement(node_element_name);

			XmlAttribute attr = xmlDoc.CreateAttribute(ATR_KEY);
			attr.Value = DisplayKey;
			node.Attributes.Append(attr);

			attr = xmlDoc.CreateAttribute(ATR_VALUE);
			node.Attributes.Append(attr);

			if (type == typeof(int)) {
				int value32 = (int)value;
				attr.Value = value32.ToString();
			} else if (type == typeof(double)) {
				double dValue = (double)value;
				attr.Value = dValue.ToString(dFormat);
			} else if (type == typeof(float)) {
				float fValue = (float)value;
				attr.Value = fValue.ToString(dFormat);
			} else if (type == typeof(decimal)) {
				decimal mValue = (decimal)value;
				attr.Value = mValue.ToString(dFormat);
			} else if (type == typeof(string)) {
				// A null string is written by removing the value attribute, which Deserialize
				// turns back into null.
				if (value == null) {
					node.Attributes.Remove(attr);
				} else {
					attr.Value = (string)value;
				}
			} else if (type == typeof(char)) {
				// Chars are stored as their numeric code, e.g. 'A' as "65", and read back through
				// int.Parse.
				int value32 = (char)value;
				attr.Value = value32.ToString();
			} else if (type == typeof(long)) {
				long lValue = (long)value;
				attr.Value = lValue.ToString();
			} else if (type == typeof(bool)) {
				bool bValue = (bool)value;
				attr.Value = bValue.ToString();
			} else {
				// Types without a case here, including the unsigned and short types the binary
				// path handles, go to the converter attribute on the type; the node built above is
				// discarded and that converter's node, or null, is returned.
				object[] attrTmp = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrTmp != null && attrTmp.Length > 0) {
					XmlValueCoverterAttribute cvAttr = (XmlValueCoverterAttribute)attrTmp[0];
					return cvAttr.Serialize(value);
				}

				return null;
			}

			return node;
		}

		/// <summary>
		/// Deserialize in function for object they not support IXmlSerialization interface
		/// </summary>
		/// <param name="xmlNode">Node to deserialize</param>
		/// <returns>Deserialized object</returns>
		public virtual object Deserialize(XmlNode xmlNode) {
			// The key attribute must be present; the value attribute may be missing, in which case
			// sVal is null.
			string sKey = xmlNode.Attributes[ATR_KEY].Value;
			XmlAttribute xmlAttr = (XmlAttribute)xmlNode.Attributes.GetNamedItem(ATR_VALUE);
			string sVal = xmlAttr == null ? null : xmlAttr.Value;

			if (type == typeof(int)) {
				return int.Parse(sVal);
			} else if (type == typeof(double)) {
				return Convert.ToDouble(sVal, dFormat);
			} else if (type == typeof(float)) {
				return Convert.ToSingle(sVal, dFormat);
			} else if (type == typeof(decimal)) {
				return Convert.ToDecimal(sVal, dFormat);
			} else if (type == typeof(string)) {
				return sVal;
			} else if (type == typeof(char)) {
				return (char)int.Parse(sVal);
			} else if (type == typeof(long)) {
				return long.Parse(sVal);
			} else if (type == typeof(bool)) {
				return bool.Parse(sVal);
			} else {
				// Unlisted types hand the whole node to the converter attribute on the type, or
				// yield null.
				object[] attrTmp = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrTmp != null && attrTmp.Length > 0) {
					XmlValueCoverterAttribute cvAttr = (XmlValueCoverterAttribute)attrTmp[0];
					return cvAttr.Deserialize(xmlNode);
				}

				return null;
			}
		}

		#region static Util methods (all work with a global xml doc)
        /// <summary>
        /// These helpers create nodes in the shared document, so nodes built by different
        /// converters can be appended to one another.
        /// </summary>
        public static XmlNode CreateElement(string name) {
            return xmlDoc.CreateElement(name);
        }

        public static XmlAttribute CreateAttribute(string name) {
            return xmlDoc.CreateAttribute(name);
        }

        /// <summary>
        /// Deep copy of a node from another document into the shared one, so it can be appended to
        /// nodes created here.
        /// </summary>
        public static XmlNode ImportNode(XmlNode xmlNode) {
            return xmlDoc.ImportNode(xmlNode, true);
        }
        #endregion

		#region private fields
		private Type type;
		private int methodType;
		private string displayKey;
		#endregion
		#region Attribute properties

		public virtual Type ObjectType { get { return type; } }

		public int MethodType { get { return methodType; } }

		public virtual string DisplayKey { get { return displayKey; } }

		/// <summary>
		/// Looks the key up through resources.ResourceConverter; DisplayKey is the raw constructor
		/// argument.
		/// </summary>
		public string DisplayName { get { return resources.ResourceConverter.GetString(displayKey); } }
		#endregion

		#region ctor.
		/// <summary>
		/// Uses NO_METHOD as the method code.
		/// </summary>
		public XmlValueCoverterAttribute(string displayName, Type objectType) : this(displayName, objectType, NO_METHOD) { } //defualt argument

		public XmlValueCoverterAttribute(string displayName, Type objectType, int methodType) {
			displayKey = displayName;
			type = objectType;
			this.methodType = methodType;
		}
		#endregion

	}

	/// <summary>
	/// ObjectType is used per element by the base switch, while the array as a whole becomes one
	/// outer record or node holding one child per element, all under the same key.
	/// </summary>
	public class ArrayConverterAttribute : XmlValueCoverterAttribute {
		/// <summary>
		/// Each element becomes a full record inside buffer, and their concatenation is the outer
		/// payload. A null array gives a null payload and an empty array an empty one; both have
		/// dataLength 0 and read back as null.
		/// </summary>
		public override void BinSerialize(List<byte> byteBuffer, object value) {
			List<byte> buffer = null;

			if (value != null) {
				buffer = new List<byte>();
				Array objArr = (Array)value;
				foreach (object item in objArr) {
					base.BinSerialize(buffer, item);
				}
			}

			CreateRecord(byteBuffer, DisplayKey, buffer);
		}

		/// <summary>
		/// A null array is marked by an empty value attribute. A non-null array has no value
		/// attribute and one child per element whose base.Serialize result is not null.
		/// </summary>
		public override XmlNode Serialize(object value) {
			XmlNode node = CreateElement(node_element_name);

			XmlAttribute attr = CreateAttribute(ATR_KEY);
			attr.Value = DisplayKey;
			node.Attributes.Append(attr);

			Array objArr = (Array)value;
			if (objArr != null) {

				foreach (object lValue in objArr) {
					XmlNode tmp = base.Serialize(lValue);
					if (tmp != null) node.AppendChild(tmp);
				}
			} else {
				attr = CreateAttribute(ATR_VALUE);
				node.Attributes.Append(attr);
			}

			return node;
		}

		/// <summary>
		/// Each base.BinDeserialize call moves dataOffset past one element record, and the loop
		/// stops at the outer record's end. Two int elements under key "A" are 5 + 1 + 4 = 10 bytes
		/// each, so the outer record is 5 + 1 + 20 = 26 bytes.
		/// </summary>
		public override object BinDeserialize(byte[] byteBuffer, ref int offset) {
			int dataLength = 0;
			int dataOffset = 0;
			int recLen = ParseHeader(byteBuffer, offset, ref dataOffset, ref dataLength);

			if (dataLength > 0) {
				ArrayList arrayListTmp = new ArrayList();

				int offsetEnd = offset + recLen;
				while (dataOffset < offsetEnd) {
					arrayListTmp.Add(base.BinDeserialize(byteBuffer, ref dataOffset));
				}

				offset = offsetEnd;
				// ToArray builds a typed array whose element type comes from
				// AdditionalTypes.ConvertTypeTopBase applied to ObjectType; offset is set to the
				// outer record's end.
				return arrayListTmp.ToArray(AdditionalTypes.ConvertTypeTopBase(ObjectType));
			} else if (dataLength == 0) {
				offset += recLen;
				return null;
			} else {
				throw new Exception("dataLength = " + dataLength);
			}
		}

		/// <summary>
		/// A value attribute marks a null array. Otherwise only element children are read, and
		/// elements that deserialize to null are dropped, so the result can be shorter than the
		/// array that was written.
		/// </summary>
		public override object Deserialize(XmlNode xmlNode) {
			string sKey = xmlNode.Attributes[ATR_KEY].Value;
			if (xmlNode.Attributes.GetNamedItem(ATR_VALUE) != null) return null;

			ArrayList arrayListTmp = new ArrayList();

			foreach (XmlNode node in xmlNode.ChildNodes) {
				if (node is XmlElement) {
					object obj = base.Deserialize(node);
					if (obj != null) arrayListTmp.Add(obj);
				}
			}

			return arrayListTmp.ToArray(AdditionalTypes.ConvertTypeTopBase(ObjectType));
		}


		public ArrayConverterAttribute(string displayName, Type type, int methodType) : base(displayName, type, methodType) { }

		/// <summary>
		/// Same as the base builder but read through the public properties; the (string, Type, int)
		/// constructor above lets the lookup succeed.
		/// </summary>
		public override CustomAttributeBuilder GetAttrBuilder() {
			ConstructorInfo ctor = GetType().GetConstructor(new Type[] { typeof(string), typeof(Type), typeof(int) });

			return new CustomAttributeBuilder(ctor, new object[] { DisplayKey, ObjectType, MethodType });
		}	
	}
}
