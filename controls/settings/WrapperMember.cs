using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using utils.resources;
using utils.settings;

namespace controls.settings
{
	/// <summary>
	/// A member of a settings class as the settings editor shows it: a public read/write property, or a
	/// get/set method pair marked with XmlValueCoverter GET_METHOD/SET_METHOD under one key (named as the
	/// getter without its "get" prefix, or by its label where the getter has no such name; without a setter it is
	/// read-only). [HiddenProperty] members are left out.
	/// </summary>
	internal class WrapperMember
	{
		private static Dictionary<Type, List<WrapperMember>> membersByType = new Dictionary<Type, List<WrapperMember>>();

		internal string Name;
		internal Type Type;
		internal MethodInfo Getter;
		internal MethodInfo Setter;
		internal Attribute[] Attributes;
		internal long Order;
		internal int Index;

		/// <summary>
		/// The members of a settings class in the order of their LocalizedDisplayName (the others after them).
		/// </summary>
		internal static List<WrapperMember> GetMembers(Type type)
		{
			lock (membersByType)
			{
				List<WrapperMember> list;
				if (!membersByType.TryGetValue(type, out list))
				{
					list = FindMembers(type);
					membersByType[type] = list;
				}
				return list;
			}
		}

		private static List<WrapperMember> FindMembers(Type type)
		{
			List<WrapperMember> list = new List<WrapperMember>();
			List<string> names = new List<string>();

			// get/set method pairs, by their converter key
			List<string> keys = new List<string>();
			Dictionary<string, MethodInfo> getters = new Dictionary<string, MethodInfo>();
			Dictionary<string, MethodInfo> setters = new Dictionary<string, MethodInfo>();
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				object[] attrs = method.GetCustomAttributes(typeof(XmlValueCoverterAttribute), true);
				if (attrs.Length == 0)
				{
					continue;
				}
				XmlValueCoverterAttribute conv = (XmlValueCoverterAttribute)attrs[0];
				if (!keys.Contains(conv.DisplayKey))
				{
					keys.Add(conv.DisplayKey);
				}
				if (conv.MethodType == XmlValueCoverterAttribute.GET_METHOD && method.GetParameters().Length == 0)
				{
					getters[conv.DisplayKey] = method;
				}
				else if (conv.MethodType == XmlValueCoverterAttribute.SET_METHOD && method.GetParameters().Length == 1)
				{
					setters[conv.DisplayKey] = method;
				}
			}
			foreach (string key in keys)
			{
				MethodInfo getter;
				MethodInfo setter;
				if (!getters.TryGetValue(key, out getter))
				{
					continue;
				}
				setters.TryGetValue(key, out setter);
				if (IsHidden(getter) || (setter != null && IsHidden(setter)))
				{
					continue;
				}
				string name = getter.Name.StartsWith("get") && getter.Name.Length > 3 ? getter.Name.Substring(getter.IsSpecialName ? 4 : 3) : getter.Name; // a property's get_X is the property X
				List<Attribute> attributes = CollectAttributes(getter);
				if (setter != null)
				{
					attributes.AddRange(CollectAttributes(setter));
				}
				if (!HasAttribute(attributes, typeof(DisplayNameAttribute)))
				{
					attributes.Add(new DisplayNameAttribute(ResourceConverter.GetString(key)));
				}
				// a getter the decompiler named (cr, ak...) goes by its label, which the property grid shows when it refuses a value
				foreach (Attribute attribute in attributes)
				{
					if (attribute is DisplayNameAttribute && !getter.Name.StartsWith("get", StringComparison.OrdinalIgnoreCase))
					{
						name = ((DisplayNameAttribute)attribute).DisplayName;
					}
				}
				Add(list, names, name, getter.ReturnType, getter, setter, attributes);
			}

			// public read/write properties
			foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				MethodInfo getter = prop.GetGetMethod();
				MethodInfo setter = prop.GetSetMethod();
				if (getter == null || setter == null || prop.GetIndexParameters().Length > 0 || IsHidden(prop))
				{
					continue;
				}
				List<Attribute> attributes = CollectAttributes(prop);
				if (!HasAttribute(attributes, typeof(DisplayNameAttribute)))
				{
					attributes.Add(new DisplayNameAttribute(ResourceConverter.GetString(prop.Name))); // the property's name is its key
				}
				Add(list, names, prop.Name, prop.PropertyType, getter, setter, attributes);
			}

			list.Sort(CompareOrder);
			return list;
		}

		private static void Add(List<WrapperMember> list, List<string> names, string name, Type type, MethodInfo getter, MethodInfo setter, List<Attribute> attributes)
		{
			if (names.Contains(name))
			{
				return;
			}
			names.Add(name);

			WrapperMember member = new WrapperMember();
			member.Name = name;
			member.Type = type;
			member.Getter = getter;
			member.Setter = setter;
			member.Attributes = attributes.ToArray();
			member.Order = (long)int.MaxValue + 1;
			member.Index = list.Count;
			foreach (Attribute attribute in attributes)
			{
				LocalizedDisplayNameAttribute display = attribute as LocalizedDisplayNameAttribute;
				if (display != null)
				{
					member.Order = display.Order;
				}
			}
			list.Add(member);
		}

		private static int CompareOrder(WrapperMember x, WrapperMember y)
		{
			int result = x.Order.CompareTo(y.Order);
			return result != 0 ? result : x.Index.CompareTo(y.Index);
		}

		private static bool IsHidden(MemberInfo member)
		{
			return member.GetCustomAttributes(typeof(HiddenPropertyAttribute), true).Length > 0;
		}

		internal static bool HasAttribute(IEnumerable<Attribute> attributes, Type type)
		{
			foreach (Attribute attribute in attributes)
			{
				if (type.IsInstanceOfType(attribute))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The member's attributes as the property grid takes them: TypeConverterWrapper becomes TypeConverter,
		/// the serializer's converters are left out.
		/// </summary>
		private static List<Attribute> CollectAttributes(MemberInfo member)
		{
			List<Attribute> list = new List<Attribute>();
			foreach (object attr in member.GetCustomAttributes(true))
			{
				TypeConverterWrapperAttribute wrapper = attr as TypeConverterWrapperAttribute;
				if (wrapper != null)
				{
					list.Add(wrapper.GetTypeConverterAttribute());
				}
				else if (!(attr is XmlValueCoverterAttribute))
				{
					list.Add((Attribute)attr);
				}
			}
			return list;
		}
	}
}
