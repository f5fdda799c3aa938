using ConfigSuite.AttributeHelper;
using Kernel.Helpers;
using Kernel.Tag;
using DatabaseEditor;
using Editors;
using OPCDAClientEditor;
using OPCUAClientEditor;
using System.Windows;
using System.Windows.Controls;
using Kernel.Helpers.Drivers;
using DriverEditor.Objects.Properties;
using DriverEditor.Objects;
using Kernel.Exceptions;
using System.Collections.Generic;

namespace DriverEditor.Util
{
    /// <summary>
    /// Utility class to help drivers operations.
    /// </summary>
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Raised when a driver document of the given type is set up.
        /// </summary>
        public delegate void InitDriver(string docName, string type);

        public delegate void FinishDriver(string docName, string type);

        /// <summary>
        /// Raised when a read or write setting of a driver document changes; isRead selects which
        /// side, enable turns it on or off, and isTrigger with param carries the trigger setting.
        /// </summary>
        public delegate void UpdateReadWrite(string docName, string type, bool isRead, bool enable, bool isTrigger, string param);

        /// <summary>
        /// Carries the document's changed properties as name/value pairs.
        /// </summary>
        public delegate void UpdateDocumentProperty(string docName, string type, Dictionary<string, string> dic);

        /// <summary>
        /// Result of SetDriverHeaders: all set, failed, some properties refused, or the document/channel not found.
        /// </summary>
        public enum SetDriverHeaderReturns { OK, Fail, SetProperties, SetFileProperty }
    }
}
