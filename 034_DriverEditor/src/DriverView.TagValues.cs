/*
 * Resolves tag values and communication tags from text paths for the driver view. ResolveTagValue
 * walks a member path segment by segment. A named part is looked up through a TagManager, and a
 * bracketed suffix is parsed by ParseIndices and applied by ReadArrayElement to a one-, two- or
 * three-dimensional vector. ResolveIndexedTag handles a single "name[i,j]" string by fetching the
 * runtime tag through TagManager's static lookup, and returns the indexed element only if it is an
 * ITagComm. Missing, dummy or mismatched tags, bad indices and exceptions thrown while indexing
 * all end in null rather than an exception.
 */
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
        /// <summary>
        /// A named segment only resolves while the current value is a TagManager. After a lookup
        /// the value becomes the found tag, so a later named segment succeeds only if that tag is
        /// itself a TagManager.
        /// </summary>
        private object ResolveTagValue(object value, string memberPath)
        {
            if (value == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(memberPath))
            {
                // An empty path means the caller wants the starting object itself.
                return value;
            }
            foreach (string segment in this.SplitMemberPath(memberPath))
            {
                if (string.IsNullOrEmpty(segment))
                {
                    // Empty segments are skipped rather than ending the walk.
                    continue;
                }
                string path = segment;
                int[] subscripts = null;
                int index = path.IndexOf('[');
                // Only a segment that both contains '[' and ends with ']' is split. The tail from
                // the first '[' goes to ParseIndices, so "Temps[1,2]" becomes path "Temps" and
                // text "[1,2]", while "Temps[1" is looked up whole.
                if (index >= 0 && path.EndsWith("]", StringComparison.Ordinal))
                {
                    path = path.Substring(0, index);
                    subscripts = this.ParseIndices(segment.Substring(index));
                }
                // A segment that is only an index, such as "[3]", leaves path empty, skips the
                // lookup and indexes the current value.
                if (!string.IsNullOrEmpty(path))
                {
                    TagManager manager = value as TagManager;
                    if (manager == null)
                    {
                        return null;
                    }
                    value = manager.GetTagByFullName(path);
                    if (value == null)
                    {
                        return null;
                    }
                    // A dummy tag is treated the same as a missing one.
                    if (TagManager.IsDummyTag((value as ITag)))
                    {
                        return null;
                    }
                }
                if (subscripts != null)
                {
                    value = this.ReadArrayElement(value, subscripts);
                    if (value == null)
                    {
                        return null;
                    }
                    if (TagManager.IsDummyTag((value as ITag)))
                    {
                        return null;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Parses "[a,b,...]" into integers, trimming spaces around each part, so "[ 1, 2 ]" gives
        /// {1,2}. It returns null when either bracket is missing or any part is not an integer;
        /// "[]" yields one empty part and therefore null.
        /// </summary>
        private int[] ParseIndices(string text)
        {
            string[] parts;
            int[] indices;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (!text.StartsWith("[", StringComparison.Ordinal))
            {
                return null;
            }
            if (!text.EndsWith("]", StringComparison.Ordinal))
            {
                return null;
            }
            parts = text.Substring(1, (text.Length - 2)).Split(',');
            indices = new int[ parts.Length ];
            int index = 0;
            while (index < parts.Length)
            {
                if (!int.TryParse(parts[index].Trim(), out indices[ index ]))
                {
                    return null;
                }
                index += 1;
            }
            return indices;
        }

        /// <summary>
        /// The subscript count selects Vector1Dim, Vector2Dim or Vector3Dim. A count outside 1 to
        /// 3, or a value of the wrong vector type, gives null, and any exception thrown by the
        /// indexer is absorbed into null.
        /// </summary>
        private object ReadArrayElement(object value, int[] subscripts)
        {
            if (subscripts == null)
            {
                return value;
            }
            try
            {
                Vector1Dim vector1;
                Vector2Dim vector2;
                Vector3Dim vector3;
                switch (subscripts.Length)
                {
                    case 1:
                        vector1 = value as Vector1Dim;
                        if (vector1 == null)
                        {
                            return null;
                        }
                        return vector1[ subscripts[0] ];

                    case 2:
                        vector2 = value as Vector2Dim;
                        if (vector2 == null)
                        {
                            return null;
                        }
                        return vector2[ subscripts[0], subscripts[1] ];

                    case 3:
                        vector3 = value as Vector3Dim;
                        if (vector3 == null)
                        {
                            return null;
                        }
                        return vector3[ subscripts[0], subscripts[1], subscripts[2] ];
                }
                return null;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Expects a name followed by one bracketed group of up to three comma-separated integers.
        /// The last '[' is used, so earlier brackets stay part of the tag name.
        /// </summary>
        private ITagComm ResolveIndexedTag(string indexedName)
        {
            string tagName;
            if (string.IsNullOrEmpty(indexedName))
            {
                return null;
            }
            if (!indexedName.EndsWith("]", StringComparison.Ordinal))
            {
                return null;
            }
            int index = indexedName.LastIndexOf('[');
            // Position 0 would leave an empty tag name.
            if (index <= 0)
            {
                return null;
            }
            // Rejects "A[]", where '[' sits directly before the closing ']'.
            if (index >= (indexedName.Length - 2))
            {
                return null;
            }
            tagName = indexedName.Substring(0, index);
            // Length minus index minus 2 takes the text between the brackets. For "T[4,5]", index
            // is 1 and length 6, so Substring(2, 3) gives "4,5".
            string[] args = indexedName.Substring((index + 1), ((indexedName.Length - index) - 2)).Split(',');
            int[] subscripts = new int [ args.Length ];
            int i = 0;
            while (i < args.Length)
            {
                if (!int.TryParse(args[i].Trim(), out subscripts[ i ]))
                {
                    return null;
                }
                i++;
            }
            // The lookup goes through TagManager's static runtime lookup, not a manager instance.
            object runtimeTag = TagManager.GetRuntimeTagFromTagName(tagName);
            try
            {
                Vector1Dim vector1;
                Vector2Dim vector2;
                Vector3Dim vector3;
                switch (subscripts.Length)
                {
                    case 1:
                        vector1 = runtimeTag as Vector1Dim;
                        if (vector1 == null)
                        {
                            return null;
                        }
                        // An element that is not an ITagComm yields null.
                        return (vector1[ subscripts[0] ] as ITagComm);

                    case 2:
                        vector2 = runtimeTag as Vector2Dim;
                        if (vector2 == null)
                        {
                            return null;
                        }
                        return (vector2[ subscripts[0], subscripts[1] ] as ITagComm);

                    case 3:
                        vector3 = runtimeTag as Vector3Dim;
                        if (vector3 == null)
                        {
                            return null;
                        }
                        return (vector3[ subscripts[0], subscripts[1], subscripts[2] ] as ITagComm);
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
