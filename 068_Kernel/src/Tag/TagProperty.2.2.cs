/*
 * Part of TagProperty that exposes the tag's single stored value, the field GQWlowyO1R, through
 * typed accessors. All typed setters pass the value to SetValue, while the getters convert the
 * stored value when they are read and return a default (0, false, "", DateTime.MinValue) if
 * conversion throws. ValueComm raises the diglA8OBoO flag, which UpdateQuality reports, only while
 * its own write runs. The Changing and CanChanging events store their handler lists in the fields
 * tNNlwvtCt6 and Vo8lSl0Q4T, updated with compare-and-swap loops rather than locks.
 */
namespace Kernel.Tag
{
	using System;
	using Kernel.Helpers;

	/// <summary>
	/// Дополнительные свойства
	/// </summary>
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		#region Свойства и Поля

		/// <summary>
		/// Id Клиента с которого было установлено значение
		/// </summary>
		public string FromViewerId
		{
			get
			{
				return this.Ou6lb1qnWB;
			}

			set
			{
				this.Ou6lb1qnWB = value;
			}
		}

        /// <summary>
        /// Нужно передать на клиентов
        /// </summary>
        public bool NeedsSync
        {
            get
            {
                return Td2lsBJe8G;
            }
            set
            {
                // The write is done under a lock on the instance; the getter above reads the field
                // without taking it.
                lock (this)
                {
                    this.Td2lsBJe8G = value;
                }
            }
        }

		/// <summary>
		/// Reports diglA8OBoO, which is true only for the duration of a ValueComm assignment.
		/// </summary>
		public bool UpdateQuality
		{
			get
			{
				return this.diglA8OBoO;
			}
		}

		/// <summary>
		/// Устанавливает значение Тега без кеширования результата<br />
		/// Существенно быстрее выполняется по сравнению с Tag.Value = xxx
		/// </summary>
		public object ValueComm
		{
			set
			{
				// The flag is raised before SetValue so that code reached from SetValue during
				// this write sees UpdateQuality as true; it is cleared again after the write.
				this.diglA8OBoO = true;

				this.SetValue(value);

				// PYHlnByTD3 runs after the write only when UyHlxNp3JP is false.
				if (!this.UyHlxNp3JP)
				{
					this.PYHlnByTD3();
				}

				this.diglA8OBoO = false;
			}
		}

		public void SetValueFromClient(object value, string clientId)
		{
			// The client id is stored before the write, so FromViewerId already names this client
			// while SetValue runs.
			this.Ou6lb1qnWB = clientId;
			this.SetValue(value, false);
		}

		public void SetValueFromRedundantServer(object value)
		{
			// Goes through the three-argument SetValue overload; client writes use the
			// two-argument one.
			this.SetValue(value, true, false);
		}

		/// <summary>
		/// Значение тега
		/// </summary>
		public object Value
		{
			get
			{
				// Float tags are returned through ValueReal, so callers get a double even when the
				// stored object is a string.
				if (this.xW3lyLNSaQ == EnumTagType.Float)
				{
					return this.ValueReal;
				}

				return this.GQWlowyO1R;
			}
			set
			{
				this.SetValue(value);
			}
		}

		/// <summary>
		/// Значение тега как целое число
		/// </summary>
		public Int32 ValueInt
		{
			get
			{
				int res = 0;
				try
				{
					// Convert.ToInt32 rounds doubles to the nearest even integer: 2.5 gives 2 and
					// 3.5 gives 4; a non-numeric string throws and leaves res at 0.
					res = Convert.ToInt32(this.Value);
				}
				catch
				{
				}

				return res;
			}
			set
			{
				this.SetValue(value);
			}
		}

