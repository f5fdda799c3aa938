/*
 * A LogicalUnit whose GetFunctionFromCode returns the code unchanged, with no wrapping or update
 * calls.
 */
using Kernel.Logic;
using System.Collections.Concurrent;

namespace Kernel.Logic.Raw
{
	internal class RawLogicalUnit: LogicalUnit
	{
		private static object s_instance;
		
		public RawLogicalUnit()
		{
		}

		public RawLogicalUnit(string serviceName)
			: base(serviceName, true)
		{
		}

		protected override string GetFunctionFromCode(string code, bool addUpdateCode = false)
		{
			return code;
		}

		internal static bool IsInstanceNull()
		{
			return s_instance == null;
		}

		internal static RawLogicalUnit GetInstance()
		{
			// The field is typed object, so a cast is needed.
			return (RawLogicalUnit)s_instance;
		}
	}
}
