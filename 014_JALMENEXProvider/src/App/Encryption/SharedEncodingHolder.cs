namespace App.Encryption
{
    internal class SharedEncodingHolder : EncodingHolder
    {
        public SharedEncodingHolder()
        {
        }

        /// <summary>
        /// Created during type initialisation, before first use. The constructor is public, so
        /// other instances can still be made.
        /// </summary>
        private static SharedEncodingHolder instance = new SharedEncodingHolder();
    }
}
