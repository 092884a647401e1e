namespace App.Encryption
{
    internal partial class PluginHost
    {
        public PluginHost()
        {
        }

        private object hostState;
        private object resourceSet;
        private object stringSet;
        private object actionSet;
        /// <summary>
        /// Both names are decoded once, when the type is first used. The order of initialisation
        /// follows the order of declaration.
        /// </summary>
        private static readonly string primaryName = StringResources.DecodePrimaryName();
        private static readonly string secondaryName = StringResources.DecodeSecondaryName();
    }
}
