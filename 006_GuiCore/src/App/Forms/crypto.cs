/*
 * Decrypts byte arrays with Triple DES, building a new provider on each call from a fixed 24-byte
 * key and 8-byte IV.
 */
using System.Security.Cryptography;

namespace App.Forms
{
	internal sealed partial class StringTable
	{
		internal static byte[] DecryptBytes(byte[] data)
		{
			// The whole array is decrypted in one call under the default CBC mode and PKCS7
			// padding, so a wrong length or bad padding throws CryptographicException.
			return (StringTable.CreateProvider() as TripleDESCryptoServiceProvider).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
		}
		internal static object CreateProvider()
		{
			TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
			provider.Key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };
			provider.IV = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
			return provider;
		}
	}
}
