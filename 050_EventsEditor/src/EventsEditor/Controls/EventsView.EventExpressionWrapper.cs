/*
 * Wraps one IEvent so its trigger expression can be edited, validated and bound in the events
 * view. Validation goes through a static delegate that all wrappers share, passing the view's
 * document name or "Triggers" as context. The result is kept in m_sError, exposed through Error
 * and the IDataErrorInfo indexer, and mirrored onto the event's HasErrorExpression flag. The
 * constructor sets a null expression to "" and starts validation on its own STA thread. The setter
 * raises PropertyChanging before it validates and writes, and PropertyChanged afterwards.
 */
using Memento;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace EventsEditor.Controls
{
	public partial class EventExpressionWrapper : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging, IDataErrorInfo
	{
		/// <summary>
		/// May be null; it is read only to get the document name used as validation context.
		/// </summary>
		private EventsView mView = null;
		private IEvent m_Event = null;
		private PropertyChangedEventHandler m_PropertyChanged;
		private PropertyChangingEventHandler m_PropertyChanging;
		/// <summary>
		/// Last validation message; an empty string means the expression is valid.
		/// </summary>
		private string m_sError;
		/// <summary>
		/// Static, so one validator serves every wrapper; it is set through ValidateCodeEvent.
		/// </summary>
		private static ValidateCodeHandler s_ValidateCode;

		public IEvent Event
		{
			get
			{
				return m_Event;
			}
		}

		public EventExpressionWrapper(IEvent evt, EventsView view)
		{
			m_sError = "";

			m_Event = evt;
			mView = view;

			if (m_Event.Expression == null)
			{
				m_Event.Expression = "";
			}

			// The constructor returns before this thread has set m_sError, so Error can still read
			// "" right after construction.
			Thread threadValidateCode = new Thread(threadValidateExpression);
			threadValidateCode.SetApartmentState(ApartmentState.STA);
			threadValidateCode.Start();
		}

		private void threadValidateExpression()
		{
			ValidateExpression();
		}

		/// <summary>
		/// A message already stored on the event is used once and then cleared, so the next call
		/// runs the validator. For example, a stored "x" gives m_sError "x" and leaves the stored
		/// message empty. Otherwise the validator's result is written back to the event.
		/// </summary>
		public void ValidateExpression()
		{
			if (!string.IsNullOrEmpty(m_Event.ErrorMessageExpression))
			{
				m_sError = m_Event.ErrorMessageExpression;
				m_Event.ErrorMessageExpression = "";
			}
			else
			{
				// The context name is the document name only when both the view and its document
				// exist.
				m_sError = s_ValidateCode(EventExpressionTrigger, mView != null && mView.Document != null ? mView.Document.Name : "Triggers");
				m_Event.ErrorMessageExpression = m_sError;
			}
			// HasErrorExpression is true exactly when m_sError is non-empty.
			if (!string.IsNullOrEmpty(m_sError))
			{
				m_Event.HasErrorExpression = true;
			}
			else
			{
				m_Event.HasErrorExpression = false;
			}
		}

		public string EventExpressionTrigger
		{
			get
			{
				if (m_Event.Expression != null)
				{
					return m_Event.Expression;
				}
				return "";
			}
			set
			{
				string sNewValue = value;
				// Null is treated as "", so setting null on an empty expression hits the equality
				// check and does nothing.
				if (sNewValue == null)
				{
					sNewValue = "";
				}
				// Equal text returns early, so no validation runs and no change events are raised.
				if (string.Compare(sNewValue, EventExpressionTrigger) == 0)
				{
					return;
				}
				// Raised before the event is modified, under the name "ExpressionTrigger".
				SetChanging("ExpressionTrigger");
				m_sError = s_ValidateCode(value, mView != null && mView.Document != null ? mView.Document.Name : "Triggers");
				if (!string.IsNullOrEmpty(m_sError))
				{
					m_Event.HasErrorExpression = true;
				}
				else
				{
					m_Event.HasErrorExpression = false;
				}
				m_Event.Expression = value;
				// Reads back through the getter, so TriggerAction receives "" instead of null.
				m_Event.TriggerAction = EventExpressionTrigger;
				// Two names are notified, so bindings on the action text block refresh as well as
				// the expression.
				SetChanged("EventActionTxtBlck");
				SetChanged("EventExpressionTrigger");
				return;
			}
		}

		/// <summary>
		/// Add and remove use a compare-exchange loop. The loop reads the current delegate, builds
		/// the combined or reduced delegate, and stores it only if the field is unchanged;
		/// otherwise it retries with the newer value, so concurrent subscriptions are not lost.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.m_PropertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.m_PropertyChanged, updated, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.m_PropertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.m_PropertyChanged, updated, propertyChangedEventHandler2);
				}      
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		private void SetChanged(string name)
		{
			if (this.m_PropertyChanged != null)
			{
				this.m_PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler propertyChangingEventHandler = this.m_PropertyChanging;
				PropertyChangingEventHandler propertyChangingEventHandler2;
				do
				{
					propertyChangingEventHandler2 = propertyChangingEventHandler;
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(propertyChangingEventHandler2, value);
					propertyChangingEventHandler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.m_PropertyChanging, updated, propertyChangingEventHandler2);
				}
				while (propertyChangingEventHandler != propertyChangingEventHandler2);
			}
			remove
			{
				PropertyChangingEventHandler propertyChangingEventHandler = this.m_PropertyChanging;
				PropertyChangingEventHandler propertyChangingEventHandler2;
				do
				{
					propertyChangingEventHandler2 = propertyChangingEventHandler;
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(propertyChangingEventHandler2, value);
					propertyChangingEventHandler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.m_PropertyChanging, updated, propertyChangingEventHandler2);
				}
				while (propertyChangingEventHandler != propertyChangingEventHandler2);
			}
		}

		private void SetChanging(string name)
		{
			if (this.m_PropertyChanging != null)
			{
				this.m_PropertyChanging(this, new PropertyChangingEventArgs(name));
			}
		}
		
		[Browsable(false)]
		public string Error
		{
			get { return m_sError; }
		}

		/// <summary>
		/// Multiple subscribers are combined, and all of them run on each validation; the caller
		/// gets only the last handler's return value.
		/// </summary>
		public static event ValidateCodeHandler ValidateCodeEvent
		{
			add
			{
				ValidateCodeHandler validateCodeHandler = EventExpressionWrapper.s_ValidateCode;
				ValidateCodeHandler validateCodeHandler2;
				do
				{
					validateCodeHandler2 = validateCodeHandler;
					ValidateCodeHandler updated = (ValidateCodeHandler)Delegate.Combine(validateCodeHandler2, value);
					validateCodeHandler = Interlocked.CompareExchange<ValidateCodeHandler>(ref EventExpressionWrapper.s_ValidateCode, updated, validateCodeHandler2);
				}
				while (validateCodeHandler != validateCodeHandler2);
			}
			remove
			{
				ValidateCodeHandler validateCodeHandler = EventExpressionWrapper.s_ValidateCode;
				ValidateCodeHandler validateCodeHandler2;
				do
				{
					validateCodeHandler2 = validateCodeHandler;
					ValidateCodeHandler updated = (ValidateCodeHandler)Delegate.Remove(validateCodeHandler2, value);
					validateCodeHandler = Interlocked.CompareExchange<ValidateCodeHandler>(ref EventExpressionWrapper.s_ValidateCode, updated, validateCodeHandler2);
				}
				while (validateCodeHandler != validateCodeHandler2);
			}
		}

		/// <summary>
		/// IDataErrorInfo lookup: only the EventExpressionTrigger column reports the error, and
		/// every other column gets "".
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				if (columnName == "EventExpressionTrigger")
				{
					return m_sError;
				}
				return "";
			}
		}
		#region Automation
		/// <summary>
		/// Prefixes the item's index, so ItemIndex 3 gives "3TxtEventExpression".
		/// </summary>
		public string TextEventExpressionAutomationId
		{
			get
			{
				return ItemIndex + "TxtEventExpression";
			}
		}

		/// <summary>
		/// Built the same way as the text id, but with the "BtnEventExpression" suffix.
		/// </summary>
		public string ButtonEventExpressionAutomationId
		{
			get
			{
				return ItemIndex + "BtnEventExpression";
			}
		}
		#endregion
	}
}
