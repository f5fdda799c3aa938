/*
 * Static properties expose the fields of CurrentProjectSetting through its get/set methods. Each
 * getter returns a fixed fallback when no setting is loaded. Each setter writes through and calls
 * saveProjectSettings only when the new value differs from the stored one. From KioskMode through
 * WebPort, the setters read CurrentProjectSetting without a null check, so they need a loaded
 * setting. From SaveDumpFiles onward, the setters skip both the write and the save when none is
 * loaded.
 */
using System.Collections.Generic;

namespace ConfigSuite.ProjectSettings
{
	public abstract partial class ProjectSettingsHandler
	{
		/// <summary>
		/// The getter short-circuits to false when no setting is loaded. The setter reads the
		/// stored flag before writing, so it requires CurrentProjectSetting to be non-null.
		/// </summary>
		public static bool KioskMode
		{
			get
			{
				return CurrentProjectSetting != null && CurrentProjectSetting.getIsKioskMode();
			}
			set
			{
				// Comparing before writing means that assigning the value already stored causes no
				// save. For example, setting true when the stored flag is already true does
				// nothing.
				if (value != CurrentProjectSetting.getIsKioskMode())
				{
					CurrentProjectSetting.setIsKioskMode(value);
					saveProjectSettings();
				}
			}
		}

