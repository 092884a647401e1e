/*
 * Supplies two fixed keys for a variant type converter, each matched by position to
 * Const.VALUE_GTC or Const.VALUE_DAY.
 */
using core;
using controls.settings;
using utils.resources;

namespace App.Converters
{
	internal class ValueTypeConverter:VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				// A fresh array on every read; keep its order in step with Values.
				return new string[]{	StringTable.FirstActionKey(),
										StringTable.SecondActionKey()};
			}
        }

        public override object[] Values
        {
            get
            {
                return new object[]{	Const.VALUE_GTC,
									Const.VALUE_DAY};

            }
        }

	}
}
