/*
 * Adds runtime side effects of a value change and copying support to TagProperty. SendToOtherCpu
 * forwards the property to the other CPU only at runtime, outside the viewer, in a redundant
 * project, and for tags outside SystemTags. LogTagChangedIfConfigured writes a debug line for tags
 * named in the configured list. SaveManager saves the root tag manager when this object is one of
 * the tag's saved attributes. CopyEvents moves subscribers over from another property, and
 * CompareTo and Clone support ordering and duplication.
 */
namespace Kernel.Tag
{
	using ConfigSuite;
	using ConfigSuite.ProjectSettings;
	using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
	using Kernel.Helpers;
	using Kernel.Messages;
	using ServiceCommonTypes.Tags;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Classe che consente il salvataggio su file dell'Enum e del Value di un TagProperty
	/// </summary>
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		/// <summary>
		/// Filled lazily from engineNameGetter when unset; LogTagChangedIfConfigured resets it to
		/// null, so the next read calls the getter again.
		/// </summary>
		public Kernel.Engine.EngineInfo EngineInfo
		{
			get
			{
				if (this.engineInfo == null && engineNameGetter != null)
				{
					this.engineInfo = engineNameGetter();
				}
				return this.engineInfo;
			}
			set
			{
				this.engineInfo = value;
			}
		}

		private void SendToOtherCpu()
		{
			if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
			{
				return;
			}
			if (ViewerTagManager.IsRunning)
			{
				return;
			}
			if (ProjectSettingsHandler.CurrentProjectSetting == null || !ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
			{
				return;
			}
			if (Index == 3)
			{
				return;
			}
			AbstractTag abstractTag = Tag as AbstractTag;
			// Only the direct parent is checked here, unlike SaveManager, which checks the root
			// manager.
			if (abstractTag == null || abstractTag.Parent == null || abstractTag.Parent.Name == "SystemTags")
			{
				return;
			}
			TagManager.SendToOtherCPU(this);
		}

		[SpecialName]
		private string GetTagName()
		{
			if (Tag is ITag tag && tag.Name != null)
			{
				// Only the last segment after "/" is kept, so "Area/Line/Pump" gives "Pump".
				return tag.Name.ValueString.Split("/").Last();
			}
			if (Tag is TagKey tagKey)
			{
				return tagKey.Name;
			}
			return "";
		}

		/// <summary>
		/// Fornisce nome, valore e causale del tag del quale viene salvato il valore.
		/// </summary>
		private void LogTagChanged()
		{
			string text = "";
			string text2 = "";
			if (EngineInfo != null)
			{
				text = ((EngineInfo.Engine == null) ? "" : EngineInfo.Engine.TrueEngineName);
				if (!string.IsNullOrEmpty(EngineInfo.Info))
				{
					text2 = ": '" + EngineInfo.Info + "'";
				}
			}
			string arg = text2;
			string arg2 = ConfigSuite.Internationalization.StringTable.RuntimeLogger_TagChanged;
			// Fills the localized template with the short tag name, the raw value, the engine name
			// and the info text, which is either wrapped as ": '...'" or empty.
			object[] array = new object[4] { GetTagName(), this.valueObject, text, arg };
			string text3 = string.Format(arg2, array);
			RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tags, text3);
		}

