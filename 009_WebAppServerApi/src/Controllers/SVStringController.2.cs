/*
 * Exposes the SVString helper's string operations as HTTP POST endpoints, where numbered suffixes
 * on an action pick a different argument list for the same operation. Each action reads its
 * arguments from a JSON body model and returns SVString's result. Plain string, index and count
 * fields are forwarded as bound, while loosely typed fields such as Arg0, Values and SourceObject
 * first go through JsonHelper.GetValue, and some actions then choose a call from that value's
 * runtime type. Character arrays are rebuilt from string entries by taking each entry's first
 * character. Array results go back as JSON text from JsonHelper.ConvertToJsonString, and the
 * controller keeps no state between calls.
 */
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

/// <summary>
/// The [controller] token resolves to the class name minus its Controller suffix, so every action
/// is served at SVString/ followed by its HttpPost template. [ApiController] answers with a 400
/// response when the body fails model binding or validation, before the action body runs.
/// </summary>
[Route("[controller]")]
[ApiController]
public class SVStringController : ControllerBase
{
    [HttpPost("Compare1")]
    public int Compare1([FromBody] SVStringModel model)
    {
        return SVString.Compare(model.StrA, model.StrB);
    }

    [HttpPost("Compare2")]
    public int Compare2([FromBody] SVStringModel model)
    {
        return SVString.Compare(model.StrA, model.StrB, model.IgnoreCase);
    }

    [HttpPost("Compare3")]
    public int Compare3([FromBody] SVStringModel model)
    {
        // IndexA and IndexB give the start position in each string, and Length caps how many
        // characters are compared. None of these is range-checked here, so out-of-range values
        // reach SVString as sent.
        return SVString.Compare(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length);
    }

    [HttpPost("Compare4")]
    public int Compare4([FromBody] SVStringModel model)
    {
        return SVString.Compare(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length, model.IgnoreCase);
    }

    [HttpPost("CompareOrdinal1")]
    public int CompareOrdinal1([FromBody] SVStringModel model)
    {
        return SVString.CompareOrdinal(model.StrA, model.StrB);
    }

    [HttpPost("CompareOrdinal2")]
    public int CompareOrdinal2([FromBody] SVStringModel model)
    {
        return SVString.CompareOrdinal(model.StrA, model.IndexA, model.StrB, model.IndexB, model.Length);
    }

