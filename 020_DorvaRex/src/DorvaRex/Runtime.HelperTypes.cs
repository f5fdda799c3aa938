/*
 * Holds helper types nested in Runtime: a record whose accessors read and write its private
 * fields, a scope object that keeps a lock node together with a stopwatch started at creation, a
 * natural-order string comparer, and a disposable whose Dispose does nothing. None of these types
 * refers to another, so each can be changed on its own.
 */
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;
using System.Diagnostics;



namespace SvDrivers
{
    public partial class Runtime
    {
        #region Nested Class

        private sealed partial class ColumnRecord
        {
            /// <summary>
            /// Accessor names do not match the fields they touch: SetSourceName writes comment,
            /// Softdatatype uses dataType, TypeName uses source, Rid uses line, the Position pair
            /// uses cacheId, the Index pair uses endIndex, and the Width pair uses mode. Trace a
            /// value by its field, not by its accessor name.
            /// </summary>
            public void SetSourceName(string value)
            {
                comment = value;
            }

            public uint Softdatatype
            {
                get { return dataType; }
                set { dataType = value; }
            }

            public string GetTitle()
            {
                return section;
            }

            public void SetTitle(string value)
            {
                section = value;
            }

            public string TypeName
            {
                get { return source; }
                set { source = value; }
            }

            public uint Rid
            {
                get { return line; }
                set { line = value; }
            }

            public uint GetPosition()
            {
                return cacheId;
            }

            public void SetPosition(uint value)
            {
                cacheId = value;
            }

            public int GetDepth()
            {
                return depth;
            }

            public void SetDepth(int value)
            {
                depth = value;
            }

            public string GetLabel()
            {
                return label;
            }

            public void SetLabel(string value)
            {
                label = value;
            }

            public int GetPriority()
            {
                return priority;
            }

            public void SetPriority(int value)
            {
                priority = value;
            }

            public int GetIndex()
            {
                return endIndex;
            }

            public void SetIndex(int value)
            {
                endIndex = value;
            }

            public int GetWidth()
            {
                return mode;
            }

            public void SetWidth(int value)
            {
                mode = value;
            }

            public int GetHeight()
            {
                return height;
            }

            public void SetHeight(int value)
            {
                height = value;
            }

            public int GetStart()
            {
                return start;
            }

            public void SetStart(int value)
            {
                start = value;
            }

            public int GetEnd()
            {
                return end;
            }

            public void SetEnd(int value)
            {
                end = value;
            }

            public int GetOrder()
            {
                return order;
            }

            public void SetOrder(int value)
            {
                order = value;
            }
        }

        private sealed partial class LockScope : IDisposable
        {
            private Runtime owner;
            private CacheLocking.LockedResource.LockScope node;
            private readonly string name;
            private readonly string category;
            private readonly string detail;
            private readonly Stopwatch timer;

            internal LockScope(Runtime owner, CacheLocking.LockedResource.LockScope node, string name, string category, string detail)
            {
                // The stopwatch starts before any field is assigned, so its elapsed time counts
                // from the moment the scope is built.
                timer = Stopwatch.StartNew();
                this.owner = owner;
                this.node = node;
                this.name = name;
                this.category = category;
                this.detail = detail;
            }
        }

        private sealed class ComparerSource : IComparer<string>
        {
            /// <summary>
            /// Compare keeps no state, so this one shared instance can serve every sort.
            /// </summary>
            public static readonly ComparerSource Instance = new ComparerSource();

            public int Compare(string x, string y)
            {
                // The same reference, including two nulls, is equal. A null sorts before any
                // non-null string.
                if (ReferenceEquals(x, y)) return 0;
                if (x == null) return -1;
                if (y == null) return 1;

                int i = 0, j = 0;
                while (i < x.Length && j < y.Length)
                {
                    char cx = x[i], cy = y[j];

                    // A run of digits in both strings is read as one whole number, so "file2"
                    // against "file10" matches "file", then compares 2 with 10 and puts "file2"
                    // first.
                    if (char.IsDigit(cx) && char.IsDigit(cy))
                    {
                        long nx = 0, ny = 0;
                        while (i < x.Length && char.IsDigit(x[i])) nx = nx * 10 + (x[i++] - '0');
                        while (j < y.Length && char.IsDigit(y[j])) ny = ny * 10 + (y[j++] - '0');
                        // Leading zeros do not change the value, so "007" and "7" tie here and the
                        // scan goes on past both runs.
                        int c = nx.CompareTo(ny);
                        if (c != 0) return c;
                    }
                    else
                    {
                        // Other characters are compared after ToUpperInvariant, so case is ignored
                        // the same way in every culture.
                        int c = char.ToUpperInvariant(cx).CompareTo(char.ToUpperInvariant(cy));
                        if (c != 0) return c;
                        i++; j++;
                    }
                }
                // Once one string runs out, the shorter total length sorts first. "7" comes before
                // "007" (lengths 1 and 3), "a" before "a1", and "abc" against "ABC" returns 0.
                return x.Length.CompareTo(y.Length);
            }
        }

        private sealed partial class EmptyDisposable : IDisposable
        {
            internal static readonly EmptyDisposable Instance;
            internal static object SharedInstance;

            /// <summary>
            /// Dispose has an empty body, so handing out this object in a using block releases
            /// nothing.
            /// </summary>
            public void Dispose()
            {
            }
        }

        #endregion
    }
}
