/*
 * Exposes the static members of SVString as HTTP POST endpoints, one action per overload, each
 * reached at SVString/ followed by the action's route name, because the class route uses the
 * [controller] token. Every action binds its JSON body to a model class (SVStringModel, ArgsModel,
 * JoinModel, CopyToModel, IndexModel or SourceModel), reads the fields that overload needs, and
 * passes them to the SVString member named by the route, minus any numeric suffix. Where a
 * parameter can be any object, the raw field is first turned into a runtime value by
 * JsonHelper.GetValue. Where chars are needed, each string from the body contributes its first
 * character. Array results go back as the text from JsonHelper.ConvertToJsonString. The controller
 * keeps no state, so actions may be called in any order.
 */
using ZentaDex.Libs;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// [ApiController] makes the framework return a 400 response automatically when body binding or
    /// validation fails, so actions never run with an invalid ModelState.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class SVStringController : ControllerBase
    {
        /// <summary>
        /// Compare1 to Compare4 map four Compare overloads. The numeric suffix is needed because
        /// nameof yields the method name, and two actions sharing one route and verb would be
        /// ambiguous at dispatch. Model fields that the chosen overload does not use are ignored.
        /// </summary>
        [HttpPost(nameof(Compare1))]
        public int Compare1([FromBody] SVStringModel model) => SVString.Compare(model.StrA, model.StrB);

        [HttpPost(nameof(Compare2))]
        public int Compare2([FromBody] SVStringModel model) => SVString.Compare(model.StrA, model.StrB, model.IgnoreCase);

        /// <summary>
        /// IndexA, IndexB and Length are forwarded unchecked, so range handling is left entirely to
        /// SVString.
        /// </summary>
        [HttpPost(nameof(Compare3))]
        public int Compare3([FromBody] SVStringModel model) => SVString.Compare(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length);

        [HttpPost(nameof(Compare4))]
        public int Compare4([FromBody] SVStringModel model) => SVString.Compare(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length, model.IgnoreCase);

        [HttpPost(nameof(CompareOrdinal1))]
        public int CompareOrdinal1([FromBody] SVStringModel model) => SVString.CompareOrdinal(model.StrA, model.StrB);

        [HttpPost(nameof(CompareOrdinal2))]
        public int CompareOrdinal2([FromBody] SVStringModel model) => SVString.CompareOrdinal(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length);

        [HttpPost(nameof(Concat1))]
        public string? Concat1([FromBody] ArgsModel model)
        {
            // GetValue turns the bound field into a runtime object, and the type it returns
            // decides which Concat overload runs below.
            var arg0 = JsonHelper.GetValue(model.Arg0);

            // The array test must come first. Through array covariance an object[] is also an
            // IEnumerable<object>, so swapping the checks would send arrays to the enumerable
            // overload. The casts matter because overload resolution uses the static type, and
            // arg0 alone is object.
            if (arg0 is object[])
                return SVString.Concat((object[])arg0);

            if (arg0 is IEnumerable<object>)
                return SVString.Concat((IEnumerable<object>)arg0);

            // Anything else, including null, goes to the single-object overload.
            return SVString.Concat(arg0);
        }

        [HttpPost(nameof(Concat2))]
        public string? Concat2([FromBody] ArgsModel model)
        {
            // Each argument is converted on its own, with no array or sequence dispatch here.
            // Whatever GetValue returns, even a sequence, is passed as one object argument.
            var arg0 = JsonHelper.GetValue(model.Arg0);
            var arg1 = JsonHelper.GetValue(model.Arg1);

            return SVString.Concat(arg0, arg1);
        }

        [HttpPost(nameof(Concat3))]
        public string? Concat3([FromBody] ArgsModel model)
        {
            var arg0 = JsonHelper.GetValue(model.Arg0);
            var arg1 = JsonHelper.GetValue(model.Arg1);
            var arg2 = JsonHelper.GetValue(model.Arg2);

            return SVString.Concat(arg0, arg1, arg2);
        }

        [HttpPost(nameof(Concat4))]
        public string? Concat4([FromBody] ArgsModel model)
        {
            var arg0 = JsonHelper.GetValue(model.Arg0);
            var arg1 = JsonHelper.GetValue(model.Arg1);
            var arg2 = JsonHelper.GetValue(model.Arg2);
            var arg3 = JsonHelper.GetValue(model.Arg3);

            return SVString.Concat(arg0, arg1, arg2, arg3);
        }

        [HttpPost(nameof(Copy))]
        public string? Copy([FromBody] SVStringModel model) => SVString.Copy(model.StrA);

        /// <summary>
        /// Because it takes a model parameter, this overloads object.Equals rather than overriding
        /// it. The same holds for GetHashCode, ToString and GetType below.
        /// </summary>
        [HttpPost(nameof(Equals))]
        public bool Equals([FromBody] SVStringModel model) => SVString.Equals(model.StrA, model.StrB);

        [HttpPost(nameof(Format1))]
        public string? Format1([FromBody] ArgsModel model)
        {
            // Arg0 takes precedence: when it is present, Args is ignored even if it was also sent.
            if (model.Arg0 != null)
            {
                var arg0 = JsonHelper.GetValue(model.Arg0);
                // The null-forgiving ! only silences the compiler. A null from GetValue still
                // reaches Format.
                return SVString.Format(model.Format, arg0!);
            }

            if (model.Args != null)
            {
                // Each Args entry is converted into a new object[], keeping the length and order
                // of the body's list.
                object[] args = new object[model.Args.Length];
                for (int i = 0; i < model.Args.Length; i++)
                    args[i] = JsonHelper.GetValue(model.Args[i])!;

                // The named argument binds to the overload parameter called args, so the array is
                // passed as the whole argument list rather than as a single format item.
                return SVString.Format(model.Format, args: args);
            }

            // With neither field present, Format still runs, with one empty-string argument. For
            // example, Format "x{0}y" becomes the call SVString.Format("x{0}y", "").
            return SVString.Format(model.Format, "");
        }

        [HttpPost(nameof(Format2))]
        public string? Format2([FromBody] ArgsModel model)
        {
            // Unlike Format1 there is no presence check. For absent fields, whatever GetValue
            // returns is passed on.
            var arg0 = JsonHelper.GetValue(model.Arg0);
            var arg1 = JsonHelper.GetValue(model.Arg1);

            return SVString.Format(model.Format, arg0!, arg1);
        }

        [HttpPost(nameof(Format3))]
        public string? Format3([FromBody] ArgsModel model)
        {
            var arg0 = JsonHelper.GetValue(model.Arg0);
            var arg1 = JsonHelper.GetValue(model.Arg1);
            var arg2 = JsonHelper.GetValue(model.Arg2);

            return SVString.Format(model.Format, arg0!, arg1!, arg2!);
        }

        [HttpPost(nameof(Intern))]
        public string? Intern([FromBody] SVStringModel model) => SVString.Intern(model.StrA);

        [HttpPost(nameof(IsInterned))]
        public string? IsInterned([FromBody] SVStringModel model) => SVString.IsInterned(model.StrA);

        [HttpPost(nameof(IsNullOrEmpty))]
        public bool IsNullOrEmpty([FromBody] SVStringModel model) => SVString.IsNullOrEmpty(model.StrA);

        [HttpPost(nameof(IsNullOrWhiteSpace))]
        public bool IsNullOrWhiteSpace([FromBody] SVStringModel model) => SVString.IsNullOrWhiteSpace(model.StrA);

        [HttpPost(nameof(Join1))]
        public string? Join1([FromBody] JoinModel model)
        {
            // Values is converted once, so the branch below depends only on the runtime type of
            // that result.
            var values = JsonHelper.GetValue(model.Values);

            // A string result is not IEnumerable<object>, because variance does not apply to its
            // char elements, so a lone string takes the wrapping branch. Null also lands there,
            // becoming a one-element array.
            if (values is IEnumerable<object>)
                return SVString.Join(model.Separator, (IEnumerable<object>)values);

            return SVString.Join(model.Separator, new object[] { values });
        }

        [HttpPost(nameof(Join2))]
        public string? Join2([FromBody] JoinModel model)
        {
            // Value is copied into a fresh string array, so SVString never receives the model's
            // own array. A null Value throws NullReferenceException on Length before any call.
            // StartIndex and Count are forwarded unchecked.
            var values = new string[model.Value.Length];
            for (var i = 0; i < model.Value.Length; i++)
                values[i] = model.Value[i];

            return SVString.Join(model.Separator, values, model.StartIndex, model.Count);
        }

        //INSTANCE METHODS

        [HttpPost(nameof(Clone))]
        public object? Clone([FromBody] SVStringModel model) => SVString.Clone(model.StrA);

        [HttpPost(nameof(Contains))]
        public bool Contains([FromBody] SVStringModel model) => SVString.Contains(model.StrA, model.StrB);

        [HttpPost(nameof(CopyTo))]
        public string? CopyTo([FromBody] CopyToModel model)
        {
            // Destination arrives as one string per slot, and each slot becomes that string's
            // first char, with null or empty entries becoming a space. For example, ["a", "",
            // "bc"] gives {'a', ' ', 'b'}, and the rest of "bc" is dropped.
            char[] destination = new char[model.Destination.Length];
            for (int i = 0; i < model.Destination.Length; i++)
            {
                if (string.IsNullOrEmpty(model.Destination[i]))
                    destination[i] = ' ';
                else
                    destination[i] = model.Destination[i][0];
            }

            // The CopyTo result is returned as the text from ConvertToJsonString rather than as
            // its own type.
            var result = SVString.CopyTo(model.Source, model.SourceIndex, destination, model.DestinationIndex, model.Count);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost(nameof(EndsWith))]
        public bool EndsWith([FromBody] SVStringModel model) => SVString.EndsWith(model.StrA, model.StrB);

        [HttpPost(nameof(GetHashCode))]
        public int GetHashCode([FromBody] SVStringModel model) => SVString.GetHashCode(model.StrA);

        /// <summary>
        /// The IndexOf and IndexOfAny actions bind IndexModel, while their LastIndexOf counterparts
        /// bind SourceModel. Both read the same field names: Source, Value, AnyOf, StartIndex and
        /// Count.
        /// </summary>
        [HttpPost(nameof(IndexOf1))]
        public int IndexOf1([FromBody] IndexModel model) => SVString.IndexOf(model.Source, model.Value);

        [HttpPost(nameof(IndexOf2))]
        public int IndexOf2([FromBody] IndexModel model) => SVString.IndexOf(model.Source, model.Value, model.StartIndex);

        [HttpPost(nameof(IndexOf3))]
        public int IndexOf3([FromBody] IndexModel model) => SVString.IndexOf(model.Source, model.Value, model.StartIndex, model.Count);

        [HttpPost(nameof(IndexOfAny1))]
        public int IndexOfAny1([FromBody] IndexModel model) => SVString.IndexOfAny(model.Source, model.AnyOf);

        [HttpPost(nameof(IndexOfAny2))]
        public int IndexOfAny2([FromBody] IndexModel model) => SVString.IndexOfAny(model.Source, model.AnyOf, model.StartIndex);

        [HttpPost(nameof(IndexOfAny3))]
        public int IndexOfAny3([FromBody] IndexModel model) => SVString.IndexOfAny(model.Source, model.AnyOf, model.StartIndex, model.Count);

        /// <summary>
        /// The route is given literally as Insert while the method is named InsertString. Renaming
        /// the method therefore leaves the URL unchanged, unlike the nameof routes.
        /// </summary>
        [HttpPost("Insert")]
        public string? InsertString([FromBody] SourceModel model) => SVString.Insert(model.Source, model.StartIndex, model.Value);

        [HttpPost(nameof(IsNormalized))]
        public bool IsNormalized([FromBody] SourceModel model) => SVString.IsNormalized(model.Source);

        [HttpPost(nameof(LastIndexOf1))]
        public int LastIndexOf1([FromBody] SourceModel model) => SVString.LastIndexOf(model.Source, model.Value);

        [HttpPost(nameof(LastIndexOf2))]
        public int LastIndexOf2([FromBody] SourceModel model) => SVString.LastIndexOf(model.Source, model.Value, model.StartIndex);

        [HttpPost(nameof(LastIndexOf3))]
        public int LastIndexOf3([FromBody] SourceModel model) => SVString.LastIndexOf(model.Source, model.Value, model.StartIndex, model.Count);

        [HttpPost(nameof(LastIndexOfAny1))]
        public int LastIndexOfAny1([FromBody] SourceModel model) => SVString.LastIndexOfAny(model.Source, model.AnyOf);

        [HttpPost(nameof(LastIndexOfAny2))]
        public int LastIndexOfAny2([FromBody] SourceModel model) => SVString.LastIndexOfAny(model.Source, model.AnyOf, model.StartIndex);

        [HttpPost(nameof(LastIndexOfAny3))]
        public int LastIndexOfAny3([FromBody] SourceModel model) => SVString.LastIndexOfAny(model.Source, model.AnyOf, model.StartIndex, model.Count);

        [HttpPost(nameof(Normalize))]
        public string? Normalize([FromBody] SourceModel model) => SVString.Normalize(model.Source);

        [HttpPost(nameof(PadLeft1))]
        public string? PadLeft1([FromBody] SourceModel model) => SVString.PadLeft(model.Source, model.TotalWidth);

        [HttpPost(nameof(PadLeft2))]
        public string? PadLeft2([FromBody] SourceModel model) => SVString.PadLeft(model.Source, model.TotalWidth, model.PaddingChar);

        [HttpPost(nameof(PadRight1))]
        public string? PadRight1([FromBody] SourceModel model) => SVString.PadRight(model.Source, model.TotalWidth);

        [HttpPost(nameof(PadRight2))]
        public string? PadRight2([FromBody] SourceModel model) => SVString.PadRight(model.Source, model.TotalWidth, model.PaddingChar);

        [HttpPost(nameof(Remove1))]
        public string? Remove1([FromBody] SourceModel model) => SVString.Remove(model.Source, model.StartIndex);

        [HttpPost(nameof(Remove2))]
        public string? Remove2([FromBody] SourceModel model) => SVString.Remove(model.Source, model.StartIndex, model.Count);

        [HttpPost(nameof(Replace))]
        public string? Replace([FromBody] SourceModel model) => SVString.Replace(model.Source, model.OldValue, model.NewValue);

        [HttpPost(nameof(Split1))]
        public string? Split1([FromBody] SourceModel model)
        {
            // The array from Split is returned as serialized text from ConvertToJsonString. Split2
            // and the ToCharArray actions follow the same pattern.
            var result = SVString.Split(model.Source, model.Separator);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost(nameof(Split2))]
        public string? Split2([FromBody] SourceModel model)
        {
            var result = SVString.Split(model.Source, model.Separator, model.Count);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost(nameof(StartsWith))]
        public bool StartsWith([FromBody] SourceModel model) => SVString.StartsWith(model.Source, model.Value);

        /// <summary>
        /// Substring2 and ToCharArray2 read their length from Len, while Remove2 and the index
        /// searches read Count. A client setting the wrong one gets that field's unset value.
        /// </summary>
        [HttpPost(nameof(Substring1))]
        public string? Substring1([FromBody] SourceModel model) => SVString.Substring(model.Source, model.StartIndex);

        [HttpPost(nameof(Substring2))]
        public string? Substring2([FromBody] SourceModel model) => SVString.Substring(model.Source, model.StartIndex, model.Len);

        [HttpPost(nameof(ToCharArray1))]
        public string? ToCharArray1([FromBody] SourceModel model)
        {
            var result = SVString.ToCharArray(model.Source);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost(nameof(ToCharArray2))]
        public string? ToCharArray2([FromBody] SourceModel model)
        {
            var result = SVString.ToCharArray(model.Source, model.StartIndex, model.Len);

            return JsonHelper.ConvertToJsonString(result);
        }

        /// <summary>
        /// None of the four case-conversion endpoints takes a culture from the body. The
        /// culture-sensitive ToLower and ToUpper use whatever SVString applies by default.
        /// </summary>
        [HttpPost(nameof(ToLowerInvariant))]
        public string? ToLowerInvariant([FromBody] SourceModel model) => SVString.ToLowerInvariant(model.Source);

        [HttpPost(nameof(ToLower))]
        public string? ToLower([FromBody] SourceModel model) => SVString.ToLower(model.Source);

        [HttpPost(nameof(ToUpperInvariant))]
        public string? ToUpperInvariant([FromBody] SourceModel model) => SVString.ToUpperInvariant(model.Source);

        [HttpPost(nameof(ToUpper))]
        public string? ToUpper([FromBody] SourceModel model) => SVString.ToUpper(model.Source);

        [HttpPost(nameof(ToString))]
        public string? ToString([FromBody] SourceModel model)
        {
            // SourceObject goes through GetValue first, so any JSON value, not only a string,
            // reaches SVString.ToString.
            var sourceObject = JsonHelper.GetValue(model.SourceObject);

            return SVString.ToString(sourceObject);
        }

        [HttpPost(nameof(Trim1))]
        public string? Trim1([FromBody] SourceModel model) => SVString.Trim(model.Source);

        [HttpPost(nameof(Trim2))]
        public string? Trim2([FromBody] SourceModel model)
        {
            // Each TrimChars entry contributes only its first char. Unlike CopyTo there is no
            // empty check, so an empty entry makes [0] throw IndexOutOfRangeException, and a null
            // entry throws NullReferenceException.
            char[] trimChars = new char[model.TrimChars.Length];
            for (int i = 0; i < model.TrimChars.Length; i++)
                trimChars[i] = model.TrimChars[i][0];

            return SVString.Trim(model.Source, trimChars);
        }

        [HttpPost(nameof(TrimEnd))]
        public string? TrimEnd([FromBody] SourceModel model)
        {
            // Same first-char conversion as Trim2, with the same results on empty or null entries.
            char[] trimChars = new char[model.TrimChars.Length];
            for (int i = 0; i < model.TrimChars.Length; i++)
                trimChars[i] = model.TrimChars[i][0];

            return SVString.TrimEnd(model.Source, trimChars);
        }

        [HttpPost(nameof(TrimStart))]
        public string? TrimStart([FromBody] SourceModel model)
        {
            // Same conversion again. Only the SVString member called differs among Trim2, TrimEnd
            // and TrimStart.
            char[] trimChars = new char[model.TrimChars.Length];
            for (int i = 0; i < model.TrimChars.Length; i++)
                trimChars[i] = model.TrimChars[i][0];

            return SVString.TrimStart(model.Source, trimChars);
        }

        [HttpPost(nameof(GetType))]
        public Type? GetType([FromBody] SourceModel model) => SVString.GetType(model.Source);

        [HttpPost(nameof(GetTypeCode))]
        public TypeCode GetTypeCode([FromBody] SourceModel model) => SVString.GetTypeCode(model.Source);
    }
}
