using Kernel.Tag;

namespace Kernel.Engine
{
    /// <summary>
    ///  通訊事件過濾基礎類別
    /// </summary>
    public class AbstractListenerRule : IListenerRule
    {
        /// <summary>
        /// Name and value are set only in the constructor; there is no setter, so a rule never
        /// changes after it is created.
        /// </summary>
        private string name_ = null;
        private object value_ = null;

        /// <summary>
        /// 構造子
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public AbstractListenerRule(string name, object value)
        {
            name_ = name;
            value_ = value;
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return name_; }
        }

        /// <summary>
        /// value
        /// </summary>
        public object Value
        {
            get { return value_; }
        }

        /// <summary>
        /// Whether the tag passes the rule
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public virtual bool IsValid(ITag tag)
        {
            // By default the base rule lets every tag pass; subclasses narrow the rule by
            // overriding IsValid.
            return true;
        }

        /// <summary>
        /// Whether the tag passes the rule
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public virtual bool IsValid(DynamicVector tag)
        {
            return true;
        }
    }
}
