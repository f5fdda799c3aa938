/*
 * Exposes HTTP POST endpoints under the controller's route. Each endpoint reads its arguments from
 * the JSON request body and forwards them to the `SVString` static method of the same name,
 * returning that result as the response. Plain string inputs come from `SVStringModel`. Arbitrary
 * values come from `ArgsModel` or `JoinModel` and are first converted through
 * `JsonHelper.GetValue`. No state is shared between requests.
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

    [Route("[controller]")]
    [ApiController]
    public partial class SVStringController : ControllerBase
    {
        /// <summary>
        /// The Compare endpoints differ only in which `SVStringModel` fields they forward, and that
        /// picks the overload. `IndexA`, `IndexB`, `Length` and `IgnoreCase` are ignored where not
        /// passed, so a client gets the plain two-string comparison from `Compare1` even if it
        /// sends them.
        /// </summary>
        [HttpPost("Compare1")]
        public int Compare1([FromBody] SVStringModel model)
        {
            return SVString.Compare(model.StrA,model.StrB);
        }

        [HttpPost("Compare2")]
        public int Compare2([FromBody] SVStringModel model)
        {
            return SVString.Compare(model.StrA,model.StrB,model.IgnoreCase);
        }

        [HttpPost("Compare3")]
        public int Compare3([FromBody] SVStringModel model)
        {
            return SVString.Compare(model.StrA,model.IndexA,model.StrB,model.IndexB,model.Length);
        }

        [HttpPost("Compare4")]
        public int Compare4([FromBody] SVStringModel model)
        {
            return SVString.Compare(model.StrA,model.IndexA,model.StrB,model.IndexB,model.Length,model.IgnoreCase);
        }

        /// <summary>
        /// Same pattern as the Compare endpoints, but calling `CompareOrdinal`. `CompareOrdinal2`
        /// adds the index and length fields.
        /// </summary>
        [HttpPost("CompareOrdinal1")]
        public int CompareOrdinal1([FromBody] SVStringModel model)
        {
            return SVString.CompareOrdinal(model.StrA,model.StrB);
        }

        [HttpPost("CompareOrdinal2")]
        public int CompareOrdinal2([FromBody] SVStringModel model)
        {
            return SVString.CompareOrdinal(model.StrA,model.IndexA,model.StrB,model.IndexB,model.Length);
        }

        [HttpPost("Concat1")]
        public string Concat1([FromBody] ArgsModel model)
        {
            // 获取参数
            var p0 = JsonHelper.GetValue(model.Arg0);
            // The array test must come first, because an `object[]` is also an
            // `IEnumerable<object>`. Reversing the two checks would send arrays down the
            // enumerable branch.
            if(p0 is object[])
            {
                // 显式转换有参数组方法
                return SVString.Concat((object[])p0);
            }
            // 传有参数组，也支持显式转换
            if(p0 is IEnumerable<object>)
            {
                // Other enumerables reach the enumerable overload. Anything else, including a
                // scalar or null, falls through to the single-argument call below.
                return SVString.Concat((IEnumerable<object>)p0);
            }
            // 忽略类型
            return SVString.Concat(p0);
        }

        [HttpPost("Concat2")]
        public string Concat2([FromBody] ArgsModel model)
        {
            // 获取参数
            var p0 = JsonHelper.GetValue(model.Arg0);
            // `Concat2` through `Concat4` convert each argument separately and do not check
            // whether the fields were sent.
            var p1 = JsonHelper.GetValue(model.Arg1);

            // 忽略类型调用方法，自动匹配原有方法
            return SVString.Concat(p0,p1);
        }
        
        [HttpPost("Concat3")]
        public string Concat3([FromBody] ArgsModel model)
        {
            // 获取参数
            var p0 = JsonHelper.GetValue(model.Arg0);
            var p1 = JsonHelper.GetValue(model.Arg1);
            var p2 = JsonHelper.GetValue(model.Arg2);

            // 忽略类型调用方法，自动匹配原有方法
            return SVString.Concat(p0,p1,p2);
        }

        [HttpPost("Concat4")]
        public string Concat4([FromBody] ArgsModel model)
        {
            // 获取参数
            var p0 = JsonHelper.GetValue(model.Arg0);
            var p1 = JsonHelper.GetValue(model.Arg1);
            var p2 = JsonHelper.GetValue(model.Arg2);
            var p3 = JsonHelper.GetValue(model.Arg3);

            // 忽略类型调用方法，自动匹配原有方法
            return SVString.Concat(p0,p1,p2,p3);
        }

        [HttpPost("Copy")]
        public string Copy([FromBody] SVStringModel model)
        {
            return SVString.Copy(model.StrA);
        }

        [HttpPost("Equals")]
        public bool Equals([FromBody] SVStringModel model)
        {
            return SVString.Equals(model.StrA,model.StrB);
        }

        [HttpPost("Format1")]
        public string Format1([FromBody] ArgsModel model)
        {
            // A non-null `Arg0` takes precedence: `Args` is then ignored, and the format gets
            // exactly one argument.
            if(model.Arg0 != null)
            {
                var p0 = JsonHelper.GetValue(model.Arg0);
                return SVString.Format(model.Format,p0);
            }

            // 不同参数
            object[] args = null;
            if(model.Args != null)
            {
                // Each element of `Args` is converted on its own, so the resulting array keeps the
                // same length and order as the request.
                args = new object[model.Args.Length];
                for(int i=0;i<model.Args.Length;i++)
                {
                    args[i] = JsonHelper.GetValue(model.Args[i]);
                }

                return SVString.Format(model.Format,args);
            }
            else
            {
                // When neither `Arg0` nor `Args` is set, `Format` is still called, with a single
                // empty-string argument cast to `object`.
                return SVString.Format(model.Format,(object)"");
            }
        }
        
        [HttpPost("Format2")]
        public string Format2([FromBody] ArgsModel model)
        {
            // Unlike `Format1`, there is no null check here. Every argument is converted and
            // passed on whether or not the client supplied it.
            var p0 = JsonHelper.GetValue(model.Arg0);
            var p1 = JsonHelper.GetValue(model.Arg1);

            return SVString.Format(model.Format,p0,p1);
        }

        [HttpPost("Format3")]
        public string Format3([FromBody] ArgsModel model)
        {
            var p0 = JsonHelper.GetValue(model.Arg0);
            var p1 = JsonHelper.GetValue(model.Arg1);
            var p2 = JsonHelper.GetValue(model.Arg2);

            return SVString.Format(model.Format,p0,p1,p2);
        }

        /// <summary>
        /// `Intern` and `IsInterned` use only `StrA`; any other fields in the body are ignored.
        /// </summary>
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

        /// <summary>
        /// The two null-or-empty checks also read only `StrA`.
        /// </summary>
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
            // 获取参数，自动转换是否可枚举对象，会忽略type传参
            var p1 = JsonHelper.GetValue(model.Values);

            // An enumerable result is joined element by element. Any other value is wrapped in a
            // one-element array, so it is joined as a single item.
            if(p1 is IEnumerable<object>)
            {
                return SVString.Join(model.Separator,(IEnumerable<object>)p1);
            }
            else
            {
                return SVString.Join(model.Separator,new object[] { p1 });
            }
        }

        [HttpPost("Join2")]
        public string Join2([FromBody] JoinModel model)
        {
            // `Value` is copied into a new string array of the same length. `StartIndex` and
            // `Count` are passed through unchanged, so any range checking is left to
            // `SVString.Join`.
            var pTemp = new string[model.Value.Length];
            for(int i=0;i<model.Value.Length;i++)
            {
                pTemp[i] =  model.Value[i];
            }

            return SVString.Join(model.Separator,
                                 pTemp,
                                 model.StartIndex,
                                 model.Count);
        }
    }
}
