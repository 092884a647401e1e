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

		internal static object ShortText0()
		{
			return encoding.GetString(data, 0, 18);
		}
		#endregion

		static EncryptedStrings()
		{
			data =
				Decrypt(
					new byte[]
						{
							110, 213, 195, 18, 241, 35, 17, 191, 27, 46, 196, 79, 102, 56, 151, 253, 216, 56, 116, 120,
							218, 4, 2, 254, 110, 63, 164, 153, 50, 8, 249, 217, 17, 163, 109, 131, 63, 69, 224, 38, 104, 86,
							190, 211, 42, 222, 213, 219, 52, 16, 200, 249, 163, 15, 86, 109, 146, 74, 107, 49, 233, 41, 19,
							253, 109, 38, 23, 217, 119, 141, 217, 146, 111, 158, 128, 207, 143, 127, 162, 109, 20, 237, 7, 27,
							59, 135, 45, 242, 97, 170, 15, 206, 193, 112, 245, 10, 6, 130, 174, 55, 111, 230, 173, 113, 244, 16,
							44, 174, 13, 237, 158, 249, 252, 19, 240, 211, 181, 189, 95, 7, 125, 37, 144, 168, 216, 248, 232,
							225, 14, 113, 60, 249, 236, 91, 149, 78, 213, 203, 14, 106, 62, 163, 33, 170, 226, 133, 148, 112,
							234, 6, 149, 99, 44, 243, 184, 120, 7, 99, 255, 90, 212, 215, 87, 215, 10, 19, 80, 251, 210, 35, 193,
							80, 212, 196, 90, 67, 227, 204, 212, 88, 82, 183, 215, 197, 58, 203, 63, 95, 90, 193, 228, 190, 134,
							124, 158, 227, 119, 161, 24, 118, 201, 123, 23, 235, 75, 48, 51, 97, 131, 141, 163, 36, 182, 91, 11,
							42, 183, 227, 217, 42, 235, 172, 143, 83, 17, 118, 226, 5, 74, 241, 143, 140, 42, 221, 54, 94, 177,
							21, 3, 24, 53, 123, 161, 236, 130, 46, 129, 246, 126, 236, 13, 74, 67, 228, 55, 252, 202, 174, 96,
							23, 96, 157, 78, 57, 201, 241, 196, 250, 176, 234, 121, 18, 30, 123, 247, 225, 9, 66, 114, 198, 48,
							35, 35, 159, 173, 220, 195, 103, 162, 208, 57, 51, 159, 146, 171, 112, 150, 60, 98, 165, 44, 195,
							21, 72
						});
			encoding = Encoding.Unicode;
		}

		internal static byte[] Decrypt(byte[] encrypted)
		{
			ICryptoTransform decryptor = CreateCipher().CreateDecryptor();
			return decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
		}

		internal static TripleDESCryptoServiceProvider CreateCipher()
		{
			TripleDESCryptoServiceProvider cipher =
				new TripleDESCryptoServiceProvider();
			cipher.Key = Encoding.ASCII.GetBytes("KEY-PLACEHOLDER-24-BYTES");
			cipher.IV = Encoding.ASCII.GetBytes("IV-PLACE");
			return cipher;
		}
	}
}
