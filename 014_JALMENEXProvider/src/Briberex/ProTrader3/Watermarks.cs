using System;

namespace Briberex.ProTrader3 {
    /// <summary>
    /// Warning is set only through the constructor argument and cannot change afterwards.
    /// </summary>
    internal class Watermarks : System.Attribute {
        internal readonly string Warning;
        internal Watermarks ( string warning ) {
            this.Warning = warning;
        }
    }
}
