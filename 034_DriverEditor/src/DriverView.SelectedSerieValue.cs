/*
 * Splits a dotted member path into segments without breaking inside square brackets, and applies a
 * dependent item's value on the view's dispatcher thread after a short delay.
 */
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Memento;
using Editors;
using Editors.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using ConfigSuite;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Yields segments lazily, splitting only on dots at bracket depth zero; for example
        /// "A.B[x.y].C" yields "A", "B[x.y]", "C".
        /// </summary>
        private IEnumerable<string> SplitMemberPath(string memberPath)
        {
            if (string.IsNullOrEmpty(memberPath))
            {
                yield break;
            }

            int start = 0;
            int depth = 0;
            for (int position = 0; position < memberPath.Length; position++)
            {
                char c = memberPath[position];
                if (c == '[')
                {
                    depth++;
                }
                else if (c == ']')
                {
                    // Clamping keeps a stray ']' from driving depth negative, which would stop
                    // every later top-level dot from splitting.
                    depth = Math.Max(depth - 1, 0);
                }
                else if (c == '.' && depth == 0)
                {
                    yield return memberPath.Substring(start, position - start);
                    start = position + 1;
                }
            }

            // A trailing dot adds no empty final segment, so "A." yields only "A".
            if (start < memberPath.Length)
            {
                yield return memberPath.Substring(start);
            }
        }

        public async Task SetSelectedSerieValueAsync(string value, DataGridRow row, TagsGridDriverItem item, int index, bool isInitializing = true)
        {
            // Waits 300 ms, then Dispatcher.Invoke runs the apply step synchronously on the view's
            // dispatcher thread.
            await Task.Delay(300);
            base.Dispatcher.Invoke(delegate
            {
                this.ApplyDependentItemValue(value, row, item, index, isInitializing);
            });
        }
    }
}
