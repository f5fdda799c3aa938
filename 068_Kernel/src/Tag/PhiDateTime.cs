/*
 * Wraps one public DateTime field; a default instance holds default(DateTime).
 */
using System;

namespace Kernel.Tag
{
    #region Scripts

    public struct PhiDateTime
    {
        public DateTime _inner;
    }

    #endregion
}
