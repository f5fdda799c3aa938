/*
 * Holds one C# method body and its JavaScript translation, and turns C# text into JavaScript
 * through plain string substitution. The constructor stores the function name and C# body with
 * every "ILogicalUnit" swapped for "object". GetCsMethod wraps name, return type and body in one
 * of two C# templates. ThreatJsCode sends a code string through a fixed chain of rewriting passes,
 * some gated by substring checks and some always run, and then may log a warning. The private
 * dictionary builders give other passes of this partial class old-to-new substring pairs, many
 * carrying bracketed markers that these builders leave unexpanded.
 */
using System.Collections.Generic;

namespace WPFHelpers.Compilers
{
    /// <summary>
    /// Simple object that holds both the Cs (C#) & Js (JavaScript) Code <see cref="string"/>
    /// Plus a few functionalities (usually for Cs convertion, like Cs fct to Js fct creation).
    /// </summary>
    public partial class CsToJsObject
        : System.IDisposable
    {
        /// <summary>
        /// Field for <see cref="FunctionName"/> property
        /// </summary>
        private string _FunctionName;

        /// <summary>
        /// Gets the optional name of the function.
        /// </summary>
        public string FunctionName
        {
            // The property has no setter, so the function name can only be set through a
            // constructor.
            get { return this._FunctionName; }
        }

        /// <summary>
        /// Field for <see cref="CsCode"/> property
        /// </summary>
        private string _CsCode;

        /// <summary>
        /// Gets/sets the C# Code <see cref="string"/>.
        /// </summary>
        public string CsCode
        {
            // Unlike the constructor, this setter stores the value as given and does not replace
            // "ILogicalUnit" with "object".
            get { return this._CsCode; }
            set { this._CsCode = value; }
        }

        /// <summary>
        /// Field for <see cref="JsCode"/> property
        /// </summary>
        private string _JsCode;

        /// <summary>
        /// Gets/sets the JavaScript Code <see cref="string"/>.
        /// </summary>
        public string JsCode
        {
            // Both constructors start this as an empty string, so it stays empty until a caller
            // assigns the translated code.
            get { return this._JsCode; }
            set { this._JsCode = value; }
        }

        /// <summary>
        /// Field for <see cref="CanAssingValueToTag"/> property
        /// </summary>
        private bool _CanAssingValueToTag;

        /// <summary>
        /// Gets/sets if can assing a value to tag or not.
        /// </summary>
        public bool CanAssingValueToTag
        {
            get { return this._CanAssingValueToTag; }
            set { this._CanAssingValueToTag = value; }
        }

        /// <summary>
        /// Field for <see cref="MethodType"/> property
        /// </summary>
        private string _MethodType;

        /// <summary>
        /// Gets/sets the type of the method.
        /// </summary>
        public string MethodType
        {
            get { return this._MethodType; }
            set { this._MethodType = value; }
        }

        /// <summary>
        /// Tells if the instance has been disposed.
        /// </summary>
        private bool _IsDisposed;

        /// <summary>
        /// Creates a new instance of the <see cref="CsToJsObject"/> class.
        /// </summary>
        public CsToJsObject()
        {
            // Setting every string field to "" instead of leaving it null lets GetCsMethod call
            // EndsWith on the name without throwing; with the empty name it picks the first
            // template. CanAssingValueToTag keeps the bool default, false.
            this._FunctionName = "";
            this._CsCode = "";
            this._JsCode = "";
            this._MethodType = "";
        }

        /// <summary>
        /// Creates a new instance of the <see cref="CsToJsObject"/> class with the given values.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="csCode">The C# Code <see cref="string"/>.</param>
        /// <param name="canAssingValueToTag">Set to <c>true</c> if can assing the short code value to tag.</param>
        /// <param name="methodType">Type of the method.</param>
        public CsToJsObject(string functionName, string csCode, bool canAssingValueToTag = false, string methodType = "void")
        {
            // JsCode always starts empty here too; only the C# side is filled in by this
            // constructor.
            this._JsCode = "";
            // Replace swaps every occurrence, so "Run(ILogicalUnit u, ILogicalUnit v)" becomes
            // "Run(object u, object v)". Both functionName and csCode must be non-null, since
            // Replace is called on them directly.
            this._FunctionName = functionName.Replace("ILogicalUnit", "object");
            this._CsCode = csCode.Replace("ILogicalUnit", "object");
            this._CanAssingValueToTag = canAssingValueToTag;
            // With the parameter default, a name and body alone give a method typed "void".
            this._MethodType = methodType;
        }

        /// <summary>
        /// Gets a cs C# method <see cref="string.Format"/>ed with the values of <see cref="MethodType"/>, <see cref="_FunctionName"/> & <see cref="CsCode"/>.
        /// </summary>
        /// <returns>C# method code <see cref="string"/></returns>
        public string GetCsMethod()
        {
            // A name that already ends with ")", such as "Init(int count)", carries its own
            // parameter list and takes the second template. A bare name such as "Init" takes the
            // first. EndsWith(string) here follows the current culture's comparison rules.
            if (this._FunctionName.EndsWith(")"))
            {
                // The format arguments are, in order, return type {0}, name {1} and body {2}. Both
                // templates must use these slot numbers, or string.Format puts values in the wrong
                // place or throws on a missing index.
                return string.Format(CsToJs.csModuleMethosTemplate2, this.MethodType, this._FunctionName, this._CsCode);
            }
            else
            {
                // Same argument order as the other branch; only the template differs.
                return string.Format(CsToJs.csModuleMethosTemplate1, this.MethodType, this._FunctionName, this._CsCode);
            }
        }

        /// <summary>
        /// Gets a Js code <see cref="string"/> threated, specially for some defined code cases.
        /// </summary>
        /// <param name="code">Code to go threat.</param>
        /// <param name="TemplateChildrenWebNames">The <see cref="System.Collections.Generic.Dictionary{string, string}"/> or null.</param>
        /// <param name="functionName">Optional debugging value.</param>
        /// <returns>A clone of <paramref name="code"/> <see cref="string"/> that has been treated for specified Cs to Js code exceptions cases.</returns>
        public string ThreatJsCode(string code, Dictionary<string, string> TemplateChildrenWebNames = null, string functionName = "")
        {
            // String treatment & operators treatment
            code = this.JSCodeDeclaringTreatment(code);
            // String.Contains(string) is an ordinal, case-sensitive check, so lowercase "datetime"
            // does not trigger this pass. Longer names such as "DateTimePicker" do, because they
            // contain "DateTime".
            if (code.Contains("DateTime") || code.Contains("Date."))
            {
                // Every gated pass below tests the code as it stands after the earlier passes, so
                // text produced by one pass can trigger or skip a later one.
                code = this.JSCodeDateTreatment(code);
            }

            // The helper repeats this same check itself, so calling it without the guard gives the
            // same result.
            if (code.Contains("System.TimeSpan.FromSeconds")) { code = this.JSTimeSpanFromSeconds(code); }

            // Both spellings are checked, so the pass runs on C#-style "ToString" and on text
            // already in the JavaScript "toString" form.
            if (code.Contains("toString") || code.Contains("ToString"))
            {
                code = this.JSCodeConvertTreatment(code);
            }

            // "File." also occurs inside names like "SVFile.", so code that already uses SVFile
            // calls also enters this pass.
            if (code.Contains("File.") || code.Contains("Directory."))
            {
                code = this.JSCodeSystemIOTreatment(code);
            }

            if (code.Contains("System.Net."))
            {
                code = this.JSCodeSystemNetTreatment(code);
            }

            if (code.Contains("SVDBConnection"))
            {
                // This is a plain substring swap, so any longer name that contains the token
                // changes too, for example "SVDBConnectionPool" becomes "SVDatabasePool".
                code = code.Replace("SVDBConnection", "SVDatabase");
            }

            if (code.Contains("new Date") || code.Contains("FormatDate"))
            {
                // This pass needs both conditions: a "new Date" or "FormatDate" token and a
                // lowercase "toString", possibly produced by the earlier passes.
                if (code.Contains("toString"))
                {
                    code = this.JSCodeDateToStringTreatment(code);
                }
            }

            // Each call is renamed and its argument list kept as is, for example
            // "System.Decimal.Parse(s)" becomes "parseFloat(s)".
            if (code.Contains("System.Decimal.Parse")) { code = code.Replace("System.Decimal.Parse", "parseFloat"); }
            if (code.Contains("System.Boolean.Parse")) { code = code.Replace("System.Boolean.Parse", "ParseBoolean"); }

            // From here on the passes run on every call with no substring gate.
            code = this.JSCodeDialogResultTreatment(code);
            code = this.JSCodeListTreatment(code);
            // The caller's name dictionary, which may be null, goes to the operators pass together
            // with a false flag.
            code = this.JSCodeOperatorsTreatment(code, TemplateChildrenWebNames, false);

            code = this.JSCodeForeachTreatment(code);
            // The declaring pass runs a second time, now on the output of the foreach pass, since
            // its first run happened before that pass existed in the text.
            code = this.JSCodeDeclaringTreatment(code);

            // Only these four exact spellings count as a declaration of "index"; a form such as
            // "var  index" with two spaces, or "let index", does not match.
            if (code.Contains("var index ") || code.Contains("var index=") || code.Contains("var index,") || code.Contains("var index;"))
            {
                code = RemoveSpecificStringFromCode("indexMTV", code, "index");
            }
            // Logging does not change the code, so the string returned is the one produced by the
            // last rewriting step.
            this.WriteToLogIfFunctionNameContainsSpecificGroup(code, functionName);

            return code;
        }

        /// <summary>
        /// Logs a warning when the code uses a function that is not supported on the web.
        /// </summary>
        private void WriteToLogIfFunctionNameContainsSpecificGroup(string code, string functionName)
        {
            // An ordinal substring test; one warning is logged per call no matter how many times
            // the call appears in the code.
            if (code.Contains("SVDrivers.BrowseItem("))
            {
                // The literal "SVDrivers.BrowseItem()" fills slot {0} of the localized message,
                // and functionName, which ThreatJsCode defaults to "", is passed with the message
                // data.
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.WebFunction_NotSupported, "SVDrivers.BrowseItem()"), functionName));
                return;
            }
            return;
        }

        /// <summary>
        /// Gets the non replaced string <see cref="System.Collections.Generic.Dictionary{string, string}"/>.
        /// </summary>
        /// <returns>New instance of <see cref="System.Collections.Generic.Dictionary{string, string}"/></returns>
        private Dictionary<string, string> getTimeReplacementDictionary()
        {
            // A new dictionary is built on every call, so a caller may change it without affecting
            // later calls. The collection initializer calls Add for each pair, so a repeated key
            // would throw ArgumentException when the dictionary is built. Where one key contains
            // another, such as "new DateTime()." before "new DateTime()" before "new DateTime("
            // before "new DateTime", the more specific form is listed first. Some values hold {0}
            // slots and bracketed markers such as [R], [TDV], [P] and [F], which this method does
            // not fill. The DateTimePickerFormat entries turn the enum members into bare numeric
            // literals.
            return new Dictionary<string, string>
            {
                #region DateTime

                { "$$DateTime", "" }, { ".ctor", "" },
                { "System.DateTime", "DateTime" },
                { "System.Convert.ToDate(", "FormatDate(" },
                { "System.Convert.ToDateTime(", "ParseDateExact(" },
                { "System.Convert.ToDateTime$", "ParseDateExact$" },
                { "Convert.ToDate(", "FormatDate(" },
                { "Convert.ToDateTime(", "FormatDate(" },
                { "ToDate(", "FormatDate(" },
                { "ToDateTime(", "FormatDate(" },
                { "DateTime.get_Now();", "ReformatDate(new Date(), \"\");" },
                { "DateTime.Now;", "ReformatDate(new Date(), \"\");" },
                { " = DateTime.get_Now().", " = (ReformatDate(new Date(), \"\"))." },
                { " = DateTime.Now.", " = (ReformatDate(new Date(), \"\"))." },
                { "DateTime.get_MaxValue", "3155378975999999999" },
                { "DateTime.MaxValue", "3155378975999999999" },
                { "DateTime.get_MinValue", "0" },
                { "DateTime.MinValue", "0" },
                { "new DateTime().", "ReformatDate(new Date(1000, 0, 1, 0, 0, 0, 0), \"\"); {0} = {0}." },
                { "new DateTime()", "ReformatDate(new Date(1000, 0, 1, 0, 0, 0, 0), \"\")" },
                { "new DateTime(", "ReformatDate(new Date([M][F)]" },
                { "Date.Date_formatFR", "ReformatDate_FR" },

                { ".Date", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDate() + \"/\" + (new Date(ThreatVarToJSDate(([TDV]))).getMonth() + 1) + \"/\" + new Date(ThreatVarToJSDate(([TDV]))).getFullYear() + \" 12:00:00 AM\"" },
                { ".Day", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDate()" },
                { ".DayOfWeek", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDay()" },
                { ".Hour", "[R]new Date(ThreatVarToJSDate(([TDV]))).getHours()" },
                { ".Millisecond", "[R]new Date(ThreatVarToJSDate(([TDV]))).getMilliseconds()" },
                { ".Minute", "[R]new Date(ThreatVarToJSDate(([TDV]))).getMinutes()" },
                { ".Month", "[R](new Date(ThreatVarToJSDate(([TDV]))).getMonth() + 1)" },
                { ".Second", "[R]new Date(ThreatVarToJSDate(([TDV]))).getSeconds()" },
                { ".Year", "[R]new Date(ThreatVarToJSDate(([TDV]))).getFullYear()" },

                { ".get_Date()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDate() + \"/\" + (new Date(ThreatVarToJSDate(([TDV]))).getMonth() + 1) + \"/\" + new Date(ThreatVarToJSDate(([TDV]))).getFullYear() + \" 12:00:00 AM\"" },
                { ".get_Day()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDate()" },
                { ".get_DayOfWeek()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getDay()" },
                { ".get_Hour()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getHours()" },
                { ".get_Millisecond()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getMilliseconds()" },
                { ".get_Minute()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getMinutes()" },
                { ".get_Month()", "[R](new Date(ThreatVarToJSDate(([TDV]))).getMonth() + 1)" },
                { ".get_Second()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getSeconds()" },
                { ".get_Year()", "[R]new Date(ThreatVarToJSDate(([TDV]))).getFullYear()" },

                { ".get_TimeOfDay()", "[R](new Date(ThreatVarToJSDate(([TDV]))).getHours() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getMinutes() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getSeconds() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getMilliseconds())" },
                { ".TimeOfDay", "[R](new Date(ThreatVarToJSDate(([TDV]))).getHours() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getMinutes() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getSeconds() + \":\" + new Date(ThreatVarToJSDate(([TDV]))).getMilliseconds())" },
                { ".AddDays(", "[R]DateTime_AddDays([TDV], " },
                { ".AddHours(", "[R]DateTime_AddHours([TDV], " },
                { ".AddMilliseconds(", "[R]DateTime_AddMilliseconds([TDV], " },
                { ".AddMinutes(", "[R]DateTime_AddMinutes([TDV], " },
                { ".AddMonths(", "[R]DateTime_AddMonths([TDV], " },
                { ".AddSeconds(", "[R]DateTime_AddSeconds([TDV], " },
                { ".AddYears(", "[R]DateTime_AddYears([TDV], " },

                { ".Equals", " == " },
                { "DateTime.IsLeapYear(", "([P] % 4 == 0 ? ([P] % 100 != 0 ? true : ([P] % 400 == 0 ? true : false)) : false)[R)]" },
                { "DateTime.ParseExact$$", "ParseDateExact$$" },
                { "DateTime.Parse", "Date.parse[F]" },
                { "System.Windows.Forms.DateTimePickerFormat", "DateTimePickerFormat" },
                { "DateTimePickerFormat.Long", "1" },
                { "DateTimePickerFormat.Short", "2" },
                { "DateTimePickerFormat.Time", "4" },
                { "DateTimePickerFormat.Custom", "8" },
                { "new DateTime", "FormatDate" },
                { "DateTime(", "FormatDate(" },

                #endregion
            };
        }

        /// <summary>
        /// Gets the non replaced string <see cref="System.Collections.Generic.Dictionary{string, string}"/>.
        /// </summary>
        /// <returns>New instance of <see cref="System.Collections.Generic.Dictionary{string, string}"/></returns>
        private Dictionary<string, string> getRepDictionary()
        {
            // Built fresh on each call, so the culture entries read the current thread's culture
            // at that moment. For example, when the name is "fr-FR", the key
            // "System.Globalization.CultureInfo.CurrentCulture.Name" maps to the quoted literal
            // "\"fr-FR\"". The getter-call culture keys map to property-style text that is itself
            // a later key, so applying the pairs in listed order rewrites them in two steps into a
            // literal. The "SVString.Remove(", "SVString.Insert(", "SVDatabase." and "SVString."
            // entries map to placeholders that the last entries of the first region map back. In
            // listed order, this keeps those calls out of reach of the generic ".Remove(",
            // ".Insert(" and similar keys.
            return new Dictionary<string, string>
            {
                #region List , Dictionary

                { "SVString.Remove(", "{.REMOVEISAMETHODOFARRAYS}" },
                { "SVString.Insert(", "{.INSERTISAMETHODOFARRAYS}" },

                { "SVDatabase.", "SVDatabaseDOT" },
                { "SVString.", "SVStringDOT" },
                { "$$Object", "" }, { "$$Double", "" }, { "$$String", "" }, { "$$Single", "" }, { "$$Int32", "" }, { ".ctor", "" },

                { "new List<", "[][R)]" },
                { "new List <", "[][R)]" },
                { "new JSList(", "[][R)]" },
                { "new System.Collections.Generic.List(", "[][R)]" },
                { "new System.Collections.Generic.List<", "[][R)]" },
                { "new System.Collections.Generic.List$1(", "[][R)]" },
                { "System.Collections.Generic.List<", "var[R>]" },
                { "List<", "var[R>]" },
                { "List <", "var[R>]" },
                { "new System.Collections.Generic.Dictionary<", "new JSDictionary()[R)]" },
                { "new System.Collections.Generic.Dictionary$2(", "new JSDictionary()[R)]" },
                { "new Dictionary<", "new JSDictionary()[R)]" },
                { "System.Collections.Generic.Dictionary<", "var[R>]" },
                { "Dictionary<", "var[R>]" },
                { "System.Linq.Enumerable.Count$1$$IEnumerable$1", "[PI0][P1].length[R)][F]" },
                { ".Count()", ".length" },
                { ".Count", ".length" },
                { ".get_Count()", ".length" },

                { ".Add(", ".push(" },
                { ".AddRange(", ".concat(" },
                { ".Clear(", ".splice(0" },
                { ".Contains(", ".includes(" },
                { ".ForEach(", ".forEach(" },
                { ".GetRange(", ".slice(" },
                { ".IndexOf(", ".indexOf(" },
                { ".Insert(", ".splice([P0], 0, [P1][R)]" },
                { ".LastIndexOf(", ".lastIndexOf(" },
                { ".Remove(", " = {0}.filter(item => item !== [P0][R)]" },
                { ".RemoveAll(", ".splice(0" },
                { ".RemoveAt(", ".splice([P0], 1[R)]" },
                { ".Reverse(", ".reverse(" },
                { ".Sort(", ".sort(" },
                { ".ToArray(", "[R)]" },
                { ".get_Item(", "[[P)0]][R)]" },

                { "SVDatabaseDOT", "SVDatabase." },
                { "SVStringDOT", "SVString." },
                { "{.INSERTISAMETHODOFARRAYS}", "SVString.Insert(" },
                { "{.REMOVEISAMETHODOFARRAYS}", "SVString.Remove(" },

                #endregion
                #region DateTime

                { "new TimeSpan(", "moment.duration(" },
                { "new System.TimeSpan(", "moment.duration(" },
                { "TimeSpan ", "var " },
                { "Date.op_Subtraction(", "[P0] - [P1][R)+]" },

                { "DateTime.op_Subtraction(", "new Date([P0]) - new Date([P1])[R)+]" },
                { "DateTime.op_Subtraction$", "new Date([P0]) - new Date([P1])[R)+]$" },

                #endregion

                { "new System.Windows.", "\"\"[R)]" },
                { "System.Windows.", "var [R ]" },

                #region ToString/ToDate/ToDateTime/ Format/ Width

                { "SVString.Format(", "String.prototype.format(" },
                { "System.String.Format(", "String.prototype.format(" },
                { "String.Format(", "String.prototype.format(" },
                { "System.String.Width(", "String.prototype.width(" },
                { "String.Width(", "String.prototype.width(" },


                #region System.Globalization.CultureInfo.CuLture.get_Name().Insert(function)
                { "System.Globalization.CultureInfo.get_CurrentCulture().get_NumberFormat().get_NumberDecimalSeparator()", "System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator" },
                { "System.Globalization.CultureInfo.get_CurrentCulture().get_Name()", "System.Globalization.CultureInfo.CurrentCulture.Name" },
                { "System.Globalization.CultureInfo.get_CurrentCulture()", "System.Globalization.CultureInfo.CurrentCulture.Name" },
                
                { "System.Globalization.CultureInfo.get_InvariantCulture().get_NumberFormat().get_NumberDecimalSeparator()", "System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator" },
                { "System.Globalization.CultureInfo.get_InvariantCulture().get_Name()", "System.Globalization.CultureInfo.InvariantCulture.Name" },
                { "System.Globalization.CultureInfo.get_InvariantCulture()", "System.Globalization.CultureInfo.InvariantCulture.Name" },
                
                { "System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator", "\"" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "\"" },
                { "System.Globalization.CultureInfo.CurrentCulture.Name", "\"" + System.Globalization.CultureInfo.CurrentCulture.Name + "\"" },
                { "System.Globalization.CultureInfo.CurrentCulture", "\"" + System.Globalization.CultureInfo.CurrentCulture.Name + "\"" },
                
                { "System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator", "\"" + System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + "\"" },
                { "System.Globalization.CultureInfo.InvariantCulture.Name", "\"" + System.Globalization.CultureInfo.InvariantCulture.Name + "\"" },
                { "System.Globalization.CultureInfo.InvariantCulture", "\"" + System.Globalization.CultureInfo.InvariantCulture.Name + "\"" },
                #endregion
                #region Toolkit / Single / Cast
                { "System.Convert.ToString(", "[P0].toString([P1][R)]" }, 
                { "Kernel.Tag.ScriptVar.op_Implicit(", "[P0][R)+]" }, 
                { "System.Single.Parse(", "parseFloat(" },
                { "System.Single.Parse$$", "parseFloat$$" },
                { "Microsoft.Toolkit.HighPerformance.Helpers.BitHelper", "BitHelper" },
                { "BitHelper.IsBitSet(", "IsBitSet(" },
                #endregion

                #endregion

                #region Get/Set Properties

                { ".IsVisible = ", ".set_IsVisible([F)]" }, { ".IsVisible= ", ".set_IsVisible([F)]" }, { ".IsVisible =", ".set_IsVisible([F)]" }, { ".IsVisible=", ".set_IsVisible([F)]" },
                { ".IsEnabled = ", ".set_IsEnabled([F)]" }, { ".IsEnabled= ", ".set_IsEnabled([F)]" }, { ".IsEnabled =", ".set_IsEnabled([F)]" }, { ".IsEnabled=", ".set_IsEnabled([F)]" },
                { ".Text = ", ".set_Text([F)]" }, { ".Text= ", ".set_Text([F)]" }, { ".Text =", ".set_Text([F)]" }, { ".Text=", ".set_Text([F)]" },
                { ".Top = ", ".set_Top([F)]" }, { ".Top= ", ".set_Top([F)]" }, { ".Top =", ".set_Top([F)]" }, { ".Top=", ".set_Top([F)]" },
                { ".Left = ", ".set_Left([F)]" }, { ".Left= ", ".set_Left([F)]" }, { ".Left =", ".set_Left([F)]" }, { ".Left=", ".set_Left([F)]" },
                { ".Width = ", ".set_Width([F)]" }, { ".Width= ", ".set_Width([F)]" }, { ".Width =", ".set_Width([F)]" }, { ".Width=", ".set_Width([F)]" },
                { ".Height = ", ".set_Height([F)]" }, { ".Height= ", ".set_Height([F)]" }, { ".Height =", ".set_Height([F)]" }, { ".Height=", ".set_Height([F)]" },

                { ".Angle = ", ".set_Angle([F)]" }, { ".Angle= ", ".set_Angle([F)]" }, { ".Angle =", ".set_Angle([F)]" }, { ".Angle=", ".set_Angle([F)]" },
                { ".CenterMarker = ", ".set_CenterMarker([F)]" }, { ".CenterMarker= ", ".set_CenterMarker([F)]" }, { ".CenterMarker =", ".set_CenterMarker([F)]" }, { ".CenterMarker=", ".set_CenterMarker([F)]" },

                { ".IsVisible", ".get_IsVisible()" }, { ".IsEnabled", ".get_IsEnabled()" }, { ".Text", ".get_Text()" }, { ".Top", ".get_Top()" }, { ".Left", ".get_Left()" }, { ".Width", ".get_Width()" }, { ".Height", ".get_Height()" },
                { ".Angle", ".get_Angle()" },

                #endregion
            };
        }

        /// <summary>
        /// Gets the non replaced string <see cref="System.Collections.Generic.Dictionary{string, string}"/>.
        /// </summary>
        /// <returns>New instance of <see cref="System.Collections.Generic.Dictionary{string, string}"/></returns>
        private Dictionary<string, string> getSystemIORepDictionary()
        {
            // Longer prefixes come before their shorter tails; if "IO.Path." were applied before
            // "System.IO.Path.", the result would be "System.Path." instead of "Path.". Every
            // existing "SVFile." call contains "File.", so keys like "File.Delete(" would match
            // inside "SVFile.Delete(". The entry mapping "SVFile." to "SVFileNOREPLACE." and the
            // later entry mapping it back shield those calls, including the ones just produced
            // from Path.GetFileName. This shielding holds only when the pairs are applied in
            // listed order. Values ending in [R)] carry a marker this method does not expand.
            return new Dictionary<string, string>
            {
                { "$$String", "" }, { "$$Int32", "" }, { ".ctor", "" },

                { "System.IO.Path.", "Path." },
                { "IO.Path.", "Path." },
                { "System.IO.File.", "File." },
                { "IO.File.", "File." },
                { "System.IO.Directory.", "Directory." },
                { "IO.Directory.", "Directory." },
                { "Path.GetFileName(", "SVFile.GetFileName(" },
                { "Path.GetFileNameWithoutExtension(", "SVFile.GetFileNameWithoutExtension(" },
                { "SVFile.", "SVFileNOREPLACE." },

                #region File

                { "File.AppendAllText(", "SVFile.Write2([P0], [P1][R)]" },
                { "File.Copy(", "SVFile.Copy2([P0], [P1][R)]" },
                { "File.Create(", "SVFile.Create([P0][R)]" },
                { "File.Delete(", "SVFile.DeleteFile2(" },
                { "File.Exists(", "SVFile.FileExists(" },
                { "File.Move(", "SVFile.Move2([P0], [P1][R)]" },
                { "File.Open(", "SVFile.Open([P0], true[R)]" },
                { "File.OpenRead(", "SVFile.Open([P0], false[R)]" },
                { "File.OpenText(", "SVFile.Open([P0], false[R)]" },
                { "File.OpenWrite(", "SVFile.Open([P0], true[R)]" },
                { "File.ReadAllLines(", "SVFile.ReadBuffer([R)]" },
                { "File.ReadAllText(", "SVFile.ReadBuffer([R)]" },
                { "File.ReadLines(", "SVFile.ReadBuffer([R)]" },
                { "File.WriteAllText(", "SVFile.Write(" },
                { "SVFileNOREPLACE.", "SVFile." },

                #endregion

                #region Directory

                { "Directory.CreateDirectory(", "SVFile.CreateDirectory([P0][R)]" },
                { "Directory.Delete(", "SVFile.DeleteDirectory([P0][R)]" },
                { "Directory.EnumerateDirectories(", "SVFile.GetDirectories([P0][R)]" },
                { "Directory.EnumerateFiles(", "SVFile.GetFiles([P0][R)]" },
                { "Directory.Exists(", "SVFile.DirectoryExists(" },
                { "Directory.GetDirectories(", "SVFile.GetDirectories([P0][R)]" },
                { "Directory.GetDirectoryRoot(", "SVFile.GetDirectoryRoot([P0][R)]" },
                { "Directory.GetFiles(", "SVFile.GetFiles([P0][R)]" },
                { "Directory.Move(", "SVFile.MoveDirectory(" },

                #endregion
            };
        }

        /// <summary>
        /// Gets the non replaced string <see cref="System.Collections.Generic.Dictionary{string, string}"/>.
        /// </summary>
        /// <returns>New instance of <see cref="System.Collections.Generic.Dictionary{string, string}"/></returns>
        private Dictionary<string, string> getSystemNETRepDictionary()
        {
            // Only one exact call text is mapped: the full "System.Net.Dns.GetHostName()"
            // including its empty parentheses, which becomes "SVGetHostName()".
            return new Dictionary<string, string>
            {
                { "System.Net.Dns.GetHostName()", "SVGetHostName()" }
            };
        }

        /// <summary>
        /// Gets the non replaced string <see cref="System.Collections.Generic.Dictionary{string, string}"/>.
        /// </summary>
        /// <returns>New instance of <see cref="System.Collections.Generic.Dictionary{string, string}"/></returns>
        private static Dictionary<string, string> getSpecialRepDictionary()
        { 
            // Static, unlike the other builders, so it can be called without an instance. Like
            // them, it returns a new dictionary each time, here with a single array-allocation
            // entry whose value keeps a bracketed marker.
            return new Dictionary<string, string>
            {
                #region Special Bases Replacements
                #region DeclaringTreatment - Arrays
                { "new int[", "[R;" },
                #endregion
                #endregion
            };
        }

        /// <summary>
        /// Replaces the System.TimeSpan.FromSeconds calls with their Js equivalent.
        /// </summary>
        /// <param name="code">The code to fix <see cref="string"/>.</param>
        /// <returns>Fixed code <see cref="string"/></returns>
        private string JSTimeSpanFromSeconds(string code)
        {
            #region TimeSpan
            if (code.Contains("System.TimeSpan.FromSeconds"))
            {
                // Only the qualified form with an opening parenthesis is renamed, and the argument
                // list is left as it is, so "System.TimeSpan.FromSeconds(5)" becomes
                // "JsTimeSpanFromSeconds(5)". A bare "TimeSpan.FromSeconds(" stays unchanged.
                code = code.Replace("System.TimeSpan.FromSeconds(", "JsTimeSpanFromSeconds(");
            }
            #endregion
            // When the qualified call is absent, the input string is returned unchanged.
            return code;
        }
    }
}
