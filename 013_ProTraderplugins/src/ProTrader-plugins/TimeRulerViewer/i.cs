using System.Text;
using System.Security.Cryptography;

namespace Indicators
{
    internal sealed class StringResources
    {
        internal static byte[] encryptedData;

        internal static System.Text.Encoding textEncoding;

        internal static string LoadingProviderName()
        {
            return textEncoding.GetString(encryptedData, 0, 42);
        }

        internal static string NewDataProviderName()
        {
            return textEncoding.GetString(encryptedData, 292, 30);
        }

        internal static string ChainedName()
        {
            return textEncoding.GetString(encryptedData, 136, 4);
        }

        internal static string ChainedDescription()
        {
            return textEncoding.GetString(encryptedData, 120, 44);
        }

        internal static string ChainedToStringPrefix()
        {
            return textEncoding.GetString(encryptedData, 42, 6);
        }

        internal static string ChainedToStringFallback()
        {
            return textEncoding.GetString(encryptedData, 42, 4);
        }

        internal static string PriceName()
        {
            return textEncoding.GetString(encryptedData, 164, 20);
        }

        internal static string PriceDescription()
        {
            return textEncoding.GetString(encryptedData, 554, 60);
        }

        internal static string PriceToStringPrefix()
        {
            return textEncoding.GetString(encryptedData, 322, 24);
        }

        internal static string PriceToStringFallback()
        {
            return textEncoding.GetString(encryptedData, 98, 22);
        }

        internal static string SettingsCaption()
        {
            return textEncoding.GetString(encryptedData, 392, 44);
        }

        internal static string SettingsTooltip()
        {
            return textEncoding.GetString(encryptedData, 436, 48);
        }

        internal static string ErrorMessage()
        {
            return textEncoding.GetString(encryptedData, 346, 46);
        }

        internal static string DifferenceName()
        {
            return textEncoding.GetString(encryptedData, 64, 10);
        }

        internal static string DifferenceDescription()
        {
            return textEncoding.GetString(encryptedData, 48, 50);
        }

        internal static string DefaultCategory()
        {
            return textEncoding.GetString(encryptedData, 258, 34);
        }

        internal static string WatermarkText()
        {
            return textEncoding.GetString(encryptedData, 184, 74);
        }

        internal static string DifferenceSignature()
        {
            return textEncoding.GetString(encryptedData, 66, 8);
        }

        internal static string DifferenceDetails()
        {
            return textEncoding.GetString(encryptedData, 484, 70);
        }

