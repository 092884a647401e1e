namespace App.Charting
{
	using Panels;

	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using interfaces;
	using utils;
	using controls.settings;
	using utils.settings;
	using utils.resources;

	internal class ChartConstants
	{
		internal const int OptionOne = 1;
		internal const int OptionZero = 0;
		internal const int ModeZero = 0;
		internal const int ModeOne = 1;
		internal const int OptionThree = 3;
		internal const int OptionTwo = 2;
		internal const int OptionFour = 4;
		internal const int OptionFive = 5;
		internal const int OptionSix = 6;
		internal const int OptionTen = 10;
	}
}
