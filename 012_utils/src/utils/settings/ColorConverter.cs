/*
 * Converts Color setting values to and from the binary and XML forms the base converter handles
 * for int, by storing the colour's packed ARGB integer.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using utils;
using utils.net;

namespace utils.settings
{
	/// <summary>
	/// атрибут сеттера цвета
	/// </summary>
	public class ColorConverterAttribute: XmlValueCoverterAttribute
	{
		public override object BinDeserialize( byte[] byteBuffer, ref int offset ){
			int vTmpValue = ( int )base.BinDeserialize( byteBuffer, ref offset );
			// Zero reads back as Color.Empty, and both Empty and fully transparent black write as
			// 0, so either comes back as Empty.
			if ( vTmpValue != 0 ){
				return Color.FromArgb( vTmpValue );
			} else {
				return Color.Empty;
			}
		}

		public override void BinSerialize( List<byte> byteBuffer, object value ){
			// ToArgb packs alpha, red, green and blue into one int; opaque red gives 0xFFFF0000, a
			// negative value.
			int vTmpValue = ( ( Color )value ).ToArgb();
			base.BinSerialize( byteBuffer, vTmpValue );
		}

		public override object Deserialize( XmlNode xmlNode ){
			int vTmpValue = ( int )base.Deserialize( xmlNode );
			if ( vTmpValue != 0 ){
				return Color.FromArgb( vTmpValue );
			} else {
				return Color.Empty;
			}
		}

		public override XmlNode Serialize( object value ){
			int vTmpValue = ( ( Color )value ).ToArgb();
			return base.Serialize( vTmpValue );
		}

		public override Type ObjectType {
			get { return typeof( Color ); }
		}

		/// <summary>
		/// The base is given int as the stored type, while ObjectType reports Color.
		/// </summary>
		public ColorConverterAttribute( string displayName, int methodType ) : base( displayName, typeof( int ), methodType ){
		}

		public ColorConverterAttribute( string displayName ) : base( displayName, typeof( int ), 0 ){}

		/// <summary>
		/// Recreates this attribute on emitted types through the (string, int) constructor, so that
		/// signature must keep existing.
		/// </summary>
		public override CustomAttributeBuilder GetAttrBuilder(){
			return new CustomAttributeBuilder( this.GetType().GetConstructor( new Type[] { typeof( string ), typeof( int ) } ),
			  new object[]{ DisplayKey, MethodType }
			);
		}
	}
}
