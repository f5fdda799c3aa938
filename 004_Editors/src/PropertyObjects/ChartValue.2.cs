/*
 * Holds one chart series entry (header, legend, brush color, tag-picker visibility and an
 * alternate header) that DataContractSerializer can save and restore. Each setter that changes a
 * value raises PropertyChanging first (unless InUndoRedo is set) and PropertyChanged afterwards,
 * so undo and binding code see the old and new state around the assignment. Setting Header also
 * parses the text with GeneralTagEnumerator to decide whether initialHeader should follow it.
 * Subscribers are added through lock-free event accessors or the Register methods, which drop
 * earlier entries with the same method and target and do nothing while the application is being
 * validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Editors;
using System.Windows.Media;
using System.Windows;
using Kernel.Tag;

namespace Editors.PropertyObjects
{
	/// <summary>
	/// Description of a chart value.
	/// </summary>
	[DataContract(Name = "ChartValue")]
	public class ChartValue : INotifyPropertyChanged, INotifyPropertyChanging, IComparable, ICloneable, IDisposable
	{
		[DataMember(Name = "InitialHeader")]
		private string initialHeader;
		[DataMember(Name = "Header")]
		private string header;
        [DataMember(Name = "Legend")]
		private string legend;
		[DataMember(Name = "Color")]
		private Brush color;
        [DataMember(Name = "ShowTagPicker")]
        private Visibility showTagPicker = Visibility.Collapsed;
        [DataMember(Name = "HeaderWithAt")]		
        private string headerWithAt;

		public ChartValue(string name)
		{
			// Assignment runs right to left: initialHeader is set to name first, then the Header
			// setter runs its tag check against it.
			this.Header = this.initialHeader = name;
		}

        public ChartValue(string name, string legend, bool isPie)
        {
            this.Header = this.initialHeader = name;
            this.Legend = legend;
        }

        public string InitialHeader { get { return initialHeader; } }

        /// <summary>
        /// Falls back to initialHeader while no value has been stored, so a fresh or deserialized
        /// object without this member still returns a header.
        /// </summary>
        public string HeaderWithAt
        {
            get
            {
                if (this.headerWithAt == null)
                    return this.initialHeader;

                return this.headerWithAt;
            }

            set { this.headerWithAt = value; }
        }

		public string Header
		{
			get { return header; }
			set
			{
                if (this.header != value)
                {
                    // InUndoRedo suppresses only the changing notification; PropertyChanged is
                    // still raised below.
                    if (!InUndoRedo)
                        SetChanging("Header");

                    this.header = value;

                    SetChanged("Header");

				    // Only the first tag found is checked: if the new header parses with NoErrors,
				    // initialHeader takes the new header and the method returns early.
				    TagEnumerator en = new GeneralTagEnumerator(this.header, null);

				    if (en.MoveNext())
				    {
					    KeyValuePair<EnumTagStringErrors, string> err = en.Current.ErrorCode;

                        if (err.Key == EnumTagStringErrors.NoErrors)
					    {
						    this.initialHeader = this.header;
                            en.Dispose();
						    en = null;
                		    return;
					    }
				    }

				    en.Dispose();
				    en = null;

				    // Otherwise initialHeader itself is parsed; if it has no errors it is also
				    // replaced by the new header, and if it fails too it keeps its value. An empty
				    // parse (MoveNext false) counts as not valid in both checks.
				    en = new GeneralTagEnumerator(this.initialHeader, null);

				    if (en.MoveNext())
				    {
					    KeyValuePair<EnumTagStringErrors, string> err = en.Current.ErrorCode;

                        if (err.Key == EnumTagStringErrors.NoErrors)
						    this.initialHeader = this.header;
				    }

				    en.Dispose();
				    en = null;
                }
			}
		}

        /// <summary>
        /// Label of the chart
        /// </summary>
		public string Legend 
		{ 
			get { return this.legend; }
			set
			{
                if (this.legend != value)
                {
                    if (!InUndoRedo)
                        SetChanging("Legend");

				    this.legend = value;

                    SetChanged("Legend");
                }
			}
		}

		public Brush Color 
		{ 
			get { return color; }
			set
			{
				// When the current color is null the events are raised even if the new value is
				// null too; otherwise Brush.Equals decides whether anything changed.
				if (color == null || !((object)color).Equals((object)value))
				{
                    if (!InUndoRedo)
                        SetChanging("Color");

                    color = value;

                    SetChanged("Color");
				}
			}
		}

        /// <summary>
        /// Enable 'Tag Picker...' button
        /// </summary>
        public Visibility ShowTagPicker
        {
            get { return showTagPicker; }
            set
            {
                // No equality check and no PropertyChanging event: every assignment raises
                // PropertyChanged, even with the same value.
                showTagPicker = value;

                SetChanged("ShowTagPicker");
            }
        }

		private bool inUndoRedo;
		public bool InUndoRedo
		{
			get { return inUndoRedo; }
			set    { inUndoRedo = value; }
		}

		public bool IsEmpty
		{
			get
			{
				// True only when both header and legend are null or empty; a legend alone makes
				// the value non-empty.
				if (!string.IsNullOrEmpty(header))
					return false;

				return string.IsNullOrEmpty(legend);
			}
		}

		// implement interface 

		public object Clone()
		{
			// Going through the constructor makes the copy's initialHeader equal to this Header,
			// not this initialHeader. The brush is cloned so edits to it stay separate;
			// subscribers and InUndoRedo are not copied.
			return new ChartValue(this.Header)
			{
				Legend = this.Legend,
				Color = this.Color != null ? (Brush)this.Color.Clone() : null,
				ShowTagPicker = this.ShowTagPicker,
				headerWithAt = this.headerWithAt,
			};
		}

		private PropertyChangedEventHandler propertyChangedMethods;
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Retry loop: CompareExchange stores the combined delegate only if no other thread
				// replaced the list since it was read, otherwise it rereads and tries again.
				PropertyChangedEventHandler h2, h1 = propertyChangedMethods;

				do
				{
					h2 = h1;
					h1 = System.Threading.Interlocked.CompareExchange(ref propertyChangedMethods, (PropertyChangedEventHandler)Delegate.Combine(h2, value), h2);
				} while (h1 != h2);
			}
			remove
			{
				PropertyChangedEventHandler h2, h1 = propertyChangedMethods;

				do
				{
					h2 = h1;
					h1 = System.Threading.Interlocked.CompareExchange(ref propertyChangedMethods, (PropertyChangedEventHandler)Delegate.Remove(h2, value), h2);
				} while (h1 != h2);
			}
		}

		protected void SetChanged(string name)
		{
			if (propertyChangedMethods != null)
				this.propertyChangedMethods(this, new PropertyChangedEventArgs(name));
		}

		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
            // While the application is being validated no handler is attached at all.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;

            if (propertyChangedMethods != null)
            {
                Delegate[] list = propertyChangedMethods.GetInvocationList();

                for (int i = 0; i < list.Length; i++)
                {
                    Delegate d = list[i];

                    // Matching is by method and target, so re-registering replaces only the
                    // earlier entry of the same object.
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }

			// After the loop this method and target appear at most once, so repeated registration
			// does not make the handler fire several times.
			PropertyChanged += handler;
		}

		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (propertyChangedMethods != null)
			{
				Delegate[] list = propertyChangedMethods.GetInvocationList();

				for (int i = 0; i < list.Length; i++)
				{
					Delegate d = list[i];

					// Removes every entry with the same method and target, even a different
					// delegate instance; unlike registering, this is not skipped during
					// validation.
					if (d.Method == handler.Method && d.Target == handler.Target)
						PropertyChanged -= (PropertyChangedEventHandler)d;
				}
			}
		}




		private PropertyChangingEventHandler propertyChangingMethods;
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Same compare-and-swap loop as PropertyChanged, applied to the changing list.
				PropertyChangingEventHandler h2, h1 = propertyChangingMethods;

				do
				{
					h2 = h1;
					h1 = System.Threading.Interlocked.CompareExchange(ref propertyChangingMethods, (PropertyChangingEventHandler)Delegate.Combine(h2, value), h2);
				} while (h1 != h2);
			}
			remove
			{
				PropertyChangingEventHandler h2, h1 = propertyChangingMethods;

				do
				{
					h2 = h1;
					h1 = System.Threading.Interlocked.CompareExchange(ref propertyChangingMethods, (PropertyChangingEventHandler)Delegate.Remove(h2, value), h2);
				} while (h1 != h2);
			}
		}

		protected void SetChanging(string name)
		{
			   if (propertyChangingMethods != null)
				   this.propertyChangingMethods(this, new PropertyChangingEventArgs(name));
		}

		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;

            if (propertyChangingMethods != null)
            {
                Delegate[] list = propertyChangingMethods.GetInvocationList();

                for (int i = 0; i < list.Length; i++)
                {
                    Delegate d = list[i];

                    // Same duplicate removal as RegisterOnPropertyChanged, so a handler is called
                    // once per change.
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }

			PropertyChanging += handler;
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			   if (propertyChangingMethods != null)
			   {
				   Delegate[] list = propertyChangingMethods.GetInvocationList();

					for (int i = 0; i < list.Length; i++)
					{
						Delegate d = list[i];

						if (d.Method == handler.Method && d.Target == handler.Target)
							PropertyChanging -= (PropertyChangingEventHandler)d;
					}
			   }
		}

		public int CompareTo(object obj)
		{
			ChartValue a = obj as ChartValue;

			if (a != null)
				if (a.Legend == Legend && a.Header == Header && a.Color == Color)
					return 0;

			return 1;
		}

		public void Dispose()
		{
			this.Dispose(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			System.GC.SuppressFinalize(this);
		}

		private bool disposed = false;
		/// <summary>
		/// The disposed flag makes later calls do nothing. Fields are cleared directly, so no
		/// change events are raised and handlers stay attached.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					// Inner managed stuff
					this.header = null;
					this.color = null;
					this.legend = null;
				}

				// Note disposing has been done.
				this.disposed = true;

			}
		}
	}
}
