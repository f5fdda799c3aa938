using System.Windows;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Holds a value (usually a binding to the DataContext) as a resource, so elements outside the visual tree
    /// (e.g. a binding's Source) can reach it through Data.
    /// </summary>
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
