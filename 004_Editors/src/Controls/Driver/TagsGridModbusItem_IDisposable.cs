/*
 * Implements the dispose pattern: Dispose runs the cleanup and suppresses finalization, the
 * protected overload drops the string field references only when disposing is true, and the
 * _disposed flag makes later calls return at once.
 */
using System;

namespace Editors.Controls.Driver
{
    public partial class TagsGridModbusItem : IDisposable
    {
        private bool _disposed;

        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;
            if (disposing)
            {
                this._Address = null;
                this._errorMessage = null;
                this._errorMessageLength = null;
                this._Item = null;
                this._OldTag = null;
                this._Tag = null;
            }
            this._disposed = true;
        }
    }
}
