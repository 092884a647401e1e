namespace App.Forms
{
	internal sealed partial class StringTable
	{
		internal static string DecodeText28364Len42()
		{
			return TextEncoding.GetString(Blob, 28364, 42);
		}
		internal static string DecodeText30132Len40()
		{
			return TextEncoding.GetString(Blob, 30132, 40);
		}
		internal static string DecodeText20980Len4()
		{
			return TextEncoding.GetString(Blob, 20980, 4);
		}
		internal static string DecodeText20978Len6()
		{
			return TextEncoding.GetString(Blob, 20978, 6);
		}
		internal static string DecodeText22596Len44()
		{
			return TextEncoding.GetString(Blob, 22596, 44);
		}
		internal static string DecodeText21706Len56()
		{
			return TextEncoding.GetString(Blob, 21706, 56);
		}
		internal static string DecodeText40978Len40()
		{
			return TextEncoding.GetString(Blob, 40978, 40);
		}
		internal static string DecodeText23554Len34()
		{
			return TextEncoding.GetString(Blob, 23554, 34);
		}
		internal static string DecodeText25170Len44()
		{
			return TextEncoding.GetString(Blob, 25170, 44);
		}
		internal static string DecodeText888Len32()
		{
			return TextEncoding.GetString(Blob, 888, 32);
		}
		internal static string DecodeText25510Len46()
		{
			return TextEncoding.GetString(Blob, 25510, 46);
		}
		internal static string DecodeText1908Len42()
		{
			return TextEncoding.GetString(Blob, 1908, 42);
		}
		internal static string DecodeText29508Len32()
		{
			return TextEncoding.GetString(Blob, 29508, 32);
		}
		internal static string DecodeText28862Len38()
		{
			return TextEncoding.GetString(Blob, 28862, 38);
		}
		internal static string DecodeText28320Len44()
		{
			return TextEncoding.GetString(Blob, 28320, 44);
		}
		internal static string DecodeText27680Len52()
		{
			return TextEncoding.GetString(Blob, 27680, 52);
		}
		internal static string DecodeText31564Len24()
		{
			return TextEncoding.GetString(Blob, 31564, 24);
		}
		internal static string DecodeText31050Len24()
		{
			return TextEncoding.GetString(Blob, 31050, 24);
		}
		internal static string DecodeText30758Len26()
		{
			return TextEncoding.GetString(Blob, 30758, 26);
		}
		internal static string DecodeText30452Len20()
		{
			return TextEncoding.GetString(Blob, 30452, 20);
		}
		internal static string DecodeText30240Len18()
		{
			return TextEncoding.GetString(Blob, 30240, 18);
		}
		internal static string DecodeText29974Len38()
		{
			return TextEncoding.GetString(Blob, 29974, 38);
		}
		internal static string DecodeText19430Len34()
		{
			return TextEncoding.GetString(Blob, 19430, 34);
		}
		internal static string DecodeText18392Len40()
		{
			return TextEncoding.GetString(Blob, 18392, 40);
		}
		internal static string DecodeText18074Len38()
		{
			return TextEncoding.GetString(Blob, 18074, 38);
		}
		internal static string DecodeText19036Len46()
		{
			return TextEncoding.GetString(Blob, 19036, 46);
		}
		internal static string DecodeText40750Len10()
		{
			return TextEncoding.GetString(Blob, 40750, 10);
		}
		internal static string DecodeText34468Len18()
		{
			return TextEncoding.GetString(Blob, 34468, 18);
		}
		internal static string DecodeText34048Len112()
		{
			return TextEncoding.GetString(Blob, 34048, 112);
		}
		internal static string DecodeText32966Len40()
		{
			return TextEncoding.GetString(Blob, 32966, 40);
		}
		internal static string DecodeText32512Len28()
		{
			return TextEncoding.GetString(Blob, 32512, 28);
		}
		internal static string DecodeText20030Len18()
		{
			return TextEncoding.GetString(Blob, 20030, 18);
		}
		internal static string DecodeText31900Len36()
		{
			return TextEncoding.GetString(Blob, 31900, 36);
		}
		internal static string DecodeText40340Len32()
		{
			return TextEncoding.GetString(Blob, 40340, 32);
		}
		internal static string DecodeText30870Len48()
		{
			return TextEncoding.GetString(Blob, 30870, 48);
		}
		internal static string DecodeText40720Len30()
		{
			return TextEncoding.GetString(Blob, 40720, 30);
		}
		internal static string DecodeText60Len16()
		{
			return TextEncoding.GetString(Blob, 60, 16);
		}
		internal static string DecodeText41404Len16()
		{
			return TextEncoding.GetString(Blob, 41404, 16);
		}
		internal static string DecodeText41230Len28()
		{
			return TextEncoding.GetString(Blob, 41230, 28);
		}
		internal static string DecodeText156Len8()
		{
			return TextEncoding.GetString(Blob, 156, 8);
		}
		internal static string DecodeText10810Len28()
		{
			return TextEncoding.GetString(Blob, 10810, 28);
		}
		internal static string DecodeText22858Len38()
		{
			return TextEncoding.GetString(Blob, 22858, 38);
		}
		internal static string DecodeText3064Len10()
		{
			return TextEncoding.GetString(Blob, 3064, 10);
		}
		internal static string DecodeText1718Len40()
		{
			return TextEncoding.GetString(Blob, 1718, 40);
		}
		internal static string DecodeText2324Len46()
		{
			return TextEncoding.GetString(Blob, 2324, 46);
		}
		internal static string DecodeText1718Len48()
		{
			return TextEncoding.GetString(Blob, 1718, 48);
		}
		internal static string DecodeText1242Len46()
		{
			return TextEncoding.GetString(Blob, 1242, 46);
		}
		internal static string DecodeText818Len58()
		{
			return TextEncoding.GetString(Blob, 818, 58);
		}
		internal static string DecodeText18474Len32()
		{
			return TextEncoding.GetString(Blob, 18474, 32);
		}
		internal static string DecodeText18208Len22()
		{
			return TextEncoding.GetString(Blob, 18208, 22);
		}
		internal static string DecodeText17794Len24()
		{
			return TextEncoding.GetString(Blob, 17794, 24);
		}
		internal static string DecodeText17574Len42()
		{
			return TextEncoding.GetString(Blob, 17574, 42);
		}
		internal static string DecodeText16224Len48()
		{
			return TextEncoding.GetString(Blob, 16224, 48);
		}
		internal static string DecodeText15518Len40()
		{
			return TextEncoding.GetString(Blob, 15518, 40);
		}
		internal static string DecodeText15090Len16()
		{
			return TextEncoding.GetString(Blob, 15090, 16);
		}
		internal static string DecodeText14954Len26()
		{
			return TextEncoding.GetString(Blob, 14954, 26);
		}
		internal static string DecodeText14698Len8()
		{
			return TextEncoding.GetString(Blob, 14698, 8);
		}
		internal static string DecodeText14618Len28()
		{
			return TextEncoding.GetString(Blob, 14618, 28);
		}
		internal static string DecodeText14434Len10()
		{
			return TextEncoding.GetString(Blob, 14434, 10);
		}
		internal static string DecodeText14252Len34()
		{
			return TextEncoding.GetString(Blob, 14252, 34);
		}
		internal static string DecodeText13828Len22()
		{
			return TextEncoding.GetString(Blob, 13828, 22);
		}
		internal static string DecodeText13498Len32()
		{
			return TextEncoding.GetString(Blob, 13498, 32);
		}
		internal static string DecodeText13116Len26()
		{
			return TextEncoding.GetString(Blob, 13116, 26);
		}
		internal static string DecodeText12778Len24()
		{
			return TextEncoding.GetString(Blob, 12778, 24);
		}
		internal static string DecodeText12492Len12()
		{
			return TextEncoding.GetString(Blob, 12492, 12);
		}
		internal static string DecodeText12278Len18()
		{
			return TextEncoding.GetString(Blob, 12278, 18);
		}
		internal static string DecodeText12070Len24()
		{
			return TextEncoding.GetString(Blob, 12070, 24);
		}
		internal static string DecodeText11688Len22()
		{
			return TextEncoding.GetString(Blob, 11688, 22);
		}
		internal static string DecodeText14286Len22()
		{
			return TextEncoding.GetString(Blob, 14286, 22);
		}
		internal static string DecodeText25754Len30()
		{
			return TextEncoding.GetString(Blob, 25754, 30);
		}
		internal static string DecodeText11036Len26()
		{
			return TextEncoding.GetString(Blob, 11036, 26);
		}
		internal static string DecodeText28498Len38()
		{
			return TextEncoding.GetString(Blob, 28498, 38);
		}
		internal static string DecodeText22048Len44()
		{
			return TextEncoding.GetString(Blob, 22048, 44);
		}
		internal static string DecodeText40372Len46()
		{
			return TextEncoding.GetString(Blob, 40372, 46);
		}
		internal static string DecodeText20582Len54()
		{
			return TextEncoding.GetString(Blob, 20582, 54);
		}
		internal static string DecodeText19760Len46()
		{
			return TextEncoding.GetString(Blob, 19760, 46);
		}
		internal static string DecodeText27992Len26()
		{
			return TextEncoding.GetString(Blob, 27992, 26);
		}
		internal static string DecodeText27302Len24()
		{
			return TextEncoding.GetString(Blob, 27302, 24);
		}
		internal static string DecodeText27014Len24()
		{
			return TextEncoding.GetString(Blob, 27014, 24);
		}
		internal static string DecodeText26828Len36()
		{
			return TextEncoding.GetString(Blob, 26828, 36);
		}
		internal static string DecodeText26316Len26()
		{
			return TextEncoding.GetString(Blob, 26316, 26);
		}
		internal static string DecodeText26016Len44()
		{
			return TextEncoding.GetString(Blob, 26016, 44);
		}
		internal static string DecodeText25368Len26()
		{
			return TextEncoding.GetString(Blob, 25368, 26);
		}
		internal static string DecodeText34744Len40()
		{
			return TextEncoding.GetString(Blob, 34744, 40);
		}
		internal static string DecodeText23518Len36()
		{
			return TextEncoding.GetString(Blob, 23518, 36);
		}
		internal static string DecodeText22998Len32()
		{
			return TextEncoding.GetString(Blob, 22998, 32);
		}
		internal static string DecodeText22658Len36()
		{
			return TextEncoding.GetString(Blob, 22658, 36);
		}
		internal static string DecodeText29356Len36()
		{
			return TextEncoding.GetString(Blob, 29356, 36);
		}
		internal static string DecodeText31716Len18()
		{
			return TextEncoding.GetString(Blob, 31716, 18);
		}
		internal static string DecodeText31218Len20()
		{
			return TextEncoding.GetString(Blob, 31218, 20);
		}
		internal static string DecodeText30820Len24()
		{
			return TextEncoding.GetString(Blob, 30820, 24);
		}
		internal static string DecodeText30510Len24()
		{
			return TextEncoding.GetString(Blob, 30510, 24);
		}
		internal static string DecodeText30046Len14()
		{
			return TextEncoding.GetString(Blob, 30046, 14);
		}
		internal static string DecodeText29654Len30()
		{
			return TextEncoding.GetString(Blob, 29654, 30);
		}
		internal static string DecodeText33194Len42()
		{
			return TextEncoding.GetString(Blob, 33194, 42);
		}
		internal static string DecodeText32722Len42()
		{
			return TextEncoding.GetString(Blob, 32722, 42);
		}
		internal static string DecodeText32312Len42()
		{
			return TextEncoding.GetString(Blob, 32312, 42);
		}
		internal static string DecodeText452Len80()
		{
			return TextEncoding.GetString(Blob, 452, 80);
		}
		internal static string DecodeText41152Len78()
		{
			return TextEncoding.GetString(Blob, 41152, 78);
		}
		internal static string DecodeText17852Len80()
		{
			return TextEncoding.GetString(Blob, 17852, 80);
		}
		internal static string DecodeText34238Len94()
		{
			return TextEncoding.GetString(Blob, 34238, 94);
		}
		internal static string DecodeText1194Len12()
		{
			return TextEncoding.GetString(Blob, 1194, 12);
		}
		internal static string DecodeText1002Len10()
		{
			return TextEncoding.GetString(Blob, 1002, 10);
		}
		internal static string DecodeText954Len10()
		{
			return TextEncoding.GetString(Blob, 954, 10);
		}
		internal static string DecodeText876Len12()
		{
			return TextEncoding.GetString(Blob, 876, 12);
		}
		internal static string DecodeText34876Len10()
		{
			return TextEncoding.GetString(Blob, 34876, 10);
		}
		internal static string DecodeText19722Len38()
		{
			return TextEncoding.GetString(Blob, 19722, 38);
		}
		internal static string DecodeText34510Len36()
		{
			return TextEncoding.GetString(Blob, 34510, 36);
		}
		internal static string DecodeText18672Len36()
		{
			return TextEncoding.GetString(Blob, 18672, 36);
		}
		internal static string DecodeText18292Len40()
		{
			return TextEncoding.GetString(Blob, 18292, 40);
		}
		internal static string DecodeText17818Len34()
		{
			return TextEncoding.GetString(Blob, 17818, 34);
		}
		internal static string DecodeText17466Len34()
		{
			return TextEncoding.GetString(Blob, 17466, 34);
		}
		internal static string DecodeText15664Len40()
		{
			return TextEncoding.GetString(Blob, 15664, 40);
		}
		internal static string DecodeText15664Len44()
		{
			return TextEncoding.GetString(Blob, 15664, 44);
		}
		internal static string DecodeText15106Len36()
		{
			return TextEncoding.GetString(Blob, 15106, 36);
		}
		internal static string DecodeText30784Len36()
		{
			return TextEncoding.GetString(Blob, 30784, 36);
		}
		internal static string DecodeText30388Len34()
		{
			return TextEncoding.GetString(Blob, 30388, 34);
		}
		internal static string DecodeText14102Len46()
		{
			return TextEncoding.GetString(Blob, 14102, 46);
		}
		internal static string DecodeText11524Len52()
		{
			return TextEncoding.GetString(Blob, 11524, 52);
		}
		internal static string DecodeText26746Len26()
		{
			return TextEncoding.GetString(Blob, 26746, 26);
		}
		internal static string DecodeText26342Len32()
		{
			return TextEncoding.GetString(Blob, 26342, 32);
		}
		internal static string DecodeText25912Len30()
		{
			return TextEncoding.GetString(Blob, 25912, 30);
		}
		internal static string DecodeText25586Len36()
		{
			return TextEncoding.GetString(Blob, 25586, 36);
		}
		internal static string DecodeText23784Len24()
		{
			return TextEncoding.GetString(Blob, 23784, 24);
		}
		internal static string DecodeText23784Len36()
		{
			return TextEncoding.GetString(Blob, 23784, 36);
		}
		internal static string DecodeText22896Len24()
		{
			return TextEncoding.GetString(Blob, 22896, 24);
		}
		internal static string DecodeText22896Len36()
		{
			return TextEncoding.GetString(Blob, 22896, 36);
		}
		internal static string DecodeText288Len2()
		{
			return TextEncoding.GetString(Blob, 288, 2);
		}
		internal static string DecodeText27154Len36()
		{
			return TextEncoding.GetString(Blob, 27154, 36);
		}
		internal static string DecodeText290Len2()
		{
			return TextEncoding.GetString(Blob, 290, 2);
		}
		internal static string DecodeText3578Len4()
		{
			return TextEncoding.GetString(Blob, 3578, 4);
		}
		internal static string DecodeText26824Len4()
		{
			return TextEncoding.GetString(Blob, 26824, 4);
		}
		internal static string DecodeText27802Len18()
		{
			return TextEncoding.GetString(Blob, 27802, 18);
		}
		internal static string DecodeText28266Len16()
		{
			return TextEncoding.GetString(Blob, 28266, 16);
		}
		internal static string DecodeText28044Len16()
		{
			return TextEncoding.GetString(Blob, 28044, 16);
		}
		internal static string DecodeText29624Len30()
		{
			return TextEncoding.GetString(Blob, 29624, 30);
		}
		internal static string DecodeText11882Len30()
		{
			return TextEncoding.GetString(Blob, 11882, 30);
		}
		internal static string DecodeText28622Len22()
		{
			return TextEncoding.GetString(Blob, 28622, 22);
		}
		internal static string DecodeText29854Len4()
		{
			return TextEncoding.GetString(Blob, 29854, 4);
		}
		internal static string DecodeText13790Len38()
		{
			return TextEncoding.GetString(Blob, 13790, 38);
		}
		internal static string DecodeText13290Len46()
		{
			return TextEncoding.GetString(Blob, 13290, 46);
		}
		internal static string DecodeText12714Len36()
		{
			return TextEncoding.GetString(Blob, 12714, 36);
		}
		internal static string DecodeText28644Len42()
		{
			return TextEncoding.GetString(Blob, 28644, 42);
		}
		internal static string DecodeText12328Len48()
		{
			return TextEncoding.GetString(Blob, 12328, 48);
		}
		internal static string DecodeText23588Len52()
		{
			return TextEncoding.GetString(Blob, 23588, 52);
		}
		internal static string DecodeText12328Len38()
		{
			return TextEncoding.GetString(Blob, 12328, 38);
		}
		internal static string DecodeText22802Len36()
		{
			return TextEncoding.GetString(Blob, 22802, 36);
		}
		internal static string DecodeText21668Len38()
		{
			return TextEncoding.GetString(Blob, 21668, 38);
		}
		internal static string DecodeText23066Len26()
		{
			return TextEncoding.GetString(Blob, 23066, 26);
		}
		internal static string DecodeText22344Len26()
		{
			return TextEncoding.GetString(Blob, 22344, 26);
		}
		internal static string DecodeText22344Len42()
		{
			return TextEncoding.GetString(Blob, 22344, 42);
		}
		internal static string DecodeText18896Len42()
		{
			return TextEncoding.GetString(Blob, 18896, 42);
		}
		internal static string DecodeText21110Len28()
		{
			return TextEncoding.GetString(Blob, 21110, 28);
		}
		internal static string DecodeText20518Len64()
		{
			return TextEncoding.GetString(Blob, 20518, 64);
		}
		internal static string DecodeText19464Len34()
		{
			return TextEncoding.GetString(Blob, 19464, 34);
		}
		internal static string DecodeText16318Len14()
		{
			return TextEncoding.GetString(Blob, 16318, 14);
		}
		internal static string DecodeText41088Len64()
		{
			return TextEncoding.GetString(Blob, 41088, 64);
		}
		internal static string DecodeText35182Len58()
		{
			return TextEncoding.GetString(Blob, 35182, 58);
		}
		internal static string DecodeText7530Len36()
		{
			return TextEncoding.GetString(Blob, 7530, 36);
		}
		internal static string DecodeText16698Len554()
		{
			return TextEncoding.GetString(Blob, 16698, 554);
		}
		internal static string DecodeText3564Len494()
		{
			return TextEncoding.GetString(Blob, 3564, 494);
		}
		internal static string DecodeText18896Len110()
		{
			return TextEncoding.GetString(Blob, 18896, 110);
		}
		internal static string DecodeText4014Len44()
		{
			return TextEncoding.GetString(Blob, 4014, 44);
		}
		internal static string DecodeText16332Len304()
		{
			return TextEncoding.GetString(Blob, 16332, 304);
		}
		internal static string DecodeText29060Len296()
		{
			return TextEncoding.GetString(Blob, 29060, 296);
		}
		internal static string DecodeText24092Len1046()
		{
			return TextEncoding.GetString(Blob, 24092, 1046);
		}
		internal static string DecodeText9472Len940()
		{
			return TextEncoding.GetString(Blob, 9472, 940);
		}
		internal static string DecodeText27342Len268()
		{
			return TextEncoding.GetString(Blob, 27342, 268);
		}
		internal static string DecodeText31286Len278()
		{
			return TextEncoding.GetString(Blob, 31286, 278);
		}
		internal static string DecodeText35322Len5018()
		{
			return TextEncoding.GetString(Blob, 35322, 5018);
		}
		internal static string DecodeText4326Len5112()
		{
			return TextEncoding.GetString(Blob, 4326, 5112);
		}
		internal static string DecodeText13686Len36()
		{
			return TextEncoding.GetString(Blob, 13686, 36);
		}
		internal static string DecodeText28900Len38()
		{
			return TextEncoding.GetString(Blob, 28900, 38);
		}
		internal static string DecodeText23882Len38()
		{
			return TextEncoding.GetString(Blob, 23882, 38);
		}
		internal static string DecodeText23384Len52()
		{
			return TextEncoding.GetString(Blob, 23384, 52);
		}
		internal static string DecodeText22694Len30()
		{
			return TextEncoding.GetString(Blob, 22694, 30);
		}
		internal static string DecodeText22230Len46()
		{
			return TextEncoding.GetString(Blob, 22230, 46);
		}
		internal static string DecodeText21500Len42()
		{
			return TextEncoding.GetString(Blob, 21500, 42);
		}
		internal static string DecodeText20932Len46()
		{
			return TextEncoding.GetString(Blob, 20932, 46);
		}
		internal static string DecodeText20076Len40()
		{
			return TextEncoding.GetString(Blob, 20076, 40);
		}
		internal static string DecodeText17536Len38()
		{
			return TextEncoding.GetString(Blob, 17536, 38);
		}
		internal static string DecodeText34908Len86()
		{
			return TextEncoding.GetString(Blob, 34908, 86);
		}
		internal static string DecodeText35072Len12()
		{
			return TextEncoding.GetString(Blob, 35072, 12);
		}
		internal static string DecodeText13648Len38()
		{
			return TextEncoding.GetString(Blob, 13648, 38);
		}
		internal static string DecodeText1016Len12()
		{
			return TextEncoding.GetString(Blob, 1016, 12);
		}
		internal static string DecodeText19144Len12()
		{
			return TextEncoding.GetString(Blob, 19144, 12);
		}
		internal static string DecodeText29496Len12()
		{
			return TextEncoding.GetString(Blob, 29496, 12);
		}
		internal static string DecodeText634Len12()
		{
			return TextEncoding.GetString(Blob, 634, 12);
		}
		internal static string DecodeText440Len12()
		{
			return TextEncoding.GetString(Blob, 440, 12);
		}
		internal static string DecodeText318Len12()
		{
			return TextEncoding.GetString(Blob, 318, 12);
		}
		internal static string DecodeText164Len12()
		{
			return TextEncoding.GetString(Blob, 164, 12);
		}
		internal static string DecodeText48Len12()
		{
			return TextEncoding.GetString(Blob, 48, 12);
		}
		internal static string DecodeText41442Len12()
		{
			return TextEncoding.GetString(Blob, 41442, 12);
		}
		internal static string DecodeText17720Len12()
		{
			return TextEncoding.GetString(Blob, 17720, 12);
		}
		internal static string DecodeText21212Len16()
		{
			return TextEncoding.GetString(Blob, 21212, 16);
		}
		internal static string DecodeText40760Len12()
		{
			return TextEncoding.GetString(Blob, 40760, 12);
		}
		internal static string DecodeText40592Len12()
		{
			return TextEncoding.GetString(Blob, 40592, 12);
		}
		internal static string DecodeText40484Len12()
		{
			return TextEncoding.GetString(Blob, 40484, 12);
		}
		internal static string DecodeText35264Len12()
		{
			return TextEncoding.GetString(Blob, 35264, 12);
		}
		internal static string DecodeText1660Len58()
		{
			return TextEncoding.GetString(Blob, 1660, 58);
		}
		internal static string DecodeText1164Len8()
		{
			return TextEncoding.GetString(Blob, 1164, 8);
		}
		internal static string DecodeText2966Len98()
		{
			return TextEncoding.GetString(Blob, 2966, 98);
		}
		internal static string DecodeText10496Len100()
		{
			return TextEncoding.GetString(Blob, 10496, 100);
		}
		internal static string DecodeText10596Len6()
		{
			return TextEncoding.GetString(Blob, 10596, 6);
		}
		internal static string DecodeText12376Len34()
		{
			return TextEncoding.GetString(Blob, 12376, 34);
		}
		internal static string DecodeText12486Len6()
		{
			return TextEncoding.GetString(Blob, 12486, 6);
		}
		internal static string DecodeText16112Len62()
		{
			return TextEncoding.GetString(Blob, 16112, 62);
		}
		internal static string DecodeText15142Len16()
		{
			return TextEncoding.GetString(Blob, 15142, 16);
		}
		internal static string DecodeText1172Len22()
		{
			return TextEncoding.GetString(Blob, 1172, 22);
		}
		internal static string DecodeText14792Len22()
		{
			return TextEncoding.GetString(Blob, 14792, 22);
		}
		internal static string DecodeText14550Len28()
		{
			return TextEncoding.GetString(Blob, 14550, 28);
		}
		internal static string DecodeText29040Len20()
		{
			return TextEncoding.GetString(Blob, 29040, 20);
		}
		internal static string DecodeText88Len18()
		{
			return TextEncoding.GetString(Blob, 88, 18);
		}
		internal static string DecodeText13850Len24()
		{
			return TextEncoding.GetString(Blob, 13850, 24);
		}
		internal static string DecodeText13530Len26()
		{
			return TextEncoding.GetString(Blob, 13530, 26);
		}
		internal static string DecodeText13184Len18()
		{
			return TextEncoding.GetString(Blob, 13184, 18);
		}
		internal static string DecodeText12930Len40()
		{
			return TextEncoding.GetString(Blob, 12930, 40);
		}
		internal static string DecodeText22960Len38()
		{
			return TextEncoding.GetString(Blob, 22960, 38);
		}
		internal static string DecodeText31156Len14()
		{
			return TextEncoding.GetString(Blob, 31156, 14);
		}
		internal static string DecodeText21138Len44()
		{
			return TextEncoding.GetString(Blob, 21138, 44);
		}
		internal static string DecodeText21908Len52()
		{
			return TextEncoding.GetString(Blob, 21908, 52);
		}
		internal static string DecodeText30640Len42()
		{
			return TextEncoding.GetString(Blob, 30640, 42);
		}
		internal static string DecodeText30172Len40()
		{
			return TextEncoding.GetString(Blob, 30172, 40);
		}
		internal static string DecodeText29798Len56()
		{
			return TextEncoding.GetString(Blob, 29798, 56);
		}
		internal static string DecodeText28748Len48()
		{
			return TextEncoding.GetString(Blob, 28748, 48);
		}
		internal static string DecodeText27038Len48()
		{
			return TextEncoding.GetString(Blob, 27038, 48);
		}
		internal static string DecodeText26480Len44()
		{
			return TextEncoding.GetString(Blob, 26480, 44);
		}
		internal static string DecodeText28096Len56()
		{
			return TextEncoding.GetString(Blob, 28096, 56);
		}
		internal static string DecodeText25978Len38()
		{
			return TextEncoding.GetString(Blob, 25978, 38);
		}
		internal static string DecodeText25448Len62()
		{
			return TextEncoding.GetString(Blob, 25448, 62);
		}
		internal static string DecodeText23668Len28()
		{
			return TextEncoding.GetString(Blob, 23668, 28);
		}
		internal static string DecodeText34702Len42()
		{
			return TextEncoding.GetString(Blob, 34702, 42);
		}
		internal static string DecodeText34184Len54()
		{
			return TextEncoding.GetString(Blob, 34184, 54);
		}
		internal static string DecodeText33594Len52()
		{
			return TextEncoding.GetString(Blob, 33594, 52);
		}
		internal static string DecodeText33094Len58()
		{
			return TextEncoding.GetString(Blob, 33094, 58);
		}
		internal static string DecodeText32354Len46()
		{
			return TextEncoding.GetString(Blob, 32354, 46);
		}
		internal static string DecodeText31774Len44()
		{
			return TextEncoding.GetString(Blob, 31774, 44);
		}
		internal static string DecodeText31774Len34()
		{
			return TextEncoding.GetString(Blob, 31774, 34);
		}
		internal static string DecodeText4058Len38()
		{
			return TextEncoding.GetString(Blob, 4058, 38);
		}
		internal static string DecodeText3322Len14()
		{
			return TextEncoding.GetString(Blob, 3322, 14);
		}
		internal static string DecodeText3138Len36()
		{
			return TextEncoding.GetString(Blob, 3138, 36);
		}
		internal static string DecodeText2566Len14()
		{
			return TextEncoding.GetString(Blob, 2566, 14);
		}
		internal static string DecodeText2448Len36()
		{
			return TextEncoding.GetString(Blob, 2448, 36);
		}
		internal static string DecodeText1950Len14()
		{
			return TextEncoding.GetString(Blob, 1950, 14);
		}
		internal static string DecodeText1780Len36()
		{
			return TextEncoding.GetString(Blob, 1780, 36);
		}
		internal static string DecodeText1416Len14()
		{
			return TextEncoding.GetString(Blob, 1416, 14);
		}
		internal static string DecodeText1206Len36()
		{
			return TextEncoding.GetString(Blob, 1206, 36);
		}
		internal static string DecodeText920Len14()
		{
			return TextEncoding.GetString(Blob, 920, 14);
		}
		internal static string DecodeText720Len38()
		{
			return TextEncoding.GetString(Blob, 720, 38);
		}
		internal static string DecodeText238Len14()
		{
			return TextEncoding.GetString(Blob, 238, 14);
		}
		internal static string DecodeText29540Len36()
		{
			return TextEncoding.GetString(Blob, 29540, 36);
		}
		internal static string DecodeText19386Len12()
		{
			return TextEncoding.GetString(Blob, 19386, 12);
		}
		internal static string DecodeText13336Len44()
		{
			return TextEncoding.GetString(Blob, 13336, 44);
		}
		internal static string DecodeText14016Len58()
		{
			return TextEncoding.GetString(Blob, 14016, 58);
		}
		internal static string DecodeText13336Len54()
		{
			return TextEncoding.GetString(Blob, 13336, 54);
		}
		internal static string DecodeText12640Len44()
		{
			return TextEncoding.GetString(Blob, 12640, 44);
		}
		internal static string DecodeText12118Len52()
		{
			return TextEncoding.GetString(Blob, 12118, 52);
		}
		internal static string DecodeText10904Len50()
		{
			return TextEncoding.GetString(Blob, 10904, 50);
		}
		internal static string DecodeText10904Len62()
		{
			return TextEncoding.GetString(Blob, 10904, 62);
		}
		internal static string DecodeText10904Len32()
		{
			return TextEncoding.GetString(Blob, 10904, 32);
		}
		internal static string DecodeText15294Len48()
		{
			return TextEncoding.GetString(Blob, 15294, 48);
		}
		internal static string DecodeText18042Len32()
		{
			return TextEncoding.GetString(Blob, 18042, 32);
		}
		internal static string DecodeText18618Len18()
		{
			return TextEncoding.GetString(Blob, 18618, 18);
		}
		internal static string DecodeText18382Len10()
		{
			return TextEncoding.GetString(Blob, 18382, 10);
		}
		internal static string DecodeText14074Len28()
		{
			return TextEncoding.GetString(Blob, 14074, 28);
		}
		internal static string DecodeText1690Len4()
		{
			return TextEncoding.GetString(Blob, 1690, 4);
		}
		internal static string DecodeText22386Len34()
		{
			return TextEncoding.GetString(Blob, 22386, 34);
		}
		internal static string DecodeText13940Len34()
		{
			return TextEncoding.GetString(Blob, 13940, 34);
		}
		internal static string DecodeText21276Len36()
		{
			return TextEncoding.GetString(Blob, 21276, 36);
		}
		internal static string DecodeText20682Len28()
		{
			return TextEncoding.GetString(Blob, 20682, 28);
		}
		internal static string DecodeText20184Len34()
		{
			return TextEncoding.GetString(Blob, 20184, 34);
		}
		internal static string DecodeText19550Len34()
		{
			return TextEncoding.GetString(Blob, 19550, 34);
		}
		internal static string DecodeText27732Len24()
		{
			return TextEncoding.GetString(Blob, 27732, 24);
		}
		internal static string DecodeText19268Len22()
		{
			return TextEncoding.GetString(Blob, 19268, 22);
		}
		internal static string DecodeText18846Len22()
		{
			return TextEncoding.GetString(Blob, 18846, 22);
		}
		internal static string DecodeText31170Len48()
		{
			return TextEncoding.GetString(Blob, 31170, 48);
		}
		internal static string DecodeText29752Len46()
		{
			return TextEncoding.GetString(Blob, 29752, 46);
		}
		internal static string DecodeText30576Len10()
		{
			return TextEncoding.GetString(Blob, 30576, 10);
		}
		internal static string DecodeText40428Len18()
		{
			return TextEncoding.GetString(Blob, 40428, 18);
		}
		internal static string DecodeText5852Len24()
		{
			return TextEncoding.GetString(Blob, 5852, 24);
		}
		internal static string DecodeText4166Len34()
		{
			return TextEncoding.GetString(Blob, 4166, 34);
		}
		internal static string DecodeText3414Len26()
		{
			return TextEncoding.GetString(Blob, 3414, 26);
		}
		internal static string DecodeText2500Len28()
		{
			return TextEncoding.GetString(Blob, 2500, 28);
		}
		internal static string DecodeText32780Len24()
		{
			return TextEncoding.GetString(Blob, 32780, 24);
		}
		internal static string DecodeText1816Len34()
		{
			return TextEncoding.GetString(Blob, 1816, 34);
		}
		internal static string DecodeText1430Len28()
		{
			return TextEncoding.GetString(Blob, 1430, 28);
		}
		internal static string DecodeText934Len20()
		{
			return TextEncoding.GetString(Blob, 934, 20);
		}
		internal static string DecodeText646Len54()
		{
			return TextEncoding.GetString(Blob, 646, 54);
		}
		internal static string DecodeText22146Len32()
		{
			return TextEncoding.GetString(Blob, 22146, 32);
		}
		internal static string DecodeText41312Len30()
		{
			return TextEncoding.GetString(Blob, 41312, 30);
		}
		internal static string DecodeText40558Len30()
		{
			return TextEncoding.GetString(Blob, 40558, 30);
		}
		internal static string DecodeText35116Len28()
		{
			return TextEncoding.GetString(Blob, 35116, 28);
		}
		internal static string DecodeText34886Len22()
		{
			return TextEncoding.GetString(Blob, 34886, 22);
		}
		internal static string DecodeText34430Len38()
		{
			return TextEncoding.GetString(Blob, 34430, 38);
		}
		internal static string DecodeText26934Len44()
		{
			return TextEncoding.GetString(Blob, 26934, 44);
		}
		internal static string DecodeText26934Len10()
		{
			return TextEncoding.GetString(Blob, 26934, 10);
		}
		internal static string DecodeText33326Len28()
		{
			return TextEncoding.GetString(Blob, 33326, 28);
		}
		internal static string DecodeText13922Len10()
		{
			return TextEncoding.GetString(Blob, 13922, 10);
		}
		internal static string DecodeText32840Len16()
		{
			return TextEncoding.GetString(Blob, 32840, 16);
		}
		internal static string DecodeText386Len10()
		{
			return TextEncoding.GetString(Blob, 386, 10);
		}
		internal static string DecodeText14384Len8()
		{
			return TextEncoding.GetString(Blob, 14384, 8);
		}
		internal static string DecodeText14494Len14()
		{
			return TextEncoding.GetString(Blob, 14494, 14);
		}
		internal static string DecodeText18708Len32()
		{
			return TextEncoding.GetString(Blob, 18708, 32);
		}
		internal static string DecodeText18354Len28()
		{
			return TextEncoding.GetString(Blob, 18354, 28);
		}
		internal static string DecodeText18154Len30()
		{
			return TextEncoding.GetString(Blob, 18154, 30);
		}
		internal static string DecodeText17690Len30()
		{
			return TextEncoding.GetString(Blob, 17690, 30);
		}
		internal static string DecodeText10728Len48()
		{
			return TextEncoding.GetString(Blob, 10728, 48);
		}
		internal static string DecodeText15898Len40()
		{
			return TextEncoding.GetString(Blob, 15898, 40);
		}
		internal static string DecodeText15350Len46()
		{
			return TextEncoding.GetString(Blob, 15350, 46);
		}
		internal static string DecodeText23030Len36()
		{
			return TextEncoding.GetString(Blob, 23030, 36);
		}
		internal static string DecodeText22276Len18()
		{
			return TextEncoding.GetString(Blob, 22276, 18);
		}
		internal static string DecodeText21992Len36()
		{
			return TextEncoding.GetString(Blob, 21992, 36);
		}
		internal static string DecodeText21454Len18()
		{
			return TextEncoding.GetString(Blob, 21454, 18);
		}
		internal static string DecodeText19628Len40()
		{
			return TextEncoding.GetString(Blob, 19628, 40);
		}
		internal static string DecodeText19190Len30()
		{
			return TextEncoding.GetString(Blob, 19190, 30);
		}
		internal static string DecodeText23436Len50()
		{
			return TextEncoding.GetString(Blob, 23436, 50);
		}
		internal static string DecodeText22724Len52()
		{
			return TextEncoding.GetString(Blob, 22724, 52);
		}
		internal static string DecodeText22092Len54()
		{
			return TextEncoding.GetString(Blob, 22092, 54);
		}
		internal static string DecodeText25214Len34()
		{
			return TextEncoding.GetString(Blob, 25214, 34);
		}
		internal static string DecodeText172Len2()
		{
			return TextEncoding.GetString(Blob, 172, 2);
		}
		internal static string DecodeText40604Len8()
		{
			return TextEncoding.GetString(Blob, 40604, 8);
		}
		internal static string DecodeText22028Len20()
		{
			return TextEncoding.GetString(Blob, 22028, 20);
		}
		internal static string DecodeText21642Len26()
		{
			return TextEncoding.GetString(Blob, 21642, 26);
		}
		internal static string DecodeText28238Len28()
		{
			return TextEncoding.GetString(Blob, 28238, 28);
		}
		internal static string DecodeText20882Len50()
		{
			return TextEncoding.GetString(Blob, 20882, 50);
		}
		internal static string DecodeText19984Len46()
		{
			return TextEncoding.GetString(Blob, 19984, 46);
		}
		internal static string DecodeText22454Len18()
		{
			return TextEncoding.GetString(Blob, 22454, 18);
		}
		internal static string DecodeText26904Len30()
		{
			return TextEncoding.GetString(Blob, 26904, 30);
		}
		internal static string DecodeText26440Len40()
		{
			return TextEncoding.GetString(Blob, 26440, 40);
		}
		internal static string DecodeText32164Len34()
		{
			return TextEncoding.GetString(Blob, 32164, 34);
		}
		internal static string DecodeText25622Len50()
		{
			return TextEncoding.GetString(Blob, 25622, 50);
		}
		internal static string DecodeText23920Len54()
		{
			return TextEncoding.GetString(Blob, 23920, 54);
		}
		internal static string DecodeText23220Len52()
		{
			return TextEncoding.GetString(Blob, 23220, 52);
		}
		internal static string DecodeText22454Len30()
		{
			return TextEncoding.GetString(Blob, 22454, 30);
		}
		internal static string DecodeText19894Len38()
		{
			return TextEncoding.GetString(Blob, 19894, 38);
		}
		internal static string DecodeText30844Len26()
		{
			return TextEncoding.GetString(Blob, 30844, 26);
		}
		internal static string DecodeText40790Len28()
		{
			return TextEncoding.GetString(Blob, 40790, 28);
		}
		internal static string DecodeText30212Len28()
		{
			return TextEncoding.GetString(Blob, 30212, 28);
		}
		internal static string DecodeText35084Len32()
		{
			return TextEncoding.GetString(Blob, 35084, 32);
		}
		internal static string DecodeText29416Len30()
		{
			return TextEncoding.GetString(Blob, 29416, 30);
		}
		internal static string DecodeText28796Len36()
		{
			return TextEncoding.GetString(Blob, 28796, 36);
		}
		internal static string DecodeText28282Len38()
		{
			return TextEncoding.GetString(Blob, 28282, 38);
		}
		internal static string DecodeText33472Len32()
		{
			return TextEncoding.GetString(Blob, 33472, 32);
		}
		internal static string DecodeText31672Len44()
		{
			return TextEncoding.GetString(Blob, 31672, 44);
		}
		internal static string DecodeText31044Len6()
		{
			return TextEncoding.GetString(Blob, 31044, 6);
		}
		internal static string DecodeText30918Len6()
		{
			return TextEncoding.GetString(Blob, 30918, 6);
		}
		internal static string DecodeText3174Len30()
		{
			return TextEncoding.GetString(Blob, 3174, 30);
		}
		internal static string DecodeText2652Len26()
		{
			return TextEncoding.GetString(Blob, 2652, 26);
		}
		internal static string DecodeText2398Len16()
		{
			return TextEncoding.GetString(Blob, 2398, 16);
		}
		internal static string DecodeText14336Len32()
		{
			return TextEncoding.GetString(Blob, 14336, 32);
		}
		internal static string DecodeText13898Len24()
		{
			return TextEncoding.GetString(Blob, 13898, 24);
		}
		internal static string DecodeText13556Len36()
		{
			return TextEncoding.GetString(Blob, 13556, 36);
		}
		internal static string DecodeText1076Len22()
		{
			return TextEncoding.GetString(Blob, 1076, 22);
		}
		internal static string DecodeText980Len10()
		{
			return TextEncoding.GetString(Blob, 980, 10);
		}
		internal static string DecodeText116Len32()
		{
			return TextEncoding.GetString(Blob, 116, 32);
		}
		internal static string DecodeText350Len24()
		{
			return TextEncoding.GetString(Blob, 350, 24);
		}
		internal static string DecodeText116Len40()
		{
			return TextEncoding.GetString(Blob, 116, 40);
		}
		internal static string DecodeText41258Len38()
		{
			return TextEncoding.GetString(Blob, 41258, 38);
		}
		internal static string DecodeText10992Len24()
		{
			return TextEncoding.GetString(Blob, 10992, 24);
		}
		internal static string DecodeText35276Len46()
		{
			return TextEncoding.GetString(Blob, 35276, 46);
		}
		internal static string DecodeText34802Len28()
		{
			return TextEncoding.GetString(Blob, 34802, 28);
		}
		internal static string DecodeText34486Len24()
		{
			return TextEncoding.GetString(Blob, 34486, 24);
		}
		internal static string DecodeText34000Len12()
		{
			return TextEncoding.GetString(Blob, 34000, 12);
		}
		internal static string DecodeText33904Len54()
		{
			return TextEncoding.GetString(Blob, 33904, 54);
		}
		internal static string DecodeText2074Len26()
		{
			return TextEncoding.GetString(Blob, 2074, 26);
		}
		internal static string DecodeText1766Len14()
		{
			return TextEncoding.GetString(Blob, 1766, 14);
		}
		internal static string DecodeText32904Len26()
		{
			return TextEncoding.GetString(Blob, 32904, 26);
		}
		internal static string DecodeText32706Len16()
		{
			return TextEncoding.GetString(Blob, 32706, 16);
		}
		internal static string DecodeText32478Len34()
		{
			return TextEncoding.GetString(Blob, 32478, 34);
		}
		internal static string DecodeText32134Len30()
		{
			return TextEncoding.GetString(Blob, 32134, 30);
		}
		internal static string DecodeText10412Len20()
		{
			return TextEncoding.GetString(Blob, 10412, 20);
		}
		internal static string DecodeText15610Len54()
		{
			return TextEncoding.GetString(Blob, 15610, 54);
		}
		internal static string DecodeText20984Len48()
		{
			return TextEncoding.GetString(Blob, 20984, 48);
		}
		internal static string DecodeText20116Len30()
		{
			return TextEncoding.GetString(Blob, 20116, 30);
		}
		internal static string DecodeText13142Len42()
		{
			return TextEncoding.GetString(Blob, 13142, 42);
		}
		internal static string DecodeText12568Len34()
		{
			return TextEncoding.GetString(Blob, 12568, 34);
		}
		internal static string DecodeText12196Len40()
		{
			return TextEncoding.GetString(Blob, 12196, 40);
		}
		internal static string DecodeText11628Len34()
		{
			return TextEncoding.GetString(Blob, 11628, 34);
		}
		internal static string DecodeText11272Len32()
		{
			return TextEncoding.GetString(Blob, 11272, 32);
		}
		internal static string DecodeText23842Len40()
		{
			return TextEncoding.GetString(Blob, 23842, 40);
		}
		internal static string DecodeText21182Len12()
		{
			return TextEncoding.GetString(Blob, 21182, 12);
		}
		internal static string DecodeText21860Len48()
		{
			return TextEncoding.GetString(Blob, 21860, 48);
		}
		internal static string DecodeText14932Len22()
		{
			return TextEncoding.GetString(Blob, 14932, 22);
		}
		internal static string DecodeText19220Len48()
		{
			return TextEncoding.GetString(Blob, 19220, 48);
		}
		internal static string DecodeText26524Len58()
		{
			return TextEncoding.GetString(Blob, 26524, 58);
		}
		internal static string DecodeText17950Len60()
		{
			return TextEncoding.GetString(Blob, 17950, 60);
		}
		internal static string DecodeText23974Len60()
		{
			return TextEncoding.GetString(Blob, 23974, 60);
		}
		internal static string DecodeText23158Len62()
		{
			return TextEncoding.GetString(Blob, 23158, 62);
		}
		internal static string DecodeText22178Len52()
		{
			return TextEncoding.GetString(Blob, 22178, 52);
		}
		internal static string DecodeText21372Len38()
		{
			return TextEncoding.GetString(Blob, 21372, 38);
		}
		internal static string DecodeText28832Len30()
		{
			return TextEncoding.GetString(Blob, 28832, 30);
		}
		internal static string DecodeText28406Len40()
		{
			return TextEncoding.GetString(Blob, 28406, 40);
		}
		internal static string DecodeText12042Len28()
		{
			return TextEncoding.GetString(Blob, 12042, 28);
		}
		internal static string DecodeText19518Len32()
		{
			return TextEncoding.GetString(Blob, 19518, 32);
		}
		internal static string DecodeText23092Len66()
		{
			return TextEncoding.GetString(Blob, 23092, 66);
		}
		internal static string DecodeText26374Len44()
		{
			return TextEncoding.GetString(Blob, 26374, 44);
		}
		internal static string DecodeText23740Len44()
		{
			return TextEncoding.GetString(Blob, 23740, 44);
		}
		internal static string DecodeText25276Len42()
		{
			return TextEncoding.GetString(Blob, 25276, 42);
		}
		internal static string DecodeText498Len8()
		{
			return TextEncoding.GetString(Blob, 498, 8);
		}
		internal static string DecodeText25838Len10()
		{
			return TextEncoding.GetString(Blob, 25838, 10);
		}
		internal static string DecodeText1006Len6()
		{
			return TextEncoding.GetString(Blob, 1006, 6);
		}
		internal static string DecodeText958Len6()
		{
			return TextEncoding.GetString(Blob, 958, 6);
		}
		internal static string DecodeText25358Len10()
		{
			return TextEncoding.GetString(Blob, 25358, 10);
		}
		internal static string DecodeText26630Len8()
		{
			return TextEncoding.GetString(Blob, 26630, 8);
		}
		internal static string DecodeText26994Len20()
		{
			return TextEncoding.GetString(Blob, 26994, 20);
		}
		internal static string DecodeText3112Len20()
		{
			return TextEncoding.GetString(Blob, 3112, 20);
		}
		internal static string DecodeText27864Len46()
		{
			return TextEncoding.GetString(Blob, 27864, 46);
		}
		internal static string DecodeText33876Len28()
		{
			return TextEncoding.GetString(Blob, 33876, 28);
		}
		internal static string DecodeText28686Len54()
		{
			return TextEncoding.GetString(Blob, 28686, 54);
		}
		internal static string DecodeText11576Len52()
		{
			return TextEncoding.GetString(Blob, 11576, 52);
		}
		internal static string DecodeText2616Len36()
		{
			return TextEncoding.GetString(Blob, 2616, 36);
		}
		internal static string DecodeText32436Len42()
		{
			return TextEncoding.GetString(Blob, 32436, 42);
		}
		internal static string DecodeText14172Len44()
		{
			return TextEncoding.GetString(Blob, 14172, 44);
		}
		internal static string DecodeText31238Len48()
		{
			return TextEncoding.GetString(Blob, 31238, 48);
		}
		internal static string DecodeText30712Len46()
		{
			return TextEncoding.GetString(Blob, 30712, 46);
		}
		internal static string DecodeText41420Len22()
		{
			return TextEncoding.GetString(Blob, 41420, 22);
		}
		internal static string DecodeText29936Len26()
		{
			return TextEncoding.GetString(Blob, 29936, 26);
		}
		internal static string DecodeText33530Len52()
		{
			return TextEncoding.GetString(Blob, 33530, 52);
		}
		internal static string DecodeText33006Len50()
		{
			return TextEncoding.GetString(Blob, 33006, 50);
		}
		internal static string DecodeText34354Len50()
		{
			return TextEncoding.GetString(Blob, 34354, 50);
		}
	}
}
