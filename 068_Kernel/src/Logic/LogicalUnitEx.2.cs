/*
 * Two thin LogicalUnit subclasses that each expose a static s_instance through IsInstanceNull and
 * GetInstance. RbsLogicalUnit passes a service name and GUID flag to its base.
 */
using System.Runtime.Serialization;
using Kernel.Logic;
using System.Collections.Concurrent;
using System.Text.Json.Serialization;

namespace Kernel.Logic
{
	/// <summary>
	/// The contract name fixes the serialized type name, whatever the class is called.
	/// </summary>
	[DataContract (Name = "RbsLogicalUnit", Namespace = "Kernel.Logic")]
	public class RbsLogicalUnit : LogicalUnit
	{
		#region Public Constructors

		public RbsLogicalUnit (string serviceName, bool isGuid)
			: base (serviceName, isGuid)
		{
		}

		#endregion Public Constructors

		internal static RbsLogicalUnit s_instance;

		internal static bool IsInstanceNull ()
		{
			return s_instance == null;
		}

		internal static RbsLogicalUnit GetInstance ()
		{
			return s_instance;
		}
	}

	public class LogicalUnitEx: LogicalUnit
	{
		private static LogicalUnitEx s_instance;
		public LogicalUnitEx ()
		{
		}

		internal static bool IsInstanceNull ()
		{
			return s_instance == null;
		}

		internal static LogicalUnitEx GetInstance ()
		{
			return s_instance;
		}
	}
}
