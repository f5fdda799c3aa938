/*
 * Holds a fixed table that maps numeric error codes to English message text. The static
 * constructor fills the public static dictionary once, before the class is first used, so callers
 * can look up a message by code without creating an instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Diagnostics
{
    internal class ErrorMessages
    {
        /// <summary>
        /// Codes are sparse (1, 2, 3, 5, 11, ...), so indexing with an absent code such as 4 throws
        /// KeyNotFoundException, while TryGetValue returns false instead. The field is public and
        /// writable, so any code can replace or change the table.
        /// </summary>
        public static Dictionary<int, string> messages;

        public ErrorMessages()
        {
        }

        static ErrorMessages()
        {
            // Codes fall in ranges by area: 1–5 for connect, disconnect and read failures, 11–12
            // for parameter checks, 31–37 for reads, 40–46 for writes, and 50 for the string type.
            messages = new Dictionary<int, string>()
            {
                {
                    1, "Unexpected exception on connect."
                },
                {
                    2, "Unexpected exception on disconnect."
                },
                {
                    3, "Unexpected exception on read."
                },
                {
                    5, "It wasn\'t possible to read the item from the document because it wasn\'t initialized correctly."
                },
                {
                    11, "Invalid parameters."
                },
                {
                    12, "The Address/HOST cannot be null or empty."
                },
                {
                    31, "You just can read a bit on SINT, INT, USINT and UINT types."
                },
                {
                    34, "Status from read was not \'OK\'."
                },
                {
                    35, "Tag was not possible to add as tag."
                },
                {
                    36, "Invalid name to read."
                },
                {
                    37, "Value return null on read."
                },
                {
                    40, "Unexpected exception on write."
                },
                {
                    41, "You just can write a bit on SINT, INT, USINT and UINT types."
                },
                {
                    44, "Status from write was not \'OK\'."
                },
                {
                    45, "Error when try parse value to write."
                },
                {
                    46, "Invalid bit position on write."
                },
                {
                    50, "String type isn\'t implemented, waiting for updated api."
                }
            };
        }
    }
}
