namespace Kernel.Tag
{
    /// <summary>
    /// Property indexes of a tag (as AbstractTag.GetPropertyIndex gives them) that the OPC server plug-in (095
    /// AppPlugin) reads and subscribes.
    /// </summary>
    public enum FakeInternalTagsProperties : byte
    {
        VALUE = 0,
        TIMESTAMP = 3,
        QUALITY = 4
    }
}