		public static string KioskLanguage
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getKioskLanguage();
				}
				// The empty string is returned both when no setting is loaded and when the stored
				// language is empty, so callers cannot tell these cases apart.
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getKioskLanguage())
				{
					CurrentProjectSetting.setKioskLanguage(value);
					saveProjectSettings();
				}
			}
		}

		public static string PHISuiteVersion
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getPHIVersionNumber();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getPHIVersionNumber())
				{
					CurrentProjectSetting.setPHIVersionNumber(value);
					saveProjectSettings();
				}
			}
		}

		public static string RedundancyProjectPath
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getRedundancyProjectPath();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getRedundancyProjectPath())
				{
					CurrentProjectSetting.setRedundancyProjectPath(value);
					saveProjectSettings();
				}
			}
		}

		public static string RedundancyLoggerPath
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getRedundancyLoggerPath();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getRedundancyLoggerPath())
				{
					CurrentProjectSetting.setRedundancyLoggerPath(value);
					saveProjectSettings();
				}
			}
		}

		/// <summary>
		/// When no setting is loaded, the getter returns a new empty dictionary each time, so
		/// entries added to it are not kept anywhere.
		/// </summary>
		public static Dictionary<string, string> ScriptReferences
		{
			get
			{
				if (CurrentProjectSetting == null)
				{
					return new Dictionary<string, string>();
				}
				return CurrentProjectSetting.getScriptReferences();
			}
			set
			{
				// Dictionary does not overload !=, so this compares references, not contents. Any
				// instance other than the one getScriptReferences returns is stored and saved,
				// even if its entries are equal.
				if (value != CurrentProjectSetting.getScriptReferences())
				{
					CurrentProjectSetting.setScriptReferences(value);
					saveProjectSettings();
				}
			}
		}

		public static bool IsHttps
		{
			get
			{
				if (CurrentProjectSetting == null)
				{
					return false;
				}
				return CurrentProjectSetting.getIsHttps();
			}
			set
			{
				if (value != CurrentProjectSetting.getIsHttps())
				{
					CurrentProjectSetting.setIsHttps(value);
					saveProjectSettings();
				}
			}
		}

		/// <summary>
		/// The getter falls back to 0 when no setting is loaded. The setter, like those above it,
		/// has no null check.
		/// </summary>
		public static int CertType
		{
			get
			{
				if (CurrentProjectSetting == null)
				{
					return 0;
				}
				return CurrentProjectSetting.getCertType();
			}
			set
			{
				if (value != CurrentProjectSetting.getCertType())
				{
					CurrentProjectSetting.setCertType(value);
					saveProjectSettings();
				}
			}
		}

		public static string PathPfx
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getPathPfx();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getPathPfx())
				{
					CurrentProjectSetting.setPathPfx(value);
					saveProjectSettings();
				}
			}
		}

		public static string PathPfxPassword
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getPathPfxPassword();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getPathPfxPassword())
				{
					CurrentProjectSetting.setPathPfxPassword(value);
					saveProjectSettings();
				}
			}
		}

		public static string PathCrt
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getPathCrt();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getPathCrt())
				{
					CurrentProjectSetting.setPathCrt(value);
					saveProjectSettings();
				}
			}
		}

		public static string PathKey
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getPathKey();
				}
				return "";
			}
			set
			{
				if (value != CurrentProjectSetting.getPathKey())
				{
					CurrentProjectSetting.setPathKey(value);
					saveProjectSettings();
				}
			}
		}

		/// <summary>
		/// The getter falls back to 9003 when no setting is loaded. Assigning 9003 with no setting
		/// loaded still reaches CurrentProjectSetting in the setter.
		/// </summary>
		public static int WebPort
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getWebPort();
				}
				return 9003;
			}
			set
			{
				if (value != CurrentProjectSetting.getWebPort())
				{
					CurrentProjectSetting.setWebPort(value);
					saveProjectSettings();
				}
			}
		}

		public static bool SaveDumpFiles
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getSaveDumpFiles();
				}
				// Dump files default to being saved when no setting is loaded.
				return true;
			}
			set
			{
				// Starting here, the null check comes before the comparison. With no setting
				// loaded, an assignment is silently dropped and the getter keeps returning its
				// fallback.
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getSaveDumpFiles())
				{
					CurrentProjectSetting.setSaveDumpFiles(value);
					saveProjectSettings();
				}
			}
		}

		public static int DaysToKeepDumpFiles
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getDaysToKeepDumpFiles();
				}
				// The fallback retention is one day.
				return 1;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getDaysToKeepDumpFiles())
				{
					CurrentProjectSetting.setDaysToKeepDumpFiles(value);
					saveProjectSettings();
				}
			}
		}

		public static bool SaveEngineeringLogFiles
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getSaveEngineeringLogFiles();

				}
				return true;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getSaveEngineeringLogFiles())
				{
					CurrentProjectSetting.setSaveEngineeringLogFiles(value);
					saveProjectSettings();
				}
			}
		}

		public static int NumberOfEngineeringLogFilesToKeep
		{
			get
			{
				// The getter treats a stored count of zero or less as 1. For example, stored 0
				// reads as 1, and stored 5 reads as 5.
				if (CurrentProjectSetting != null && CurrentProjectSetting.getNumberOfEngineeringLogFilesToKeep() > 0)
				{
					return CurrentProjectSetting.getNumberOfEngineeringLogFilesToKeep();
				}
				return 1;
			}
			set
			{
				// The setter stores the value without clamping and compares against the raw stored
				// count, not the clamped one the getter shows. If 0 is stored, the getter shows 1,
				// yet assigning 1 still differs from 0, so it writes and saves.
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getNumberOfEngineeringLogFilesToKeep())
				{
					CurrentProjectSetting.setNumberOfEngineeringLogFilesToKeep(value);
					saveProjectSettings();
				}
			}
		}

		public static bool SaveRuntimeLogFiles
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getSaveRuntimeLogFiles();
				}
				// Runtime log files default to being saved when no setting is loaded, matching the
				// dump and engineering log fallbacks.
				return true;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getSaveRuntimeLogFiles())
				{
					CurrentProjectSetting.setSaveRuntimeLogFiles(value);
					saveProjectSettings();
				}
			}
		}

		public static int NumberOfRuntimeLogFilesToKeep
		{
			get
			{
				// As with the engineering log count, a stored value of zero or less reads as 1.
				// The setter below stores whatever it is given.
				if (CurrentProjectSetting != null && CurrentProjectSetting.getNumberOfRuntimeLogFilesToKeep() > 0)
				{
					return CurrentProjectSetting.getNumberOfRuntimeLogFilesToKeep();
				}
				return 1;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getNumberOfRuntimeLogFilesToKeep())
				{
					CurrentProjectSetting.setNumberOfRuntimeLogFilesToKeep(value);
					saveProjectSettings();
				}
			}
		}

		/// <summary>
		/// IsDefaultResolution and IsCustomResolution are stored separately. Neither setter changes
		/// the other, so keeping them consistent is left to the callers.
		/// </summary>
		public static bool IsDefaultResolution
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getIsDefaultResolution();
				}
				return true;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getIsDefaultResolution())
				{
					CurrentProjectSetting.setIsDefaultResolution(value);
					saveProjectSettings();
				}
			}
		}

		public static bool IsCustomResolution
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getIsCustomResolution();
				}
				// With no setting loaded, custom resolution reads false while default resolution
				// reads true.
				return false;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getIsCustomResolution())
				{
					CurrentProjectSetting.setIsCustomResolution(value);
					saveProjectSettings();
				}
			}
		}

		/// <summary>
		/// The fallback is true when no setting is loaded, like IsDefaultResolution. This flag is
		/// stored and saved independently of the other two resolution flags.
		/// </summary>
		public static bool IsDefaultModResolution
		{
			get
			{
				if (CurrentProjectSetting != null)
				{
					return CurrentProjectSetting.getIsDefaultModResolution();
				}
				return true;
			}
			set
			{
				if (CurrentProjectSetting != null && value != CurrentProjectSetting.getIsDefaultModResolution())
				{
					CurrentProjectSetting.setIsDefaultModResolution(value);
					saveProjectSettings();
				}
			}
		}
	}
}
