/*
 * Models one condition block of a rule diagram: a tag or fact name, an operator, a compare value,
 * a following logical operator and an optional typed condition expression, all persisted through
 * DataContract serialization. Edits go through property setters. Each setter raises
 * PropertyChanging with the fixed name "RuleExpression" before the field changes, and
 * PropertyChanged with the specific property name afterwards. Validation and status queries read
 * the rule's facts and the document name through two callback events that the host registers
 * beforehand; without them, fact checks are skipped and logged messages carry an empty document
 * name. Assertion results are rebuilt either by RuntimeHelper or locally from AssertionVariables.
 */
using ConfigSuite.Internationalization;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using RuleBasedSystemEditor.Helper;
using RuleBasedSystemEditor.Helpers;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties.ConditionExpression;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// NB perform not delegate calls through this event handlers to avoid cross thread exceptions
    /// </summary>
    [DataContract(Name = "RuleExpression", Namespace = "RuleBasedSystemEditor.Properties")]
    [KnownType(typeof(NumericBetweenConditionExpression))]
    [KnownType(typeof(AssertionConditionalExpression))]
    [KnownType(typeof(DateOneConditionExpression))]
    [KnownType(typeof(DateTwoConditionExpression))]
    [KnownType(typeof(TagAlarmedConditionExpression))]
    public class RuleExpression : INotifyPropertyChanging, INotifyPropertyChanged, IDiagramItem
    {
        #region GetRuleFacts
        /// <summary>
        /// Callback that hands this expression the facts of its rule, keyed by name; Validate
        /// invokes it to check names containing '#'.
        /// </summary>
        public delegate Dictionary<string, IFact> GetRuleFactsHandler();
        /// <summary>
        /// Backing multicast delegate; read directly by Validate and the register helpers, written
        /// only through the event accessors below.
        /// </summary>
        GetRuleFactsHandler getRuleFactsEvent;
        public event GetRuleFactsHandler GetRuleFactsEvent
        {
            add
            {
                // Lock-free add: combine onto a snapshot and publish it with CompareExchange; if
                // another thread changed the field in between, the loop retakes the snapshot and
                // recombines, so no concurrent subscription is lost.
                GetRuleFactsHandler originallyEncountered = getRuleFactsEvent;
                GetRuleFactsHandler updatedValue = ((GetRuleFactsHandler)System.Delegate.Combine(originallyEncountered, value));
                while (originallyEncountered != Interlocked.CompareExchange(ref getRuleFactsEvent, updatedValue, originallyEncountered))
                {
                    originallyEncountered = getRuleFactsEvent;
                    updatedValue = ((GetRuleFactsHandler)System.Delegate.Combine(originallyEncountered, value));
                }
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed leaves the list unchanged.
                GetRuleFactsHandler originallyEncountered = getRuleFactsEvent;
                GetRuleFactsHandler updatedValue = ((GetRuleFactsHandler)System.Delegate.Remove(originallyEncountered, value));
                while (originallyEncountered != Interlocked.CompareExchange(ref getRuleFactsEvent, updatedValue, originallyEncountered))
                {
                    originallyEncountered = getRuleFactsEvent;
                    updatedValue = ((GetRuleFactsHandler)System.Delegate.Remove(originallyEncountered, value));
                }
            }
        }

        /// <summary>
        /// Any subscribed delegate with the same target method is removed first, so calling this
        /// repeatedly leaves a single entry for that method instead of stacking duplicates.
        /// </summary>
        public void RegisterGetRuleFacts(GetRuleFactsHandler handler)
        {
            if (null != getRuleFactsEvent)
            {
                UnregisterGetRuleFacts(handler);
            }
            GetRuleFactsEvent += handler;
        }

        /// <summary>
        /// Matches on Method only, not Target, so delegates of the same method bound to other
        /// objects are removed too. The loop walks a snapshot array from GetInvocationList, so
        /// removing while iterating is allowed.
        /// </summary>
        public void UnregisterGetRuleFacts(GetRuleFactsHandler handler)
        {
            if (getRuleFactsEvent != null)
            {
                Delegate[] delegates = getRuleFactsEvent.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate iDelegate = delegates[i];
                    if (iDelegate.Method == handler.Method)
                    {
                        GetRuleFactsEvent -= (GetRuleFactsHandler)iDelegate;
                    }
                }
            }
        }
        #endregion

        #region GetDocNAme
        /// <summary>
        /// Callback that supplies the document name placed in logged validation messages by
        /// CreateMessage.
        /// </summary>
        public delegate string GetDocNameHandler();
        /// <summary>
        /// Static, so one handler list is shared by every RuleExpression; registering or
        /// unregistering through any instance affects all of them.
        /// </summary>
        static GetDocNameHandler getDocNameEvent;
        public static event GetDocNameHandler GetDocNameEvent
        {
            add
            {
                // Same CompareExchange retry pattern as GetRuleFactsEvent, applied to the static
                // field.
                GetDocNameHandler originallyEncountered = getDocNameEvent;
                GetDocNameHandler updatedValue = ((GetDocNameHandler)System.Delegate.Combine(originallyEncountered, value));
                while (originallyEncountered != Interlocked.CompareExchange(ref getDocNameEvent, updatedValue, originallyEncountered))
                {
                    originallyEncountered = getDocNameEvent;
                    updatedValue = ((GetDocNameHandler)System.Delegate.Combine(originallyEncountered, value));
                }
            }
            remove
            {
                GetDocNameHandler originallyEncountered = getDocNameEvent;
                GetDocNameHandler updatedValue = ((GetDocNameHandler)System.Delegate.Remove(originallyEncountered, value));
                while (originallyEncountered != Interlocked.CompareExchange(ref getDocNameEvent, updatedValue, originallyEncountered))
                {
                    originallyEncountered = getDocNameEvent;
                    updatedValue = ((GetDocNameHandler)System.Delegate.Remove(originallyEncountered, value));
                }
            }
        }

        /// <summary>
        /// Replaces any subscribed handler with the same method before adding, so the shared static
        /// list holds one entry per method.
        /// </summary>
        public void RegisterGetDocName(GetDocNameHandler handler)
        {
            if (getDocNameEvent != null)
            {
                UnregisterGetDocName(handler);
            }
            GetDocNameEvent += handler;
        }

        /// <summary>
        /// Method-only match as in UnregisterGetRuleFacts, applied to the shared static list.
        /// </summary>
        public void UnregisterGetDocName(GetDocNameHandler handler)
        {
            if (getDocNameEvent != null)
            {
                Delegate[] delegates = getDocNameEvent.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate iDelegate = delegates[i];
                    if (iDelegate.Method == handler.Method)
                    {
                        GetDocNameEvent -= (GetDocNameHandler)iDelegate;
                    }
                }
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// The DataMember names are the keys in persisted documents; renaming a field is harmless,
        /// but changing a Name stops existing files from filling that field.
        /// </summary>
        [DataMember(Name = "Id")]
        Guid id;
        #region Public Properties

        /// <summary>
        /// Serialized as "Property" and exposed through the Property property; holds the tag or
        /// fact name checked by Validate.
        /// </summary>
        [DataMember(Name = "Property")] string tagName;
        public Guid Id { get { return id; } set { id = value; } }

        [DataMember(Name = "Operator")] string selectedOperator;
        [DataMember(Name = "Value")] string valueString;
        [DataMember(Name = "NextOperator")] string nextOperator;
        [DataMember(Name = "Condition")] string condition;
        [DataMember(Name = "Not")] bool not;
        /// <summary>
        /// Optional typed condition; the KnownType attributes on the class list the concrete types
        /// the serializer accepts for this interface-typed field.
        /// </summary>
        [DataMember(Name = "ConditionExpression")] IConditionExpression expression;
        [DataMember(Name = "ConnectorsTo")] PHIObservableCollection<SvConnectorInfo> connectorsTo;
        [DataMember(Name = "AggregateFunctionId")]
        Guid aggregateFunctionId;

        /// <summary>
        /// Created lazily so the getter never returns null, including after loading a document
        /// without connectors.
        /// </summary>
        public PHIObservableCollection<SvConnectorInfo> ConnectorsTo
        {
            get
            {
                if (connectorsTo == null)
                    connectorsTo = new PHIObservableCollection<SvConnectorInfo>();
                return connectorsTo;
            }
            set { connectorsTo = value; }
        }

        /// <summary>
        /// Not serialized and raises no change notification; the same holds for LastResult and
        /// AlreadyExecuted below.
        /// </summary>
        bool isSelected = false;
        public bool IsSelected { get { return isSelected; } set { if (isSelected != value) { isSelected = value; } } }

        bool lastResult = false;
        public bool LastResult
        {
            get { return lastResult; }
            set
            {
                if (lastResult != value)
                {
                    lastResult = value;
                }
            }
        }

        bool alreadyExecuted;
        public bool AlreadyExecuted
        {
            get { return alreadyExecuted; }
            set
            {
                if (alreadyExecuted != value)
                {
                    alreadyExecuted = value;
                }
            }
        }


        /// <summary>
        /// Per variable name, a list of values indexed by position; read by
        /// ExecuteAssertionsExpressions when it is called without a parameter. Not serialized.
        /// </summary>
        Dictionary<string, List<object>> assertionVariables;
        public Dictionary<string, List<object>> AssertionVariables { get { return assertionVariables; } set { assertionVariables = value; } }

        List<AssertionParam> assertionsResult;
        /// <summary>
        /// Lazily created; rebuilt from scratch on each local run of ExecuteAssertionsExpressions.
        /// </summary>
        public List<AssertionParam> AssertionsResult { get { if (assertionsResult == null) { assertionsResult = new List<AssertionParam>(); } return assertionsResult; } }
        /// <summary>
        /// Only for Debug and view pourpose
        /// </summary>
        List<AssertionParam> assertionParams;

        /// <summary>
        /// Lazily created so callers can add to it without a null check.
        /// </summary>
        public List<AssertionParam> AssertionParams
        {
            get
            {
                if (assertionParams == null)
                {
                    assertionParams = new List<AssertionParam>();
                }

                return assertionParams;
            }
        }

        /// <summary>
        /// With a non-null parameter the work is handed to RuntimeHelper and nothing below runs.
        /// Otherwise AssertionsResult is rebuilt from AssertionVariables.
        /// </summary>
        public void ExecuteAssertionsExpressions(object oParam)
        {
            if (oParam != null)
            {
                RuntimeHelper.ExecuteAssertionsExpressions(this, oParam);
                return;
            }

            if (AssertionVariables == null)
                return;

            // Cleared only after the null check, so a missing variable map keeps the earlier rows.
            AssertionsResult.Clear();
            // One Guid per value position, shared across variables so values at the same index
            // land in the same row. Example with no null entries: {"a": [1, 2], "b": [3]} gives
            // guids g0 and g1; a[0] and b[0] get g0, a[1] gets g1.
            List<Guid> guids = new List<Guid>();
            foreach (var KVP in AssertionVariables)
            {
                for (int i = 0; i < KVP.Value.Count; i++)
                {
                    object valueObj = KVP.Value[i];
                    // Null values produce no parameter and do not create a Guid.
                    if (valueObj == null)
                        continue;

                    Guid id;
                    // A position reached for the first time gets a new Guid; later variables reuse
                    // guids[i].
                    if (guids.Count <= i)
                    {
                        id = Guid.NewGuid();
                        guids.Add(id);
                    }
                    else
                    {
                        id = guids[i];
                    }

                    List<AssertionParam> aps = new List<AssertionParam>();

                    // An AssertionValue expands into one parameter per entry of its Variables,
                    // named by those entries rather than by the outer key; any other value becomes
                    // a single parameter under the outer key with its ToString text.
                    AssertionValue variableAssertionValue = valueObj as AssertionValue;
                    if (variableAssertionValue != null)
                    {
                        foreach (var kvpAssertionsValues in variableAssertionValue.Variables)
                        {
                            AssertionParam ap = new AssertionParam(id, kvpAssertionsValues.Key, kvpAssertionsValues.Value, true);
                            aps.Add(ap);
                        }
                    }
                    else
                    {
                        AssertionParam ap1 = new AssertionParam(id, KVP.Key, valueObj.ToString(), true);
                        aps.Add(ap1);
                    }
                    AssertionsResult.AddRange(aps);
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Private backing fields for PropertyChanged and PropertyChanging; SetChanged and
        /// SetChanging invoke them directly.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler propertyChangedEvent;
        private event System.ComponentModel.PropertyChangingEventHandler propertyChangingEvent;

        /// <summary>
        /// DataContractSerializer does not run constructors, so these defaults apply only to
        /// objects created in code; deserialized objects keep whatever the document holds, and
        /// OnDeserialized repairs only the id.
        /// </summary>
        public RuleExpression()
        {
            tagName = "";
            selectedOperator = "";
            valueString = "";
            nextOperator = "";
            condition = "Default Condition";

            // Guid.Empty marks that no aggregate function is assigned.
            aggregateFunctionId = Guid.Empty;

            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Constant type label reported for this diagram item.
        /// </summary>
        public string ItemType
        {
            get { return "Condition"; }
        }

        /// <summary>
        /// Label precedence: an assertion expression's own label, then a between expression's
        /// label, then "Property Operator Value" when any of those three is non-empty, else
        /// Condition. Not wraps the result as "!(...)". Example: Property "T1", Operator "&gt;",
        /// Value "5", Not true gives "!(T1 &gt; 5)".
        /// </summary>
        public string GetBlockLabel()
        {
            AssertionConditionalExpression assertionCondition = this.ConditionExpression as AssertionConditionalExpression;
            if (assertionCondition != null)
            {
                if (this.Not) return string.Format("!({0})", assertionCondition.GetBlockLabel());
                return assertionCondition.GetBlockLabel();
            }
            // A between expression with an empty label falls back to Condition, and Not is not
            // applied to that fallback.
            IConditionBetween between = this.ConditionExpression as IConditionBetween;
            if (between != null)
            {
                string betweenString = between.GetBlockLabel(Property);
                if (!string.IsNullOrEmpty(betweenString))
                {
                    if (this.Not) return string.Format("!({0})", betweenString);
                    return betweenString;
                }
                return Condition;
            }

            // The three checks below build the same string, and empty parts leave their spaces in
            // place; Property "T1" alone gives "T1" followed by two spaces.
            if (!string.IsNullOrEmpty(Value))
            {
                if(this.Not) return string.Format("!({0} {1} {2})", Property, Operator, Value);

                return string.Format("{0} {1} {2}", Property, Operator, Value);
            }
            if (!string.IsNullOrEmpty(Operator))
            {
                if (this.Not) return string.Format("!({0} {1} {2})", Property, Operator, Value);

                return string.Format("{0} {1} {2}", Property, Operator, Value);
            }
            if (!string.IsNullOrEmpty(Property))
            {
                if (this.Not) return string.Format("!({0} {1} {2})", Property, Operator, Value);

                return string.Format("{0} {1} {2}", Property, Operator, Value);
            }

            // Reached only when Value, Operator and Property are all null or empty and no typed
            // expression supplied a label.
            return Condition;
        }

        /// <summary>
        /// Gets / Sets the TagName.
        /// </summary>
        public string Property
        {
            get { return tagName; }
            // PropertyChanging is raised with the fixed name "RuleExpression" before the field
            // changes, PropertyChanged with "Property" after; assigning an equal value raises
            // neither. The other setters follow the same order.
            set
            {
                if (tagName != value)
                {
                    this.SetChanging("RuleExpression");
                    tagName = value;
                    SetChanged("Property");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the Operator for the rule expression.
        /// </summary>
        public string Operator
        {
            get { return selectedOperator; }
            set
            {
                // An equal value, null to null included, returns without notifying.
                if (selectedOperator == value)
                    return;

                this.SetChanging("RuleExpression");
                selectedOperator = value;
                SetChanged("Operator");
            }
        }

        /// <summary>
        /// Gets / Sets the compare value for the rule expression.
        /// </summary>
        public string Value
        {
            get { return valueString; }
            set
            {
                if (valueString != value)
                {
                    this.SetChanging("RuleExpression");
                    valueString = value;
                    SetChanged("Value");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the next logical operator for the rule expression.
        /// </summary>
        public string NextOperator
        {
            get { return nextOperator; }
            set
            {
                if (nextOperator != value)
                {
                    this.SetChanging("RuleExpression");
                    nextOperator = value;

                    // A second PropertyChanged for "ControlVisibility" follows, so any binding on
                    // that name is refreshed whenever NextOperator changes.
                    SetChanged("NextOperator");
                    SetChanged("ControlVisibility");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the Condition for the rule expression.
        /// </summary>
        public string Condition
        {
            get { return condition; }
            set
            {
                if (condition != value)
                {
                    this.SetChanging("RuleExpression");
                    condition = value;
                    SetChanged("Condition");
                }
            }
        }

        public bool Not
        {
            get { return not; }
            set
            {
                if (not != value)
                {
                    this.SetChanging("RuleExpression");
                    not = value;
                    SetChanged("Not");
                }
            }
        }

        public Guid AggregateFunctionId
        {
            get
            {
                return aggregateFunctionId;
            }
            set
            {
                if (aggregateFunctionId != value)
                {
                    SetChanging("RuleExpression");
                    aggregateFunctionId = value;
                    SetChanged("AggregateFunctionId");
                }
            }
        }

        public IConditionExpression ConditionExpression
        {
            get { return expression; }
            // Equality is decided by the current expression's Equals; a null-to-null assignment or
            // an equal value does nothing. Any real change also raises three visibility
            // notifications, so bindings on those names refresh.
            set
            {
                if (expression == null)
                {
                    if (value == null)
                        return;
                }
                else if (value != null && expression.Equals(value))
                {
                    return;
                }

                this.SetChanging("RuleExpression");
                expression = value;
                SetChanged("ConditionExpression");
                SetChanged("ExtraColumnsVisibility");
                SetChanged("TagAlarmedVisibility");
                SetChanged("AssertionsVisibility");
            }
        }

        /// <summary>
        /// Returns 3 when validation fails, 5 when the entry is a closing ")" or is complete,
        /// otherwise 4. Validate runs first and may log errors, so each status query can write to
        /// the log. Example: tag "T1", operator "=", condition "Default Condition", value "1", no
        /// typed expression, all valid, gives 5; with an empty value it gives 4.
        /// </summary>
        public int GetExpressionStatus()
        {
            bool valid = Validate();
            // The typed expression is validated only when the base checks pass.
            if (valid && expression != null)
                valid = expression.Validate();
            if (!valid)
                return 3;
            if (nextOperator == ")")
                return 5;
            // All three base fields must be set; then either a plain value without a typed
            // expression, or a typed expression whose own status is 5, completes the block.
            if (!string.IsNullOrEmpty(tagName) && !string.IsNullOrEmpty(selectedOperator) && !string.IsNullOrEmpty(condition))
            {
                if (!string.IsNullOrEmpty(valueString) && expression == null)
                    return 5;
                if (expression != null && expression.GetStatus() == 5)
                    return 5;
            }
            // An assertion expression can complete the block by itself, even when the base fields
            // are empty.
            AssertionConditionalExpression aCond = this.ConditionExpression as AssertionConditionalExpression;
            if (aCond != null && aCond.GetStatus() == 5)
                return 5;
            return 4;
        }

        /// <summary>
        /// Returns true when nothing is left to check: a closing ")" entry, an empty name, a name
        /// without '#' after the '@' checks, or no facts callback. Each failure logs one error
        /// message before returning false.
        /// </summary>
        public bool Validate()
        {
            if (nextOperator == ")")
                return true;

            if (string.IsNullOrEmpty(tagName))
                return true;

            // Every '@' must be matched by an item yielded by TagEnumerator; count drops once per
            // yielded item, null items included, and a positive remainder means fewer items were
            // found than '@' characters.
            if (tagName.Contains('@'))
            {
                int count = tagName.Count(f => f == '@');

                TagEnumerator fitr = new TagEnumerator(tagName, null);
                while (fitr.MoveNext())
                {
                    count--;
                    ITagItem priorTag = fitr.Current;
                    if (priorTag == null)
                    {
                        continue;
                    }

                    // The first invalid tag stops the scan, and its error code key and value go
                    // into the logged message.
                    if (!priorTag.IsValid)
                    {
                        string err = string.Format(StringTable.RBS_Rule_Error_Tag, tagName, priorTag.ErrorCode.Key, priorTag.ErrorCode.Value);
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, CreateMessage(err));
                        return false;
                    }
                }

                if (count > 0)
                {
                    string syntaxErr = string.Format(StringTable.RBS_Rule_Error_Tag_Syntax, tagName);
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, CreateMessage(syntaxErr));
                    return false;
                }
            }

            // Names without '#' need no fact check.
            if (!tagName.Contains('#'))
                return true;

            // These two conditions are rejected for names that contain '#'.
            if (Condition == "Tag Quality" || Condition == "Tag Alarmed")
            {
                var tagErr = string.Format(StringTable.RBS_Rule_Error_OnlyTags, tagName, Condition);
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, CreateMessage(tagErr));
                return false;
            }

            if (getRuleFactsEvent == null)
                return true;

            // Invoking the multicast delegate returns the facts from the last subscribed handler
            // only. RbsHelper.Validate returns null or empty when the name is accepted, otherwise
            // text that is appended to the logged message.
            string s1 = RuleBasedSystemEditor.Helpers.RbsHelper.Validate(getRuleFactsEvent(), tagName);
            if (string.IsNullOrEmpty(s1))
                return true;

            string factErr = string.Format(StringTable.RBS_Rule_Error_Fact, tagName);
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, CreateMessage(factErr + s1));
            return false;
        }

        /// <summary>
        /// Wraps a message with the current document name, or an empty name when no GetDocName
        /// handler is registered.
        /// </summary>
        private MessageData CreateMessage(string message)
        {
            string doc = "";
            if (getDocNameEvent != null)
                doc = getDocNameEvent();
            return new MessageData(message, doc, new RuleBasedSystemEditorReference());
        }

        /// <summary>
        /// Overwrites this instance from another through the setters, so change events fire for
        /// each field that differs. Id is kept, and a null source does nothing.
        /// </summary>
        public void Copy(RuleExpression ruleExpression)
        {
            if (ruleExpression != null)
            {
                this.Property = ruleExpression.Property;
                this.Operator = ruleExpression.Operator;
                this.Value = ruleExpression.Value;
                this.NextOperator = ruleExpression.NextOperator;
                this.Condition = ruleExpression.Condition;
                this.Not = ruleExpression.Not;

                // Uses the expression's Clone instead of assigning the source's instance.
                this.ConditionExpression = ruleExpression.ConditionExpression == null ? null : ruleExpression.ConditionExpression.Clone();

                if (this.ConnectorsTo == null)
                    this.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
                else if (this.ConnectorsTo.Count > 0)
                    this.ConnectorsTo.Clear();

                this.AggregateFunctionId = ruleExpression.AggregateFunctionId;
                // Reading the source's ConnectorsTo creates an empty list there if it had none, so
                // the loop never sees null; each connector is added through its Clone.
                foreach (var container in ruleExpression.ConnectorsTo)
                {
                    this.ConnectorsTo.Add(container.Clone());
                }
            }
        }


        /// <summary>
        /// Unlike Copy, the result keeps the same id: the constructor's new Guid is overwritten in
        /// the initializer. Setters run on the new object, which has no handlers yet, so nothing is
        /// notified.
        /// </summary>
        public RuleExpression Clone()
        {
            RuleExpression exp = new RuleExpression
            {
                id = this.id,
                Property = this.Property,
                Operator = this.Operator,
                Value = this.Value,
                NextOperator = this.NextOperator,
                Condition = this.Condition,
                Not = this.Not
            };

            exp.ConditionExpression = this.ConditionExpression == null ? null : this.ConditionExpression.Clone();

            exp.AggregateFunctionId = this.AggregateFunctionId;
            // A fresh collection filled with Clone of each connector, so the two objects do not
            // share the collection instance.
            exp.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>();
            foreach (var i in this.ConnectorsTo)
            {
                exp.ConnectorsTo.Add(i.Clone());
            }

            return exp;
        }

        /// <summary>
        /// A document without an Id yields Guid.Empty; a new Guid is assigned so every loaded
        /// expression has a non-empty id.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (this.id == Guid.Empty)
            {
                this.id = System.Guid.NewGuid();
            }
        }
        /// <summary>
        /// NB perform not delegate calls through this event handlers to avoid cross thread exceptions
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Same lock-free add and remove as the other events, on the PropertyChanged backing
            // field.
            add
            {
                System.ComponentModel.PropertyChangedEventHandler expected =
                    this.propertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler updated =
                    ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                while ((expected != System.Threading.Interlocked.CompareExchange(
                            ref this.propertyChangedEvent, updated, expected)))
                {
                    expected = this.propertyChangedEvent;
                    updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                }
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler expected =
                    this.propertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler updated =
                    ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                while ((expected != System.Threading.Interlocked.CompareExchange(
                            ref this.propertyChangedEvent, updated, expected)))
                {
                    expected = this.propertyChangedEvent;
                    updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                }
            }
        }

        /// <summary>
        /// Invokes the handlers synchronously on the calling thread.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if ((this.propertyChangedEvent != null))
            {
                this.propertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// NB perform not delegate calls through this event handlers to avoid cross thread exceptions
        /// </summary>
        public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            // While the application is being validated, no handler is attached, so listeners get
            // no change events during that run. Otherwise any handler with the same method is
            // replaced.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (null != propertyChangedEvent)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        /// <summary>
        /// Removes every subscribed delegate whose method matches, whatever its target, walking a
        /// snapshot of the invocation list.
        /// </summary>
        public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (propertyChangedEvent != null)
            {
                Delegate[] delegates = propertyChangedEvent.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate iDelegate = delegates[i];
                    if (iDelegate.Method == handler.Method)
                    {
                        PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler)iDelegate;
                    }
                }
            }
        }

        /// <summary>
        /// PropertyChanging uses the same CompareExchange retry loop.
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                System.ComponentModel.PropertyChangingEventHandler expected = this.propertyChangingEvent;
                System.ComponentModel.PropertyChangingEventHandler updated = ((System.ComponentModel.PropertyChangingEventHandler)(System.Delegate.Combine(expected, value)));

                while ((expected != System.Threading.Interlocked.CompareExchange(
                            ref this.propertyChangingEvent, updated, expected)))
                {
                    expected = this.propertyChangingEvent;
                    updated = ((System.ComponentModel.PropertyChangingEventHandler)(System.Delegate.Combine(expected, value)));
                }
            }
            remove
            {
                System.ComponentModel.PropertyChangingEventHandler expected = this.propertyChangingEvent;
                System.ComponentModel.PropertyChangingEventHandler updated = ((System.ComponentModel.PropertyChangingEventHandler)(System.Delegate.Remove(expected, value)));
                while ((expected != System.Threading.Interlocked.CompareExchange(
                            ref this.propertyChangingEvent, updated, expected)))
                {
                    expected = this.propertyChangingEvent;
                    updated = ((System.ComponentModel.PropertyChangingEventHandler)(System.Delegate.Remove(expected, value)));
                }
            }
        }

        /// <summary>
        /// Setters pass the fixed name "RuleExpression" here, so listeners learn that the
        /// expression is about to change but not which property.
        /// </summary>
        protected void SetChanging(string name)
        {
            System.ComponentModel.PropertyChangingEventArgs args =
                    new System.ComponentModel.PropertyChangingEventArgs(name);

            if ((this.propertyChangingEvent != null))
            {
                this.propertyChangingEvent(this, args);
            }
        }

        /// <summary>
        /// Passes collection-change arguments through the same PropertyChanging handlers; the
        /// argument type must derive from PropertyChangingEventArgs for this call to compile.
        /// </summary>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if ((this.propertyChangingEvent != null))
            {
                this.propertyChangingEvent(this, args);
            }
        }

        public void RegisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            // Same validation-mode guard and replace-by-method rule as RegisterOnPropertyChanged.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (propertyChangingEvent != null)
            {
                UnregisterOnPropertyChanging(handler);
            }
            PropertyChanging += handler;
        }

        /// <summary>
        /// Method-only matching, as in UnregisterOnPropertyChanged.
        /// </summary>
        public void UnregisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            if (propertyChangingEvent != null)
            {
                Delegate[] delegates = propertyChangingEvent.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate iDelegate = delegates[i];
                    if (iDelegate.Method == handler.Method)
                    {
                        PropertyChanging -= (System.ComponentModel.PropertyChangingEventHandler)iDelegate;
                    }
                }
            }
        }

        /// <summary>
        /// Runs at most once; later calls return at once. With disposing true the four string
        /// fields become null without notifications, while Condition, the typed expression and
        /// connectors stay. Validate then returns true for the null name, and GetBlockLabel falls
        /// back to Condition unless a typed expression supplies the label.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposeInProgress) return;

            if (disposing)
            {
                tagName = null;
                selectedOperator = null;
                valueString = null;
                nextOperator = null;
            }

            disposed = true;
            disposeInProgress = false;
        }

        #region bool Disposed
        private bool disposeInProgress = false;

        /// <summary>
        /// Global disposed boolean.
        /// </summary>
        private bool disposed = false;
        #endregion
        
    }
}
