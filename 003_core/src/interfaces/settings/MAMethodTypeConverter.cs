/*
 * Offers six choices, pairing strings from StringTable with integer values as the Keys and Values
 * of a variant converter.
 */
using controls.settings;
using core.data;
using App.Settings;

namespace interfaces.settings
{
		public class MAMethodTypeConverter : VariantTypeConverter
		{
				public override string[] Keys
				{
						get
						{
								return new string[] {
                    StringTable.DecodeString151(),
                    StringTable.DecodeString152(),
                    StringTable.DecodeString153(),
                    StringTable.DecodeString154(),
                    StringTable.DecodeString155(),
                    StringTable.DecodeString156()
                };
						}
				}

				public override object[] Values
				{
						get
						{
								// Values match Keys by position. They are not consecutive, since
								// the last one is 8, so a value cannot serve as an index into
								// Keys. Both properties build new arrays on every read.
								return new object[] {
                    0,
                    1,
                    2,
                    3,
                    4,
                    8
                };
						}
				}
		}
}
