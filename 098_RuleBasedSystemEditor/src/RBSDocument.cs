/*
 * Holds the saved state of a rule-based-system editor document, serialized through DataContract
 * members, and its integer Type chooses which configuration object it carries. Changing Type
 * creates a new configuration for the new kind and leaves the other configurations as they were.
 * Status is clamped according to Type, and every change to it is broadcast through a static event
 * that all documents share. Each setter calls SetChanged with the property's name, but only when
 * the value actually differs.
 */
using Editors;
using Kernel.Collections;
using Kernel.Tag;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor
{
	[DataContract(Name = "RBSDocument", Namespace = "RuleBasedSystemEditor")]
	public partial class RBSDocument : AbstractDocument, IReferencedObject
	{
		/// <summary>
		/// True only for a Type 2 document whose Name is not "Fact". Every other type gives false.
		/// </summary>
		public bool IgnoreFactDocument
		{
			get
			{
				if (Type == 2)
				{
					return Name != "Fact";
				}
				return false;
			}
		}

		[DataMember(Name = "Type")]
		private int _type;

		public int Type
		{
			get
			{
				return _type;
			}
			set
			{
				// Assigning the current type does nothing, so the existing configuration is kept.
				// A new type gets a new empty matching config: switching from 1 to 2 builds a
				// FactsConfig and leaves RulesConfig untouched. Types outside 0–3 only update the
				// field.
				if (_type != value)
				{
					_type = value;
					if (_type == 0)
					{
						ruleSetsConfig = new RuleSetsConfig();
					}
					else
					{
						if (_type == 1)
						{
							rulesConfig = new RulesConfig();
						}
						else
						{
							if (_type == 2)
							{
								factsConfig = new FactsConfig();
							}
						}
					}
					if (_type == 3)
					{
						assertionsConfig = new AssertionsConfig();
					}
					SetChanged("Type");
				}
			}
		}

		[DataMember(Name = "Status")]
		private int _status;

		public int Status
		{
			get
			{
				return _status;
			}
			set
			{
				// Type 0 forces status 0 and Type 2 forces status 1, whatever value is passed. For
				// example, setting 3 on a Type 2 document stores 1.
				if (Type == 0)
				{
					value = 0;
				}
				else if (Type == 2)
				{
					value = 1;
				}
				if (_status == value)
				{
					return;
				}
				_status = value;
				// Only statuses above 1 are copied into the rules configuration. Statuses 0 and 1
				// leave RuleStatus unchanged.
				if (_status > 1)
				{
					if (rulesConfig != null)
					{
						rulesConfig.RuleStatus = _status;
					}
				}
				SetChanged("Status");
				// The delegate is copied to a local before the null check, so an unsubscribe
				// between the check and the call cannot leave a null to invoke. Handlers receive
				// the stored value, which may have been clamped.
				RbsUpdateStatusHandler rbsUpdateStatusHandler = RbsUpdateStatusEvent;
				if (rbsUpdateStatusHandler != null)
				{
					rbsUpdateStatusHandler(Path, value);
				}
			}
		}

		/// <summary>
		/// The event is static, so one subscription hears status changes from every document, each
		/// identified by its Path.
		/// </summary>
		public static event RbsUpdateStatusHandler RbsUpdateStatusEvent;

		[DataMember(Name = "RuleSetsConfig")]
		private RuleSetsConfig ruleSetsConfig;

		public RuleSetsConfig RuleSetsConfig
		{
			get
			{
				return ruleSetsConfig;
			}
			set
			{
				if (ruleSetsConfig != value)
				{
					ruleSetsConfig = value;
					SetChanged("RuleSetsConfig");
				}
			}
		}

		[DataMember(Name = "FactsConfig")]
		private FactsConfig factsConfig;

		public FactsConfig FactsConfig
		{
			get
			{
				return factsConfig;
			}
			set
			{
				if (factsConfig != value)
				{
					factsConfig = value;
					SetChanged("FactsConfig");
				}
			}
		}

		[DataMember(Name = "RulesConfig")]
		private RulesConfig rulesConfig;

		public RulesConfig RulesConfig
		{
			get
			{
				return rulesConfig;
			}
			set
			{
				if (rulesConfig != value)
				{
					rulesConfig = value;
					SetChanged("RulesConfig");
				}
			}
		}

		[DataMember(Name = "AssertionsConfig")]
		private AssertionsConfig assertionsConfig;

		public AssertionsConfig AssertionsConfig
		{
			get
			{
				return assertionsConfig;
			}
			set
			{
				if (assertionsConfig != value)
				{
					assertionsConfig = value;
					SetChanged("AssertionsConfig");
				}
			}
		}

		private bool isInitialized;

		private bool isReplace;

		private bool isNeedReloadView;

		private List<IDiagramItem> diagramItems;

		private Dictionary<Guid, PHIObservableCollection<SvConnectorInfo>> connectorInfos;

		private Dictionary<int, List<IDiagramItem>> diagramItemsByType;

		private bool isUpdating;

		private bool isRefreshing;

		public bool IsReplacing => isReplace;

		/// <summary>
		/// Save As is offered only for Type 1 documents.
		/// </summary>
		public bool CanSaveAs => Type == 1;

		[DataMember(Name = "IsAdvancedRuleSet")]
		private bool _isAdvancedRuleSet;

		public bool IsAdvancedRuleSet
		{
			get
			{
				return _isAdvancedRuleSet;
			}
			set
			{
				if (_isAdvancedRuleSet != value)
				{
					_isAdvancedRuleSet = value;
					SetChanged("IsAdvancedRuleSet");
				}
			}
		}

		/// <summary>
		/// Saved files use the DataMember name "RuleSetDataType", not the field name _recordType.
		/// </summary>
		[DataMember(Name = "RuleSetDataType")]
		private int _recordType;

		public int RuleSetDataType
		{
			get
			{
				return _recordType;
			}
			set
			{
				if (_recordType != value)
				{
					_recordType = value;
					SetChanged("RuleSetDataType");
				}
			}
		}

		public bool NeedReloadView
		{
			get
			{
				return isNeedReloadView;
			}
			set
			{
				if (isNeedReloadView != value)
				{
					isNeedReloadView = value;
					SetChanged("NeedReloadView");
				}
			}
		}
	}
}
