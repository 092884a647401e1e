namespace App.Encryption
{
    internal partial class ControlDecoder : MessageDecoder
    {
        #region public interface

        internal ControlDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
