/*
 * Saves the driver document at application startup, skipping everything in unit test runs, then
 * hands the document to fillAction when one is set.
 */
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using System.Runtime.Serialization;

namespace DriverEditor
{
    /// <summary>
    /// Document class for driver document
    /// </summary>
    [KnownType(typeof(LogicalExpr))]
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        void AppStartup()
        {
            if (ProjectSettingsHandler.IsUnitTest)
                return;

            Save();

            // The callback runs only after Save has returned.
            if (fillAction != null)
                fillAction(this);
        }
    }
}
