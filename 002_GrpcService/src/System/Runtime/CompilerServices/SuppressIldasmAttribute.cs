using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// Indicates that ildasm.exe should not be allowed to disassemble this assembly.  Apply 
	/// to your assembly if you want to enforce this.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class SuppressIldasmAttribute : Attribute
	{
        private static SuppressIldasmAttribute instance;
	}
}
