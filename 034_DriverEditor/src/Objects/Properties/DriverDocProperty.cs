/*
 * Property object for a driver document, marked with a display name attribute, which adds no
 * members of its own beyond its base.
 */
using Editors;
using AvalonDock;
using ConfigSuite;
using System.Runtime.CompilerServices;
using Kernel.Helpers.Drivers;
using DriverEditor.Util;
using Kernel.Tag;
using ConfigSuite.AttributeHelper;
using DriverEditor.Objects;
using System.Windows;
using Memento;
using Newtonsoft.Json;

namespace DriverEditor.Objects.Properties
{
    [AttributeDisplayName("DisplayName_DriverDocument")]
    public class DriverDocProperty : GenericDocProperty
    {
        #region Constructors
        /// <summary>
        /// The document goes straight to GenericDocProperty; nothing is stored here.
        /// </summary>
        public DriverDocProperty(DriverDocument doc) : base(doc) { }
        #endregion
    }
}
