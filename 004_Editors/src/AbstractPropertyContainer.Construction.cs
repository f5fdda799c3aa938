using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Exceptions;
using Kernel.Logic;
using Kernel.Messages;
using System.Windows.Threading;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using System.IO;
using System.Runtime.Serialization;
using WPFHelpers.Guide;

namespace Editors
{
    /// <summary>
    /// Helper to access all properties of the objects: ProjectManagmentUnit, HMIPageUnit, HMIPageUnitControl, etc.
    /// </summary>
    public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, IGuide
    {
        /// <summary>
        /// Repeat calls return at once. With disposing false only the flag is set and owned objects
        /// are left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                // Dropping all subscribers keeps handlers from holding this object alive or firing
                // after disposal.
                if (m_propertyChanged != null)
                    m_propertyChanged = null;
                if (m_propertyChanging != null)
                    m_propertyChanging = null;

                // Free other state (managed objects).
                if (m_items != null)
                {
                    // Only entries that implement IDisposable are released; the rest are just
                    // dropped with the list.
                    foreach (var editedProperty in m_items)
                        if (editedProperty is IDisposable)
                            (editedProperty as IDisposable).Dispose();
                    m_items.Clear();
                    m_items = null;
                }

                if (m_units != null)
                {
                    // Every entry must implement IDisposable, because the cast throws otherwise.
                    // Each slot is nulled before the list is cleared.
                    for (int i = 0; i < m_units.Count; i++)
                    {
                        m_units[i].Dispose();
                        m_units[i] = null;
                    }
                    m_units.Clear();
                    m_units = null;
                }

                if (m_exprs != null)
                {
                    // The same rule holds here: each expression must implement IDisposable.
                    for (int i = 0; i < m_exprs.Count; i++)
                    {
                        m_exprs[i].Dispose();
                        m_exprs[i] = null;
                    }
                    m_exprs.Clear();
                    m_exprs = null;
                }
            }
            _disposed = true;
        }

        [Browsable(false)]
        public virtual System.Windows.Threading.Dispatcher DispatcherObject
        {
            // Null unless a derived type supplies its own dispatcher. The property is hidden from
            // property grids.
            get { return null; }
        }


        /// <summary>
        /// if HTML parsing failed then log the probelm and shows message log.
        /// </summary>
        /// <param name="e"></param>
        public static void GenerateLogMessageOnSaveHTML(Exception e, IDocument document)
        {
           // A null document is allowed. The message then carries an empty name and a null path.
           MessageData ExceptionData = new MessageData(
                                            string.Format(StringTable.ErrorHTMLProcess, e.Message),
                                            document != null ? document.Name : "",
                                            null,
                                            (document != null) ? document.Path : null);
            ExceptionData.m_sExceptionMessage = e.Message;
            ExceptionData.m_sExceptionStackTrace = e.StackTrace;

            // Logged at Information severity, so a failed HTML save does not raise an error.
            Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Info, ExceptionData);
        }

        /// <summary>
        /// Normalize the sting format to match the expected application format.
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        protected string FixStringFloatDecimal(string sValue)
        {
            // sValue must not be null. Under a "." culture "1,5" becomes "1.5", and under a ","
            // culture "1.5" becomes "1,5". Any other separator leaves the text unchanged.
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (sValue.Contains(","))
                    sValue = sValue.Replace(",", ".");
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (sValue.Contains("."))
                    sValue = sValue.Replace(".", ",");
            }
            return sValue;
        }
        #region constructors

        private bool stayalive;

        public AbstractPropertyContainer()
        {
            stayalive = true;
        }


        #endregion

    }


    /// <summary>
    /// Used for dummy object Instantiation
    /// This is dummy type object. These type of reference don't come from project.
    /// Actually this is new reference type. This reference type is used as signal
    /// to user for creation of new reference. If user set reference to this type
    /// Than next time when mapping of references happens with compiles code and 
    /// and this code will execute for signal.
    /// </summary>
	[DisplayName("DisplayName_DummyObject")]
	[DataContract(Name = "DummyObject", Namespace = "Editors")]
    public class DummyObject : AbstractPropertyContainer
    {
		/// <summary>
		/// class constructor
		/// </summary>
        public DummyObject()
        {
        }
    }

}
