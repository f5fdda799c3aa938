/*
 * Registers the TagPicker control's dependency properties: three nullable strings, the error flag
 * and five boolean options. Each property is registered under its own name, which is what bindings
 * and styles use. Some properties get change and coercion callbacks, and the rest are plain value
 * holders.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

#nullable disable
namespace Editors.Controls
{
  public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
  {
    /// <summary>
    /// The type's static constructor runs once, before the type is first used, so each registration
    /// happens only once.
    /// </summary>
    static TagPicker()
    {
      // The name and the tag property share the same callbacks. AffectsMeasure makes any change to
      // them trigger a new layout measure pass.
      TagPicker.TagPickerErrorMessageProperty = DependencyProperty.Register("ErrorMessage", typeof (string), typeof (TagPicker), (PropertyMetadata) new FrameworkPropertyMetadata((object) null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TagPicker.OnTextPropertyChanged), new CoerceValueCallback(TagPicker.CoerceTextValue)));
      TagPicker.TagPickerProperty = DependencyProperty.Register("TPNameTag", typeof (string), typeof (TagPicker), (PropertyMetadata) new FrameworkPropertyMetadata((object) null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TagPicker.OnTextPropertyChanged), new CoerceValueCallback(TagPicker.CoerceTextValue)));
      // This property coerces through the same method as the text properties but has its own
      // change callback.
      TagPicker.TagPickerTypeProperty = DependencyProperty.Register("TPType", typeof (string), typeof (TagPicker), (PropertyMetadata) new FrameworkPropertyMetadata((object) null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TagPicker.OnTypeChanged), new CoerceValueCallback(TagPicker.CoerceTextValue)));
      // Empty metadata leaves the default at false, the default value for bool.
      TagPicker.TPHasErrorProperty = DependencyProperty.Register("TPHasError", typeof (bool), typeof (TagPicker), new PropertyMetadata());
      // These three options have no callbacks or layout flags, so setting them does not re-measure
      // the control.
      TagPicker.AcceptTagIndexProperty = DependencyProperty.Register("AcceptTagIndex", typeof (bool), typeof (TagPicker), new PropertyMetadata((object) false));
      TagPicker.AdressesITagProperty = DependencyProperty.Register("AdressesITag", typeof (bool), typeof (TagPicker), new PropertyMetadata((object) false));
      TagPicker.AcceptsDataTypeProperty = DependencyProperty.Register("AcceptsDataType", typeof (bool), typeof (TagPicker), new PropertyMetadata((object) false));
      // These last two options have their own change and coercion callbacks and start at false.
      TagPicker.AcceptReservedWordsProperty = DependencyProperty.Register("AcceptReservedWords", typeof (bool), typeof (TagPicker), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TagPicker.OnAcceptReservedWordsChanged), new CoerceValueCallback(TagPicker.CoerceAcceptReservedWords)));
      TagPicker.ActiveProperty = DependencyProperty.Register("Active", typeof (bool), typeof (TagPicker), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TagPicker.OnActiveChanged), new CoerceValueCallback(TagPicker.CoerceActive)));
    }
  }
}
