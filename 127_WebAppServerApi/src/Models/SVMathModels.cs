namespace WebAppServerApi.Models;

/// <summary>
/// Request body of the SVMath routes that take one or two doubles (Value, and Value2 where a
/// second operand is used). Written from the SVMathController routes that bind it.
/// </summary>
public class SVMathDoubleModel
{
    public double Value { get; set; }

    public double Value2 { get; set; }
}

/// <summary>
/// Request body of SVMath/BigMul: two 32-bit integers.
/// </summary>
public class SVMathIntModel
{
    public int Value { get; set; }

    public int Value2 { get; set; }
}
