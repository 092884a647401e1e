// Stand-in for the Font of an Excel Range, part of the Excel stand-in (see Application.cs).
namespace Excel
{
	public class Font
	{
		private Range range;

		internal Font(Range range)
		{
			this.range = range;
		}

		public object Bold
		{
			get { return range.Get("Font.Bold"); }
			set { range.Set("Font.Bold", value); }
		}

		public object Italic
		{
			get { return range.Get("Font.Italic"); }
			set { range.Set("Font.Italic", value); }
		}

		public object Underline
		{
			get { return range.Get("Font.Underline"); }
			set { range.Set("Font.Underline", value); }
		}

		public object Color
		{
			get { return range.Get("Font.Color"); }
			set { range.Set("Font.Color", value); }
		}
	}
}
