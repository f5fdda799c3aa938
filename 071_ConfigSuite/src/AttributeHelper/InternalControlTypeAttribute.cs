/*
 * Tags a property, at most once, with a Type that InternalControlType returns exactly as passed to
 * the constructor, null included.
 */
namespace ConfigSuite.AttributeHelper
{

    // Define a custom attribute
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class InternalControlTypeAttribute : Attribute
    {
        private readonly Type _internalControlType;

        public InternalControlTypeAttribute(Type internalControlType)
        {
            _internalControlType = internalControlType;
        }

        public Type InternalControlType => _internalControlType;
    }
}
