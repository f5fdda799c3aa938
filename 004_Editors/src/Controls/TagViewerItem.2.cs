/*
 * Holds one named property and its value as a bindable row, keeping a rejected value out and
 * reporting the rejection to WPF through IDataErrorInfo. A caller first passes a candidate to
 * ValidateValue, which asks the AcceptValueEvent handlers and stores their verdict in
 * m_acceptValue. The Value setter and the "Value" indexer both read that stored flag, so
 * validation must come before assignment. Each accepted change to Value raises PropertyChanged so
 * bound controls refresh.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ConfigSuite.Internationalization;
using System.Timers;
using WPFHelpers.Dialogs;

namespace Editors.Controls
{
    public class TagViewerItem : INotifyPropertyChanged, IDataErrorInfo
    {
        string m_property = "";
        object m_value = new object();
        bool m_hasChanged = false;
        /// <summary>
        /// Starts true so a value can be assigned before any validation has run.
        /// </summary>
        bool m_acceptValue = true;
        string m_errorMessage = "";

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing delegate for AcceptValueEvent; it stays null while no handler is subscribed.
        /// </summary>
        AcceptValueHandler m_acceptValueEvent = null;

        public bool AcceptValue
        {
            get { return m_acceptValue; }
        }

        public TagViewerItem()
            : base()
        {
            m_property = "";
            m_value = new object();
            m_acceptValue = true;
            m_errorMessage = "";
        }

        /// <summary>
        /// Value keeps its field initializer, a plain new object(), until one is assigned.
        /// </summary>
        public TagViewerItem(string property)
            : base()
        {
            m_property = property;
        }

        public TagViewerItem(string property, ScriptVar value)
            : base()
        {

            m_property = property;
            m_value = value;
        }

        public string Property
        {
            get { return m_property; }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
            set { m_errorMessage = value; }
        }

        public object Value
        {
            get { return m_value; }
            set
            {
                // The flag holds the result of the last ValidateValue call, not a check of this
                // incoming value. After a rejection the stored value stays as it was and no
                // notification is raised.
                if (!this.m_acceptValue)
                    return;

                this.m_value = value;
                this.SetChanged("Value");
            }
        }

        public bool HasChanged
        {
            get { return m_hasChanged; }
            set
            {
                m_hasChanged = value;
            }
        }

        public void ValidateValue(object value)
        {
            // With several subscribers the combined delegate runs each of them, but only the last
            // handler's return value is kept. With no subscriber every value is accepted.
            if (this.m_acceptValueEvent != null)
                m_acceptValue = this.m_acceptValueEvent(this, value);
            else
                m_acceptValue = true;
        }

        public void SetChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Esto se utilizará para validar los datos introducidos en el control y poder indicarlo
        /// (en rojo el texto, avisos al poner el ratón encima...)
        /// </summary>
        public event AcceptValueHandler AcceptValueEvent
        {
            add
            {
                this.m_acceptValueEvent = (AcceptValueHandler)Delegate.Combine(this.m_acceptValueEvent, value);
            }
            remove
            {
                this.m_acceptValueEvent = (AcceptValueHandler)Delegate.Remove(this.m_acceptValueEvent, value);
            }
        }
        #region IDataErrorInfo Members

        /// <summary>
        /// No object-level error is reported; errors appear only per column through the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // Only "Value" can carry an error, and only while a handler is attached and the
                // last validation failed; the message then comes from the string table.
                if (columnName == "Value")
                {
                    if (this.m_acceptValueEvent != null)
                    {
                        try
                        {
                            if (!m_acceptValue)
                                return StringTable.InvalidTagRagerException_Number;
                            else
                                return null;
                        }
                        catch (Exception ex)
                        {
                            return ex.Message;
                        }
                    }
                }

                return null;
            }
        }

        #endregion
    }
}
