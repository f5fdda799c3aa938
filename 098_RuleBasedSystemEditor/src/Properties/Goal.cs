/*
 * Holds one goal block of a rules document. Its settings are serialized through DataContract on
 * the private fields, and it implements IDiagramItem so diagrams can connect it like their other
 * blocks. Each settings setter raises PropertyChanging and then PropertyChanged, but only when the
 * value differs. The runtime fields (selection, last result, execution flag and assertion data)
 * change silently and are not serialized. Copy and Clone deep-copy the connectors through
 * SvConnectorInfo.Clone, and Dispose releases the connectors and the text fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using Kernel;
using Kernel.Collections;
using Kernel.Logic;
using RuleBasedSystemEditor.Objects;
using System.Runtime.Serialization;
namespace RuleBasedSystemEditor.Properties {
	/// <summary>
	/// The contract name, the namespace and the DataMember names fix the stored shape; renaming any
	/// of them stops documents saved earlier from loading these values.
	/// </summary>
	[DataContract(Name = "Goal", Namespace = "RuleBasedSystemEditor.Properties" )]
	public class Goal : INotifyPropertyChanging, INotifyPropertyChanged, IDiagramItem {

		[DataMember(Name = "Id")]
		private System.Guid mId;
		[DataMember(Name = "Name")]
		private string mName;
		[DataMember(Name = "Purpose")]
		private string mPurpose;
		[DataMember(Name = "SaveHistory")]
		private bool mSaveHistory;
		[DataMember(Name = "ConnectionItem")]
		private string mConnectionItem;
		[DataMember(Name = "NeverDelete")]
		private bool mNeverDelete;
		[DataMember(Name = "DaysToKeep")]
		private int mDaysToKeep;
		[DataMember(Name = "ContinueWhenReached")]
		private bool mContinueWhenReached;
		[DataMember(Name = "ResetAssertions")]
		private bool mResetAssertions;
		[DataMember(Name = "ConnectorsTo")]
		private PHIObservableCollection<SvConnectorInfo> mConnectorsTo;

		/// <summary>
		/// The fields from here on carry no DataMember, so they are runtime-only and are left at
		/// their defaults after deserialization.
		/// </summary>
		private bool mIsSelected;
		private bool mLastResult;
		private Dictionary<string, List<object>> mAssertionVariables;
		private bool mAlreadyExecuted;

		private List<AssertionParam> mAssertionsResult;
		private List<AssertionParam> mAssertionParams;

		/// <summary>
		/// These are the backing delegates of the two events, which the custom add and remove
		/// accessors below update atomically.
		/// </summary>
		private PropertyChangedEventHandler PropertyChangedHandler;
		private PropertyChangingEventHandler PropertyChangingHandler;
		private bool mDisposed;
		private bool mDisposing;

		/// <summary>
		/// A new goal gets a fresh Guid, which Clone afterwards overwrites with the source's id.
		/// </summary>
		public Goal ()
		{ 
			
			this.mId = Guid.NewGuid();
			this.mConnectorsTo = new PHIObservableCollection<SvConnectorInfo> ();
		}

		#region Properties
		public System.Guid Id {
			get { return this.mId; }
			set {
				if (this.mId != value) {
					this.mId = value;
				}
			}
		}

		public PHIObservableCollection<SvConnectorInfo> ConnectorsTo {
			// DataContract deserialization does not run the constructor, so a stored goal without
			// connectors leaves the field null. The getter then creates an empty list on first
			// read.
			get { return this.mConnectorsTo ?? (this.mConnectorsTo = new PHIObservableCollection<SvConnectorInfo> ()); }
			set { this.mConnectorsTo = value; }
		}

		public bool IsSelected {
			get { return mIsSelected; }
			set {
				if (mIsSelected != value) {
					mIsSelected = value;

				}
			}
		}

		public bool LastResult {
			get { return mLastResult; }
			set {
				if ((mLastResult != value)) {
					mLastResult = value;
				};
			}
		}


		public bool AlreadyExecuted {
			get { return mAlreadyExecuted; }
			set {
				if ((mAlreadyExecuted != value)) {
					mAlreadyExecuted = value;
				};
			}
		}

		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<object>> AssertionVariables {
			get { return mAssertionVariables; }
			set {
				mAssertionVariables = value;
			}
		}

		public List<AssertionParam> AssertionsResult {
			get {
				// The list is created on first read and is never replaced, so callers may keep the
				// reference and add to it.
				return this.mAssertionsResult ?? (this.mAssertionsResult = new List<AssertionParam>());
			}

		}

		public List<AssertionParam> AssertionParams {
			get {
				return this.mAssertionParams ?? (this.mAssertionParams = new List<AssertionParam>());
			}

		}

		public void ExecuteAssertionsExpressions(object oParam)
		{
			
		}

		#endregion

		public string ItemType {
			// This fixed kind text is what IDiagramItem.ItemType reports for a goal.
			get { return "Goal"; }
		}

		public string GetBlockLabel ()
		{
			return this.mName;
		}

		public string Name {
			get { return this.mName; }
			set {
				 if (this.mName != value) {
					// Changing listeners always receive "Goal" as the name, whatever property is
					// set, while changed listeners get the property name.
					SetChanging("Goal");
					this.mName = value;
					SetChanged("Name");
				}
			}
		}

		public string Purpose {
			get { return this.mPurpose; }
			set {
				if (this.mPurpose != value) {
					SetChanging("Goal");
					this.mPurpose = value;
					SetChanged("Purpose");
				}
			}
		}

		public bool SaveHistory {
			get { return this.mSaveHistory; }
			set {
				if (this.mSaveHistory != value) {
					SetChanging("Goal");
					this.mSaveHistory = value;
					SetChanged("SaveHistory");
				}
			}
		}

		public string ConnectionItem {
			get { return this.mConnectionItem; }
			set {
				if (this.mConnectionItem != value) {
					SetChanging("Goal");
					this.mConnectionItem = value;
					SetChanged("ConnectionItem");
				}
			}
		}

		public bool NeverDelete {
			get { return this.mNeverDelete; }
			set {
				if (this.mNeverDelete != value) {
					SetChanging("Goal");
					this.mNeverDelete = value;
					SetChanged("NeverDelete");
				}
			}
		}

		public int DaysToKeep {
			get { return this.mDaysToKeep; }
			set {
				if (this.mDaysToKeep != value) {
					SetChanging("Goal");
					this.mDaysToKeep = value;
					SetChanged("DaysToKeep");
				}
			}
		}

		public bool ContinueWhenReached {
			get { return this.mContinueWhenReached; }
			set {
				if (this.mContinueWhenReached != value) {
					SetChanging("Goal");
					this.mContinueWhenReached = value;
					SetChanged("ContinueWhenReached");
				}
			}
		}

		public bool ResetAssertions {
			get { return this.mResetAssertions; }
			set {
				if (this.mResetAssertions != value) {
					SetChanging("Goal");
					this.mResetAssertions = value;
					SetChanged("ResetAssertions");
				}
			}
		}

		public void Copy (Goal goal)
		{
			// A null source leaves this goal untouched.
			if (goal == null)
				return;

			// Existing connectors are dropped first, so the result holds only the source's
			// connectors rather than a merge of both.
			if (this.ConnectorsTo != null) {
				if (this.ConnectorsTo.Count > 0)
					this.ConnectorsTo.Clear ();
			} else {
				this.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo> ();
			}

			// Going through the setters raises change events for each value that differs. Id is
			// not copied, so this goal keeps its own identity.
			this.Name = goal.Name;
			this.Purpose = goal.Purpose;
			this.SaveHistory = goal.SaveHistory;
			this.ConnectionItem = goal.ConnectionItem;
			this.NeverDelete = goal.NeverDelete;
			this.DaysToKeep = goal.DaysToKeep;
			this.ContinueWhenReached = goal.ContinueWhenReached;
			this.ResetAssertions = goal.ResetAssertions;

			foreach (var vConInfo in goal.ConnectorsTo) {	
				// Each connector is cloned, so later edits to one goal's connectors do not reach
				// the other goal's.
				this.ConnectorsTo.Add (vConInfo.Clone ());				
			}

		}

		public Goal Clone ()
		{
			var newItem = new Goal ();
			// Unlike Copy, Clone keeps the same Id, so the clone stands for the same block.
			newItem.Id = this.mId;
			// The new goal has no handlers yet, so these setters raise no events.
			newItem.Name = this.mName;
			newItem.Purpose = this.mPurpose;
			newItem.SaveHistory = this.mSaveHistory;
			newItem.ConnectionItem = this.mConnectionItem;
			newItem.NeverDelete = this.mNeverDelete;
			newItem.DaysToKeep = this.mDaysToKeep;
			newItem.ContinueWhenReached = this.mContinueWhenReached;
			newItem.ResetAssertions = this.mResetAssertions;
			
			newItem.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo> ();
			foreach (var vConInfo in this.ConnectorsTo) {	
				newItem.ConnectorsTo.Add (vConInfo.Clone ());				
			}
			return newItem;
		}

		public event PropertyChangedEventHandler PropertyChanged {
			add {
				PropertyChangedEventHandler handler = this.PropertyChangedHandler;
				PropertyChangedEventHandler eprop;
				do {
					eprop = handler;
					// This is a lock-free add. The handler is combined with the delegate last
					// seen, and CompareExchange installs it only if the field still holds that
					// delegate; it returns the value it found, and the loop retries when that
					// value differs from eprop.
					handler = Interlocked.CompareExchange (ref this.PropertyChangedHandler, (PropertyChangedEventHandler)global::System.Delegate.Combine (eprop, value), eprop);
				}
				while ((object)handler != (object)eprop);
			}
			remove {
				PropertyChangedEventHandler handler = this.PropertyChangedHandler;
				PropertyChangedEventHandler eprop;
				do {
					eprop = handler;
					handler = Interlocked.CompareExchange (ref this.PropertyChangedHandler, (PropertyChangedEventHandler)global::System.Delegate.Remove (eprop, value), eprop);
				}
				while ((object)handler != (object)eprop);
			}
		}

		protected void SetChanged(string prop)
		{
			if(PropertyChangedHandler != null)
				PropertyChangedHandler(this, new PropertyChangedEventArgs(prop));
		}

		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			// While the application is being validated, no handlers are attached, so goals raise
			// nothing to outside listeners.
			if (LogicalCompiler.ValidatingApplication == true)
				return;

			// Any earlier registration of the same handler is removed first, so re-registering
			// does not attach it twice and each change fires it once.
			if(this.PropertyChangedHandler != null)
				UnregisterOnPropertyChanged(handler);

			this.PropertyChanged += handler;
		}
		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{	
			if(this.PropertyChangedHandler != null){
				var lstHandlers = this.PropertyChangedHandler.GetInvocationList();
				
				for(int i = 0; i < lstHandlers.Length; i++)
				{
					var invoc = lstHandlers[i];
					// A match needs both the same method and the same target object, so the same
					// handler method bound to another instance stays registered.
					if(invoc.Method == handler.Method && object.ReferenceEquals(invoc.Target, handler.Target))
					{							
						PropertyChanged -= (PropertyChangedEventHandler)invoc;
					}
				}
				
			}
				
		}

		public event PropertyChangingEventHandler PropertyChanging {
			add {
				PropertyChangingEventHandler handler = this.PropertyChangingHandler;
				PropertyChangingEventHandler eprop;
				do {
					eprop = handler;
					handler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.PropertyChangingHandler, (PropertyChangingEventHandler)global::System.Delegate.Combine(eprop, value), eprop);
				}
				while ((object)handler != (object)eprop);
			}
			remove {
				PropertyChangingEventHandler handler = this.PropertyChangingHandler;
				PropertyChangingEventHandler eprop;
				do {
					eprop = handler;
					handler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.PropertyChangingHandler, (PropertyChangingEventHandler)global::System.Delegate.Remove(eprop, value), eprop);
				}
				while ((object)handler != (object)eprop);
			}
		}


		protected void SetChanging(string name)
		{
			PropertyChangingEventArgs _args = new PropertyChangingEventArgs(name);
			if (this.PropertyChangingHandler != null)
				this.PropertyChangingHandler(this, _args);

		}
		protected void SetChanging(Kernel.Collections.PHINotifyCollectionChangingEventArgs args)
		{
			if (this.PropertyChangingHandler != null)
				this.PropertyChangingHandler(this, args);
		}

		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (LogicalCompiler.ValidatingApplication == true)
				return;

			// This applies the same de-duplication as RegisterOnPropertyChanged, but through the
			// method-only match below.
			if(this.PropertyChangingHandler != null)
				UnregisterOnPropertyChanging(handler);

			this.PropertyChanging += handler;
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if(this.PropertyChangingHandler != null)
			{
				var lstHandlers = this.PropertyChangingHandler.GetInvocationList();
				
				for(int i = 0; i < lstHandlers.Length; i++)
				{
					var invoc = lstHandlers[i];
					// Only the method is compared here, so that method bound to any target is
					// removed.
					if(invoc.Method == handler.Method)
					{							
						PropertyChanging -= (PropertyChangingEventHandler)invoc;
					}
				}
				
			}
		}

		public void Dispose (bool disposing)
		{
			// A second call returns at once, so it does nothing.
			if (this.mDisposed)
				return;
			if (this.mDisposing)
				return;

			// With disposing false, only the flag is set and the managed fields are left as they
			// are.
			if (disposing)
			{
				if (mConnectorsTo != null)
				{
					// Clearing before the reference is dropped also empties the collection for any
					// caller that kept the ConnectorsTo reference.
					mConnectorsTo.Clear();
					// After this, a read of ConnectorsTo creates a new empty list rather than
					// returning null.
					mConnectorsTo = null;
				}
				mName = null;
				mPurpose = null;
				mConnectionItem = null;
			}

			this.mDisposed = true;
			this.mDisposing = false;
		}
	}


}
