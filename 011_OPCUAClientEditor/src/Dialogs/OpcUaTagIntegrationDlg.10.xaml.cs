/*
 * Runs the OPC UA tag import behind the dialog's Import button and gives the counting helpers it
 * uses. RunImport reads the selected simple items and struct rows, prepares and resolves them, and
 * checks the tag licence against the number of tags not yet in the runtime. It then ensures the
 * data types exist, keeps only the needed array parent tags, and builds the final list by adding
 * each struct's tags. That list replaces the grid's Tags collection. Each stage is timed and
 * written through LogError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using ConfigSuite.Internationalization;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using WPFHelpers.Dialogs;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private void OnImportClicked(object e, RoutedEventArgs k)
        {
            // The dialog result is set and the client disconnected only after a successful import,
            // so a failed or cancelled import leaves the dialog open.
            if (!RunImport(false))
                return;

            DialogResult = true;
            DisconnectClient();
        }

        /// <summary>
        /// Returns false at each early exit (no document, licence refusal, data-type failure,
        /// exception), so the caller can tell success from stopping.
        /// </summary>
        private bool RunImport(bool e = false)
        {
            ImportContext context = new ImportContext();
            context.AllSelected = e;
            // Times the whole run; the finally block logs it even on an early return.
            Stopwatch o = Stopwatch.StartNew();
            LogError("import-start suppressCheck=" + context.AllSelected.ToString());
            try
            {
                if (cbDocuments.SelectedItem == null)
                {
                    CustomMessageBox.Show("Select a tags document before importing.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                TagsDocument = cbDocuments.SelectedItem.ToString();

                Stopwatch t = Stopwatch.StartNew();
                List<TagIntegrationOpcUaItem> s = Tags.Where(context.IsItemSelected).ToList();
                List<StructImportRow> sRows = StructImports.Where(context.IsRowSelected).ToList();
                PrepareSimpleTags(s);
                LogError("stage=collect simpleRows=" + s.Count + " structRows=" + sRows.Count + " elapsedMs=" + t.ElapsedMilliseconds);

                t.Restart();
                ResolveRowsByName(sRows);
                ApplyImportRows(sRows);
                LogError("stage=prepare-effective elapsedMs=" + t.ElapsedMilliseconds);

                // Asks for confirmation only when the licence cannot cover the missing tags;
                // answering Yes goes on with the import anyway.
                if (!Kernel.ProjectInfo.LicenseInfo.CanCreateNewTag(CountMissingTags(s, sRows)) &&
                    CustomMessageBox.Show(StringTable.TagIntegrationDlg_TagLimitWarning, StringTable.TagIntegrationDlg_TagLimitTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    return false;

                t.Restart();
                // Data types are handled before any tag is built; returning false here leaves
                // ParentTags and Tags as they were.
                if (!ImportDataTypes(sRows))
                    return false;
                LogError("stage=ensure-datatypes elapsedMs=" + t.ElapsedMilliseconds);

                // Must run before ParentTags.Clear, because it filters the current ParentTags.
                List<TagIntegrationOpcUaItem> u = SelectParentTagsByName(s);
                ParentTags.Clear();
                ParentTags.AddRange(u);

                // A separate list, so struct tags can be added without changing the selected list
                // s.
                List<TagIntegrationOpcUaItem> y = new List<TagIntegrationOpcUaItem>();
                foreach (TagIntegrationOpcUaItem fk in s)
                    y.Add(fk);

                t.Restart();
                foreach (StructImportRow nk in sRows)
                {
                    AddStructureTag(nk);
                    AddStructLeafTags(nk, y);
                }
                LogError("stage=build-final-tags parentTags=" + ParentTags.Count + " finalTags=" + y.Count + " elapsedMs=" + t.ElapsedMilliseconds);

                t.Restart();
                // The grid ends up with only the final imported set: the selected simple items
                // followed by each struct row's tags.
                Tags.Clear();
                foreach (TagIntegrationOpcUaItem pk in y)
                    Tags.Add(pk);
                LogError("stage=replace-grid-tags elapsedMs=" + t.ElapsedMilliseconds);

                return true;
            }
            catch (Exception xk)
            {
                // Any exception is logged in full, shown to the user, and turned into a false
                // result.
                LogError("import-exception " + xk?.ToString());
                CustomMessageBox.Show("OPC UA import failed: " + xk.Message, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            finally
            {
                o.Stop();
                LogError("import-end elapsedMs=" + o.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Collects distinct names case-insensitively and counts those that have no runtime tag or
        /// only a dummy one. Structured members are skipped. Array elements count once under their
        /// parent array name, so elements 0 and 1 of one array add a single name. Each struct row
        /// adds its instance tag name.
        /// </summary>
        private int CountMissingTags(IEnumerable<TagIntegrationOpcUaItem> e, IEnumerable<StructImportRow> k)
        {
            HashSet<string> o = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (TagIntegrationOpcUaItem v in e)
            {
                if (v == null || IsStructuredMember(v))
                    continue;
                if(IsArrayElement(v))
                {
                    string m = GetParentArrayTagName(v);
                    if (!string.IsNullOrEmpty(m))
                        o.Add(m);
                }
                else
                    o.Add(v.TagName);
            }

            foreach (StructImportRow y in k)
            {
                if (y == null)
                    continue;
                o.Add(y.InstanceTagName);
            }

            int gk = 0;
            foreach (string s in o)
            {
                ITypeString u = TagManager.GetRuntimeTagFromTagName(s);
                if (u == null || TagManager.IsDummyTag(u))
                    gk++;
            }

            return gk;
        }

        /// <summary>
        /// Keeps the ParentTags entries whose name is the parent of a selected array element,
        /// keeping the first entry for each name, compared case-insensitively.
        /// </summary>
        private List<TagIntegrationOpcUaItem> SelectParentTagsByName(IEnumerable<TagIntegrationOpcUaItem> e)
        {
            HashSet<string> k = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (TagIntegrationOpcUaItem v in e ?? Enumerable.Empty<TagIntegrationOpcUaItem>())
            {
                if (v == null || !IsArrayElement(v))
                    continue;
                string m = GetParentArrayTagName(v);
                if (!string.IsNullOrEmpty(m))
                    k.Add(m);
            }

            List<TagIntegrationOpcUaItem> o = new List<TagIntegrationOpcUaItem>();
            foreach (TagIntegrationOpcUaItem v in ParentTags)
            {
                if (v == null || !k.Contains(v.TagName) || o.Any(m => string.Equals(m.TagName, v.TagName, StringComparison.OrdinalIgnoreCase)))
                    continue;
                o.Add(v);
            }

            return o;
        }

        /// <summary>
        /// Each non-null simple item adds one to the start index and its quantity to the column
        /// count. Each struct row adds one to the end index and the page size, its tag count to the
        /// column count, and its member count to the row count. The total count is the number of
        /// distinct type names collected.
        /// </summary>
        private ImportTally BuildEffectiveTags(IEnumerable<TagIntegrationOpcUaItem> e, IEnumerable<StructImportRow> k)
        {
            ImportTally o = new ImportTally();
            HashSet<string> t = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (TagIntegrationOpcUaItem v in e ?? Enumerable.Empty<TagIntegrationOpcUaItem>())
            {
                if (v == null)
                    continue;

                o.SetStartIndex(o.GetStartIndex() + 1);
                o.SetColumnCount(o.GetColumnCount() + GetTagQuantity(v));
            }

            foreach (StructImportRow v in k ?? Enumerable.Empty<StructImportRow>())
            {
                if (v == null)
                    continue;

                o.SetEndIndex(o.GetEndIndex() + 1);
                o.SetPageSize(o.GetPageSize() + 1);

                StructDefinition m = v.ResolveDataTypeDefinition();
                o.SetColumnCount(o.GetColumnCount() + CalculateTagCount(m));
                o.SetRowCount(o.GetRowCount() + CountAllMembers(m));
                CollectTypeNames(m, t);
            }

            o.SetTotalCount(t.Count);
            return o;
        }

        private int GetTagQuantity(TagIntegrationOpcUaItem e)
        {
            if (e == null)
                return 0;

            // A Quantity of "5" gives 5, while "0" or a negative value gives 1 through Math.Max. A
            // missing Comm, a missing key or a non-numeric value falls through to 1.
            if (e.Comm != null && e.Comm.TryGetValue("Quantity", out string k) && int.TryParse(k, out int t))
                return Math.Max(t, 1);

            return 1;
        }
    }
}
