/*
 * Turns fixed slices of the byte array EncodedData into strings, using the Encoding held in
 * TextEncoding, and decrypts byte arrays with Triple DES. Each DecodeTextAt method passes its own
 * start offset and byte count to Encoding.GetString and returns the string boxed as object, so
 * callers must cast the result. Many methods share a start offset but differ in length, and some
 * slices sit next to or inside others, so changing bytes in EncodedData can change several strings
 * at once. Decrypt gets a fresh provider from CreateTripleDesProvider on every call and passes the
 * whole input to a single TransformFinalBlock. TextEncoding must hold an Encoding and EncodedData
 * a byte array before any decode method runs.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Localization
{
    /// <summary>
    /// Decodes the program's strings from the shared encoded byte table.
    /// </summary>
    internal sealed partial class StringTable
    {
        #region Encoded strings

        /// <summary>
        /// Reads bytes 142034 through 142109. Encoding.GetString throws ArgumentOutOfRangeException
        /// if EncodedData is shorter than 142110 bytes, and ArgumentNullException if EncodedData is
        /// null.
        /// </summary>
        internal static object DecodeTextAt142034Len76()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 142034, 76);
        }

        /// <summary>
        /// The 36 is a byte count, not a character count, so the length of the returned string
        /// depends on the encoding in TextEncoding.
        /// </summary>
        internal static object DecodeTextAt140406Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 140406, 36);
        }

        /// <summary>
        /// Covers offsets 139756 up to, but not including, 139828. The cast to Encoding throws
        /// InvalidCastException if TextEncoding holds some other type.
        /// </summary>
        internal static object DecodeTextAt139756Len72()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 139756, 72);
        }

        /// <summary>
        /// Ends at 58088, which is before the 58210 slice that DecodeTextAt58210Len38 reads, so the
        /// two strings do not share bytes.
        /// </summary>
        internal static object DecodeTextAt58052Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 58052, 36);
        }

        internal static object DecodeTextAt28966Len52()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 28966, 52);
        }

        /// <summary>
        /// Reads 137168 to 137203, so it does not touch the 136884 slice of
        /// DecodeTextAt136884Len42, which ends at 136926.
        /// </summary>
        internal static object DecodeTextAt137168Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 137168, 36);
        }

        /// <summary>
        /// Ends at 136732, before 136884, so it does not overlap DecodeTextAt136884Len42.
        /// </summary>
        internal static object DecodeTextAt136670Len62()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 136670, 62);
        }

        /// <summary>
        /// Starts exactly where the 430-byte slice of DecodeTextAt135020Len430 ends (135020 + 430 =
        /// 135450), so the two slices are adjacent and share no bytes.
        /// </summary>
        internal static object DecodeTextAt135450Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 135450, 36);
        }

        /// <summary>
        /// Reads 134388 to 134437. The nearby DecodeTextAt134220Len14 ends at 134234 and
        /// DecodeTextAt134920Len28 starts at 134920, so neither overlaps this slice.
        /// </summary>
        internal static object DecodeTextAt134388Len50()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 134388, 50);
        }

        internal static object DecodeTextAt133846Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 133846, 36);
        }

        /// <summary>
        /// This slice ends at 161378, the highest end offset of any method here, so EncodedData
        /// needs at least 161378 bytes for every decode call to succeed.
        /// </summary>
        internal static object DecodeTextAt161328Len50()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 161328, 50);
        }

        internal static object DecodeTextAt80524Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 80524, 36);
        }

        internal static object DecodeTextAt50594Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 50594, 44);
        }

        internal static object DecodeTextAt131744Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 131744, 36);
        }

        internal static object DecodeTextAt130798Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 130798, 44);
        }

        /// <summary>
        /// Ends at 21540, which is the start offset of DecodeTextAt21540Len24, so these two slices
        /// are adjacent and together cover 21504 to 21563.
        /// </summary>
        internal static object DecodeTextAt21504Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 21504, 36);
        }

        /// <summary>
        /// Covers 157274 to 157337. DecodeTextAt157552Len62 begins later, at 157552, so the two
        /// slices stay separate.
        /// </summary>
        internal static object DecodeTextAt157274Len64()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 157274, 64);
        }

        /// <summary>
        /// Starts after the 344-byte slice at 155426 ends (155770) and ends at 155944, before
        /// DecodeTextAt155990Len36 begins.
        /// </summary>
        internal static object DecodeTextAt155908Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 155908, 36);
        }

        internal static object DecodeTextAt128196Len74()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 128196, 74);
        }

        internal static object DecodeTextAt126916Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 126916, 36);
        }

        internal static object DecodeTextAt42826Len74()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 42826, 74);
        }

        internal static object DecodeTextAt151942Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 151942, 36);
        }

        internal static object DecodeTextAt124806Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 124806, 36);
        }

        internal static object DecodeTextAt124230Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 124230, 36);
        }

        internal static object DecodeTextAt123500Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 123500, 36);
        }

        /// <summary>
        /// Reads 123012 to 123025, clear of DecodeTextAt123500Len36, which starts at 123500.
        /// </summary>
        internal static object DecodeTextAt123012Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 123012, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes (101674 to 101709) that DecodeTextAt101674Len36
        /// reads, so editing those bytes changes both strings.
        /// </summary>
        internal static object DecodeTextAt101674Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 101674, 14);
        }

        internal static object DecodeTextAt122084Len20()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 122084, 20);
        }

        /// <summary>
        /// Reads 148530 to 148543, after the 24-byte slice at 148168 ends at 148192.
        /// </summary>
        internal static object DecodeTextAt148530Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 148530, 14);
        }

        /// <summary>
        /// Starts at 148168, after DecodeTextAt148118Len36 ends at 148154, so the two slices do not
        /// overlap.
        /// </summary>
        internal static object DecodeTextAt148168Len24()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 148168, 24);
        }

        /// <summary>
        /// Shares start offset 98906 with DecodeTextAt98906Len36 and reads only the first 14 of
        /// those 36 bytes.
        /// </summary>
        internal static object DecodeTextAt98906Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 98906, 14);
        }

        internal static object DecodeTextAt12730Len22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 12730, 22);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt95866Len36 reads.
        /// </summary>
        internal static object DecodeTextAt95866Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 95866, 14);
        }

        /// <summary>
        /// Ends at 119626, before the 376-byte slice of DecodeTextAt119688Len376 starts, so they do
        /// not overlap.
        /// </summary>
        internal static object DecodeTextAt119590Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 119590, 36);
        }

        /// <summary>
        /// Reads 118770 to 118783. This lies between the slice at 118486, which ends at 118512, and
        /// the slice at 118868.
        /// </summary>
        internal static object DecodeTextAt118770Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 118770, 14);
        }

        internal static object DecodeTextAt118486Len26()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 118486, 26);
        }

        internal static object DecodeTextAt117850Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 117850, 14);
        }

        /// <summary>
        /// Ends at 117636, before DecodeTextAt117716Len36 starts.
        /// </summary>
        internal static object DecodeTextAt117612Len24()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 117612, 24);
        }

        /// <summary>
        /// Reads the first 18 of the 40 bytes (92230 to 92269) that DecodeTextAt92230Len40 reads.
        /// </summary>
        internal static object DecodeTextAt92230Len18()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 92230, 18);
        }

        internal static object DecodeTextAt33492Len18()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 33492, 18);
        }

        /// <summary>
        /// Ends at 116654, which is exactly where DecodeTextAt116654Len76 begins, so the two slices
        /// are adjacent and share no bytes.
        /// </summary>
        internal static object DecodeTextAt116640Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 116640, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt89066Len36 reads.
        /// </summary>
        internal static object DecodeTextAt89066Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 89066, 14);
        }

        internal static object DecodeTextAt8446Len22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 8446, 22);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt140238Len36 reads.
        /// </summary>
        internal static object DecodeTextAt140238Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 140238, 14);
        }

        internal static object DecodeTextAt54770Len20()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 54770, 20);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt86478Len36 reads.
        /// </summary>
        internal static object DecodeTextAt86478Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 86478, 14);
        }

        internal static object DecodeTextAt141910Len18()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 141910, 18);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt85170Len36 reads.
        /// </summary>
        internal static object DecodeTextAt85170Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 85170, 14);
        }

        internal static object DecodeTextAt5988Len26()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 5988, 26);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt83372Len36 reads.
        /// </summary>
        internal static object DecodeTextAt83372Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 83372, 14);
        }

        internal static object DecodeTextAt5018Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 5018, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt82484Len36 reads.
        /// </summary>
        internal static object DecodeTextAt82484Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 82484, 14);
        }

        internal static object DecodeTextAt113010Len26()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 113010, 26);
        }

        internal static object DecodeTextAt28626Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 28626, 14);
        }

        internal static object DecodeTextAt112256Len18()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 112256, 18);
        }

        /// <summary>
        /// Reads 112120 to 112133, which ends before DecodeTextAt112256Len18 starts.
        /// </summary>
        internal static object DecodeTextAt112120Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 112120, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt77146Len36 reads.
        /// </summary>
        internal static object DecodeTextAt77146Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 77146, 14);
        }

        internal static object DecodeTextAt27164Len22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 27164, 22);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt101218Len36 reads.
        /// </summary>
        internal static object DecodeTextAt101218Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 101218, 14);
        }

        internal static object DecodeTextAt956Len26()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 956, 26);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt73518Len36 reads.
        /// </summary>
        internal static object DecodeTextAt73518Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 73518, 14);
        }

        internal static object DecodeTextAt302Len20()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 302, 20);
        }

        internal static object DecodeTextAt109764Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 109764, 14);
        }

        /// <summary>
        /// At 10 bytes, 109568 to 109577, this is the shortest slice read by any method here.
        /// </summary>
        internal static object DecodeTextAt109568Len10()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 109568, 10);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt72010Len36 reads.
        /// </summary>
        internal static object DecodeTextAt72010Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 72010, 14);
        }

        /// <summary>
        /// Reads 134920 to 134947, which ends before the 430-byte slice starting at 135020.
        /// </summary>
        internal static object DecodeTextAt134920Len28()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 134920, 28);
        }

        internal static object DecodeTextAt108636Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 108636, 14);
        }

        internal static object DecodeTextAt134220Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 134220, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt70442Len36 reads.
        /// </summary>
        internal static object DecodeTextAt70442Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 70442, 14);
        }

        internal static object DecodeTextAt107424Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 107424, 14);
        }

        internal static object DecodeTextAt107142Len22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 107142, 22);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt67874Len36 reads.
        /// </summary>
        internal static object DecodeTextAt67874Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 67874, 14);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt63690Len36 reads.
        /// </summary>
        internal static object DecodeTextAt63690Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 63690, 14);
        }

        internal static object DecodeTextAt160448Len22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 160448, 22);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt91202Len36 reads.
        /// </summary>
        internal static object DecodeTextAt91202Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 91202, 14);
        }

        internal static object DecodeTextAt159794Len20()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 159794, 20);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt52526Len36 reads.
        /// </summary>
        internal static object DecodeTextAt52526Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 52526, 14);
        }

        internal static object DecodeTextAt105108Len38()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 105108, 38);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt50524Len36 reads.
        /// </summary>
        internal static object DecodeTextAt50524Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 50524, 14);
        }

        /// <summary>
        /// Covers 158170 to 158213, between the slice at 157552, which ends at 157614, and the one
        /// at 159794.
        /// </summary>
        internal static object DecodeTextAt158170Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 158170, 44);
        }

        /// <summary>
        /// Reads the first 14 of the 36 bytes that DecodeTextAt25302Len36 reads.
        /// </summary>
        internal static object DecodeTextAt25302Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 25302, 14);
        }

        internal static object DecodeTextAt103598Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 103598, 44);
        }

        internal static object DecodeTextAt129318Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 129318, 14);
        }

        internal static object DecodeTextAt102554Len32()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 102554, 32);
        }

        internal static object DecodeTextAt102202Len14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 102202, 14);
        }

        internal static object DecodeTextAt43058Len28()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 43058, 28);
        }

        /// <summary>
        /// Reads 36 bytes from 101674, which includes the 14-byte range of DecodeTextAt101674Len14.
        /// </summary>
        internal static object DecodeTextAt101674Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 101674, 36);
        }

        /// <summary>
        /// Reads 101006 to 101049, which ends before the shared 101218 ranges begin.
        /// </summary>
        internal static object DecodeTextAt101006Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 101006, 44);
        }

        internal static object DecodeTextAt152528Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 152528, 36);
        }

        internal static object DecodeTextAt99578Len48()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 99578, 48);
        }

        internal static object DecodeTextAt98906Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 98906, 36);
        }

        internal static object DecodeTextAt95866Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 95866, 36);
        }

        internal static object DecodeTextAt95594Len60()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 95594, 60);
        }

        internal static object DecodeTextAt148118Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 148118, 36);
        }

        internal static object DecodeTextAt93028Len70()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 93028, 70);
        }

        /// <summary>
        /// Reads 40 bytes from 92230, which includes the 18-byte range of DecodeTextAt92230Len18.
        /// </summary>
        internal static object DecodeTextAt92230Len40()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 92230, 40);
        }

        /// <summary>
        /// Starts at 118868, after DecodeTextAt118770Len14 ends at 118784.
        /// </summary>
        internal static object DecodeTextAt118868Len54()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 118868, 54);
        }

        internal static object DecodeTextAt117716Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 117716, 36);
        }

        internal static object DecodeTextAt90120Len78()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 90120, 78);
        }

        internal static object DecodeTextAt89066Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 89066, 36);
        }

        internal static object DecodeTextAt88598Len58()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 88598, 58);
        }

        internal static object DecodeTextAt140238Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 140238, 36);
        }

        internal static object DecodeTextAt113768Len68()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 113768, 68);
        }

        internal static object DecodeTextAt86478Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 86478, 36);
        }

        internal static object DecodeTextAt111832Len66()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 111832, 66);
        }

        internal static object DecodeTextAt85170Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 85170, 36);
        }

        internal static object DecodeTextAt84460Len66()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 84460, 66);
        }

        internal static object DecodeTextAt83372Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 83372, 36);
        }

        internal static object DecodeTextAt82960Len34()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 82960, 34);
        }

        internal static object DecodeTextAt82484Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 82484, 36);
        }

        internal static object DecodeTextAt81846Len66()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 81846, 66);
        }

        internal static object DecodeTextAt105794Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 105794, 36);
        }

        internal static object DecodeTextAt157552Len62()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 157552, 62);
        }

        internal static object DecodeTextAt155990Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 155990, 36);
        }

        /// <summary>
        /// Covers 78338 to 78411. DecodeTextAt77146Len36 ends at 77182, well before this slice.
        /// </summary>
        internal static object DecodeTextAt78338Len74()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 78338, 74);
        }

        internal static object DecodeTextAt77146Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 77146, 36);
        }

        internal static object DecodeTextAt76432Len74()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 76432, 74);
        }

        internal static object DecodeTextAt101218Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 101218, 36);
        }

        internal static object DecodeTextAt74958Len52()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 74958, 52);
        }

        internal static object DecodeTextAt73518Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 73518, 36);
        }

        internal static object DecodeTextAt72936Len46()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 72936, 46);
        }

        internal static object DecodeTextAt72010Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 72010, 36);
        }

        internal static object DecodeTextAt70442Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 70442, 36);
        }

        internal static object DecodeTextAt69748Len72()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 69748, 72);
        }

        internal static object DecodeTextAt67874Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 67874, 36);
        }

        internal static object DecodeTextAt67194Len78()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 67194, 78);
        }

        internal static object DecodeTextAt91202Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 91202, 36);
        }

        /// <summary>
        /// Begins at 116654, the offset where DecodeTextAt116640Len14 ends.
        /// </summary>
        internal static object DecodeTextAt116654Len76()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 116654, 76);
        }

        internal static object DecodeTextAt63690Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 63690, 36);
        }

        internal static object DecodeTextAt63010Len76()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 63010, 76);
        }

        internal static object DecodeTextAt25302Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 25302, 36);
        }

        /// <summary>
        /// At 496 bytes, from 60866 to 61361, this is the longest slice read by any method here.
        /// </summary>
        internal static object DecodeTextAt60866Len496()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 60866, 496);
        }

        internal static object DecodeTextAt52526Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 52526, 36);
        }

        /// <summary>
        /// Reads 51794 to 51909, between the 36-byte slice at 50524, which ends at 50560, and the
        /// one at 52526.
        /// </summary>
        internal static object DecodeTextAt51794Len116()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 51794, 116);
        }

        internal static object DecodeTextAt50524Len36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 50524, 36);
        }

        /// <summary>
        /// Ends at 49848. This is past the end of the 336-byte slice at 48524, which stops at
        /// 48860, so the two do not overlap.
        /// </summary>
        internal static object DecodeTextAt49726Len122()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 49726, 122);
        }

        internal static object DecodeTextAt21540Len24()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 21540, 24);
        }

        /// <summary>
        /// Ends at 141652. DecodeTextAt141910Len18 and DecodeTextAt142034Len76 both start later, so
        /// none of the three overlap.
        /// </summary>
        internal static object DecodeTextAt141536Len116()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 141536, 116);
        }

        internal static object DecodeTextAt139292Len46()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 139292, 46);
        }

        /// <summary>
        /// Covers 138330 to 138395, which is before the slice at 139292.
        /// </summary>
        internal static object DecodeTextAt138330Len66()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 138330, 66);
        }

        internal static object DecodeTextAt17920Len40()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 17920, 40);
        }

        internal static object DecodeTextAt136884Len42()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 136884, 42);
        }

        internal static object DecodeTextAt58210Len38()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 58210, 38);
        }

        /// <summary>
        /// Covers 135020 to 135449; the next byte, 135450, starts DecodeTextAt135450Len36.
        /// </summary>
        internal static object DecodeTextAt135020Len430()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 135020, 430);
        }

        internal static object DecodeTextAt128958Len50()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 128958, 50);
        }

        /// <summary>
        /// Covers 48524 to 48859. Its last 98 bytes are the whole range of DecodeTextAt48762Len98
        /// (48762 + 98 = 48860), so those bytes feed both strings.
        /// </summary>
        internal static object DecodeTextAt48524Len336()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 48524, 336);
        }

        internal static object DecodeTextAt1532Len38()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 1532, 38);
        }

        /// <summary>
        /// Lies wholly inside the slice of DecodeTextAt48524Len336, at its tail end.
        /// </summary>
        internal static object DecodeTextAt48762Len98()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 48762, 98);
        }

        internal static object DecodeTextAt121106Len44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 121106, 44);
        }

        /// <summary>
        /// Covers 119688 to 120063, which is clear of DecodeTextAt119590Len36, ending at 119626.
        /// </summary>
        internal static object DecodeTextAt119688Len376()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 119688, 376);
        }

        /// <summary>
        /// Covers 155426 to 155769, which ends before DecodeTextAt155908Len36 starts.
        /// </summary>
        internal static object DecodeTextAt155426Len344()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedData, 155426, 344);
        }

        #endregion

        #region Triple DES decryption routines

        /// <summary>
        /// Decrypts every byte of data in a single TransformFinalBlock call, so the input length
        /// must be a multiple of the 8-byte Triple DES block. A partial block or a failed padding
        /// check throws CryptographicException. CreateTripleDesProvider sets neither mode nor
        /// padding, so the provider defaults, CBC and PKCS7, apply. A null argument fails when
        /// Length is read, and an object that is not a byte array fails the cast.
        /// </summary>
        internal static object Decrypt(object data)
        {
            // Offset 0 together with the array's full Length hands over the whole input. The
            // decrypted array, with padding removed, is returned boxed as object.
            return ((TripleDESCryptoServiceProvider)CreateTripleDesProvider()).CreateDecryptor().TransformFinalBlock
                ((byte[])data, 0, ((Array)data).Length);
        }

        /// <summary>
        /// Creates a new provider on each call. Its key and IV must equal the ones used to encrypt
        /// the data that Decrypt receives; otherwise decryption yields wrong bytes or throws on the
        /// padding check.
        /// </summary>
        internal static object CreateTripleDesProvider()
        {
            // The 24-byte key assigned below uses three-key Triple DES. The Key setter accepts
            // only 16 or 24 bytes and throws CryptographicException for keys that TripleDES
            // classifies as weak.
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();

            // Placeholder key; supply the real key here.
            provider.Key = new byte[]
			{
				1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,
				17,18,19,20,21,22,23,24
			};

            // The 8 bytes match the 64-bit Triple DES block size, and the IV setter throws
            // CryptographicException for any other length. In CBC decryption a wrong IV corrupts
            // only the first 8 bytes of output.
            provider.IV = new byte[]
			{
				43,191,50,142,196,24,6,89
			};

            // The provider is returned as object, and Decrypt casts it back to
            // TripleDESCryptoServiceProvider before calling CreateDecryptor.
            return provider;
        }

        #endregion
    }
}
