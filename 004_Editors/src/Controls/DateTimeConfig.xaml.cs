/*
 * Holds a date, a tag name and a combo box index, each as a dependency property for bindings and
 * as a plain property that raises PropertyChanged. Each dependency property's change callback
 * copies the new value into the plain property, and each plain setter writes it back to the
 * dependency property, so a value set on either side lands in both. Index moves the combo box
 * selection and is set from image clicks, Enter presses and the closing of the tag browser. The
 * screen tag dictionary is passed on to the embedded tag picker.
 */
using Microsoft.Windows.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;
using System.Collections.Generic;

namespace Editors.Controls
{
    public partial class DateTimeConfig : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// WPF calls this only when the stored value really changes, so the write back from the
        /// DateTime setter, which carries the same value, does not call it again.
        /// </summary>
        public static readonly DependencyProperty DTCDateProperty = DependencyProperty.Register("DTCDate", typeof(DateTime), typeof(DateTimeConfig), new PropertyMetadata(delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dtc = (DateTimeConfig)d;
        dtc.DateTime = dtc.DTCDate;
    }));
        /// <summary>
        /// TagName and Index setters have no equality check, so the unchanged write back to the
        /// dependency property is what ends the round trip here.
        /// </summary>
        public static readonly DependencyProperty DTCTagNameProperty = DependencyProperty.Register("DTCTagName", typeof(string), typeof(DateTimeConfig), new PropertyMetadata(delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dtc = (DateTimeConfig)d;
        dtc.TagName = dtc.DTCTagName;
    }));
        public static readonly DependencyProperty DTCIndexCBProperty = DependencyProperty.Register("DTCIndexCB", typeof(int), typeof(DateTimeConfig), new PropertyMetadata(delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dtc = (DateTimeConfig)d;
        dtc.Index = dtc.DTCIndexCB;
    }));

        public static readonly DependencyProperty ScreenTagsDictionaryProperty =
            DependencyProperty.Register("ScreenTagsDictionary", typeof(Dictionary<string, string>), typeof(DateTimeConfig),
            new PropertyMetadata(PropertyChangedCallback));

        public Dictionary<string, string> ScreenTagsDictionary
        {
            get { return (Dictionary<string, string>)GetValue(ScreenTagsDictionaryProperty); }
            set { SetValue(ScreenTagsDictionaryProperty, value); }
        }
        /// <summary>
        /// Each new dictionary goes straight to the tag picker; clearing the property hands it
        /// null.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var dtPicker = o as DateTimeConfig;
            if (dtPicker is not null)
                dtPicker.oTagPicker.ScreenTagsDictionary = e.NewValue as Dictionary<string, string>;
        }

        /// <summary>
        /// Backing value for DateTime, kept apart from DTCDate, whose default is DateTime.MinValue.
        /// </summary>
        DateTime date;

        bool _isRealNow = false;

        string tag;

        int index;

        public DateTimeConfig()
        {
            // DateTime starts at the current time while DTCDate stays at DateTime.MinValue until
            // either one is set.
            date = DateTime.Now;
            InitializeComponent();
        }

        public DateTime DTCDate
        {
            get
            {
                return (DateTime)GetValue(DTCDateProperty);
            }
            set
            {
                SetValue(DTCDateProperty, value);
            }
        }

        public string DTCTagName
        {
            get
            {
                return (string)GetValue(DTCTagNameProperty);
            }
            set
            {
                SetValue(DTCTagNameProperty, value);
            }
        }

        public int DTCIndexCB
        {
            get
            {
                return (int)GetValue(DTCIndexCBProperty);
            }
            set
            {
                SetValue(DTCIndexCBProperty, value);
            }
        }

        public DateTime DateTime
        {
            get
            {
                return date;
            }
            set
            {
                // Skips the write back and the notification when nothing changed, e.g. the DTCDate
                // callback echoing a value that came from this setter.
                if (date == value)
                {
                    return;
                }
                date = value;
                DTCDate = value;
                SetChanged("DateTime");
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

        /// <summary>
        /// Picks one of two localized strings by IsRealNow.
        /// </summary>
        public string NowText
        {
            get
            {
                if (IsRealNow)
                {
                    return ConfigSuite.Internationalization.StringTable.AlamDatesNow;
                }
                return ConfigSuite.Internationalization.StringTable.AlarmDateRTNow;
            }
        }
        public string TagName
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
                DTCTagName = value;
                SetChanged("TagName");
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                DTCIndexCB = value;
                SetChanged("Index");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Exact type tests, so subclasses of DateTimePicker or ComboBoxItem are not matched and
        /// their event is left unhandled.
        /// </summary>
        private void TagPicker_LostMouseCapture(object sender, MouseEventArgs e)
        {
            if (sender.GetType() == typeof(DateTimePicker))
            {
                e.Handled = true;
                return;
            }

            if (sender.GetType() != typeof(ComboBoxItem))
            {
                return;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Cleared on a tag browser button click and set again by the first closed callback that
        /// acts, so any later callback for the same close returns early.
        /// </summary>
        bool _isbffire = true;
        private void TagPicker_TagBrowserButtonClick(TagPicker sender)
        {
            _isbffire = false;
            sender.RegisterOnTagBrowserClosed((TagPicker picker) =>
            {
                if (_isbffire)
                {
                    return;
                }
                // Finds the item whose content is the picker, e.g. the third item sets Index to 2;
                // if none matches, Index stays as it was but the flag is still reset and the
                // drop-down reopened.
                for (int i = 0; i < oComboBox.Items.Count; i++)
                {
                    if (!(oComboBox.Items[i] is ComboBoxItem comboBoxItem))
                    {
                        continue;
                    }
                    if (comboBoxItem.Content != picker)
                    {
                        continue;
                    }
                    Index = i;
                    break;
                }
                _isbffire = true;
                oComboBox.IsDropDownOpen = true;
            });
        }
        /// <summary>
        /// The image's Tag holds the item index as text, e.g. "2" with Index 0 sets Index to 2 and
        /// closes the drop-down; a non-numeric Tag leaves it open and unchanged.
        /// </summary>
        private void ComboBoxItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(((Image)sender).Tag.ToString(), out int result))
            {
                return;
            }
            if (Index == result)
            {
                oComboBox.IsDropDownOpen = false;
                return;
            }
            Index = result;
            oComboBox.IsDropDownOpen = false;
        }
        /// <summary>
        /// The Tag is parsed before the key is checked, so an element with a non-numeric Tag
        /// ignores every key, Enter included.
        /// </summary>
        private void ComboBoxItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!int.TryParse(((FrameworkElement)sender).Tag.ToString(), out int result))
            {
                return;
            }
            if (e.Key != Key.Enter)
            {
                return;
            }
            if (Index == result)
            {
                oComboBox.IsDropDownOpen = false;
            }
            else
            {
                Index = result;
                oComboBox.IsDropDownOpen = false;
            }
        }
    }
}
