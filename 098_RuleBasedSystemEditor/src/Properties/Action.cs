/*
 * Holds one action of a rule-based diagram, along with the settings for each action type: tags to
 * write, e-mail recipients and text, a script, an event, or assertion templates. Execute reads
 * Type and runs the matching branch, using the facts passed in. UpdateStatus checks whether that
 * type's settings are complete and stores a status code. Most setters raise PropertyChanging with
 * the name "Action", then PropertyChanged with the property's own name. Copy and Clone carry over
 * only the fields that belong to the current Type, and Dispose clears the fields and disposes
 * child items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Threading.Tasks;

using ZentaDex.Libs;

using Kernel.Collections;
using Kernel.Logic;
using Kernel.Tag;

using ConfigSuite.Notifications;

using RuleBasedSystemEditor.Helpers;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties.ConditionExpression;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Data contract serialization is opt-in, so only fields marked DataMember are saved;
    /// selection, run results, the script unit and the assertion runtime lists are never persisted.
    /// When an instance is deserialized, no constructor or field initializer runs, so any member
    /// absent from the data stays null or default.
    /// </summary>
    [DataContract (Name = "Action", Namespace = "RuleBasedSystemEditor.Properties")]

    ///<summary>
    ///Klasse action
    ///</summary>
    public class Action : INotifyPropertyChanging, INotifyPropertyChanged, IDiagramItem
    {
        /// <summary>
        /// Id of the Action
        /// </summary>
        [DataMember(Name="Id")]
        private Guid _id;

        /// <summary>
        /// Action name
        /// </summary>
        [DataMember(Name="Name")]
        private string _name;

        /// <summary>
        /// Action description
        /// </summary>
        [DataMember(Name="Description")]
        private string _description = "";

        /// <summary>
        /// Action type (None, Tag, Email, Script, Event, Assertion)
        /// </summary>
        [DataMember(Name="Type")]
        private string _type;

        /// <summary>
        /// Indica se l'azione deve essere eseguita in maniera asincrona
        /// </summary>
        [DataMember(Name="Async")]
        private bool _async;

        /// <summary>
        /// Action status
        /// </summary>
        [DataMember(Name = "Status")]
        private int _status = 2;

        /// <summary>
        /// Action connectors
        /// </summary>
        [DataMember(Name="ConnectorsTo")]
        private PHIObservableCollection<SvConnectorInfo> _connectorsTo;

        /// <summary>
        /// Indicates if the Action is selected
        /// </summary>
        public bool _isSelected;

        /// <summary>
        /// Run-time flags with no change notification; they are not part of the data contract.
        /// </summary>
        private bool _lastResult;
        private bool _alreadyExecuted;
        /// <summary>
        /// Run-time map from a name to a list of values, set and read only through
        /// AssertionVariables; it is never created lazily, so it stays null until assigned.
        /// </summary>
        private Dictionary<string, List<object>> _assertionVariables;
        /// <summary>
        /// _disposed makes a second Dispose call return immediately; _disposing is checked there
        /// and reset at the end of Dispose.
        /// </summary>
        private bool _disposed;
        private bool _disposing;

        /// <summary>
        /// This initializer is skipped on deserialization, so _tagsToSet can be null when the data
        /// omits it; Execute checks for that case.
        /// </summary>
        [DataMember (Name = "TagsToSet")]
        PHIObservableCollection<TagToSet> _tagsToSet = new PHIObservableCollection<TagToSet>();

        /// <summary>
        /// Holds aliases, not addresses: Execute looks each entry up by Alias in the project's
        /// e-mail settings.
        /// </summary>
        [DataMember(Name = "Emails")]
        List<String> _emails;

        [DataMember(Name = "Subject")]
        string _subject = "";

        [DataMember(Name = "Body")]
        string _body = "";

        [DataMember(Name = "Script")]
        string _script = "";

        [DataMember(Name="ScriptError")]
        string _scriptError = "";

        /// <summary>
        /// Compiled unit for the Script type; it is not serialized, and the Script branch of
        /// Execute does nothing while it is null.
        /// </summary>
        ILogicalUnit _scriptLogicalUnit;

        [DataMember(Name = "EventGroup")]
        string _eventGroup = "";

        [DataMember(Name = "EventPriority")]
        string _eventPriority = "";

        [DataMember(Name = "EventMessage")]
        string _eventMessage = "";

        /// <summary>
        /// Default "Insert"; the AssertionType getter also turns a null or empty value back into
        /// "Insert".
        /// </summary>
        [DataMember(Name = "AssertionType")]
        string _assertionType = "Insert";

        [DataMember(Name="InsertAssertions")]
        List<AssertionConditional> _insertAssertions;
        [DataMember(Name="DeleteAssertions")]
        List<AssertionConditional> _deleteAssertions;

        /// <summary>
        /// Run-time lists created on first access through their getters, so callers never get null.
        /// </summary>
        List<AssertionParam> _assertionsResult;
        List<AssertionParam> _assertionParams;

        /// <summary>
        /// Creates a new action with a new id.
        /// </summary>
        public Action()
        {
            // Each new action gets a fresh id; Clone then overwrites it so the copy shares the
            // source's id.
            this._id = Guid.NewGuid();
        }

        /// <summary>
        /// Gets or sets the id of the Action
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the connectors of the Action
        /// </summary>
        public PHIObservableCollection<SvConnectorInfo> ConnectorsTo
        {
            // Created lazily, so this getter never returns null even after deserialization without
            // connectors.
            get
            {
                if (this._connectorsTo == null)
                    this._connectorsTo = new PHIObservableCollection<SvConnectorInfo>();

                return this._connectorsTo;
            }
            set { this._connectorsTo = value; }
        }

        /// <summary>
        /// Gets or sets whether the Action is selected
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// The inequality check only avoids a redundant write; no event is raised either way.
        /// </summary>
        public bool LastResult
        {
            get { return _lastResult; }
            set
            {
                if (_lastResult != value)
                    _lastResult = value;
            }
        }

        public bool AlreadyExecuted
        {
            get { return _alreadyExecuted; }
            set
            {
                if (_alreadyExecuted != value)
                    _alreadyExecuted = value;
            }
        }

        public Dictionary<string, List<object>> AssertionVariables
        {
            get { return _assertionVariables; }
            set { _assertionVariables = value; }
        }

        public List<AssertionParam> AssertionsResult
        {
            get
            {
                if (_assertionsResult == null)
                    _assertionsResult = new List<AssertionParam>();

                return _assertionsResult;
            }
        }

        public List<AssertionParam> AssertionParams
        {
            get
            {
                if (_assertionParams == null)
                    _assertionParams = new List<AssertionParam>();

                return _assertionParams;
            }
        }

        /// <summary>
        /// Accepts only a List&lt;AssertionParam&gt;, so any other argument, or null, leaves
        /// AssertionsResult unchanged. Otherwise the previous results are cleared and one clone per
        /// incoming param is stored, in the same order.
        /// </summary>
        public void ExecuteAssertionsExpressions(object oParam)
        {
            List<AssertionParam> assertionParams = oParam as List<AssertionParam>;
            if (assertionParams == null) return;

            AssertionsResult.Clear();

            foreach(AssertionParam param in assertionParams)
            {
                // The clone is taken before the passed-in param's Result is set to true, and the
                // clone is what gets added to AssertionsResult.
                AssertionParam clone = param.Clone();

                param.Result = true;

                AssertionsResult.Add(clone);
            }
        }

        public string ItemType
        {
            get { return "Action"; }
        }

        /// <summary>
        /// Falls back to the type when the name is null or empty, so an unnamed Email action is
        /// labelled "Email".
        /// </summary>
        public string GetBlockLabel()
        {
            if (!String.IsNullOrEmpty (Name))
                return Name;
            else
                return this.Type;
        }



        /// <summary>
        /// Gets or sets the name of the Action
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    // The changing event carries the name "Action" rather than "Name". The tooltip
                    // is built from Name, Type and Description, so it is announced as changed as
                    // well.
                    SetChanging("Action");
                    _name = value;
                    SetChanged("Name");
                    SetChanged("ActionTooltip");
                }
            }
        }

        /// <summary>
        /// Gets or sets the status of the Action
        /// </summary>
        public int Status
        {
            get 
            {
                return _status; 
            }
            set
            {
                // Unlike the editable properties, Status raises no changing event. It also
                // announces StatusColor, so anything bound to a value derived from the status
                // refreshes with it.
                if (_status != value)
                {
                    _status = value;
                    SetChanged("Status");
                    SetChanged("StatusColor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the description of the Action
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    SetChanging("Action");
                    _description = value;
                    SetChanged("Description");
                    SetChanged("ActionTooltip");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the action
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    SetChanging("Action");
                    _type = value;
                    SetChanged("Type");
                    SetChanged("ActionTooltip");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the action is executed asynchronously
        /// </summary>
        public bool Async
        {
            get { return _async; }
            set
            {
                if (_async != value)
                {
                    SetChanging("Action");
                    _async = value;
                    SetChanged("Async");
                }
            }
        }

        /// <summary>
        /// Gets the tooltip of the Action
        /// </summary>
        public string ActionTooltip
        {
            get
            {
                // Rebuilt on every read from localized labels, with each line ending in "\n"; a
                // null Name or Description is concatenated as empty text.
                return StringTable.RBS_Action_Tooltip_Type + this.Type + "\n" +
                    StringTable.RBS_Action_Tooltip_Name + this.Name + "\n" +
                    StringTable.RBS_Action_Tooltip_Description + this.Description;
            }
        }


        /// <summary>
        /// Gets or sets the tags to set
        /// </summary>
        public PHIObservableCollection<TagToSet> TagsToSet
        {
            get { return _tagsToSet; }
            set
            {
                // The new collection reference is stored as given, not copied; events fire only
                // when the contents differ by element order and Equals.
                if (!TagsToSetAreEquals(value))
                {
                    SetChanging("Action");
                    _tagsToSet = value;
                    SetChanged("TagsToSet");
                }
            }
        }

        /// <summary>
        /// Compares element by element in order using TagToSet.Equals. Two nulls are equal, null
        /// and non-null are not, and lists of different length differ without the loop running.
        /// </summary>
        private bool TagsToSetAreEquals(PHIObservableCollection<TagToSet> value)
        {
            if (this._tagsToSet == null && value == null) return true;
            if (this._tagsToSet == null && value != null) return false;
            if (this._tagsToSet != null && value == null) return false;

            if (this._tagsToSet.Count != value.Count) return false;

            for (int i = 0; i < this._tagsToSet.Count; i++)
            {
                if (!this._tagsToSet[i].Equals(value[i])) return false;
            }

            return true;
        }

        public List<string> Emails
        {
            get { return _emails; }
            set
            {
                // Replaces the list reference only when the sequences differ; for example, the
                // same aliases in another order count as a change.
                if (!EmailsAreEqual(value))
                {
                    SetChanging("Action");
                    _emails = value;
                    SetChanged("Emails");
                }
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    SetChanging("Action");
                    _subject = value;
                    SetChanged("Subject");
                }
            }
        }
        public string Body
        {
            get { return _body; }
            set
            {
                if (_body != value)
                {
                    SetChanging("Action");
                    _body = value;
                    SetChanged("Body");
                }
            }
        }


        /// <summary>
        /// SequenceEqual compares the strings in order, so ["a","b"] and ["b","a"] are different.
        /// </summary>
        private bool EmailsAreEqual (List<string> tags)
        {
            if (_emails == null && tags == null) return true;
            if (_emails == null && tags != null) return false;
            if (_emails != null && tags == null) return false;

            return _emails.SequenceEqual(tags);
        }

        /// <summary>
        /// Gets or sets the script of the action
        /// </summary>
        public string Script
        {
            get { return _script; }
            set
            {
                if (_script != value)
                {
                    SetChanging("Action");
                    _script = value;
                    SetChanged("Script");
                }
            }
        }

        /// <summary>
        /// Gets or sets the script error of the action
        /// </summary>
        public string ScriptError
        {
            get { return _scriptError; }
            set
            {
                if (_scriptError != value)
                {
                    SetChanging("Action");
                    _scriptError = value;
                    SetChanged("ScriptError");
                }
            }
        }

        /// <summary>
        /// Assigned from outside and not raised as a change; this is the unit Execute runs for
        /// Script actions.
        /// </summary>
        public ILogicalUnit ScriptLogicalUnit
        {
            get { return this._scriptLogicalUnit; }
            set { this._scriptLogicalUnit = value; }
        }

        /// <summary>
        /// Gets or sets the event group
        /// </summary>
        public string EventGroup
        {
            get { return _eventGroup; }
            set
            {
                if (_eventGroup != value)
                {
                    SetChanging("Action");
                    _eventGroup = value;
                    SetChanged("EventGroup");
                }
            }
        }

        /// <summary>
        /// Gets or sets the event priority
        /// </summary>
        public string EventPriority
        {
            get { return _eventPriority; }
            set
            {
                if (_eventPriority != value)
                {
                    SetChanging("Action");
                    _eventPriority = value;
                    SetChanged("EventPriority");
                }
            }
        }

        /// <summary>
        /// Gets or sets the event message
        /// </summary>
        public string EventMessage
        {
            get { return _eventMessage; }
            set
            {
                if (_eventMessage != value)
                {
                    SetChanging("Action");
                    _eventMessage = value;
                    SetChanged("EventMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Assertion type
        /// </summary>
        public string AssertionType
        {
            get
            {
                // A null or empty value is replaced by "Insert" and stored without raising events.
                // A value saved as empty therefore reads back as "Insert".
                if (string.IsNullOrEmpty(_assertionType)) _assertionType = "Insert";

                return _assertionType;
            }
            set
            {
                if (_assertionType != value)
                {
                    SetChanging("Action");
                    _assertionType = value;
                    SetChanged("AssertionType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the insert assertions
        /// </summary>
        public List<AssertionConditional> InsertAssertions
        {
            get
            {
                if (this._insertAssertions == null)
                    this._insertAssertions = new List<AssertionConditional>();

                return this._insertAssertions;
            }
            set
            {
                // The same ordered Equals comparison as for tags is used, and a different list
                // object with equal items raises no events.
                if (!InsertAssertionsAreEquals(value))
                {
                    SetChanging("Action");
                    this._insertAssertions = value;
                    SetChanged("InsertAssertions");
                }
            }
        }


        public List<AssertionConditional> DeleteAssertions
        {
            get
            {

                if (this._deleteAssertions == null)
                    this._deleteAssertions = new List<AssertionConditional>();

                return this._deleteAssertions;
            }
            set
            {
                if (!DeleteAssertionsAreEquals(value))
                {
                    SetChanging("Action");
                    this._deleteAssertions = value;
                    SetChanged("DeleteAssertions");
                }
            }
        }

        /// <summary>
        /// Compares against the backing field, not the getter, so a never-created list counts as
        /// null here.
        /// </summary>
        private bool InsertAssertionsAreEquals(List<AssertionConditional> value)
        {
            if (this._insertAssertions == null && value == null) return true;
            if (this._insertAssertions == null && value != null) return false;
            if (this._insertAssertions != null && value == null) return false;

            if (this._insertAssertions.Count != value.Count) return false;

            for (int i = 0; i < this._insertAssertions.Count; i++)
            {
                if (!this._insertAssertions[i].Equals(value[i])) return false;
            }

            return true;
        }

        private bool DeleteAssertionsAreEquals(List<AssertionConditional> value)
        {
            if (this._deleteAssertions == null && value == null) return true;
            if (this._deleteAssertions == null && value != null) return false;
            if (this._deleteAssertions != null && value == null) return false;

            if (this._deleteAssertions.Count != value.Count) return false;

            for (int i = 0; i < this._deleteAssertions.Count; i++)
            {
                if (!this._deleteAssertions[i].Equals(value[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// Runs Execute on a thread-pool thread; an exception thrown by Execute surfaces when the
        /// returned task is awaited.
        /// </summary>
        async public Task ExecuteAsync(object facts, string assertionFilePath = null)
        {
            await Task.Run(() => this.Execute(facts, assertionFilePath));
        }

        /// <summary>
        /// Executes the action
        /// </summary>
        /// <param name="facts">Facts to pass to the action</param>
        /// <param name="assertionFilePath">Path of the assertion file</param>
        public void Execute(object facts, string assertionFilePath = null)
        {
            // An unrecognized or null Type matches no case, so nothing happens.
            string actionType = this.Type;
            string subjectOrPriority;
            string messageText;
            List<Object> factList;

            switch (actionType)
            {
                case "None":
                    break;

                case "Email":
                    // An Email action whose list was never set, or is empty, does nothing.
                    if (this._emails == null || this._emails.Count <= 0)
                        break;

                    // The first configured e-mail setting supplies the sender, and its Alias is
                    // passed as the from value. Without any settings, nothing is sent.
                    List<EmailSetting> emailSettings = ProjectSettingsHandler.Emails;
                    if (emailSettings.Count <= 0)
                        break;

                    string from = emailSettings[0].Alias;

                    string recipients = "";
                    // Each alias is resolved to its setting's Email, and aliases with no setting
                    // are skipped. For example, with aliases A and B known and C unknown, [A, C,
                    // B] gives A's address, a comma, then B's address. If none resolve, the
                    // recipient string stays empty and no mail is sent.
                    foreach (string email in this._emails)
                    {
                        EmailSetting emailSetting = emailSettings.FirstOrDefault(s => s.Alias == email);
                        if (emailSetting == null)
                            continue;

                        recipients += (string.IsNullOrEmpty(recipients) ? "" : ",") + emailSetting.Email;
                    }

                    if (string.IsNullOrEmpty(recipients))
                        break;

                    // Tag references are substituted first, then facts, in both the subject and
                    // the body; the same order is used for each.
                    subjectOrPriority = TagManager.UpdateTags(this._subject);
                    messageText = TagManager.UpdateTags(this._body);

                    subjectOrPriority = TagManager.ThreatRbsFact(facts, subjectOrPriority);
                    messageText = TagManager.ThreatRbsFact(facts, messageText);

                    SVApplications.SendEmail(from, recipients, subjectOrPriority, messageText, null);
                    break;

                case "Event":
                    int priority = 0;
                    // Each of the three texts is processed the same way: tag references when it
                    // contains '@', then facts when it contains '#'. A tag value that itself
                    // contains '#' therefore also gets fact substitution. A null text here would
                    // throw on Contains.
                    string eventGroup = this.EventGroup;
                    subjectOrPriority = this.EventPriority;
                    messageText = this.EventMessage;

                    if (eventGroup.Contains('@'))
                        eventGroup = TagManager.UpdateTagsFromDataGridFilter(eventGroup, false, false);

                    if (eventGroup.Contains('#'))
                        eventGroup = TagManager.ThreatRbsFact(facts, eventGroup);

                    if (subjectOrPriority.Contains('@'))
                        subjectOrPriority = TagManager.UpdateTagsFromDataGridFilter(subjectOrPriority, false, false);

                    if (subjectOrPriority.Contains('#'))
                        subjectOrPriority = TagManager.ThreatRbsFact(facts, subjectOrPriority);

                    if (messageText.Contains('@'))
                        messageText = TagManager.UpdateTagsFromDataGridFilter(messageText, false, false);

                    if (messageText.Contains('#'))
                        messageText = TagManager.ThreatRbsFact(facts, messageText);

                    // A priority that does not parse as an integer after substitution leaves priority
                    // at 0, and the event is still sent.
                    int.TryParse(subjectOrPriority, out priority);
                    // For example, a priority text of "7" sends priority 7, while "high" sends 0.
                    ZentaDex.Libs.SVEvent.Send(eventGroup, priority, messageText);
                    break;

                case "Tag":
                    // Facts are not used by this branch. Each entry with a non-empty Tag is
                    // resolved at run time; unknown tags are skipped, and the rest receive their
                    // Value after tag substitution, stored as a string.
                    if (this._tagsToSet != null)
                    {
                        foreach (TagToSet tts in this._tagsToSet)
                        {
                            if (string.IsNullOrEmpty(tts.Tag)) continue;

                            ITag tagInfo = TagManager.GetRuntimeTagFromTagName(tts.Tag) as ITag;
                            if (tagInfo != null)
                            {
                                string value = TagManager.UpdateTagsFromDataGridFilter(tts.Value, false, false);
                                tagInfo.Value.Value = value;
                            }
                        }
                    }

                    break;

                case "Script":
                    if (_scriptLogicalUnit == null)
                    {
                        break;
                    }

                    // The unit gets the facts and itself as arguments, or null when there are no
                    // facts.
                    object[] param = null;
                    if (facts != null)
                        param = new object[] { facts, _scriptLogicalUnit };

                    _scriptLogicalUnit.Execute(param);
                    break;

                case "Assertion":
                    // Facts come as a List<object>, or one fact as it is. Elements that are not
                    // AssertionValue are ignored.
                    factList = facts as List<object> ?? new List<object> { facts };

                    foreach (object fact in factList)
                    {
                        AssertionValue assertion = fact as AssertionValue;
                        if (assertion == null)
                            continue;

                        // Any AssertionType other than "Insert" takes the delete path. The
                        // templates come from the getters, so they are never null here.
                        if (this.AssertionType == "Insert")
                            SaveAssertionInFile(assertionFilePath, this.InsertAssertions, assertion, true);
                        else
                            SaveAssertionInFile(assertionFilePath, this.DeleteAssertions, assertion, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one assertion line from the templates and writes it only if every variable
        /// resolves. Text items are appended as they are. Each Variable item is looked up by its
        /// trimmed name and appended with a space before it (unless one is already there) and one
        /// after. For example, Text "temp(", Variable "X", Text ")" with X = 42 gives "temp( 42 )".
        /// If X were missing, variableCounter 1 would not match checkCounter 0, and nothing would
        /// be written.
        /// </summary>
        private void SaveAssertionInFile (string filePath, List<AssertionConditional> items, AssertionValue value, bool isInsert)
        {
            if (value == null || items == null) return;

            string final = "";
            int checkCounter = 0;
            int variableCounter = 0;
            foreach (AssertionConditional item in items)
            {
                if (item.Type == "Text") final += item.Value;
                else if (item.Type == "Variable")
                {
                    variableCounter++;
                    if (value.Variables.TryGetValue(item.Value.Trim(), out string val))
                    {
                        final += ((final.EndsWith(" ")) ? "" : " ") + val + " ";
                        checkCounter++;
                    }
                }
            }

            // With no Variable items, both counters are 0, so the plain text is written.
            if (variableCounter == checkCounter)
            {
                if (isInsert)
                    RbsHelper.InsertInAssertionFile(filePath, final.Trim());
                else
                    RbsHelper.DeleteAssertionInFile(filePath, final.Trim());
            }
        }

        /// <summary>
        /// Deserialization handler.
        /// </summary>
        /// <param name="context">The serialization context.</param>
        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            // Deserialization does not run the constructor, so an id missing from the data would
            // stay Guid.Empty; a fresh id is assigned instead.
            if (this._id == Guid.Empty)
                this._id = Guid.NewGuid();
        }

        /// <summary>
        /// Copies the action properties of the passed in action to the current one.
        /// </summary>
        /// <param name="action">The action from where to copy the properties.</param>
        public void Copy(Action action)
        {
            // Going through the setters raises the usual change events on this instance. Status is
            // copied before the type-specific fields, and it is not recomputed.
            this.Name = action.Name;
            this.Description = action.Description;
            this.Async = action.Async;
            this.Type = action.Type;

            Status = action.Status;

            // Connectors are compared first, but replaced only at the end, after the other fields
            // have been copied. When they differ, each source connector is cloned rather than
            // shared.
            bool connectorsChanged = false;
            if (this.ConnectorsTo == null)
                this.ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>(action.ConnectorsTo);
            else
                connectorsChanged = !RbsHelper.AreConnectorsToEquals(this.ConnectorsTo, action.ConnectorsTo);

            string actionType = action.Type;
            // Only the fields of the source's type are copied; for example, copying an Event
            // action leaves this action's script and e-mail settings as they were.
            if (actionType == "Tag")
            {
                // New collections are created so that the two actions do not share a list; the
                // TagToSet and AssertionConditional items themselves are the same instances.
                this.TagsToSet = (action.TagsToSet != null) ? new PHIObservableCollection<TagToSet>(action.TagsToSet) : new PHIObservableCollection<TagToSet>();
            }
            else if (actionType == "Email")
            {
                this.Emails = (action.Emails != null) ? new List<String>(action.Emails) : new List<String>();

                this.Subject = action.Subject;
                this.Body = action.Body;
            }
            else if (actionType == "Script")
            {
                this.Script = action.Script;
                this.ScriptError = action.ScriptError;
            }
            else if (actionType == "Event")
            {
                this.EventGroup = action.EventGroup;
                this.EventPriority = action.EventPriority;
                this.EventMessage = action.EventMessage;
            }
            else if (actionType == "Assertion")
            {
                this.AssertionType = action.AssertionType;
                // The List constructor copies item references, so the templates are shared with
                // the source action.
                this.InsertAssertions = new List<AssertionConditional>(action.InsertAssertions);
                this.DeleteAssertions = new List<AssertionConditional>(action.DeleteAssertions);
            }

            if (connectorsChanged)
            {
                this.ConnectorsTo.Clear();
                foreach (SvConnectorInfo connector in action.ConnectorsTo)
                    this.ConnectorsTo.Add(connector.Clone());
            }
        }

        /// <summary>
        /// Creates a clone of this action.
        /// </summary>
        /// <returns>The clone.</returns>
        public Action Clone()
        {
            // The clone keeps the same Id. Setter events fire inside the initializer, but a new
            // instance has no subscribers yet. ScriptLogicalUnit, IsSelected and the run-time
            // fields are not carried over.
            Action action = new Action()
            {
                Id = this.Id,
                Name = Name,
                Description = this.Description,
                Async = this.Async,
                Type = this.Type,
                Status = this.Status,
                ConnectorsTo = new PHIObservableCollection<SvConnectorInfo>(this.ConnectorsTo)
            };

            // As in Copy, only the branch for the current type is copied; tags are cloned item by
            // item, while assertion templates are shared in new lists.
            switch (action.Type)
            {
                case "Script":
                    action.Script = this.Script;
                    action.ScriptError = this.ScriptError;
                    break;

                case "Email":
                    action.Emails = Emails != null ? new List<String>(Emails) : new List<String>();
                    action.Subject = this.Subject;
                    action.Body = this.Body;
                    break;

                case "Tag":
                    action.TagsToSet = new PHIObservableCollection<TagToSet>();
                    if (this.TagsToSet != null)
                    {
                        foreach (TagToSet tts in TagsToSet)
                            action.TagsToSet.Add(tts.Clone());
                    }
                    break;

                case "Assertion":
                    action.AssertionType = this.AssertionType;
                    action.InsertAssertions = new List<AssertionConditional>(this.InsertAssertions);
                    action.DeleteAssertions = new List<AssertionConditional>(this.DeleteAssertions);
                    break;

                case "Event":
                    action.EventGroup = this.EventGroup;
                    action.EventPriority = this.EventPriority;
                    action.EventMessage = this.EventMessage;
                    break;
            }

            return action;
        }

        /// <summary>
        /// Updates the action status
        /// </summary>
        public void UpdateStatus()
        {
            // Starts at 5 and lowers it when something is missing. Checks run in order, so a later
            // check can overwrite an earlier result. For example, an empty name gives 4, but a
            // Script type with a non-empty script and a ScriptError then ends at 3.
            int status = 5;

            if (string.IsNullOrEmpty(this._name))
                status = 4;

            string actionType = this.Type;

            if (actionType == "Tag")
            {
                // Needs at least one entry with both a Tag and a Value; an entry with only one of
                // the two does not count.
                if (this._tagsToSet.Count == 0)
                    status = 4;
                else if (this._tagsToSet.FirstOrDefault(tts => !string.IsNullOrEmpty(tts.Tag) && !string.IsNullOrEmpty(tts.Value)) == null)
                    status = 4;
            }
            else if(actionType == "Email")
            {
                // The subject may be empty, but recipients and body are required.
                if (this._emails == null || this._emails.Count == 0 || string.IsNullOrEmpty(this._body))
                    status = 4;
            }
            else if (actionType == "Script")
            {
                if (string.IsNullOrEmpty(this._script))
                    status = 4;
                else if (!string.IsNullOrEmpty(this._scriptError))
                    status = 3;
            }
            else if (actionType == "Event")
            {
                if (string.IsNullOrEmpty(this._eventMessage))
                    status = 4;
            }
            else if (actionType == "Assertion")
            {
                if (string.IsNullOrEmpty(this._assertionType))
                    status = 4;
                else if (this.DeleteAssertions.Count == 0 && this.InsertAssertions.Count == 0)
                    status = 4;
            }

            // Assigning through the property raises Status and StatusColor only when the code
            // actually changes.
            this.Status = status;
        }
        #region INotifyPropertyChanged Members
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Notified when any property changes for this instance.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // This loop adds or removes a handler without locks. It takes a snapshot of the
            // current delegate, builds the combined one, and swaps it in only if the field still
            // equals that snapshot; otherwise it retries with the newer value, so concurrent
            // subscriptions are not lost.
            add
            {
                PropertyChangedEventHandler handler = this._propertyChanged;
                PropertyChangedEventHandler expectedHandler;

                do
                {
                    expectedHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, (PropertyChangedEventHandler)System.Delegate.Combine(expectedHandler, value), expectedHandler);
                }
                while (handler != expectedHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler = this._propertyChanged;
                PropertyChangedEventHandler expectedHandler;

                do
                {
                    expectedHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, (PropertyChangedEventHandler)System.Delegate.Remove(expectedHandler, value), expectedHandler);
                }
                while (handler != expectedHandler);
            }
        }

        /// <summary>
        /// Fires the property changed event.
        /// </summary>
        /// <param name="prop">The property that has changed.</param>
        protected void SetChanged(string prop)
        {
            // With no subscribers, this does nothing.
            if (this._propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Registers the specified event handler.
        /// </summary>
        /// <param name="handler">The event handler to register.</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While the application is being validated, no handler is attached.
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this._propertyChanged == null)
            {
                this.PropertyChanged += handler;
                return;
            }

            // Removing before adding makes registration idempotent, so a handler for the same
            // method and target is never attached twice.
            UnregisterOnPropertyChanged(handler);
            this.PropertyChanged += handler;
        }

        /// <summary>
        /// Unregisters the specified event handler.
        /// </summary>
        /// <param name="handler">The event handler to unregister.</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this._propertyChanged != null)
            {
                // The invocation list is taken once, so removals during the loop do not affect
                // which delegates are visited.
                Delegate[] dels = this._propertyChanged.GetInvocationList();

                for (int i = 0; i < dels.Length; i++)
                {
                    var del = dels[i];

                    // Handlers are matched by both method and target, so a registration from
                    // another instance whose handler uses the same method is kept.
                    if (del.Method == handler.Method && del.Target == handler.Target)
                        this.PropertyChanged -= (PropertyChangedEventHandler)del;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanging Members
        private PropertyChangingEventHandler propertyChanging;

        /// <summary>
        /// Notified before any property changes for this instance.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler handler = this.propertyChanging;
                PropertyChangingEventHandler expectedHandler;

                do
                {
                    expectedHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, (PropertyChangingEventHandler)System.Delegate.Combine(expectedHandler, value), expectedHandler);
                }
                while (handler != expectedHandler);
            }
            remove
            {
                PropertyChangingEventHandler handler = this.propertyChanging;
                PropertyChangingEventHandler expectedHandler;

                do
                {
                    expectedHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, (PropertyChangingEventHandler)System.Delegate.Remove(expectedHandler, value), expectedHandler);
                }
                while (handler != expectedHandler);
            }
        }

        /// <summary>
        /// Fires the property changing event
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <remarks></remarks>
        protected void SetChanging(string name)
        {
            if (this.propertyChanging != null)
            {
                var args = new PropertyChangingEventArgs(name);
                propertyChanging(this, args);
            }
        }

        /// <summary>
        /// Fires the property changing event
        /// </summary>
        /// <param name="args">The collection changing event arguments.</param>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (this.propertyChanging != null)
                propertyChanging(this, args);
        }

        /// <summary>
        /// Registers the specified event handler.
        /// </summary>
        /// <param name="handler">The event handler to register.</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this.propertyChanging == null)
            {
                this.PropertyChanging += handler;
                return;
            }

            // The same remove-then-add rule as for PropertyChanged keeps a handler from being
            // attached twice.
            UnregisterOnPropertyChanging(handler);
            this.PropertyChanging += handler;
        }

        /// <summary>
        /// Unregisters the specified event handler.
        /// </summary>
        /// <param name="handler">The event handler to unregister.</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.propertyChanging != null)
            {
                Delegate[] dels = this.propertyChanging.GetInvocationList();

                for (int i = 0; i < dels.Length; i++)
                {
                    var del = dels[i];

                    // Matching here is by method only, so every attached handler using that method
                    // is removed, whatever its target.
                    if (del.Method == handler.Method)
                        this.PropertyChanging -= (PropertyChangingEventHandler)del;
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the item.
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            // A second call returns at once, because _disposed is set at the end of the first
            // call.
            if (_disposed || _disposing)
                return;

            // With disposing false, no field is touched and only the flags are updated.
            if (disposing)
            {
                _name = null;
                _description = null;
                _type = null;

                if (_connectorsTo != null)
                {
                    _connectorsTo.Clear();
                    _connectorsTo = null;
                }

                if (_emails != null)
                {
                    _emails.Clear();
                    _emails = null;
                }

                _subject = null;
                _body = null;

                _script = null;

                if (_tagsToSet != null)
                {
                    // Child tag entries and assertion templates are disposed before their lists
                    // are cleared and dropped.
                    foreach (TagToSet tts in _tagsToSet)
                        tts.Dispose(disposing);

                    _tagsToSet.Clear();
                    _tagsToSet = null;
                }

                _assertionType = null;

                if (_insertAssertions != null)
                {
                    foreach (AssertionConditional item in _insertAssertions)
                        item.Dispose(disposing);

                    _insertAssertions.Clear();
                    _insertAssertions = null;
                }

                if (_deleteAssertions != null)
                {
                    foreach (AssertionConditional item in _deleteAssertions)
                        item.Dispose(disposing);

                    _deleteAssertions.Clear();
                    _deleteAssertions = null;
                }
            }

            _disposed = true;
            _disposing = false;
        }
        #endregion
    }
}
