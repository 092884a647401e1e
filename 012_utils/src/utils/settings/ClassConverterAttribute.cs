using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml;

namespace utils.settings {
	/// <summary>
	/// Converter of a settings class: serializes the values of its get/set methods marked with
	/// XmlValueCoverterAttribute (GET_METHOD / SET_METHOD) under their display keys; a class without
	/// such methods is serialized by its public read/write properties.
	/// </summary>
	public class ClassConverterAttribute : XmlValueCoverterAttribute {
		private class Member {
			internal XmlValueCoverterAttribute Converter;
			internal MethodInfo Getter;
			internal MethodInfo Setter;
			internal Type EnumType;

			internal object Get(object obj) {
				object value = Getter.Invoke(obj, null);
				return (EnumType != null) ? Convert.ToInt32(value) : value;
			}

			internal void Set(object obj, object value) {
				if (EnumType != null && value != null) value = Enum.ToObject(EnumType, value);
				Setter.Invoke(obj, new object[] { value });
			}
		}

		private List<Member> members;

		private List<Member> Members {
			get {
				lock (this) {
					if (members == null) members = FindMembers(ObjectType);
					return members;
				}
			}
		}

		private static List<Member> FindMembers(Type type) {
			Dictionary<string, Member> byKey = new Dictionary<string, Member>();
			List<Member> list = new List<Member>();
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
				object[] attrs = method.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrs.Length == 0) continue;
				XmlValueCoverterAttribute conv = (XmlValueCoverterAttribute)attrs[0];
				Member member;
				if (!byKey.TryGetValue(conv.DisplayKey, out member)) {
					member = new Member();
					member.Converter = conv;
					byKey[conv.DisplayKey] = member;
					list.Add(member);
				}
				if (conv.MethodType == GET_METHOD) member.Getter = method;
				else if (conv.MethodType == SET_METHOD) member.Setter = method;
			}
			if (list.Count > 0) return list;

			// no marked methods: public read/write properties of the types the converters know
			foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				if (!prop.CanRead || !prop.CanWrite || prop.GetIndexParameters().Length > 0) continue;
				Type pt = prop.PropertyType;
				Member member = new Member();
				if (pt == typeof(Color)) member.Converter = new ColorConverterAttribute(prop.Name);
				else if (pt == typeof(Font)) member.Converter = new FontConverterAttribute(prop.Name);
				else if (pt.IsEnum) {
					member.Converter = new XmlValueCoverterAttribute(prop.Name, typeof(int));
					member.EnumType = pt;
				}
				else if (pt == typeof(int) || pt == typeof(double) || pt == typeof(float) || pt == typeof(decimal)
					|| pt == typeof(string) || pt == typeof(char) || pt == typeof(long) || pt == typeof(bool)
					|| pt.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true).Length > 0)
					member.Converter = new XmlValueCoverterAttribute(prop.Name, pt);
				else continue;
				member.Getter = prop.GetGetMethod();
				member.Setter = prop.GetSetMethod();
				list.Add(member);
			}
			return list;
		}

		/// <summary>
		/// The member stored under a key: its own display key, or the key of its class (a class value carries the key of its class).
		/// </summary>
		private Member FindMember(string key) {
			foreach (Member member in Members) {
				if (member.Converter.DisplayKey == key) return member;
			}
			foreach (Member member in Members) {
				if (Serializer.GetClassKey(member.Converter.ObjectType) == key) return member;
			}
			return null;
		}

		private object CreateObject() {
			return Activator.CreateInstance(ObjectType, true);
		}

		public override XmlNode Serialize(object value) {
			XmlNode node = CreateElement(node_element_name);

			XmlAttribute attr = CreateAttribute(ATR_KEY);
			attr.Value = DisplayKey;
			node.Attributes.Append(attr);

			if (value == null) {
				node.Attributes.Append(CreateAttribute(ATR_VALUE));
				return node;
			}

			foreach (Member member in Members) {
				if (member.Getter == null) continue;
				XmlNode child = member.Converter.Serialize(member.Get(value));
				if (child != null) node.AppendChild(child);
			}
			return node;
		}

		public override object Deserialize(XmlNode xmlNode) {
			if (xmlNode.Attributes.GetNamedItem(ATR_VALUE) != null) return null;

			object obj = CreateObject();
			foreach (XmlNode child in xmlNode.ChildNodes) {
				if (!(child is XmlElement)) continue;
				XmlAttribute key = (XmlAttribute)child.Attributes.GetNamedItem(ATR_KEY);
				Member member = (key != null) ? FindMember(key.Value) : null;
				if (member != null && member.Setter != null) {
					member.Set(obj, member.Converter.Deserialize(child));
				}
			}
			return obj;
		}

		public override void BinSerialize(List<byte> byteBuffer, object value) {
			List<byte> buffer = null;
			if (value != null) {
				buffer = new List<byte>();
				foreach (Member member in Members) {
					if (member.Getter != null) member.Converter.BinSerialize(buffer, member.Get(value));
				}
			}
			CreateRecord(byteBuffer, DisplayKey, buffer);
		}

		public override object BinDeserialize(byte[] byteBuffer, ref int offset) {
			int dataLength = 0;
			int dataOffset = 0;
			int recLen = ParseHeader(byteBuffer, offset, ref dataOffset, ref dataLength);
			if (dataLength < 0) throw new Exception("dataLength = " + dataLength);

			int offsetEnd = offset + recLen;
			offset = offsetEnd;
			if (dataLength == 0) return null;

			object obj = CreateObject();
			while (dataOffset < offsetEnd) {
				string key = null;
				int itemOffset = 0;
				int itemLength = 0;
				int itemLen = ParseHeader(byteBuffer, dataOffset, ref key, ref itemOffset, ref itemLength);
				Member member = FindMember(key);
				if (member != null && member.Setter != null) {
					int readOffset = dataOffset;
					member.Set(obj, member.Converter.BinDeserialize(byteBuffer, ref readOffset));
				}
				dataOffset += itemLen;
			}
			return obj;
		}

		public ClassConverterAttribute(string displayName, Type type) : base(displayName, type, NO_METHOD) { }
	}
}
