/*
 * Holds the working state for a Huffman length/distance decoding step. It keeps a mode drawn from
 * the START to BADCODE constants, window buffer indices, and the length and distance code tables
 * with their start offsets and lookup bit widths. The constructors only record the tables and
 * widths and set Mode to START. Decoding code elsewhere must advance Mode and move the indices on
 * this shared object.
 */
namespace Checksums
{
    internal sealed class InflateState
    {
        /// <summary>
        /// These status values match the zlib return codes, so results can be compared with zlib's
        /// own conventions.
        /// </summary>
        private const int Z_OK = 0;
        private const int Z_STREAM_END = 1;
        private const int Z_NEED_DICT = 2;
        private const int Z_ERRNO = -1;
        private const int Z_STREAM_ERROR = -2;
        private const int Z_DATA_ERROR = -3;
        private const int Z_MEM_ERROR = -4;
        private const int Z_BUF_ERROR = -5;
        private const int Z_VERSION_ERROR = -6;

        /// <summary>
        /// Decoder states held in Mode; a new instance always begins at START (0).
        /// </summary>
        private const int START = 0;
        private const int LEN = 1;
        private const int LENEXT = 2;
        private const int DIST = 3;
        private const int DISTEXT = 4;
        private const int COPY = 5;
        private const int LIT = 6;
        private const int WASH = 7;
        private const int END = 8;
        private const int BADCODE = 9;

        internal int Mode;
        internal int Remaining;
        internal int[] Buffer;
        internal int ReadIndex;
        internal int WriteIndex;
        internal int Position;
        internal int Count;
        internal int Code;
        internal byte LookupBits;
        internal byte DistanceBits;
        internal int[] LengthTable;
        internal int LengthOffset;
        internal int[] DistanceTable;
        internal int DistanceOffset;

        /// <summary>
        /// Entry n equals 2^n - 1, so masking with InflateMask[n] keeps the low n bits; for
        /// example, InflateMask[3] is 7 (binary 111).
        /// </summary>
        private static readonly int[] InflateMask = new int[] { 0, 1, 3, 7, 15, 31, 63, 127, 255, 511, 1023, 2047, 4095, 8191, 16383, 32767, 65535 };

        internal InflateState(int lookupBits, int distanceBits, int[] lengthTable, int lengthOffset, int[] distanceTable, int distanceOffset, utils.Zlib.ZStream stream)
        {
            Mode = START;
            // The cast to byte keeps only the low 8 bits, so widths must stay within 0 to 255.
            LookupBits = (byte)lookupBits;
            DistanceBits = (byte)distanceBits;
            LengthTable = lengthTable;
            LengthOffset = lengthOffset;
            DistanceTable = distanceTable;
            DistanceOffset = distanceOffset;
        }

        /// <summary>
        /// Same as the other constructor with both offsets fixed at 0, so each table is read from
        /// its first element.
        /// </summary>
        internal InflateState(int lookupBits, int distanceBits, int[] lengthTable, int[] distanceTable, utils.Zlib.ZStream stream)
        {
            Mode = START;
            LookupBits = (byte)lookupBits;
            DistanceBits = (byte)distanceBits;
            LengthTable = lengthTable;
            LengthOffset = 0;
            DistanceTable = distanceTable;
            DistanceOffset = 0;
        }
    }
}
