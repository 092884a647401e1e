namespace interfaces.settings
{
    /// <summary>
    /// How a rate is taken (values of RateTypeConverter).
    /// </summary>
    public enum RateType
    {
        RateTickDone,
        RateTransTickDone,
        RateTransTickFromOne,
        RateTransDone,
        RateTransEarlyTickDone,
        RateWebDone
    }
}
