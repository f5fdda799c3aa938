/*
 * An exception type that keeps one shared instance in a static field, with helpers to test and
 * read it.
 */
using System;
namespace Editors.Controls
{
	public class NewTagException : Exception
	{
		/// <summary>
		/// Null until code in the same assembly assigns it.
		/// </summary>
		internal static NewTagException Instance;
		public NewTagException()
		{
		}
		internal static bool HasNoInstance()
		{
			return Instance == null;
		}
		internal static NewTagException GetInstance()
		{
			return Instance;
		}
	}
}