        static StringResources()
        {
            encryptedData = DecryptBytes(new byte[] { 26, 18, 109, 153, 254, 146, 163, 52, 225, 200, 102, 157, 126, 143, 152, 3, 58, 20, 85, 134, 53, 139, 59, 62, 147, 130, 238, 58, 121, 227, 166, 187, 132, 21, 36, 93, 140, 89, 37, 1, 200, 207, 1, 188, 84, 84, 144, 6, 63, 234, 65, 226, 1, 7, 22, 114, 43, 55, 116, 206, 15, 46, 251, 107, 22, 212, 222, 7, 165, 233, 67, 170, 177, 222, 20, 206, 113, 29, 122, 47, 89, 137, 126, 57, 90, 49, 75, 128, 134, 13, 130, 87, 241, 8, 234, 24, 214, 129, 109, 160, 119, 73, 94, 147, 151, 215, 139, 167, 11, 161, 69, 33, 187, 124, 143, 129, 45, 48, 125, 229, 111, 203, 209, 46, 130, 164, 115, 41, 36, 144, 8, 159, 62, 197, 205, 129, 194, 4, 237, 192, 7, 57, 50, 167, 56, 33, 2, 78, 80, 223, 109, 17, 73, 154, 249, 202, 45, 168, 114, 35, 61, 189, 123, 35, 151, 57, 102, 40, 173, 223, 142, 165, 254, 168, 51, 152, 234, 241, 246, 232, 140, 129, 224, 104, 203, 143, 71, 213, 17, 252, 226, 80, 116, 163, 212, 36, 97, 20, 30, 156, 110, 153, 237, 42, 55, 122, 241, 78, 247, 240, 1, 153, 50, 51, 32, 48, 82, 220, 118, 54, 157, 19, 245, 76, 76, 254, 169, 192, 151, 182, 249, 219, 220, 159, 28, 253, 169, 233, 131, 2, 83, 248, 212, 108, 206, 141, 42, 122, 156, 159, 215, 169, 190, 208, 147, 223, 30, 189, 91, 205, 138, 60, 253, 177, 118, 37, 240, 92, 183, 52, 50, 25, 44, 72, 158, 17, 97, 110, 234, 222, 93, 4, 145, 230, 191, 180, 179, 194, 136, 219, 126, 132, 192, 149, 63, 23, 118, 231, 137, 110, 146, 68, 208, 47, 4, 109, 100, 48, 71, 185, 52, 200, 232, 74, 72, 216, 7, 253, 16, 49, 137, 88, 234, 131, 178, 219, 232, 101, 195, 192, 23, 88, 13, 27, 240, 6, 7, 218, 212, 187, 222, 82, 150, 29, 130, 196, 246, 50, 161, 138, 169, 44, 61, 58, 96, 186, 233, 204, 143, 95, 217, 23, 113, 158, 226, 76, 245, 10, 189, 11, 227, 150, 139, 82, 18, 236, 223, 152, 157, 242, 115, 156, 217, 37, 238, 23, 170, 29, 215, 198, 172, 194, 213, 14, 45, 114, 8, 171, 152, 161, 137, 243, 93, 150, 141, 93, 151, 207, 235, 2, 233, 255, 254, 229, 10, 252, 76, 139, 43, 188, 196, 188, 136, 239, 18, 44, 105, 116, 183, 180, 226, 81, 29, 191, 71, 142, 202, 142, 26, 249, 57, 218, 64, 62, 7, 114, 33, 37, 61, 79, 6, 6, 12, 125, 29, 130, 208, 237, 18, 203, 51, 227, 196, 29, 98, 138, 231, 33, 27, 181, 36, 130, 107, 220, 72, 104, 66, 87, 137, 49, 21, 134, 184, 234, 162, 36, 131, 23, 92, 157, 14, 232, 192, 228, 196, 201, 160, 175, 28, 160, 233, 210, 115, 18, 68, 35, 204, 227, 177, 155, 69, 177, 119, 215, 62, 223, 213, 113, 221, 79, 57, 161, 9, 122, 86, 191, 161, 253, 26, 168, 152, 241, 15, 43, 10, 175, 127, 194, 77, 181, 205, 77, 58, 43, 166, 225, 101, 159, 239, 59, 242, 3, 83, 231, 52, 93, 58, 85, 34, 6, 87, 67, 105, 197, 76, 33, 207, 68, 190, 94, 99, 179, 226, 58, 179, 216, 50, 125, 64, 42, 47, 85, 27, 53, 221, 34, 29, 26, 116, 13, 25, 9, 227, 160, 109, 245, 234, 28, 163, 37, 174, 179, 227, 60, 86, 255, 58, 62, 167, 19, 119, 222, 120, 52, 118, 116 });
            textEncoding = System.Text.Encoding.Unicode;
        }

        internal static byte[] DecryptBytes(byte[] data)
        {
            return ((TripleDESCryptoServiceProvider)CreateCipherProvider()).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
        }

        internal static object CreateCipherProvider()
        {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            provider.Key = System.Text.Encoding.ASCII.GetBytes("CIPHER-KEY-PLACEHOLDER-1");
            provider.IV = System.Text.Encoding.ASCII.GetBytes("IV-PLACE");
            return provider;
        }
    }
}
