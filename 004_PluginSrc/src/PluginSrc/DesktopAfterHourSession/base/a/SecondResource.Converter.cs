using System.ComponentModel;
using System.Text;

namespace Engine
{
	/// <summary>
	/// The second settings converter of the after-hour session: the terminal setting it switches (bf, "ConfirmOrderChange")
	/// and the value that setting takes while the session runs, converted by the setting's own type converter (ai).
	/// </summary>
	partial class SecondResource
	{
		static SecondResource()
		{
			bytes = Encoding.UTF8.GetBytes(bool.TrueString);
		}

		internal static readonly string bf = (string) EncryptedStrings.Text116();

		internal static object ai(TypeConverter converter)
		{
			if (instance == null)
			{
				instance = converter.ConvertFromInvariantString(Encoding.UTF8.GetString(bytes));
			}

			return instance;
		}
	}
}
