/*
 * Groups an ordered list of assertion entries into one condition expression, with a status code,
 * equality, copying and a block label built from the entries' values. Only the conditionals list
 * is serialized; the AssertionValues list stays in memory. Both lists are created lazily in their
 * getters, so callers never see null, even when a serializer fills the object without running
 * constructors or field initializers.
 */
using Kernel.Helpers;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
    [DataContract(Name = "AssertionConditionalExpression", Namespace = "RuleBasedSystemEditor.Properties.ConditionExpression")]
    public class AssertionConditionalExpression : IConditionExpression
    {
        [DataMember(Name = "AssertionConditionals")]
        private List<AssertionConditional> _assertionConditionals;

        public List<AssertionConditional> AssertionConditionals 
        { 
            get 
            {
                if (_assertionConditionals == null)
                {
                    _assertionConditionals = new List<AssertionConditional>();
                }

                return _assertionConditionals; 
            } 
        }

        private List<AssertionValue> _assertionValues;
        public List<AssertionValue> AssertionValues
        {
            get
            {
                if (_assertionValues == null)
                {
                    _assertionValues = new List<AssertionValue>();
                }

                return _assertionValues;
            }
        }

        /// <summary>
        /// Returns 4 when there are no conditionals and 5 otherwise; the contents of the entries do
        /// not affect the result.
        /// </summary>
        public int GetStatus()
        {
            if (AssertionConditionals.Count == 0)
            {
                return 4;
            }

            return 5;
        }
        
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Returns true only for another AssertionConditionalExpression whose conditionals and
        /// values match pairwise in the same order, so the same entries in a different order
        /// compare unequal. Each count is checked before its loop so the indexes stay in range for
        /// both lists.
        /// </summary>
        public bool Equals(IConditionExpression obj)
        {
            if ((object?)obj == null)
            {
                return false;
            }

            if (!(obj is AssertionConditionalExpression assertionConditionalExpression))
            {
                return false;
            }

            if(AssertionConditionals.Count != assertionConditionalExpression.AssertionConditionals.Count)
            {
                return false;
            }

            for(int j = 0; j < AssertionConditionals.Count; j++)
            {
                AssertionConditional obj1 = AssertionConditionals[j];
                AssertionConditional obj2 = assertionConditionalExpression.AssertionConditionals[j];

                if(!obj1.Equals(obj2))
                {
                    return false;
                }
            }

            if(AssertionValues.Count != assertionConditionalExpression.AssertionValues.Count)
            {
                return false;
            }

            for (int i = 0; i < AssertionValues.Count; i++)
            {
                AssertionValue obj1 = AssertionValues[i];
                AssertionValue obj2 = assertionConditionalExpression.AssertionValues[i];

                if (!obj1.Equals(obj2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a Clone of each conditional, so editing an entry in the copy leaves the original
        /// entry unchanged. The copy's AssertionValues list is created empty by its getter.
        /// </summary>
        public IConditionExpression Clone()
        {
            var clonedObj = new AssertionConditionalExpression();

            foreach(AssertionConditional assertionConditional in AssertionConditionals)
            {
                clonedObj.AssertionConditionals.Add(assertionConditional.Clone());
            }

            return clonedObj;
        }

        /// <summary>
        /// With no conditionals the label is "Assertion". Otherwise the non-empty Values are joined
        /// by single spaces, so the values "x", "" and "y" give "x y". If every Value is null or
        /// empty, the label is the empty string.
        /// </summary>
        public string GetBlockLabel()
        {
            if (AssertionConditionals.Count == 0)
            {
                return "Assertion";
            }

            string blockLabel = "";
            // The field can be read directly here because the Count check above went through the
            // getter, which makes sure the list exists.
            foreach(AssertionConditional assertionConditional in _assertionConditionals)
            {
                if (string.IsNullOrEmpty(assertionConditional.Value))
                {
                    continue;
                }

                blockLabel += (string.IsNullOrEmpty(blockLabel) ? "" : " ") + assertionConditional.Value;
            }

            return blockLabel;
        }
    }
}
