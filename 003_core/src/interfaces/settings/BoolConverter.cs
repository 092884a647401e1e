/*
 * Converts booleans to and from display strings for settings. The base class uses bool.ToString,
 * giving "True" and "False". The nested subclasses override True and False with localized pairs
 * from the resource converter: Yes/No, On/Off, Enabled/Disabled, Active/Inactive and Show/Hide.
 * ConvertFrom and ConvertTo both go through the virtual True and False, so a subclass changes both
 * directions by overriding only those two properties.
 */
using System;
using System.Text;
using utils.settings;
using System.ComponentModel;
using System.Globalization;
using controls.settings;
using msg = utils.resources.ResourceConverter;

namespace interfaces.settings
{
		public class BoolConverter : System.ComponentModel.BooleanConverter
		{
				virtual public string True
				{
						get { return true.ToString(); }
				}

				virtual public string False
				{
						get { return false.ToString(); }
				}

				#region Yes/No Enum Converter

				public class YesNoConverter : BoolConverter
				{
						override public string True
						{
								get { return msg.GetString("YES"); }
						}

						override public string False
						{
								get { return msg.GetString("NO"); }
						}
				}

				#endregion

				#region On/Off Enum Converter

				public class OnOffConverter : BoolConverter
				{
						override public string True
						{
								get { return msg.GetString("ON"); }
						}

						override public string False
						{
								get { return msg.GetString("OFF"); }
						}
				}

				#endregion

				#region Enabled/Disabled Enum Converter

				public class BoolEnabledConverter : BoolConverter
				{
						public override string True
						{
								get { return msg.GetString("ENABLED"); }
						}

						public override string False
						{
								get { return msg.GetString("DISABLED"); }
						}
				}

				#endregion

				#region Active/Non Active Enum Converter

				public class BoolActiveConverter : BoolConverter
				{
						public override string True
						{
								get { return msg.GetString("ACTIVE"); }
						}

						public override string False
						{
								get { return msg.GetString("INACTIVE"); }
						}
				}

				#endregion

				#region Show/Hide Enum Converter

				public class BoolVisibleConverter : BoolConverter
				{
						public override string True
						{
								get { return msg.GetString("SHOW"); }
						}

						public override string False
						{
								get { return msg.GetString("HIDE"); }
						}
				}

				#endregion

				public override object ConvertFrom(ITypeDescriptorContext context, 
					CultureInfo culture, object value)
				{
						// Uses ordinal, case-sensitive equality, so any other string, including a
						// differently cased one or null, yields false. A value that is not a
						// string throws InvalidCastException at the cast.
						return (string)value == True;
				}

				public override object ConvertTo(ITypeDescriptorContext context, 
					CultureInfo culture, object value, Type destinationType)
				{
						// Ignores culture and destinationType and always returns one of the two
						// strings. A value that is not a boxed bool throws on the unboxing cast.
						if((bool)value)
								return True;
						return False;
				}
		}
}
