/*
 * Updates the data watcher tree when an engine event arrives. Each event is handed to a new
 * background worker, which only posts it back to the UI dispatcher. On the UI thread, the rows
 * belonging to the event's RowStruct are found and their values are repopulated. Exceptions are
 * logged instead of thrown.
 */
using Editors;
using System.Windows.Controls;

namespace DataTreeViewer
{
    using Aga.Controls.Tree;
    using Kernel;
    using Kernel.Tag;
    using ServiceCommonTypes.Tags;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    

    /// <summary>
    /// Логика взаимодействия для DataWatcher.xaml
    /// </summary>
    public partial class DataWatcher : UserControl, IEventHandler
    {
        /// <summary>
        /// Counts each child, plus the descendants of expanded children only. For example, with two
        /// children where the first is expanded and has three leaves, the count is 3 + 1 + 1 = 5.
        /// </summary>
        private int CountVisibleNodes(TreeNode parent)
        {
            int count = 0;
            foreach (var node in parent.Children)
            {
                if (node.IsExpanded)
                    count += CountVisibleNodes(node);
                count++;
            }
            return count;
        }
        public void ProcessEvent(IEvent ev)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += RunEventWork;
            bw.RunWorkerAsync(ev);
        }

        private void RunEventWork(object sender, DoWorkEventArgs e)
        {
            IEvent ev = e.Argument as IEvent;
            // Arguments that are not IEvent are dropped. BeginInvoke is needed because the tree
            // rows may only be touched on the UI thread.
            if (ev != null)
                Dispatcher.BeginInvoke(new Action(() => UpdateRowsForEvent(ev)));
        }

        private void UpdateRowsForEvent(IEvent engineEvent)
        {
            try
            {
                ITagEvent args = engineEvent as ITagEvent;
                //Если событие не относится к переменной
                if (args == null)
                    return;
                var info = engineEvent.Info;
                //только изменения
                RowStruct ev = info as RowStruct;
                if (ev == null)
                    return;
                List<TreeNode> dict = null;
                // Tag, vector and property rows are matched by the tag filter. Expression rows are
                // matched by their Tag. Any other row type leaves dict null and stops here.
                if (ev.rowType == RowStructType.TAG ||
                    ev.rowType == RowStructType.VECTOR ||
                    ev.rowType == RowStructType.PROPERTY)
                {
                    dict = tree.Rows.Where(new NodeFilter { filterTag = args }.MatchesTagEvent).ToList();
                }
                //если показывающая строка
                else if (ev.rowType == RowStructType.EXPRESSION)
                {
                    // Rows whose Tag is not a RowStruct give null and never match, because ev is
                    // non-null here.
                    dict = tree.Rows.Where(r => ev == r.Tag as RowStruct).ToList();
                }
                if (dict == null)
                    return;

                foreach (var n in dict)
                {
                    //просто обновление значения
                    if (ev.rowType == RowStructType.TAG)
                    {
                        TagKey tag = args.Tag as TagKey;
                        // If the event's Tag is null or not a TagKey, the index falls back to 0.
                        int index = tag?.PropertyIndex ?? 0;
                        PopulateRowValue(n, index, true);
                    }
                    else
                        PopulateRowValue(n, 0, true);
                }
            }
            //Если нет объекта обработки значения и т.д. т.п.
            catch (Exception e)
            {
                // Swallowing the exception keeps one failing event from stopping later ones.
                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.DataWatcher, "Data Watcher Rows Update -- ", e);
            }
        }

    }
}
