using System;
using System.ComponentModel;

namespace controls.settings
{
	/// <summary>
	/// The TypeConverter of a settings member; it may stand on get/set methods, where
	/// TypeConverterAttribute can't. The settings editor gives it to the member's property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public class TypeConverterWrapperAttribute : Attribute
	{
		private Type converterType;

		public TypeConverterWrapperAttribute(Type converterType)
		{
			this.converterType = converterType;
		}

		public TypeConverterAttribute GetTypeConverterAttribute()
		{
			return new TypeConverterAttribute(converterType);
		}
	}
}
