namespace V_Scan_Recorder
{
    /// <summary>
    /// The type of a message from the reader. It indexes TagTypeStrings and LogMsgTypeColor, so its
    /// values run from 0 to 5 in their order.
    /// </summary>
    public enum TagType
    {
        NoId = 0,
        Hdx,
        Fdx,
        Activity,
        Lactivator,
        LaySensor
    }
}