		/// <summary>
		/// Значение тега как вещественное число
		/// </summary>
		public Double ValueReal
		{
			get
			{
				try
				{
					double d;
					if (this.Type == EnumTagType.Boolean)
					{
						// A Boolean converts to 1.0 for true and 0.0 for false.
						d = Convert.ToDouble(this.GQWlowyO1R);
					}
					else
					{
						string v = this.GQWlowyO1R.ToString();
						// Rewrites the separator to match the current culture before parsing: with
						// "." as the culture's separator, "3,5" becomes "3.5" and parses as 3.5.
						if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." &&
							v.Contains(","))
						{
							v = v.Replace(",", ".");
						}
						else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," &&
							v.Contains("."))
						{
							v = v.Replace(".", ",");
						}
						
						d = Convert.ToDouble(v);
					}
					return d;
				}
				catch
				{
					// Also covers a null stored value, since ToString on null throws before
					// parsing.
					return 0d;
				}
			}
			set
			{
				this.SetValue(value);
			}
		}

		/// <summary>
		/// Значение тега как логическая переменная
		/// </summary>
		public bool ValueBool
		{
			get
			{
				try
				{
					return Convert.ToBoolean(this.Value);
				}
				catch
				{
					return false;
				}
			}
			set
			{
				this.SetValue(value);
			}
		}

		/// <summary>
		/// Значение тега как строка
		/// </summary>
		public string ValueString
		{
			get
			{
				try
				{
					object val = this.Value;
					// A null value yields an empty string rather than throwing.
					if (val == null)
					{
						val = "";
					}

					return val.ToString();
				}
				catch
				{
					return "";
				}
			}
			set
			{
				this.SetValue(value);
			}
		}

        /// <summary>
        /// Значение тега как время
        /// </summary>
        public DateTime ValueDateTime
        {
            get
            {
                try
                {
                    DateTime date = Convert.ToDateTime(this.Value);
                    // The converted date is passed through TimeZoneHelper.GetDateFromTimeZone
                    // before it is returned; a value that cannot be converted gives
                    // DateTime.MinValue.
                    return TimeZoneHelper.GetDateFromTimeZone(date);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }

            set
            {
                this.SetValue(value);
            }
        }

        public byte Index
        {
            get
            {
                return GD6l8pHWow;
            }

            set
            {
                this.GD6l8pHWow = value;
            }
        }

		/// <summary>
		/// Объект. Используется как внутреннее поле для хранения объекта при явной типизации
		/// </summary>
		public object Tag { get => M5Dl69mYQE; set => M5Dl69mYQE = value; }
		#endregion

		#region Свойства для дополнительной обработки записи значения в тег
		/// <summary>
		/// Процедура вызываемая перед записью в тег
		/// </summary>
		public event PropertyChangingHandler Changing
		{
			add
			{
				PropertyChangingHandler changingR;
				PropertyChangingHandler comparand;
				comparand = this.tNNlwvtCt6;
				// Lock-free add: combine the handler into the last list read, then swap it in only
				// if the field still holds that list; if another thread changed it meanwhile,
				// CompareExchange returns the newer list and the loop retries with it.
				do
				{
					changingR = comparand;
					PropertyChangingHandler changingR2 = (PropertyChangingHandler)System.Delegate.Combine(changingR, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref this.tNNlwvtCt6, changingR2, changingR);
				} while (comparand != changingR);
			}
			remove
			{
				PropertyChangingHandler changingR;
				PropertyChangingHandler comparand;
				comparand = this.tNNlwvtCt6;
				do
				{
					changingR = comparand;
					// Delegate.Remove returns the list unchanged when the handler is not in it, so
					// removing an absent handler does nothing.
					PropertyChangingHandler changingR2 = (PropertyChangingHandler)System.Delegate.Remove(changingR, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref this.tNNlwvtCt6, changingR2, changingR);
				} while (comparand != changingR);
			}
		}

		/// <summary>
		/// Процедура вызываемая перед записью в тег
		/// </summary>
		public event CanChangingHandler CanChanging
		{
			add
			{
				CanChangingHandler canChangingR;
				CanChangingHandler comparand;
				// Same compare-and-swap loop as Changing, applied to the Vo8lSl0Q4T field.
				comparand = this.Vo8lSl0Q4T;
				do
				{
					canChangingR = comparand;
					CanChangingHandler canChangingR2 = (CanChangingHandler)System.Delegate.Combine(canChangingR, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref this.Vo8lSl0Q4T, canChangingR2, canChangingR);
				} while (comparand != canChangingR);
			}
			remove
			{
				CanChangingHandler canChangingR;
				CanChangingHandler comparand;
				comparand = this.Vo8lSl0Q4T;
				do
				{
					canChangingR = comparand;
					CanChangingHandler canChangingR2 = (CanChangingHandler)System.Delegate.Remove(canChangingR, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref this.Vo8lSl0Q4T, canChangingR2, canChangingR);
				} while (comparand != canChangingR);
			}
		}
		#endregion
	}
}
