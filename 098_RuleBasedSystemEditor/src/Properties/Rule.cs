/*
 * Models one rule of a rule-based system as an ordered collection of rule expressions plus a
 * trailing operator; the data contract serializes only those two fields. GetRuleStatus folds each
 * expression's own status into one rule status. When that result stays empty, it counts opening
 * and closing connector operators to find unbalanced parentheses and logs an error under the
 * document name. GetRuleOperator reads the logical operator from diagram connectors, Clone
 * deep-copies the expressions and Dispose releases them. Change notifications use lock-free event
 * accessors, and the register helpers drop any handler bound to the same method before adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Logic;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.Messages;
using System.ComponentModel;
using RuleBasedSystemEditor.Objects;
using System.Threading;

namespace RuleBasedSystemEditor.Properties
{
    [DataContract(Name = "Rule", Namespace = "RuleBasedSystemEditor.Properties")]
    public class Rule : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Declarations
        /// <summary>
        /// Serialized; the constructor creates it empty, and Dispose(true) sets it to null, after
        /// which Expressions returns null.
        /// </summary>
        [DataMember(Name = "Expressions")]
        RENRIVANObservableCollection<RuleExpression> expressions;

        /// <summary>
        /// Serialized together with the expressions; the constructor starts it as an empty string
        /// rather than null.
        /// </summary>
        [DataMember(Name = "NextOperator")]
        string nextOperator;
        /// <summary>
        /// Not serialized, so it is not part of the data contract; GetRuleStatus uses it as the
        /// source name of the logged parenthesis error.
        /// </summary>
        string docName;
        public bool IsSelected;
        private PropertyChangedEventHandler propertyChangedHandlersList = null;
        private PropertyChangingEventHandler propertyChangingHandlersList = null;
        private bool disposed = false;
        private bool disposing = false;
        #endregion

        #region Public Members
        public RENRIVANObservableCollection<RuleExpression> Expressions { get { return expressions; } }
        public string DocName { get { return docName; } set { docName = value; } }
        /// <summary>
        /// The changing notification fires only when the value differs, under the name
        /// "Rule_NextOperator", but the changed notification fires on every set, under
        /// "NextOperator"; listeners must match those exact strings.
        /// </summary>
        public string NextOperator { get { return nextOperator; } set { if (nextOperator != value){SetChanging("Rule_NextOperator");} nextOperator = value; SetChanged("NextOperator");} }
        /// <summary>
        /// Function returns the rule status
        /// 5 - Empty
        /// 4 - OK
        /// 3 - Parenthesis mismatch
        /// 2 - Connector empty
        /// 1 - Connector mismatch
        /// 0 - Condition empty/Condition mismatch
        /// </summary>
        /// <returns></returns>
        public int GetRuleStatus()
        {
            // An empty collection never enters the loop, and the connector counts are both zero
            // and therefore equal, so a rule with no expressions reports empty.
            int status =(int) RuleStatus.empty;

            using (IEnumerator<RuleExpression> expEnumerator = Expressions.GetEnumerator())
            {
                int expStatus = (int)ExpressionStatus.isOK;

                #region Expression & Rule status
                // Once the status reaches ok, it changes only to a parenthesis mismatch; before
                // that, it takes each expression's status in turn. For example, expression
                // statuses ok, connector mismatch, ok give ok, while connector mismatch then empty
                // ends as empty.
                while (expEnumerator.MoveNext())
                {
                    ////////////////////////
                    // GERAL STATUS       //
                    ////////////////////////
                    // Get the status of the expressions
                    expStatus = expEnumerator.Current.GetExpressionStatus();

                    // A parenthesis mismatch is kept; an OK rule only takes a parenthesis mismatch
                    if (status == (int)RuleStatus.parenthesisMismatch)
                    {
                        // A parenthesis mismatch is final, so the remaining expressions are read
                        // but cannot change the result.
                        continue;
                    }

                    if (status != (int)RuleStatus.ok || expStatus == (int)RuleStatus.parenthesisMismatch)
                    {
                        status = expStatus;
                    }
                }

                // The balance check runs only when the folded status is still empty. Each "And ("
                // or "Or (" operator opens a group and each ")" closes one, compared without
                // regard to case. Three openers against two closers give a mismatch.
                if ((int)RuleStatus.empty == status)
                {
                    ////////////////////////
                    // CONNECTOR MATCH    //
                    ////////////////////////
                    int countAnd = Expressions.Where(e => (e.NextOperator != null && (e.NextOperator.ToUpper() == "And (".ToUpper() || e.NextOperator.ToUpper() == "Or (".ToUpper()))).Count();
                    int countSignal = Expressions.Where(e => (e.NextOperator != null && e.NextOperator.ToUpper() == ")")).Count();

                    ////////////////////////
                    // PARENTHESIS MATCH  //
                    ////////////////////////
                    if (countAnd != countSignal)
                    {
                        // The message is logged before the status changes, so each call that finds
                        // the imbalance writes one more error entry.
                        MessageData message = new MessageData(string.Format(StringTable.RBS_Rule_Error_Parenthesis, string.Empty),
                                                   docName,
                                                   new RuleBasedSystemEditorReference());
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, message);
                        status = (int)RuleStatus.parenthesisMismatch;
                    }
                }
                #endregion
            }

            return status;
        }

        /// <summary>
        /// Clone Rule
        /// </summary>
        public Rule Clone()
        {
            // The initializer's NextOperator assignment raises no events, because the new instance
            // has no handlers yet; IsSelected is not copied, so the clone starts unselected.
            Rule rul = null;

            rul = new Rule
            {
                DocName = DocName,
                NextOperator = NextOperator,
                expressions = new RENRIVANObservableCollection<RuleExpression>()
            };

            // Each expression is cloned instead of shared, so editing the copy leaves the source
            // rule's expressions unchanged.
            foreach (RuleExpression e in Expressions)
            {
                rul.Expressions.Add( e.Clone() );
            }

            return rul;
        }

        /// <summary>
        /// Returns "Or" when blockConnectors is null, when there are no expressions, or when no
        /// linked connector is a logical operator.
        /// </summary>
        public string GetRuleOperator(List<SvConnectorsTo> blockConnectors)
        {
            string op = "Or";

            if (blockConnectors != null)
            {
                if (Expressions != null)
                {
                    foreach (var e in Expressions)
                    {
                        // get connector for this rule expression
                        if (e.ConnectorsTo.Count > 0)
                        {
                            // Only the first connector of each expression is considered;
                            // expressions with no connectors are skipped.
                            SvConnectorInfo conInfo = e.ConnectorsTo[0];

                            // Finds the first block connector whose connecting items include an
                            // item with the same Id as that connector.
                            SvConnectorsTo conTo = blockConnectors.FirstOrDefault(
                                c => c.ItemsConnecting.FirstOrDefault(
                                    i => i.Id == conInfo.Id) != null);

                            if (conTo != null)
                            {
                                // A match of any other diagram type does not stop the search, so
                                // later expressions may still supply the operator.
                                if (conTo.Type == DiagramTypesEnum.LogicalOperators)
                                {
                                    op = conTo.NextOperator;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return op;
        }
        #endregion

        #region Event Members

        /// <summary>
        /// The add and remove accessors update the handler field without a lock, using
        /// compare-and-swap.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler initialValue,
                    currentValue = propertyChangedHandlersList,
                    combinedValue;

                // Do loop until value of this._propChangedHandlersList is equals to currentValue
                // at the moment of referencing operation 
                do
                {
                    initialValue = currentValue; // referencing, before referencing can fail 
                    combinedValue = (PropertyChangedEventHandler)Delegate.Combine(currentValue, value);
                    // CompareExchange stores the combined delegate only if the field still holds
                    // the value read earlier, and it returns the value it found. If another thread
                    // changed the field in between, the loop retries with the newer list, so no
                    // concurrent subscription is lost.
                    currentValue = Interlocked.CompareExchange
                        <PropertyChangedEventHandler>(ref propertyChangedHandlersList, combinedValue, currentValue);

                } while (ReferenceEquals(initialValue, currentValue) == false);
            }
            remove
            {
                PropertyChangedEventHandler initialValue,
                    currentValue = propertyChangedHandlersList,
                    combinedValue;

                // Do loop until value of this._propChangedHandlersList is equals to currentValue
                // at the moment of referencing operation 
                do
                {
                    initialValue = currentValue; // referencing, before referencing can fail 
                    combinedValue = (PropertyChangedEventHandler)Delegate.Remove(currentValue, value);
                    currentValue = Interlocked.CompareExchange
                        <PropertyChangedEventHandler>(ref propertyChangedHandlersList, combinedValue, currentValue);

                } while (ReferenceEquals(initialValue, currentValue) == false);
            }
        }

        /// <summary>
        /// Invokes the whole handler chain synchronously with the given property name.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (propertyChangedHandlersList != null)
            {
                propertyChangedHandlersList(this, new PropertyChangedEventArgs(prop));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While LogicalCompiler.ValidatingApplication is set, registration is skipped entirely
            // and the handler is not attached.
            if (!LogicalCompiler.ValidatingApplication)
            {
                // Removing any handler bound to the same method first means registering the same
                // method twice leaves a single subscription.
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        /// <summary>
        /// Unregister event
        /// <para> NOTE: This is a workaround for an oportion issue with multiple registered
        /// event handlers with the same method name </para>
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (propertyChangedHandlersList != null)
            {
                var invocationList = propertyChangedHandlersList.GetInvocationList();

                // Iterates over a snapshot of the invocation list, so removing entries inside the
                // loop does not disturb the iteration.
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate existingHandler = invocationList[i];

                    // Only the target method is compared, not the target object, so handlers bound
                    // to the same method on different instances are all removed.
                    if (existingHandler.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)existingHandler;
                    }
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler initialValue,
                    currentValue = propertyChangingHandlersList,
                    combinedValue;

                // Do loop until value of this._propChangedHandlersList is equals to currentValue
                // at the moment of referencing operation 
                do
                {
                    initialValue = currentValue; // referencing, before referencing can fail 
                    combinedValue = (PropertyChangingEventHandler)Delegate.Combine(currentValue, value);
                    currentValue = Interlocked.CompareExchange
                        <PropertyChangingEventHandler>(ref propertyChangingHandlersList, combinedValue, currentValue);

                } while (ReferenceEquals(initialValue, currentValue) == false);

            }
            remove
            {
                PropertyChangingEventHandler initialValue,
                    currentValue = propertyChangingHandlersList,
                    combinedValue;

                // Do loop until value of this._propChangedHandlersList is equals to currentValue
                // at the moment of referencing operation 
                do
                {
                    initialValue = currentValue; // referencing, before referencing can fail 
                    combinedValue = (PropertyChangingEventHandler)Delegate.Remove(currentValue, value);
                    currentValue = Interlocked.CompareExchange
                        <PropertyChangingEventHandler>(ref propertyChangingHandlersList, combinedValue, currentValue);

                } while (ReferenceEquals(initialValue, currentValue) == false);
            }
        }

        protected void SetChanging(string name)
        {
            if (propertyChangingHandlersList != null)
            {
                propertyChangingHandlersList(this, new PropertyChangingEventArgs(name));
            }
        }

        /// <summary>
        /// Forwards collection-changing arguments through the property-changing event, so handlers
        /// receive them as PropertyChangingEventArgs and must test the type to use the extra data.
        /// </summary>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (propertyChangingHandlersList != null)
            {
                propertyChangingHandlersList(this, args);
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // Follows the same skip-while-validating and remove-before-add pattern as
            // RegisterOnPropertyChanged.
            if (!LogicalCompiler.ValidatingApplication)
            {
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        /// <summary>
        /// Unregister event
        /// <para> NOTE: This is a workaround for an oportion issue with multiple registered
        /// event handlers with the same method name </para>
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (propertyChangingHandlersList != null)
            {
                var invocationList = propertyChangingHandlersList.GetInvocationList();

                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate existingHandler = invocationList[i];

                    if (existingHandler.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)existingHandler;
                    }
                }
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Calling with false only marks the
        /// rule disposed and leaves the expressions attached.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (Expressions != null)
                    {
                        // Each expression is disposed before the collection is cleared and the
                        // field is set to null, so later calls to Expressions return null.
                        foreach (RuleExpression exp in Expressions)
                        {
                            exp.Dispose(disposing);
                        }

                        Expressions.Clear();

                        this.expressions = null;
                    }
                    
                    this.nextOperator = null;
                }

                disposed = true;
            }
        }
        #endregion

        #region Constructor
        public Rule()
        {
            this.expressions = new RENRIVANObservableCollection<RuleExpression>();
            // An empty string, not null, so a new rule's NextOperator can be compared or used
            // without a null check.
            this.nextOperator = string.Empty;
        }
        #endregion
    }
}
