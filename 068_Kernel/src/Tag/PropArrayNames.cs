namespace Kernel.Tag
{
    /// <summary>
    /// The property indexes every tag has (see AbstractTag.GetPropertyIndex), and a numeric tag's range and units
    /// (TagNumeric.GetPropertyName), by name.
    /// </summary>
    public enum PropArrayNames : byte
    {
        value = 0,
        name = 1,
        description = 2,
        timestamp = 3,
        quality = 4,
        retentivevalue = 5,
        comm = 6,
        initialvalue = 7,
        opcaccess = 8,
        minvalue = 9,
        maxvalue = 10,
        engunits = 11,
        valueonbadquality = 116
    }
}
