using System.Security.Cryptography;
using System.Text;

namespace App.Converters
{
	internal sealed partial class StringTable
	{
		internal static string TextAt1244Len48()
		{
			return TextEncoding.GetString(EncodedTable, 1244, 48);
		}

		internal static string TextAt1452Len10()
		{
			return TextEncoding.GetString(EncodedTable, 1452, 10);
		}

		internal static string TextAt1528Len2()
		{
			return TextEncoding.GetString(EncodedTable, 1528, 2);
		}

		internal static string TextAt152Len10()
		{
			return TextEncoding.GetString(EncodedTable, 152, 10);
		}

		internal static string TextAt294Len10()
		{
			return TextEncoding.GetString(EncodedTable, 294, 10);
		}

		internal static string TextAt434Len18()
		{
			return TextEncoding.GetString(EncodedTable, 434, 18);
		}

		internal static string TextAt102Len22()
		{
			return TextEncoding.GetString(EncodedTable, 102, 22);
		}

		internal static string TextAt1292Len18()
		{
			return TextEncoding.GetString(EncodedTable, 1292, 18);
		}

		internal static string TextAt1034Len22()
		{
			return TextEncoding.GetString(EncodedTable, 1034, 22);
		}

		internal static string TextAt646Len24()
		{
			return TextEncoding.GetString(EncodedTable, 646, 24);
		}

		internal static string TextAt266Len28()
		{
			return TextEncoding.GetString(EncodedTable, 266, 28);
		}

		internal static string TextAt686Len18()
		{
			return TextEncoding.GetString(EncodedTable, 686, 18);
		}

		internal static string TextAt1068Len26()
		{
			return TextEncoding.GetString(EncodedTable, 1068, 26);
		}

		internal static string TextAt686Len26()
		{
			return TextEncoding.GetString(EncodedTable, 686, 26);
		}

		internal static string TextAt670Len16()
		{
			return TextEncoding.GetString(EncodedTable, 670, 16);
		}

		internal static string TextAt1166Len20()
		{
			return TextEncoding.GetString(EncodedTable, 1166, 20);
		}

		internal static string TextAt954Len24()
		{
			return TextEncoding.GetString(EncodedTable, 954, 24);
		}

		internal static string TextAt564Len12()
		{
			return TextEncoding.GetString(EncodedTable, 564, 12);
		}

		internal static string TextAt316Len16()
		{
			return TextEncoding.GetString(EncodedTable, 316, 16);
		}

		internal static string TextAt46Len4()
		{
			return TextEncoding.GetString(EncodedTable, 46, 4);
		}

		internal static string TextAt1546Len30()
		{
			return TextEncoding.GetString(EncodedTable, 1546, 30);
		}

		internal static string TextAt1056Len12()
		{
			return TextEncoding.GetString(EncodedTable, 1056, 12);
		}

		internal static string TextAt904Len18()
		{
			return TextEncoding.GetString(EncodedTable, 904, 18);
		}

		internal static string TextAt170Len2()
		{
			return TextEncoding.GetString(EncodedTable, 170, 2);
		}

		internal static string TextAt526Len38()
		{
			return TextEncoding.GetString(EncodedTable, 526, 38);
		}

		internal static string TextAt1506Len22()
		{
			return TextEncoding.GetString(EncodedTable, 1506, 22);
		}

		internal static string TextAt1094Len30()
		{
			return TextEncoding.GetString(EncodedTable, 1094, 30);
		}

		internal static string TextAt1402Len50()
		{
			return TextEncoding.GetString(EncodedTable, 1402, 50);
		}

		internal static string TextAt124Len28()
		{
			return TextEncoding.GetString(EncodedTable, 124, 28);
		}

		internal static string TextAt712Len42()
		{
			return TextEncoding.GetString(EncodedTable, 712, 42);
		}

		internal static string TextAt50Len52()
		{
			return TextEncoding.GetString(EncodedTable, 50, 52);
		}

		internal static string TextAt848Len56()
		{
			return TextEncoding.GetString(EncodedTable, 848, 56);
		}

		internal static string TextAt1576Len18()
		{
			return TextEncoding.GetString(EncodedTable, 1576, 18);
		}

		internal static string TextAt586Len26()
		{
			return TextEncoding.GetString(EncodedTable, 586, 26);
		}

		internal static string TextAt1320Len20()
		{
			return TextEncoding.GetString(EncodedTable, 1320, 20);
		}

