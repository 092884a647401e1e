using System.ComponentModel;
using System.Text;

namespace Engine
{
	/// <summary>
	/// The second settings converter of the after-hour session: the terminal setting it switches (PropertyName, "ConfirmOrderChange")
	/// and the value that setting takes while the session runs, converted by the setting's own type converter (SessionValue).
	/// </summary>
	partial class SecondResource
	{
		static SecondResource()
		{
			bytes = Encoding.UTF8.GetBytes(bool.TrueString);
		}

		internal static readonly string PropertyName = (string) EncryptedStrings.Text116();

		internal static object SessionValue(TypeConverter converter)
		{
			if (instance == null)
			{
				instance = converter.ConvertFromInvariantString(Encoding.UTF8.GetString(bytes));
			}

			return instance;
		}
	}
}
