/*
 * Exposes numeric and geometry operations over HTTP. Each POST action binds a JSON body to a small
 * model, passes selected fields to the matching SVMath call, and returns the result as text made
 * by Converters.ToString. The actions keep no state and share only the model types, so they can be
 * called in any order. DivRem is the one action that checks its input: on a zero divisor it logs
 * an error and returns the text null, and otherwise it packs two values into a JSON object. Round1
 * picks an overload from a free-text parameter.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;
using ZentaDex.Libs;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;

namespace WebAppServerApi.Controllers
{
  /// <summary>
  /// Routed at the controller name without its Controller suffix, so actions resolve as SVMath/Abs,
  /// SVMath/Round2 and so on. With ApiController, a body that cannot be bound is rejected with a
  /// 400 response before the action runs.
  /// </summary>
  [ApiController]
  [Route("[controller]")]
  public class SVMathController : ControllerBase
  {
    [HttpPost("Abs")]
    public string Abs([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Abs(model.Value));
    }

    [HttpPost("Acos")]
    public string Acos([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Acos(model.Value));
    }

    [HttpPost("Asin")]
    public string Asin([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Asin(model.Value));
    }

    [HttpPost("Atan")]
    public string Atan([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Atan(model.Value));
    }

    [HttpPost("Atan2")]
    public string Atan2([FromBody] SVMathDoubleModel model)
    {
      // Value2 is passed first and Value second, the reverse of Max, Min, Pow and Log. Keep this
      // order, since swapping the two arguments gives a different result in general.
      return Converters.ToString(SVMath.Atan2(model.Value2, model.Value));
    }

    [HttpPost("BigMul")]
    public string BigMul([FromBody] SVMathIntModel model)
    {
      // Takes SVMathIntModel rather than the double model that the other arithmetic actions use.
      return Converters.ToString(SVMath.BigMul(model.Value, model.Value2));
    }

    [HttpPost("Ceiling")]
    public string Ceiling([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Ceiling(model.Value));
    }

    [HttpPost("Cos")]
    public string Cos([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Cos(model.Value));
    }

    [HttpPost("Cosh")]
    public string Cosh([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Cosh(model.Value));
    }

    [HttpPost("DivRem")]
    public string DivRem([FromBody] DivRemModel model)
    {
      long remResult = model.Result;

      // A zero divisor is caught here before SVMath.DivRem is reached. The error is logged with
      // the DivRem_InvalidValues text, and the action returns the four-character string null
      // instead of a JSON object, so callers must test for that text before parsing.
      if (model.B == 0)
      {
        RuntimeLogger.Log(
            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
            RuntimeSource.System,
            StringTable.DivRem_InvalidValues);
        return "null";
      }
      else
      {
        DivRemResult result = new DivRemResult();

        // Value holds the converted return value of SVMath.DivRem, and the out argument fills
        // remResult, which is then copied to Result. Only this action serializes an object through
        // JsonHelper; every other action returns a bare converted value.
        result.Value = Converters.ToString(SVMath.DivRem(model.A, model.B, out remResult));
        result.Result = remResult;

        return JsonHelper.ConvertToJsonString(result);
      }
    }

    [HttpPost("Exp")]
    public string Exp([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Exp(model.Value));
    }

    [HttpPost("Floor")]
    public string Floor([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Floor(model.Value));
    }

    [HttpPost("IEEERemainder")]
    public string IEEERemainder([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.IEEERemainder(model.Value, model.Value2));
    }

    [HttpPost("Log")]
    public string Log([FromBody] SVMathDoubleModel model)
    {
      // Always passes both Value and Value2, while Log1 passes only Value, so clients choose the
      // one- or two-argument form by route, not by leaving Value2 out.
      return Converters.ToString(SVMath.Log(model.Value, model.Value2));
    }

    [HttpPost("Log1")]
    public string Log1([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Log(model.Value));
    }

    [HttpPost("Log10")]
    public string Log10([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Log10(model.Value));
    }

    [HttpPost("Max")]
    public string Max([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Max(model.Value, model.Value2));
    }

    [HttpPost("Min")]
    public string Min([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Min(model.Value, model.Value2));
    }

    [HttpPost("Pow")]
    public string Pow([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Pow(model.Value, model.Value2));
    }

    [HttpPost("Round")]
    public string Round([FromBody] RoundModel model)
    {
      return Converters.ToString(SVMath.Round(model.Value, model.Digits, model.Mode));
    }

    [HttpPost("Round1")]
    public string Round1([FromBody] RoundModel model)
    {
      int digits;
      bool convert;

      // Param chooses the overload: it is tried as an int first, then as a bool, and anything
      // else, including null, falls through to the one-argument Round. For example, Param "2"
      // calls Round(Value, 2), "true" or "False" calls Round(Value, bool), and "1" is read as the
      // int 1, never as a bool.
      if (model.Param != null)
      {
        if (int.TryParse(model.Param, out digits))
        {
          return Converters.ToString(SVMath.Round(model.Value, digits));
        }
        else if (bool.TryParse(model.Param, out convert))
        {
          return Converters.ToString(SVMath.Round(model.Value, convert));
        }
      }

      return Converters.ToString(SVMath.Round(model.Value));
    }

    /// <summary>
    /// Served at Round2 although the method is named Round3. It ignores Param, Digits and Mode, and
    /// gives the same result as Round1 with no usable Param.
    /// </summary>
    [HttpPost("Round2")]
    public string Round3([FromBody] RoundModel model)
    {
      return Converters.ToString(SVMath.Round(model.Value));
    }

    [HttpPost("Sign")]
    public string Sign([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Sign(model.Value));
    }

    [HttpPost("Sin")]
    public string Sin([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Sin(model.Value));
    }

    [HttpPost("Sinh")]
    public string Sinh([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Sinh(model.Value));
    }

    [HttpPost("Sqrt")]
    public string Sqrt([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Sqrt(model.Value));
    }

    [HttpPost("Tan")]
    public string Tan([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Tan(model.Value));
    }

    [HttpPost("Tanh")]
    public string Tanh([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Tanh(model.Value));
    }

    [HttpPost("Truncate")]
    public string Truncate([FromBody] SVMathDoubleModel model)
    {
      return Converters.ToString(SVMath.Truncate(model.Value));
    }

    /// <summary>
    /// Takes no body, so the POST needs no content.
    /// </summary>
    [HttpPost("GetPI")]
    public string GetPI()
    {
      return Converters.ToString(SVMath.GetPI());
    }

    [HttpPost("GetE")]
    public string GetE()
    {
      return Converters.ToString(SVMath.GetE());
    }

    /// <summary>
    /// All geometry actions share GeometricModel and read only the fields they need. Fields a
    /// client leaves out keep their default values and are passed on as such.
    /// </summary>
    [HttpPost("SquareArea")]
    public string SquareArea([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.SquareArea(model.Side));
    }

    [HttpPost("SquareAreaDiagonal")]
    public string SquareAreaDiagonal([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.SquareAreaDiagonal(model.Diagonal));
    }

    [HttpPost("TriangleArea")]
    public string TriangleArea([FromBody] GeometricModel model)
    {
      // Height is passed before BaseValue here, while RectangleArea passes BaseValue first, so
      // keep each order as written when changing either call.
      return Converters.ToString(SVMath.TriangleArea(model.Height, model.BaseValue));
    }

    [HttpPost("RectangleArea")]
    public string RectangleArea([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.RectangleArea(model.BaseValue, model.Height));
    }

    [HttpPost("CircleArea")]
    public string CircleArea([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.CircleArea(model.Radius));
    }

    [HttpPost("TrapezoidArea")]
    public string TrapezoidArea([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.TrapezoidArea(model.Height, model.Base1, model.Base2));
    }

    [HttpPost("CircleSectorArea")]
    public string CircleSectorArea([FromBody] GeometricModel model)
    {
      // Reads InnerRadius and OuterRadius, in that order, rather than Radius.
      return Converters.ToString(SVMath.CircleSectorArea(model.InnerRadius, model.OuterRadius));
    }

    [HttpPost("CylinderVolume")]
    public string CylinderVolume([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.CylinderVolume(model.Height, model.Radius));
    }

    [HttpPost("TubeCylinderVolume")]
    public string TubeCylinderVolume([FromBody] GeometricModel model)
    {
      // Passes Height, then OuterRadius, then InnerRadius, putting the two radii in the reverse
      // order of CircleSectorArea.
      return Converters.ToString(SVMath.TubeCylinderVolume(model.Height, model.OuterRadius, model.InnerRadius));
    }

    [HttpPost("SphereVolume")]
    public string SphereVolume([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.SphereVolume(model.Radius));
    }

    [HttpPost("SphereArea")]
    public string SphereArea([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.SphereArea(model.Radius));
    }

    [HttpPost("PyramidVolume")]
    public string PyramidVolume([FromBody] GeometricModel model)
    {
      return Converters.ToString(SVMath.PyramidVolume(model.Height, model.BaseArea));
    }
  }
}