		internal static string TextAt1384Len18()
		{
			return TextEncoding.GetString(EncodedTable, 1384, 18);
		}

		internal static string TextAt332Len38()
		{
			return TextEncoding.GetString(EncodedTable, 332, 38);
		}

		internal static string TextAt220Len36()
		{
			return TextEncoding.GetString(EncodedTable, 220, 36);
		}

		internal static string TextAt0Len46()
		{
			return TextEncoding.GetString(EncodedTable, 0, 46);
		}

		internal static string TextAt770Len50()
		{
			return TextEncoding.GetString(EncodedTable, 770, 50);
		}

		internal static string TextAt1462Len44()
		{
			return TextEncoding.GetString(EncodedTable, 1462, 44);
		}

		internal static string TextAt754Len16()
		{
			return TextEncoding.GetString(EncodedTable, 754, 16);
		}

		internal static string TextAt510Len16()
		{
			return TextEncoding.GetString(EncodedTable, 510, 16);
		}

		internal static string TextAt1310Len10()
		{
			return TextEncoding.GetString(EncodedTable, 1310, 10);
		}

		internal static string TextAt1124Len42()
		{
			return TextEncoding.GetString(EncodedTable, 1124, 42);
		}

		internal static string TextAt1354Len30()
		{
			return TextEncoding.GetString(EncodedTable, 1354, 30);
		}

		internal static string TextAt304Len4()
		{
			return TextEncoding.GetString(EncodedTable, 304, 4);
		}

		internal static string TextAt306Len2()
		{
			return TextEncoding.GetString(EncodedTable, 306, 2);
		}

		internal static string TextAt304Len12()
		{
			return TextEncoding.GetString(EncodedTable, 304, 12);
		}

		internal static string TextAt1594Len62()
		{
			return TextEncoding.GetString(EncodedTable, 1594, 62);
		}

		internal static string TextAt488Len22()
		{
			return TextEncoding.GetString(EncodedTable, 488, 22);
		}

		internal static string TextAt256Len10()
		{
			return TextEncoding.GetString(EncodedTable, 256, 10);
		}

		internal static string TextAt306Len10()
		{
			return TextEncoding.GetString(EncodedTable, 306, 10);
		}

		internal static string TextAt162Len10()
		{
			return TextEncoding.GetString(EncodedTable, 162, 10);
		}

		internal static string TextAt370Len64()
		{
			return TextEncoding.GetString(EncodedTable, 370, 64);
		}

		internal static string TextAt386Len24()
		{
			return TextEncoding.GetString(EncodedTable, 386, 24);
		}

		internal static string TextAt978Len10()
		{
			return TextEncoding.GetString(EncodedTable, 978, 10);
		}

		internal static string TextAt452Len36()
		{
			return TextEncoding.GetString(EncodedTable, 452, 36);
		}

		internal static string TextAt1186Len40()
		{
			return TextEncoding.GetString(EncodedTable, 1186, 40);
		}

		internal static string TextAt172Len48()
		{
			return TextEncoding.GetString(EncodedTable, 172, 48);
		}

		internal static string TextAt820Len28()
		{
			return TextEncoding.GetString(EncodedTable, 820, 28);
		}

		internal static string TextAt988Len46()
		{
			return TextEncoding.GetString(EncodedTable, 988, 46);
		}

		internal static string TextAt612Len34()
		{
			return TextEncoding.GetString(EncodedTable, 612, 34);
		}

		internal static string TextAt922Len32()
		{
			return TextEncoding.GetString(EncodedTable, 922, 32);
		}

		internal static string TextAt1530Len16()
		{
			return TextEncoding.GetString(EncodedTable, 1530, 16);
		}

		internal static string TextAt1226Len18()
		{
			return TextEncoding.GetString(EncodedTable, 1226, 18);
		}

		internal static string TextAt1340Len14()
		{
			return TextEncoding.GetString(EncodedTable, 1340, 14);
		}

		internal static string TextAt576Len10()
		{
			return TextEncoding.GetString(EncodedTable, 576, 10);
		}

