using System;

namespace MetadataHandles;

internal class ModuleHandleResolver
{
	internal static ModuleHandle CurrentModuleHandle;

	private static object instance;

	/// <summary>
	/// Tokens resolve against the handle set in the static constructor, never the caller's module.
	/// </summary>
	internal static RuntimeTypeHandle GetTypeHandle(int token)
	{
		return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
	}

	internal static RuntimeFieldHandle GetFieldHandle(int token)
	{
		return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
	}

	/// <summary>
	/// Only the first module of this assembly is used, so every token passed in must come from that
	/// module's metadata.
	/// </summary>
	static ModuleHandleResolver()
	{
		CurrentModuleHandle = typeof(ModuleHandleResolver).Assembly.GetModules()[0].ModuleHandle;
	}

	internal static bool HasNoInstance()
	{
		return instance == null;
	}

	internal static ModuleHandleResolver GetInstance()
	{
		return (ModuleHandleResolver)instance;
	}
}
