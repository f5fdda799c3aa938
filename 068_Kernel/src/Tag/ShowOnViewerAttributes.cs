using System;

namespace ConfigSuite.AttributeHelper
{
    /// <summary>
    /// Marks a tag member as listed (Show true) or hidden in the tag viewer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ShowOnTagViewerAttribute : Attribute
    {
        public ShowOnTagViewerAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; }
    }

    /// <summary>
    /// Marks a tag member as listed (Show true) or hidden in the data watcher.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ShowOnDataWatcherAttribute : Attribute
    {
        public ShowOnDataWatcherAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; }
    }

    /// <summary>
    /// Marks a tag member as listed (Show true) or hidden in the multi-tag viewer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ShowOnMultiTagViewerAttribute : Attribute
    {
        public ShowOnMultiTagViewerAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; }
    }
}
