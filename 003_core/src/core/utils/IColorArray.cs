using System.Collections.Generic;
using System.Drawing;

namespace core.utils
{
	/// <summary>
	/// A growing array of Color values (series data).
	/// </summary>
	public interface IColorArray
	{
		Color this[int index] { get; set; }
		int Count { get; set; }
		Color LastValue { get; set; }
		void Add(Color value);
		void AddRange(List<Color> values);
		void AddRange(Color[] values);
		void Insert(int index, Color value);
		void Clear();
		Color GetLastSeriesValue(out int index);
	}
}
