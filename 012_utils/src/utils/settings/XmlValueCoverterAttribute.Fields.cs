using System;
using System.Reflection;

namespace utils.settings {
	public partial class XmlValueCoverterAttribute {
		#region xml names
		/// <summary>
		/// Attribute of a node holding the display key (Serializer.IsClassNode reads it).
		/// </summary>
		public const string ATR_KEY = "DisplayKey";
		/// <summary>
		/// Attribute of a node holding the value; on a node of a class or an array it marks null.
		/// </summary>
		public const string ATR_VALUE = "Value";
		/// <summary>
		/// Element name of a serialized value.
		/// </summary>
		protected const string node_element_name = "property";
		#endregion

		/// <summary>
		/// Types of the settings classes.
		/// </summary>
		public static class AdditionalTypes {
			/// <summary>
			/// Returns the first base of a type that is not built at run time (Reflection.Emit), the type itself if it is not.
			/// </summary>
			public static Type ConvertTypeTopBase(Type type) {
				while (type != null && type.Assembly.IsDynamic) {
					type = type.BaseType;
				}
				return type;
			}
		}
	}
}
