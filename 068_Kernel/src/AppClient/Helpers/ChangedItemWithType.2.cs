/*
 * Serializable record of one changed entry: an integer position, an integer type code and a string
 * value, each under a fixed contract name.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.AppClient.Helpers;

[DataContract(Name = "ChangedItemWithType", Namespace = "Kernel.AppClient.Helpers")]
public class ChangedItemWithType
{
    [DataMember(Name = "Index")] public Int32 Index;
    [DataMember(Name = "Type")] public Int32 Type;

    [DataMember(Name = "Value")] public String Value;
}
