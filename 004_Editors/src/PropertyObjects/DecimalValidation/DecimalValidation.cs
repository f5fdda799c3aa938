/*
 * Validates a text value as a number of decimal places from 0 to 8, and reports errors through
 * IDataErrorInfo. Setting Value parses the text, chooses an error message or stores a valid count
 * in ProjectSettingsHandler.Decimals, logs any error, and then raises PropertyChanged for "Value".
 * Bound views react to that event by re-reading the indexer, which returns the stored message.
 * Handlers are registered through methods rather than public events, and these methods drop an
 * earlier subscription with the same method before adding.
 */
using System;
using System.ComponentModel;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;

namespace Editors.PropertyObjects.DecimalValidation
{
    public class DecimalValidation : IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Holds the message shown for Value. It is empty after a valid entry and null until Value
        /// is first set.
        /// </summary>
        private string _errorstring;
        private string _value;
        private bool _inUndoRedo;

        #endregion

        #region Constructor
        public DecimalValidation() { }
        #endregion

        #region Properties

        /* Der Wert des Attributs
         */
        public String Value
        {
            set
            {
                int amount;

                _value = value;
                // int.TryParse rejects null, fractional text such as "2.5" and non-numeric text.
                // These take the else branch, which uses a separate message.
                if (int.TryParse(_value, out amount))
                {
                    // The valid range is 0 to 8 inclusive. For example, "5" stores 5 in Decimals,
                    // while "-1" or "9" only set the error and leave the setting unchanged.
                    if (amount < 0)
                    {
                        _errorstring = StringTable.DecimalValidation_Error;
                        Logger.Log(LogLevel.MessageSeverity.Error, _errorstring);
                    }
                    else if (amount > 8)
                    {
                        _errorstring = StringTable.DecimalValidation_Error;
                        Logger.Log(LogLevel.MessageSeverity.Error, _errorstring);
                    }
                    else
                    {
                        _errorstring = "";
                        ProjectSettingsHandler.Decimals = amount;
                    }
                }
                else
                {
                    _errorstring = StringTable.DecimalValidation_ErrorString;
                    Logger.Log(LogLevel.MessageSeverity.Error, _errorstring);
                }
                // Raised in every case, so bound views re-query the indexer and either show or
                // clear the message.
                SetChanged("Value");
            }
            get { return _value; }
        }

        public Boolean InUndoRedo
        {
            set
            {
                _inUndoRedo = value;
            }
            get { return _inUndoRedo; }
        }

        #endregion
        #region IDataErrorInfo Members
        public String Error
        {
            // No object-level error is reported; only the indexer gives per-property messages.
            get { return null; }
        }
        public String this[String columnName]
        {
            get
            {
                String result = null;
                if (columnName == "Value")
                {
                    // A null _errorstring, before any value is set, also passes this test but
                    // leaves result null, so the indexer returns "".
                    if (_errorstring != "")
                    {
                        result = _errorstring;
                    }
                }
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }
        #endregion IDataErrorInfo Members


        #region PropertyChanging



        private event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Removes any existing subscription with the same method before adding, so repeated
        /// registration leaves a single copy.
        /// </summary>
        public void RegisterOnPropertyChaged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
            {
              PropertyChanged += handler;
            }
            else
            {
                UnregisterOnPropertyChaged(handler);
                PropertyChanged += handler;
            }
        }

        public void UnregisterOnPropertyChaged(PropertyChangedEventHandler handler)
        {
            PropertyChangedEventHandler temp = PropertyChanged;
            // For each invocation-list entry whose method matches, the passed handler is removed.
            if (temp != null) foreach (Delegate d in temp.GetInvocationList()) if (d.Method == handler.Method) PropertyChanged -= handler;
        }

        public void SetChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private event PropertyChangingEventHandler PropertyChanging;

        public void RegisterOnPropertyChaged(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                PropertyChanging += handler;
            else
            {
                UnregisterOnPropertyChaged(handler);
                PropertyChanging += handler;
            }
        }

        public void UnregisterOnPropertyChaged(PropertyChangingEventHandler handler)
        {
            PropertyChangingEventHandler temp = PropertyChanging;
            if (temp != null) foreach (Delegate d in temp.GetInvocationList()) if (d.Method == handler.Method) PropertyChanging -= handler;
        }

        protected void SetChanging(String name)
        {
            // Notifies registered PropertyChanging handlers with the given name and does nothing
            // when none are registered.
            if (PropertyChanging != null) PropertyChanging(this, new PropertyChangingEventArgs(name));
        }
        #endregion PropertyChanging
    }
}
