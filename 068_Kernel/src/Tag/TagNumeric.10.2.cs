/*
 * Holds the alarm state shared by numeric tags: four limit alarms, plus watchdog, freeze,
 * deviation and enumeration alarms, each created empty with the tag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Kernel.Alarm;
using Kernel.TagProperties;
using ProtoBuf;

namespace Kernel.Tag;

// The ProtoInclude numbers let protobuf-net round-trip a TagInt or TagFloat through a TagNumeric
// reference, so changing them breaks stored data.
[DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
#region Known types

[ProtoInclude(1007, typeof(TagInt))]
[ProtoInclude(1008, typeof(TagFloat))]

#endregion
public abstract partial class TagNumeric : AbstractTag, ITagNumeric
{
    #region Variaveis

    /// <summary>
    /// Order fixes the data-contract member sequence, LoLo first and EnumerationAlarm last, so
    /// renumbering changes the serialized layout.
    /// </summary>
    [DataMember(Name = "LimitAlarmLoLo", Order = 16)]
    private LimitAlarm LimitAlarmLoLo = new();

    [DataMember(Name = "LimitAlarmLo", Order = 32)]
    private LimitAlarm LimitAlarmLo = new();

    [DataMember(Name = "WatchdogAlarm", Order = 33)]
    private WatchDogAlarm WatchDogAlarm = new();

    [DataMember(Name = "FreezeAlarm", Order = 34)]
    private FreezeAlarm FreezeAlarm = new();

    [DataMember(Name = "DeviationAlarm", Order = 35)]
    private DeviationAlarm DeviationAlarm = new();

    [DataMember(Name = "LimitAlarmHi", Order = 36)]
    private LimitAlarm LimitAlarmHi = new();

    [DataMember(Name = "LimitAlarmHiHi", Order = 37)]
    private LimitAlarm LimitAlarmHiHi = new();

    [DataMember(Name = "EnumerationAlarm", Order = 39)]
    private EnumerationAlarm EnumerationAlarm = new();

    #endregion
}
