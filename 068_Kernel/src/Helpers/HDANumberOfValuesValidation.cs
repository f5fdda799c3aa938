/*
 * Holds a nullable count of values, lets subscribers veto each new count through a callback that
 * also supplies an error text, and reports the verdict to data binding through IDataErrorInfo.
 * Setting Value first runs the AcceptNumberOfValuesEvent handlers, which set AcceptValue and write
 * into the shared error field. It then stores the value and raises PropertyChanging and
 * PropertyChanged. The indexer later reads that flag and error field, so it reflects only the most
 * recent check. Both notification events keep their handler lists with lock-free compare-and-swap
 * loops.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Kernel.Helpers
{
	/// <summary>
	/// Only the Value field is a data member; TagName, the error text and both flags are not
	/// carried through serialization.
	/// </summary>
	[DataContract(Name = "HDANumberOfValuesValidation", Namespace = "Kernel.Helpers")]
	public class HDANumberOfValuesValidation : IDataErrorInfo
	{
		/// <summary>
		/// Callback declaration for number of values validation
		/// </summary>
		[Serializable]
		public delegate bool AcceptNumberOfValuesHandler (HDANumberOfValuesValidation property, int? newValue, ref string m_sError, string tagName);
        


        //============================================================
        // AcceptNumberOfValuesEvent Event 
        //============================================================
        /// <summary>
        /// Raised to validate a new number of values
        /// </summary>
        public event AcceptNumberOfValuesHandler AcceptNumberOfValuesEvent;



        //============================================================
        // Constructor
        //============================================================
        public HDANumberOfValuesValidation ()
		{
            
		}

		//============================================================
		// Property TagName
		//============================================================
		public string TagName
		{
			get
			{
				return m_tagName;
			}
			set
			{
				m_tagName = value;
			}
		}



        
		//============================================================
		// Property Value
		//============================================================
		[DataMember(Name="Value")]
		private int? m_value;
		public virtual int? Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// The check runs again for an unchanged value when the last one was rejected. For
				// example, a rejected 5 set again calls the handlers once more, while an accepted
				// 5 set again does nothing here.
				if(!m_value.Equals(value) || !m_bAcceptValue)
				{
					// Defaults to accepted so that, with no subscribers or when a handler throws,
					// the new value counts as valid.
					m_bAcceptValue = true;
					if(AcceptNumberOfValuesEvent!=null)
					{
						try
						{
							// The handler writes straight into m_sError through ref; with several
							// subscribers the combined delegate returns only the last handler's
							// verdict.
							m_bAcceptValue = AcceptNumberOfValuesEvent(this, value, ref m_sError, m_tagName);
						}
						catch (Exception)
						{                           
                            // make sure that the exception is not rethrown
                            // due to commitchanges or something else
						}

					}
				}

				// A rejected value is still stored and announced; the rejection only shows through
				// AcceptValue and the indexer.
				if(!m_value.Equals(value))
				{
					// PropertyChanging is skipped for rejected values and during undo or redo,
					// while PropertyChanged below is raised whenever the value changes.
					if(m_bAcceptValue && !m_bUndoRedo)
						SetChanging("Value");

					m_value = value;
					SetChanged("Value");
				}
				
			}
		}        


        /// <summary>
        /// Set by callers around undo and redo so that replayed changes raise no PropertyChanging.
        /// </summary>
        private bool m_bUndoRedo;
        public bool InUndoRedo
        {
            get
            {
                return m_bUndoRedo;
            }
            set
            {
                m_bUndoRedo = value;
            }
        }

        /// <summary>
        /// Starts true so a fresh instance reports no error before any check has run.
        /// </summary>
        private bool m_bAcceptValue = true;
        public bool AcceptValue
        {
            get
            {
                return m_bAcceptValue;
            }
        }


        private string   m_sError;
		private string   m_tagName;

		//============================================================
		// IDataErrorInfo
		//============================================================
		public string Error
		{
			get
			{
				// No object-level error is ever reported; only the Value column can carry one.
				return null;
			}
		}

		public string this[string columnName] 
		{
			get
			{
				// Validate value
				string result = null;
				// Any other column name yields an empty string.
				if(columnName == "Value")
				{
					if(AcceptNumberOfValuesEvent!=null)
					{
                        // We use a try/catch to support rules generating exeptions             
                        try 
						{
                            // Checks broken rules
							if (!m_bAcceptValue) 
							{
                                // Returns whatever text the rejecting handler left in m_sError; a
                                // null text becomes empty below.
                                result = m_sError;
							}

						}
						catch (Exception exception) 
						{
							result = exception.Message;
						}
					}
				}

				// Return error or empty if no error
				if (result == null) 
				{
					// Callers get an empty string rather than null when there is no error.
					result = "";
				}

				return result;
			}
		}


        //=============================================================
        // 	Event PropertyChanged
        //=============================================================
        private PropertyChangedEventHandler PropertyChanged_Handler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler orgHandler;

                // Builds a new combined list from a snapshot and publishes it only if no other
                // thread replaced the field in the meantime, retrying otherwise.
                do
                {
                    handler = PropertyChanged_Handler;
                    orgHandler = handler;

                    PropertyChangedEventHandler newHandler =
                        (PropertyChangedEventHandler) Delegate.Combine(orgHandler, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_Handler, newHandler, orgHandler);
                }
                while (handler != orgHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler orgHandler;

                // Same retry loop as add, using Delegate.Remove on the snapshot.
                do
                {
                    handler = PropertyChanged_Handler;
                    orgHandler = handler;

                    PropertyChangedEventHandler newHandler =
                        (PropertyChangedEventHandler) Delegate.Remove(orgHandler, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChanged_Handler, newHandler, orgHandler);
                }
                while (handler != orgHandler);
            }
        }

        public void SetChanged (string name)
        {
            // Does nothing when nobody has subscribed.
            if (PropertyChanged_Handler != null)
            {
                PropertyChanged_Handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region PropertyChanging Event
        private PropertyChangingEventHandler PropertyChangingHandler;

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler handler;
                PropertyChangingEventHandler orgHandler;

                // Same compare-and-swap scheme as PropertyChanged, applied to the changing list.
                do
                {
                    handler = PropertyChangingHandler;
                    orgHandler = handler;

                    PropertyChangingEventHandler newHandler =
                        (PropertyChangingEventHandler)Delegate.Combine(orgHandler, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChangingHandler, newHandler, orgHandler);
                }
                while (handler != orgHandler);
            }
            remove
            {
                PropertyChangingEventHandler handler;
                PropertyChangingEventHandler orgHandler;

                do
                {
                    handler = PropertyChangingHandler;
                    orgHandler = handler;

                    PropertyChangingEventHandler newHandler =
                        (PropertyChangingEventHandler)Delegate.Remove(orgHandler, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChangingHandler, newHandler, orgHandler);
                }
                while (handler != orgHandler);
            }
        }

        /// <summary>
        /// Called by the Value setter before the field is overwritten, so handlers still see the
        /// old value.
        /// </summary>
        protected void SetChanging(string name)
        {
            if (PropertyChangingHandler != null)
            {
                PropertyChangingHandler(this, new PropertyChangingEventArgs(name));
            }
        }

        #endregion

    }
}
