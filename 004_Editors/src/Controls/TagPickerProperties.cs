/*
 * Registers the dependency properties of the TagPicker control in its static constructor, so they
 * exist before any instance is created. The first five properties have two-way default binding, a
 * change callback and a coerce callback. The last four use plain metadata with no callbacks.
 */
using System.Windows;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagPicker.xaml
    /// </summary>
    public partial class TagPicker
    {

        static TagPicker()
        {
            // With BindsTwoWayByDefault, a binding that sets no Mode writes changes made in the
            // control back to its source.
            AcceptReservedWordsProperty =
            DependencyProperty.Register(nameof(AcceptReservedWords), typeof(bool), typeof(TagPicker),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
           new PropertyChangedCallback(OnAcceptReservedWordsChanged), new CoerceValueCallback(OnCoerceObjctsNull)));

            ActiveProperty =
                DependencyProperty.Register(nameof(Active), typeof(bool), typeof(TagPicker),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               new PropertyChangedCallback(OnActiveChange), new CoerceValueCallback(OnCoerceObjctsNull)));

            // The field name does not match the property: ErrorMessage is stored in
            // TagPickerErrorMessageProperty. It shares its change callback with TPNameTag, so that
            // callback runs for either property.
            TagPickerErrorMessageProperty =
            DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(TagPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
           new PropertyChangedCallback(OnTagPickerTagNameChanged), new CoerceValueCallback(OnCoerceOnlyITag)));

            // TPNameTag's descriptor is stored in TagPickerProperty. Code that looks up the
            // property by its field name must use that field.
            TagPickerProperty =
           DependencyProperty.Register(nameof(TPNameTag), typeof(string), typeof(TagPicker),
           new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
          new PropertyChangedCallback(OnTagPickerTagNameChanged), new CoerceValueCallback(OnCoerceOnlyITag)));

            TagPickerTypeProperty =
            DependencyProperty.Register(nameof(TPType), typeof(string), typeof(TagPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnTagPickerTypeChanged), new CoerceValueCallback(OnCoerceOnlyITag)));

            // An empty PropertyMetadata gives the bool its type default, false.
            TPHasErrorProperty =
           DependencyProperty.Register(nameof(TPHasError), typeof(bool), typeof(TagPicker), new PropertyMetadata());

            // This and the two properties after it default to false and run no callbacks when they
            // change.
            AcceptTagIndexProperty =
             DependencyProperty.Register(nameof(AcceptTagIndex), typeof(bool), typeof(TagPicker), new PropertyMetadata(false));


            AdressesITagProperty =
                DependencyProperty.Register(nameof(AdressesITag), typeof(bool), typeof(TagPicker), new PropertyMetadata(false));

            AcceptsDataTypeProperty =
                DependencyProperty.Register(nameof(AcceptsDataType), typeof(bool), typeof(TagPicker), new PropertyMetadata(false));


        }
    }
}
