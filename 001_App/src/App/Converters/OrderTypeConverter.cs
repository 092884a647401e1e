using core;
using controls.settings;

namespace App.Converters
{
	/// <summary>
	/// The pending order types an alert places: limit and stop, named as the core names them.
	/// </summary>
	class OrderTypeConverter : VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				return new string[] { Const.OrderTypeName(Const.VALUE_LIMIT), Const.OrderTypeName(Const.VALUE_STOP) };
			}
		}

		public override object[] Values
		{
			get
			{
				return new object[] { Const.VALUE_LIMIT, Const.VALUE_STOP };
			}
		}
	}
}
