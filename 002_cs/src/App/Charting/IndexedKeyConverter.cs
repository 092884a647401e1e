/*
 * Turns the marker-image setting into a choice of indexes. There is one value per picture in
 * ColorSwatchSettings.Images, and the index itself is the displayed key, for example "0" and "1"
 * for two pictures.
 */
namespace App.Charting
{
	using controls.settings;

	internal class IndexedKeyConverter : VariantTypeConverter
	{
		public override object[] Values
		{
			get
			{
				object[] length = new object[ColorSwatchSettings.Images.Length];

				for (int i = 0; i < length.Length; i++)
				{
					length[i] = i;
				}

				return length;
			}
		}

		public override string[] Keys
		{
			get
			{
				string[] tables = new string[ColorSwatchSettings.Images.Length];

				for (int i = 0; i < tables.Length; i++)
				{
					tables[i] = i.ToString();
				}

				return tables;
			}
		}
	}
}
