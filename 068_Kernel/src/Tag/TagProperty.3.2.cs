/*
 * Holds a tag property's typed value and its list of listener events. Changing the type resets the
 * stored value to a default for that type, under a lock on the instance. Listener events are fired
 * either all at once or only for system targets, both under a lock on the shared list. A static
 * event is combined and removed without locks.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Kernel.Tag
{
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		public static event GetEngineName GetEngineNameEvent
		{
			add
			{
				GetEngineName current = yCBlzwsOdJ;
				GetEngineName previous;
				// The compare-exchange loop retries until no other thread has replaced the
				// delegate between the read and the swap, so concurrent subscriptions are not
				// lost.
				do
				{
					previous = current;
					GetEngineName combined = (GetEngineName)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref yCBlzwsOdJ, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				GetEngineName current = yCBlzwsOdJ;
				GetEngineName previous;
				do
				{
					previous = current;
					GetEngineName reduced = (GetEngineName)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref yCBlzwsOdJ, reduced, previous);
				}
				while (current != previous);
			}
		}

		public void SetType(EnumTagType type)
		{
			lock (this)
			{
				// For an enum value without a case, the old value stays but the type field still
				// changes.
				switch (type)
				{
				case EnumTagType.Int:
					GQWlowyO1R = 0;
					break;
				case EnumTagType.String:
					GQWlowyO1R = "";
					break;
				case EnumTagType.Double:
					GQWlowyO1R = 0.0;
					break;
				case EnumTagType.Bool:
					GQWlowyO1R = false;
					break;
				case EnumTagType.DateTime:
					GQWlowyO1R = DateTime.MinValue;
					break;
				}
				xW3lyLNSaQ = type;
			}
		}

		public void ChangeTypeToString()
		{
			lock (this)
			{
				// Only the type tag changes, and the stored value is not converted.
				xW3lyLNSaQ = EnumTagType.String;
			}
		}

		public void Init(EnumTagType type, byte propIndex)
		{
			lock (this)
			{
				// SetType takes the same lock again, and Monitor locks allow the same thread to
				// re-enter.
				SetType(type);
				GD6l8pHWow = propIndex;
			}
		}

		public void SendEvents()
		{
			if (cvKlDppHKa == null)
			{
				return;
			}
			List<IEvent> events = cvKlDppHKa;
			lock (events)
			{
				try
				{
					for (int i = 0; i < cvKlDppHKa.Count; i++)
					{
						if (cvKlDppHKa[i] != null)
						{
							try
							{
								// The sender is attached only for the duration of Set and is
								// cleared in finally, even if Set throws.
								cvKlDppHKa[i].From = PPc4MefAp3;
								cvKlDppHKa[i].Set();
							}
							catch (Exception ex)
							{
								// A failing listener is logged and the remaining listeners are still notified.
								Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, "TagProperty.SendEvents: " + ex.Message);
							}
							finally
							{
								cvKlDppHKa[i].From = null;
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		public void SendSystemEvents()
		{
			if (cvKlDppHKa == null)
			{
				return;
			}
			List<IEvent> events = cvKlDppHKa;
			lock (events)
			{
				int num = 0;
				while (num < cvKlDppHKa.Count)
				{
					IEvent val = cvKlDppHKa[num];
					// Only events whose target engine name equals the empty string are fired here.
					if (val.To.EngineName.Equals(""))
					{
						val.Set();
					}
					num++;
				}
			}
		}
	}
}