		/// <summary>
		/// Stampa il tag a runtime logger se è tra quelli configurati
		/// </summary>
		private void LogTagChangedIfConfigured()
		{
			// Logging happens only at runtime and only for the property whose propIndex is 0.
			if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime || this.propIndex != 0)
			{
				return;
			}
			if (EngineInfo != null && EngineInfo.Engine != null && EngineInfo.Engine.EngineName == "AppClient")
			{
				return;
			}
			if (!ProjectSettingsHandler.RuntimeLoggerSourceAll && !ProjectSettingsHandler.RuntimeLoggerSourceTags)
			{
				return;
			}
			// The name match ignores case, so "pump" in the configured list matches a tag named
			// "Pump".
			if (Enumerable.Contains(ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured, GetTagName(), StringComparer.OrdinalIgnoreCase))
			{
				LogTagChanged();
			}
			// Cleared whenever the source checks pass, logged or not, so engine info from one
			// change is not reused for the next.
			EngineInfo = null;
		}

		public void SaveManager(bool isRuntime)
		{
			AbstractTag abstractTag = Tag as AbstractTag;
			// Returns unless the tag is an AbstractTag and isRuntime is true.
			if (!(abstractTag != null & isRuntime))
			{
				return;
			}
			TagManager manager = abstractTag.Parent;
			if (manager == null)
			{
				return;
			}
			while (manager.GetParent() != null)
			{
				manager = manager.GetParent();
			}
			if (manager.AtomicName == "SystemTags")
			{
				return;
			}
			ITag tag = abstractTag;
			ITagNumeric numeric = abstractTag as ITagNumeric;
			// Saves only when the attribute stored in that slot of the tag equals this object, so
			// a copy with the same Index triggers no save; indices 9 to 11 also need an
			// ITagNumeric.
			switch (Index)
			{
				case 2:
					if (tag.Description.Equals(this))
					{
						manager.Save();
					}
					break;
				case 5:
					if (tag.RetentiveValue.Equals(this))
					{
						manager.Save();
					}
					break;
				case 7:
					if (tag.InitialValue.Equals(this))
					{
						manager.Save();
					}
					break;
				case 9:
					if (numeric != null && numeric.MinValue.Equals(this))
					{
						manager.Save();
					}
					break;
				case 10:
					if (numeric != null && numeric.MaxValue.Equals(this))
					{
						manager.Save();
					}
					break;
				case 11:
					if (numeric != null && numeric.EngUnits.Equals(this))
					{
						manager.Save();
					}
					break;
			}
		}

		private List<IEvent> GetEvents()
		{
			// Returns a copy taken under the lock, so the caller can iterate it without holding
			// the source's lock.
			lock (this)
			{
				List<IEvent> list = new List<IEvent>();
				if (this.subscribers == null)
				{
					return list;
				}
				for (int i = 0; i < this.subscribers.Count; i++)
				{
					list.Add(this.subscribers[i]);
				}
				return list;
			}
		}

		public void CopyEvents(ITagProperty source)
		{
			lock (this)
			{
				List<IEvent> list = ((TagProperty)source).GetEvents();
				// Each current subscriber is passed to Subscribe with false and then disposed, and
				// the list is dropped before the source's events are attached.
				if (this.subscribers != null)
				{
					for (int i = 0; i < this.subscribers.Count; i++)
					{
						IEvent item = this.subscribers[i];
						Subscribe(item, false, false);
						item.Dispose();
					}
					this.subscribers.Clear();
					this.subscribers = null;
				}
				for (int j = 0; j < list.Count; j++)
				{
					IEvent @event = list[j];
					// Tag events are pointed at this property's tag; other events are first passed
					// to the source's Subscribe with false. Both kinds are then subscribed here.
					if (@event is ITagEvent tagEvent)
					{
						tagEvent.Tag = this.tag;
					}
					else
					{
						source.Subscribe(@event, false, false);
					}
					Subscribe(@event, true, false);
				}
			}
		}

		public int CompareTo(object obj)
		{
			// A raw value is wrapped in a temporary property of this type so that the same type
			// switch applies; the temporary is disposed afterwards.
			if (!(obj is ITagProperty other))
			{
				TagProperty tagProperty = new TagProperty(this.tag);
				tagProperty.Init(this.type, 255);
				tagProperty.Value = obj;
				int result = CompareTo(tagProperty);
				tagProperty.Dispose();
				return result;
			}
			// The switch uses the other operand's type. Integer and Float both compare ValueReal,
			// so 2 against 3.5 gives -1; unknown types always give -1.
			switch (other.Type)
			{
				case EnumTagType.Boolean:
					// Booleans are ordered with false before true.
					return ValueBool.CompareTo(other.ValueBool);
				case EnumTagType.DateTime:
					return ValueDateTime.CompareTo(other.ValueDateTime);
				case EnumTagType.Integer:
				case EnumTagType.Float:
					if (ValueReal < other.ValueReal)
					{
						return -1;
					}
					return (ValueReal != other.ValueReal) ? 1 : 0;
				case EnumTagType.String:
					return ValueString.CompareTo(other.ValueString);
				default:
					return -1;
			}
		}

		public object Clone(object tag)
		{
			TagProperty clone = Clone() as TagProperty;
			clone.tag = tag;
			return clone;
		}

		public object Clone()
		{
			// Copies only the type and the value; subscribers are not copied, and Clone(object)
			// then replaces the tag.
			return new TagProperty(Tag) { type = this.type, valueObject = this.valueObject };
		}
	}
}
