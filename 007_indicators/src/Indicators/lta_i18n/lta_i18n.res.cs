namespace Indicators.lta_i18n
{
    /// <summary>
    /// Texts of the triple exponential moving average (the resource table is lost).
    /// </summary>
    internal static class res
    {
        internal static string ta_lta { get { return "TEMA "; } }

        internal static string ta_lta_name { get { return TextStore.љ(); } }

        internal static string ta_lta_description { get { return TextStore.њ(); } }
    }
}
