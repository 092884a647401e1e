using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Xml.XPath;

using Briberex.ProTrader3;

namespace App.Encryption {
    internal delegate void MessageHandler ( string msg );

    internal enum Priority {
        Lowest = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Highest = 4
    };

    internal interface IStringTransform {
        string Transform ( string text );
    }

    internal delegate void HistoryHandler ( object history );
}
