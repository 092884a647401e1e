/*
 * XML value converter attribute bound to SeriesObject, built from a display key and a method type.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using utils.settings;


namespace interfaces.settings
{
	public class SeriesValueConverter: XmlValueCoverterAttribute 
	{
		#region IXmlValueCoverter Members

		public override object Deserialize(XmlNode xmlNode) {
			return null;
		}

		public override XmlNode Serialize(object value) {
			return null;
		}

		#endregion

		public SeriesValueConverter(string displayIndex, int methodType) 
			: base(displayIndex, typeof(SeriesObject), methodType) {

		}

		/// <summary>
		/// Looks up the (string, int) constructor on the runtime type and passes the current
		/// DisplayKey and MethodType, so an emitted member gets an equal attribute; a subclass must
		/// declare that constructor too.
		/// </summary>
		public override CustomAttributeBuilder GetAttrBuilder() {
			ConstructorInfo ci = this.GetType().GetConstructor(
				new Type[] {typeof(string), typeof(int)});
			return new CustomAttributeBuilder(ci, new object[] {DisplayKey, this.MethodType});
		}
	}

}
