/*
 * Logical unit with no members of its own; its constructor only calls the parameterless
 * LogicalUnit constructor.
 */
using ServiceManager.LogicalDevice;using System; using ServiceManager;
using Kernel.SDK;
using KSR;
using System.Xml.Serialization;

namespace Kernel.Logic
{
    public class LogicalUnitEx : LogicalUnit
    {
        #region Properties

        public LogicalUnitEx()
            : base()
        {
            
        }

        #endregion

        #region Methods

        #endregion
    }
}
