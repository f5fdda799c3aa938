/*
 * Serializable state snapshot that pairs a reload flag with an array of changed entries, each
 * exposed through a property over a private field.
 */
using System.Runtime.Serialization;

namespace Kernel.AppClient.Helpers;

[DataContract(Name = "StateInfoWithType", Namespace = "Kernel.AppClient.Helpers")]
public class StateInfoWithType
{
    private bool _needsReload;

    private ChangedItemWithType[] _tagsData;

    [DataMember(Name = "NeedsReload")]
    public bool NeedsReload
    {
        get => _needsReload;
        set => _needsReload = value;
    }

    [DataMember(Name = "TagsData")]
    public ChangedItemWithType[] TagsData
    {
        // Returns the stored array reference itself, not a copy, so edits made through it change
        // this object's state.
        get => _tagsData;
        set => _tagsData = value;
    }
}
