/*
 * Checks a chart configuration's properties for consistency and reports the result through
 * IsValid, which reads the stored values through GetValue. The object counts as valid until
 * IsReadyForValidation holds. After that, the first failing check returns false.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "PropChartConfig", Namespace = "Editors.PropertyObjects")]
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        #region Validation

        /// <summary>
        /// Indicates whether the object is ready for validation.
        /// </summary>
        protected override bool IsReadyForValidation
        {
            // An editor must be attached, and validation is held back only while that editor is
            // both compiling and default.
            get { return (Editor != null) && ((Editor.IsCompiling == false) || (Editor.IsDefault == false)); }
        }

        /// <summary>
        /// Indicates whether the configuration is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Until the object is ready it counts as valid, so no errors are reported before
                // an editor is attached.
                if (this.IsReadyForValidation == false)
                    return true;

                if (string.IsNullOrWhiteSpace(GetValue<string>(nameof(Name))))
                    return false;

                // Screenshot name, timer, limit and path are checked only while screenshots are
                // active. The timer must be positive, but the limit may be zero.
                if (GetValue<bool>(nameof(IsScreenshotActive)))
                {
                    if (string.IsNullOrWhiteSpace(GetValue<string>(nameof(ScreenshotName))))
                        return false;

                    if (GetValue<int>(nameof(ScreenshotTimer)) <= 0)
                        return false;

                    if (GetValue<int>("ScreenshotLimit") < 0)
                        return false;

                    ScreenshotPath = Regex.Replace(ScreenshotPath, @"[\\/]+", @"\");

                    if (string.IsNullOrWhiteSpace(GetValue<string>(nameof(ScreenshotPath))))
                        return false;
                }

                if (GetValue<int>("ScreenshotMaxCountAll") < 0)
                    return false;

                // A non-empty program folder gets a trailing backslash, then the program name is
                // appended and resolved; "C:\Tools" with "snap.exe" must exist as
                // "C:\Tools\snap.exe".
                if (GetValue<string>("ScreenshotProgramExe") != string.Empty)
                {
                    string szPath = GetValue<string>("ScreenshotProgramExe");
                    if (szPath.EndsWith(@"\") == false)
                    {
                        szPath = $@"{szPath}\";
                    }
                    string szProgramName = Path.GetFullPath($"{szPath}{GetValue<string>("ScreenshotProgramName")}");
                    if (!File.Exists(szProgramName))
                    {
                        return false;
                    }
                }

                // An empty hidden window name fails only when the TXT option is selected.
                if(string.IsNullOrWhiteSpace(GetValue<string>("ScreenshotHiddenWindowName")))
                    if(GetValue<ScreenshotHiddenWindowName>("ScreenshotHiddenWindowNameSelect") == ScreenshotHiddenWindowName.TXT)
                        return false;

                if (ChartValues == null || ChartValues.Count== 0)
                    return false;

                // Any chart value whose read and write addresses are both empty or "0.0:0.0" has
                // no usable address and makes the whole configuration invalid.
                var oValues = ChartValues.Values.FirstOrDefault(oValue => (oValue.ReadAddress == string.Empty || oValue.ReadAddress == "0.0:0.0") && (oValue.WriteAddress == string.Empty || oValue.WriteAddress == "0.0:0.0"));
                if (oValues != null)
                    return false;

                var oChoxml = DataTemplate.Xaml.Replace("\"", "'");
                // Range checks apply only when the template lacks the custom chart marker. Both
                // bounds must parse as decimals and MinRange must be strictly below MaxRange, so
                // "0"/"100" passes and "100"/"100" fails.
                if (!oChoxml.Contains("CustomeClassChart:CustomChart"))
                {
                    if (string.IsNullOrWhiteSpace(MinRange))
                    {
                        return false;
                    }

                    if (!decimal.TryParse(MinRange, out _))
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(MaxRange))
                    {
                        return false;
                    }

                    if (!decimal.TryParse(MaxRange, out _))
                    {
                        return false;
                    }

                    if (Convert.ToDecimal(MinRange) >= Convert.ToDecimal(MaxRange))
                    {
                        return false;
                    }
                }

                // These interval settings may be zero but not negative.
                if (GetValue<int>("Count_Interval") < 0)
                {
                    return false;
                }

                if (GetValue<int>("Interval_U") < 0)
                {
                    return false;
                }

                if (GetValue<int>("Interval_L") < 0)
                {
                    return false;
                }
                
                return true;
            }
        }

        #endregion
    }
}
