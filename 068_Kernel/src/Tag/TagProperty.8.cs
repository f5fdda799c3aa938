/*
 * Part of the tag property class that checks a candidate value against the owning tag's numeric
 * limits, returns the property's string value from ToString, and releases held references through
 * the dispose pattern. Dispose(bool) works from a flag, so a second call does nothing.
 */
namespace Kernel.Tag
{
	using System;

	using Kernel.Engine;

	/// <summary>
	/// Class used internally to store detailed information about each tag
	/// </summary>
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		#region Public Delegates

		public delegate EngineInfo GetEngineName();

		#endregion Public Delegates

		#region Private Methods
		/// <summary>
		/// Checks if the given <paramref name="c"/> value is within the valid range
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool CheckBoundaries(object c)
		{
			bool res = false;

			// Any exception thrown inside the checks, such as a failed cast, makes the method
			// return false instead of propagating.
			try
			{
				//MinMax limits
				if (Tag is TagNumeric && ((TagNumeric)Tag).MaxValue != null)
				{
					// When both limits exist, a limit that equals this property counts as in range
					// before the candidate is looked at.
					if (((TagNumeric)Tag).MinValue != null)
					{
						if (((TagNumeric)Tag).MinValue.Equals(this))
							return true;
						if (((TagNumeric)Tag).MaxValue.Equals(this))
							return true;
					}

					// Strings are parsed as int first, then as double. For example, "12.5" fails
					// the int parse, parses as the double 12.5, and is accepted.
					if (c is string)
					{
						if (int.TryParse(c.ToString(), out int c_int))
						{
							if (c_int > float.MaxValue)
								return res;
							if (c_int < float.MinValue)
								return res;

							return true;
						}

						if (double.TryParse(c.ToString(), out double c_dbl))
						{
							if (c_dbl > int.MaxValue)
								return res;
							if (c_dbl < int.MinValue)
								return res;

							return true;
						}
					}

					// A non-string value passes only if it is a boxed int, float or double. A
					// boxed long or decimal, for example, gives false.
					res = c is int && (int)c <= int.MaxValue && (int)c >= int.MinValue ||
						  c is float && (float)c <= float.MaxValue && (float)c >= float.MinValue ||
						  c is double && (double)c <= double.MaxValue && (double)c >= double.MinValue;
				}
				else if (Tag is TagNumeric && ((TagNumeric)Tag).MinValue != null)
				{
					if (((TagNumeric)Tag).MinValue.Equals(this))
						return true;

					if (c is string)
					{
						if (int.TryParse(c.ToString(), out int c_int))
						{
							if (c_int < int.MinValue)
								return res;

							return true;
						}

						if (double.TryParse(c.ToString(), out double c_dbl))
						{
							if (c_dbl < int.MinValue)
								return res;

							return true;
						}
					}

					res = c is int && (int)c >= int.MinValue ||
						  c is float && (float)c >= float.MinValue ||
						  c is double && (double)c >= float.MinValue;
				}
				else if (Tag is TagNumeric && ((TagNumeric)Tag).MaxValue != null)
				{
					if (((TagNumeric)Tag).MaxValue.Equals(this))
						return true;

					if (c is string)
					{
						if (int.TryParse(c.ToString(), out int c_int))
						{
							if (c_int > int.MaxValue)
								return res;

							return true;
						}

						if (double.TryParse(c.ToString(), out double c_dbl))
						{
							if (c_dbl > int.MaxValue)
								return res;

							return true;
						}
					}

					res = c is int && (int)c <= int.MaxValue ||
						  c is float && (float)c <= float.MaxValue ||
						  c is double && (double)c <= float.MaxValue;
				}
				else
				{
					// A tag that is not numeric, or has no limits, accepts any value.
					res = true;
				}
			}
			catch (Exception)
			{
				return false;
			}

			return res;
		}

		#endregion Private Methods

		#region IDisposable
		public override string ToString()
		{
			return this.ValueString;
		}

		/// <summary>
		/// Dispose the TagProperty
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			// Finalization is suppressed first, so the finalizer never repeats this cleanup.
			Dispose(true);
		}

		public virtual void Dispose(bool disposing)
		{
			// The flag makes repeated calls return at once, so the contained items are never
			// disposed twice.
			if (SNn4I9RHjy)
				return;

			if (disposing)
			{
				if (cvKlDppHKa != null)
				{
					// Each contained item is disposed before the list is cleared and dropped.
					for (int i = 0; i < cvKlDppHKa.Count; i++)
						cvKlDppHKa[i].Dispose();
					cvKlDppHKa.Clear();
					cvKlDppHKa = null;
				}

				M5Dl69mYQE = null;

				tNNlwvtCt6 = null;
				Vo8lSl0Q4T = null;
			}

			// The flag is set even when disposing is false.
			SNn4I9RHjy = true;
		}
		#endregion IDisposable
	}
}
