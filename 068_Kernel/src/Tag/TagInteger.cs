
/*
 * Defines the internal Integer tag type, a TagNumeric that reports EnumTagType.Integer and
 * "Integer" and also accepts "Float" as compatible. Together with the Float tag this makes the two
 * numeric types accept each other's names. Clone copies public read-write properties onto the base
 * clone by reflection before running the setup calls.
 */
namespace Kernel.Tag
{
    [System.Runtime.Serialization.DataContract(Name = "TagInteger", Namespace = "Kernel.Tag")]
    internal class TagInteger : TagNumeric
    {

        #region Properties

        public override EnumTagType Type
        {
            get { return EnumTagType.Integer; }
        }

        public override string StringType
        {
            get { return "Integer"; }
        }

        #endregion Properties

        #region Constructors

        public TagInteger(bool bInit) : base(bInit)
        {
        }
		
        public TagInteger() : base(false)
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool IsTypeCompatible(string s)
        {
            // The comparison ignores case, so "FLOAT" matches as well; anything else is decided by
            // the base class.
            if (string.Compare(s, "Float", true) == 0)
            {
                return true;
            }
            return base.IsTypeCompatible(s);
        }

        public override object Clone()
        {
            TagInteger c = base.Clone() as TagInteger;
            System.Reflection.PropertyInfo[] allprop = c.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo p in allprop)
            {
                if (p.CanRead)
                {
                    if (p.CanWrite)
                    {
                        // Values come from this instance and go to the copy, so the clone carries
                        // the same public writable state when the setup calls below run.
                        p.SetValue(c, p.GetValue(this, null), null);
                    }
                }
            }

            // These run after the property copy, so they see the copied values rather than the
            // base clone's.
            initClone(c);
            c.Init(true);
			c.InitLocal();

            return c;
        }

        #endregion Methods
    }
}
