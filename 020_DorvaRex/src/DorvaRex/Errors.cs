/*
 * Maps error codes 1 to 9 to fixed message strings, filled once by the static constructor before
 * the class is first used.
 */
#pragma warning disable
using System;
using System.Collections.Generic;

namespace SvDrivers
{
	public class Errors
	{
		/// <summary>
		/// Looking up a code not in the table through the indexer throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<int, string> TableOfErrors;

		public Errors()
		{
		}

		static Errors()
		{
			TableOfErrors = new Dictionary<int, string>
			{
				{ 1, "Error..." },
				{ 2, "Exception on read..." },
				{ 3, "Exception on write..." },
				{ 4, "Exception on disconnect..." },
				{ 5, "Exception on connect..." },
				{ 6, "Error on connect..." },
				{ 7, "Error on read..." },
				{ 8, "Plataform is not supported" },
				{ 9, "Error on write..." }
			};
		}
	}
}
#pragma warning restore
