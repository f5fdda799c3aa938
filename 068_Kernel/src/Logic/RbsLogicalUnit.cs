/*
 * Logical unit marked for data-contract serialization that adds no members. It passes the service
 * name and the isGuid flag straight to LogicalUnit, so all of its behaviour and state come from
 * the base class.
 */
using System.Runtime.Serialization;using System.Runtime.Serialization.Formatters.Binary;using System.Collections.Generic;

using DeviceService;
using ServiceManager;
using ServiceManager.Logic;
using ServiceManager.LogicalDevice;
using Kernel.TreeViewExtension;
using ServiceManager.ProjectTreeItem;

using KSR;
using Counters;

using TTS;
using System.CodeDom.Compiler;
using BaseTypes;

namespace Kernel.Logic
{
    [DataContract(Name = "RbsLogicalUnit", Namespace = "Kernel.Logic")]
    public class RbsLogicalUnit : LogicalUnit
    {
        #region Properties

        #endregion

        public RbsLogicalUnit(string serviceName, bool isGuid) : base(serviceName, isGuid)
        {

        }

        #region Методы

        #endregion

    }
}
