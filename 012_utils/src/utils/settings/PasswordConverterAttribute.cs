using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;

namespace utils.settings {
	/// <summary>
	/// Converter of a string (login, password) that is stored encrypted by EncryptionProvider.
	/// </summary>
	public class PasswordConverterAttribute : XmlValueCoverterAttribute {
		public override void BinSerialize(List<byte> byteBuffer, object value) {
			base.BinSerialize(byteBuffer, value != null ? EncryptionProvider.EncryptString((string)value) : null);
		}

		public override object BinDeserialize(byte[] byteBuffer, ref int offset) {
			string value = (string)base.BinDeserialize(byteBuffer, ref offset);
			return value != null ? EncryptionProvider.DecryptString(value) : null;
		}

		public override XmlNode Serialize(object value) {
			return base.Serialize(value != null ? EncryptionProvider.EncryptString((string)value) : null);
		}

		public override object Deserialize(XmlNode xmlNode) {
			string value = (string)base.Deserialize(xmlNode);
			return value != null ? EncryptionProvider.DecryptString(value) : null;
		}

		public PasswordConverterAttribute(string displayName, int methodType) : base(displayName, typeof(string), methodType) { }

		public override CustomAttributeBuilder GetAttrBuilder() {
			ConstructorInfo ctor = GetType().GetConstructor(new Type[] { typeof(string), typeof(int) });

			return new CustomAttributeBuilder(ctor, new object[] { DisplayKey, MethodType });
		}
	}
}
