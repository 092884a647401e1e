using App.Settings;

namespace App.Modes
{
    class TradeModeSelector : NamedBase
    {
        private bool _matchesFirstMode;
        private bool _matchesSecondMode;

        internal TradeModeSelector(string data)
            : base(data)
        {
            _matchesFirstMode = data == StringTable.DecodeString149();
            _matchesSecondMode = data == StringTable.DecodeString150();
        }
    }
}
