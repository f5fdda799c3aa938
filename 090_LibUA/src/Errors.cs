/*
 * Maps numeric error codes to English messages in one shared dictionary, which the static
 * constructor fills before the class is first used.
 */
using System.Collections.Generic;

namespace LibUA
{
    public class Errors
    {
        public static Dictionary<int, string> TableOfErrors;

	static Errors()
	{
		// Codes 7 through 10 have no entry, so indexing with them throws KeyNotFoundException.
		TableOfErrors = new Dictionary<int, string>
		{
			{ 1, "Invalid node id to subscribe" },
			{ 2, "Invalid node id to read" },
			{ 3, "Error on subscribe" },
			{ 4, "It was not possible to create subscription" },
			{ 5, "Client not connected" },
			{ 6, "Unexpected error on read" },
			{ 11, "Error on write" },
			{ 12, "Invalid node id to write" },
			{ 13, "Unexpected error on write" }
		};
	}
	}
}
