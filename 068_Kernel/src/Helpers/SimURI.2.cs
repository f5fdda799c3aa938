/*
 * Holds the settings of a simulated data source on top of a communication URI, as colon-separated
 * fields in the inherited Group and Item strings. Group carries the simulation type name at
 * position 0 and the sample count at position 1. Item carries the frequency at position 0 and the
 * linear-return and paused flags at positions 1 and 2. SamplesString and FrequencyString check
 * typed text against each other through a shared period-to-samples ratio, set Error, and write the
 * number into Group or Item only when no error results.
 */
using ConfigSuite;
using ConfigSuite.DriverModel;
using ConfigSuite.Helpers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.State;
using Kernel.Validation;
using ConfigSuite.ProtocolModel;
using ServiceCommonTypes;
using System;
using System.Text.RegularExpressions;
using ConfigSuite.DAOModel;

namespace Kernel.Helpers
{
    public class SimURI : CommURI,ISimURI
    {
        #region PRIVATE ATTRIBUTES
        /// <summary>
        /// Message from the last text validation; null or empty means the last entry was accepted,
        /// which BorderThickness turns into 0.
        /// </summary>
        private string _error;
        /// <summary>
        /// Text last typed for the sample count, kept even when it failed validation so the entry
        /// stays as entered.
        /// </summary>
        private string _samplesValue = "";
        /// <summary>
        /// Cache of the sample count, refreshed on each Samples read; the Samples setter compares
        /// against it.
        /// </summary>
        private int _samples;
        /// <summary>
        /// Text last typed for the frequency, kept even when invalid, like _samplesValue.
        /// </summary>
        private string _frequencyValue = "";
        /// <summary>
        /// Cache of the frequency, refreshed on each Frequency read and compared by the Frequency
        /// setter.
        /// </summary>
        private int _frequency;
        #endregion

        public SimURI(string uri)
            : base(uri)
        {
            // Runs after the base constructor, so Samples and Frequency here come from the parsed
            // URI or their defaults of 10 and 10000.
            _samplesValue = Samples.ToString();
            _frequencyValue = Frequency.ToString();
        }

        #region SIMULATION PROPERTIES
        public enum SimulationType { Linear, Sine, RandomNumbers };

        /// <summary>
        /// Simulation Type
        /// </summary>
        public SimulationType SimType
        {
            get
            {
                string element = StringLine.GetElement(Group, 0, ':');
                // An empty first Group field means Linear; a name that is not a SimulationType
                // member makes Enum.Parse throw.
                return string.IsNullOrEmpty(element) ? SimulationType.Linear : (SimulationType)Enum.Parse(typeof(SimulationType), element);
            }

            set
            {
                if (SimType == value) return;

                // The old Group is copied before it is overwritten, so the previous type name can
                // still be read after the switch.
                string oldElements = Group;
                Group = StringLine.SetElement(Group, 0, value.ToString(), ':');
                string oldName = oldElements.Split(':')[0];

                // Leaving RandomNumbers restores the defaults of 10000 and 10 in both the cached
                // properties and the Item and Group strings, since the Frequency and Samples
                // setters change only their caches.
                if (oldName == SimulationType.RandomNumbers.ToString())
                {
                    Frequency = 10000;
                    Samples = 10;
                    Item = StringLine.SetElementInt(Item, 0, 10000, ':');
                    Group = StringLine.SetElementInt(Group, 1, 10, ':');
                }

                SetChanged("SimType");
            }
        }

        /// <summary>
        /// Aux. property for showing border form error marking
        /// </summary>
        public int BorderThickness
        {
            get { return String.IsNullOrEmpty(_error) ? 0 : 1; }
        }

        /// <summary>
        /// Error notification
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Error
        {
            get { return _error; }

            set
            {
                if (_error == value) return;// Quiet return

                _error = value;
                SetChanged("Error");
            }
        }

        /// <summary>
        /// Number of samples as entered text, validated before it is applied
        /// </summary>
        public string SamplesString
        {
            get { return _samplesValue; }
            set
            {
                int samples;
                if (RegularExpressions.NumericSintax.IsMatch(value))
                {
                    //VALIDAR...
                    if (int.TryParse(value, out samples))
                    {
                        // EVALUACION...
                        if (samples >= 3)
                        {
                            // Integer division: with Frequency 10000, 20 samples give 500 and
                            // pass, while 21 give 476 and fail.
                            if (Frequency / samples >= 500)
                            {
                                Error = null;
                            }
                            else
                            {
                                Error = string.Format(StringTable.Communication_Ratio_PeriodSamples_Error, 500);
                            }
                        }
                        else
                        {
                            Error = string.Format(StringTable.Communication_SineSamples_Error, 3);
                        }

                        // The value is compared with the stored text, so typing the same text
                        // again sets Error but raises no change for either field.
                        if (SamplesString != value)
                        {
                            _samplesValue = value;
                            if (string.IsNullOrEmpty(Error))
                            {
                                // Group is written only when the count passed every check; invalid
                                // text is kept in _samplesValue but never reaches Group.
                                Samples = samples;
                                Group = StringLine.SetElementInt(Group, 1, samples, ':');
                            }
                            else
                            {
                                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                            }
                            SetChanged("SamplesString");
                            // FrequencyString is raised too, because the ratio check ties the two
                            // fields and a new sample count can make the frequency valid or
                            // invalid.
                            SetChanged("FrequencyString");
                        }
                    }
                    else
                    {
                        // Digits that pass the syntax check but fail int.TryParse, such as a value
                        // above int.MaxValue, land here.
                        Error = StringTable.Communication_Ratio_InvalidMaxValue;
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                    }
                }
                else if (string.IsNullOrEmpty(value))
                {
                    Error = StringTable.Communication_Ratio_UndefinedValue;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                }
                else
                {
                    Error = StringTable.Communication_Ratio_InvalidSyntax;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                }
                // Raised on every path, so the border follows Error whether the text was accepted
                // or rejected.
                SetChanged("BorderThickness");
            }
        }

