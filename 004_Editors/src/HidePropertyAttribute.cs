using System;

namespace Editors
{
    /// <summary>
    /// Hide property in PropertyGrid view.
    /// </summary>
    public class HidePropertyAttribute : Attribute
    {
        /// <summary>
        /// A marker only; it carries no data, and its presence hides the property.
        /// </summary>
        public HidePropertyAttribute()
        {
        }
    }
}
