namespace Kernel.Alarm
{
    /// <summary>
    /// Property slots of the alarm properties a tag gets (the index passed to TagProperty.Init).
    /// </summary>
    public enum EnumPropertyAlarm : byte
    {
        Message = 4,

        Priority = 5,

        AlarmState = 6,

        lastAlarmState = 7,

        Ack = 8,

        StartTime = 9,

        ReturnTime = 10,

        AckTime = 11,

        Group = 12
    }
}
