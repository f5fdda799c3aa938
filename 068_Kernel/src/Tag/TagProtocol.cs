namespace Kernel.Tag
{
    /// <summary>
    /// Property indexes of the alarm properties a viewer subscribes to and drops when an alarm is
    /// enabled or disabled: for each alarm its IsEnabled property (Subscribe) and its AlarmState
    /// property (UnSubscribe), as numbered in TagNumeric.InitOptional and TagBool.InitOptional.
    /// </summary>
    public enum TagProtocol : byte
    {
        LoLoSubscribe = 13,
        LoLoUnSubscribe = 16,
        LoSubscribe = 24,
        LoUnSubscribe = 27,
        HiSubscribe = 35,
        HiUnSubscribe = 38,
        HiHiSubscribe = 46,
        HiHiUnSubscribe = 49,
        DeviationSubscribe = 58,
        DeviationUnSubscribe = 61,
        FreezeSubscribe = 71,
        FreezeUnSubscribe = 74,
        WatchDogSubscribe = 83,
        WatchDogUnSubscribe = 86,
        BooleanOnSubscribe = 94,
        BooleanOnUnSubscribe = 97,
        BooleanOffSubscribe = 104,
        BooleanOffUnSubscribe = 107
    }
}
