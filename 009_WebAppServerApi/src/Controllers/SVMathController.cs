/*
 * Exposes SVMath functions as HTTP POST endpoints, one action per function. Each action binds its
 * JSON body to a model type (SVMathDoubleModel, SVMathIntModel, DivRemModel, RoundModel or
 * GeometricModel). It passes selected fields of that model to the matching static SVMath method
 * and turns the result into a string with Converters.ToString. The controller keeps no state
 * between requests, so actions are independent and can be called in any order. DivRem is the only
 * action that validates its input and returns a JSON object, and GetPI and GetE take no body.
 */
using System;
using System.Linq;
using WebAppServerApi.Models;
using WebAppServerApi.Helpers;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Messages;
using ZentaDex.Libs;
using Kernel.Helpers;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// Route "[controller]" resolves to the class name without its Controller suffix, so each
    /// action is reached at SVMath/&lt;route name&gt;. ApiController makes ASP.NET Core reject a
    /// body that fails model binding with a 400 before the action runs.
    /// </summary>
    [Microsoft.AspNetCore.Mvc.Route("[controller]")]
    [Microsoft.AspNetCore.Mvc.ApiController]
    public class SVMathController : Microsoft.AspNetCore.Mvc.ControllerBase
    {
        [Microsoft.AspNetCore.Mvc.HttpPost("Abs")]
        public string Abs([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            // Only Value is read, and Value2 in the same model is ignored. The response body is
            // the string Converters.ToString produces, not a JSON number.
            return Converters.ToString(SVMath.Abs(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Acos")]
        public string Acos([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Acos(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Asin")]
        public string Asin([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Asin(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Atan")]
        public string Atan([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Atan(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Atan2")]
        public string Atan2([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            // Value2 is passed as the first argument and Value as the second, so a caller must put
            // SVMath.Atan2's first operand in Value2.
            return Converters.ToString(SVMath.Atan2(model.Value2, model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("BigMul")]
        public string BigMul([Microsoft.AspNetCore.Mvc.FromBody] SVMathIntModel model)
        {
            // This action uses the integer model, and the operands are passed in the order Value,
            // Value2.
            return Converters.ToString(SVMath.BigMul(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Ceiling")]
        public string Ceiling([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Ceiling(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Cos")]
        public string Cos([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Cos(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Cosh")]
        public string Cosh([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Cosh(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("DivRem")]
        public string DivRem([Microsoft.AspNetCore.Mvc.FromBody] DivRemModel model)
        {
            // A zero divisor is rejected before SVMath.DivRem is called. The error is logged under
            // the Math source with the DivRem_InvalidValues text, and the literal string "null" is
            // returned rather than a JSON object or an error status code.
            if (model.B == 0)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Math, StringTable.DivRem_InvalidValues);
                return "null";
            }

            var result = new DivRemResult();
            // remainder is seeded from the caller's Result field and passed by ref. Whatever
            // SVMath.DivRem leaves in it is copied to result.Result, while the converted return
            // value goes into result.Value.
            long remainder = model.Result;
            result.Value = Converters.ToString(SVMath.DivRem(model.A, model.B, ref remainder));
            result.Result = remainder;

            // Unlike the other actions, the response is a serialized DivRemResult that carries
            // both the converted quotient string and the remainder number.
            return JsonHelper.ConvertToJsonString(result);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Exp")]
        public string Exp([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Exp(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Floor")]
        public string Floor([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Floor(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("IEEERemainder")]
        public string IEEERemainder([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            // The operands are passed in the order Value, Value2.
            return Converters.ToString(SVMath.IEEERemainder(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Log")]
        public string Log([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            // This uses the two-argument Log overload with Value and Value2. Log1 below uses the
            // one-argument overload and ignores Value2, because two actions cannot share one route
            // name.
            return Converters.ToString(SVMath.Log(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Log1")]
        public string Log1([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Log(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Log10")]
        public string Log10([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Log10(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Max")]
        public string Max([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Max(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Min")]
        public string Min([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Min(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Pow")]
        public string Pow([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Pow(model.Value, model.Value2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Round")]
        public string Round([Microsoft.AspNetCore.Mvc.FromBody] RoundModel model)
        {
            // Digits and Mode are passed straight through, and no range check on Digits happens
            // here.
            return Converters.ToString(SVMath.Round(model.Value, model.Digits, model.Mode));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Round1")]
        public string Round1([Microsoft.AspNetCore.Mvc.FromBody] RoundModel model)
        {
            // Param selects the Round overload. Integer text is tried first, so "2" rounds to 2
            // digits. Only text that is not an integer but parses as a bool, such as "true" or
            // "False", reaches the bool overload. Null or any other text, such as "abc", falls
            // through to the one-argument Round.
            if (model.Param != null)
            {
                if (int.TryParse(model.Param, out int digits))
                    return Converters.ToString(SVMath.Round(model.Value, digits));
                else if (bool.TryParse(model.Param, out bool parOut))
                    return Converters.ToString(SVMath.Round(model.Value, parOut));
            }

            return Converters.ToString(SVMath.Round(model.Value));
        }

        /// <summary>
        /// The route "Round2" is served by the method Round3, and clients address it by the route
        /// name. It reads only Value and ignores Digits, Mode and Param.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpPost("Round2")]
        public string Round3([Microsoft.AspNetCore.Mvc.FromBody] RoundModel model)
        {
            return Converters.ToString(SVMath.Round(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Sign")]
        public string Sign([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Sign(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Sin")]
        public string Sin([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Sin(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Sinh")]
        public string Sinh([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Sinh(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Sqrt")]
        public string Sqrt([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Sqrt(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Tan")]
        public string Tan([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Tan(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Tanh")]
        public string Tanh([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Tanh(model.Value));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Truncate")]
        public string Truncate([Microsoft.AspNetCore.Mvc.FromBody] SVMathDoubleModel model)
        {
            return Converters.ToString(SVMath.Truncate(model.Value));
        }

        /// <summary>
        /// This action takes no body, so the POST can be sent empty.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpPost("GetPI")]
        public string GetPI()
        {
            return Converters.ToString(SVMath.GetPI());
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("GetE")]
        public string GetE()
        {
            return Converters.ToString(SVMath.GetE());
        }

        /// <summary>
        /// The geometric actions share GeometricModel. Each one reads only the fields it passes,
        /// and the rest of the body is ignored.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpPost("SquareArea")]
        public string SquareArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.SquareArea(model.Side));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SquareAreaDiagonal")]
        public string SquareAreaDiagonal([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.SquareAreaDiagonal(model.Diagonal));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("TriangleArea")]
        public string TriangleArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            // Argument order differs between actions: TriangleArea passes Height before BaseValue,
            // while RectangleArea passes BaseValue before Height.
            return Converters.ToString(SVMath.TriangleArea(model.Height, model.BaseValue));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("RectangleArea")]
        public string RectangleArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.RectangleArea(model.BaseValue, model.Height));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("CircleArea")]
        public string CircleArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.CircleArea(model.Radius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("TrapezoidArea")]
        public string TrapezoidArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.TrapezoidArea(model.Height, model.Base1, model.Base2));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("CircleSectorArea")]
        public string CircleSectorArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            // This action receives InnerRadius and then OuterRadius, not the Radius field used by
            // CircleArea.
            return Converters.ToString(SVMath.CircleSectorArea(model.InnerRadius, model.OuterRadius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("CylinderVolume")]
        public string CylinderVolume([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.CylinderVolume(model.Height, model.Radius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("TubeCylinderVolume")]
        public string TubeCylinderVolume([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            // OuterRadius is passed before InnerRadius, so swapping the two values in the body
            // swaps the arguments SVMath receives.
            return Converters.ToString(SVMath.TubeCylinderVolume(model.Height, model.OuterRadius, model.InnerRadius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SphereVolume")]
        public string SphereVolume([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.SphereVolume(model.Radius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SphereArea")]
        public string SphereArea([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            return Converters.ToString(SVMath.SphereArea(model.Radius));
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("PyramidVolume")]
        public string PyramidVolume([Microsoft.AspNetCore.Mvc.FromBody] GeometricModel model)
        {
            // BaseArea is supplied directly by the caller rather than derived from other fields
            // such as Side.
            return Converters.ToString(SVMath.PyramidVolume(model.Height, model.BaseArea));
        }
    }
}
