using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// What the settings editor's property grid shows of a settings object: the members of its class
	/// (see WrapperMember), named, described, grouped and converted by the Localized* and
	/// TypeConverterWrapper attributes. A wrapper is an instance of a class made for the settings class:
	/// it has a public property per member and a private field "settings" holding the settings object,
	/// so type converters and editors can read a member of context.Instance by its property name, or the
	/// settings object by that field or by Wrapper.GetObject(context.Instance).
	/// </summary>
	public class Wrapper : ICustomTypeDescriptor
	{
		private static ModuleBuilder module;
		private static Dictionary<Type, Type> wrapperTypes = new Dictionary<Type, Type>();

		private object target;
		private List<WrapperMember> members;
		private PropertyDescriptorCollection properties;

		protected Wrapper(object target)
		{
			this.target = target;
			this.members = WrapperMember.GetMembers(target.GetType());
		}

		/// <summary>
		/// The wrapper of a settings object.
		/// </summary>
		internal static Wrapper Create(object settings)
		{
			return (Wrapper)Activator.CreateInstance(GetWrapperType(settings.GetType()), new object[] { settings });
		}

		/// <summary>
		/// The settings object behind a property grid's instance (the instance itself when it is not a wrapper).
		/// </summary>
		public static object GetObject(object instance)
		{
			Wrapper wrapper = instance as Wrapper;
			return wrapper != null ? wrapper.target : instance;
		}

		/// <summary>
		/// Name of the settings object: the resource string of its [Settings] key, else its ToString().
		/// </summary>
		internal static string GetTitle(object settings)
		{
			object[] attrs = settings.GetType().GetCustomAttributes(typeof(SettingsAttribute), true);
			if (attrs.Length > 0)
			{
				return ResourceConverter.GetString(((SettingsAttribute)attrs[0]).Id);
			}
			return settings.ToString();
		}

		protected object GetMemberValue(int index)
		{
			return members[index].Getter.Invoke(target, null);
		}

		protected void SetMemberValue(int index, object value)
		{
			WrapperMember member = members[index];
			if (member.Setter == null)
			{
				throw new InvalidOperationException(member.Name);
			}
			member.Setter.Invoke(target, new object[] { value });
		}

		internal PropertyDescriptorCollection Properties
		{
			get
			{
				if (properties == null)
				{
					string title = GetTitle(target);
					PropertyDescriptor[] list = new PropertyDescriptor[members.Count];
					for (int i = 0; i < members.Count; i++)
					{
						list[i] = new WrapperPropertyDescriptor(this, members[i], title);
					}
					properties = new PropertyDescriptorCollection(list, true);
				}
				return properties;
			}
		}

		/// <summary>
		/// The wrapper class of a settings class: a constructor (object settings) storing it in the field
		/// "settings" and in the base, and a property per member calling GetMemberValue/SetMemberValue.
		/// Members of a type the wrapper's assembly can't see are typed object.
		/// </summary>
		private static Type GetWrapperType(Type settingsType)
		{
			lock (wrapperTypes)
			{
				Type wrapperType;
				if (wrapperTypes.TryGetValue(settingsType, out wrapperType))
				{
					return wrapperType;
				}
				if (module == null)
				{
					AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("controls.settings.Wrappers"), AssemblyBuilderAccess.Run);
					module = assembly.DefineDynamicModule("controls.settings.Wrappers");
				}

				TypeBuilder builder = module.DefineType("Wrapper" + wrapperTypes.Count + "_" + settingsType.Name, TypeAttributes.Public | TypeAttributes.Class, typeof(Wrapper));
				FieldBuilder field = builder.DefineField("settings", typeof(object), FieldAttributes.Private);

				ConstructorBuilder ctor = builder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { typeof(object) });
				ILGenerator il = ctor.GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Call, typeof(Wrapper).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(object) }, null));
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Stfld, field);
				il.Emit(OpCodes.Ret);

				MethodInfo getValue = typeof(Wrapper).GetMethod("GetMemberValue", BindingFlags.NonPublic | BindingFlags.Instance);
				MethodInfo setValue = typeof(Wrapper).GetMethod("SetMemberValue", BindingFlags.NonPublic | BindingFlags.Instance);
				MethodAttributes accessor = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig;
				List<WrapperMember> members = WrapperMember.GetMembers(settingsType);
				for (int i = 0; i < members.Count; i++)
				{
					Type type = members[i].Type.IsVisible ? members[i].Type : typeof(object);
					PropertyBuilder property = builder.DefineProperty(members[i].Name, PropertyAttributes.None, type, null);

					MethodBuilder get = builder.DefineMethod("get_" + members[i].Name, accessor, type, Type.EmptyTypes);
					il = get.GetILGenerator();
					il.Emit(OpCodes.Ldarg_0);
					il.Emit(OpCodes.Ldc_I4, i);
					il.Emit(OpCodes.Call, getValue);
					il.Emit(OpCodes.Unbox_Any, type);
					il.Emit(OpCodes.Ret);
					property.SetGetMethod(get);

					MethodBuilder set = builder.DefineMethod("set_" + members[i].Name, accessor, null, new Type[] { type });
					il = set.GetILGenerator();
					il.Emit(OpCodes.Ldarg_0);
					il.Emit(OpCodes.Ldc_I4, i);
					il.Emit(OpCodes.Ldarg_1);
					if (type.IsValueType)
					{
						il.Emit(OpCodes.Box, type);
					}
					il.Emit(OpCodes.Call, setValue);
					il.Emit(OpCodes.Ret);
					property.SetSetMethod(set);
				}

				wrapperType = builder.CreateType();
				wrapperTypes[settingsType] = wrapperType;
				return wrapperType;
			}
		}

		#region ICustomTypeDescriptor Members

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(target, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(target, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(target, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return Properties.Count > 0 ? Properties[0] : null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return EventDescriptorCollection.Empty;
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return EventDescriptorCollection.Empty;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return Properties;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return WrapperPropertyDescriptor.Filter(Properties, attributes);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion
	}
}
