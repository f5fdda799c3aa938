/*
 * Wraps the observable list of assertions as one serializable object, stored under the member name
 * Assertions.
 */
using Kernel.Collections;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties
{
    [DataContract(Name = "AssertionsConfig", Namespace = "RuleBasedSystemEditor.Properties")]
    public class AssertionsConfig
    {
        #region Properties
        [DataMember(Name = "Assertions")]
        private RENRIVANObservableCollection<Assertion> _assertions;
        public RENRIVANObservableCollection<Assertion> Assertions
        {
            get { return _assertions; }
            set { _assertions = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// DataContractSerializer skips this constructor, so after deserialization the list comes
        /// only from the stored data.
        /// </summary>
        public AssertionsConfig()
        {
            _assertions = new RENRIVANObservableCollection<Assertion>();
        }
        #endregion
    }
}
