/*
 * Names numeric message codes used when choosing a decoder. DecoderContext uses CodeHeartbeat,
 * CodeLogout and CodeText alongside the Message codes.
 */
namespace App.Encryption
{
    internal class MessageCodes
    {
        internal const int CodeLogout = 254;
        internal const int CodeHeartbeat = 10;
        internal const int CodeQuote105 = 105;
        internal const int CodeQuote106 = 106;
        internal const int CodeCode34 = 34;
        internal const int CodeCode13 = 13;
        internal const int CodeCode19 = 19;
        internal const int CodeCode30 = 30;
        internal const int CodeCode20 = 20;
        internal const int CodeText = 3;
        internal const int CodeCode37 = 37;
        /// <summary>
        /// CodeCode32 is public while the other codes are internal; the class itself is internal,
        /// so the code is still not visible outside the assembly.
        /// </summary>
        public const int CodeCode32 = 32;
        /// <summary>
        /// Unlike the names around it, CodeCode37B does not carry its own number: its value is 33.
        /// </summary>
        internal const int CodeCode37B = 33;
        internal const int CodeCode36 = 36;
        internal const int CodeCode16 = 16;
        internal const int CodeCode311 = 311;
        internal const int CodeCode312 = 312;
        internal const int CodeCode25 = 25;
        internal const int CodeCode8 = 8;
        internal const int CodeCode9 = 9;
        internal const int CodeCode21 = 21;
        internal const int CodeCode22 = 22;
        internal const int CodeCode4 = 4;
        internal const int CodeCode5 = 5;
        internal const int CodeCode6 = 6;
        internal const int CodeCode7 = 7;
        internal const int CodeCode11 = 11;
        internal const int CodeCode29 = 29;

        public MessageCodes()
        {
        }
    }
}
