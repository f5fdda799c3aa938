using System;
using Kernel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editors;
using Kernel.Tag;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private object ResolveTagValue(object a, string b)
        {
            if (a == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(b))
            {
                return a;
            }
            foreach (string str3 in this.SplitMemberPath(b))
            {
                if (string.IsNullOrEmpty(str3))
                {
                    continue;
                }
                string path = str3;
                int[] subscripts = null;
                int index = path.IndexOf('[');
                // A segment counts as indexed only when it has a '[' and ends with ']'. Otherwise
                // the whole segment, brackets included, is looked up as a tag name.
                if (index >= 0 && path.EndsWith("]", StringComparison.Ordinal))
                {
                    path = path.Substring(0, index);
                    subscripts = this.ParseIndices(str3.Substring(index));
                }
                // A segment made only of subscripts, such as "[3]", indexes the current value with
                // no name lookup.
                if (!string.IsNullOrEmpty(path))
                {
                    // Every named segment is looked up on the current value, so each value before
                    // a named segment must itself be a TagManager, or the path yields null.
                    TagManager manager = a as TagManager;
                    if (manager == null)
                    {
                        return null;
                    }
                    a = manager.GetTagByFullName(path);
                    if (a == null)
                    {
                        return null;
                    }
                    // Dummy tags count as missing, both after lookup and after indexing.
                    if (TagManager.IsDummyTag((a as ITag)))
                    {
                        return null;
                    }
                }
                if (subscripts != null)
                {
                    a = this.ReadArrayElement(a, subscripts);
                    if (a == null)
                    {
                        return null;
                    }
                    if (TagManager.IsDummyTag((a as ITag)))
                    {
                        return null;
                    }
                }
            }
            return a;
        }

        private int[] ParseIndices(string a)
        {
            string[] strArray;
            int[] numArray;
            if (string.IsNullOrEmpty(a))
            {
                return null;
            }
            if (!a.StartsWith("[", StringComparison.Ordinal))
            {
                return null;
            }
            if (!a.EndsWith("]", StringComparison.Ordinal))
            {
                return null;
            }
            // The brackets are stripped and the inside is split on commas, so "[1, 2]" gives {1,
            // 2}. "[]" leaves one empty entry, which fails to parse and yields null.
            strArray = a.Substring(1, (a.Length - 2)).Split(',');
            numArray = new int[ strArray.Length ];
            int index = 0;
            while (index < strArray.Length)
            {
                if (!int.TryParse(strArray[index].Trim(), out numArray[ index ]))
                {
                    return null;
                }
                index += 1;
            }
            return numArray;
        }

        private object ReadArrayElement(object a, int[] b)
        {
            if (b == null)
            {
                return a;
            }
            // Any exception from an indexer, such as an index out of range, yields null.
            try
            {
                Vector1Dim dim;
                Vector2Dim dim2;
                Vector3Dim dim3;
                // The subscript count must match the vector type exactly. Only one to three
                // subscripts are supported, and any other count yields null.
                switch (b.Length)
                {
                    case 1:
                        dim = a as Vector1Dim;
                        if (dim == null)
                        {
                            return null;
                        }
                        return dim[ b[0] ];

                    case 2:
                        dim2 = a as Vector2Dim;
                        if (dim2 == null)
                        {
                            return null;
                        }
                        return dim2[ b[0], b[1] ];

                    case 3:
                        dim3 = a as Vector3Dim;
                        if (dim3 == null)
                        {
                            return null;
                        }
                        return dim3[ b[0], b[1], b[2] ];
                }
                return null;
            }
            catch
            {
            }
            return null;
        }

        private ITagComm ResolveIndexedTag(string a)
        {
            string str2;
            if (string.IsNullOrEmpty(a))
            {
                return null;
            }
            if (!a.EndsWith("]", StringComparison.Ordinal))
            {
                return null;
            }
            // Only the last bracket group is parsed. A position of 0 means no name comes before
            // the '['.
            int index = a.LastIndexOf('[');
            if (index <= 0)
            {
                return null;
            }
            // This rejects empty brackets, as in "A[]".
            if (index >= (a.Length - 2))
            {
                return null;
            }
            str2 = a.Substring(0, index);
            // For "Tag[1,2]" (length 8, '[' at 3), this takes Substring(4, 3) = "1,2".
            string[] args = a.Substring((index + 1), ((a.Length - index) - 2)).Split(',');
            int[] subscripts = new int [ args.Length ];
            int num2 = 0;
            while (num2 < args.Length)
            {
                if (!int.TryParse(args[num2].Trim(), out subscripts[ num2 ]))
                {
                    return null;
                }
                num2++;
            }
            object obj2 = TagManager.GetRuntimeTagFromTagName(str2);
            try
            {
                Vector1Dim dim;
                Vector2Dim dim2;
                Vector3Dim dim3;
                switch (subscripts.Length)
                {
                    case 1:
                        dim = obj2 as Vector1Dim;
                        if (dim == null)
                        {
                            return null;
                        }
                        // An element that is not an ITagComm yields null.
                        return (dim[ subscripts[0] ] as ITagComm);

                    case 2:
                        dim2 = obj2 as Vector2Dim;
                        if (dim2 == null)
                        {
                            return null;
                        }
                        return (dim2[ subscripts[0], subscripts[1] ] as ITagComm);

                    case 3:
                        dim3 = obj2 as Vector3Dim;
                        if (dim3 == null)
                        {
                            return null;
                        }
                        return (dim3[ subscripts[0], subscripts[1], subscripts[2] ] as ITagComm);
                }
                return null;
            }
            catch
            {
            }
            return null;
        }
    }
}
