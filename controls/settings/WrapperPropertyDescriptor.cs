using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace controls.settings
{
	/// <summary>
	/// A property of a Wrapper: reads and writes a member of its settings object. A member without a
	/// category is listed under the name of its settings object.
	/// </summary>
	internal class WrapperPropertyDescriptor : PropertyDescriptor
	{
		private Wrapper owner;
		private WrapperMember member;

		internal WrapperPropertyDescriptor(Wrapper owner, WrapperMember member, string title)
			: base(member.Name, WithCategory(member.Attributes, title))
		{
			this.owner = owner;
			this.member = member;
		}

		private static Attribute[] WithCategory(Attribute[] attributes, string title)
		{
			if (WrapperMember.HasAttribute(attributes, typeof(CategoryAttribute)))
			{
				return attributes;
			}
			List<Attribute> list = new List<Attribute>(attributes);
			list.Add(new CategoryAttribute(title));
			return list.ToArray();
		}

		public override Type ComponentType
		{
			get { return owner.GetType(); }
		}

		public override Type PropertyType
		{
			get { return member.Type; }
		}

		public override bool IsReadOnly
		{
			get { return member.Setter == null || Attributes.Contains(ReadOnlyAttribute.Yes); }
		}

		public override object GetValue(object component)
		{
			return member.Getter.Invoke(Wrapper.GetObject(owner), null);
		}

		public override void SetValue(object component, object value)
		{
			member.Setter.Invoke(Wrapper.GetObject(owner), new object[] { value });
			OnValueChanged(component, EventArgs.Empty);
		}

		/// <summary>
		/// A member with a DefaultValue can be reset to it.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			DefaultValueAttribute def = (DefaultValueAttribute)Attributes[typeof(DefaultValueAttribute)];
			return def != null && !IsReadOnly && !Equals(def.Value, GetValue(component));
		}

		public override void ResetValue(object component)
		{
			DefaultValueAttribute def = (DefaultValueAttribute)Attributes[typeof(DefaultValueAttribute)];
			SetValue(component, def.Value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return CanResetValue(component);
		}

		/// <summary>
		/// The properties that carry all the attributes asked for (an attribute at its default value also
		/// matches a property without it, as BrowsableAttribute.Yes does).
		/// </summary>
		internal static PropertyDescriptorCollection Filter(PropertyDescriptorCollection properties, Attribute[] attributes)
		{
			if (attributes == null || attributes.Length == 0)
			{
				return properties;
			}
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in properties)
			{
				bool match = true;
				foreach (Attribute attribute in attributes)
				{
					if (!property.Attributes.Contains(attribute))
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					list.Add(property);
				}
			}
			return new PropertyDescriptorCollection(list.ToArray(), true);
		}
	}
}
