namespace App.Charting
{
	using controls.settings;
	using utils.settings;

	[Settings("lhs", typeof(ScaleSettings))]
	[ClassConverter("lhs", typeof(ScaleSettings))]
	internal class ScaleSettings : SettingsBase
	{
		private double scaleFactor;

		[LocalizedDisplayName(7, "LevelPrice")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("LevelPrice", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetLevelPrice()
		{
			return scaleFactor;
		}

		[XmlValueCoverter("LevelPrice", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetLevelPrice(double value)
		{
			scaleFactor = value;
		}

		internal double Price
		{
			get { return scaleFactor; }
			set { scaleFactor = value; }
		}
	}
}
