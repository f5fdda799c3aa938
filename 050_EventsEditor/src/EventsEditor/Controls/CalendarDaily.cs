/*
 * Exposes the daily-recurrence interval of a calendar event as a bindable property, and supplies
 * an automation id string for its text box. Reads and writes go straight to the trigger object
 * held by the event's wrapper, so no copy of the value is kept here. A write that changes the
 * value first raises the changing notification, then stores the value, then raises the changed
 * notification. Writing an equal value raises nothing. Handler lists for both notifications are
 * updated without locks.
 */
using System;
using System.ComponentModel;
using System.Threading;
using EventsEditor.EventKernel;
namespace EventsEditor.Controls;

public class CalendarDaily : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
{
	/// <summary>
	/// The event passed in must be an EventCalendar whose evWrapper is an IEventCalDailyTrigger;
	/// otherwise every access to the interval throws an invalid cast exception.
	/// </summary>
	private IEvent _event;
	private PropertyChangedEventHandler? propertyChanged;
	private PropertyChangingEventHandler? propertyChanging;
	public CalendarDaily(IEvent m_Event)
	{
		_event = m_Event;
	}
	public int recurEvery_Days
	{
		get
		{
			return ((IEventCalDailyTrigger)((EventCalendar)(object)_event).evWrapper).RecurEvery_Days;
		}
		set
		{
			// Comparing first keeps a repeated write of the same value from raising either
			// notification.
			if (((IEventCalDailyTrigger)((EventCalendar)(object)_event).evWrapper).RecurEvery_Days != value)
			{
				OnPropertyChanging("CDlRecurEvery_Days");
				((IEventCalDailyTrigger)((EventCalendar)(object)_event).evWrapper).RecurEvery_Days = value;
				OnPropertyChanged("RecurEvery_Days");
			}
		}
	}
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
				// CompareExchange stores the combined list only if no other thread replaced it in
				// the meantime. If the returned value differs, the loop retries with the newer
				// list, so concurrent subscriptions are not lost.
				propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, updated, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove
		{
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
				// This uses the same retry loop as add. Removing a handler that is not in the list
				// leaves the list unchanged.
				propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, updated, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}
	private void OnPropertyChanged(string e)
	{
		if (propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(e));
		}
	}
	public event PropertyChangingEventHandler PropertyChanging
	{
		add
		{
			PropertyChangingEventHandler propertyChangingEventHandler = propertyChanging;
			PropertyChangingEventHandler propertyChangingEventHandler2;
			do
			{
				propertyChangingEventHandler2 = propertyChangingEventHandler;
				PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(propertyChangingEventHandler2, value);
				propertyChangingEventHandler = Interlocked.CompareExchange(ref propertyChanging, updated, propertyChangingEventHandler2);
			}
			while (propertyChangingEventHandler != propertyChangingEventHandler2);
		}
		remove
		{
			PropertyChangingEventHandler propertyChangingEventHandler = propertyChanging;
			PropertyChangingEventHandler propertyChangingEventHandler2;
			do
			{
				propertyChangingEventHandler2 = propertyChangingEventHandler;
				PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(propertyChangingEventHandler2, value);
				propertyChangingEventHandler = Interlocked.CompareExchange(ref propertyChanging, updated, propertyChangingEventHandler2);
			}
			while (propertyChangingEventHandler != propertyChangingEventHandler2);
		}
	}
	private void OnPropertyChanging(string e)
	{
		if (propertyChanging != null)
		{
			propertyChanging(this, new PropertyChangingEventArgs(e));
		}
	}
	public string TxtRecurEveryDaysAutomationId
	{
		get
		{
			int itemIndex = ItemIndex;
			// The index inherited from the base class comes first, so an ItemIndex of 3 gives
			// "3txtRecurEveryDays". This keeps ids distinct per item.
			return itemIndex + "txtRecurEveryDays";
		}
	}
}