		static StringTable()
		{
			EncryptedTable = (new byte[]
			{
				225, 65, 40, 64, 189, 29, 118, 167, 203, 128, 35, 91, 87, 207, 212, 221, 
				3, 111, 137, 13, 148, 5, 76, 128, 141, 4, 181, 142, 74, 221, 95, 30, 
				174, 142, 15, 196, 16, 41, 93, 85, 202, 9, 93, 130, 152, 38, 134, 87, 
				23, 39, 67, 182, 72, 170, 99, 10, 150, 214, 172, 155, 199, 39, 144, 169, 
				181, 17, 66, 18, 88, 51, 199, 14, 45, 245, 114, 165, 128, 73, 145, 152, 
				163, 197, 178, 10, 253, 58, 150, 5, 169, 40, 13, 236, 146, 108, 68, 115, 
				205, 134, 47, 3, 0, 113, 136, 244, 26, 26, 60, 220, 252, 206, 251, 138, 
				214, 240, 129, 216, 0, 230, 138, 245, 190, 250, 1, 154, 11, 12, 116, 220, 
				105, 19, 149, 37, 93, 56, 227, 74, 59, 98, 83, 198, 54, 113, 26, 15, 
				202, 206, 85, 81, 38, 15, 23, 224, 167, 36, 13, 13, 17, 101, 151, 85, 
				135, 61, 209, 40, 94, 112, 218, 246, 157, 128, 92, 44, 94, 136, 65, 132, 
				66, 249, 166, 84, 174, 218, 229, 69, 224, 176, 52, 142, 240, 51, 181, 0, 
				201, 220, 65, 197, 189, 118, 47, 38, 221, 48, 22, 120, 248, 219, 162, 12, 
				156, 235, 140, 118, 213, 220, 108, 62, 9, 2, 243, 248, 133, 205, 213, 55, 
				211, 99, 28, 113, 165, 1, 170, 70, 18, 38, 154, 250, 198, 103, 247, 73, 
				50, 91, 3, 87, 171, 242, 189, 104, 238, 206, 235, 80, 223, 6, 170, 46, 
				225, 76, 148, 79, 141, 177, 18, 66, 109, 83, 157, 233, 80, 109, 5, 74, 
				73, 251, 109, 119, 192, 6, 237, 126, 73, 51, 58, 18, 224, 212, 59, 63, 
				100, 221, 196, 223, 240, 123, 187, 57, 214, 164, 11, 232, 163, 237, 234, 230, 
				89, 46, 126, 155, 3, 155, 243, 15, 150, 47, 180, 110, 247, 59, 155, 54, 
				189, 51, 219, 65, 89, 208, 217, 170, 29, 164, 238, 150, 245, 134, 109, 215, 
				81, 238, 27, 45, 198, 124, 200, 23, 205, 127, 29, 187, 27, 185, 239, 229, 
				220, 59, 153, 40, 96, 226, 242, 60, 10, 246, 101, 2, 85, 229, 51, 201, 
				103, 74, 18, 57, 191, 137, 252, 50, 44, 186, 71, 169, 81, 181, 170, 187, 
				58, 74, 108, 246, 85, 151, 23, 142, 240, 148, 129, 62, 43, 138, 123, 217, 
				167, 198, 21, 25, 116, 140, 121, 209, 73, 246, 28, 31, 168, 228, 150, 236, 
				183, 163, 119, 159, 24, 39, 45, 38, 98, 85, 96, 215, 181, 57, 254, 40, 
				249, 96, 212, 209, 152, 209, 99, 87, 238, 154, 194, 72, 162, 65, 127, 141, 
				198, 247, 46, 196, 38, 59, 239, 145, 179, 163, 50, 60, 247, 189, 47, 133, 
				137, 23, 202, 82, 57, 6, 19, 205, 187, 198, 102, 71, 232, 119, 179, 140, 
				93, 103, 55, 57, 100, 214, 128, 174, 88, 36, 87, 208, 169, 183, 70, 215, 
				132, 56, 22, 43, 200, 70, 71, 212, 175, 10, 18, 179, 208, 155, 239, 114, 
				164, 244, 220, 52, 53, 117, 139, 185, 35, 47, 40, 248, 115, 132, 237, 69, 
				232, 106, 16, 155, 45, 74, 142, 60, 105, 188, 127, 195, 87, 95, 149, 2, 
				91, 176, 154, 29, 138, 147, 8, 170, 132, 109, 229, 255, 77, 124, 229, 28, 
				140, 9, 210, 6, 163, 125, 200, 160, 61, 139, 108, 192, 196, 166, 31, 12, 
				46, 102, 233, 165, 96, 254, 112, 40, 14, 131, 7, 138, 143, 66, 210, 148, 
				200, 183, 53, 93, 217, 176, 37, 35, 88, 147, 241, 18, 36, 133, 188, 47, 
				200, 75, 238, 107, 33, 183, 165, 200, 225, 238, 27, 205, 179, 79, 198, 172, 
				154, 52, 195, 103, 95, 254, 170, 88, 35, 64, 246, 10, 227, 109, 128, 113, 
				164, 235, 181, 145, 144, 3, 2, 155, 42, 68, 211, 163, 227, 99, 194, 82, 
				67, 158, 227, 108, 56, 48, 10, 90, 6, 242, 168, 118, 95, 83, 235, 52, 
				7, 229, 112, 68, 86, 97, 24, 16, 72, 226, 98, 155, 110, 205, 99, 234, 
				114, 134, 100, 211, 143, 249, 10, 67, 224, 3, 61, 180, 73, 26, 8, 139, 
				118, 237, 156, 120, 146, 108, 45, 103, 83, 128, 125, 70, 33, 93, 194, 229, 
				169, 44, 15, 197, 48, 144, 19, 6, 105, 21, 107, 19, 47, 214, 81, 6, 
				29, 98, 226, 24, 1, 90, 116, 56, 197, 246, 140, 252, 59, 53, 110, 92, 
				17, 16, 158, 164, 232, 66, 251, 115, 44, 88, 10, 105, 1, 24, 129, 53, 
				54, 182, 97, 126, 16, 90, 165, 184, 239, 190, 254, 251, 185, 24, 77, 62, 
				230, 14, 130, 46, 153, 66, 143, 83, 29, 172, 92, 112, 97, 6, 52, 61, 
				103, 245, 84, 81, 51, 18, 63, 19, 226, 237, 105, 79, 82, 99, 192, 63, 
				6, 43, 246, 252, 78, 224, 228, 214, 1, 107, 159, 24, 224, 198, 193, 250, 
				124, 88, 195, 180, 229, 178, 43, 173, 18, 186, 101, 249, 119, 232, 209, 5, 
				160, 192, 74, 167, 162, 65, 123, 222, 252, 77, 146, 251, 163, 247, 190, 232, 
				145, 93, 202, 115, 18, 211, 214, 205, 134, 250, 50, 219, 93, 251, 80, 220, 
				199, 29, 49, 7, 232, 180, 181, 221, 154, 203, 183, 20, 244, 156, 161, 5, 
				111, 66, 143, 18, 81, 16, 90, 117, 11, 131, 110, 61, 157, 70, 223, 251, 
				45, 11, 162, 132, 130, 245, 234, 157, 190, 230, 4, 237, 85, 19, 128, 220, 
				189, 17, 103, 189, 248, 56, 234, 121, 54, 224, 31, 76, 213, 126, 227, 189, 
				9, 58, 143, 99, 17, 70, 127, 133, 113, 30, 179, 118, 109, 18, 108, 104, 
				103, 3, 62, 82, 56, 82, 230, 114, 10, 87, 157, 249, 163, 116, 226, 141, 
				88, 15, 73, 180, 162, 159, 39, 186, 25, 31, 238, 78, 60, 111, 244, 90, 
				78, 182, 209, 190, 110, 54, 137, 11, 29, 70, 48, 161, 84, 88, 11, 21, 
				23, 82, 76, 163, 87, 106, 1, 188, 62, 160, 213, 48, 245, 154, 194, 78, 
				98, 73, 183, 141, 109, 22, 184, 200, 4, 249, 77, 111, 136, 0, 145, 30, 
				155, 116, 84, 35, 179, 251, 210, 72, 200, 135, 73, 227, 223, 230, 96, 100, 
				5, 124, 91, 222, 163, 113, 162, 62, 245, 218, 109, 160, 246, 36, 225, 40, 
				20, 116, 134, 119, 198, 68, 57, 181, 26, 113, 20, 136, 11, 195, 4, 211, 
				50, 186, 10, 173, 84, 25, 240, 38, 26, 47, 230, 1, 227, 156, 213, 10, 
				177, 233, 33, 225, 92, 56, 204, 230, 21, 209, 238, 56, 99, 81, 79, 238, 
				64, 40, 73, 43, 91, 97, 161, 232, 209, 189, 245, 215, 11, 38, 72, 20, 
				120, 74, 214, 3, 157, 253, 213, 133, 92, 241, 139, 66, 169, 16, 22, 71, 
				129, 34, 30, 31, 48, 197, 146, 71, 0, 63, 185, 247, 103, 31, 242, 204, 
				234, 134, 43, 234, 7, 181, 195, 191, 102, 30, 248, 185, 153, 136, 203, 202, 
				179, 14, 141, 88, 158, 153, 160, 122, 46, 196, 4, 194, 111, 1, 3, 50, 
				108, 156, 102, 253, 157, 166, 97, 249, 152, 83, 179, 24, 188, 13, 60, 107, 
				2, 171, 15, 23, 177, 21, 219, 13, 15, 136, 207, 68, 169, 144, 46, 41, 
				160, 184, 206, 133, 192, 205, 17, 251, 64, 141, 242, 66, 145, 184, 214, 109, 
				18, 77, 14, 98, 31, 128, 102, 0, 4, 251, 69, 115, 126, 189, 95, 149, 
				92, 72, 218, 185, 110, 45, 161, 41, 158, 200, 104, 245, 51, 230, 168, 240, 
				64, 151, 201, 152, 142, 239, 179, 179, 53, 156, 38, 185, 145, 46, 221, 130, 
				37, 43, 232, 242, 72, 227, 115, 93, 189, 1, 70, 94, 165, 232, 156, 251, 
				34, 243, 116, 235, 54, 15, 241, 102, 165, 158, 143, 222, 32, 137, 223, 125, 
				185, 96, 177, 169, 210, 208, 119, 167, 19, 193, 228, 38, 227, 97, 128, 178, 
				90, 123, 39, 131, 248, 175, 179, 166, 75, 14, 153, 221, 219, 25, 46, 212, 
				84, 116, 86, 57, 221, 108, 63, 24, 28, 33, 252, 245, 189, 44, 21, 233, 
				119, 45, 36, 115, 133, 242, 200, 241, 168, 224, 222, 155, 80, 229, 3, 135, 
				125, 244, 86, 58, 172, 101, 42, 23, 41, 161, 176, 1, 108, 119, 202, 97, 
				161, 90, 5, 63, 218, 55, 65, 61, 250, 60, 132, 241, 80, 184, 28, 123, 
				89, 64, 57, 103, 80, 215, 186, 129, 94, 120, 38, 220, 116, 9, 23, 32, 
				172, 247, 35, 131, 39, 103, 166, 13, 169, 49, 104, 211, 92, 115, 165, 143, 
				176, 135, 76, 51, 233, 9, 25, 94, 85, 133, 24, 70, 157, 3, 115, 58, 
				2, 28, 20, 205, 53, 7, 229, 90, 94, 65, 80, 63, 168, 227, 232, 205, 
				233, 249, 148, 58, 53, 221, 67, 146, 219, 197, 43, 232, 205, 12, 61, 23, 
				203, 110, 108, 39, 168, 229, 116, 231, 234, 5, 12, 62, 10, 19, 76, 205, 
				94, 149, 100, 69, 201, 139, 143, 127, 191, 102, 183, 62, 235, 49, 244, 6, 
				214, 202, 252, 82, 216, 79, 140, 219, 240, 15, 16, 136, 161, 147, 182, 204, 
				153, 207, 32, 2, 127, 149, 212, 253, 147, 135, 223, 196, 74, 217, 249, 207, 
				59, 85, 155, 137, 220, 50, 50, 180, 52, 236, 210, 24, 12, 149, 33, 83, 
				180, 159, 195, 45, 94, 68, 241, 151, 103, 40, 60, 231, 192, 75, 90, 200, 
				165, 41, 24, 245, 48, 89, 94, 241, 174, 214, 242, 8, 207, 173, 27, 166, 
				168, 43, 118, 193, 252, 89, 162, 78, 155, 92, 194, 132, 72, 13, 150, 9, 
				93, 132, 238, 231, 132, 27, 167, 221, 138, 169, 244, 205, 128, 97, 200, 203, 
				195, 216, 103, 199, 208, 20, 13, 82, 42, 12, 225, 223, 225, 141, 83, 242
			});
			TextEncoding = Encoding.Unicode;
			EncodedTable = BuildTable();
		}

		internal static byte[] DecryptTable(byte[] A_0)
		{
			return ((TripleDESCryptoServiceProvider)CreateCipher()).CreateDecryptor().TransformFinalBlock(A_0, 0, A_0.Length);
		}

		internal static object CreateCipher()
		{
			return new TripleDESCryptoServiceProvider
			{
				Key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES"),
				IV = new byte[]
				{
					204, 154, 199, 160, 237, 157, 10, 160
				}
			};
		}

		internal static byte[] EncodedTable;

		internal static Encoding TextEncoding;
	}
}
