using System;

namespace utils.settings
{
	/// <summary>
	/// An object whose state is kept in a settings object.
	/// </summary>
	public interface ISettable
	{
		ICloneable Settings { get; set; }

		/// <summary>
		/// True if the settings object belongs to this object.
		/// </summary>
		bool CheckSettings(ICloneable settings);
	}
}
