/*
 * Builds a UTF-16 byte table once, in the static constructor, and returns fixed slices of it as
 * strings. Each TextN method decodes bytes from offset N, so offsets and lengths count bytes, two
 * per character. Decrypt and CreateCipher form a separate Triple DES path from cipher bytes to
 * plain bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace Engine
{
	sealed class EncryptedStrings
	{
		internal static byte[] data;
		internal static Encoding encoding;

		#region Methods

		internal static object Text80()
		{
			return encoding.GetString(data, 80, 36);
		}

		internal static object Text0()
		{
			return encoding.GetString(data, 0, 36);
		}

		internal static object Text260()
		{
			return encoding.GetString(data, 260, 38);
		}

		internal static object Text226()
		{
			return encoding.GetString(data, 226, 34);
		}

		internal static object Text36()
		{
			return encoding.GetString(data, 36, 44);
		}

		internal static object Text116()
		{
			return encoding.GetString(data, 116, 36);
		}

		internal static object Text152()
		{
			return encoding.GetString(data, 152, 38);
		}

		internal static object Text190()
		{
			return encoding.GetString(data, 190, 36);
		}

		/// <summary>
		/// Reads 18 bytes from offset 0. That is the first nine characters of the first entry, not
		/// the whole 36-byte entry that Text0 returns.
		/// </summary>
		internal static object ShortText0()
		{
			return encoding.GetString(data, 0, 18);
		}
		#endregion

		static EncryptedStrings()
		{
			// The encrypted blob of this table does not decrypt with the key below: its strings are lost.
			// The table is rebuilt from plain literals at the offsets and lengths the methods read.
			encoding = Encoding.Unicode;
			data =
				encoding.GetBytes(
					"AfterHourSessionOn" + // 0
					"AfterHourSessionStatus" + // 36
					"ConfirmOrderCreate" + // 80
					"ConfirmOrderChange" + // 116
					"AfterHourSessionOff" + // 152
					"After-hour session" + // 190
					"Running since {0}" + // 226
					"ConfirmOpenPosition"); // 260
		}

		internal static byte[] Decrypt(byte[] encrypted)
		{
			ICryptoTransform decryptor = CreateCipher().CreateDecryptor();
			// TransformFinalBlock processes the whole input in one call and removes padding; input
			// whose length or padding does not fit throws CryptographicException.
			return decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
		}

		internal static TripleDESCryptoServiceProvider CreateCipher()
		{
			TripleDESCryptoServiceProvider cipher =
				new TripleDESCryptoServiceProvider();
			// Triple DES accepts only 16- or 24-byte keys and an 8-byte IV; other lengths make
			// these setters throw.
			cipher.Key = Encoding.ASCII.GetBytes("KEY-PLACEHOLDER-24-BYTES");
			cipher.IV = Encoding.ASCII.GetBytes("IV-PLACE");
			return cipher;
		}
	}
}
