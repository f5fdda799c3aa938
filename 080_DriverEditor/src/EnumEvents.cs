namespace DriverEditor
{
    /// <summary>
    /// Ids given to the tag events of a driver document (SubscribeTag): read/write triggers and tag-changed writes.
    /// </summary>
    public static class EnumEvents
    {
        public enum ID
        {
            TagChanged = 1,
            Read = 3
        }
    }
}
