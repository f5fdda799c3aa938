using System;
using System.Reflection;

namespace MetadataHandles
{
	internal class MetadataHandleHelper
	{
		static MetadataHandleHelper()
		{
			// Only the assembly's first module is searched, so tokens must come from its metadata.
			MetadataHandleHelper.moduleHandle = typeof(MetadataHandleHelper).Assembly.GetModules()[0].ModuleHandle;
		}

		/// <summary>
		/// Invalid tokens throw rather than yield an empty handle.
		/// </summary>
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return MetadataHandleHelper.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataHandleHelper.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool HasNoInstance()
		{
			return MetadataHandleHelper.instance == null;
		}

		internal static MetadataHandleHelper GetInstance()
		{
			return (MetadataHandleHelper)MetadataHandleHelper.instance;
		}

		internal static ModuleHandle moduleHandle;

		private static object instance;
	}
}
