using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DotNumerics.LinearAlgebra;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using static ConfigSuite.Internationalization.StringTable;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Rappresenta la classe di definizione delle funzioni di sistema relative al namespace <c>System.Math</c>
    /// </summary>
    [BriteDex]
    public abstract class SVMath
    {
        #region MathFunctions

        /// <summary>
        /// Converte una tag in una matrice
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        [DrasaLin("Matrix ConvertTagToMatrix(string tagName)", nameof(ZentaDex_PHIMath_ConvertTagToMatrix), true)]
        public static Matrix ConvertTagToMatrix(string tagName)
        {
            // The tag's first two dimension sizes become the matrix shape. The result is null
            // unless both are positive and the size query for dimension 2 returns -1.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            int columnCount = ViewerTagManager.GetTagSize(tagName, 1);

            if ((rowCount <= 0) || (columnCount <= 0))
            {
            }
            else
            {
                // A tag whose dimension 2 size is anything but -1 is not converted, and the method
                // falls through to return null.
                if (ViewerTagManager.GetTagSize(tagName, 2) != -1)
                {
                }
                else
                {
                    Matrix matrix = new Matrix(rowCount, columnCount);

                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            // Each cell is looked up by name in the form tag[row,column], with
                            // indices starting at 0.
                            ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                            // A cell with no tag property is skipped. That position keeps whatever
                            // the new matrix holds there.
                            if (property != null)
                            {
                                matrix[rowIndex, columnIndex] = property.ValueReal;
                            }
                        }
                    }

                    return matrix;
                }
            }

            // Reached for every rejected tag. Callers must check for null before using the matrix.
            return null;
        }

        /// <summary>
        /// Converte una tag in una matrice di banda
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        /// <param name="lowerBandWidth">Banda di riferimento lower</param>
        /// <param name="upperBandWidth">Banda di riferimento upper</param>
        [DrasaLin("BandMatrix ConvertTagToBandMatrix(string tagName,int lowerBandWidth, int upperBandWidth)", nameof(ZentaDex_PHIMath_ConvertTagToBandMatrix), true)]
        public static BandMatrix ConvertTagToBandMatrix(string tagName, int lowerBandWidth, int upperBandWidth)
        {
            // The same size rules apply as for a plain matrix: both sizes must be positive, and
            // dimension 2 must report -1. Otherwise the result is null.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            int columnCount = ViewerTagManager.GetTagSize(tagName, 1);

            if ((rowCount <= 0) || (columnCount <= 0))
            {
            }
            else
            {
                if (ViewerTagManager.GetTagSize(tagName, 2) != -1)
                {
                }
                else
                {
                    // The band widths go to the constructor as given. The matrix keeps the tag's
                    // own row and column counts, which need not be equal here.
                    BandMatrix bandMatrix = new BandMatrix(rowCount, columnCount, lowerBandWidth, upperBandWidth);

                    // The loop visits every cell of the tag whatever the band widths. The bounds
                    // come from the tag sizes only.
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            // Cells are named tag[row,column]. A missing property leaves that
                            // position as constructed.
                            ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                            if (property != null)
                            {
                                bandMatrix[rowIndex, columnIndex] = property.ValueReal;
                            }
                        }
                    }

                    return bandMatrix;
                }
            }

            return null;
        }

        /// <summary>
        /// Converte una tag in una matrice di banda simmetrica
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        /// <param name="bandWidth">Larghezza di banda</param>
        [DrasaLin("BandMatrix ConvertTagToSymmetricBandMatrix(string tagName, int bandWidth)", nameof(ZentaDex_PHIMath_ConvertTagToSymmetricBandMatrix), true)]
        public static SymmetricBandMatrix ConvertTagToSymmetricBandMatrix(string tagName, int bandWidth)
        {
            // A null result covers non-positive sizes and a dimension 2 size other than -1. A
            // non-square tag is still converted, in truncated form.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            int columnCount = ViewerTagManager.GetTagSize(tagName, 1);

            if ((rowCount <= 0) || (columnCount <= 0))
            {
            }
            else
            {
                if (ViewerTagManager.GetTagSize(tagName, 2) != -1)
                {
                }
                else
                {
                    // A non-square tag is truncated to its smaller size after an error is logged,
                    // because a symmetric band matrix takes a single order.
                    if (rowCount != columnCount)
                    {
                        // The message shows the tag name without its leading "@", if it has one.
                        // The conversion itself still uses the full name.
                        Logger.Log(MessageSeverity.Error, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith("@") ? tagName.Substring(1) : tagName));

                        rowCount = columnCount = Math.Min(rowCount, columnCount);
                    }

                    // The matrix order is the truncated size, and bandWidth is passed to the
                    // constructor as given.
                    SymmetricBandMatrix symmetricBandMatrix = new SymmetricBandMatrix(rowCount, bandWidth);

                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            // Cells outside the truncated square are never requested.
                            ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                            if (property != null)
                            {
                                symmetricBandMatrix[rowIndex, columnIndex] = property.ValueReal;
                            }
                        }
                    }

                    return symmetricBandMatrix;
                }
            }

            return null;
        }

        /// <summary>
        /// Converte una tag in una matrice simmetrica
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        [DrasaLin("SymmetricMatrix ConvertTagToSymmetricMatrix(string tagName)", nameof(ZentaDex_PHIMath_ConvertTagToSymmetricMatrix), true)]
        public static SymmetricMatrix ConvertTagToSymmetricMatrix(string tagName)
        {
            // A null result covers non-positive sizes and a dimension 2 size other than -1. Any
            // other tag yields a square matrix.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            int columnCount = ViewerTagManager.GetTagSize(tagName, 1);

            if ((rowCount <= 0) || (columnCount <= 0))
            {
            }
            else
            {
                if (ViewerTagManager.GetTagSize(tagName, 2) != -1)
                {
                }
                else
                {
                    // A non-square tag is logged as an error but still converted. Both sizes drop
                    // to the smaller one, so a 3 by 5 tag gives a 3 by 3 matrix built from its
                    // first three columns, and the extra cells are never read.
                    if (rowCount != columnCount)
                    {
                        Logger.Log(MessageSeverity.Error, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith("@") ? tagName.Substring(1) : tagName));

                        rowCount = columnCount = Math.Min(rowCount, columnCount);
                    }

                    SymmetricMatrix symmetricMatrix = new SymmetricMatrix(rowCount);

                    // Cells are visited row by row. Of two mirrored positions such as [0,1] and
                    // [1,0], the one with the higher row index is assigned last.
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                            // A cell with no tag property leaves that position as the new matrix
                            // holds it.
                            if (property != null)
                            {
                                symmetricMatrix[rowIndex, columnIndex] = property.ValueReal;
                            }
                        }
                    }

                    return symmetricMatrix;
                }
            }

            return null;
        }

        /// <summary>
        /// Converte una tag in una matrice tridiagonale
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        [DrasaLin("TridiagonalMatrix ConvertTagToTridiagonalMatrix(string tagName)", nameof(ZentaDex_PHIMath_ConvertTagToTridiagonalMatrix), true)]
        public static TridiagonalMatrix ConvertTagToTridiagonalMatrix(string tagName)
        {
            // The size rules match the other tag conversions: both first sizes must be positive,
            // and dimension 2 must report -1.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            int columnCount = ViewerTagManager.GetTagSize(tagName, 1);

            if ((rowCount <= 0) || (columnCount <= 0))
            {
            }
            else
            {
                if (ViewerTagManager.GetTagSize(tagName, 2) != -1)
                {
                }
                else
                {
                    // The same truncation to the smaller size applies here. A 4 by 2 tag gives a 2
                    // by 2 matrix from its first two rows, after the error is logged.
                    if (rowCount != columnCount)
                    {
                        Logger.Log(MessageSeverity.Error, string.Format(StringTable.DotNumerics_DifferentSizes, tagName.StartsWith("@") ? tagName.Substring(1) : tagName));

                        rowCount = columnCount = Math.Min(rowCount, columnCount);
                    }

                    TridiagonalMatrix tridiagonalMatrix = new TridiagonalMatrix(rowCount);

                    // Every cell of the truncated square is passed to the matrix indexer,
                    // including those off the three central diagonals.
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                            if (property != null)
                            {
                                tridiagonalMatrix[rowIndex, columnIndex] = property.ValueReal;
                            }
                        }
                    }

                    return tridiagonalMatrix;
                }
            }

            return null;
        }

        /// <summary>
        /// Converte una tag in un vettore
        /// </summary>
        /// <param name="tagName">Tag di riferimento</param>
        [DrasaLin("Vector ConvertTagToVector(string tagName)", nameof(ZentaDex_PHIMath_ConvertTagToVector), true)]
        public static Vector ConvertTagToVector(string tagName)
        {
            // Only the first dimension is used as the length. The tag is converted only when the
            // dimension 1 size is -1 and the length is positive.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);

            // A tag whose dimension 1 size is not -1 yields null, regardless of its first size.
            if (ViewerTagManager.GetTagSize(tagName, 1) != -1)
            {
            }
            else
            {
                if (rowCount <= 0)
                {
                }
                else
                {
                    Vector vector = new Vector(rowCount);

                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        // Elements are looked up as tag[index], starting at 0. A missing property
                        // leaves that element as the new vector holds it.
                        ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1}]", tagName, rowIndex.ToString()));

                        if (property != null)
                        {
                            vector[rowIndex] = property.ValueReal;
                        }
                    }

                    return vector;
                }
            }

            // Reached for every rejected tag. Callers must check for null.
            return null;
        }

        /// <summary>
        /// Converte una matrice in una Tag
        /// </summary>
        /// <param name="tagName">Tag name</param>
        /// <param name="matrix">Matrice da convertire</param>
        [DrasaLin("void ConvertMatrixToTag(string tagName, BaseMatrix matrix)", nameof(ZentaDex_PHIMath_ConvertMatrixToTag), true)]
        public static void ConvertMatrixToTag(string tagName, BaseMatrix matrix)
        {
            // Sizes come from the matrix, not from the tag. Matrix cells with no matching tag
            // property are skipped, and tag cells beyond the matrix keep their values. A null
            // matrix throws NullReferenceException here.
            int rowCount = matrix.RowCount;

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                int columnCount = matrix.ColumnCount;

                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                {
                    // Cells are named tag[row,column], matching the form used when reading a tag
                    // into a matrix, so a round trip addresses the same cells.
                    ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1},{2}]", tagName, rowIndex.ToString(), columnIndex.ToString()));

                    if (property != null)
                    {
                        property.ValueReal = matrix[rowIndex, columnIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Converte un vettore in un Tag
        /// </summary>
        /// <param name="tagName">Tag name</param>
        /// <param name="vector">Vettore da convertire</param>
        [DrasaLin("void ConvertVectorToTag(string tagName, Vector vector)", nameof(ZentaDex_PHIMath_ConvertVectorToTag), true)]
        public static void ConvertVectorToTag(string tagName, Vector vector)
        {
            // The number of elements written is the smaller of the tag's first dimension and the
            // vector's length. The vector is indexed from 0 up to that count minus one.
            int rowCount = ViewerTagManager.GetTagSize(tagName, 0);
            // A tag whose dimension 1 size is not -1, or whose first size is not positive, is left
            // unchanged and nothing is written.
            if (ViewerTagManager.GetTagSize(tagName, 1) != -1)
            {
            }
            else
            {
                if (rowCount <= 0)
                {
                }
                else
                {
                    for (int rowIndex = 0; rowIndex < rowCount && rowIndex < vector.Length; rowIndex++)
                    {
                        // Elements are named tag[index]. An element with no tag property is
                        // skipped, and the rest are still written.
                        ITagProperty property = ViewerTagManager.GetTagProperty(string.Format("{0}[{1}]", tagName, rowIndex.ToString()));

                        if (property != null)
                        {
                            property.ValueReal = vector[rowIndex];
                        }
                    }
                }
            }
        }

        #endregion

        #region BriteDex.SVMath.dll

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("decimal Abs(decimal value)", nameof(ZentaDex_PHIMath_Abs))]
        public static decimal Abs(decimal value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("double Abs(double value)", nameof(ZentaDex_PHIMath_Abs1))]
        public static double Abs(double value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("float Abs(float value)", nameof(ZentaDex_PHIMath_Abs2))]
        public static float Abs(float value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("int Abs(int value)", nameof(ZentaDex_PHIMath_Abs3))]
        public static int Abs(int value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("short Abs(short value)", nameof(ZentaDex_PHIMath_Abs4))]
        public static short Abs(short value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("sbyte Abs(sbyte value)", nameof(ZentaDex_PHIMath_Abs5))]
        public static sbyte Abs(sbyte value) => Math.Abs(value);

        /// <summary>
        /// Effettua il calcolo del valore assoluto di un valore
        /// </summary>
        /// <param name="value">Valore di cui calcolare il valore assoluto</param>
        /// <returns>Restituisce il valore assoluto</returns>
        [DrasaLin("long Abs(long value)", nameof(ZentaDex_PHIMath_Abs6))]
        public static long Abs(long value) => Math.Abs(value);

        /// <summary>
        /// Restituisce l'arco coseno di uno specifico valore
        /// </summary>
        /// <param name="d">Valore di cui restituire l'arco coseno</param>
        /// <returns>Restituisce l'arco coseno del valore specificato</returns>
        [DrasaLin("double Acos(double d)", nameof(ZentaDex_PHIMath_Acos))]
        public static double Acos(double d) => Math.Acos(d);

        /// <summary>
        /// Restituisce l'arco seno di uno specifico valore
        /// </summary>
        /// <param name="d">Valore di cui restituire l'arco seno</param>
        /// <returns>Restituisce l'arco seno del valore specificato</returns>
        [DrasaLin("double Asin(double d)", nameof(ZentaDex_PHIMath_Asin))]
        public static double Asin(double d) => Math.Asin(d);

        /// <summary>
        /// Restituisce l'arco tangente di uno specifico valore
        /// </summary>
        /// <param name="d">Valore di cui restituire l'arco tangente</param>
        /// <returns>Restituisce l'arco tangente del valore specificato</returns>
        [DrasaLin("double Atan(double d)", nameof(ZentaDex_PHIMath_Atan))]
        public static double Atan(double d) => Math.Atan(d);

        /// <summary>
        /// Restituisce l'angolo la cui tangente è il quoziente delle due coordinate specificate
        /// </summary>
        /// <param name="y">La Y coordinate</param>
        /// <param name="x">La X coordinate</param>
        /// <returns>Restituisce il quoziente di due coordinate specificate</returns>
        [DrasaLin("double Atan2(double y, double x)", nameof(ZentaDex_PHIMath_Atan2))]
        public static double Atan2(double y, double x) => Math.Atan2(y, x);

        /// <summary>
        /// Effettua il calcolo del prodotto di due numeri interi restituendo un intero a 64 bit
        /// </summary>
        /// <param name="a">Primo valore</param>
        /// <param name="b">Secondo valore</param>
        /// <returns>Restituisce il prodotto di a e b</returns>
        [DrasaLin("long BigMul(int a,int b)", nameof(ZentaDex_PHIMath_BigMul))]
        public static long BigMul(int a, int b) => Math.BigMul(a, b);

        /// <summary>
        /// Restituisce il numero intero più piccolo maggiore o uguale al numero con precisione specificato
        /// </summary>
        /// <param name="d">Valore per il quale effettuare l'operazione</param>
        /// <returns>Restituisce il più piccolo numero intero maggiore o uguale a d</returns>
        [DrasaLin("decimal Ceiling(decimal d)", nameof(ZentaDex_PHIMath_Ceiling))]
        public static decimal Ceiling(decimal d) => Math.Ceiling(d);

        /// <summary>
        /// Restituisce il numero intero più piccolo maggiore o uguale al numero con precisione specificato  
        /// </summary>
        /// <param name="d">Numero per il quale effettuare l'arrotondamento</param>
        /// <returns>Restituisce il più piccolo numero intero maggiore o uguale a d</returns>
        [DrasaLin("double Ceiling(double d)", nameof(ZentaDex_PHIMath_Ceiling1))]
        public static double Ceiling(double d) => Math.Ceiling(d);

        /// <summary>
        /// Effettua il calcolo del coseno dell'angolo di un valore
        /// </summary>
        /// <param name="d">Valore dell'aggolo espresso in radianti di cui effetteure il calcolo del coseno</param>
        /// <returns>Restituisce il coseno dell'angolo specifico</returns>
        [DrasaLin("double Cos(double d)", nameof(ZentaDex_PHIMath_Cos))]
        public static double Cos(double d) => Math.Cos(d);

        /// <summary>
        /// Effettua il calcolo del coseno iperbolico di un valore
        /// </summary>
        /// <param name="value">Valore di cui effettuare il calcolo del coseno iperbolico</param>
        /// <returns>Restituisce il coseno iperbolico del valore specificato</returns>
        [DrasaLin("double Cosh(double value", nameof(ZentaDex_PHIMath_Cosh))]
        public static double Cosh(double value) => Math.Cosh(value);

        /// <summary>
        /// Restituisce il quoziente di due numeri con segno e aventi come output il resto
        /// </summary>
        /// <param name="a">Dividendo</param>
        /// <param name="b">Divisore</param>
        /// <param name="result">Resto</param>
        /// <returns>Restituisce il quoziente intero di a/b</returns>
        [DrasaLin("int DivRem(int a, int b, out int result)", nameof(ZentaDex_PHIMath_DivRem))]
        public static int DivRem(int a, int b, out int result) => Math.DivRem(a, b, out result);

        /// <summary>
        /// Restituisce il quoziente di due numeri con segno e aventi come output il resto
        /// </summary>
        /// <param name="a">Dividendo</param>
        /// <param name="b">Divisore</param>
        /// <param name="result">Resto</param>
        /// <returns>Restituisce il quoziente intero di a/b</returns>
        [DrasaLin("long DivRem(long a, long b, out long result)", nameof(ZentaDex_PHIMath_DivRem1))]
        public static long DivRem(long a, long b, out long result) => Math.DivRem(a, b, out result);

        /// <summary>
        /// Restituisce effettua il calcolo dell'espressione e avente come base il numero di Eulero
        /// </summary>
        /// <param name="d">Esponente</param>
        /// <returns>Restituisce l'espressione e^d dove il numero e corrisponde al numero di Eulero</returns>
        [DrasaLin("double Exp(double d)", nameof(ZentaDex_PHIMath_Exp))]
        public static double Exp(double d) => Math.Exp(d);

        /// <summary>
        /// Restituisce il maggior numero intero minore o uguale al valore di d
        /// </summary>
        /// <param name="d">Valore per il quale effettuare il calcolo del maggior numero intero minore</param>
        /// <returns>Restituisce il più grande numero intero minore o uguale al valore di d</returns>
        [DrasaLin("decimal Floor(decimal d)", nameof(ZentaDex_PHIMath_Floor))]
        public static decimal Floor(decimal d) => Math.Floor(d);

        /// <summary>
        /// Restituisce il maggior numero intero minore o uguale al valore di d
        /// </summary>
        /// <param name="d">Valore per il quale effettuare il calcolo del maggior numero intero minore</param>
        /// <returns>Restituisce il più grande numero intero minore o uguale al valore di d</returns>
        [DrasaLin("double Floor(double d)", nameof(ZentaDex_PHIMath_Floor1))]
        public static double Floor(double d) => Math.Floor(d);

        /// <summary>
        /// Restituisce il resto risultante dalla divisione specificata di due numeri
        /// </summary>
        /// <param name="x">Dividendo</param>
        /// <param name="y">Divisore</param>
        /// <returns>Restituisce il resto risultante dalla divisione di x per y</returns>
        [DrasaLin("double IEEERemainder(double x, double y)", nameof(ZentaDex_PHIMath_IEEERemainder))]
        public static double IEEERemainder(double x, double y) => Math.IEEERemainder(x, y);

        /// <summary>
        /// Restituisce il logaritmo di uno specificato numero in una specifica base
        /// </summary>
        /// <param name="a">Numero del quale effettuare il calcolo del logaritmo</param>
        /// <param name="newBase">Base logaritmica</param>
        /// <returns>Restituisce il logaritmo di a in base newBase</returns>
        [DrasaLin("double Log(double a, double newBase)", nameof(ZentaDex_PHIMath_Log))]
        public static double Log(double a, double newBase) => Math.Log(a, newBase);

        /// <summary>
        /// Restituisce il logaritmo naturale (in base e) di un numero specificato
        /// </summary>
        /// <param name="d">Numero da convertire</param>
        /// <returns>Restituisce il logaritmo naturale di a</returns>
        [DrasaLin("double Log(double d)", nameof(ZentaDex_PHIMath_Log1))]
        public static double Log(double d) => Math.Log(d);

        /// <summary>
        /// Restituisce il logaritmo base 10 di un numero specifico
        /// </summary>
        /// <param name="d">Numero da convertire</param>
        /// <returns>Restituisce il logaritmo naturale in base 10 di d</returns>
        [DrasaLin("double Log10(double d)", nameof(ZentaDex_PHIMath_Log10))]
        public static double Log10(double d) => Math.Log10(d);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("short Max(short val1, short val2)", nameof(ZentaDex_PHIMath_Max))]
        public static short Max(short val1, short val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("ushort Max(ushort val1, ushort val2)", nameof(ZentaDex_PHIMath_Max1))]
        public static ushort Max(ushort val1, ushort val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("int Max(int val1, int val2)", nameof(ZentaDex_PHIMath_Max2))]
        public static int Max(int val1, int val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("long Max(long val1, long val2)", nameof(ZentaDex_PHIMath_Max3))]
        public static long Max(long val1, long val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("ulong Max(ulong val1, ulong val2)", nameof(ZentaDex_PHIMath_Max4))]
        public static ulong Max(ulong val1, ulong val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("float Max(float val1, float val2)", nameof(ZentaDex_PHIMath_Max5))]
        public static float Max(float val1, float val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("double Max(double val1, double val2)", nameof(ZentaDex_PHIMath_Max6))]
        public static double Max(double val1, double val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("decimal Max(decimal val1, decimal val2)", nameof(ZentaDex_PHIMath_Max7))]
        public static decimal Max(decimal val1, decimal val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("uint Max(uint val1, uint val2)", nameof(ZentaDex_PHIMath_Max8))]
        public static uint Max(uint val1, uint val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("sbyte Max(sbyte val1, sbyte val2)", nameof(ZentaDex_PHIMath_Max9))]
        public static sbyte Max(sbyte val1, sbyte val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore massimo confrontando un valore con un altro
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore maggiore fra val1 e val2</returns>
        [DrasaLin("byte Max(byte val1, byte val2)", nameof(ZentaDex_PHIMath_Max10))]
        public static byte Max(byte val1, byte val2) => Math.Max(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("int Min(int val1, int val2)", nameof(ZentaDex_PHIMath_Min))]
        public static int Min(int val1, int val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("decimal Min(decimal val1, decimal val2)", nameof(ZentaDex_PHIMath_Min1))]
        public static decimal Min(decimal val1, decimal val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("double Min(double val1, double val2)", nameof(ZentaDex_PHIMath_Min2))]
        public static double Min(double val1, double val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("float Min(float val1, float val2)", nameof(ZentaDex_PHIMath_Min3))]
        public static float Min(float val1, float val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("ulong Min(ulong val1, ulong val2)", nameof(ZentaDex_PHIMath_Min4))]
        public static ulong Min(ulong val1, ulong val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("long Min(long val1, long val2)", nameof(ZentaDex_PHIMath_Min5))]
        public static long Min(long val1, long val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("uint Min(uint val1, uint val2)", nameof(ZentaDex_PHIMath_Min6))]
        public static uint Min(uint val1, uint val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("ushort Min(ushort val1, ushort val2)", nameof(ZentaDex_PHIMath_Min7))]
        public static ushort Min(ushort val1, ushort val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("short Min(short val1, short val2)", nameof(ZentaDex_PHIMath_Min8))]
        public static short Min(short val1, short val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("sbyte Min(sbyte val1, sbyte val2)", nameof(ZentaDex_PHIMath_Min9))]
        public static sbyte Min(sbyte val1, sbyte val2) => Math.Min(val1, val2);

        /// <summary>
        /// Effettua il calcolo del valore minimo confrontando un valore con un altro valore
        /// </summary>
        /// <param name="val1">Primo valore</param>
        /// <param name="val2">Secondo valore</param>
        /// <returns>Restituisce il valore minore fra val1 e val2</returns>
        [DrasaLin("byte Min(byte val1, byte val2)", nameof(ZentaDex_PHIMath_Min10))]
        public static byte Min(byte val1, byte val2) => Math.Min(val1, val2);

        /// <summary>
        /// Restituisce le potenza specificata
        /// </summary>
        /// <param name="x">Il numero di cui calcolare le potenza</param>
        /// <param name="y">Indica l'esponente</param>
        /// <returns>Restituisce il risultato di x alla y</returns>
        [DrasaLin("double Pow(double x, double y)", nameof(ZentaDex_PHIMath_Pow))]
        public static double Pow(double x, double y) => Math.Pow(x, y);

        /// <summary>
        /// Effettua l'operazione di arrotondamento della precisione di un valore nell'intorno prossimo
        /// </summary>
        /// <param name="d">il valore da arrotondare</param>
        /// <param name="decimals">il numero di cifre decimali contenute nel valore da arrotandare</param>
        [DrasaLin("decimal Round(decimal d, int decimals)", nameof(ZentaDex_PHIMath_Round))]
        public static decimal Round(decimal d, int decimals) => Math.Round(d, decimals);

        /// <summary>
        /// Effettua l'operazione di arrotondamento della precisione di un valore nell'intorno prossimo
        /// </summary>
        /// <param name="d">il valore da arrotondare</param>
        /// <param name="mode">la modalità di arrotondamento</param>
        [DrasaLin("decimal Round(decimal d, bool mode)", nameof(ZentaDex_PHIMath_Round1))]
        public static decimal Round(decimal d, bool mode) => Math.Round(d, mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);

        /// <summary>
        /// Effettua l'operazione di arrotondamento della precisione di un valore nell'intorno prossimo
        /// </summary>
        /// <param name="d">il valore da arrotondare</param>
        [DrasaLin("decimal Round(decimal d)", nameof(ZentaDex_PHIMath_Round2))]
        public static decimal Round(decimal d) => Math.Round(d);

        /// <summary>
        /// Arrotonda un valore verso il valore prossimo all'interno di una precisione
        /// </summary>
        /// <param name="value">il valore da arrotondare</param>
        /// <param name="digits">il numero di cifre da arrotondare</param>
        /// <param name="mode">la modalità di arrotondamento</param>
        [DrasaLin("double Round(double value, int digits, bool mode)", nameof(ZentaDex_PHIMath_Round3))]
        public static double Round(double value, int digits, bool mode) => Math.Round(value, digits, mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);

        /// <summary>
        /// Arrotonda un valore verso il valore prossimo
        /// </summary>
        /// <param name="value">valore da arrotondare</param>
        /// <param name="mode">il tipo di arrotondamento da effettuare</param>
        [DrasaLin("double Round(double value, bool mode)", nameof(ZentaDex_PHIMath_Round4))]
        public static double Round(double value, bool mode) => Math.Round(value, mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);

        /// <summary>
        /// Arrotonda un valore verso il valore prossimo
        /// </summary>
        /// <param name="value">valore da arrotondare</param>
        /// <param name="digits">il numero di cifre da arrotondare</param>
        [DrasaLin("double Round(double value, int digits)", nameof(ZentaDex_PHIMath_Round5))]
        public static double Round(double value, int digits) => Math.Round(value, digits);

        /// <summary>
        /// Effettua l'operazione di arrotondamento della precisione di un valore nell'intorno prossimo
        /// </summary>
        /// <param name="a">Il numero da arrotondare</param>
        /// <returns>Resituisce l'intero risultante dall'arrotondamento di a</returns>
        [DrasaLin("double Round(double a)", nameof(ZentaDex_PHIMath_Round6))]
        public static double Round(double a) => Math.Round(a);

        /// <summary>
        /// Effettua l'operazione di arrotondamento della precisione di un valore nell'intorno prossimo
        /// </summary>
        /// <param name="d">il valore da arrotondare</param>
        /// <param name="decimals">il numero di cifre decimali contenute nel valore da arrotandare</param>
        /// <param name="mode">la modalità di arrotondamento</param>
        [DrasaLin("decimal Round(decimal d, int decimals, bool mode)", nameof(ZentaDex_PHIMath_Round7))]
        public static decimal Round(decimal d, int decimals, bool mode) => Math.Round(d, decimals, mode ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(sbyte value)", nameof(ZentaDex_PHIMath_Sign))]
        public static int Sign(sbyte value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(decimal value)", nameof(ZentaDex_PHIMath_Sign1))]
        public static int Sign(decimal value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(double value)", nameof(ZentaDex_PHIMath_Sign2))]
        public static int Sign(double value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(float value)", nameof(ZentaDex_PHIMath_Sign3))]
        public static int Sign(float value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(long value)", nameof(ZentaDex_PHIMath_Sign4))]
        public static int Sign(long value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(short value)", nameof(ZentaDex_PHIMath_Sign5))]
        public static int Sign(short value) => Math.Sign(value);

        /// <summary>
        /// Restituisce il segno di un valore
        /// </summary>
        /// <param name="value">Valore del quale restituire il segno</param>
        /// <returns>Restituisce un numero che indica il segno di a</returns>
        [DrasaLin("int Sign(int value)", nameof(ZentaDex_PHIMath_Sign6))]
        public static int Sign(int value) => Math.Sign(value);

        /// <summary>
        /// Effettua il calcolo del seno dell'angolo
        /// </summary>
        /// <param name="a">Angolo espresso in radianti</param>
        /// <returns>Restituisce il seno dell'angolo specificato</returns>
        [DrasaLin("double Sin(double a)", nameof(ZentaDex_PHIMath_Sin))]
        public static double Sin(double a) => Math.Sin(a);

        /// <summary>
        /// Effettua il calcolo del seno iperbolico di un valore
        /// </summary>
        /// <param name="value">Valore espresso in angoli</param>
        /// <returns>Restituisce il seno iperbolico dell'angolo specifico</returns>
        [DrasaLin("double Sinh(double value)", nameof(ZentaDex_PHIMath_Sinh))]
        public static double Sinh(double value) => Math.Sinh(value);

        /// <summary>
        /// Restituisce la radice quadrata di un valore
        /// </summary>
        /// <param name="d">Il valore di cui restituire la radice</param>
        /// <returns>Restituisce la radice quadrata del valore</returns>
        [DrasaLin("double Sqrt(double d)", nameof(ZentaDex_PHIMath_Sqrt))]
        public static double Sqrt(double d) => Math.Sqrt(d);

        /// <summary>
        /// Restituisce la tangente di un angolo di un valore
        /// </summary>
        /// <param name="a">Un angolo espresso in radianti</param>
        /// <returns>Restituisce la tangente dell'angolo specificato</returns>
        [DrasaLin("double Tan(double a)", nameof(ZentaDex_PHIMath_Tan))]
        public static double Tan(double a) => Math.Tan(a);

        /// <summary>
        /// Restituisce la tangente iperbolica di un valore
        /// </summary>
        /// <param name="value">Il valore di un angolo iperbolico</param>
        /// <returns>Restituisce la tangente iperbolica del valore specificato</returns>
        [DrasaLin("double Tanh(double value)", nameof(ZentaDex_PHIMath_Tanh))]
        public static double Tanh(double value) => Math.Tanh(value);

        /// <summary>
        /// Effettua il calcolo della parte intera di una valore
        /// </summary>
        /// <param name="d">Un valore di cui restituire la parte intera</param>
        /// <returns>Restituisce la parte intera</returns>
        [DrasaLin("double Truncate(double d)", nameof(ZentaDex_PHIMath_Truncate))]
        public static double Truncate(double d) => Math.Truncate(d);

        /// <summary>
        /// Effettua il calcolo della parte intera di una valore
        /// </summary>
        /// <param name="d">Un valore di cui restituire la parte intera</param>
        /// <returns>Restituisce la parte intera</returns>
        [DrasaLin("decimal Truncate(decimal d)", nameof(ZentaDex_PHIMath_Truncate1))]
        public static decimal Truncate(decimal d) => Math.Truncate(d);

        #endregion

        #region Commons Mathematical functions

        /// <summary>
        /// Restituisce il valore della costante matematica PI
        /// </summary>
        /// <returns>Costante matematica PI</returns>
        [DrasaLin("double GetPI()", nameof(ZentaDex_PHIMath_GetPI))]
        public static double GetPI() => Math.PI;

        /// <summary>
        /// Restituisce il valore della costante matematica di Eulero
        /// </summary>
        /// <returns>Costante matematica detta numero di Eulero</returns>
        [DrasaLin("double GetE()", nameof(ZentaDex_PHIMath_GetE))]
        public static double GetE() => Math.E;

        /// <summary>
        /// Calcola l'area di un quodrato di cui viene specificato il lato 
        /// </summary>
        [DrasaLin("double SquareArea(double side)", nameof(ZentaDex_PHIMath_SquareArea))]
        public static double SquareArea(double side)
        {
            double area;

            // Only negative sides are rejected. Zero gives 0, positive infinity gives infinity,
            // and NaN passes the test and gives NaN.
            if (side < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_SquareArea_RuntimeLogger_Msg01);
            }
            else
            {
                // For side 3 the area is 9.
                area = side * side;
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area di un quadrato di cui viene specificata la diagonale
        /// </summary>
        [DrasaLin("double SquareAreaDiagonal(double diagonal)", nameof(ZentaDex_PHIMath_SquareAreaDiagonal))]
        public static double SquareAreaDiagonal(double diagonal)
        {
            double area;

            // Only negative diagonals are rejected. Zero gives an area of 0.
            if (diagonal < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01);
            }
            else
            {
                // A square with diagonal d has side d / √2, so its area is d² / 2. For diagonal 4
                // this is 8.
                area = diagonal * diagonal / 2;
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area di un triangolo di cui viene specificato la base e l'altezza
        /// </summary>
        /// <param name="height">Altezza del triangolo</param>
        /// <param name="baseValue">Base del triangolo</param>
        /// <returns>Restituisce l'area del triangolo</returns>
        [DrasaLin("double TriangleArea(double height, double baseValue)", nameof(ZentaDex_PHIMath_TriangleArea))]
        public static double TriangleArea(double height, double baseValue)
        {
            double area;

            // Checks run in a fixed order: negative values, then zeros, then positive infinity. A
            // NaN fails every test and reaches the formula, which returns NaN.
            if (baseValue < 0 || height < 0)
            {
                area = -1;

                // The message is formatted with the base first and the height second, the reverse
                // of the parameter order.
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_TriangleArea_RuntimeLogger_Msg01, baseValue, height));
            }
            else if (height == 0 || baseValue == 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_TriangleArea_RuntimeLogger_Msg02);
            }
            else if (height == double.PositiveInfinity || baseValue == double.PositiveInfinity)
            {
                area = area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_TriangleArea_RuntimeLogger_Msg01, baseValue, height));
            }
            else
            {
                // For base 6 and height 4 the area is 6 × 4 / 2 = 12.
                area = baseValue * height / 2;
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area di un rettangolo di cui viene specificato la base e l'altezza
        /// </summary>
        /// <param name="baseValue">Base del rettangolo</param>
        /// <param name="height">Altezza del rettangolo</param>
        /// <returns>Restituisce l'area del rettangolo</returns>
        [DrasaLin("double RectangleArea(double baseValue, double height)", nameof(ZentaDex_PHIMath_RectangleArea))]
        public static double RectangleArea(double baseValue, double height)
        {
            double area;

            // Invalid input gives -1 with a warning. A valid area is always positive, so -1 cannot
            // be mistaken for a result. Negative values are tested before zeros and infinities.
            if (baseValue < 0 || height < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_RectangleArea_RuntimeLogger_Msg01, baseValue, height));
            }
            else if (baseValue == 0 || height == 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_RectangleArea_RuntimeLogger_Msg02);
            }
            else if (baseValue == double.PositiveInfinity || height == double.PositiveInfinity)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_RectangleArea_RuntimeLogger_Msg01, baseValue, height));
            }
            else
            {
                // For base 5 and height 3 the area is 15.
                area = baseValue * height;
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area di un cerchio di cui viene specicifcato il raggio
        /// </summary>
        /// <param name="radius">Raggio della circonferenza</param>
        /// <returns>Area della circonferenza</returns>
        [DrasaLin("double CircleArea(double radius)", nameof(ZentaDex_PHIMath_CircleArea))]
        public static double CircleArea(double radius)
        {
            double area;

            // Only negative radii are rejected. Zero gives 0, and NaN passes the test and gives
            // NaN.
            if (radius < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_CircleArea_RuntimeLogger_Msg01);
            }
            else
            {
                // For radius 2 the area is 4π ≈ 12.57.
                area = Math.PI * Math.Pow(radius, 2);
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area di un trapezio di cui viene specificato l'altezza e la relativa base maggiore e minore
        /// </summary>
        /// <param name="height">Altezza del trapezio</param>
        /// <param name="base1">Base minore del trapezio</param>
        /// <param name="base2">Base maggiore del trapezio</param>
        /// <returns>Area del trapezio</returns>
        [DrasaLin("double TrapezoidArea(double height, double base1, double base2)", nameof(ZentaDex_PHIMath_TrapezoidArea))]
        public static double TrapezoidArea(double height, double base1, double base2)
        {
            double area;

            // Negative, zero and positive infinite sizes all give -1. The two bases may be given
            // in either order, since only their sum is used.
            if (height < 0 || base1 < 0 || base2 < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_TrapezoidArea_RuntimeLogger_Msg01, base1, base2, height));
            }
            else if (base1 == 0 || base2 == 0 || height == 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_TrapezoidArea_RuntimeLogger_Msg02);
            }
            else if (base1 == double.PositiveInfinity || base2 == double.PositiveInfinity || height == double.PositiveInfinity)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_TrapezoidArea_RuntimeLogger_Msg01, base1, base2, height));
            }
            else
            {
                // For bases 3 and 5 and height 4 the area is (5 + 3) × 4 / 2 = 16.
                area = ((base2 + base1) * height) / 2;
            }

            return area;
        }

        /// <summary>
        /// Calcola l'area del settore circonferenziale di cui vengono specificati i due raggi, quello interno
        /// e quello esterno
        /// </summary>
        /// <param name="innerRadius">Raggio interno della circonferenza</param> 
        /// <param name="outerRadius">Raggio esterno della circonferenza di cui calcolare l'area</param>
        /// <returns>Restituisce l'area del settore circonferenziale</returns>
        [DrasaLin("double CircleSectorArea(double innerRadius, double outerRadius)", nameof(ZentaDex_PHIMath_CircleSectorArea))]
        public static double CircleSectorArea(double innerRadius, double outerRadius)
        {
            double area;

            // Zero radii are accepted, because CircleArea returns 0 for a zero radius. Equal radii
            // give an area of 0.
            if (outerRadius < 0 || innerRadius < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_CircleSectorArea_RuntimeLogger_Msg01, outerRadius, innerRadius));
            }
            else if (outerRadius == double.PositiveInfinity || innerRadius == double.PositiveInfinity)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_CircleSectorArea_RuntimeLogger_Msg02);
            }
            else if (outerRadius >= innerRadius)
            {
                // Both radii are already known to be finite and non-negative here, so neither
                // CircleArea call can log. For inner 1 and outer 2 the result is π(4 − 1) = 3π ≈
                // 9.42.
                area = CircleArea(outerRadius) - CircleArea(innerRadius);
            }
            else
            {
                // Reached when the inner radius is larger than the outer one. The warning reuses
                // the message for negative radii.
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_CircleSectorArea_RuntimeLogger_Msg01, outerRadius, innerRadius));
            }

            return area;
        }

        /// <summary>
        /// Calcola il volume di un cilindro di cui vengono specificati l'altezza e il raggio
        /// </summary>
        /// <param name="height">Altezza del cilindro</param>
        /// <param name="radius">Raggio del cilindro</param>
        /// <returns>Volume del cilindro</returns>
        [DrasaLin("double CylinderVolume(double height, double radius)", nameof(ZentaDex_PHIMath_CylinderVolume))]
        public static double CylinderVolume(double height, double radius)
        {
            double volume;

            // Zero and positive infinite sizes are rejected as well as negative ones. This makes
            // -1 a reliable failure value for TubeCylinderVolume.
            if (height < 0 || radius < 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_CylinderVolume_RuntimeLogger_Msg01, radius, height));
            }
            else if (height == 0 || radius == 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_CylinderVolume_RuntimeLogger_Msg02);
            }
            else if (height == double.PositiveInfinity || radius == double.PositiveInfinity)
            {
                // The warning reuses the message for zero sizes.
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_CylinderVolume_RuntimeLogger_Msg02);
            }
            else
            {
                // For radius 2 and height 3 the volume is π × 4 × 3 = 12π ≈ 37.70.
                volume = Math.PI * Math.Pow(radius, 2) * height;
            }

            return volume;
        }

        /// <summary>
        /// Calcola la differenza in volume di due cilindri della stessa altezza ma di cui viene specificato
        /// il raggio esterno e quello interno
        /// </summary>
        /// <param name="height">Altezza comune ai due cilindri</param>
        /// <param name="outerRadius">Raggio del cilindro esterno</param>
        /// <param name="innerRadius">Raggio di quello interno</param>
        /// <returns>Differenza in volume dei due cilindri</returns>
        [DrasaLin("double TubeCylinderVolume(double height, double outerRadius, double innerRadius)", nameof(ZentaDex_PHIMath_TubeCylinderVolume))]
        public static double TubeCylinderVolume(double height, double outerRadius, double innerRadius)
        {
            double volume, outerVolume, innerVolume;

            // Zero is not rejected here. A zero height or zero inner radius passes this test and
            // then fails inside CylinderVolume, which logs its own warning and returns -1. A solid
            // cylinder (innerRadius 0) therefore gives -1, not the full volume.
            if (outerRadius < 0 || innerRadius < 0 || outerRadius < innerRadius || height < 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_TubeCylinderVolume_RuntimeLogger_Msg02);
            }
            else if ((outerVolume = CylinderVolume(height, outerRadius)) == -1)
            {
                volume = -1;
            }
            else if ((innerVolume = CylinderVolume(height, innerRadius)) == -1)
            {
                volume = -1;
            }
            else if (outerVolume == double.PositiveInfinity || innerVolume == double.PositiveInfinity)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_TubeCylinderVolume_RuntimeLogger_Msg01, outerVolume, innerVolume));
            }
            else
            {
                // Both cylinders share the same height, so the result is pi times height times the
                // difference of the squared radii. For height 2, outer 3 and inner 1 this is 2π(9
                // − 1) = 16π ≈ 50.27.
                volume = outerVolume - innerVolume;
            }

            return volume;
        }

        /// <summary>
        /// Calcola il volume di una sfera di cui viene specificato il raggio
        /// </summary>
        /// <param name="radius">Raggio della sfera</param>
        /// <returns>Volume della sfera</returns>
        [DrasaLin("double SphereVolume(double radius)", nameof(ZentaDex_PHIMath_SphereVolume))]
        public static double SphereVolume(double radius)
        {
            double volume;

            // Only negative radii are rejected. Zero gives 0.
            if (radius < 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_SphereVolume_RuntimeLogger_Msg01);
            }
            else
            {
                // For radius 3 the volume is 4π × 27 / 3 = 36π ≈ 113.10.
                volume = (4 * Math.PI * Math.Pow(radius, 3)) / 3;
            }

            return volume;
        }

        /// <summary>
        /// Calcola l'area di una sfera di cui viene specificato il raggio
        /// </summary>
        /// <param name="radius">Raggio della sfera</param>
        /// <returns>Area della sfera</returns>
        [DrasaLin("double SphereArea(double radius)", nameof(ZentaDex_PHIMath_SphereArea))]
        public static double SphereArea(double radius)
        {
            double area;

            // Only negative radii are rejected. Zero gives 0.
            if (radius < 0)
            {
                area = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_SphereArea_RuntimeLogger_Msg01);
            }
            else
            {
                // For radius 1 the surface area is 4π ≈ 12.57.
                area = 4 * Math.PI * Math.Pow(radius, 2);
            }

            return area;
        }

        /// <summary>
        /// Calcola il volume di una piramide di cui viene specificata l'altezza e l'area della sua base
        /// </summary>
        /// <param name="height">Altezza della piramide</param>
        /// <param name="baseArea">Area della base della piramide</param>
        /// <returns>Volume della piramide</returns>
        [DrasaLin("double PyramidVolume(double height, double baseArea)", nameof(ZentaDex_PHIMath_PyramidVolume))]
        public static double PyramidVolume(double height, double baseArea)
        {
            double volume;

            // Negative, zero and positive infinite inputs all give -1, checked in that order.
            if (height < 0 || baseArea < 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_PyramidVolume_RuntimeLogger_Msg01, baseArea, height));
            }
            else if (height == 0 || baseArea == 0)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVMath_PyramidVolume_RuntimeLogger_Msg02);
            }
            else if (height == double.PositiveInfinity || baseArea == double.PositiveInfinity)
            {
                volume = -1;

                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVMath_PyramidVolume_RuntimeLogger_Msg01, baseArea, height));
            }
            else
            {
                // For a base area of 9 and height 4 the volume is 9 × 4 / 3 = 12.
                volume = (baseArea * height) / 3;
            }

            return volume;
        }

        #endregion
    }
}
