// Stand-in for the Interior (background) of an Excel Range, part of the Excel stand-in (see Application.cs).
namespace Excel
{
	public class Interior
	{
		private Range range;

		internal Interior(Range range)
		{
			this.range = range;
		}

		public object Color
		{
			get { return range.Get("Interior.Color"); }
			set { range.Set("Interior.Color", value); }
		}
	}
}
