/*
 * Links the source and target editor choices to the settings filter, and turns document change
 * notifications into undo records. The From and To getters default lazily to the all-editors
 * entry. Their setters refresh the group list, reapply Settings.Filter and reset the group, then
 * raise notifications so bindings re-read the enablement flags. DocPropertyChanging handles
 * property-changing notifications, so each case records the state that will reverse the coming
 * change. PushTunnelingMemento ignores records made while the history is itself undoing or
 * redoing. MenuCommand sends save, export and import commands to their handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ConfigSuite.Internationalization;
using Editors;
using Kernel.Collections;
using Memento;

using TunnelingEditor.Mementos;
using TunnelingEditor.Clearing;
using TunnelingEditor.Enabling;
using TunnelingEditor.IndexedRemoval;
using TunnelingEditor.ItemChange;
using TunnelingEditor.ItemInsertion;
using TunnelingEditor.ItemRemoval;

namespace TunnelingEditor
{
    /// <summary>
    /// Interaction logic for TunView.xaml
    /// </summary>
    public partial class TunView : ScrollViewer, INotifyPropertyChanged
    {
        /// <summary>
        /// 源参量编辑器。
        /// </summary>
        public IEditor From
        {
            get
            {
                // 判断编辑器是否存在。
                if (fromEditor == null)
                {
                    // 不存在的话，就使用默认选项。
                    fromEditor = FindEditorByName(StringTable.AllEditor_Name);
                    // IsGroupFromEnabled reads the field directly, so bindings must re-read it now
                    // that the field has left null.
                    RaisePropertyChanged("IsGroupFromEnabled");
                }

                return fromEditor;
            }
            set
            {
                // The field is set first, because the Filter call below reads it back through the
                // From getter.
                fromEditor = value;

                // 刷新源参量组列表。
                CanModifyGroups = false;
                // CanModifyGroups is false only while the FromGroups notification runs and is set
                // true again afterwards.
                RaisePropertyChanged("FromGroups");
                CanModifyGroups = true;

                // 设置过滤。
                Settings.Filter(From, String.Empty, To, GroupTo);

                // Choosing a specific editor resets the source group to the all-editors name.
                // Choosing the all-editors entry itself leaves GroupFrom as it was.
                if (fromEditor != FindEditorByName(StringTable.AllEditor_Name))
                {
                    GroupFrom = StringTable.AllEditor_Name;
                }

                // 规定源参量组是否支持编辑。
                RaisePropertyChanged("IsGroupFromEnabled");
            }
        }

        /// <summary>
        /// 规定源参量组是否支持编辑。
        /// </summary>
        public bool IsGroupFromEnabled
        {
            // Editing is off for the all-editors, none and simulation entries. Each entry is
            // looked up by name on every read.
            get
            {
                // 如果是选择全部编辑器、无编辑器或模拟，就不支持编辑。
                return !(fromEditor == FindEditorByName(StringTable.AllEditor_Name)
                    || fromEditor == FindEditorByName(StringTable.NoneEditor_Name)
                    || fromEditor == FindEditorByName(StringTable.DisplayName_Simulation));
            }
        }

        /// <summary>
        /// 目标参量编辑器。
        /// </summary>
        public IEditor To
        {
            get
            {
                // 判断编辑器是否存在。
                if (toEditor == null)
                {
                    // Same lazy default as From, raising the target flag instead.
                    toEditor = FindEditorByName(StringTable.AllEditor_Name);
                    RaisePropertyChanged("IsGroupToEnabled");
                }

                // 返回目标参量编辑器。
                return toEditor;
            }
            set
            {
                // Mirrors the From setter, but the filter keeps GroupFrom and clears only the
                // target group.
                toEditor = value;

                // 刷新目标参量组列表。
                CanModifyGroups = false;
                RaisePropertyChanged("ToGroups");
                CanModifyGroups = true;

                // 设置过滤。
                Settings.Filter(From, GroupFrom, To, String.Empty);

                if (toEditor != FindEditorByName(StringTable.AllEditor_Name))
                {
                    GroupTo = StringTable.AllEditor_Name;
                }

                // 检查目标参量组是否支持编辑。
                RaisePropertyChanged("IsGroupToEnabled");
            }
        }

        /// <summary>
        /// 目标参量组是否可以编辑。
        /// </summary>
        public bool IsGroupToEnabled
        {
            get
            {
                // 如果选择全部编辑器、无编辑器或模拟的话，就不支持编辑。
                return !(toEditor == FindEditorByName(StringTable.AllEditor_Name)
                    || toEditor == FindEditorByName(StringTable.NoneEditor_Name)
                    || toEditor == FindEditorByName(StringTable.DisplayName_Simulation));
            }
        }

        /// <summary>
        /// 记录元素的更改。
        /// </summary>
        /// <param name="e">更改的元素。</param>
        private void RecordItemChange(TunItem e)
        {
            // 保存元素所在位置索引。
            int oldHIndex = document.InternalItems.IndexOf(e);
            // The item can sit at different positions in InternalItems and Items, so both
            // positions go into the memento.
            int oldVIndex = document.Items.IndexOf(e);

            // The notification comes before the change, so the memento receives the item in its
            // old state.
            PushTunnelingMemento(new ItemChangeMemento(1,
                oldHIndex, oldVIndex, e));
        }

        /// <summary>
        /// 记录指定索引处元素的删除。
        /// </summary>
        /// <param name="e">元素索引。</param>
        private void RecordRemoveAt(int e)
        {
            // A removal at an index is recorded as an insertion of that same item at that index.
            // The item must be read now, while the index is still valid.
            PushTunnelingMemento(new ItemInsertionMemento(1,
                e, e, document.Items[e]));
        }

        /// <summary>
        /// 添加编辑记录到历史记录中。
        /// </summary>
        /// <param name="memento">记忆体。</param>
        public void PushTunnelingMemento(TunnelingEditor.Mementos.TunnelingMemento memento)
        {
            // 如果不是在撤销或重做中，推送记忆到历史记录中。
            if (!undoHistory.InUndoRedo)
            {
                // 记忆。
                undoHistory.Do(memento);
            }
        }

        /// <summary>
        /// Captures the Enable value as it is before the change.
        /// </summary>
        private void RecordEnable()
        {
            // 添加编辑记录到记录中。
            PushTunnelingMemento(new EnableMemento(0,
                document.Enable));
        }

        /// <summary>
        /// 文档集合或属性即将改变时，记录对应的撤销步骤。</summary>
        /// <param name="sender">值变化的对象。</param>
        /// <param name="e">值变化参数。</param>
        public void DocPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // 根据属性名称分类处理。
            switch (e.PropertyName)
            {
                // Add appends, so the current count is the index the new item will take. With 3
                // items, the removal memento targets index 3.
                case "Add":
                    PushTunnelingMemento(new ItemRemovalMemento(1,
                        document.Items.Count));
                    break;
                case "Insert":
                    // The event args are cast to PHINotifyCollectionChangingEventArgs; any other
                    // args type throws InvalidCastException here.
                    PushTunnelingMemento(new IndexedRemovalMemento(1,
                        ((PHINotifyCollectionChangingEventArgs)e).ItemIndex,
                        ((PHINotifyCollectionChangingEventArgs)e).ItemIndex));
                    break;
                case "Enable":
                    RecordEnable();
                    break;
                case "Remove":
                    // Records SelectedTunItem, not an item from the event. This relies on the
                    // removed item being the current selection.
                    RecordRemove(SelectedTunItem);
                    break;
                case "RemoveAt":
                    RecordRemoveAt(((PHINotifyCollectionChangingEventArgs)e).ItemIndex);
                    break;
                case "RemoveAll":
                    RecordRemoveAll();
                    break;
                case "ChangeItem":
                    // As with Remove, the changing item is taken to be the selected one.
                    RecordItemChange(SelectedTunItem);
                    break;
            }
        }

        /// <summary>
        /// Clearing is reversed by a memento built from the items present before the clear.
        /// </summary>
        private void RecordRemoveAll()
        {
            // 记录清空前的全部元素。
            PushTunnelingMemento(new ClearMemento(1, document.Items));
        }

        /// <summary>
        /// This is the inverse of removal: an insertion at the item's old positions in both lists.
        /// </summary>
        private void RecordRemove(TunItem e)
        {
            // 保存元素所在位置索引。
            int oldHIndex = document.InternalItems.IndexOf(e);
            int oldVIndex = document.Items.IndexOf(e);

            // 添加记忆。
            PushTunnelingMemento(new ItemInsertionMemento(1, oldHIndex,
                        oldVIndex, e));
        }

        /// <summary>
        /// 处理菜单指令。
        /// </summary>
        /// <param name="cmd">菜单指令。</param>
        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Save":
                case "SaveAll":
                    {
                        // Save and SaveAll share one path. An item that is open for editing is
                        // validated first, then Save runs in either case.
                        if (EditingItem != null)
                        {
                            EditingItem.ValidateTunnellingItem();
                        }
                        Save();
                        break;
                    }
                case "ExportTunneling":
                    ExportCsv();
                    break;
                case "ImportTunneling":
                    ImportCsv();
                    break;
                // Any other command name is ignored.
                default:
                    break;
            }
        }
    }
}
