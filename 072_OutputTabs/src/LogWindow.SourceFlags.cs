/*
 * Exposes the runtime logger's source filter flags as bindable properties on the log window, with
 * each one stored in ProjectSettingsHandler rather than in fields of this class. Every setter
 * follows the same order: it writes the setting, passes property names to SetChanged, and then
 * invokes runtimeLoggerUpdate if one is assigned. SourceDriverAll is the only derived property. It
 * folds three driver flags, the configured-driver dictionary and a count of driver files on disk
 * into true, false or null. Its setter pushes one value into all three driver flags and resets the
 * dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using WPFHelpers.Controls;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;

namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        /// <summary>
        /// Reads and writes ProjectSettingsHandler.RuntimeLoggerSourceHistory directly, so the
        /// project setting is the only store and the getter always reflects its current value.
        /// </summary>
        public bool SourceHistory
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceHistory;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceHistory = value;
                SetChanged("SourceHistory");
                // bindings are notifying, otherwise they don't change
                SetChanged("SourceAll");
                // Copying the delegate to a local before the null test means the call uses the
                // same instance that was tested, even if the field is reassigned in between.
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same pattern as SourceHistory: SourceAll is re-notified whether the new value is true or
        /// false.
        /// </summary>
        public bool SourceRecipe
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceRecipe;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceRecipe = value;
                SetChanged("SourceRecipe");
                // bindings are notifying, otherwise they don't change
                SetChanged("SourceAll");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Unlike SourceHistory and SourceRecipe, SourceAll is re-notified only when the flag
        /// becomes true; clearing it notifies only SourcePI itself.
        /// </summary>
        public bool SourcePI
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourcePI;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourcePI = value;
                // The check reads the stored setting back rather than using value, so SourceAll is
                // notified only if the setting actually holds true after assignment.
                if (ProjectSettingsHandler.RuntimeLoggerSourcePI)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourcePI");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification as SourcePI, keyed on the stored read flag.
        /// </summary>
        public bool SourcePIRead
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourcePIRead;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourcePIRead = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourcePIRead)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourcePIRead");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification as SourcePI, keyed on the stored write flag.
        /// </summary>
        public bool SourcePIWrite
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourcePIWrite;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourcePIWrite = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourcePIWrite)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourcePIWrite");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Tri-state summary of driver logging: false when SourceAll is set or nothing is enabled,
        /// true when all drivers are covered, and null for a mixed state. It is recomputed on every
        /// read, including a disk scan, so nothing here is cached.
        /// </summary>
        public bool? SourceDriverAll
        {
            get
            {
                if (ProjectSettingsHandler.RuntimeLoggerSourceAll)
                    return false; // overrides all others, we still return false because clicking would unset it and cause problems

                bool driver = ProjectSettingsHandler.RuntimeLoggerSourceDriver, driverRead = ProjectSettingsHandler.RuntimeLoggerSourceDriverRead, driverWrite = ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite;
                // allDrivers ends true only when the dictionary exists and every entry's list is
                // null or empty, that is, when no single driver is selected. A null dictionary
                // sets it false.
                bool allDrivers = true;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured != null)
                {
                    foreach (KeyValuePair<string, List<string>> keyVal in ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured)
                    {
                        if (keyVal.Value != null && keyVal.Value.Count > 0)
                        {
                            allDrivers = false;
                            break;
                        }
                    }
                }
                else
                    allDrivers = false;

                // Example: all three flags off and a dictionary of {"a": []} gives allDrivers
                // true, so the result is false.
                if (!driver && !driverRead && !driverWrite && allDrivers)
                    return false; // everything is turned off, we can disable single drivers and for all of them too

                // A null dictionary is the marker the setter writes for "every driver", so it is
                // reported as true without counting files.
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null)
                    return true; // all are configured - we don't check for all available drivers because if new ones are added we would set SourceAll to false thus disabling single or all drivers enabled

                // Sums the entries across all lists; null lists are skipped. Example: {"a": [x,
                // y], "b": null} gives 2.
                int allCount = 0;
                foreach (KeyValuePair<string, List<string>> keyVal in ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured)
                {
                    if (keyVal.Value != null)
                        allCount += keyVal.Value.Count;
                }
                // Searches Paths.DriverPath and all of its subfolders for *.drv files.
                // Directory.GetFiles throws if that folder does not exist.
                string[] drivers = Directory.GetFiles(Paths.DriverPath, "*.drv", SearchOption.AllDirectories);
                // Example: 2 configured entries, 2 .drv files and all three flags true gives true.
                // If any one flag is false, or 3 files exist, the check falls through to null.
                if (allCount == drivers.Length && driver && driverRead && driverWrite)
                    return true;

                // Null is the mixed result, meaning some but not all driver sources are enabled.
                return null;
            }
            set
            {
                bool val;
                // A null value flips the current summary. For example, a current true becomes
                // false, and a current null becomes false, because the getter is re-evaluated here
                // before any setting changes.
                if (value == null)
                    val = SourceDriverAll != null ? !(bool)SourceDriverAll : false;
                else
                    val = (bool)value;
                ProjectSettingsHandler.RuntimeLoggerSourceDriver = val;
                ProjectSettingsHandler.RuntimeLoggerSourceDriverRead = val;
                ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite = val;

                // True stores null as the all-drivers marker, which the getter answers before
                // counting files. False stores an empty dictionary, which with the flags off makes
                // the getter return false.
                if (val)
                    ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured = null; // mark it as ALL drivers configured
                else
                    ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured = new Dictionary<string,List<string>>(); // no drivers configured

                // SourceAll is re-notified only when drivers were switched on. The individual
                // driver properties are always notified, because their values were changed here
                // without their setters.
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriver)
                    SetChanged("SourceAll");
                SetChanged("SourceDriverAll");
                SetChanged("SourceDriver");
                SetChanged("SourceDriverRead");
                SetChanged("SourceDriverWrite");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Plain driver flag. Changing it does not raise SourceDriverAll, so that summary is
        /// refreshed only when something else notifies it.
        /// </summary>
        public bool SourceDriver
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceDriver;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceDriver = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriver)
                    SetChanged("SourceAll");
                SetChanged("SourceDriver");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification as SourceDriver, keyed on the stored driver read
        /// flag.
        /// </summary>
        public bool SourceDriverRead
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverRead;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceDriverRead = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriverRead)
                    SetChanged("SourceAll");
                SetChanged("SourceDriverRead");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification as SourceDriver, keyed on the stored driver
        /// write flag.
        /// </summary>
        public bool SourceDriverWrite
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite)
                    SetChanged("SourceAll");
                SetChanged("SourceDriverWrite");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// SourceDriverAll neither reads nor writes this flag, so it stays as set when all drivers
        /// are toggled.
        /// </summary>
        public bool SourceDriverProtocolAnalyzer
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer)
                    SetChanged("SourceAll");
                SetChanged("SourceDriverProtocolAnalyzer");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification pattern, for the OPC read source.
        /// </summary>
        public bool SourceOPCRead
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceOPCRead;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOPCRead = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceOPCRead)
                    SetChanged("SourceAll");
                SetChanged("SourceOPCRead");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification pattern, for the OPC write source.
        /// </summary>
        public bool SourceOPCWrite
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite)
                    SetChanged("SourceAll");
                SetChanged("SourceOPCWrite");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification pattern, for the trigger source.
        /// </summary>
        public bool SourceTrigger
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceTrigger;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceTrigger = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceTrigger)
                    SetChanged("SourceAll");
                SetChanged("SourceTrigger");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }

        /// <summary>
        /// Same conditional SourceAll notification pattern, for the user message source.
        /// </summary>
        public bool SourceUserMessage
        {
            get
            {
                return ProjectSettingsHandler.RuntimeLoggerSourceUserMessage;
            }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceUserMessage = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceUserMessage)
                    SetChanged("SourceAll");
                SetChanged("SourceUserMessage");
                UpdateRuntimeLoggerDelegate del = runtimeLoggerUpdate;
                if (del != null) del();
            }
        }
    }
}
