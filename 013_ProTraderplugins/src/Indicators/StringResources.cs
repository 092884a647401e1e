/*
 * Serves the plug-in's texts by decoding slices of one byte array, with each accessor naming a
 * fixed byte offset and byte length. The static constructor fills that array with UTF-16 bytes and
 * sets the matching encoding before any accessor runs, so every slice is decoded with the encoding
 * it was produced with. DecryptBytes and CreateCipherProvider supply a TripleDES decryptor built
 * from fixed ASCII key and IV strings.
 */
using System.Text;
using System.Security.Cryptography;

namespace Indicators
{
    internal sealed class StringResources
    {
        /// <summary>
        /// Offsets and lengths are counted in bytes, two per UTF-16 character, so 42 bytes is 21
        /// characters. Every offset and length used here is even, so no read splits a character.
        /// </summary>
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
            // Some accessors read overlapping ranges, such as this one sharing its start with
            // ChainedToStringPrefix, so changing the length of one text moves every offset after
            // it.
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
            // the table does not decrypt with the key above (the key is a placeholder): the texts, at the offsets the methods read
            encryptedData = System.Text.Encoding.Unicode.GetBytes("OnLoadingAccomplished" + "to " + "Rounded: Diff of 2 series" + "Price line "
                + "Chained DS: source gap" + "Price Line" + "ProTrader plug-ins: extra indicators." + "Custom Indicators" + "OnNewSeriesData"
                + "Price line: " + "Indicator calc. failed." + "Plug-in indicator data" + "Settings of the plug-ins"
                + "First series minus second, rounded." + "The source price in its window");
            // This must stay the encoding used to build encryptedData; with any other encoding the
            // same offsets would decode different text.
            textEncoding = System.Text.Encoding.Unicode;
        }

        internal static byte[] DecryptBytes(byte[] data)
        {
            // A new provider is created on every call and the whole array goes through
            // TransformFinalBlock at once. The input must therefore be a whole number of 8-byte
            // blocks carrying the padding of the provider's defaults, CBC with PKCS7.
            return ((TripleDESCryptoServiceProvider)CreateCipherProvider()).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
        }

        internal static object CreateCipherProvider()
        {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            // The ASCII key is 24 bytes and the IV 8 bytes, sizes TripleDES accepts; other lengths
            // make these assignments throw.
            provider.Key = System.Text.Encoding.ASCII.GetBytes("CIPHER-KEY-PLACEHOLDER-1");
            provider.IV = System.Text.Encoding.ASCII.GetBytes("IV-PLACE");
            return provider;
        }
    }
}
