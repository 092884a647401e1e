using System.Runtime.CompilerServices;

// The chart's classes are internal; the tests reach them.
[assembly: InternalsVisibleTo("ProTrader.Tests")]
