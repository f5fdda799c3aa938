/*
 * Exposes the loaded project settings as static properties, each reading and writing a field of
 * CurrentProjectSetting. When no project is loaded, getters fall back to fixed defaults such as an
 * empty string, a new empty collection or a set number. Most setters compare with the stored value
 * and call saveProjectSettings only on a change, while the collection setters save on every
 * assignment and a few properties change only memory or a static field. Setting the engineering
 * password also refreshes its stored hash through UpdateEPHC before the save.
 */
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings.Classes;
using ConfigSuite.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace ConfigSuite.ProjectSettings
{
	public abstract partial class ProjectSettingsHandler
	{
		/// <summary>
		/// The password is assigned before UpdateEPHC runs, because UpdateEPHC hashes whatever
		/// CurrentProjectSetting holds at that moment; swapping the two lines would store the hash
		/// of the old password, and the single save afterwards writes both.
		/// </summary>
		public static string EngineeringAccessPassword
		{
			get
			{
				return CurrentProjectSetting == null ? "" : CurrentProjectSetting.EngineeringAccessPassword;
			}

			set
			{
				if (value != CurrentProjectSetting.EngineeringAccessPassword)
				{
					CurrentProjectSetting.EngineeringAccessPassword = value;
					UpdateEPHC();
					saveProjectSettings();
				}
			}
		}


		public static string EngineeringNumberOfTags
		{
			get
			{
				// A stored null or empty string reads as "1500", so the getter never returns an
				// empty value while a project is loaded; the count stays a string and is not
				// parsed here.
				return (CurrentProjectSetting == null || string.IsNullOrEmpty(CurrentProjectSetting.EngineeringNumberOfTags)) ? "1500" : CurrentProjectSetting.EngineeringNumberOfTags;
			}
			set
			{
				if (value != CurrentProjectSetting.EngineeringNumberOfTags)
				{
					CurrentProjectSetting.EngineeringNumberOfTags = value;
					saveProjectSettings();
				}
			}
		}

		public static Dictionary<string, List<string>> DataBaseConnections
		{
			get
			{
				// Each fallback is a new dictionary that is not attached to the settings, so
				// entries added to it are lost; a missing stored dictionary is replaced the same
				// way.
				if (CurrentProjectSetting == null)
					return new Dictionary<string, List<string>>();

				return CurrentProjectSetting.DataBaseConnections ?? new Dictionary<string, List<string>>();
			}

			set
			{
				// There is no equality check, so every assignment, even of the same instance,
				// triggers a save.
				CurrentProjectSetting.DataBaseConnections = value;
				saveProjectSettings();
			}
		}

		public static List<EmailSetting> Emails
		{
			get
			{
				if (CurrentProjectSetting == null)
					return new List<EmailSetting>();

				// Unlike DataBaseConnections, a loaded project's stored list is returned as is,
				// with no fallback when it is null.
				return CurrentProjectSetting.Emails;
			}

			set
			{
				CurrentProjectSetting.Emails = value;
				saveProjectSettings();
			}
		}

		public static List<WhatsAppSetting> WhatsApps
		{
			get
			{
				if (CurrentProjectSetting == null)
					return new List<WhatsAppSetting>();

				return CurrentProjectSetting.WhatsApps;
			}

			set
			{
				CurrentProjectSetting.WhatsApps = value;
				saveProjectSettings();
			}
		}

		public static SecuritySettings SecuritySettings
		{
			get
			{
				// With no project loaded, a new default SecuritySettings is returned on each read,
				// so changes made to it are not kept.
				return CurrentProjectSetting == null ? new SecuritySettings() : CurrentProjectSetting.SecuritySettings;
			}

			set
			{
				CurrentProjectSetting.SecuritySettings = value;
				saveProjectSettings();
			}
		}

		public static Dictionary<string, string> DicCacheWindows
		{
			get
			{
				// Each read without a project creates a new empty dictionary, and the setter saves
				// on every assignment.
				return CurrentProjectSetting == null ? new Dictionary<string, string>() : CurrentProjectSetting.DicCacheWindows;
			}

			set
			{
				CurrentProjectSetting.DicCacheWindows = value;
				saveProjectSettings();
			}
		}

		public static RemoteToolsSetting RemoteToolsSetting
		{
			get
			{
				return CurrentProjectSetting == null ? new RemoteToolsSetting() : CurrentProjectSetting.RemoteToolsSetting;
			}

			set
			{
				CurrentProjectSetting.RemoteToolsSetting = value;
				saveProjectSettings();
			}
		}
		public static List<string> AlarmEnumerationConfig
		{
			get
			{
				// Without a project a new empty list is returned, so items added to it are not
				// kept.
				return CurrentProjectSetting == null
					? new List<string>()
					: CurrentProjectSetting.AlarmEnumerationConfig;
			}

			set
			{
				CurrentProjectSetting.AlarmEnumerationConfig = value;
				saveProjectSettings();
			}
		}


		public static List<string> DriverStructureConfig
		{
			get
			{
				return CurrentProjectSetting == null
					? new List<string>()
					: CurrentProjectSetting.DriverStructureConfig;
			}

			set
			{
				CurrentProjectSetting.DriverStructureConfig = value;
				saveProjectSettings();
			}
		}

		/// <summary>
		/// Does nothing without a loaded project. The value written to EPHC comes from
		/// GetHashString over the current engineering password, using a new MD5 instance; nothing
		/// is saved here, so callers such as the EngineeringAccessPassword setter save afterwards.
		/// </summary>
		public static void UpdateEPHC()
        {
			if (CurrentProjectSetting != null)
			{
				MD5 md5 = MD5.Create();
				CurrentProjectSetting.EPHC = GetHashString(md5, CurrentProjectSetting.EngineeringAccessPassword);
			}
		}

		public static Dictionary<string, List<string>> SearchHelper
		{
			get
			{
				return CurrentProjectSetting == null
					? new Dictionary<string, List<string>>()
					: (CurrentProjectSetting.SearchHelper ?? new Dictionary<string, List<string>>());
			}

			// Only the in-memory setting changes: no save is made, and the assignment is ignored
			// when no project is loaded.
			set
			{
				if (CurrentProjectSetting != null)
				{
					CurrentProjectSetting.SearchHelper = value;
				}
			}
		}
        /// <summary>
        /// Reads true when no project is loaded; like SearchHelper, the setter changes memory only
        /// and never saves.
        /// </summary>
        public static bool SetTagsOnReadAsync
        {
            get
            {
				return CurrentProjectSetting == null ? true : CurrentProjectSetting.SetTagsOnReadAsync;
			}

            set
            {
				if (CurrentProjectSetting != null)
				{
					CurrentProjectSetting.SetTagsOnReadAsync = value;
				}
            }
        }

		public static List<DataExchangeConnection> DataExchangeConnections
		{
			get
			{
				return CurrentProjectSetting == null ? new List<DataExchangeConnection>() : CurrentProjectSetting.DataExchangeConnections;
			}

			// Ignored when no project is loaded; otherwise saved on every assignment without
			// comparing values.
			set
			{
				if (CurrentProjectSetting == null)
					return;

				CurrentProjectSetting.DataExchangeConnections = value;
				saveProjectSettings();
			}
		}

		/// <summary>
		/// Stores the list exactly like the DataExchangeConnections setter, but passes false to
		/// saveProjectSettings instead of using its default argument.
		/// </summary>
		public static void SaveDataExchangeConnections(List<DataExchangeConnection> value)
		{
			if (CurrentProjectSetting == null)
				return;

			CurrentProjectSetting.DataExchangeConnections = value;
			saveProjectSettings(false);
		}

		/// <summary>
		/// Updates the six template fields as one unit and returns true only when at least one of
		/// them changed and a save was made; with no project loaded, or when all six already match,
		/// it returns false and saves nothing.
		/// </summary>
		public static bool SaveDataExchangeBellatro95TemplateSettings(string enterprise, string site, string area, string line, string cell, string asset)
		{
			if (CurrentProjectSetting == null)
				return false;

			// Null arguments become empty strings, so a null and an empty value compare as equal
			// and this method never sets a stored field to null.
			enterprise = enterprise ?? "";
			site = site ?? "";
			area = area ?? "";
			line = line ?? "";
			cell = cell ?? "";
			asset = asset ?? "";

			// Ordinal comparison is case sensitive: a stored asset of "a" against an argument "A"
			// counts as a change, while six identical strings leave changed false.
			var changed = !string.Equals(CurrentProjectSetting.DataExchangeBellatro95Enterprise, enterprise, StringComparison.Ordinal) ||
				!string.Equals(CurrentProjectSetting.DataExchangeBellatro95Site, site, StringComparison.Ordinal) ||
				!string.Equals(CurrentProjectSetting.DataExchangeBellatro95Area, area, StringComparison.Ordinal) ||
				!string.Equals(CurrentProjectSetting.DataExchangeBellatro95Line, line, StringComparison.Ordinal) ||
				!string.Equals(CurrentProjectSetting.DataExchangeBellatro95Cell, cell, StringComparison.Ordinal) ||
				!string.Equals(CurrentProjectSetting.DataExchangeBellatro95Asset, asset, StringComparison.Ordinal);

			if (!changed)
				return false;

			// All six fields are rewritten even when only one differs, and the single save after
			// them uses the same false argument as SaveDataExchangeConnections.
			CurrentProjectSetting.DataExchangeBellatro95Enterprise = enterprise;
			CurrentProjectSetting.DataExchangeBellatro95Site = site;
			CurrentProjectSetting.DataExchangeBellatro95Area = area;
			CurrentProjectSetting.DataExchangeBellatro95Cell = cell;
			CurrentProjectSetting.DataExchangeBellatro95Line = line;
			CurrentProjectSetting.DataExchangeBellatro95Asset = asset;
			saveProjectSettings(false);
			return true;
		}

		/// <summary>
		/// The data exchange properties below share one pattern: the getter returns a fixed default
		/// without a project, and the setter returns early without a project and saves only when
		/// the value differs.
		/// </summary>
		public static bool DataExchangeBrokerEnabled
		{
			get
			{
				return CurrentProjectSetting == null ? false : CurrentProjectSetting.DataExchangeBrokerEnabled;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangeBrokerEnabled)
				{
					CurrentProjectSetting.DataExchangeBrokerEnabled = value;
					saveProjectSettings();
				}
			}
		}

		public static string DataExchangeApplicationName
		{
			get
			{
				// A stored null also reads as an empty string.
				return CurrentProjectSetting == null ? "" : (CurrentProjectSetting.DataExchangeApplicationName ?? "");
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				// The comparison is on raw values, so assigning "" over a stored null is saved
				// even though the getter returned "" both before and after.
				if (value != CurrentProjectSetting.DataExchangeApplicationName)
				{
					CurrentProjectSetting.DataExchangeApplicationName = value;
					saveProjectSettings();
				}
			}
		}

		public static int DataExchangePollIntervalMs
		{
			get
			{
				// Defaults without a project are 500 ms for reads here, 250 ms for writes,
				// adaptive polling on, 5000 ms as the adaptive ceiling and 500 for the write batch
				// size. No range is checked, so zero or negative values are stored as given.
				return CurrentProjectSetting == null ? 500 : CurrentProjectSetting.DataExchangePollIntervalMs;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangePollIntervalMs)
				{
					CurrentProjectSetting.DataExchangePollIntervalMs = value;
					saveProjectSettings();
				}
			}
		}

		public static int DataExchangeWritePollIntervalMs
		{
			get
			{
				return CurrentProjectSetting == null ? 250 : CurrentProjectSetting.DataExchangeWritePollIntervalMs;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangeWritePollIntervalMs)
				{
					CurrentProjectSetting.DataExchangeWritePollIntervalMs = value;
					saveProjectSettings();
				}
			}
		}

		public static bool DataExchangeAdaptivePollingEnabled
		{
			get
			{
				return CurrentProjectSetting == null ? true : CurrentProjectSetting.DataExchangeAdaptivePollingEnabled;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangeAdaptivePollingEnabled)
				{
					CurrentProjectSetting.DataExchangeAdaptivePollingEnabled = value;
					saveProjectSettings();
				}
			}
		}

		public static int DataExchangeMaxAdaptivePollIntervalMs
		{
			get
			{
				return CurrentProjectSetting == null ? 5000 : CurrentProjectSetting.DataExchangeMaxAdaptivePollIntervalMs;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangeMaxAdaptivePollIntervalMs)
				{
					CurrentProjectSetting.DataExchangeMaxAdaptivePollIntervalMs = value;
					saveProjectSettings();
				}
			}
		}

		public static int DataExchangeMaxWriteBatchSize
		{
			get
			{
				return CurrentProjectSetting == null ? 500 : CurrentProjectSetting.DataExchangeMaxWriteBatchSize;
			}

			set
			{
				if (CurrentProjectSetting == null)
					return;

				if (value != CurrentProjectSetting.DataExchangeMaxWriteBatchSize)
				{
					CurrentProjectSetting.DataExchangeMaxWriteBatchSize = value;
					saveProjectSettings();
				}
			}
		}

        public static string RuntimeSplashImage
        {
            get
            {
                // With no project loaded, the splash image reads as an empty string.
                if (CurrentProjectSetting == null)
                    return "";

                return CurrentProjectSetting.RuntimeSplashImage;
            }
            set
            {
                // An unchanged value returns early, so no save happens.
                if (value == CurrentProjectSetting.RuntimeSplashImage)
                    return;

                CurrentProjectSetting.RuntimeSplashImage = value;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Mirrors RuntimeSplashImage: it reads as an empty string without a project and saves only
        /// when the assigned value differs.
        /// </summary>
        public static string RuntimeSplashColor
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return "";

                return CurrentProjectSetting.RuntimeSplashColor;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeSplashColor)
                    return;

                CurrentProjectSetting.RuntimeSplashColor = value;
                saveProjectSettings();
            }
        }

        public static bool ShowTooltip
        {
            // Reads false when no project is loaded.
            get => CurrentProjectSetting?.ShowTooltip ?? false;
            set
            {
                // With no project loaded, the assignment is ignored and nothing is saved.
                if (CurrentProjectSetting == null)
                    return;

                if (value == CurrentProjectSetting.ShowTooltip)
                    return;

                CurrentProjectSetting.ShowTooltip = value;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Reads false without a project; the setter ignores that case and saves only on a change.
        /// IsAutoScale depends on this flag being true.
        /// </summary>
        public static bool UsingScalingModifier
        {
            get => CurrentProjectSetting?.UsingScalingModifier ?? false;
            set
            {
                if (CurrentProjectSetting == null)
                    return;

                if (value == CurrentProjectSetting.UsingScalingModifier)
                    return;

                CurrentProjectSetting.UsingScalingModifier = value;

                saveProjectSettings();
            }
        }

        public static double AuxScalingModifierHeight
        {
            get
            {
                // In viewer mode, and when the viewer was opened by the runtime, the auxiliary
                // height always reads as 0, whatever was assigned.
                if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                    return 0;

                if (ConfigSuite.RuntimeConfiguration.Program.ViewerOpenedByRuntime)
                    return 0;

                // Outside both viewer cases, the static field is returned as it was last assigned.
                return auxScalingModifierHeight;
            }
            // Stored only in a static field, with no equality check and no save, so the value is
            // not written to the project settings.
            set => auxScalingModifierHeight = value;
        }

        public static double AuxScalingModifierWidth
        {
            get
            {
                // Same viewer rule as the auxiliary height: both viewer cases read as 0.
                if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                    return 0;

                if (ConfigSuite.RuntimeConfiguration.Program.ViewerOpenedByRuntime)
                    return 0;

                return auxScalingModifierWidth;
            }
            // Like the height, kept only in a static field and never saved.
            set => auxScalingModifierWidth = value;
        }

        public static double ScalingModifierHeight
        {
            get
            {
                // Reads 0 when no project is loaded.
                if (CurrentProjectSetting == null)
                    return 0;

                return CurrentProjectSetting.ScalingModifierHeight;
            }
            set
            {
                // Ignored when no project is loaded. An equal value also skips the save.
                if (CurrentProjectSetting == null)
                    return;

                if (value == CurrentProjectSetting.ScalingModifierHeight)
                    return;

                CurrentProjectSetting.ScalingModifierHeight = value;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Same rules as ScalingModifierHeight: 0 without a project, the assignment ignored without
        /// a project, and a save only on a change.
        /// </summary>
        public static double ScalingModifierWidth
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return 0;

                return CurrentProjectSetting.ScalingModifierWidth;
            }
            set
            {
                if (CurrentProjectSetting == null)
                    return;

                if (value == CurrentProjectSetting.ScalingModifierWidth)
                    return;

                CurrentProjectSetting.ScalingModifierWidth = value;

                saveProjectSettings();
            }
        }

        public static bool KeepAspectRatio
        {
            // Reads false when no project is loaded.
            get => CurrentProjectSetting?.KeepAspectRatio ?? false;
            set
            {
                if (CurrentProjectSetting == null)
                    return;

                if (value == CurrentProjectSetting.KeepAspectRatio)
                    return;

                CurrentProjectSetting.KeepAspectRatio = value;
                saveProjectSettings();
            }
        }

        public static bool AuditEnabled
        {
            // Reads false when no project is loaded.
            get => CurrentProjectSetting?.AuditEnabled ?? false;
            // Saves only when the value differs from the stored one.
            set
            {
                if (value == CurrentProjectSetting.AuditEnabled)
                    return;

                CurrentProjectSetting.AuditEnabled = value;

                saveProjectSettings();
            }
        }

        public static string AuditDatabase
        {
            get
            {
                // Reads an empty string when no project is loaded; the setter saves only when the
                // assigned name differs by ordinal string equality.
                if (CurrentProjectSetting == null)
                    return "";

                return CurrentProjectSetting.AuditDatabase;
            }
            set
            {
                if (value == CurrentProjectSetting.AuditDatabase)
                    return;

                CurrentProjectSetting.AuditDatabase = value;

                saveProjectSettings();
            }
        }

        public static bool HasEngineeringAccess
        {
            // Reads false when no project is loaded.
            get => CurrentProjectSetting?.HasEngineeringAccess ?? false;
            set
            {
                // As with AuditEnabled, an equal value returns before saving.
                if (value == CurrentProjectSetting.HasEngineeringAccess)
                    return;

                CurrentProjectSetting.HasEngineeringAccess = value;

                saveProjectSettings();
            }
        }

    /// <summary>
    /// Auto scale needs scaling switched on and both modifiers at -1. A pair like 1920 by -1 counts
    /// as a fixed size, not auto.
    /// </summary>
    public static bool IsAutoScale => UsingScalingModifier && ScalingModifierWidth == -1 && ScalingModifierHeight == -1;
	}
}
