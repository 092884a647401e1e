/*
 * Offers the LabelKeys keys as a setting's choices, each mapped to its position, so the stored
 * value is the index 0 to n-1.
 */
namespace App.Charting
{
	using controls.settings;

	internal class ChartVariantConverter : VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				return LabelKeys.Keys;
			}
		}

		public override object[] Values
		{
			get
			{
				object[] assets = new object[LabelKeys.Keys.Length];

				for (int i = 0; i < assets.Length; i++)
				{
					assets[i] = i;
				}

				return assets;
			}
		}
	}
}
