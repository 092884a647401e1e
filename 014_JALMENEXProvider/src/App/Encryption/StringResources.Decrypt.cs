using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.Encryption {
    internal sealed partial class StringResources {
        /// <summary>
        /// Decrypts the whole buffer in one call. Its length must be a multiple of 8 bytes with
        /// valid padding, or it throws.
        /// </summary>
        internal static byte[] Decrypt ( byte[] data ) {
            return ((TripleDESCryptoServiceProvider)CreateProvider()).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
        }
        internal static object CreateProvider() {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            // A 24-byte key selects three-key TripleDES. The 8-byte IV matches the block size.
            provider.Key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
            provider.IV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            return provider;
        }
    }
}
