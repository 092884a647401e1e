using System.Text;
using System.Windows.Forms;
using core;
using utils.resources;
using utils.settings;
using utils;
using System.Security.Cryptography;
namespace App
{
	sealed class StringTable
	{
		internal static byte[] EncodedData;
		internal static Encoding TextEncoding;
		internal static string ReadText842()
		{
			return TextEncoding.GetString(EncodedData, 842, 24);
		}
		internal static string ReadText492()
		{
			return TextEncoding.GetString(EncodedData, 492, 18);
		}
		internal static string ReadText36()
		{
			return TextEncoding.GetString(EncodedData, 36, 12);
		}
		internal static string ReadText608()
		{
			return TextEncoding.GetString(EncodedData, 608, 22);
		}
		internal static string ReadText256()
		{
			return TextEncoding.GetString(EncodedData, 256, 46);
		}
		internal static string ReadText1144()
		{
			return TextEncoding.GetString(EncodedData, 1144, 26);
		}
		internal static string ReadText680()
		{
			return TextEncoding.GetString(EncodedData, 680, 40);
		}
		internal static string ReadText48()
		{
			return TextEncoding.GetString(EncodedData, 48, 34);
		}
		internal static string ReadText1188()
		{
			return TextEncoding.GetString(EncodedData, 1188, 4);
		}
		internal static string ReadText510()
		{
			return TextEncoding.GetString(EncodedData, 510, 54);
		}
		internal static string ReadText720()
		{
			return TextEncoding.GetString(EncodedData, 720, 40);
		}
		internal static string ReadText954()
		{
			return TextEncoding.GetString(EncodedData, 954, 38);
		}
		internal static string ReadText1048()
		{
			return TextEncoding.GetString(EncodedData, 1048, 38);
		}
		internal static string ReadText218()
		{
			return TextEncoding.GetString(EncodedData, 218, 38);
		}
		internal static string ReadText804()
		{
			return TextEncoding.GetString(EncodedData, 804, 38);
		}
		internal static string ReadText406()
		{
			return TextEncoding.GetString(EncodedData, 406, 38);
		}
		internal static string ReadText1192()
		{
			return TextEncoding.GetString(EncodedData, 1192, 24);
		}
		internal static string ReadText444()
		{
			return TextEncoding.GetString(EncodedData, 444, 20);
		}
		internal static string ReadText82()
		{
			return TextEncoding.GetString(EncodedData, 82, 50);
		}
		internal static string ReadText760()
		{
			return TextEncoding.GetString(EncodedData, 760, 44);
		}
		internal static string ReadText996()
		{
			return TextEncoding.GetString(EncodedData, 996, 52);
		}
		internal static string ReadText342()
		{
			return TextEncoding.GetString(EncodedData, 342, 64);
		}
		internal static string ReadText0()
		{
			return TextEncoding.GetString(EncodedData, 0, 36);
		}
		internal static string ReadText930()
		{
			return TextEncoding.GetString(EncodedData, 930, 24);
		}
		internal static string ReadText564()
		{
			return TextEncoding.GetString(EncodedData, 564, 22);
		}
		internal static string ReadText464()
		{
			return TextEncoding.GetString(EncodedData, 464, 28);
		}
		internal static string ReadText866()
		{
			return TextEncoding.GetString(EncodedData, 866, 46);
		}
		internal static string ReadText586()
		{
			return TextEncoding.GetString(EncodedData, 586, 22);
		}
		internal static string ReadText1170()
		{
			return TextEncoding.GetString(EncodedData, 1170, 18);
		}
		internal static string ReadText1216()
		{
			return TextEncoding.GetString(EncodedData, 1216, 18);
		}
		internal static string ReadText992()
		{
			return TextEncoding.GetString(EncodedData, 992, 4);
		}
		internal static string ReadText912()
		{
			return TextEncoding.GetString(EncodedData, 912, 18);
		}
		internal static string ReadText302()
		{
			return TextEncoding.GetString(EncodedData, 302, 40);
		}
		internal static string ReadText1120()
		{
			return TextEncoding.GetString(EncodedData, 1120, 24);
		}
		internal static string ReadText658()
		{
			return TextEncoding.GetString(EncodedData, 658, 22);
		}
		internal static string ReadText190()
		{
			return TextEncoding.GetString(EncodedData, 190, 28);
		}
		internal static string ReadText132()
		{
			return TextEncoding.GetString(EncodedData, 132, 12);
		}
		internal static string ReadText630()
		{
			return TextEncoding.GetString(EncodedData, 630, 28);
		}
		internal static string ReadText144()
		{
			return TextEncoding.GetString(EncodedData, 144, 46);
		}
		internal static string ReadText1234()
		{
			return TextEncoding.GetString(EncodedData, 1234, 24);
		}
		internal static string ReadText1086()
		{
			return TextEncoding.GetString(EncodedData, 1086, 34);
		}
		internal static string ReadText1102()
		{
			return TextEncoding.GetString(EncodedData, 1102, 10);
		}
		internal static string ReadText456()
		{
			return TextEncoding.GetString(EncodedData, 456, 2);
		}
		static StringTable()
		{
			// The encrypted blob of this table does not decrypt with the key below: its strings are lost.
			// The table is rebuilt from plain literals at the offsets and lengths the ReadText methods read.
			TextEncoding = Encoding.Unicode;
			EncodedData = TextEncoding.GetBytes(
				"ProTrader 3 update" + // 0
				"Notes:" + // 36
				"update_window.ico" + // 48
				"Address of update details" + // 82
				"Status" + // 132
				"Release notes: ver. {0}" + // 144
				"Program update" + // 190
				"Update saved to {0}" + // 218
				"Loaded {0} of {1} bytes" + // 256
				"Check for updates..." + // 302
				"You have the latest version, {0}" + // 342
				"Update check failed" + // 406
				"Update.exe" + // 444
				"What is new..." + // 464
				"UpdateUrl" + // 492
				"Update check failed:\r\n\r\n{0}" + // 510
				"Skip update" + // 564
				"update_menu" + // 586
				"update_load" + // 608
				"Please wait..." + // 630
				"update_info" + // 658
				"Downloading the file" + // 680
				"New version released" + // 720
				"Download error:\r\n\r\n{0}" + // 760
				"Notes fetch failed." + // 804
				"update_check" + // 842
				"updater_logo_128x64.png" + // 866
				"ProTrader" + // 912
				"{0}:\r\n\r\n{1}." + // 930
				"Download completed." + // 954
				"KB" + // 992
				"Checks for program updates" + // 996
				"No update available" + // 1048
				"{0}.{1} build {2}" + // 1086
				"update_notes" + // 1120
				"Stop download" + // 1144
				"Completed" + // 1170
				"\r\n" + // 1188
				"update_fetch" + // 1192
				"Cancelled" + // 1216
				"Download now"); // 1234
		}
		internal static byte[] DecryptBytes(byte[] data)
		{
			return ((TripleDESCryptoServiceProvider)CreateCipher()).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
		}
		internal static object CreateCipher()
		{
			TripleDESCryptoServiceProvider cipher = new TripleDESCryptoServiceProvider();
			// placeholder key and IV
			cipher.Key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24
			};
			cipher.IV = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0
			};
			return cipher;
		}
	}
}
