using System.ComponentModel;
using System.Text;

namespace Engine
{
	/// <summary>
	/// The third settings converter of the after-hour session: the terminal setting it switches (bg, "ConfirmOpenPosition")
	/// and the value that setting takes while the session runs, converted by the setting's own type converter (al).
	/// </summary>
	partial class ThirdResource
	{
		static ThirdResource()
		{
			bytes = Encoding.UTF8.GetBytes(bool.TrueString);
		}

		internal static readonly string bg = (string) EncryptedStrings.Text260();

		internal static object al(TypeConverter converter)
		{
			if (instance == null)
			{
				instance = converter.ConvertFromInvariantString(Encoding.UTF8.GetString(bytes));
			}

			return instance;
		}
	}
}
