/*
 * Carries a Show flag for a property, inherited by overrides; the parameterless constructor sets
 * it true, and Show stays writable after construction.
 */
namespace ConfigSuite.AttributeHelper
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class IsChildCategorized : Attribute
    {
        private bool show;

        public IsChildCategorized(bool show)
        {
            this.show = show;
        }

        public IsChildCategorized()
        {
            show = true;
        }

        public bool Show
        {
            get { return show; }
            set { show = value; }
        }
    }
}
