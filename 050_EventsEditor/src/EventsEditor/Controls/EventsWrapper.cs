/*
 * A view-model that binds one editor event (an IEvent held by an item allocator) to the WPF events
 * list. A new wrapper gets a fresh trigger event from the shared factory, or wraps existing event
 * data. Setting EventType changes the allocator's type, keeps the event Id and detaches the old
 * editors. It then resyncs through UpdateFromSelected and builds a trigger editor (mWrapper) plus
 * an action editor (mActionWrapper). Their PropertyChanged notifications are forwarded, and their
 * PropertyChanging notifications become undo mementos on the EventsView. mIsSynchronizing
 * suppresses those mementos while the wrapper copies values itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using EventsEditor.EventKernel;
using WPFHelpers.DataVirtualization;
using Kernel;
using Kernel.Logic;

namespace EventsEditor.Controls
{
	public class EventsWrapper : INotifyPropertyChanged
	{
		#region Constructor
		/// <summary>
		/// Creates a wrapper around a new trigger event built by the static factory. mEventsView is
		/// assigned before EventType so that the EventType setter can hand the view to the
		/// sub-editors it builds. Index starts at -1 until the list assigns a position.
		/// </summary>
		public EventsWrapper (EventsView view)
		{
			mItemAllocator = new ItemAllocator<IEvent>(mEventsFactory.Create(EnumEventType.Trigger));
			mIsNew = true;
			mEventsView = view;

			// Going through the EventType setter rather than the field builds the trigger and
			// action editors for the new event.
			EventType = StringTable.ListEvent_ComboTrigger;
			OnPropertyChanged ("EventType");
			Index = -1;
		}

		/// <summary>
		/// Wraps existing data, which must implement both ITypeString and IEvent; otherwise an
		/// as-cast yields null and the next member access throws.
		/// </summary>
		public EventsWrapper (object data, EventsView view)
		{
			mEventsView = view;
			mItemAllocator = new ItemAllocator<IEvent>(data);

			// EventType runs first, so its setter builds the editors from the action index already
			// stored in the data. Setting EventActionTypeIndex afterwards rebuilds the action
			// editor even though the value is unchanged.
			EventType = (data as ITypeString).StringType;
			EventActionType = (data as IEvent).ActionType;
			EventActionTypeIndex = (data as IEvent).ActionTypeIndex;

			OnPropertyChanged ("EventType");
			OnPropertyChanged ("EventActionType");
			OnPropertyChanged ("EventActionTypeIndex");

			mIsNew = false;
			Index = -1;
		}

		/// <summary>
		/// Runs the (data, view) constructor first, then only records the clone flag.
		/// </summary>
		public EventsWrapper (object data, EventsView view, bool isCloned) : this (data, view)
		{
			IsCloned = isCloned;
		}
		#endregion
		public IItemAllocator ItemAllocator { get { return mItemAllocator; } }
		public bool IsNew { set { mIsNew = value; }  get { return mIsNew; } }

		#region Data Binding
		#region EventTrigger
		public string EventTrgTxtBlck
		{
			get {
				// For tag triggers every "@" is stripped for display, so a stored "@Tank1" shows
				// as "Tank1"; other trigger kinds show the stored text unchanged.
				if (SelectedEvent is EventKernel.EventTagTrigger)
				{
					return SelectedEvent.TriggerValue.Replace("@", "");
				}
				else
					return SelectedEvent.TriggerValue;
			}
			set
			{
				if (SelectedEvent.TriggerValue == value)
					return;

				// Calendar and interval values are normalised before storing. Input that cannot be
				// parsed leaves the stored value unchanged, but the notification below still
				// fires, so the bound text re-reads the old value.
				if (SelectedEvent is EventCalendar)
				{
					DateTime res;
					if (DateTime.TryParse(value, out res))
					{
						// Any parseable date is re-rendered in the project's date-time format, so
						// different typed spellings of the same moment are stored identically.
						SelectedEvent.TriggerValue = res.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator); 
					}
				}
				else if (SelectedEvent is EventInterval)
				{
					TimeSpan ts;
					if (TimeSpan.TryParse(value, out ts))
					{                         
						// TimeSpan text is normalised, so "1:30" is stored as "01:30:00".
						SelectedEvent.TriggerValue = ts.ToString();
					}
				}
				else
				    SelectedEvent.TriggerValue = value;
				    
				OnPropertyChanged ("EventTrgTxtBlck");
			}
		}
		/// <summary>
		/// Passes straight through to the event's TriggerAction, raising a change only when the
		/// text differs.
		/// </summary>
		public string EventActionTxtBlck
		{
			get
			{
				return SelectedEvent.TriggerAction;
			}
			set
			{
				if (SelectedEvent.TriggerAction == value)
					return;

				SelectedEvent.TriggerAction = value;
				OnPropertyChanged ("EventActionTxtBlck");
			}
		}

		/// <summary>
		/// Синхронизирует обертку с событием, выделенным в распределителе
		/// </summary>
		private void UpdateFromSelected ()
		{
			// The flag is set so that setters called below (EventTrgTxtBlck, EventActionTxtBlck
			// and the SelectedEvent getter's recursion) push no undo mementos. This method is also
			// reached lazily from the SelectedEvent getter when no event is cached yet.
			mIsSynchronizing = true;

			object obj = mItemAllocator.Selected;
			IEvent oldEvent = mSelectedEvent;

			// If the allocator's selection is not an IEvent, the previously cached event is kept.
			if (obj is IEvent)
			{
				mSelectedEvent = (IEvent)obj;
			}

			// After a type switch the allocator can hold a new event object. The action settings
			// are copied from the old one so they survive. For example, a trigger event with
			// Service "S1" and ActionTypeIndex 1 switched to calendar keeps "S1" and index 1.
			if (oldEvent != null && !ReferenceEquals(oldEvent, mSelectedEvent))
			{
				SelectedEvent.Service = oldEvent.Service;
				SelectedEvent.Expression = oldEvent.Expression;
				SelectedEvent.ActionType = oldEvent.ActionType;
				SelectedEvent.ActionTypeIndex = oldEvent.ActionTypeIndex;
			}

			if (mItemAllocator != null && mItemAllocator.Selected is IEvent)
			{
				// The trigger text is taken from the type-specific property of the selected event.
				// The checks are ordered, and the first matching interface wins.
				if (mItemAllocator.Selected is EventKernel.IEventCalendarTrigger)
				{
					EventTrgTxtBlck = SelectedCalendarTrg.CalendarTrigger.ToString();
				}
				else if (mItemAllocator.Selected is EventKernel.IEventIntervalTrigger)
				{
					EventTrgTxtBlck = SelectedIntervalTrg.IntervalTrigger.ToString();
				}
				else if (mItemAllocator.Selected is EventKernel.IEventTagTrigger)
				{
					EventTrgTxtBlck = SelectedTagTrg.TagTrigger;
				}
				else if (mItemAllocator.Selected is EventKernel.IEventConditionTrigger)
				{
					EventTrgTxtBlck = SelectedConditionTrg.ConditionTrigger;
				}

				// Index 0 shows the expression and index 1 shows the service. Other values,
				// including -1, leave the action text as it was.
				if (SelectedEvent != null && SelectedEvent.ActionTypeIndex > -1)
				{
					if (SelectedEvent.ActionTypeIndex == 0)
					{
						EventActionTxtBlck = SelectedEvent.Expression;
					}
					else if (SelectedEvent.ActionTypeIndex == 1)
					{
						EventActionTxtBlck = SelectedEvent.Service;
					}
				}
			}

			// Bindings re-read the type; the allocator may now report a different one.
			OnPropertyChanged ("EventType");
			mIsSynchronizing = false;
		}
		/// <summary>
		/// Both lists come from the static EventFactory, so every wrapper shares the same entries.
		/// </summary>
		public IList<string> EventTypes { get { return EventsEditor.EventFactory.EventTypes; } }
		public IList<string> ActionTypes { get { return EventsEditor.EventFactory.ActionTypes; } }

		/// <summary>
		/// Событие, которое содержит обертка
		/// </summary>
		private IEvent SelectedEvent
		{
			// Lazy: the first read resolves the event from the allocator.
			get
			{
				if (mSelectedEvent == null)
					UpdateFromSelected();
				return mSelectedEvent;
			}
			set
			{
				mSelectedEvent = value;
			}
		}
		public string EventType
		{
			get
			{
				// The type string lives in the allocator, not in the event.
				return mItemAllocator.EventType;
			}
			set
			{
				// The memento is pushed before the change, so the view receives this wrapper while
				// it still holds the old type. It is skipped when the value is unchanged or while
				// synchronizing.
				if (mEventsView != null && !mIsSynchronizing && mItemAllocator != null && mItemAllocator.EventType != value)
				{
					mEventsView.PushEventTypeMemento(this);
				}

				if (mItemAllocator != null)
				{
					// Changing the allocator's type can replace the selected object, so the Id is
					// carried over to keep the event's identity. The cast throws if the selection
					// is not an AbstractEvent.
					Guid id = ((AbstractEvent)mItemAllocator.Selected).Id;
					mItemAllocator.EventType = value;
					((AbstractEvent)mItemAllocator.Selected).Id = id;

					// The editors built earlier by this wrapper are detached before new ones are built.
					DetachWrapper(mWrapper);
					DetachWrapper(mActionWrapper);
				}

				OnPropertyChanged ("EventType");
				UpdateFromSelected ();

				// The editor is chosen by exact comparison with the localized combo strings.
				// Calendar, interval and condition use hard casts that throw if the event is of
				// another kind. An unmatched type gets a tag editor and no new action editor.
				if (this.EventType.CompareTo(StringTable.ListEvent_ComboTrigger) == 0)
				{
					this.mWrapper = new EventTagWrapper (this.SelectedTagTrg, mEventsView);
					if (this.EventActionTypeIndex == 1)
						this.mActionWrapper = new EventServiceWrapper (SelectedEvent, mEventsView);
					else if (this.EventActionTypeIndex == 0)
						this.mActionWrapper = new EventExpressionWrapper (SelectedEvent, mEventsView);
				}
				else if (this.EventType.CompareTo(StringTable.ListEvent_ComboCondition) == 0)
				{
					this.mWrapper = new EventConditionWrapper (this.SelectedConditionTrg, mEventsView);
					if (this.EventActionTypeIndex == 1)
						this.mActionWrapper = new EventServiceWrapper (SelectedEvent, mEventsView);
					else if (this.EventActionTypeIndex == 0)
						this.mActionWrapper = new EventExpressionWrapper (SelectedEvent, mEventsView);
				}
				else if (this.EventType.CompareTo(StringTable.ListEvent_ComboInterval) == 0)
				{
					this.mWrapper = new EventIntervalWrapper(this.SelectedIntervalTrg, mEventsView);
					if (this.EventActionTypeIndex == 1)
						this.mActionWrapper = new EventServiceWrapper (SelectedEvent, mEventsView);
					else if (this.EventActionTypeIndex == 0)
						this.mActionWrapper = new EventExpressionWrapper (SelectedEvent, mEventsView);
				}
				else if (this.EventType.CompareTo(StringTable.ListEvent_ComboCalendar) == 0)
				{
					this.mWrapper = new EventCalendarWrapper ((IEvent)this.SelectedCalendarTrg, this.mEventsView);
					// When none of the three monthly radio values is set, the first one is
					// selected so the calendar editor opens with a defined choice.
					if (((EventCalendarWrapper)this.mWrapper).rdTpMonthlyDl == 0 && ((EventCalendarWrapper)this.mWrapper).rdTpMonthlyWl == 0 && ((EventCalendarWrapper)this.mWrapper).rdTpMonthlyMl == 0)
					{
						((EventCalendarWrapper)this.mWrapper).rdTpMonthlyDl = 1;
					}

					if (this.EventActionTypeIndex == 1)
						this.mActionWrapper = new EventServiceWrapper (SelectedEvent, mEventsView);
					else if (this.EventActionTypeIndex == 0)
						this.mActionWrapper = new EventExpressionWrapper (SelectedEvent, mEventsView);
				}
				else
				{
					this.mWrapper = new EventTagWrapper (this.SelectedTagTrg, mEventsView);
				}

				// Sub-editor changes are forwarded as this wrapper's own notifications, and their
				// changing notices become mementos. RegisterGetItemIndex lets the editor query
				// this wrapper's list index. The cast requires every editor to derive from
				// WrapperAutomationModel.
				if (mWrapper != null)
				{
					if (mWrapper is INotifyPropertyChanged)
					{
						(mWrapper as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnWrapperPropertyChanged);
					}
					if (mWrapper is INotifyPropertyChanging)
					{
						(mWrapper as INotifyPropertyChanging).PropertyChanging += new PropertyChangingEventHandler(OnWrapperPropertyChanging);
					}
					((WrapperAutomationModel)mWrapper).RegisterGetItemIndex(GetIndex);
				}

				if (mActionWrapper != null)
				{
					if (mActionWrapper is INotifyPropertyChanged)
					{
						(mActionWrapper as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler (OnWrapperPropertyChanged);
					}
					if (mActionWrapper is INotifyPropertyChanging)
					{
						(mActionWrapper as INotifyPropertyChanging).PropertyChanging += new PropertyChangingEventHandler(OnWrapperPropertyChanging);
					}
					((WrapperAutomationModel)mActionWrapper).RegisterGetItemIndex(GetIndex);
				}

				// Bindings re-read both editors and the dead-band visibility, which depends on the
				// new type.
				OnPropertyChanged ("ActionWrapper");
				OnPropertyChanged ("Wrapper");
				OnPropertyChanged ("EventVisibilityDeadBand");

				// The field is static, so it holds the editor built most recently by any wrapper,
				// not just this one.
				_oldWrapper = mWrapper;
			}
		}
		public string EventActionType
		{
			get
			{
				// A null action type is shown as an empty string.
				if (SelectedEvent.ActionType != null)
					return SelectedEvent.ActionType;
				else
					return "";
			}
			set
			{
				if (SelectedEvent.ActionType == value)
					return;

			    SelectedEvent.ActionType = value;
				OnPropertyChanged ("EventActionType");
			}
		}

		public int EventActionTypeIndex
		{
			get
			{
				return SelectedEvent.ActionTypeIndex;
			}
			set
			{
				// The memento is pushed only for a real change outside synchronization, and before
				// the new index is stored.
				if (SelectedEvent.ActionTypeIndex != value)
				{
					if (mEventsView != null && !mIsSynchronizing)
					{
						mEventsView.PushEventActionTypeMemento(this);
					}

					SelectedEvent.ActionTypeIndex = value;
					OnPropertyChanged ("EventActionTypeIndex");
				}

				// The action editor is rebuilt even when the index did not change, so callers such
				// as the data constructor can use this setter to refresh it.
				object oldActionWrapper = mActionWrapper;

				if (oldActionWrapper != null)
				{
					((WrapperAutomationModel)mActionWrapper).UnregisterGetItemIndex (GetIndex);
				}

				// 0 selects an expression editor and 1 a service editor. Any other value removes
				// the editor and clears the action text.
				if (EventActionTypeIndex == 0)
				{
					mActionWrapper = new EventExpressionWrapper (SelectedEvent, mEventsView);
					EventActionTxtBlck = SelectedEvent.Expression;
				}
				else if (EventActionTypeIndex == 1)
				{
					mActionWrapper = new EventServiceWrapper (SelectedEvent, mEventsView);
					EventActionTxtBlck = SelectedEvent.Service;
					// The service list binding is refreshed only when switching to the service
					// editor.
					OnPropertyChanged ("AvailableServices");
				}
				else
				{
					mActionWrapper = null;
					EventActionTxtBlck = "";
				}

				if (mActionWrapper != null)
				{
					INotifyPropertyChanged pwr = mActionWrapper as INotifyPropertyChanged;
					if (pwr != null)
					{
						pwr.PropertyChanged += new PropertyChangedEventHandler(OnWrapperPropertyChanged);
					}

					INotifyPropertyChanging pwrChg = mActionWrapper as INotifyPropertyChanging;
					if (pwrChg != null)
					{
						pwrChg.PropertyChanging += new PropertyChangingEventHandler(OnWrapperPropertyChanging);
					}

					((WrapperAutomationModel)mActionWrapper).RegisterGetItemIndex(GetIndex);
				}

				// Each rebuild creates a new object, so this stays silent only when there was no
				// action editor before and there is none now.
				if (mActionWrapper != oldActionWrapper)
				{
					OnPropertyChanged ("ActionWrapper");
				}
			}
		}

		public string EventAlias
		{
			get
			{
				// A null alias is shown as an empty string. The setter pushes a memento before
				// storing a changed value.
				return SelectedEvent.Alias != null ? SelectedEvent.Alias : "";
			}
			set
			{
				if (SelectedEvent.Alias == value)
					return;

				if (mEventsView != null && !mIsSynchronizing)
					mEventsView.PushEventAlias(this);

				SelectedEvent.Alias = value;
				OnPropertyChanged ("EventAlias");
			}
		}

		public double EventDeadBand
		{
			get
			{
				return SelectedEvent.DeadBand;
			}
			set
			{
				// Exact double comparison: only a bit-identical value counts as unchanged.
				if (SelectedEvent.DeadBand == value)
					return;

				if (mEventsView != null)
				{
					if (!mIsSynchronizing)
					 mEventsView.PushEventDeadBandMemento(this);
				}

				SelectedEvent.DeadBand = value;
				OnPropertyChanged ("EventDeadBand");
			}
		}
		public System.Windows.Visibility EventVisibilityDeadBand
		{
			get
			{			       
                // The dead band is shown only when the allocator's type is the trigger type.
                if (mItemAllocator.EventType.Equals(StringTable.ListEvent_ComboTrigger))
                {
                	return Visibility.Visible;
                }
				return Visibility.Collapsed;
			}
		}
		#endregion

		#region Wrappers
		public object ActionWrapper
		{
			get
			{
				return mActionWrapper;
			}
		}
		public object Wrapper
		{
			get
			{
				return mWrapper;
			}
		}

		/// <summary>
		/// Выделенное событие как EventTagTrigger или null, если оно другого типа
		/// </summary>
		public EventKernel.IEventTagTrigger SelectedTagTrg
		{
			get
			{
				// Uses as, so a non-tag event gives null instead of an exception.
				return SelectedEvent as EventKernel.IEventTagTrigger;
			}
		}
		/// <summary>
		/// Выделенное событие как IEventConditionTrigger
		/// </summary>
		public EventKernel.IEventConditionTrigger SelectedConditionTrg
		{
			get
			{
				// Hard cast: throws InvalidCastException if the event is not a condition trigger.
				// The calendar and interval getters below behave the same way.
				return (EventKernel.IEventConditionTrigger)SelectedEvent;
			}
		}
		/// <summary>
		/// Выделенное событие как IEventCalendarTrigger
		/// </summary>
		public EventKernel.IEventCalendarTrigger SelectedCalendarTrg
		{
			get
			{
				return (EventKernel.IEventCalendarTrigger)SelectedEvent;
			}
		}
		/// <summary>
		/// Выделенное событие как IEventIntervalTrigger
		/// </summary>
		public EventKernel.IEventIntervalTrigger SelectedIntervalTrg
		{
			get
			{
				return (EventKernel.IEventIntervalTrigger)SelectedEvent;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Index в списке, чтобы возвращать обратно
		/// </summary>
		public int Index
		{
			get { return mIndex; }
			set
			{
				// Setting the same value is a no-op. The index feeds GetIndex, the automation ids
				// and SetSelectedItem.
				if (mIndex == value)
					return;

				mIndex = value;
			}
		}

		/// <summary>
		/// Признак того, что Обертка события является склонированной во встроенном редакторе форм
		/// или через меню СОБЫТИЯ
		/// </summary>
		public bool IsCloned
		{
			get { return mIsCloned; }
			// Only the cloning constructor sets this.
			private set
			{
				if (mIsCloned == value)
					return;

				mIsCloned = value;
			}
		}

		public bool IsCloning
		{
			get { return mIsCloning; }
			private set
			{
				if (mIsCloning == value)
					return;

				mIsCloning = value;
			}
		}

		#region Public Methods
		/// <summary>
		/// Для перехода к ранее выделенному событию
		/// </summary>
		public void SetSelectedItem ()
		{
			// Builds a placeholder item from mIndex and asks the list to scroll it into view. An
			// index of -1 sets the list's SelectedIndex to -1, which clears the selection.
			DataWrapper<EventsWrapper> evt = new DataWrapper<EventsWrapper>(mIndex);

			if (mEventsView == null)
				return;

			mEventsView.TriggersList.SelectedIndex = mIndex;
			mEventsView.TriggersList.ScrollIntoView (evt);
		}
		#endregion

		#region Clone Event
		public event CloneEventDelegate OnCloneEvent
		{
			// Lock-free add: combine with a snapshot of the current delegate, and retry if another
			// thread replaced the field in the meantime. The remove accessor follows the same
			// pattern.
			add
			{
                CloneEventDelegate gc   = mCloneEvent;
                CloneEventDelegate c;
				do
				{
					c = gc;
					CloneEventDelegate tCloneEvent = (CloneEventDelegate)Delegate.Combine (c, value);
					gc = Interlocked.CompareExchange<CloneEventDelegate> (ref mCloneEvent, tCloneEvent, c);
				}
				while (gc != c);
			}
			remove
			{
                CloneEventDelegate gc   = mCloneEvent;
                CloneEventDelegate c;
				do
				{
					c = gc;
					CloneEventDelegate tCloneEvent = (CloneEventDelegate)Delegate.Remove (c, value);
					gc = Interlocked.CompareExchange<CloneEventDelegate> (ref mCloneEvent, tCloneEvent, c);
				}
				while (gc != c);
			}
		}
		/// <summary>
		/// передача события OnCloneEvent по делегату
		/// </summary>
		/// <param name="handler"></param>
		public void RegisterOnCloneEvent (CloneEventDelegate handler)
		{
			// Removes any handler with the same method first, so repeated registration does not
			// stack copies.
			if (mCloneEvent != null)
				UnregisterOnCloneEvent (handler);

			OnCloneEvent += handler;
		}
		/// <summary>
		/// отмена действия OnCloneEvent через делегат
		/// </summary>
		/// <param name="handler"></param>
		public void UnregisterOnCloneEvent (CloneEventDelegate handler)
		{
			if (mCloneEvent == null)
				return;

			// GetInvocationList returns a copy, so removing handlers inside the loop does not
			// disturb the iteration.
			Delegate[] delegates = mCloneEvent.GetInvocationList();

			for (int i = 0; i < delegates.Length; i += 1)
			{
				Delegate del = delegates[i];

				// Handlers are matched by method only, ignoring the target instance. Registering
				// the same method from a second object removes the first object's handler.
				if (del.Method == handler.Method)
				{
					OnCloneEvent -= (CloneEventDelegate)del;
				}
			}
		}

		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
                PropertyChangedEventHandler gc   = mPropertyChanged;
                PropertyChangedEventHandler c;

				do
				{
					c = gc;
					PropertyChangedEventHandler t = (PropertyChangedEventHandler)Delegate.Combine (c, value);
					gc = Interlocked.CompareExchange<PropertyChangedEventHandler> (ref mPropertyChanged, t, c);
				}
				while (gc != c);
			}
			remove
			{
                PropertyChangedEventHandler gc   = mPropertyChanged;
                PropertyChangedEventHandler c;

				do
				{
					c = gc;
					PropertyChangedEventHandler t = (PropertyChangedEventHandler)Delegate.Remove (c, value);
					gc = Interlocked.CompareExchange<PropertyChangedEventHandler> (ref mPropertyChanged, t, c);
				}
				while (gc != c);
			}
		}

		public void RegisterOnPropertyChanged (PropertyChangedEventHandler handler)
		{
			// While the application is being validated, no handler is attached at all.
			if (LogicalCompiler.ValidatingApplication)
				return;

			// Same replace-by-method rule as RegisterOnCloneEvent.
			if (mPropertyChanged != null)
				UnregisterOnPropertyChanged (handler);

			PropertyChanged += handler;
		}

		public void UnregisterOnPropertyChanged (PropertyChangedEventHandler handler)
		{
			if (mPropertyChanged == null)
				return;

			Delegate[] delegates = mPropertyChanged.GetInvocationList();

			for (int i = 0; i < delegates.Length; i += 1)
			{
				Delegate del = delegates[i];

				if (del.Method == handler.Method)
				{
					PropertyChanged -= (PropertyChangedEventHandler)del;
				}
			}
		}

		/// <summary>
		/// Raises only for handlers attached through the accessors above, which store them in
		/// mPropertyChanged.
		/// </summary>
		private void OnPropertyChanged (string e)
		{
			if (mPropertyChanged != null)
			{
				mPropertyChanged(this, new PropertyChangedEventArgs (e));
			}
		}

		/// <summary>
		/// Any notification routed here resyncs the wrapper from the allocator's selection.
		/// </summary>
		protected void ProcessPropertyChanged (object obj, PropertyChangedEventArgs e)
		{
			UpdateFromSelected ();
		}

		private void OnWrapperPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// The sub-editor's property name is forwarded unchanged, so bindings on this wrapper
			// react to it.
			OnPropertyChanged (e.PropertyName);
		}

		private void DetachWrapper (object wrapper)
		{
			// Removing a freshly created delegate works because delegate equality compares target
			// and method.
			if (wrapper == null)
				return;
			if (wrapper is INotifyPropertyChanged)
				(wrapper as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnWrapperPropertyChanged);
			if (wrapper is INotifyPropertyChanging)
				(wrapper as INotifyPropertyChanging).PropertyChanging -= new PropertyChangingEventHandler(OnWrapperPropertyChanging);
			((WrapperAutomationModel)wrapper).UnregisterGetItemIndex(GetIndex);
		}

		private void OnWrapperPropertyChanging (object sender, PropertyChangingEventArgs e)
		{
			// Changes caused by synchronization are not recorded. Otherwise each known property
			// name pushes its matching memento before the sub-editor changes, and unknown names
			// are ignored.
			if (mIsSynchronizing)
				return;

			switch (e.PropertyName)
			{
				case "Days":
					mEventsView.PushCalendarMlDaysMemento (this);
					break;

				case "rdTp":
					mEventsView.PushCalendarRDTypeMemento (this);
					break;

				case "DaysOn":
					mEventsView.PushCalendarMlDaysOnMemento (this);
					break;

				case "Monthes":
					mEventsView.PushCalendarCMlMonthesMemento (this);
					break;

				case "DeadBand":
					mEventsView.PushEventDeadBandMemento (this);
					break;

				case "WeekDays":
					mEventsView.PushCalendarCWlWeekDaysMemento (this);
					break;

				case "TagTrigger":
					mEventsView.PushEventTagTriggerMemento (this);
					break;

				case "DayOfWeekOn":
					mEventsView.PushCalendarMlDaysOfWeekOnMemento (this);
					break;

				case "RdTpMonthly":
					mEventsView.PushCalendarMlRDTypeMonthlyMemento (this);
					break;

				case "ServiceTrigger":
					mEventsView.PushEventServiceTriggerMemento (this);
					break;

				case "RecurEvery_Week":
					mEventsView.PushCalendarRecurEveryWeeksMemento (this);
					break;

				case "ConditionTrigger":
					mEventsView.PushEventConditionTriggerMemento (this);
					break;

				case "ExpressionTrigger":
					mEventsView.PushEventExpressionTriggerMemento (this);
					break;

				case "CDlRecurEvery_Days":
					mEventsView.PushCalendarCDlRecurEveryDaysMemento (this);
					break;

				case "IntervalTimeTrigger":
					mEventsView.PushIntervalTimeTriggerMemento (this);
					break;

				case "CalendarDateTimeTrigger":
					mEventsView.PushCalendarDateTimeTriggerMemento (this);
					break;
			}
		}
		#endregion

		#region Customer Identification
		/// <summary>
		/// Registered as a callback with each sub-editor, so the editors always see the current
		/// index.
		/// </summary>
		public int GetIndex ()
		{
			return mIndex;
		}

		public string ComboEventTypeAutomationId
		{
			get
			{
				// The index prefixes the id; index 3 gives "3comboEvtType", and an unplaced
				// wrapper gives "-1comboEvtType".
				return mIndex.ToString() + "comboEvtType";
			}
		}

		public string ComboActionTypeAutomationId
		{
			get
			{
				return mIndex.ToString() + "comboActType";
			}
		}

		public string ExpEventsAutomationId
		{
			get
			{
				return mIndex.ToString () + "ExpEvents";
			}
		}
		#endregion

        static EventsWrapper()
        {
            // A single factory instance serves every wrapper.
            mEventsFactory = new EventFactory();
        }

		#region Fields
		/// <summary>
		/// Признак того, что объект только что создан
		/// </summary>
		private bool mIsNew = false;

		/// <summary>
		/// Представление списка событий, которому принадлежит обертка
		/// </summary>
		private EventsView mEventsView;

		/// <summary>
		/// Created once in the static constructor and used to build new trigger events.
		/// </summary>
		private static EventFactory mEventsFactory;

		/// <summary>
		/// IEvent, которое содержит EventWrapper
		/// </summary>
		private IEvent mSelectedEvent;

		/// <summary>
		/// Holds the current event object and its type string; changing the type may replace the
		/// selected object.
		/// </summary>
		private IItemAllocator mItemAllocator;

		/// <summary>
		/// оболочка события, зависящая от типа события
		/// </summary>
		private object mWrapper;

		/// <summary>
		/// Static and public, shared by every wrapper instance.
		/// </summary>
		public static object _oldWrapper = null;

		/// <summary>
		/// Для того чтобы запомнить индекс события при выделении
		/// </summary>
		private int mIndex;

		/// <summary>
		/// Оболочка действия события (выражение или сервис)
		/// </summary>
		private object mActionWrapper;

		/// <summary>
		/// Сигнализирует о том что событие является клоном, сделанным во встроенном редакторе
		/// или в стандартном редакторе форм
		/// </summary>
		private bool mIsCloned = false;
		/// <summary>
		/// Сигнализирует о том происходит ли клонирование в настоящий момент
		/// </summary>
		private bool mIsCloning = false;

		/// <summary>
		/// Сигнализирует о том, что идет синхронизация с выделенным событием;
		/// в это время изменения не попадают в историю отмены
		/// </summary>
		private bool mIsSynchronizing = false;

		/// <summary>
		/// Обработчик события, которое вызывается после клонирования объекта (EventWrapper) в редакторе событий
		/// </summary>
		private CloneEventDelegate mCloneEvent;
		/// <summary>
		/// событие изменения любого свойства
		/// </summary>
		private PropertyChangedEventHandler mPropertyChanged;
		#endregion
	}
}
