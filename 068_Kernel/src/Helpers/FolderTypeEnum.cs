/*
 * Folder kinds, with None as the zero default.
 */
using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    public enum FolderTypeEnum
    {
        None,
        AdvancedRuleSet,
        DriverDevice,
        BasicRuleSet,
    }
}
