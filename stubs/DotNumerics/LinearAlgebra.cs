// Stand-in for DotNumerics.LinearAlgebra (the DotNumerics library is not served): the matrix and vector types that
// ZentaDex SVMath (ConvertTagToMatrix/BandMatrix/SymmetricBandMatrix/SymmetricMatrix/TridiagonalMatrix/Vector,
// ConvertMatrixToTag, ConvertVectorToTag) creates, fills and reads: constructors, RowCount, ColumnCount, Length, indexers.
// Values are kept in a dense array; the symmetric kinds write [i,j] and [j,i] together.
using System;

namespace DotNumerics.LinearAlgebra
{
    /// <summary>A rows x columns matrix of doubles, zero-filled.</summary>
    public abstract class BaseMatrix
    {
        protected readonly double[,] Data;

        protected BaseMatrix(int rows, int columns)
        {
            if (rows < 1 || columns < 1)
                throw new ArgumentException("The matrix dimensions must be positive.");
            Data = new double[rows, columns];
        }

        public int RowCount => Data.GetLength(0);

        public int ColumnCount => Data.GetLength(1);

        public virtual double this[int row, int column]
        {
            get => Data[row, column];
            set => Data[row, column] = value;
        }
    }

    public class Matrix : BaseMatrix
    {
        public Matrix(int rows, int columns) : base(rows, columns) { }
    }

    public class BandMatrix : BaseMatrix
    {
        public BandMatrix(int rows, int columns, int lowerBandWidth, int upperBandWidth) : base(rows, columns) { }
    }

    public class SymmetricMatrix : BaseMatrix
    {
        public SymmetricMatrix(int dimension) : base(dimension, dimension) { }

        public override double this[int row, int column]
        {
            get => Data[row, column];
            set { Data[row, column] = value; Data[column, row] = value; }
        }
    }

    public class SymmetricBandMatrix : SymmetricMatrix
    {
        public SymmetricBandMatrix(int dimension, int bandWidth) : base(dimension) { }
    }

    public class TridiagonalMatrix : BaseMatrix
    {
        public TridiagonalMatrix(int dimension) : base(dimension, dimension) { }
    }

    /// <summary>A column vector of doubles, zero-filled.</summary>
    public class Vector
    {
        private readonly double[] data;

        public Vector(int length)
        {
            if (length < 1)
                throw new ArgumentException("The vector length must be positive.");
            data = new double[length];
        }

        public int Length => data.Length;

        public double this[int index]
        {
            get => data[index];
            set => data[index] = value;
        }
    }
}
