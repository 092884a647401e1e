/*
 * Message subtype whose Code always reports the shared final-message constant.
 */
namespace core.messages
{
    public class FinalLoadingMessage : Message
    {
        public override int Code
        {
            get { return Message.CODE_FINALMESSAGE; }
        }
    }
}