    [HttpPost("Concat1")]
    public string Concat1([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        // The object[] test must stay ahead of the IEnumerable<object> test, because an object[]
        // also implements IEnumerable<object> and would otherwise fall into the second branch
        // instead of the array call.
        if (Arg0 is object[])
        {
            return SVString.Concat((object[])Arg0);
        }
        else if (Arg0 is IEnumerable<object>)
        {
            // A cast is needed here because a sequence that is not an array still needs the
            // enumerable call, not the single-object one.
            return SVString.Concat((IEnumerable<object>)Arg0);
        }
        else
        {
            // Any other value, including null or a string, goes through as a single object. A
            // string is IEnumerable<char>, and since char is a value type it does not convert to
            // IEnumerable<object>.
            return SVString.Concat(Arg0);
        }
    }

    [HttpPost("Concat2")]
    public string Concat2([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        var Arg1 = JsonHelper.GetValue(model.Arg1);
        return SVString.Concat(Arg0, Arg1);
    }

    [HttpPost("Concat3")]
    public string Concat3([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        var Arg1 = JsonHelper.GetValue(model.Arg1);
        var Arg2 = JsonHelper.GetValue(model.Arg2);
        return SVString.Concat(Arg0, Arg1, Arg2);
    }

    [HttpPost("Concat4")]
    public string Concat4([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        var Arg1 = JsonHelper.GetValue(model.Arg1);
        var Arg2 = JsonHelper.GetValue(model.Arg2);
        var Arg3 = JsonHelper.GetValue(model.Arg3);
        return SVString.Concat(Arg0, Arg1, Arg2, Arg3);
    }

    [HttpPost("Copy")]
    public string Copy([FromBody] SVStringModel model)
    {
        return SVString.Copy(model.StrA);
    }

    /// <summary>
    /// Its parameter is an SVStringModel, so it overloads object.Equals rather than overriding it,
    /// and equality checks on the controller instance itself still use the inherited method.
    /// </summary>
    [HttpPost("Equals")]
    public bool Equals([FromBody] SVStringModel model)
    {
        return SVString.Equals(model.StrA, model.StrB);
    }

    [HttpPost("Format1")]
    public string Format1([FromBody] ArgsModel model)
    {
        // A non-null Arg0 takes priority: when both Arg0 and Args are sent, Args is ignored and
        // only Arg0 fills the format.
        if (model.Arg0 != null)
        {
            var Arg0 = JsonHelper.GetValue(model.Arg0);
            return SVString.Format(model.Format, Arg0);
        }
        if (model.Args != null)
        {
            // Each Args entry is unwrapped separately into a fresh object array. An array of 3
            // entries therefore yields 3 format arguments in the same order.
            var Args = new object[model.Args.Length];
            for (var i = 0; i < model.Args.Length; i++)
            {
                Args[i] = JsonHelper.GetValue(model.Args[i]);
            }
            return SVString.Format(model.Format, Args);
        }
        // When neither Arg0 nor Args is sent, the format is still applied with one argument. The
        // cast to object keeps that argument typed as a single object rather than as an argument
        // array.
        return SVString.Format(model.Format, (object)"");
    }

    [HttpPost("Format2")]
    public string Format2([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        var Arg1 = JsonHelper.GetValue(model.Arg1);
        return SVString.Format(model.Format, Arg0, Arg1);
    }

    [HttpPost("Format3")]
    public string Format3([FromBody] ArgsModel model)
    {
        var Arg0 = JsonHelper.GetValue(model.Arg0);
        var Arg1 = JsonHelper.GetValue(model.Arg1);
        var Arg2 = JsonHelper.GetValue(model.Arg2);
        return SVString.Format(model.Format, Arg0, Arg1, Arg2);
    }

    [HttpPost("Intern")]
    public string Intern([FromBody] SVStringModel model)
    {
        return SVString.Intern(model.StrA);
    }

    [HttpPost("IsInterned")]
    public string IsInterned([FromBody] SVStringModel model)
    {
        return SVString.IsInterned(model.StrA);
    }

    [HttpPost("IsNullOrEmpty")]
    public bool IsNullOrEmpty([FromBody] SVStringModel model)
    {
        return SVString.IsNullOrEmpty(model.StrA);
    }

    [HttpPost("IsNullOrWhiteSpace")]
    public bool IsNullOrWhiteSpace([FromBody] SVStringModel model)
    {
        return SVString.IsNullOrWhiteSpace(model.StrA);
    }

    [HttpPost("Join1")]
    public string Join1([FromBody] JoinModel model)
    {
        var Value = JsonHelper.GetValue(model.Values);
        // For the same reason as in Concat1, a value that is a string is not IEnumerable<object>
        // and takes the else branch as one element.
        if (Value is IEnumerable<object>)
        {
            return SVString.Join(model.Separator, (IEnumerable<object>)Value);
        }
        else
        {
            // A value that is not a sequence is wrapped in a one-element array, so Join always
            // receives a sequence; a null value becomes a single null element.
            return SVString.Join(model.Separator, new object[] { Value });
        }
    }

    [HttpPost("Join2")]
    public string Join2([FromBody] JoinModel model)
    {
        // Value is copied entry by entry into a new string array before the call. A missing Value
        // in the body makes the Length read throw before SVString is reached.
        var Value = new string[model.Value.Length];
        for (var i = 0; i < model.Value.Length; i++)
        {
            Value[i] = model.Value[i];
        }
        // StartIndex and Count select the slice of Value to join, for example StartIndex 1 and
        // Count 2 over four entries uses the second and third. Both are passed through unchecked.
        return SVString.Join(model.Separator, Value, model.StartIndex, model.Count);
    }

    [HttpPost("Clone")]
    public object Clone([FromBody] SVStringModel model)
    {
        return SVString.Clone(model.StrA);
    }

    [HttpPost("Contains")]
    public bool Contains([FromBody] SVStringModel model)
    {
        return SVString.Contains(model.StrA, model.StrB);
    }

    [HttpPost("CopyTo")]
    public string CopyTo([FromBody] CopyToModel model)
    {
        // The destination buffer is built with one char per sent entry, so its length equals the
        // number of entries in Destination.
        var Destination = new char[model.Destination.Length];
        for (var i = 0; i < model.Destination.Length; i++)
        {
            // A null entry becomes a space, so a body of ["a", null, "bc"] yields the buffer {'a',
            // ' ', 'b'}.
            if (model.Destination[i] == null)
            {
                Destination[i] = ' ';
            }
            else
            {
                // Only the first character of a non-null entry is kept. An empty string entry
                // throws here, because it has no character at index 0.
                Destination[i] = model.Destination[i][0];
            }
        }
        var CopyTo = SVString.CopyTo(model.Source, model.SourceIndex, Destination, model.DestinationIndex, model.Count);
        // The result of the copy is serialized with ConvertToJsonString, so the response body is
        // JSON text rather than a char array.
        return JsonHelper.ConvertToJsonString(CopyTo);
    }

    [HttpPost("EndsWith")]
    public bool EndsWith([FromBody] SVStringModel model)
    {
        return SVString.EndsWith(model.StrA, model.StrB);
    }

    [HttpPost("GetHashCode")]
    public int GetHashCode([FromBody] SVStringModel model)
    {
        // Like Equals, this takes a model parameter and so adds an overload beside the inherited
        // parameterless GetHashCode instead of replacing it.
        return SVString.GetHashCode(model.StrA);
    }

    [HttpPost("IndexOf1")]
    public int IndexOf1([FromBody] IndexModel model)
    {
        return SVString.IndexOf(model.Source, model.Value);
    }

    [HttpPost("IndexOf2")]
    public int IndexOf2([FromBody] IndexModel model)
    {
        return SVString.IndexOf(model.Source, model.Value, model.StartIndex);
    }

    [HttpPost("IndexOf3")]
    public int IndexOf3([FromBody] IndexModel model)
    {
        return SVString.IndexOf(model.Source, model.Value, model.StartIndex, model.Count);
    }

    [HttpPost("IndexOfAny1")]
    public int IndexOfAny1([FromBody] IndexModel model)
    {
        return SVString.IndexOfAny(model.Source, model.AnyOf);
    }

    [HttpPost("IndexOfAny2")]
    public int IndexOfAny2([FromBody] IndexModel model)
    {
        return SVString.IndexOfAny(model.Source, model.AnyOf, model.StartIndex);
    }

    [HttpPost("IndexOfAny3")]
    public int IndexOfAny3([FromBody] IndexModel model)
    {
        return SVString.IndexOfAny(model.Source, model.AnyOf, model.StartIndex, model.Count);
    }

    [HttpPost("Insert")]
    public string InsertString([FromBody] SourceModel model)
    {
        // The action method is named InsertString while its route template is Insert, so clients
        // call SVString/Insert.
        return SVString.Insert(model.Source, model.StartIndex, model.Value);
    }

    [HttpPost("IsNormalized")]
    public bool IsNormalized([FromBody] SourceModel model)
    {
        return SVString.IsNormalized(model.Source);
    }

    [HttpPost("LastIndexOf1")]
    public int LastIndexOf1([FromBody] SourceModel model)
    {
        return SVString.LastIndexOf(model.Source, model.Value);
    }

    [HttpPost("LastIndexOf2")]
    public int LastIndexOf2([FromBody] SourceModel model)
    {
        return SVString.LastIndexOf(model.Source, model.Value, model.StartIndex);
    }

    [HttpPost("LastIndexOf3")]
    public int LastIndexOf3([FromBody] SourceModel model)
    {
        return SVString.LastIndexOf(model.Source, model.Value, model.StartIndex, model.Count);
    }

    [HttpPost("LastIndexOfAny1")]
    public int LastIndexOfAny1([FromBody] SourceModel model)
    {
        return SVString.LastIndexOfAny(model.Source, model.AnyOf);
    }

    [HttpPost("LastIndexOfAny2")]
    public int LastIndexOfAny2([FromBody] SourceModel model)
    {
        return SVString.LastIndexOfAny(model.Source, model.AnyOf, model.StartIndex);
    }

    [HttpPost("LastIndexOfAny3")]
    public int LastIndexOfAny3([FromBody] SourceModel model)
    {
        return SVString.LastIndexOfAny(model.Source, model.AnyOf, model.StartIndex, model.Count);
    }

    [HttpPost("Normalize")]
    public string Normalize([FromBody] SourceModel model)
    {
        return SVString.Normalize(model.Source);
    }

    [HttpPost("PadLeft1")]
    public string PadLeft1([FromBody] SourceModel model)
    {
        return SVString.PadLeft(model.Source, model.TotalWidth);
    }

    [HttpPost("PadLeft2")]
    public string PadLeft2([FromBody] SourceModel model)
    {
        return SVString.PadLeft(model.Source, model.TotalWidth, model.PaddingChar);
    }

    [HttpPost("PadRight1")]
    public string PadRight1([FromBody] SourceModel model)
    {
        return SVString.PadRight(model.Source, model.TotalWidth);
    }

    [HttpPost("PadRight2")]
    public string PadRight2([FromBody] SourceModel model)
    {
        return SVString.PadRight(model.Source, model.TotalWidth, model.PaddingChar);
    }

    [HttpPost("Remove1")]
    public string Remove1([FromBody] SourceModel model)
    {
        return SVString.Remove(model.Source, model.StartIndex);
    }

    [HttpPost("Remove2")]
    public string Remove2([FromBody] SourceModel model)
    {
        return SVString.Remove(model.Source, model.StartIndex, model.Count);
    }

    [HttpPost("Replace")]
    public string Replace([FromBody] SourceModel model)
    {
        return SVString.Replace(model.Source, model.OldValue, model.NewValue);
    }

    [HttpPost("Split1")]
    public string Split1([FromBody] SourceModel model)
    {
        var Separator = SVString.Split(model.Source, model.Separator);
        // The split result is returned as JSON text built by ConvertToJsonString, not as a typed
        // array, and Split2 below does the same.
        return JsonHelper.ConvertToJsonString(Separator);
    }

    [HttpPost("Split2")]
    public string Split2([FromBody] SourceModel model)
    {
        var Separator = SVString.Split(model.Source, model.Separator, model.Count);
        return JsonHelper.ConvertToJsonString(Separator);
    }

    [HttpPost("StartsWith")]
    public bool StartsWith([FromBody] SourceModel model)
    {
        return SVString.StartsWith(model.Source, model.Value);
    }

    [HttpPost("Substring1")]
    public string Substring1([FromBody] SourceModel model)
    {
        return SVString.Substring(model.Source, model.StartIndex);
    }

    [HttpPost("Substring2")]
    public string Substring2([FromBody] SourceModel model)
    {
        return SVString.Substring(model.Source, model.StartIndex, model.Len);
    }

    [HttpPost("ToCharArray1")]
    public string ToCharArray1([FromBody] SourceModel model)
    {
        var ToCharArray = SVString.ToCharArray(model.Source);
        // The char array is returned as JSON text, the same as for ToCharArray2 below.
        return JsonHelper.ConvertToJsonString(ToCharArray);
    }

    [HttpPost("ToCharArray2")]
    public string ToCharArray2([FromBody] SourceModel model)
    {
        var ToCharArray = SVString.ToCharArray(model.Source, model.StartIndex, model.Len);
        return JsonHelper.ConvertToJsonString(ToCharArray);
    }

    [HttpPost("ToLowerInvariant")]
    public string ToLowerInvariant([FromBody] SourceModel model)
    {
        return SVString.ToLowerInvariant(model.Source);
    }

    [HttpPost("ToLower")]
    public string ToLower([FromBody] SourceModel model)
    {
        return SVString.ToLower(model.Source);
    }

    [HttpPost("ToUpperInvariant")]
    public string ToUpperInvariant([FromBody] SourceModel model)
    {
        return SVString.ToUpperInvariant(model.Source);
    }

    [HttpPost("ToUpper")]
    public string ToUpper([FromBody] SourceModel model)
    {
        return SVString.ToUpper(model.Source);
    }

    [HttpPost("ToString")]
    public string ToString([FromBody] SourceModel model)
    {
        // SourceObject is unwrapped through JsonHelper.GetValue first, so SVString.ToString
        // receives the unwrapped value rather than the raw body field.
        var SourceObject = JsonHelper.GetValue(model.SourceObject);
        return SVString.ToString(SourceObject);
    }

    [HttpPost("Trim1")]
    public string Trim1([FromBody] SourceModel model)
    {
        return SVString.Trim(model.Source);
    }

    [HttpPost("Trim2")]
    public string Trim2([FromBody] SourceModel model)
    {
        // Each TrimChars entry contributes only its first character, so ["x", "yz"] yields {'x',
        // 'y'}. Unlike CopyTo, a null or empty entry is not replaced and throws here, and a
        // missing TrimChars array throws on the Length read.
        var TrimChars = new char[model.TrimChars.Length];
        for (var i = 0; i < model.TrimChars.Length; i++)
        {
            TrimChars[i] = model.TrimChars[i][0];
        }
        return SVString.Trim(model.Source, TrimChars);
    }

    [HttpPost("TrimEnd")]
    public string TrimEnd([FromBody] SourceModel model)
    {
        // Builds the trim set the same way as Trim2, with the same first-character rule and the
        // same failures on null or empty entries.
        var TrimChars = new char[model.TrimChars.Length];
        for (var i = 0; i < model.TrimChars.Length; i++)
        {
            TrimChars[i] = model.TrimChars[i][0];
        }
        return SVString.TrimEnd(model.Source, TrimChars);
    }

    [HttpPost("TrimStart")]
    public string TrimStart([FromBody] SourceModel model)
    {
        // Builds the trim set the same way as Trim2, with the same first-character rule and the
        // same failures on null or empty entries.
        var TrimChars = new char[model.TrimChars.Length];
        for (var i = 0; i < model.TrimChars.Length; i++)
        {
            TrimChars[i] = model.TrimChars[i][0];
        }
        return SVString.TrimStart(model.Source, TrimChars);
    }

    [HttpPost("GetType")]
    public Type GetType([FromBody] SourceModel model)
    {
        // The model parameter makes this an overload, so the inherited parameterless GetType of
        // the controller is left unchanged.
        return SVString.GetType(model.Source);
    }

    [HttpPost("GetTypeCode")]
    public TypeCode GetTypeCode([FromBody] SourceModel model)
    {
        return SVString.GetTypeCode(model.Source);
    }
}
