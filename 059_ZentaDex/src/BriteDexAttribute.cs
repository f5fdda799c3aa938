using System;

namespace ZentaDex
{
    /// <summary>
    /// This Attribute is placed onto ToolSets that
    /// should be loaded at startup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class BriteDexAttribute : Attribute
    {
    }
}
