using System.ComponentModel;
using System.Text;

namespace Engine
{
	/// <summary>
	/// The first settings converter of the after-hour session: the terminal setting it switches (PropertyName, "ConfirmOrderCreate")
	/// and the value that setting takes while the session runs, converted by the setting's own type converter (SessionValue).
	/// </summary>
	partial class FirstResource
	{
		static FirstResource()
		{
			bytes = Encoding.UTF8.GetBytes(bool.TrueString);
		}

		internal static readonly string PropertyName = (string) EncryptedStrings.Text80();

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
