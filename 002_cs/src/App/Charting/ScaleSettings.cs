/*
 * Settings of a horizontal level holding a single price. The price is edited and saved as
 * LevelPrice through the accessor pair and read by code through Price; the name, colour and line
 * values come from SettingsBase.
 */
namespace App.Charting
{
	using controls.settings;
	using utils.settings;

	[Settings("lhs", typeof(ScaleSettings))]
	[ClassConverter("lhs", typeof(ScaleSettings))]
	internal class ScaleSettings : SettingsBase
	{
		private double price;

		[LocalizedDisplayName(7, "LevelPrice")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("LevelPrice", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetLevelPrice()
		{
			return price;
		}

		[XmlValueCoverter("LevelPrice", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetLevelPrice(double value)
		{
			price = value;
		}

		internal double Price
		{
			get { return price; }
			set { price = value; }
		}
	}
}
