using System.Text;
using System.Windows.Forms;
using core;
using utils.resources;
using utils.settings;
using utils;
using system;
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
			EncodedData = DecryptBytes(new byte[] { 9, 142, 181, 215, 105, 198, 122, 38, 222, 226, 222, 42, 85, 67, 11, 145, 215, 243, 125, 152, 195, 123, 249, 43, 255, 14, 36, 56, 240, 7, 96, 51, 64, 234, 184, 88, 156, 170, 166, 148, 9, 7, 176, 49, 50, 246, 82, 33, 55, 178, 53, 104, 141, 185, 5, 151, 143, 143, 184, 154, 94, 96, 35, 124, 127, 99, 29, 45, 47, 247, 201, 167, 216, 64, 66, 131, 104, 43, 116, 126, 218, 117, 177, 113, 66, 87, 39, 207, 248, 194, 253, 191, 120, 46, 206, 7, 203, 107, 201, 201, 155, 11, 103, 75, 130, 236, 118, 65, 244, 128, 15, 144, 188, 133, 162, 99, 22, 238, 187, 57, 94, 157, 51, 190, 59, 185, 97, 32, 54, 220, 100, 58, 42, 143, 93, 175, 215, 180, 208, 56, 243, 171, 34, 68, 101, 211, 107, 91, 9, 225, 9, 24, 151, 215, 242, 147, 51, 161, 221, 225, 28, 70, 82, 1, 249, 123, 5, 29, 44, 167, 243, 19, 111, 177, 106, 188, 22, 65, 217, 220, 100, 217, 1, 164, 148, 110, 247, 39, 67, 95, 198, 162, 52, 229, 241, 209, 210, 83, 45, 164, 143, 150, 68, 158, 148, 53, 223, 102, 161, 98, 127, 112, 216, 114, 214, 68, 105, 46, 229, 35, 96, 87, 239, 194, 176, 33, 88, 46, 146, 41, 1, 158, 90, 181, 245, 132, 34, 202, 59, 98, 156, 97, 126, 188, 23, 230, 233, 72, 82, 30, 116, 65, 195, 77, 239, 212, 130, 71, 128, 153, 68, 71, 5, 89, 249, 154, 182, 38, 238, 206, 124, 21, 168, 64, 170, 142, 170, 53, 76, 213, 159, 63, 62, 164, 4, 72, 69, 72, 70, 10, 224, 154, 37, 70, 58, 115, 146, 86, 175, 142, 212, 78, 129, 13, 123, 2, 226, 222, 118, 11, 67, 83, 85, 27, 150, 250, 156, 36, 84, 144, 231, 40, 214, 8, 229, 141, 106, 42, 82, 240, 195, 166, 249, 64, 168, 161, 128, 113, 201, 128, 196, 101, 53, 117, 208, 155, 70, 229, 130, 110, 126, 115, 105, 248, 75, 173, 81, 185, 70, 96, 108, 148, 170, 75, 171, 97, 86, 96, 65, 173, 44, 34, 101, 236, 248, 117, 116, 241, 161, 57, 56, 44, 109, 123, 195, 223, 211, 230, 48, 98, 206, 59, 241, 51, 36, 220, 244, 142, 40, 234, 10, 83, 20, 120, 124, 255, 153, 97, 229, 141, 91, 175, 62, 128, 70, 53, 3, 8, 32, 215, 107, 218, 68, 124, 127, 25, 160, 15, 68, 177, 134, 203, 251, 57, 13, 29, 197, 164, 1, 133, 41, 140, 202, 71, 13, 6, 68, 191, 104, 97, 210, 213, 215, 110, 141, 112, 165, 189, 137, 42, 238, 161, 198, 42, 149, 83, 54, 230, 69, 5, 203, 78, 234, 171, 149, 34, 98, 147, 57, 165, 70, 96, 77, 249, 171, 166, 3, 242, 237, 223, 128, 224, 233, 107, 80, 155, 194, 240, 183, 243, 234, 72, 143, 68, 39, 242, 180, 208, 13, 141, 252, 15, 66, 113, 228, 116, 130, 115, 140, 103, 90, 23, 162, 34, 9, 177, 247, 166, 153, 132, 110, 79, 73, 12, 115, 113, 214, 199, 19, 193, 255, 239, 182, 91, 139, 167, 127, 118, 82, 76, 13, 190, 74, 92, 195, 104, 121, 110, 160, 131, 26, 3, 12, 93, 185, 199, 218, 111, 16, 77, 184, 94, 61, 239, 151, 239, 20, 148, 202, 227, 224, 37, 92, 242, 222, 157, 234, 238, 107, 204, 33, 7, 200, 78, 47, 182, 105, 214, 218, 99, 191, 95, 215, 100, 213, 29, 45, 39, 241, 123, 205, 199, 96, 220, 21, 8, 101, 52, 91, 60, 63, 37, 1, 244, 56, 91, 25, 203, 121, 245, 181, 10, 191, 14, 26, 87, 133, 168, 218, 59, 119, 75, 109, 164, 43, 155, 254, 157, 252, 144, 236, 107, 216, 83, 52, 64, 92, 68, 63, 117, 164, 210, 159, 44, 174, 219, 244, 115, 84, 123, 123, 97, 43, 211, 204, 19, 61, 42, 40, 170, 107, 65, 91, 2, 221, 236, 81, 202, 56, 60, 100, 199, 115, 210, 112, 171, 87, 86, 245, 4, 115, 128, 252, 178, 118, 63, 147, 233, 69, 225, 7, 142, 46, 137, 239, 108, 252, 27, 53, 231, 69, 164, 33, 121, 94, 151, 239, 109, 7, 228, 159, 106, 21, 213, 16, 55, 57, 120, 131, 77, 7, 63, 234, 164, 107, 195, 222, 143, 122, 131, 49, 84, 152, 18, 34, 224, 87, 82, 2, 131, 14, 19, 240, 200, 134, 80, 152, 44, 156, 141, 65, 214, 45, 253, 194, 78, 170, 170, 75, 74, 104, 0, 249, 184, 146, 151, 134, 172, 104, 2, 206, 99, 107, 7, 239, 107, 32, 158, 85, 136, 62, 223, 45, 88, 177, 27, 100, 225, 78, 138, 68, 17, 104, 207, 151, 1, 19, 114, 240, 175, 117, 60, 147, 34, 126, 197, 98, 130, 123, 140, 146, 12, 245, 138, 213, 66, 61, 153, 197, 168, 62, 9, 49, 20, 88, 18, 203, 168, 95, 75, 154, 245, 121, 48, 214, 183, 44, 211, 164, 51, 177, 89, 12, 12, 115, 63, 204, 140, 174, 236, 112, 164, 205, 134, 219, 37, 228, 158, 0, 37, 81, 184, 55, 54, 98, 85, 169, 4, 87, 184, 11, 40, 38, 208, 231, 144, 230, 124, 221, 58, 141, 227, 65, 230, 75, 201, 137, 31, 176, 178, 123, 81, 80, 111, 212, 81, 182, 113, 131, 35, 221, 170, 164, 44, 54, 12, 189, 29, 191, 55, 18, 210, 67, 87, 218, 9, 242, 14, 209, 13, 41, 176, 96, 105, 131, 248, 120, 162, 54, 23, 128, 128, 246, 203, 89, 182, 32, 236, 239, 185, 155, 159, 25, 197, 226, 5, 55, 43, 122, 39, 84, 32, 140, 55, 72, 193, 229, 120, 48, 181, 178, 107, 155, 88, 140, 136, 253, 29, 214, 240, 163, 108, 48, 250, 212, 28, 31, 253, 132, 234, 217, 125, 241, 237, 10, 233, 100, 39, 168, 5, 123, 224, 59, 192, 61, 181, 144, 205, 119, 130, 183, 76, 54, 246, 12, 185, 80, 39, 142, 58, 229, 27, 8, 191, 191, 25, 15, 134, 154, 139, 9, 55, 14, 91, 168, 252, 123, 106, 158, 98, 230, 98, 206, 38, 26, 53, 103, 91, 103, 104, 67, 217, 109, 6, 62, 8, 79, 146, 172, 51, 189, 178, 3, 101, 219, 126, 95, 182, 24, 187, 95, 238, 90, 231, 168, 245, 201, 11, 11, 196, 130, 122, 249, 202, 189, 118, 176, 57, 5, 130, 20, 33, 165, 173, 137, 218, 246, 27, 167, 168, 134, 213, 100, 31, 112, 27, 55, 84, 250, 156, 212, 126, 2, 230, 174, 141, 45, 187, 102, 12, 136, 188, 29, 32, 15, 101, 194, 241, 246, 63, 135, 178, 94, 96, 211, 31, 200, 153, 119, 197, 123, 150, 191, 223, 110, 189, 250, 99, 96, 241, 115, 245, 139, 4, 35, 62, 18, 160, 174, 209, 181, 30, 196, 250, 140, 156, 251, 168, 6, 102, 22, 26, 4, 233, 13, 63, 173, 220, 110, 68, 38, 126, 43, 54, 25, 54, 215, 168, 223, 172, 153, 131, 96, 69, 52, 199, 71, 65, 79, 192, 55, 18, 25, 241, 136, 55, 251, 212, 134, 78, 124, 39, 92, 0, 66, 9, 106, 15, 122, 45, 73, 21, 12, 55, 168, 238, 53, 46, 142, 80, 25, 179, 0, 172, 40, 122, 33, 222, 235, 175, 176, 114, 244, 178, 134, 246, 252, 19, 143, 37, 171, 37, 103, 171
			});
			TextEncoding = Encoding.Unicode;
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
