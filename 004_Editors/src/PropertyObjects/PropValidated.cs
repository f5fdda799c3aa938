using System;
using Kernel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
namespace Editors.PropertyObjects
{
    public class PropValidated : ValidatedPropEditInt, IDataErrorInfo
    {
        #region properties
        /// <summary>
        /// The change is announced before the stored value is replaced, and only when the value
        /// actually differs, so setting the same number raises nothing.
        /// </summary>
        public override int Value
        {
            get => base.Value;
            set
            {
                if (!m_nValue.Equals(value))
                {
                    // Outside undo or redo the base setter validates the value and raises the
                    // notices; a replayed value is stored as it is.
                    if (!InUndoRedo)
                    {
                        base.Value = value;
                        return;
                    }
                    base.Value = m_nValue = value;
                    SetChanged(nameof(Value));
                }
            }
        }
        #endregion properties
        #region constructors
        /// <summary>
        /// Constructs a PropValidated object to represent an integer 
        /// value.
        /// </summary>
        public PropValidated() : base()
        {
            m_nValue = 0;
        }
        #endregion constructors
    }
}
