using Kernel.Collections;
using Kernel.Logic;
using RuleBasedSystemEditor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Only Id, ConnectorsTo and Operator are serialized. Selection, execution state, assertion
    /// data and handlers are not stored. The data contract serializer does not run the constructor,
    /// so after deserialization the unserialized fields keep their defaults.
    /// </summary>
    [DataContract(Name = "LogicalOperator", Namespace = "RuleBasedSystemEditor.Properties")]
    public class LogicalOperator : INotifyPropertyChanging, INotifyPropertyChanged, IDiagramItem
    {

		#region Fields

		/// <summary>
        /// This is the unique identifier of the logical operator
        /// </summary>
        [DataMember(Name = "Id")]
        private Guid iId;



        /// <summary>
        /// This is the list of connections positions from this block
        /// </summary>
        [DataMember(Name = "ConnectorsTo")]
        private PHIObservableCollection<SvConnectorInfo> iConnectorsTo;

        /// <summary>
        /// This holds the value of the logical operator
        /// </summary>
        [DataMember(Name = "Operator")]
        private string iOperator = "";


        /// <summary>
        /// This object tells if the logical operator is selected
        /// </summary>
        private bool iIsSelected = false;

        /// <summary>
        /// This object holds the last result executed for the logical operator
        /// </summary>
        private bool iLastResult = false;
 
		/// <summary>
		/// This object holds the  variables used for the assertions
		/// </summary>
		private Dictionary<string, List<object>> iAssertionVariables;

        /// <summary>
        /// This is the flag value to check if the operator is already executed
        /// </summary>
        private bool iAlreadyExecuted = false;

        /// <summary>
        /// This is the object that holds the assertions results
        /// </summary>
        private List<AssertionParam> iAssertionsResult;
		
        /// <summary>
        /// This is the object that holds the assertions parameters
        /// </summary>
        private List<AssertionParam> iAssertionParams;
		
		/// <summary>
		/// This event is triggered when the diagram data has changed
		/// </summary>
		private PropertyChangedEventHandler propertyChangedEventHandler;

		/// <summary>
		/// This event is triggered when the diagram data is changing
		/// </summary>
		private PropertyChangingEventHandler propertyChangingEventHandler;

		/// <summary>
		/// This object is used to safely release resources outside a thread
		/// </summary>
		private bool closed = false;

		/// <summary>
		/// This object is used to safely release resources outside a thread
		/// </summary>
		private bool disposed = false;

		#endregion

		#region Methods

		/// <summary>
		/// This method is used to create an instance of the logical operator class
		/// </summary>
		public LogicalOperator()
		{
			// A new operator starts with an empty connector list, an empty operator text and a
			// fresh identity. Copy later leaves the identity untouched.
			iConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
			iOperator = "";
			iId = Guid.NewGuid();

		}		
        /// <summary>
        /// This property gets or sets the unique identifier of the logical operator
        /// </summary>
        public Guid Id
        {
            get
            {
                return iId;
            }
            set
            {
                iId = value;
            }
        }

        /// <summary>
        /// This property gets or sets the list of begin connectors positions from this block
        /// </summary>
        public PHIObservableCollection<SvConnectorInfo> ConnectorsTo
        {
            get
            {
                // The list is recreated on demand because it can be null after Dispose, after a
                // null assignment, or when a serialized object had no connectors. Callers can
                // always iterate the result.
                if (iConnectorsTo == null)
                {
                    iConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
                }
                return iConnectorsTo;
            }
            set
            {
                iConnectorsTo = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return iIsSelected;
            }
            set
            {
                iIsSelected = value;
            }
        }

        public bool LastResult
        {
            get
            {
                return iLastResult;
            }
            set
            {
                // The value is stored without raising PropertyChanged, so listeners are not told
                // when the result changes.
                if (iLastResult != value)
                {
                    iLastResult = value;
                  
                }
            }
        }

        public bool AlreadyExecuted
        {
            get
            {
                return iAlreadyExecuted;
            }
            set
            {
                if (iAlreadyExecuted != value)
                {
                    iAlreadyExecuted = value;
                   
                }
            }
        }

        public Dictionary<string, List<object>> AssertionVariables
        {
            // This can be null. ExecuteAssertionsExpressions does nothing in that case and keeps
            // the previous results.
            get { return iAssertionVariables; }
            set { iAssertionVariables = value; }
        }

        /// <summary>
        /// This is the object that holds the assertions results
        /// </summary>
        public List<AssertionParam> AssertionsResult
        {
            get
            {
                // This is created lazily so readers always get a list, even before any execution.
                if (iAssertionsResult == null)
                {
                    iAssertionsResult = new List<AssertionParam>();
                }
                return iAssertionsResult;
            }
        }

        /// <summary>
        /// This is the object that holds the parameters of all the assertion blocks
        /// </summary>
        public List<AssertionParam> AssertionParams
        {
            get
            {
                if (iAssertionParams == null)
                {
                    iAssertionParams = new List<AssertionParam>();
                }
                return iAssertionParams;
            }
        }

        public void ExecuteAssertionsExpressions(object oParam)
        {
            // The method only does work when it is called with null. Any non-null argument leaves
            // the results unchanged.
            if (oParam != null)
            {
                return;
            }
            if (AssertionVariables != null)
            {
                // The results are rebuilt from scratch on every run, so entries from an earlier
                // run never remain.
                AssertionsResult.Clear();
                Guid guid;
                List<Guid> listOfAssertionIds = new List<Guid>();
                foreach (KeyValuePair<string, List<object>> val in AssertionVariables)
                {
                    //This will be done if the the variables are for a blocks/list variables
                    for (int i = 0; i < val.Value.Count; i++)
                    {
                        object value = val.Value[i];
                        if (value == null)
                        {
                            continue;
                        }
                        if (value is AssertionValue av)
                        {
                            foreach (KeyValuePair<string, string> param in av.Variables)
                            {
                                // Pairs with the same name and value are added only once across
                                // all assertion values. For example, two AssertionValue items that
                                // both hold x=5 produce a single entry.
                                if (AssertionsResult.FirstOrDefault((AssertionParam item) => item.Value == param.Value && item.Name == param.Key) == null)
                                {
                                    guid = Guid.NewGuid();
                                    AssertionParam ap = new AssertionParam(guid, param.Key, param.Value, true);
                                    AssertionsResult.Add(ap);
                                }
                            }
                        }
                        else
                        {
                            // Ids are shared by position across all keys, so the values at the
                            // same index form one row. For example, with A=[1,2] and B=[3,4], A=1
                            // and B=3 share the first id, and A=2 and B=4 share the second.
                            if (listOfAssertionIds.Count <= i)
                            {
                                guid = Guid.NewGuid();
                                listOfAssertionIds.Add(guid);
                            }
                            else
                            {
                                guid = listOfAssertionIds[i];
                            }
                            // Plain values are stored as their ToString text under the dictionary
                            // key. Duplicates are not filtered here.
                            AssertionParam ap = new AssertionParam(guid, val.Key, value.ToString(), true);
                            AssertionsResult.Add(ap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This property gets the block type
        /// </summary>
        public string ItemType
        {
            get
            {
                return "Operator";
            }
        }
        /// <summary>
        /// This method helps the user to see the block name on the properties
        /// of the editor
        /// </summary>
        /// <returns></returns>
        public string GetBlockLabel()
        {
            return Operator;
        }

        public string Operator
        {
            get
            {
                return iOperator;
            }
            set
            {
                if (iOperator != value)
                {
                    // Listeners receive "LogicalOperator" before the change and "Operator" after
                    // it. They are notified only when the text actually differs.
                    SetChanging("LogicalOperator");
                    iOperator = value;
                    SetChanged("Operator");
                }
            }
        }

        /// <summary>
        /// This function is used to copy the items of a logical operator into another one
        /// </summary>
        /// <param name="lo">Is the logical operator to clone from</param>
        public void Copy(LogicalOperator lo)
        {
            if (lo != null)
            {
                //First delete items
                if (ConnectorsTo == null)
                {
                    ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
                }
                else if (ConnectorsTo.Count > 0)
                {
                    ConnectorsTo.Clear();
                }

                // Assigning through the property raises the change notifications on this object.
                // Assigning the field would not.
                this.Operator = lo.Operator;

                //Copy new ones
                foreach (SvConnectorInfo conn in lo.ConnectorsTo)
                {
                    // Each connector is cloned so that later edits to this operator's connectors
                    // do not reach the source.
                    ConnectorsTo.Add(conn.Clone());
                }
            }
        }


        /// <summary>
        /// This is the function to clone the current logical operator
        /// </summary>
        /// <returns>Is the new copy of the logical operator</returns>
        public LogicalOperator Clone()
        {
            LogicalOperator lo = new LogicalOperator();
            // The clone keeps the same Id as the source, so both report the same identity. Copy,
            // by contrast, leaves this object's Id as it is.
            lo.iId = iId;

            // The clone gets its own list, so adding or removing connectors on one object does not
            // affect the other.
            lo.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
            // This raises notifications only on the new object, which has no handlers yet.
            lo.Operator = this.iOperator;
            foreach (SvConnectorInfo conn in ConnectorsTo)
            {
                lo.ConnectorsTo.Add(conn.Clone());
            }
            return lo;
        }

        /// <summary>
        /// This event is use to notify any changes done to the object
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = propertyChangedEventHandler;
                PropertyChangedEventHandler arg;
                do
                {
                    arg = handler;
                    // Delegates are immutable, so the combined handler is built first and then
                    // swapped in. The swap happens only if the field still holds the value that
                    // was read, and the loop retries if another thread changed it in between.
                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChangedEventHandler, arg + value, arg);
                } while (handler != arg);
            }
            remove
            {
                PropertyChangedEventHandler handler = propertyChangedEventHandler;
                PropertyChangedEventHandler arg;
                do
                {
                    arg = handler;
                    // This uses the same retry swap as add, so concurrent removals do not lose
                    // each other's updates.
                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChangedEventHandler, arg - value, arg);
                } while (handler != arg);
            }
        }

        /// <summary>
        /// This protected function triggers the notifications of data changes
        /// </summary>
        /// <param name="prop">This string value holds the property changed</param>
        protected void SetChanged(string prop)
        {
            // An operator with no listeners raises nothing.
            if (propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler.Invoke(this, new PropertyChangedEventArgs(prop));
            }

        }

        /// <summary>
        /// This function is used to register to this object changes
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While the application is being validated, no handlers are attached, so setters raise
            // no events.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (propertyChangedEventHandler != null)
            {
                // Any existing handler with the same method is removed first, so registering the
                // same method twice still leaves a single subscription.
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        /// <summary>
        /// This function is used to unregister from the data object
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (propertyChangedEventHandler != null)
            {
                Delegate[] arrDelegates = propertyChangedEventHandler.GetInvocationList();
                for (int i = 0; i < arrDelegates.Length; i++)
                {
                    Delegate de = arrDelegates[i];
                    // Matching uses only the method, not the target instance. Handlers of the same
                    // method bound to different objects are all removed together.
                    if (de.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)de;
                    }
                }
            }
        }

        /// <summary>
        /// This event is use to notify any changing done to the data object
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler handler = propertyChangingEventHandler;
                PropertyChangingEventHandler arg;
                do
                {
                    arg = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChangingEventHandler, arg + value, arg);
                } while (handler != arg);
            }
            remove
            {
                PropertyChangingEventHandler handler = propertyChangingEventHandler;
                PropertyChangingEventHandler arg;
                do
                {
                    arg = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChangingEventHandler, arg - value, arg);
                } while (handler != arg);
            }
        }

        /// <summary>
        /// This protected function is used by the data object to notify any changing
        /// </summary>
        /// <param name="name">Is the name of the property that is changing</param>
        protected void SetChanging(String name)
        {
            // An operator with no listeners raises nothing.
            if (propertyChangingEventHandler != null)
            {
                propertyChangingEventHandler.Invoke(this, new System.ComponentModel.PropertyChangingEventArgs(name));
            }
        }

        /// <summary>
        /// This protected function is used by the data object to notify any changing
        /// </summary>
        /// <param name="args">This event has a PHINotifyCollectionChangingEventArgs type of value</param>
        protected void SetChanging(Kernel.Collections.PHINotifyCollectionChangingEventArgs args)
        {
            if (propertyChangingEventHandler != null)
            {
                propertyChangingEventHandler.Invoke(this, args);
            }
        }

        /// <summary>
        /// This function is used to notify handlers of objects that need to do something if the object
        /// is changing
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (propertyChangingEventHandler != null)
            {
                // Any existing handler with the same method is removed first, so one method is
                // subscribed only once.
                UnregisterOnPropertyChanging(handler);
            }
            PropertyChanging += handler;
        }

        /// <summary>
        /// This function is used to unregister handlers tthat need to do something if the object is changing.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (propertyChangingEventHandler != null)
            {
                Delegate[] arrDelegates = propertyChangingEventHandler.GetInvocationList();
                for (int i = 0; i < arrDelegates.Length; i++)
                {
                    Delegate de = arrDelegates[i];
                    // Matching uses only the method, so handlers of that method on every target
                    // are removed.
                    if (de.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)de;
                    }
                }
            }

        }

        /// <summary>
        /// This function is used to safely release external references only
        /// </summary>
        /// <param name="disposing">This tells the cleanup type</param>
        public void Dispose(bool disposing)
		{
			// Only the first call does any work, and later calls return without effect.
			if (!disposed && !closed)
			{
				if (disposing)
				{
					if (iConnectorsTo != null)
					{
						// The list is cleared before the reference is dropped, so anyone still
						// holding the same collection also sees it empty.
						iConnectorsTo.Clear();
						iConnectorsTo = null;
					}
					// After disposal, Operator and GetBlockLabel return null, while ConnectorsTo
					// hands out a new empty list.
					iOperator = null;
				}
				disposed = true;
				closed = false;
			}
		}
        #endregion
    }
}
