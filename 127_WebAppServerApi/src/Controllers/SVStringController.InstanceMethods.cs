/*
 * Exposes string operations as POST routes: each action binds the JSON body to a model, passes its
 * fields to the SVString method of the same name and returns what that gives. Each argument count
 * of a method gets its own numbered route (IndexOf1, IndexOf2, IndexOf3). Array results from
 * CopyTo, Split and ToCharArray go through JsonHelper.ConvertToJsonString and are sent as a
 * string. Actions that take characters receive them as an array of strings and use only the first
 * character of each entry. The actions share no state; each works only from its own request body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers
{
    using WebAppServerApi.Models;
    using WebAppServerApi.Helpers;
    using ZentaDex.Libs;

    public partial class SVStringController : ControllerBase
    {
        /// <summary>
        /// Declared as returning object rather than string, so the response carries whatever
        /// SVString.Clone gives without a cast.
        /// </summary>
        [HttpPost("Clone")]
        public object Clone([FromBody] SVStringModel model)
        {
            return SVString.Clone(model.StrA);
        }

        [HttpPost("Contains")]
        public bool Contains([FromBody] SVStringModel model)
        {
            return SVString.Contains(model.StrA,model.StrB);
        }

        /// <summary>
        /// The destination arrives as an array of strings, and each entry stands for one character.
        /// </summary>
        [HttpPost("CopyTo")]
        public string CopyTo([FromBody] CopyToModel model)
        {
            // Destination must not be null, because its Length sizes the buffer; the buffer gets
            // one slot per entry.
            var pTemp = new char[model.Destination.Length];

            for(int i=0;i<model.Destination.Length;i++)
            {
                // A null or empty entry becomes a space, so the buffer keeps its length and
                // positions; for example, ["ab", "", "c"] gives 'a', ' ', 'c'.
                if(string.IsNullOrEmpty(model.Destination[i]))
                {
                    pTemp[i] = ' ';
                }
                else
                {
                    // Only the first character is kept, so "ab" contributes 'a' and drops 'b'.
                    pTemp[i] = model.Destination[i][0];
                }
            }
            // Source, SourceIndex, DestinationIndex and Count are passed unchanged, and the built
            // buffer takes the destination argument's place.
            var result = SVString.CopyTo(model.Source,
                                model.SourceIndex,
                                pTemp,
                                model.DestinationIndex,
                                model.Count);

            // The result goes back as the string ConvertToJsonString makes of it, not as a typed
            // JSON value.
            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost("EndsWith")]
        public bool EndsWith([FromBody] SVStringModel model)
        {
            return SVString.EndsWith(model.StrA,model.StrB);
        }

        /// <summary>
        /// It takes a model parameter, so it is a new overload beside object.GetHashCode and not an
        /// override; the route keeps it apart.
        /// </summary>
        [HttpPost("GetHashCode")]
        public int GetHashCode([FromBody] SVStringModel model)
        {
            return SVString.GetHashCode(model.StrA);
        }

        /// <summary>
        /// IndexOf1, IndexOf2 and IndexOf3 all bind IndexModel and differ only in how many of its
        /// fields they pass: StartIndex from the second on, Count in the third.
        /// </summary>
        [HttpPost("IndexOf1")]
        public int IndexOf1([FromBody] IndexModel model)
        {
            return SVString.IndexOf(model.Source,
                                    model.Value);
        }

        [HttpPost("IndexOf2")]
        public int IndexOf2([FromBody] IndexModel model)
        {
            return SVString.IndexOf(model.Source,
                                    model.Value,
                                    model.StartIndex);
        }

        [HttpPost("IndexOf3")]
        public int IndexOf3([FromBody] IndexModel model)
        {
            return SVString.IndexOf(model.Source,
                                    model.Value,
                                    model.StartIndex,
                                    model.Count);
        }


        /// <summary>
        /// This follows the same pattern as IndexOf, with AnyOf taking Value's place: StartIndex is
        /// added in IndexOfAny2, and Count as well in IndexOfAny3.
        /// </summary>
        [HttpPost("IndexOfAny1")]
        public int IndexOfAny1([FromBody] IndexModel model)
        {
            return SVString.IndexOfAny(model.Source,model.AnyOf);
        }

        [HttpPost("IndexOfAny2")]
        public int IndexOfAny2([FromBody] IndexModel model)
        {
            return SVString.IndexOfAny(model.Source,model.AnyOf,model.StartIndex);
        }

        [HttpPost("IndexOfAny3")]
        public int IndexOfAny3([FromBody] IndexModel model)
        {
            return SVString.IndexOfAny(model.Source,model.AnyOf,model.StartIndex,model.Count);
        }

        /// <summary>
        /// The route is Insert while the method is named InsertString, and clients address it by
        /// the route.
        /// </summary>
        [HttpPost("Insert")]
        public string InsertString([FromBody] SourceModel model)
        {
            return SVString.Insert(model.Source,model.StartIndex,model.Value);
        }

        [HttpPost("IsNormalized")]
        public bool IsNormalized([FromBody] SourceModel model)
        {
            return SVString.IsNormalized(model.Source);
        }

        /// <summary>
        /// The LastIndexOf and LastIndexOfAny routes bind SourceModel, not the IndexModel the
        /// IndexOf routes use, so their request bodies follow that model's field names.
        /// </summary>
        [HttpPost("LastIndexOf1")]
        public int LastIndexOf1([FromBody] SourceModel model)
        {
            return SVString.LastIndexOf(model.Source,model.Value);
        }

        [HttpPost("LastIndexOf2")]
        public int LastIndexOf2([FromBody] SourceModel model)
        {
            return SVString.LastIndexOf(model.Source,model.Value,model.StartIndex);
        }

        [HttpPost("LastIndexOf3")]
        public int LastIndexOf3([FromBody] SourceModel model)
        {
            return SVString.LastIndexOf(model.Source,model.Value,model.StartIndex,model.Count);
        }

        [HttpPost("LastIndexOfAny1")]
        public int LastIndexOfAny1([FromBody] SourceModel model)
        {
            return SVString.LastIndexOfAny(model.Source,model.AnyOf);
        }

        [HttpPost("LastIndexOfAny2")]
        public int LastIndexOfAny2([FromBody] SourceModel model)
        {
            return SVString.LastIndexOfAny(model.Source,model.AnyOf,model.StartIndex);
        }

        [HttpPost("LastIndexOfAny3")]
        public int LastIndexOfAny3([FromBody] SourceModel model)
        {
            return SVString.LastIndexOfAny(model.Source,model.AnyOf,model.StartIndex,model.Count);
        }

        [HttpPost("Normalize")]
        public string Normalize([FromBody] SourceModel model)
        {
            return SVString.Normalize(model.Source);
        }

        /// <summary>
        /// PadLeft1 passes only TotalWidth, while PadLeft2 also passes PaddingChar; the PadRight
        /// pair below splits the same way.
        /// </summary>
        [HttpPost("PadLeft1")]
        public string PadLeft1([FromBody] SourceModel model)
        {
            return SVString.PadLeft(model.Source,model.TotalWidth);
        }

        [HttpPost("PadLeft2")]
        public string PadLeft2([FromBody] SourceModel model)
        {
            return SVString.PadLeft(model.Source,model.TotalWidth,model.PaddingChar);
        }

        [HttpPost("PadRight1")]
        public string PadRight1([FromBody] SourceModel model)
        {
            return SVString.PadRight(model.Source,model.TotalWidth);
        }

        [HttpPost("PadRight2")]
        public string PadRight2([FromBody] SourceModel model)
        {
            return SVString.PadRight(model.Source,model.TotalWidth,model.PaddingChar);
        }

        /// <summary>
        /// Remove1 passes only StartIndex, while Remove2 also passes Count.
        /// </summary>
        [HttpPost("Remove1")]
        public string Remove1([FromBody] SourceModel model)
        {
            return SVString.Remove(model.Source,model.StartIndex);
        }

        [HttpPost("Remove2")]
        public string Remove2([FromBody] SourceModel model)
        {
            return SVString.Remove(model.Source,model.StartIndex,model.Count);
        }

        [HttpPost("Replace")]
        public string Replace([FromBody] SourceModel model)
        {
            return SVString.Replace(model.Source,model.OldValue,model.NewValue);
        }

        [HttpPost("Split1")]
        public string Split1([FromBody] SourceModel model)
        {
            // The split result is an array, so it is returned as JSON text rather than as a bound
            // array.
            var split = SVString.Split(model.Source,model.Separator);

            return JsonHelper.ConvertToJsonString(split);
        }

        [HttpPost("Split2")]
        public string Split2([FromBody] SourceModel model)
        {
            // Count is passed as the third argument alongside Separator.
            var split = SVString.Split(model.Source,model.Separator,model.Count);

            return JsonHelper.ConvertToJsonString(split);
        }

        [HttpPost("StartsWith")]
        public bool StartsWith([FromBody] SourceModel model)
        {
            return SVString.StartsWith(model.Source,model.Value);
        }

        [HttpPost("Substring1")]
        public string Substring1([FromBody] SourceModel model)
        {
            return SVString.Substring(model.Source,model.StartIndex);
        }

        [HttpPost("Substring2")]
        public string Substring2([FromBody] SourceModel model)
        {
            // Substring2 and ToCharArray2 take their length from Len, not from Count.
            return SVString.Substring(model.Source,model.StartIndex,model.Len);
        }

       
        [HttpPost("ToCharArray1")]
        public string ToCharArray1([FromBody] SourceModel model)
        {
            // This gives a character array, returned as the string ConvertToJsonString makes of
            // it.
            var result = SVString.ToCharArray(model.Source);
            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost("ToCharArray2")]
        public string ToCharArray2([FromBody] SourceModel model)
        {
            var result = SVString.ToCharArray(model.Source,model.StartIndex,model.Len);
            return JsonHelper.ConvertToJsonString(result);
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

        /// <summary>
        /// It takes a parameter, so it overloads object.ToString rather than replacing it.
        /// </summary>
        [HttpPost("ToString")]
        public string ToString([FromBody] SourceModel model)
        {
            // SourceObject goes through JsonHelper.GetValue first, and SVString.ToString receives
            // what that returns rather than the raw bound object.
            var v1 = JsonHelper.GetValue(model.SourceObject);
            return SVString.ToString(v1);
        }

        [HttpPost("Trim1")]
        public string Trim1([FromBody] SourceModel model)
        {
            return SVString.Trim(model.Source);
        }
        
        [HttpPost("Trim2")]
        public string Trim2([FromBody] SourceModel model)
        {
            // TrimChars must not be null, because its Length sizes the buffer; there is one slot
            // per entry.
            var pTemp = new char[model.TrimChars.Length];
            for(int i=0;i<model.TrimChars.Length;i++)
            {
                // Null or empty entries are skipped, so their slot keeps the default '\0' and that
                // character joins the trim set, whereas CopyTo writes a space; for example, ["x",
                // ""] gives 'x' and '\0'.
                if(!string.IsNullOrEmpty(model.TrimChars[i]))
                {
                    pTemp[i] = model.TrimChars[i][0];
                }
            }

            return SVString.Trim(model.Source,pTemp);
        }

        [HttpPost("TrimEnd")]
        public string TrimEnd([FromBody] SourceModel model)
        {
            // This is the same conversion as in Trim2, empty entries leaving '\0'.
            var pTemp = new char[model.TrimChars.Length];
            for(int i=0;i<model.TrimChars.Length;i++)
            {
                if(!string.IsNullOrEmpty(model.TrimChars[i]))
                {
                    pTemp[i] = model.TrimChars[i][0];
                }
            }

            return SVString.TrimEnd(model.Source,pTemp);
        }

        [HttpPost("TrimStart")]
        public string TrimStart([FromBody] SourceModel model)
        {
            // This is the same conversion as in Trim2, empty entries leaving '\0'.
            var pTemp = new char[model.TrimChars.Length];
            for(int i=0;i<model.TrimChars.Length;i++)
            {
                if(!string.IsNullOrEmpty(model.TrimChars[i]))
                {
                    pTemp[i] = model.TrimChars[i][0];
                }
            }

            return SVString.TrimStart(model.Source,pTemp);
        }

        /// <summary>
        /// With its parameter, this overloads object.GetType and answers with a System.Type built
        /// from the request.
        /// </summary>
        [HttpPost("GetType")]
        public Type GetType([FromBody] SourceModel model)
        {
            return SVString.GetType(model.Source);
        }

        /// <summary>
        /// It returns the TypeCode enum value that SVString.GetTypeCode gives for Source.
        /// </summary>
        [HttpPost("GetTypeCode")]
        public TypeCode GetTypeCode([FromBody] SourceModel model)
        {
            return SVString.GetTypeCode(model.Source);
        }
    }
}
