using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ConfigSuite.Internationalization;

namespace Editors.Controls
{
	/// <summary>
	/// DateTimeConfig.xaml
	/// </summary>
	public class DateTimeConfig : UserControl, INotifyPropertyChanged, IComponentConnector
	{
		internal ComboBox oComboBox;

		internal DateTimePicker oDataTimePicker;

		internal TagPicker oTagPicker;

		public static readonly DependencyProperty DTCDateProperty;

		public static readonly DependencyProperty DTCTagNameProperty;

		public static readonly DependencyProperty DTCIndexCBProperty;

		public static readonly DependencyProperty ScreenTagsDictionaryProperty;

		private DateTime _dateTime;

		private bool _isRealNow;

		private string _tagName;

		private int _index;

		private bool getTagFromPickerDictionary;

		private bool _contentLoaded;

		public Dictionary<string, string> ScreenTagsDictionary
		{
			get
			{
				return (Dictionary<string, string>)base.GetValue(DateTimeConfig.ScreenTagsDictionaryProperty);
			}
			set
			{
				base.SetValue(DateTimeConfig.ScreenTagsDictionaryProperty, value);
			}
		}

		private static void OnScreenTagsDictionaryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DateTimeConfig obj = d as DateTimeConfig;
			if (obj != null)
			{
				obj.oTagPicker.ScreenTagsDictionary = e.NewValue as Dictionary<string, string>;
			}
		}

		static DateTimeConfig()
		{
			DTCDateProperty = DependencyProperty.Register("DTCDate", typeof(DateTime), typeof(DateTimeConfig), new PropertyMetadata(new PropertyChangedCallback(OnDTCDateChanged)));
			DTCTagNameProperty = DependencyProperty.Register("DTCTagName", typeof(string), typeof(DateTimeConfig), new PropertyMetadata(new PropertyChangedCallback(OnDTCTagNameChanged)));
			DTCIndexCBProperty = DependencyProperty.Register("DTCIndexCB", typeof(int), typeof(DateTimeConfig), new PropertyMetadata(new PropertyChangedCallback(OnDTCIndexCBChanged)));
			ScreenTagsDictionaryProperty = DependencyProperty.Register("ScreenTagsDictionary", typeof(Dictionary<string, string>), typeof(DateTimeConfig), new PropertyMetadata(new PropertyChangedCallback(OnScreenTagsDictionaryChanged)));
		}

		public DateTimeConfig()
		{
			_dateTime = DateTime.Now;
			getTagFromPickerDictionary = true;
			InitializeComponent();
		}

		public DateTime DTCDate
		{
			get
			{
				return (DateTime)base.GetValue(DateTimeConfig.DTCDateProperty);
			}
			set
			{
				base.SetValue(DateTimeConfig.DTCDateProperty, value);
			}
		}

		public string DTCTagName
		{
			get
			{
				return (string)base.GetValue(DateTimeConfig.DTCTagNameProperty);
			}
			set
			{
				base.SetValue(DateTimeConfig.DTCTagNameProperty, value);
			}
		}

		public int DTCIndexCB
		{
			get
			{
				return (int)base.GetValue(DateTimeConfig.DTCIndexCBProperty);
			}
			set
			{
				base.SetValue(DateTimeConfig.DTCIndexCBProperty, value);
			}
		}

		public DateTime DateTime
		{
			get
			{
				return _dateTime;
			}
			set
			{
				if (_dateTime != value)
				{
					_dateTime = value;
					DTCDate = value;
					SetChanged("DateTime");
				}
			}
		}

		public bool IsRealNow
		{
			get
			{
				return _isRealNow;
			}
			set
			{
				_isRealNow = value;
			}
		}

		public string NowText
		{
			get
			{
				if (IsRealNow)
				{
					return StringTable.AlamDatesNow;
				}
				return StringTable.AlarmDateRTNow;
			}
		}

		public string TagName
		{
			get
			{
				return _tagName;
			}
			set
			{
				_tagName = value;
				DTCTagName = value;
				SetChanged("TagName");
			}
		}

		public int Index
		{
			get
			{
				return _index;
			}
			set
			{
				if (_index != value)
				{
					_index = value;
					DTCIndexCB = value;
					SetChanged("Index");
				}
			}
		}

		private static void OnDTCDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DateTimeConfig obj = (DateTimeConfig)d;
			obj.DateTime = obj.DTCDate;
		}

		private static void OnDTCTagNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DateTimeConfig obj = (DateTimeConfig)d;
			obj.TagName = obj.DTCTagName;
		}

		private static void OnDTCIndexCBChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DateTimeConfig obj = (DateTimeConfig)d;
			obj.Index = obj.DTCIndexCB;
		}

		private void TagPicker_LostMouseCapture(object sender, MouseEventArgs e)
		{
			if (sender.GetType() == typeof(TagPicker) || sender.GetType() == typeof(AutoCompleteBox))
			{
				e.Handled = true;
			}
		}

		private void TagPicker_TagBrowserButtonClick(TagPicker sender)
		{
			sender.RegisterOnTagBrowserClosed(new TagPicker.TagBrowserClose(OnTagBrowserClosed));
			getTagFromPickerDictionary = false;
		}

		private void OnTagBrowserClosed(TagPicker picker)
		{
			if (getTagFromPickerDictionary)
			{
				return;
			}
			for (int i = 0; i < oComboBox.Items.Count; i++)
			{
				if (oComboBox.Items[i] is ComboBoxItem comboBoxItem && comboBoxItem.Content == picker)
				{
					Index = i;
					break;
				}
			}
			getTagFromPickerDictionary = true;
			oComboBox.IsDropDownOpen = true;
		}

		private void Image_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (int.TryParse(((Image)sender).Tag.ToString(), out var result))
			{
				if (Index != result)
				{
					Index = result;
				}
				oComboBox.IsDropDownOpen = false;
			}
		}

		private void ComboBoxItem_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (int.TryParse(((FrameworkElement)sender).Tag.ToString(), out var result) && e.Key == Key.Return)
			{
				if (Index != result)
				{
					Index = result;
				}
				oComboBox.IsDropDownOpen = false;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void SetChanged(string prop)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Application.LoadComponent(this, new Uri("/Editors;V4.1.2.1;component/controls/datetimeconfig.xaml", UriKind.Relative));
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				oComboBox = (ComboBox)target;
				break;
			case 2:
				((Border)target).PreviewKeyDown += ComboBoxItem_PreviewKeyDown;
				break;
			case 3:
				oDataTimePicker = (DateTimePicker)target;
				oDataTimePicker.LostMouseCapture += TagPicker_LostMouseCapture;
				oDataTimePicker.PreviewKeyDown += ComboBoxItem_PreviewKeyDown;
				break;
			case 4:
				((Image)target).PreviewMouseDown += Image_PreviewMouseDown;
				break;
			case 5:
				oTagPicker = (TagPicker)target;
				break;
			case 6:
				((Image)target).PreviewMouseDown += Image_PreviewMouseDown;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
