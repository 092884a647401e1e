using System;

namespace utils.settings
{
	/// <summary>
	/// File format of Serializer.Serialize.
	/// </summary>
	public enum ConfigFormat
	{
		Binary,
		Xml,
		Default = Xml
	}
}
