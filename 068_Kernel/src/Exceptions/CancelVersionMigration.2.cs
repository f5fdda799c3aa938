/*
 * Exception type with only a parameterless constructor, so it carries no custom message.
 */
using System;

namespace Kernel.Exceptions
{
    public class CancelVersionMigration : Exception
    {
        public CancelVersionMigration()
        {
        }
    }
}
