namespace App.Charting
{
	using guicore.hotkeys;

	internal partial class HotKeys
	{
		private static HotKeys instance;

		internal HotKeys()
		{
			CreateHotKeys();
			RegisterHotKeys();
		}

		private HotKey chartCategory;

		private HotKey chartTypeCategory;

		internal HotKey HotKey03;

		private HotKey drawingToolsCategory;

		internal HotKey HotKey05;

		internal HotKey HotKey06;

		internal HotKey HotKey07;

		internal HotKey HotKey08;

		internal HotKey HotKey09;

		internal HotKey HotKey10;

		internal HotKey HotKey11;

		internal HotKey HotKey12;

		internal HotKey HotKey13;

		internal HotKey HotKey14;

		internal HotKey HotKey15;

		internal HotKey HotKey16;

		internal HotKey HotKey17;

		internal HotKey HotKey18;

		internal HotKey HotKey19;

		internal HotKey HotKey20;

		internal HotKey HotKey21;

		internal HotKey HotKey22;

		internal HotKey HotKey23;

		internal HotKey HotKey24;

		internal HotKey HotKey25;

		internal HotKey HotKey26;

		internal HotKey HotKey27;

		internal HotKey HotKey28;

		internal HotKey HotKey29;

		internal HotKey HotKey30;

		internal HotKey HotKey31;

		internal HotKey HotKey32;

		internal HotKey HotKey33;

		internal HotKey HotKey34;

		internal HotKey HotKey35;

		internal HotKey HotKey36;

		internal HotKey HotKey37;
	}
}
