namespace utils.Properties
{
    /// <summary>
    /// Text resources of the utils assembly.
    /// </summary>
    internal class Resources
    {
        internal static string BufferedProcessor_BufferedProcessor_name { get { return "BufferedProcessor"; } }
        internal static string BufferedProcessor_Waiter_Started { get { return "Thread {0} started"; } }
        internal static string BufferedProcessor_Waiter_Finished { get { return "Thread {0} finished"; } }
        internal static string BufferedProcessor_Waiter_Error { get { return "Thread {0}: error while processing: {1}\r\n{2}"; } }

        internal static string FontConverterAttribute_Serialize_font { get { return "font"; } }
        internal static string FontConverterAttribute_BinDeserialize_ItIsAComplexTypeAndCannotBeDeserialized { get { return "It is a complex type and cannot be deserialized"; } }
        internal static string _Property_DISPLAY_KEY_key { get { return settings.XmlValueCoverterAttribute.ATR_KEY; } }
        internal static string _Property_NAME_key { get { return "Name"; } }
        internal static string DigitConverterAttribute_BinDeserialize_Style_key { get { return "Style"; } }
        internal static string DigitConverterAttribute_BinDeserialize_Size_key { get { return "Size"; } }

        internal static string Mailer_png { get { return "*.png"; } }
        internal static string Mailer_Send_MailFromFormatException { get { return "The sender address has a wrong format"; } }
        internal static string Mailer_Send_MailToError { get { return "A recipient address has a wrong format"; } }
        internal static string Mailer_Send_ImageMimeType { get { return "image/png"; } }
        internal static string Mailer_Send_EmailClientSendException { get { return "The mail could not be sent"; } }
        internal static string Mailer_Send_MailSent { get { return "The mail has been sent"; } }
    }
}
