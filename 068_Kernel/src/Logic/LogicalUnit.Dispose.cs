/*
 * Releases a logical unit's held references once on disposal and, after deserialization, replaces
 * missing source text, tag lists and return type with defaults so later code can rely on non-null
 * values.
 */
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        public delegate bool IsScreenTagExprCallHandler(string code);
        public delegate ScreenTagEnumerator[] ScreenTagExprCallHandler(string code);

        /// <summary>
        /// The _disposed flag makes repeat calls return at once; fields are nulled only when
        /// disposing is true, yet the flag is set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;
            if (disposing)
            {
                this._code = null;
                this._parsedCode = null;
                this._compiledObject = null;
                this._errorMessage = null;
                this._funcParams = null;
                this._retType = null;
                this._id = null;
                this._functionName = null;
                this._retType = null;
            }
            this._disposed = true;
        }

        [OnDeserialized]
        public void Deserialized(StreamingContext context)
        {
            if (this.SourceCode == null)
                this.SourceCode = "";

            if (this._eventTags == null)
                this._eventTags = new List<string>();

            if (this._screenTags == null)
                this._screenTags = new List<string>();

            if (this._screenTagsPropCall == null)
                this._screenTagsPropCall = new List<string>();

            // A null or empty return type becomes "void".
            if (string.IsNullOrEmpty(this._retType))
                this._retType = "void";

            // This only ever sets the flag to true and never clears it.
            if (this.HasTagExpression)
                this.m_bAddressesITag = true;
        }
    }
}