        /// <summary>
        /// Number of samples for simulation data
        /// </summary>
        public int Samples
        {
            get
            {
                _samples = StringLine.GetElementInt(Group, 1, ':');
                // A missing or zero second Group field reads as 10 samples.
                if (_samples == 0)
                {
                    _samples = 10; // DEFAULT VALUE FOR PULSE SAMPLES.
                }
                return _samples;
            }

            set
            {
                // Only the cache and the change notification are updated; callers must write Group
                // themselves, as SamplesString and SimType do.
                if (_samples == value) return;

                _samples = value;
                SetChanged("Samples");
            }
        }

        /// <summary>
        /// Simulation data frequency in milliseconds
        /// </summary>
        public string FrequencyString
        {
            get { return _frequencyValue; }
            set
            {
                int frequency;
                if (RegularExpressions.NumericSintax.IsMatch(value))
                {
                    if (int.TryParse(value, out frequency))
                    {
                        // Random numbers need only a frequency of at least 500 and ignore the
                        // sample count.
                        if (SimType == SimulationType.RandomNumbers)
                        {
                            if (frequency >= 500)
                            {
                                Error = null;
                            }
                            else
                            {
                                Error = string.Format(StringTable.Communication_RandomFrequency_Error, 500);
                            }
                        }
                        else if (frequency >= 1)
                        {
                            // For Linear and Sine, 5000 with 10 samples gives 500 and passes,
                            // while 4999 gives 499 and fails.
                            if (frequency / Samples >= 500)
                            {
                                Error = null;
                            }
                            else
                            {
                                Error = string.Format(StringTable.Communication_Ratio_PeriodSamples_Error, 500);
                            }
                        }
                        else
                        {
                            // Reached for zero or negative frequencies outside RandomNumbers mode.
                            Error = StringTable.Communication_Ratio_InvalidValue;
                        }

                        if (FrequencyString != value)
                        {
                            _frequencyValue = value;
                            if (string.IsNullOrEmpty(Error))
                            {
                                Frequency = frequency;
                                // Item is written only when no error was set, matching how
                                // SamplesString writes Group.
                                Item = StringLine.SetElementInt(Item, 0, frequency, ':');
                            }
                            else
                            {
                                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                            }
                            SetChanged("FrequencyString");
                            SetChanged("SamplesString");
                        }
                    }
                    else
                    {
                        Error = StringTable.Communication_Ratio_InvalidMaxValue;
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                    }
                }
                else if (string.IsNullOrEmpty(value))
                {
                    Error = StringTable.Communication_Ratio_UndefinedValue;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                }
                else
                {
                    Error = StringTable.Communication_Ratio_InvalidSyntax;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Error);
                }
                SetChanged("BorderThickness");
            }
        }

        /// <summary>
        /// Simulation data frequency in milliseconds
        /// </summary>
        public int Frequency
        {
            get
            {
                _frequency = StringLine.GetElementInt(Item, 0, ':');
                // A missing or zero first Item field reads as 10000.
                if (_frequency == 0)
                {
                    _frequency = 10000;
                }

                return _frequency;
            }

            set
            {
                if (_frequency == value)
                {
                    return;
                }

                _frequency = value;

                SetChanged("Frequency");
            }
        }

        public bool ApplyLinearReturn
        {
            // Any positive integer in the second Item field counts as true.
            get { return StringLine.GetElementInt(Item, 1, ':') > 0; }
            set
            {
                // The field is written even when unchanged, which normalizes any positive stored
                // value to 1, but the notification fires only on a real change.
                bool changed = ApplyLinearReturn != value;

                Item = StringLine.SetElementInt(Item, 1, value ? 1 : 0, ':');

                if (!changed) return;

                SetChanged("ApplyLinearReturn");
            }
        }

        public bool Paused

        {
            // Third Item field; any positive integer means paused.
            get { return StringLine.GetElementInt(Item, 2, ':') > 0; }
            set
            {
                bool changed = Paused != value;

                Item = StringLine.SetElementInt(Item, 2, value ? 1 : 0, ':');

                if (!changed) return;

                SetChanged("Paused");
            }
        }

        #endregion
    }
}
