/*
 * Validates a nullable integer value and holds it for data binding. Each assignment to Value may
 * be checked through AcceptNumberOfValuesEvent. The check result is kept in m_bAcceptValue, and
 * the handler's message is kept in m_sErrorProperty. Those two fields are what the IDataErrorInfo
 * indexer later reports. Change notifications go out through SetChanging and SetChanged.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Kernel.Helpers
{
    ///<summary>
    /// Property <see cref="HDANumberOfValuesValidation"/>
    ///</summary>
    [DataContract(Name = "HDANumberOfValuesValidation", Namespace = "Kernel.Helpers")]
    public class HDANumberOfValuesValidation : IDataErrorInfo
    {
        /// <summary>
        /// Starts false, so the first assignment is always validated, even when it equals the
        /// current value.
        /// </summary>
        private bool m_bAcceptValue = false;
        /// <summary>
        /// Written by the validation handler through its ref parameter. The indexer returns it
        /// while the value is rejected.
        /// </summary>
        private string m_sErrorProperty = null;
        [DataMember(Name = "Value")]
        private Nullable<int> m_nValue;
        /// <summary>
        /// While true, PropertyChanging is not raised, but PropertyChanged still is.
        /// </summary>
        private bool m_bInUndoRedo = false;
        private string m_sTagName = null;
        public event AcceptNumberOfValuesHandler AcceptNumberOfValuesEvent;
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        ///<summary>
        /// Constructrs a new Property
        ///</summary>
        public HDANumberOfValuesValidation()
        {
        }

        ///<summary>
        /// Gets or sets the value TagName
        ///</summary>
        public string TagName { get => m_sTagName; set => m_sTagName = value; }

        ///<summary>
        /// Gets or sets the value Value
        ///</summary>
        public virtual Nullable<int> Value
        {
            get
            {
                return m_nValue;
            }
            set
            {
                // Validation runs when the value differs or the last one was rejected. For
                // example, re-assigning null to a fresh instance still validates, because
                // acceptance starts false.
                if (!m_nValue.Equals(value) || !m_bAcceptValue)
                {
                    m_bAcceptValue = true;

                    if (AcceptNumberOfValuesEvent != null)
                    {
                        // Acceptance is set to true before the call, so it stays true if a handler
                        // throws. With several subscribers, only the last one's result is kept.
                        try { m_bAcceptValue = AcceptNumberOfValuesEvent(this, value, ref m_sErrorProperty, m_sTagName); } catch (Exception) { }
                    }
                }

                // A value is stored and announced whether or not it was accepted. The rejection is
                // only exposed through the indexer.
                if (!m_nValue.Equals(value))
                {
                    if (m_bAcceptValue)
                    {
                        if (!m_bInUndoRedo)
                        {
                            SetChanging("Value");
                        }
                    }
                    m_nValue = value;
                    SetChanged("Value");
                }
            }
        }

        ///<summary>
        /// Gets or sets the value InUndoRedo
        ///</summary>
        public bool InUndoRedo { get => m_bInUndoRedo; set => m_bInUndoRedo = value; }

        ///<summary>
        /// Gets the value AcceptValue
        ///</summary>
        public bool AcceptValue
        {
            get
            {
                return m_bAcceptValue;
            }
        }

        ///<summary>
        /// Gets Error
        ///</summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        ///<summary>
        /// Gets Item
        ///</summary>
        public string this[string columnName]
        {
            get
            {
                string valRetorno = null;

                if (columnName == "Value")
                {
                    if (AcceptNumberOfValuesEvent != null)
                    {
                        try
                        {
                            if (!m_bAcceptValue)
                            {
                                valRetorno = m_sErrorProperty;
                            }
                        }
                        catch (Exception ex)
                        {
                            valRetorno = ex.Message;
                        }
                    }
                }

                // Returns an empty string instead of null when there is no error. A message
                // appears only for "Value", when a handler is attached and the last check failed.
                return valRetorno ?? "";
            }
        }

        public void SetChanged(string name)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        protected void SetChanging(string name)
        {
            if (this.PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(name));
        }

        /// <summary>
        /// Returns whether the new value is accepted. It may set the error text through the ref
        /// parameter.
        /// </summary>
        public delegate bool AcceptNumberOfValuesHandler(HDANumberOfValuesValidation property, Nullable<int> newValue, ref string m_sError, string tagName);
    }
}
