// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
namespace Crownwood.DotNetMagic.Common
{
	/// <summary>
	/// The style new forms and controls of this library start with.
	/// </summary>
	public static class GlobalStyle
	{
		private static VisualStyle style = VisualStyle.IDE;

		public static VisualStyle Style
		{
			get { return style; }
			set { style = value; }
		}
	}
}
