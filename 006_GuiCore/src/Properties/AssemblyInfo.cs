using System.Runtime.CompilerServices;

// The program creates the main window (Configuration.MainForm, internal) at its start; the tests reach it too.
[assembly: InternalsVisibleTo("ProTrader")]
[assembly: InternalsVisibleTo("ProTrader.Tests")]
