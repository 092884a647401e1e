// Stand-in for one Border of an Excel Range, part of the Excel stand-in (see Application.cs).
namespace Excel
{
	public class Border
	{
		private Range range;
		private int index;

		internal Border(Range range, int index)
		{
			this.range = range;
			this.index = index;
		}

		public object LineStyle
		{
			get { return range.Get("Borders(" + index + ").LineStyle"); }
			set { range.Set("Borders(" + index + ").LineStyle", value); }
		}
	}
}
