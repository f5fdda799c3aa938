using System.ComponentModel;

namespace Kernel.Helpers
{
    public interface ICommonProperty
    {
        /// <summary>
        /// Gets or sets a value indicating if the common property is equal.
        /// </summary>
        bool IsCommonPropertyEqual { get; set; }

        /// <summary>
        /// Sets value of the target property in array.
        /// </summary>
        void SetValue(object newValue, string propertyName);

        /// <summary>
        /// Clone the docuemntmanager features from source to target.
        /// </summary>
        void CloneValidationEvents(object oTargetObject);

        /// <summary>
        /// Handlers are attached by method calls, not events. Pair each Register with an Unregister
        /// of the same handler, because a registered delegate keeps its target reachable.
        /// </summary>
        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);

        void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler);

        void RegisterOnPropertyChanging(PropertyChangingEventHandler handler);

        void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler);
    }
}
