/*
 * Handles an edit to a value cell in the data-watcher tree and pushes the entered text into the
 * matching tag. ApplyRowValue finds the tree row from the event source and checks that the row may
 * be written. It then looks the tag up through ViewerTagManager and converts the row text to suit
 * the tag's type. Finally it reads the tag back into the row. While the lookup runs, TagProperty's
 * engine-name event is pointed at GetEngineInfo, which lazily builds a shared EngineInfo.
 */
using Aga.Controls.Tree;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Converters;

namespace DataTreeViewer {
    public partial class DataWatcher : UserControl, IEventHandler {

        #region Value Set

        /// <summary>
        /// Stores the TreeListItem that holds the event source in the selNode field; any missing
        /// node, row data or tag reference, or a read-only row, ends the method with no change.
        /// </summary>
        private void ApplyRowValue(object source) {
            selNode = WPFHelper.GetVisualParent<TreeListItem>(source as Visual);

            if (selNode == null) return;
            if (selNode.Node == null) return;

            RowStruct n = selNode.Node.Tag as RowStruct;
            if (n == null) return;
            if (n.isReadOnlyValue) return;

            // Only rows with no data type, limit-alarm rows or TAG rows get past this check; other
            // typed rows are left as they are.
            if (n.DataType != null && n.DataType != typeof(Kernel.Alarm.ILimitAlarm) && n.rowType != RowStructType.TAG) return;

            tagFullName = "";
            // BuildFullTagName builds into the shared tagFullName field, so the field is cleared
            // first; a leading "." is then cut from that field.
            tagFullName = BuildFullTagName(selNode.Node).StartsWith(".") ? tagFullName.Substring(1, tagFullName.Length - 1) : tagFullName;

            if (n.Tag == null) return;
            if (n.Tag.Tag == null) return;

            string tagName = n.Tag.Tag.ToString();
            // The tag manager is queried with the name minus any leading "@".
            if (tagName.StartsWith("@")) tagName = tagName.Substring(1);

            try {
                // The handler is attached only for this edit and detached in finally, even on
                // early return or exception; a new delegate instance removes it because delegates
                // compare by target and method.
                Kernel.Tag.TagProperty.GetEngineNameEvent += new TagProperty.GetEngineName(GetEngineInfo);

                ITagProperty tagVal = ViewerTagManager.GetTagProperty(tagName, false);

                if (tagVal == null) return;

                // A value beginning with "@" names another tag, whose value is copied into this
                // tag and shown in the row's second text box; the method then returns without
                // changing n.value.
                if (n.value.StartsWith("@")) {
                    ITagProperty tagSub = ViewerTagManager.GetTagProperty(ViewerTagManager.GetPropertyFromName(n.value.Substring(1)), false);

                    if (tagSub == null) return;

                    tagVal.ValueScript = tagSub.ValueScript;

                    List<PhiTextBox> rowTextBoxes = WPFHelper.FindAllVisualChild<PhiTextBox>(selNode);

                    if (tagSub.Type.Equals(EnumTagType.Float)) {
                        ExponentialToDoubleConverter convertSubVal = new ExponentialToDoubleConverter();
                        rowTextBoxes[1].Valor = convertSubVal.Convert(tagSub.ValueReal, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                    } else {
                        rowTextBoxes[1].Valor = (string)tagSub.ValueScript;
                    }

                    return;
                }

                EnumTagType t = tagVal.Type;

                if (t == EnumTagType.Boolean) {
                    // Example: "True" is stored as text, "2" gives true, "0.5" fails the int parse
                    // but gives true as a double, and "abc" leaves the tag unchanged.
                    if (bool.TryParse(n.value.ToString(), out _)) {
                        tagVal.ValueScript = n.value.ToString();
                    } else if (int.TryParse(n.value.ToString(), out int i)) {
                        tagVal.ValueScript = i != 0;
                    } else if (double.TryParse(n.value.ToString(), out double d)) {
                        tagVal.ValueScript = d != 0d;
                    }
                } else if (t.Equals(EnumTagType.Float)) {
                    ExponentialToDoubleConverter converter = new ExponentialToDoubleConverter();
                    // The row text is turned back into a double with the current culture, and that
                    // double is stored as a string.
                    tagVal.ValueScript = converter.ConvertBack(n.value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                } else if (t.Equals(EnumTagType.DateTime)) {
                    // Text that does not parse as a date is passed on as a script value.
                    if (DateTime.TryParse(n.value, out DateTime vl)) {
                        tagVal.ValueDateTime = vl;
                    } else {
                        tagVal.ValueScript = n.value;
                    }
                } else {
                    tagVal.ValueScript = n.value;
                }

                // The row is refreshed from the tag so it shows the value the tag actually holds;
                // floats are formatted by the same converter.
                if (tagVal.Type.Equals(EnumTagType.Float)) {
                    ExponentialToDoubleConverter convertVal = new ExponentialToDoubleConverter();
                    n.value = convertVal.Convert(tagVal.ValueReal, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                } else {
                    n.value = (string)tagVal.ValueScript;
                }

            } catch (Exception ex) {
                // Any failure in lookup or conversion is logged as an error, and n.value is not
                // updated.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher,
                    "Data Watcher Update Value changed -- ", ex);
            } finally {
                Kernel.Tag.TagProperty.GetEngineNameEvent -= new TagProperty.GetEngineName(GetEngineInfo);
            }

        }

        #endregion Value Set

        /// <summary>
        /// Builds the EngineInfo from tagEngine on the first call and returns the cached engineInfo
        /// on later calls.
        /// </summary>
        private EngineInfo GetEngineInfo() {
            if (engineInfo != null)
                return engineInfo;

            engineInfo = new EngineInfo(tagEngine);
            return engineInfo;
        }

        /// <summary>
        /// Each non-root node puts its row's tagName in front of tagFullName and recurses to its
        /// parent; at the root the field is set to the root row's tagName if it has one, and the
        /// field is returned.
        /// </summary>
        private string BuildFullTagName(TreeNode node) {
            if (node.Parent != null) {
                tagFullName = ((RowStruct)node.Tag).tagName + tagFullName;

                BuildFullTagName(node.Parent);
            } else {
                if (node.Tag != null)
                    tagFullName = ((RowStruct)node.Tag).tagName;
            }

            return tagFullName;
        }
    }
}
