namespace App.Charting
{
    internal class HashedResourceManager : System.Resources.ResourceManager
    {
        protected override string GetResourceFileName(System.Globalization.CultureInfo culture)
        {
            // Resources must be stored under this decimal hash, not the usual file name.
            return ComputeHash(base.GetResourceFileName(culture));
        }
        internal static string ComputeHash(string source)
        {
            char[] sourceCharArray = source.ToCharArray();
            uint hash = 0U;
            for (int i = 0; i < sourceCharArray.Length; i++)
            {
                hash ^= sourceCharArray[i];
                // Rotates right one bit, so no bits drop; "a" alone gives 2147483696.
                hash = hash >> 1 | ((hash & 0x01) << 31);
            }
            return hash.ToString();
        }
        public HashedResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly)
        {
        }
    }
}
