/*
 * Validates and stores the settings of a simulated data source inside the colon-separated Group
 * and Item strings inherited from CommURI. Group holds the simulation type at element 0 and the
 * sample count at element 1, and Item holds the frequency, linear-return flag and pause flag at
 * elements 0, 1 and 2. The string setters check typed text, set Error, and write a value back into
 * Group or Item only when it passes. Change notifications for linked properties are raised
 * together so that a bound view updates its values and its error border in step.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers;

/// <summary>
/// Caches of the last typed text and of the last parsed numbers sit beside the Group and Item
/// strings, which remain the stored values.
/// </summary>
public class SimURI : CommURI, ISimURI
{
    #region Protected

    /// <summary>
    /// Data field of <see cref="Error"/>.
    /// </summary>
    private String mError;

    /// <summary>
    /// Data field of <see cref="SamplesString"/>.
    /// </summary>
    private String mSamples;

    /// <summary>
    /// Data field of <see cref="Samples"/>.
    /// </summary>
    private int mSamplesInt;

    /// <summary>
    /// Data field of <see cref="FrequencyString"/>.
    /// </summary>
    private string mFrequency;

    /// <summary>
    /// Data field of <see cref="Frequency"/>.
    /// </summary>
    private int mFrequencyInt;

    #endregion Protected

    /// <summary>
    /// Constructor using a uri string.
    /// </summary>
    /// <param name="uri">The uri to use.</param>
    public SimURI(string uri)
        : base(uri)
    {
        // The text fields are cleared first, then filled from the numeric getters, which fall back
        // to 10 samples and 10000 frequency when Group or Item lack those elements.
        mSamples = "";
        mFrequency = "";

        mSamples = Samples + "";
        mFrequency = Frequency + "";
    }

    /// <summary>
    /// Gets or sets the simulation type.
    /// </summary>
    public SimulationType SimType
    {
        get
        {
            // Element 0 of Group is read as the simulation type name; Enum.Parse throws for a name
            // that is not a SimulationType member.
            string type = StringLine.GetElement(Group, 0, ':');

            if (type == null || type.Length == 0)
                return SimulationType.Linear;

            return (SimulationType)Enum.Parse(typeof(SimulationType), type);
        }

        set
        {
            // Setting the current type does nothing, so no change notification is raised.
            if (SimType == value)
                return;

            string previous = Group;
            Group = StringLine.SetElement(Group, 0, value.ToString(), ':');

            // Leaving RandomNumbers resets the stored counts to 10000 and 10, a ratio of 1000 that
            // meets the 500 minimum. RandomNumbers only checks frequency, so its old values may
            // break the ratio rule.
            if (previous.Split(':')[0] == SimulationType.RandomNumbers.ToString())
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
    /// Gets the border thickness.
    /// </summary>
    public int BorderThickness => String.IsNullOrEmpty(Error) ? 0 : 1;

    #region ISimURI Members

    /// <summary>
	/// Gets or sets the value of the 
	/// <see cref="Error"/> property.
	/// </summary>
	[Browsable(false)]
    public string Error { get => mError;
        set
        {
            if (mError == value) return;
            mError = value;
            SetChanged("Error");
        }

    }

    /// <summary>
    /// Gets or sets the number of samples as a string.
    /// </summary>
    public string SamplesString
    {
        get
        {
            return mSamples;
        }

        set
        {
            int v = 0;

            // Checks run in order: syntax, Int32 parsing, a minimum of 3 samples, then a
            // frequency-to-samples ratio of at least 500. With Frequency 10000, 20 samples gives
            // 500 and passes, while 25 gives 400 and fails.
            if (RegularExpressions.NumericSintax.IsMatch(value))
            {
                if (Int32.TryParse(value, out v))
                {
                    if (v < 3)
                        Error = String.Format(StringTable.Communication_SineSamples_Error, 3);
                    else if ((Frequency / (double)v) < 500)
                        Error = String.Format(StringTable.Communication_Ratio_PeriodSamples_Error, 500);
                    else
                        Error = null;

                    // Error is refreshed before this comparison, so retyping the same text still
                    // updates the error state.
                    if (SamplesString != value)
                    {
                        // The typed text is kept even when invalid, so the field shows what was
                        // entered, but Group is written only when Error is empty.
                        mSamples = value;

                        if (String.IsNullOrEmpty(Error))
                        {
                            Samples = v;
                            Group = StringLine.SetElementInt(Group, 1, v, ':');
                        }
                        else
                        {
                            Logger.Log(LogLevel.MessageSeverity.Error, Error);
                        }

                        SetChanged("SamplesString");
                        // The ratio rule ties both fields together, so the frequency text is
                        // signalled as changed too.
                        SetChanged("FrequencyString");
                    }
                }
                else
                {
                    // Reached when the text passes the syntax check but Int32.TryParse rejects it,
                    // for example when it is too large for Int32.
                    Error = StringTable.Communication_Ratio_InvalidMaxValue;
                    Logger.Log(LogLevel.MessageSeverity.Error, Error);
                }
            }
            else if (String.IsNullOrEmpty(value))
            {
                Error = StringTable.Communication_Ratio_UndefinedValue;
                Logger.Log(LogLevel.MessageSeverity.Error, Error);
            }
            else
            {
                Error = StringTable.Communication_Ratio_InvalidSyntax;
                Logger.Log(LogLevel.MessageSeverity.Error, Error);
            }

            // Raised on every path because any branch above may have set or cleared Error.
            SetChanged("BorderThickness");

            return;
        }
    }

    /// <summary>
    /// Gets or sets the number of samples.
    /// </summary>
    public int Samples
    {
        get
        {
            // Each read reloads the cache from Group element 1, so the setter below compares
            // against the value last read.
            mSamplesInt = StringLine.GetElementInt(Group, 1, ':');

            if (mSamplesInt == 0)
                mSamplesInt = 10;

            return mSamplesInt;
        }
        // Only the cache changes here; callers write the value into Group themselves.
        set
        {
            if (mSamplesInt == value)
                return;

            mSamplesInt = value;
            SetChanged("Samples");
        }
    }

    /// <summary>
    /// Gets or sets the frequency value as a string.
    /// </summary>
    public string FrequencyString
    {
        get
        {
            return mFrequency;
        }

        set
        {
            int v = 0;

            if (RegularExpressions.NumericSintax.IsMatch(value))
            {
                if (Int32.TryParse(value, out v))
                {
                    // RandomNumbers sources need only a frequency of at least 500 and skip the
                    // ratio check, since samples play no part in them.
                    if (SimType == SimulationType.RandomNumbers)
                    {
                        if (v < 500)
                            Error = String.Format(StringTable.Communication_RandomFrequency_Error, 500);
                        else
                            Error = null;
                    }
                    else if (v < 1)
                        Error = StringTable.Communication_Ratio_InvalidValue;
                    else if ((v / (double)Samples) < 500)
                        Error = String.Format(StringTable.Communication_Ratio_PeriodSamples_Error, 500);
                    else
                        Error = null;

                    if (FrequencyString != value)
                    {
                        mFrequency = value;

                        if (String.IsNullOrEmpty(Error))
                        {
                            Frequency = v;
                            // Only a value that passes is written into Item element 0; the typed
                            // text in mFrequency is kept either way.
                            Item = StringLine.SetElementInt(Item, 0, v, ':');
                        }
                        else
                        {
                            Logger.Log(LogLevel.MessageSeverity.Error, Error);
                        }

                        SetChanged("FrequencyString");
                        // Signalled so a samples field that showed a ratio error can refresh
                        // against the new frequency.
                        SetChanged("SamplesString");
                    }
                }
                else
                {
                    Error = StringTable.Communication_Ratio_InvalidMaxValue;
                    Logger.Log(LogLevel.MessageSeverity.Error, Error);
                }
            }
            else if (String.IsNullOrEmpty(value))
            {
                Error = StringTable.Communication_Ratio_UndefinedValue;
                Logger.Log(LogLevel.MessageSeverity.Error, Error);
            }
            else
            {
                Error = StringTable.Communication_Ratio_InvalidSyntax;
                Logger.Log(LogLevel.MessageSeverity.Error, Error);
            }

            SetChanged("BorderThickness");

            return;
        }
    }

    /// <summary>
    /// Gets or sets the <see cref="Frequency"/>.
    /// </summary>
    public int Frequency
    {
        get
        {
            // Zero, including a missing element, falls back to 10000.
            mFrequencyInt = StringLine.GetElementInt(Item, 0, ':');

            if (mFrequencyInt == 0)
                mFrequencyInt = 10000;

            return mFrequencyInt;
        }
        set
        {
            // Like Samples, this only updates the cache and raises a notification; Item is written
            // by FrequencyString or SimType.
            if (mFrequencyInt == value)
                return;

            mFrequencyInt = value;
            SetChanged("Frequency");
        }
    }

    /// <summary>
    /// Gets or sets the applying linear return.
    /// </summary>
    public bool ApplyLinearReturn
    {
        get
        {
            // Any positive number in Item element 1 counts as true.
            return StringLine.GetElementInt(Item, 1, ':') > 0;
        }
        set
        {
            bool changed = (ApplyLinearReturn != value);

            // The flag is written even when unchanged, so Item is normalised to 1 or 0, but a
            // notification is raised only on a real change.
            Item = StringLine.SetElementInt(Item, 1, value ? 1 : 0, ':');

            if (!changed)
                return;

            SetChanged("ApplyLinearReturn");
        }
    }

    /// <summary>
    /// Gets or sets the pause action.
    /// </summary>
    public bool Paused
    {
        get
        {
            // Element 2 of Item holds the pause flag, read as true when positive.
            return StringLine.GetElementInt(Item, 2, ':') > 0;
        }
        set
        {
            bool changed = (Paused != value);

            // As with ApplyLinearReturn, the element is always rewritten and the notification
            // depends on the value captured before the write.
            Item = StringLine.SetElementInt(Item, 2, value ? 1 : 0, ':');

            if (changed)
                SetChanged("Paused");

            return;
        }
    }
    #endregion ISimURI Members
}
