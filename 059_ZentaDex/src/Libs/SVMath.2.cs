using System;
using ConfigSuite.Internationalization;
using DotNumerics.LinearAlgebra;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Class SVMath
    /// </summary>
    [BriteDex]
    public abstract class SVMath
    {
        /// <summary>
        /// Converts tag to a matrix
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <returns>Matrix.</returns>
        [DrasaLin("Matrix ConvertTagToMatrix(string tagName)", "ZentaDex_PHIMath_ConvertTagToMatrix", true)]
        public static Matrix ConvertTagToMatrix(string tagName)
        {
            var rows = ViewerTagManager.GetTagSize(tagName, 0);
            var columns = ViewerTagManager.GetTagSize(tagName, 1);
            // A size of -1 in dimension 2 is the test for a two-dimensional array tag. For any
            // other shape the method returns null.
            if (ViewerTagManager.GetTagSize(tagName, 2) == -1) //Matrix
            {
                Matrix matrix = null;
                // A two-dimensional tag with zero or negative rows or columns returns null instead
                // of an empty matrix.
                if (rows > 0) //Rows
                {
                    if (columns > 0)//Columns
                    {
                        matrix = new Matrix(rows, columns);
                        for (var row = 0; row < rows; row++)
                        {
                            for (var column = 0; column < columns; column++)
                            {
                                // Elements are read one at a time by the "name[row,column]" path.
                                // A missing element is skipped and leaves the value the new Matrix
                                // holds at that cell.
                                var tag = ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]",  0);
                                if (tag != null)
                                {
                                    matrix[row, column] = tag.ValueReal;
                                }
                            }
                        }
                    }
                }
                return matrix;
            }
            return null;
        }
        /// <summary>
        /// Converts tag to a band matrix
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <param name="lowerBandWidth">Width of the lower band.</param>
        /// <param name="upperBandWidth">Width of the upper band.</param>
        /// <returns>BandMatrix.</returns>
        [DrasaLin("BandMatrix ConvertTagToBandMatrix(string tagName,int lowerBandWidth, int upperBandWidth)", "ZentaDex_PHIMath_ConvertTagToBandMatrix", true)]
        public static BandMatrix ConvertTagToBandMatrix(string tagName, int lowerBandWidth, int upperBandWidth)
        {
            var rows = ViewerTagManager.GetTagSize(tagName, 0);
            var columns = ViewerTagManager.GetTagSize(tagName, 1);
            BandMatrix matrix = null;
            // The same shape test and null results as ConvertTagToMatrix, written as early
            // returns.
            if (ViewerTagManager.GetTagSize(tagName, 2) != -1) return null;
            
            if (rows <= 0) return null;
            
            if (columns <= 0) return null;
            
            // The whole rows × columns grid is read, including cells outside the given band
            // widths. Whether those writes are accepted depends on the BandMatrix indexer.
            matrix = new BandMatrix(rows, columns, lowerBandWidth, upperBandWidth);
            for (var row = 0; row < rows; row++)
            {
                for (var column = 0; column < columns; column++)
                {
                    var tag = ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]",  0);
                    if (tag == null) continue;
                    matrix[row, column] = tag.ValueReal;
                }
            }
            return matrix;
        }
        /// <summary>
        /// Converts tag to a symmetric band matrix
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <param name="bandWidth">Width of the band.</param>
        /// <returns>BandMatrix.</returns>
        [DrasaLin("BandMatrix ConvertTagToSymmetricBandMatrix(string tagName, int bandWidth)", "ZentaDex_PHIMath_ConvertTagToSymmetricBandMatrix", true)]
        public static SymmetricBandMatrix ConvertTagToSymmetricBandMatrix(string tagName, int bandWidth)
        {
            var rows = ViewerTagManager.GetTagSize(tagName, 0);
            var columns = ViewerTagManager.GetTagSize(tagName, 1);
            SymmetricBandMatrix matrix;
            if (ViewerTagManager.GetTagSize(tagName, 2) == -1)
            {
                if (rows <= 0) return null;
                if (columns <= 0) return null;
                // These matrix types are square, so a non-square tag is cut to its leading
                // min(rows, columns) square after a warning. Example: a 3×5 tag reads only its 3×3
                // block.
                if (rows != columns)
                {
                    // A leading '@' is removed from the name shown in the warning. The full name
                    // is still used for the element lookups.
                    Logger.Log(MessageSeverity.Warning, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith(@"@")?tagName.Substring(1):tagName));
                    rows = columns = Math.Min(rows, columns);
                }
                matrix = new SymmetricBandMatrix(rows, bandWidth);
                for (var row = 0; row < rows; row++)
                {
                    for (var column = 0; column < columns; column++)
                    {
                        var tag = ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]",  0);
                        if (tag == null) continue;
                        // Both triangles are written, so for an asymmetric tag the value kept for
                        // each pair depends on how SymmetricBandMatrix stores a mirrored cell and
                        // on the row-major write order.
                        matrix[row, column] = tag.ValueReal;
                    }
                }
                return matrix;
            }
            return null;
        }
        /// <summary>
        /// Converts tag to a symmetric matrix
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <returns>SymmetricMatrix.</returns>
        [DrasaLin("SymmetricMatrix ConvertTagToSymmetricMatrix(string tagName)", "ZentaDex_PHIMath_ConvertTagToSymmetricMatrix", true)]
        public static SymmetricMatrix ConvertTagToSymmetricMatrix(string tagName)
        {
            var rows = ViewerTagManager.GetTagSize(tagName, 0);
            var columns = ViewerTagManager.GetTagSize(tagName, 1);
            SymmetricMatrix matrix;
            if (ViewerTagManager.GetTagSize(tagName, 2) == -1)
            {
                if (rows <= 0) return null;
                if (columns <= 0) return null;
                if (rows != columns)
                {
                    Logger.Log(MessageSeverity.Warning, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith(@"@") ? tagName.Substring(1) : tagName));
                    rows = columns = Math.Min(rows, columns);
                }
                matrix = new SymmetricMatrix(rows);
                for (var row = 0; row < rows; row++)
                {
                    for (var column = 0; column < columns; column++)
                    {
                        var tag = ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]", 0);
                        if (tag == null) continue;
                        // Row-major order means each lower-triangle cell (row > column) is written
                        // after its mirror. Its value is therefore the one that ends up stored, if
                        // the two cells share storage.
                        matrix[row, column] = tag.ValueReal;
                    }
                }
                return matrix;
            }
            return null;
        }
        /// <summary>
        /// Converts tag to a tridiagonal matrix
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <returns>TridiagonalMatrix.</returns>
        [DrasaLin("TridiagonalMatrix ConvertTagToTridiagonalMatrix(string tagName)", "ZentaDex_PHIMath_ConvertTagToTridiagonalMatrix", true)]
        public static TridiagonalMatrix ConvertTagToTridiagonalMatrix(string tagName)
        {
            var rows = ViewerTagManager.GetTagSize(tagName, 0);
            var columns = ViewerTagManager.GetTagSize(tagName, 1);
            TridiagonalMatrix matrix;
            if (ViewerTagManager.GetTagSize(tagName, 2) == -1)
            {
                if (rows <= 0) return null;
                if (columns <= 0) return null;
                if (rows != columns)
                {
                    Logger.Log(MessageSeverity.Warning, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith(@"@") ? tagName.Substring(1) : tagName));
                    rows = columns = Math.Min(rows, columns);
                }
                matrix = new TridiagonalMatrix(rows);
                for (var row = 0; row < rows; row++)
                {
                    for (var column = 0; column < columns; column++)
                    {
                        var tag =ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]", 0);
                        if (tag == null) continue;
                        // Every cell of the square is written, including cells off the three
                        // diagonals. What TridiagonalMatrix does with those writes is left to its
                        // indexer.
                        matrix[row, column] = tag.ValueReal;
                    }
                }
                return matrix;
            }
            return null;
        }
        /// <summary>
        /// Converts tag to a vector
        /// </summary>
        /// <param name="tagName">The tag</param>
        /// <returns>Vector.</returns>
        [DrasaLin("Vector ConvertTagToVector(string tagName)", "ZentaDex_PHIMath_ConvertTagToVector", true)]
        public static Vector ConvertTagToVector(string tagName)
        {
            Vector vector = null;
            var size = ViewerTagManager.GetTagSize(tagName, 0);
            // A size of -1 in dimension 1 marks a one-dimensional tag. For any other shape the
            // method returns null.
            if (ViewerTagManager.GetTagSize(tagName, 1) == -1)
            {
                if (size > 0)
                {
                    vector = new Vector(size);
                    for (var index = 0; index < size; index++)
                    {
                        var tag = ViewerTagManager.GetTagProperty($"{tagName}[{index.ToString()}]", 0);
                        if (tag == null) continue;
                        vector[index] = tag.ValueReal;
                    }
                }
                // A one-dimensional tag with size zero or less returns null, because vector is
                // still unassigned.
                return vector;
            }
            return null;
        }
        /// <summary>
        /// Converts matrix to tag
        /// </summary>
        /// <param name="tagName">The TAG</param>
        /// <param name="matrix">The matrix</param>
        [DrasaLin("void ConvertMatrixToTag(string tagName, BaseMatrix matrix)", "ZentaDex_PHIMath_ConvertMatrixToTag", true)]
        public static void ConvertMatrixToTag(string tagName, BaseMatrix matrix)
        {
            // The matrix's own size drives the loop and the tag's shape is never checked. Cells
            // with no matching tag element are skipped, and tag elements outside the matrix are
            // left unchanged.
            var rows = matrix.RowCount;
            var columns = matrix.ColumnCount;

            for (var row = 0; row < rows; row++)
            {
                for (var column = 0; column < columns; column++)
                {
                    var tag = ViewerTagManager.GetTagProperty($"{tagName}[{row.ToString()},{column.ToString()}]", 0);
                    if (tag == null) continue;
                    tag.ValueReal = matrix[row, column];
                }
            }
        }
        /// <summary>
        /// Converts vector to tag
        /// </summary>
        /// <param name="tagName">The TAG</param>
        /// <param name="vector">The vector.</param>
        [DrasaLin("void ConvertVectorToTag(string tagName, Vector vector)", "ZentaDex_PHIMath_ConvertVectorToTag", true)]
        public static void ConvertVectorToTag(string tagName, Vector vector)
        {
            var size = ViewerTagManager.GetTagSize(tagName, 0);
            // Only one-dimensional tags with a positive size are written. Any other tag is left
            // unchanged without a message.
            if (ViewerTagManager.GetTagSize(tagName, 1) != -1) return;
            if (size <= 0) return;
            // The loop length is the smaller of the tag's size and the vector's length; a longer
            // vector has its extra values ignored.
            for (var index = 0; index < size && index < vector.Length; index++)
            {
                var tag = ViewerTagManager.GetTagProperty($"{tagName}[{index.ToString()}]", 0);
                if (tag == null) continue;
                tag.ValueReal = vector[index];
            }
        }
        #region Math
        /// <summary>
        /// Gets the absolute value of a decimal number.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("decimal Abs(decimal value)", "ZentaDex_PHIMath_Abs")]
        public static decimal Abs(decimal value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a double-precision floating-point number.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("double Abs(double value)", "ZentaDex_PHIMath_Abs1")]
        public static double Abs(double value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a single-precision floating-point number.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("float Abs(float value)", "ZentaDex_PHIMath_Abs2")]
        public static float Abs(float value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a 32-bit signed integer.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("int Abs(int value)", "ZentaDex_PHIMath_Abs3")]
        public static int Abs(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, since its positive value has no
            // int form. The short, sbyte and long overloads behave the same way at their own
            // MinValue.
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a 16-bit signed integer.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("short Abs(short value)", "ZentaDex_PHIMath_Abs4")]
        public static short Abs(short value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a signed byte.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("sbyte Abs(sbyte value)", "ZentaDex_PHIMath_Abs5")]
        public static sbyte Abs(sbyte value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Gets the absolute value of a 64-bit signed integer.
        /// </summary>
        /// <param name="value">A number.</param>
        /// <returns>The absolute value of value.</returns>
        [DrasaLin("long Abs(long value)", "ZentaDex_PHIMath_Abs6")]
        public static long Abs(long value)
        {
            return Math.Abs(value);
        }
        /// <summary>
        /// Returns the angle whose cosine is the specified number.
        /// </summary>
        /// <param name="d">A number representing a cosine, where d must be greater than or equal to -1, but less than or equal to 1. </param>
        /// <returns>The angle which is cosine is d. The return value is in radians, and ranges from 0 through pi.</returns>
        [DrasaLin("double Acos(double d)", "ZentaDex_PHIMath_Acos")]
        public static double Acos(double d)
        {
            return Math.Acos(d);
        }
        /// <summary>
        /// Returns the angle whose sine is the specified number.
        /// </summary>
        /// <param name="d">d: A number representing a sine, where d must be greater than or equal to -1, but less than or equal to 1. </param>
        /// <returns>The angle which is sine is d.The return value is in radians, and ranges from -pi/2 through pi/2.</returns>
        [DrasaLin("double Asin(double d)", "ZentaDex_PHIMath_Asin")]
        public static double Asin(double d)
        {
            return Math.Asin(d);
        }
        /// <summary>
        /// Returns the angle whose tangent is the specified number.
        /// </summary>
        /// <param name="d">A number representing a tangent.</param>
        /// <returns>The angle which is tangent is d. The return value is in radians, and ranges from -pi/2 through pi/2.</returns>
        [DrasaLin("double Atan(double d)", "ZentaDex_PHIMath_Atan")]
        public static double Atan(double d)
        {
            return Math.Atan(d);
        }
        /// <summary>
        /// Returns the angle whose tangent is the quotient of two specified numbers.
        /// </summary>
        /// <param name="y">The y coordinate of a point.</param>
        /// <param name="x">The x coordinate of a point.</param>
        /// <returns>An angle, θ, measured in radians, such that -π ≤ θ ≤ π.</returns>
        [DrasaLin("double Atan2(double y, double x)", "ZentaDex_PHIMath_Atan2")]
        public static double Atan2(double y, double x)
        {
            return Math.Atan2(y, x);
        }
        /// <summary>
        /// Produces the full product of two 32-bit numbers.
        /// </summary>
        /// <param name="a">The first number to multiply.</param>
        /// <param name="b">The second number to multiply.</param>
        /// <returns>The number containing the product of the specified numbers.</returns>
        [DrasaLin("long BigMul(int a,int b)", "ZentaDex_PHIMath_BigMul")]
        public static long BigMul(int a, int b)
        {
            // The product is formed in 64 bits, so int.MaxValue × int.MaxValue does not overflow.
            return Math.BigMul(a, b);
        }
        /// <summary>
        /// Returns the smallest decimal number greater than d. This method returns the following values for the following elements: 
        /// </summary>
        /// <param name="d">A signed decimal number (a whole number or a fraction).</param>
        /// <returns>The smallest decimal number greater than, or equal to, d. This method returns the following values for the following elements: 
        /// If d = decimal.MaxValue, the value returned is decimal.MaxValue. 
        /// If d = decimal.MinValue, the value returned is decimal.MinValue. </returns>
        [DrasaLin("decimal Ceiling(decimal d)", "ZentaDex_PHIMath_Ceiling")]
        public static decimal Ceiling(decimal d)
        {
            return Math.Ceiling(d);
        }
        /// <summary>
        /// Returns the smallest integral double-precision floating-point number greater than d.
        /// </summary>
        /// <param name="d">d : A signed double-precision floating-point number (a whole number or a fraction).</param>
        /// <returns>The smallest integral number greater than, or equal to, d. This method returns the following values for the following elements:
        /// If d = double.NaN, the value returned is double.NaN.
        /// If d = double.PositiveInfinity, the value returned is double.PositiveInfinity.
        /// If d = double.NegativeInfinity, the value returned is double.NegativeInfinity.</returns>
        [DrasaLin("double Ceiling(double d)", "ZentaDex_PHIMath_Ceiling1")]
        public static double Ceiling(double d)
        {
            return Math.Ceiling(d);
        }
        /// <summary>
        /// Returns the cosine of the specified angle.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns>The cosine of value.</returns>
        [DrasaLin("double Cos(double d)", "ZentaDex_PHIMath_Cos")]
        public static double Cos(double d)
        {
            return Math.Cos(d);
        }
        /// <summary>
        /// Returns the hyperbolic cosine of the specified angle.
        /// </summary>
        /// <param name="value">An angle, measured in radians.</param>
        /// <returns>The hyperbolic cosine of value.</returns>
        [DrasaLin("double Cosh(double value", "ZentaDex_PHIMath_Cosh")]
        public static double Cosh(double value)
        {
            return Math.Cosh(value);
        }
        /// <summary>
        /// Divides a 32-bit signed integer by another 32-bit signed integer and returns the remainder in an output parameter.
        /// </summary>
        /// <param name="a">The dividend.</param>
        /// <param name="b">The divisor.</param>
        /// <param name="result">The remainder.</param>
        /// <returns>The quotient of the specified numbers.</returns>
        [DrasaLin("int DivRem(int a, int b, out int result)", "ZentaDex_PHIMath_DivRem")]
        public static int DivRem(int a, int b, out int result)
        {
            // Math.DivRem throws DivideByZeroException when b is 0.
            return Math.DivRem(a, b, out result);
        }
        /// <summary>
        /// Divides a 64-bit signed integer by another 64-bit signed integer and returns the remainder in an output parameter.
        /// </summary>
        /// <param name="a">The dividend.</param>
        /// <param name="b">The divisor.</param>
        /// <param name="result">The remainder.</param>
        /// <returns>The quotient of the specified numbers.</returns>
        [DrasaLin("long DivRem(long a, long b, out long result)", "ZentaDex_PHIMath_DivRem1")]
        public static long DivRem(long a, long b, out long result)
        {
            return Math.DivRem(a, b, out result);
        }
        /// <summary>
        /// Returns e raised to the specified power.
        /// </summary>
        /// <param name="d">A number specifying a power.</param>
        /// <returns>The number e raised to the power d. If the method succeeds, it returns the Euler’s number raised to the specified power.</returns>
        [DrasaLin("double Exp(double d)", "ZentaDex_PHIMath_Exp")]
        public static double Exp(double d)
        {
            return Math.Exp(d);
        }
        /// <summary>
        /// Returns the largest integer less than or equal to the specified decimal number.
        /// </summary>
        /// <param name="d">A decimal number</param>
        /// <returns>The largest whole number less than or equal to d.</returns>
        [DrasaLin("decimal Floor(decimal d)", "ZentaDex_PHIMath_Floor")]
        public static decimal Floor(decimal d)
        {
            return Math.Floor(d);
        }
        /// <summary>
        /// Returns the largest integer less than or equal to the specified double-precision floating-point number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number</param>
        /// <returns>The largest whole number less than or equal to d.</returns>
        [DrasaLin("double Floor(double d)", "ZentaDex_PHIMath_Floor1")]
        public static double Floor(double d)
        {
            return Math.Floor(d);
        }
        /// <summary>
        /// Returns the remainder resulting from the division of a specified number by another specified number.
        /// </summary>
        /// <param name="x">A dividend</param>
        /// <param name="y">A divisor</param>
        /// <returns>A number equal to x - (y Q), where Q is the quotient of x / y rounded to the nearest integer (if x / y falls halfway between two integers, the even integer is returned).</returns>
        [DrasaLin("double IEEERemainder(double x, double y)", "ZentaDex_PHIMath_IEEERemainder")]
        public static double IEEERemainder(double x, double y)
        {
            return Math.IEEERemainder(x, y);
        }
        /// <summary>
        /// Returns the logarithm of a specified number in a specified base.
        /// </summary>
        /// <param name="a">The number whose logarithm is to be found</param>
        /// <param name="newBase">e The base of the logarithm</param>
        /// <returns>One number that is the logarithm of a in base newBase</returns>
        [DrasaLin("double Log(double a, double newBase)", "ZentaDex_PHIMath_Log")]
        public static double Log(double a, double newBase)
        {
            return Math.Log(a, newBase);
        }
        /// <summary>
        /// Returns the natural (base e) logarithm of a specified number.
        /// </summary>
        /// <param name="d">A number whose logarithm is to be found</param>
        /// <returns>One number that is the natural logarithm of d</returns>
        [DrasaLin("double Log(double d)", "ZentaDex_PHIMath_Log1")]
        public static double Log(double d)
        {
            return Math.Log(d);
        }
        /// <summary>
        /// Returns the base 10 logarithm of a specified number.
        /// </summary>
        /// <param name="d">A number whose logarithm is to be found.</param>
        /// <returns>One number that is the base 10 logarithm of d.</returns>
        [DrasaLin("double Log10(double d)", "ZentaDex_PHIMath_Log10")]
        public static double Log10(double d)
        {
            return Math.Log10(d);
        }
        /// <summary>
        /// Returns the larger of two specified 16-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 16-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 16-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("short Max(short val1, short val2)", "ZentaDex_PHIMath_Max")]
        public static short Max(short val1, short val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two specified 16-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 16-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 16-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("ushort Max(ushort val1, ushort val2)", "ZentaDex_PHIMath_Max1")]
        public static ushort Max(ushort val1, ushort val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two specified 32-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 32-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 32-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("int Max(int val1, int val2)", "ZentaDex_PHIMath_Max2")]
        public static int Max(int val1, int val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two specified 64-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 64-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 64-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("long Max(long val1, long val2)", "ZentaDex_PHIMath_Max3")]
        public static long Max(long val1, long val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two specified 64-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 64-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 64-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("ulong Max(ulong val1, ulong val2)", "ZentaDex_PHIMath_Max4")]
        public static ulong Max(ulong val1, ulong val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two single-precision floating-point numbers.
        /// </summary>
        /// <param name="val1">The first of two single-precision floating-point numbers to compare.</param>
        /// <param name="val2">The second of two single-precision floating-point numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("float Max(float val1, float val2)", "ZentaDex_PHIMath_Max5")]
        public static float Max(float val1, float val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two double-precision floating-point numbers.
        /// </summary>
        /// <param name="val1">The first of two double-precision floating-point numbers to compare.</param>
        /// <param name="val2">The second of two double-precision floating-point numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.
        /// If val1, val2, or both val1 and val2 are equal to Double.NaN, Double.NaN is returned.</returns>
        [DrasaLin("double Max(double val1, double val2)", "ZentaDex_PHIMath_Max6")]
        public static double Max(double val1, double val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two decimal numbers.
        /// </summary>
        /// <param name="val1">The first of two decimal numbers to compare.</param>
        /// <param name="val2">The second of two decimal numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("decimal Max(decimal val1, decimal val2)", "ZentaDex_PHIMath_Max7")]
        public static decimal Max(decimal val1, decimal val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two 32-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 32-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 32-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("uint Max(uint val1, uint val2)", "ZentaDex_PHIMath_Max8")]
        public static uint Max(uint val1, uint val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two 8-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 8-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 8-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("sbyte Max(sbyte val1, sbyte val2)", "ZentaDex_PHIMath_Max9")]
        public static sbyte Max(sbyte val1, sbyte val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the larger of two 8-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 8-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 8-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is larger.</returns>
        [DrasaLin("byte Max(byte val1, byte val2)", "ZentaDex_PHIMath_Max10")]
        public static byte Max(byte val1, byte val2)
        {
            return Math.Max(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 32-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 32-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 32-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("int Min(int val1, int val2)", "ZentaDex_PHIMath_Min")]
        public static int Min(int val1, int val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two decimal numbers.
        /// </summary>
        /// <param name="val1">The first of two decimal numbers to compare.</param>
        /// <param name="val2">The second of two decimal numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("decimal Min(decimal val1, decimal val2)", "ZentaDex_PHIMath_Min1")]
        public static decimal Min(decimal val1, decimal val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two double-precision floating-point numbers.
        /// </summary>
        /// <param name="val1">The first of two double-precision floating-point numbers to compare.</param>
        /// <param name="val2">The second of two double-precision floating-point numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.
        /// If val1, val2, or both val1 and val2 are equal to Double.NaN, Double.NaN is returned.</returns>
        [DrasaLin("double Min(double val1, double val2)", "ZentaDex_PHIMath_Min2")]
        public static double Min(double val1, double val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two single-precision floating-point numbers.
        /// </summary>
        /// <param name="val1">The first of two single-precision floating-point numbers to compare.</param>
        /// <param name="val2">The second of two single-precision floating-point numbers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("float Min(float val1, float val2)", "ZentaDex_PHIMath_Min3")]
        public static float Min(float val1, float val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 64-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 64-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 64-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("ulong Min(ulong val1, ulong val2)", "ZentaDex_PHIMath_Min4")]
        public static ulong Min(ulong val1, ulong val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 64-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 64-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 64-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("long Min(long val1, long val2)", "ZentaDex_PHIMath_Min5")]
        public static long Min(long val1, long val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 32-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 32-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 32-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("uint Min(uint val1, uint val2)", "ZentaDex_PHIMath_Min6")]
        public static uint Min(uint val1, uint val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 16-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 16-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 16-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("ushort Min(ushort val1, ushort val2)", "ZentaDex_PHIMath_Min7")]
        public static ushort Min(ushort val1, ushort val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 16-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 16-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 16-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("short Min(short val1, short val2)", "ZentaDex_PHIMath_Min8")]
        public static short Min(short val1, short val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 8-bit signed integers.
        /// </summary>
        /// <param name="val1">The first of two 8-bit signed integers to compare.</param>
        /// <param name="val2">The second of two 8-bit signed integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("sbyte Min(sbyte val1, sbyte val2)", "ZentaDex_PHIMath_Min9")]
        public static sbyte Min(sbyte val1, sbyte val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns the smaller of two 8-bit unsigned integers.
        /// </summary>
        /// <param name="val1">The first of two 8-bit unsigned integers to compare.</param>
        /// <param name="val2">The second of two 8-bit unsigned integers to compare.</param>
        /// <returns>Parameter val1 or val2, whichever is smaller.</returns>
        [DrasaLin("byte Min(byte val1, byte val2)", "ZentaDex_PHIMath_Min10")]
        public static byte Min(byte val1, byte val2)
        {
            return Math.Min(val1, val2);
        }
        /// <summary>
        /// Returns a specified number raised to the specified power.
        /// </summary>
        /// <param name="x">A double-precision floating-point number to be raised to a power.</param>
        /// <param name="y">A double-precision floating-point number that specifies a power.</param>
        /// <returns>The number x raised to the power y.</returns>
        [DrasaLin("double Pow(double x, double y)", "ZentaDex_PHIMath_Pow")]
        public static double Pow(double x, double y)
        {
            return Math.Pow(x, y);
        }
        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits.
        /// </summary>
        /// <param name="d">A decimal number to round.</param>
        /// <param name="decimals">The number of decimal places in the return value.</param>
        /// <returns>The number nearest d that contains the number of fractional digits specified in decimals.</returns>
        [DrasaLin("decimal Round(decimal d, int decimals)", "ZentaDex_PHIMath_Round")]
        public static decimal Round(decimal d, int decimals)
        {
            return Math.Round(d, decimals);
        }
        /// <summary>
        /// Rounds a decimal number to the closest integer using the specified mode.
        /// </summary>
        /// <param name="d">A number being rounded.</param>
        /// <param name="mode">Controls how rounding is performed when the fractional component is equal to 0.5. 
        /// If mode is true, the MidpointRounding.ToEven is used, else MidpointRounding.AwayFromZero is used.</param>
        /// <returns>The integer nearest to d. If d is halfway between two numbers, then mode is used to determine which number is returned. </returns>
        [DrasaLin("decimal Round(decimal d, bool mode)", "ZentaDex_PHIMath_Round1")]
        public static decimal Round(decimal d, bool mode)
        {
            // true selects banker's rounding and false selects away-from-zero. Example: 2.5
            // becomes 2 with true and 3 with false.
            var midpointRounding = mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero;
            return Math.Round(d, midpointRounding);
        }
        /// <summary>
        /// Rounds a decimal value to the nearest integical value.
        /// </summary>
        /// <param name="d">A decimal number to round.</param>
        /// <returns>The integer nearest d. If the fractional component of d is halfway between two integers, 
        /// one of which is even and the other odd, then the even number is returned.</returns>
        [DrasaLin("decimal Round(decimal d)", "ZentaDex_PHIMath_Round2")]
        public static decimal Round(decimal d)
        {
            return Math.Round(d);
        }
        /// <summary>
        /// Rounds a double-precision floating-point value to a specified number of fractional digits 
        /// and rounds midpoint values using the specified rounding convention.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to be rounded.</param>
        /// <param name="digits">The number of fractional digits in the return value.</param>
        /// <param name="mode">Controls how rounding is performed when the fractional component is equal to 0.5. 
        /// If mode is true, the MidpointRounding.ToEven is used, else MidpointRounding.AwayFromZero is used.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to digits.</returns>
        [DrasaLin("double Round(double value, int digits, bool mode)", "ZentaDex_PHIMath_Round3")]
        public static double Round(double value, int digits, bool mode)
        {
            var midpointRounding = mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero;
            return Math.Round(value, digits, midpointRounding);
        }
        /// <summary>
        /// Rounds a double-precision floating-point value to the nearest integral value, 
        /// and rounds midpoint values using the specified rounding convention.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to be rounded.</param>
        /// <param name="mode">Controls how rounding is performed when the fractional component is equal to 0.5. 
        /// If mode is true, the MidpointRounding.ToEven is used, else MidpointRounding.AwayFromZero is used.</param>
        /// <returns>The integer nearest value. </returns>
        [DrasaLin("double Round(double value, bool mode)", "ZentaDex_PHIMath_Round4")]
        public static double Round(double value, bool mode)
        {
            var midpointRounding = mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero;
            return Math.Round(value, midpointRounding);
        }
        /// <summary>
        /// Rounds a double-precision floating-point value to a specified number of fractional digits.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to round.</param>
        /// <param name="digits">The number of fractional digits in the return value.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to digits. If the fractional component of d is halfway between two digits, one of which is even and the other odd, then the even number is returned .</returns>
        [DrasaLin("double Round(double value, int digits)", "ZentaDex_PHIMath_Round5")]
        public static double Round(double value, int digits)
        {
            // This overload always rounds midpoints to even. Example: 2.5 becomes 2.
            return Math.Round(value, digits);
        }
        /// <summary>
        /// Rounds a double-precision floating-point value to the nearest integral value.
        /// </summary>
        /// <param name="a">A double-precision floating-point number to be rounded.</param>
        /// <returns>The integer nearest a. If the fractional component of d is halfway between two digits, one of which is even and the other odd, then the even number is returned .</returns>
        [DrasaLin("double Round(double a)", "ZentaDex_PHIMath_Round6")]
        public static double Round(double a)
        {
            return Math.Round(a);
        }
        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits using the specified mode.
        /// </summary>
        /// <param name="d">A decimal number to round.</param>
        /// <param name="decimals">The number of decimal places in the return value.</param>
        /// <param name="mode">Controls how rounding is performed when the fractional component is equal to 0.5. 
        /// If mode is true, the MidpointRounding.ToEven is used, else MidpointRounding.AwayFromZero is used.</param>
        /// <returns>The number nearest d that contains the number of fractional digits specified in decimals.</returns>
        [DrasaLin("decimal Round(decimal d, int decimals, bool mode)", "ZentaDex_PHIMath_Round7")]
        public static decimal Round(decimal d, int decimals, bool mode)
        {
            var midpointRounding = mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero;
            return Math.Round(d, decimals, midpointRounding);
        }
        /// <summary>
        /// Returns the sign of an 8-bit signed integer.
        /// </summary>
        /// <param name="value">An 8-bit signed integer.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(sbyte value)", "ZentaDex_PHIMath_Sign")]
        public static int Sign(sbyte value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a decimal number.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(decimal value)", "ZentaDex_PHIMath_Sign1")]
        public static int Sign(decimal value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a double-precision floating-point number.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(double value)", "ZentaDex_PHIMath_Sign2")]
        public static int Sign(double value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a single-precision floating-point number.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(float value)", "ZentaDex_PHIMath_Sign3")]
        public static int Sign(float value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a 64-bit signed integer.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(long value)", "ZentaDex_PHIMath_Sign4")]
        public static int Sign(long value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a 16-bit signed integer.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(short value)", "ZentaDex_PHIMath_Sign5")]
        public static int Sign(short value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns a value indicating the sign of a 32-bit signed integer.
        /// </summary>
        /// <param name="value">A signed number.</param>
        /// <returns>A number that indicates the sign of value, as shown in following table.</returns>
        [DrasaLin("int Sign(int value)", "ZentaDex_PHIMath_Sign6")]
        public static int Sign(int value)
        {
            return Math.Sign(value);
        }
        /// <summary>
        /// Returns the sine of the specified angle.
        /// </summary>
        /// <param name="a">An angle, measured in radians.</param>
        /// <returns>The sine of value.</returns>
        [DrasaLin("double Sin(double a)", "ZentaDex_PHIMath_Sin")]
        public static double Sin(double a)
        {
            return Math.Sin(a);
        }
        /// <summary>
        /// Returns the hyperbolic sine of the specified angle.
        /// </summary>
        /// <param name="value">An angle, measured in radians.</param>
        /// <returns>The hyperbolic sine of value.</returns>
        [DrasaLin("double Sinh(double value)", "ZentaDex_PHIMath_Sinh")]
        public static double Sinh(double value)
        {
            return Math.Sinh(value);
        }
        /// <summary>
        /// Returns the square root of a specified number.
        /// </summary>
        /// <param name="d">The number whose square root is to be found.</param>
        /// <returns>One number that is the square root of d. If d is negative, the value returned is double.NaN.</returns>
        [DrasaLin("double Sqrt(double d)", "ZentaDex_PHIMath_Sqrt")]
        public static double Sqrt(double d)
        {
            return Math.Sqrt(d);
        }
        /// <summary>
        /// Returns the tangent of the specified angle.
        /// </summary>
        /// <param name="a">An angle, measured in radians.</param>
        /// <returns>The tangent of value.</returns>
        [DrasaLin("double Tan(double a)", "ZentaDex_PHIMath_Tan")]
        public static double Tan(double a)
        {
            return Math.Tan(a);
        }
        /// <summary>
        /// Returns the hyperbolic tangent of the specified angle.
        /// </summary>
        /// <param name="value">An angle, measured in radians.</param>
        /// <returns>The hyperbolic tangent of value.</returns>
        [DrasaLin("double Tanh(double value)", "ZentaDex_PHIMath_Tanh")]
        public static double Tanh(double value)
        {
            return Math.Tanh(value);
        }
        /// <summary>
        /// Calculates the integral part of a specified double-precision floating-point number.
        /// </summary>
        /// <param name="d">A number to truncate.</param>
        /// <returns>The integral part of d; that is, the number that remains after any fractional digits have been discarded.</returns>
        [DrasaLin("double Truncate(double d)", "ZentaDex_PHIMath_Truncate")]
        public static double Truncate(double d)
        {
            return Math.Truncate(d);
        }
        /// <summary>
        /// Calculates the integral part of a specified decimal number.
        /// </summary>
        /// <param name="d">A number to truncate.</param>
        /// <returns>The integral part of d; that is, the number that remains after any fractional digits have been discarded.</returns>
        [DrasaLin("decimal Truncate(decimal d)", "ZentaDex_PHIMath_Truncate1")]
        public static decimal Truncate(decimal d)
        {
            return Math.Truncate(d);
        }
        #endregion
        #region Figures
        /// <summary>
        /// Gets the PI value.
        /// </summary>
        /// <returns>System value for PI.</returns>
        [DrasaLin("double GetPI()", "ZentaDex_PHIMath_GetPI")]
        public static double GetPI()
        {
            // This literal equals Math.PI as a double.
            return 3.1415926535897931;
        }
        /// <summary>
        /// Gets the E (Euler's constant) value.
        /// </summary>
        /// <returns>System value for E.</returns>
        [DrasaLin("double GetE()", "ZentaDex_PHIMath_GetE")]
        public static double GetE()
        {
            // This literal equals Math.E as a double.
            return 2.7182818284590451;
        }
        /// <summary>
        /// Calculates the area of a square
        /// </summary>
        /// <param name="side">Side of the square 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the square, or -1 if the parameters are invalid</returns>
        [DrasaLin("double SquareArea(double side)", "ZentaDex_PHIMath_SquareArea")]
        public static double SquareArea(double side)
        {
            double area;

            // A NaN side fails this test and takes the -1 branch, because every comparison with
            // NaN is false. The same applies to every >= guard in this region.
            if(side >= 0.0)
            {
                area = side * side;
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_SquareArea_RuntimeLogger_Msg01);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a square by its diagonal
        /// </summary>
        /// <param name="diagonal">Diagonal of the square 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the square, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double SquareAreaDiagonal(double diagonal)", "ZentaDex_PHIMath_SquareAreaDiagonal")]
        public static double SquareAreaDiagonal(double diagonal)
        {
            double area;

            if (diagonal >= 0.0)
            {
                // For a square, d² = 2s², so the area is d²/2. Example: diagonal 4 gives 8.
                area = diagonal * diagonal / 2.0;
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a triangle
        /// </summary>
        /// <param name="height">Height of the triangle 
        /// (must be greater than or equal to zero).</param>
        /// <param name="baseValue">Base of the triangle 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the triangle, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double TriangleArea(double height, double baseValue)", "ZentaDex_PHIMath_TriangleArea")]
        public static double TriangleArea(double height, double baseValue)
        {
            double area;

            if(height >= 0.0 && baseValue >= 0.0)
            {
                // Zero times infinity is NaN in IEEE arithmetic, so a zero base with an infinite
                // height (or the reverse) is rejected with -1 here instead of being returned as
                // NaN. Infinity times a positive finite value stays infinite and is passed through
                // as the area.
                if((baseValue == 0.0 && height == double.PositiveInfinity) ||
                    (baseValue == double.PositiveInfinity && height == 0.0))
                {
                    area = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_TriangleArea_RuntimeLogger_Msg01, baseValue, height));
                }
                else
                {
                    area = baseValue * height / 2.0;
                }
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_TriangleArea_RuntimeLogger_Msg02);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a rectangle
        /// </summary>
        /// <param name="baseValue">Base of the rectangle 
        /// (must be greater than or equal to zero).</param>
        /// <param name="height">Height of the rectangle 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the rectangle, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double RectangleArea(double baseValue, double height)", "ZentaDex_PHIMath_RectangleArea")]
        public static double RectangleArea(double baseValue, double height)
        {
            double area;

            if(height >= 0.0 && baseValue >= 0.0)
            {
                // Rejects the zero-times-infinity pairs, whose product would be NaN. A finite
                // positive side with an infinite one gives PositiveInfinity, which is returned as
                // is.
                if((baseValue == 0.0 && height == double.PositiveInfinity) ||
                    (baseValue == double.PositiveInfinity && height == 0.0))
                {
                    area = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_RectangleArea_RuntimeLogger_Msg01, baseValue, height));
                }
                else
                {
                    area = baseValue * height;
                }
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_RectangleArea_RuntimeLogger_Msg02);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a circle
        /// </summary>
        /// <param name="radius">Radius of the circle 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the circle, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double CircleArea(double radius)", "ZentaDex_PHIMath_CircleArea")]
        public static double CircleArea(double radius)
        {
            double area;

            if(radius >= 0.0)
            {
                // Example: radius 2 gives 4π, about 12.57.
                area = Math.PI * Math.Pow(radius, 2.0);
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_CircleArea_RuntimeLogger_Msg01);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a trapezoid
        /// </summary>
        /// <param name="height">Height of the trapezoid 
        /// (must be greater than or equal to zero).</param>
        /// <param name="base1">First base of the trapezoid 
        /// (must be greater than or equal to zero).</param>
        /// <param name="base2">second base of the trapezoid 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of the trapezoid, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double TrapezoidArea(double height, double base1, double base2)", "ZentaDex_PHIMath_TrapezoidArea")]
        public static double TrapezoidArea(double height, double base1, double base2)
        {
            double area;

            if(height >= 0.0 && base1 >= 0.0 && base2 >= 0.0)
            {
                // Each listed case makes (base2 + base1) * height equal to NaN: both bases zero
                // with infinite height, or an infinite base with zero height. One zero base and
                // one finite base with infinite height gives infinity and is not rejected.
                if((base1 == 0.0 && base2 == 0.0 && height == double.PositiveInfinity) ||
                    (base1 == double.PositiveInfinity && height == 0.0) ||
                    (base2 == double.PositiveInfinity && height == 0.0))
                {
                    area = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_TrapezoidArea_RuntimeLogger_Msg01, base1, base2, height));
                }
                else
                {
                    // Example: bases 3 and 5 with height 2 give (8 × 2) / 2 = 8.
                    area = (base2 + base1) * height / 2.0;
                }
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_TrapezoidArea_RuntimeLogger_Msg02);
            }

            return area;
        }
        /// <summary>
        /// Calculates the area of a circle part between two concentric circles, normally called circle sector.
        /// </summary>
        /// <param name="innerRadius">Radius of inner circle 
        /// (must be grater than or equal to zero).</param>
        /// <param name="outerRadius">Radius of outer circle 
        /// (must be greater than or equal to innerRaius).</param>
        /// <returns>Area of circle sector, or 
        /// -1 if parameters are invalid.</returns>
        [DrasaLin("double CircleSectorArea(double innerRadius, double outerRadius)", "ZentaDex_PHIMath_CircleSectorArea")]
        public static double CircleSectorArea(double innerRadius, double outerRadius)
        {
            double area;

            if(innerRadius >= 0.0 && outerRadius >= 0.0 &&
                outerRadius >= innerRadius)
            {
                // Both radii infinite would give infinity minus infinity, which is NaN. An
                // infinite outer radius with a finite inner one yields PositiveInfinity and is
                // accepted.
                if(outerRadius == double.PositiveInfinity && innerRadius == double.PositiveInfinity)
                {
                    area = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_CircleSectorArea_RuntimeLogger_Msg01, outerRadius, innerRadius));
                }
                else
                {
                    // The inner radius is at most the outer one and neither is negative, so
                    // neither CircleArea call can return -1 and the difference is never negative.
                    // Example: radii 1 and 2 give 4π − π = 3π, about 9.42.
                    area = CircleArea(outerRadius) - CircleArea(innerRadius);
                }
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_CircleSectorArea_RuntimeLogger_Msg02);
            }

            return area;
        }
        /// <summary>
        /// Calculates the volume of a cylinder
        /// </summary>
        /// <param name="height">Height of the cylinder 
        /// (must be greater than or equal to zero).</param>
        /// <param name="radius">Radius of the cylinder 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Volumen of cylinder, or -1 if the parameters are invalid</returns>
        [DrasaLin("double CylinderVolume(double height, double radius)", "ZentaDex_PHIMath_CylinderVolume")]
        public static double CylinderVolume(double height, double radius)
        {
            double volume;

            if(height >= 0.0 && radius >= 0.0)
            {
                // Rejects the zero-times-infinity pairs that would make the product NaN. Any other
                // mix of finite and infinite values gives a finite value or PositiveInfinity.
                if((radius == 0.0 && height == double.PositiveInfinity) ||
                    (radius == double.PositiveInfinity && height == 0.0))
                {
                    volume = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_CylinderVolume_RuntimeLogger_Msg01, radius, height));
                }
                else
                {
                    // Example: radius 1 and height 3 give 3π, about 9.42.
                    volume = Math.PI * Math.Pow(radius, 2.0) * height;
                }
            }
            else
            {
                volume = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_CylinderVolume_RuntimeLogger_Msg02);
            }

            return volume;
        }
        /// <summary>
        /// Calculates the volume of a tube cylinder
        /// </summary>
        /// <param name="height">Height of the cylinder 
        /// (must be greater than or equal to zero).</param>
        /// <param name="outerRadius">Radius of the outer cylinder 
        /// (must be greater than or equal to zero).</param>
        /// <param name="innerRadius">Radius of the inner cylinder 
        /// (Must be greater than or equal to zero and not greater than outer radius).</param>
        /// <returns>Volume of tube cylinder, or 
        /// -1 if the parameters are invalid.</returns>
        [DrasaLin("double TubeCylinderVolume(double height, double outerRadius, double innerRadius)", "ZentaDex_PHIMath_TubeCylinderVolume")]
        public static double TubeCylinderVolume(double height, double outerRadius, double innerRadius)
        {
            double outerVolume, innerVolume, volume;

            if(height >= 0.0 && outerRadius >= 0.0 && innerRadius >= 0.0 &&
                outerRadius >= innerRadius)
            {
                // The guard above already checks the sign and order of the radii, so each call can
                // only return -1 through the zero-times-infinity case. That case is caught below
                // by the -1 check.
                outerVolume = CylinderVolume(height, outerRadius);
                innerVolume = CylinderVolume(height, innerRadius);

                // Equal infinite volumes would subtract to NaN, so this case is reported
                // separately with its own message.
                var bothInfinite = outerVolume == double.PositiveInfinity && innerVolume == double.PositiveInfinity;

                // A -1 from either call means CylinderVolume has already logged the error. In that
                // case this method returns -1 without logging again, and only the both-infinite
                // case is logged here.
                if(!bothInfinite && outerVolume != -1.0 && innerVolume != -1.0)
                {
                    // Example: height 2, outer radius 2 and inner radius 1 give 8π − 2π = 6π,
                    // about 18.85.
                    volume = outerVolume - innerVolume;
                }
                else
                {
                    volume = -1.0;
                    if(bothInfinite)
                    {
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_TubeCylinderVolume_RuntimeLogger_Msg01, outerVolume, innerVolume));
                    }
                }
            }
            else
            {
                volume = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_TubeCylinderVolume_RuntimeLogger_Msg02);
            }

            return volume;
        }
        /// <summary>
        /// Calculates the volume of a sphere
        /// </summary>
        /// <param name="radius">Radius of the sphere 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Volume of sphere, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double SphereVolume(double radius)", "ZentaDex_PHIMath_SphereVolume")]
        public static double SphereVolume(double radius)
        {
            double volume;

            if(radius >= 0.0)
            {
                // This is 4πr³/3. Example: radius 3 gives 36π, about 113.1.
                volume = 4 * Math.PI * Math.Pow(radius, 3.0) / 3.0;
            }
            else
            {
                volume = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_SphereVolume_RuntimeLogger_Msg01);
            }

            return volume;
        }
        /// <summary>
        /// Calculates the area of a sphere
        /// </summary>
        /// <param name="radius">Radius of the sphere 
        /// (must be greater than or equal to zero).</param>
        /// <returns>Area of sphere, or -1 if the parameters are invalid.</returns>
        [DrasaLin("double SphereArea(double radius)", "ZentaDex_PHIMath_SphereArea")]
        public static double SphereArea(double radius)
        {
            double area;

            if(radius >= 0.0)
            {
                // This is 4πr². Example: radius 1 gives about 12.57.
                area = 4.0 * Math.PI * Math.Pow(radius, 2.0);
            }
            else
            {
                area = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_SphereArea_RuntimeLogger_Msg01);
            }

            return area;
        }
        /// <summary>
        /// Calculates the volume of a pyramid
        /// </summary>
        /// <param name="height">Height of the pyramid 
        /// (must be greater than or equal to zero).</param>
        /// <param name="baseArea">Base area of the pyramid 
        /// (must be greater than or equal to zero.</param>
        /// <returns>Volume of pyramid, or -1 if the parameters are invalid</returns>
        [DrasaLin("double PyramidVolume(double height, double baseArea)", "ZentaDex_PHIMath_PyramidVolume")]
        public static double PyramidVolume(double height, double baseArea)
        {
            double volume;

            if(height >= 0.0 && baseArea >= 0.0)
            {
                // Rejects the zero-times-infinity pairs, whose product is NaN. Other combinations
                // give a finite result or PositiveInfinity.
                if((baseArea == 0.0 && height == double.PositiveInfinity) ||
                    (baseArea == double.PositiveInfinity && height == 0.0))
                {
                    volume = -1.0;
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, string.Format(StringTable.SVMath_PyramidVolume_RuntimeLogger_Msg01, baseArea, height));
                }
                else
                {
                    // Example: base area 9 and height 4 give 12.
                    volume = baseArea * height / 3.0;
                }
            }
            else
            {
                volume = -1.0;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Function, StringTable.SVMath_PyramidVolume_RuntimeLogger_Msg02);
            }

            return volume;
        }
        #endregion
    }
}
