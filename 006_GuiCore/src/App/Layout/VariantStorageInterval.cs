namespace App.Layout
{
	/// <summary>
	/// How long a stored history is kept (the three values ThreeValueTypeConverter offers)
	/// </summary>
	internal enum VariantStorageInterval
	{
		Day,
		Week,
		Month
	}
}
