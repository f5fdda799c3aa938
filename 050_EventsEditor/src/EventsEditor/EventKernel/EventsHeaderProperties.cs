/*
 * Holds an event's enable setting as text and compiles it into a logical expression on demand.
 * Callers set Enable, then call UpdateEnableLogic with the document name so that the expression
 * exists and carries the current text. EnableLogic stays null until that first call. Dispose frees
 * the expression once.
 */
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventsHeaderProperties", Namespace = "EventsEditor.EventKernel")]
    public class EventsHeaderProperties : IDisposable
    {
        [DataMember(Name = "Enable")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ePropEnable;

        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr _ePropEnableLogic;

        private bool disposed = false;

        /// <summary>
        /// Event Enable
        /// </summary>
        public String Enable
        {
            set { this._ePropEnable = value; }
            get { return this._ePropEnable; }
        }

        /// <summary>
        /// Update Enable into logic
        /// </summary>
        public void UpdateEnableLogic(string docName)
        {
            LogicalFactory logicFactory = new LogicalFactory();
            String enableFuncName = String.Format("{0}_Enable", docName);
            // The expression is rebuilt only when it is absent or named for another document. For
            // example, docName "Main" yields "Main_Enable", and a later call with "Main" reuses
            // the existing object, while a call with another name disposes it and creates a new
            // one.
            if (this._ePropEnableLogic == null || this._ePropEnableLogic.FunctionName != enableFuncName)
            {
                if (this._ePropEnableLogic != null)
                    this._ePropEnableLogic.Dispose();
                this._ePropEnableLogic = logicFactory.CreateExpr(enableFuncName, false);
            }

            bool b;
            // Boolean literals in any case, such as the default "TRUE", are lowered to "true". Any
            // other text, including null, goes to SourceCode unchanged.
            if (Boolean.TryParse(this.Enable, out b))
                this._ePropEnableLogic.SourceCode = this.Enable.ToLower();
            else
                this._ePropEnableLogic.SourceCode = this.Enable;
        }

        /// <summary>
        /// Get Enable as logic expression
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get { return this._ePropEnableLogic; }
        }

        /// <summary>
        /// Get editor ref.
        /// </summary>
        /// <returns>editorRef.</returns>
        public EditorReference GetEditorReference()
        {
            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls no-ops.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this._ePropEnable = null;

                    // The expression is owned here, so it is disposed before the reference is
                    // cleared.
                    if (this._ePropEnableLogic != null)
                        this._ePropEnableLogic.Dispose();
                    this._ePropEnableLogic = null;
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EventsHeaderProperties()
        {
            // The default is upper case, so UpdateEnableLogic lowers it before it becomes source
            // code.
            this._ePropEnable = "TRUE";
        }
    }
}
