/*
 * Keeps an enable condition as text, "TRUE" by default, and turns it into a logical expression on
 * demand. Callers set Enable and then call UpdateEnableLogic with a document name, which creates
 * or rebuilds the expression and copies the text into its SourceCode. EnableLogic stays null until
 * the first such call.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Messages;
using Kernel.Logic;
using Kernel;

namespace EventsEditor.EventKernel
{
    [DataContract(Namespace = "EventsEditor.EventKernel", Name = "EventsHeaderProperties")]
    public class EventsHeaderProperties : IDisposable
    {
        [DataMember(Name="Enable")]
        string m_strEnable = "TRUE";

        [DataMember(Name="EnableLogic")]
        ILogicalExpr m_EnableLogic = null; 

        public string Enable
        {
            get { return m_strEnable; }
            set 
            {
                m_strEnable=value; 
            }
        }

        public void UpdateEnableLogic(string docName)
        {
            LogicalFactory LF= new LogicalFactory();
            // For docName "Main" the expression is named "Main_Enable". An existing expression
            // with a different name is disposed and replaced, so a new document name always gets a
            // new expression.
            string exprName = docName + "_Enable";

            if (m_EnableLogic == null)
                m_EnableLogic = LF.CreateExpr(exprName , false);
            if (m_EnableLogic.FunctionName != exprName)
            {
                ((IDisposable)m_EnableLogic).Dispose();
                m_EnableLogic = LF.CreateExpr(exprName , false);
            }

            bool value;
            // bool.TryParse ignores case, so "TRUE" or "False" are stored as lowercase "true" or
            // "false"; any other text goes in as it is.
            if( bool.TryParse(this.Enable , out value) )
            {
                m_EnableLogic.SourceCode = this.Enable.ToLower();
                return;
            }

            m_EnableLogic.SourceCode = this.Enable;
        }

        public ILogicalExpr EnableLogic
        {
            get { return m_EnableLogic; }
        }

        public EditorReference GetEditorReference()
        {
            // Always returns null.
            return null;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private bool disposed = false ;
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only the explicit path clears the string, while the expression is released
                // either way; the flag makes a second call do nothing.
                if (disposing)
                {
                    m_strEnable = null;
                }
                try
                {
                    if (m_EnableLogic != null)
                        ((IDisposable)m_EnableLogic).Dispose();
                    m_EnableLogic = null;
                }
                finally 
                {
                }
                disposed = true;
            }
        }
    }
}
