/*
 * Links setting types to the XmlValueCoverterAttribute on them and uses that attribute to turn
 * objects into XML nodes or bytes and back. InitTypeTables fills two static lookups, one by
 * display key and one by type, from the types the ResourceConverter handler supplies.
 * GetClassSerialiser reads those lookups and fails on a null table if called before
 * InitTypeTables. The instance methods look the attribute up on each call instead, and stream
 * reading picks XML or binary by scanning the first bytes for a marker.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;

namespace utils.settings
{
	/// <summary>
	/// Bundles a display key, its converter attribute and the type carrying it, as stored in the
	/// lookup tables.
	/// </summary>
	public class SerialPair
	{
		private Type type;
		private XmlValueCoverterAttribute converter;
		private string key;

		public SerialPair(string key, XmlValueCoverterAttribute converter, Type type)
		{
			this.key = key;
			this.converter = converter;
			this.type = type;
		}

		// Properties

		public Type Type
		{
			get { return this.type; }
		}

		public XmlValueCoverterAttribute Converter
		{
			get { return this.converter; }
		}

		public string Key
		{
			get { return this.key; }
		}
	}

	public class Serializer
	{
		public const string INI_TEMPLATE = "<?xml version=\"1.0\"?><config xmlns=\"\"></config>";

		private static Dictionary<string, SerialPair> pairsByKey;
		private static Dictionary<Type, SerialPair> pairsByType;

		public static SerialPair GetClassSerialiser(string name)
		{
			return pairsByKey.ContainsKey(name) ? pairsByKey[name] : null;
		}

		public static SerialPair GetClassSerialiser(Type type)
		{
			return pairsByType.ContainsKey(type) ? pairsByType[type] : null;
		}

		public static void InitTypeTables()
		{
			// New tables on every call drop earlier entries; types without the attribute are
			// skipped, and a later type with the same DisplayKey replaces an earlier one in
			// pairsByKey.
			pairsByKey = new Dictionary<string, SerialPair>();
			pairsByType = new Dictionary<Type, SerialPair>();

			Type[] types = utils.resources.ResourceConverter.GetSettingTypes();
			if (types != null)
			{
				foreach (Type type in types)
				{
					// Get converter
					object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute),true);
					if (attrs != null && attrs.Length > 0)
					{
						// Get display key
						XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
						pairsByKey[conver.DisplayKey] = new SerialPair(conver.DisplayKey, conver, type);
                        pairsByType[type] = new SerialPair(conver.DisplayKey, conver, type);
					}
				}
			}
		}

		public static bool CheckFiledKey(Type type, string diplayKey)
		{
			// Checks only public methods, inherited ones included, for an attribute with the given
			// DisplayKey.
			MethodInfo[] fields = type.GetMethods();
			foreach (MethodInfo finfo in fields)
			{
				// Get converter
				object[] attrs = finfo.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrs != null && attrs.Length > 0)
				{
					XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
					if (conver.DisplayKey == diplayKey)
						return true;
				}
			}
			return false;
		}

		public static string GetClassKey(Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
				return conver.DisplayKey;
			}
			return null;
		}

		public static bool IsClassNode(XmlNode xmlNode, Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
				// The node must carry a DisplayKey attribute for this comparison.
				return conver.DisplayKey == xmlNode.Attributes["DisplayKey"].Value;
			}
			return false;
		}

		public Object Deserialize(XmlNode xmlNode, Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
				return conver.Deserialize(xmlNode);
			}
			return null;
		}

		public XmlNode Serialize(Object value)
		{
			Type type = value.GetType();
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
				return conver.Serialize(value);
			}
			return null;
		}

		public bool IsXmlFormat(Stream stream)
		{
			byte[] xmls = { 0x3c, 0x3f, 0x78, 0x6d, 0x6c };
			int index = 0;
			// Reads at most 20 bytes and counts consecutive matches with xmls, resetting to 0 on a
			// mismatch; the loop stops once all five match, so a short prefix before the marker is
			// still found.
			for (int i = 0; (i<20) && (stream.Position < stream.Length) && (index<=4); i++)
			{
				byte b = (byte) stream.ReadByte();
				if (b == xmls[index])
					index++;
				else
					index = 0;
			}

			// reset position
			stream.Position = 0;

			// return if marker found
			return (index == 5)? true : false;
		}

		public bool Serialize(Stream stream, Object value, ConfigFormat configFormat)
		{
			Type type = value.GetType();
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				// binary file format
				if (configFormat == ConfigFormat.Binary)
				{
					XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
					List<byte> list = new List<byte>();
					// The converter appends its bytes to the list, which is written at the
					// stream's current position.
					conver.BinSerialize(list, value);
					stream.Write(list.ToArray(), 0, list.Count);
				}
					// xml file format
				else if (configFormat == ConfigFormat.Xml)
				{
					XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];
					XmlNode node = conver.Serialize(value);
				
					// create doc
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(Serializer.INI_TEMPLATE);
					XmlNode configure = doc.GetElementsByTagName("config")[0];
					// The node is imported because it may belong to another document; a null node
					// leaves config empty.
					if (node != null)
						configure.AppendChild(doc.ImportNode(node, true));
					// save doc file
					doc.Save(stream);
				}
				// Returns true whenever the type has the attribute, even if the format is neither
				// Binary nor Xml and nothing was written.
				return true;
			}
			return false;
		}

		public Object Deserialize(Stream stream, Type type)
		{
			object[] attrs = type.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				// IsXmlFormat leaves the stream at position 0, so both branches read from the
				// start.
				XmlValueCoverterAttribute conver = (XmlValueCoverterAttribute)attrs[0];

				// xml file format
				if (IsXmlFormat(stream))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(stream);
					// Correct Nodes
					XmlNodeList conNode = doc.GetElementsByTagName("config");
					if (conNode != null && conNode.Count > 0)
					{
						XmlNode configure = conNode[0];
						// Only the first child of the first config element is deserialized; if
						// there is none, the method returns null.
						configure = configure.ChildNodes.Count > 0 ? configure.ChildNodes[0] : null;
						if (configure != null)
						{
							return conver.Deserialize(configure);
						}
					}
				}
				// binary file format
				else
				{
					// The buffer is three bytes longer than the stream, so those trailing bytes
					// stay zero; BinDeserialize starts at index 0.
					Byte[] list = new Byte[stream.Length+3];
					stream.Read(list, 0, list.Length);
					int index = 0;
					return conver.BinDeserialize(list, ref index);
				}
			}
			return null;
		}
	}
}
