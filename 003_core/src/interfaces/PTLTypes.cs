namespace interfaces
{
    /// <summary>
    /// Data types of the script language (PTL).
    /// </summary>
    public enum PTLDataTypes
    {
        Integer,
        Double,
        String,
        Boolean,
        Char,
        Color,
        DateTime
    }

    /// <summary>
    /// Storage class of a script variable.
    /// </summary>
    public enum PTLVarTypes
    {
        Local,
        Global,
        Extern,
        Static
    }

    /// <summary>
    /// Shape of a script variable.
    /// </summary>
    public enum PTLVarStruct
    {
        Simple,
        Array
    }

    /// <summary>
    /// What an identifier of a script refers to.
    /// </summary>
    public enum PTLIdCallType
    {
        Constant,
        Variable,
        Function
    }

    /// <summary>
    /// Objects the script language gives a script.
    /// </summary>
    public enum PTLSysObjType
    {
        Series,
        Indicator
    }

    /// <summary>
    /// Origin of a script function.
    /// </summary>
    public enum PTLFuncType
    {
        User,
        System
    }
}
