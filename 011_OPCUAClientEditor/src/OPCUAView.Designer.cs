#pragma warning disable CS1591
#pragma warning disable CS0108
#pragma warning disable CS0114
#pragma warning disable CS0169

namespace OPCUAClientEditor
{
    
    
    /// <summary>
    /// OPCUAView
    /// </summary>
    public partial class OPCUAView : global::System.Windows.Controls.Grid, global::Editors.ICommunicationView, global::System.ComponentModel.INotifyPropertyChanged, global::System.Windows.Markup.IComponentConnector
    {
        private void TagIntegration()
        {
            bool? flag;
            OPCUAClientEditor.Dialogs.OpcUaTagIntegrationDlg opcUaTagIntegrationDlg;
            string endpoint;
            Editors.IViewContainer viewContainer;
            bool compoundStarted = false;
            opcUaTagIntegrationDlg = new OPCUAClientEditor.Dialogs.OpcUaTagIntegrationDlg(System.Linq.Enumerable.ToList<Editors.Controls.TagsListItem>(this.TGrid.oTagsList));
            endpoint = string.Concat(this.m_OPCUADocument.Target, ":", this.m_OPCUADocument.Port.ToString(), string.IsNullOrEmpty(this.m_OPCUADocument.ServerName) ? "" : "/" + this.m_OPCUADocument.ServerName);
            opcUaTagIntegrationDlg.FillOpcUaInfo(endpoint, this.m_OPCUADocument.IsAnonymous, this.m_OPCUADocument.Username, this.m_OPCUADocument.Password, this.m_OPCUADocument.SecurityMode, this.m_OPCUADocument.SecurityPolicy);
            flag = opcUaTagIntegrationDlg.ShowDialog();
            if (!flag.HasValue || !flag.Value)
            {
                return;
            }
            System.Collections.Generic.List<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem> list = System.Linq.Enumerable.ToList<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem>(opcUaTagIntegrationDlg.Tags);
            if (list == null)
            {
                return;
            }
            try
            {
                undoRedoHistory.BeginCompoundDo();
                compoundStarted = true;
                System.Collections.Generic.HashSet<string> strings = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
                foreach (Kernel.Helpers.Drivers.TagIntegrationOpcUaItem parentTag in opcUaTagIntegrationDlg.ParentTags)
                {
                    string parentName = this.SanitizeTagName(parentTag.TagName);
                    Kernel.Tag.ITypeString parentRuntimeTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(parentName);
                    if (parentRuntimeTag == null || Kernel.Tag.TagManager.IsDummyTag(parentRuntimeTag))
                    {
                        this.ResolveOpcUaTag(parentTag, opcUaTagIntegrationDlg.TagsDocument);
                        parentRuntimeTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(parentName);
                        if (parentRuntimeTag == null)
                        {
                            continue;
                        }
                    }
                    if (!Kernel.Tag.TagManager.IsDummyTag(parentRuntimeTag))
                    {
                        strings.Add(parentName);
                    }
                }
                foreach (Kernel.Helpers.Drivers.TagIntegrationOpcUaItem tag in list)
                {
                    bool isStructured = this.IsStructuredMember(tag);
                    bool isArrayElement = this.IsArrayElement(tag);
                    string lookupName = this.GetLookupTagName(tag, isStructured, isArrayElement);
                    if (isStructured && !this.IsTagPathResolvable(lookupName, strings))
                    {
                        continue;
                    }
                    Kernel.Tag.ITagComm tagComm = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(lookupName) as Kernel.Tag.ITagComm;
                    if (tagComm == null || Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)(tagComm as Kernel.Tag.ITag)))
                    {
                        tagComm = this.FindTagComm(lookupName);
                    }
                    if ((tagComm == null || Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)(tagComm as Kernel.Tag.ITag))) && isStructured)
                    {
                        tagComm = this.CreateStructureMemberTag(lookupName);
                    }
                    if (tagComm == null || Kernel.Tag.TagManager.IsDummyTag((Kernel.Tag.ITypeString)(tagComm as Kernel.Tag.ITag)))
                    {
                        if (isStructured || isArrayElement)
                        {
                            continue;
                        }
                        tagComm = this.ResolveOpcUaTag(tag, opcUaTagIntegrationDlg.TagsDocument);
                        if (tagComm == null)
                        {
                            continue;
                        }
                    }
                    this.UpdateTagListItem(lookupName, tag.Item);
                    this.m_OPCUADocument.IsDirty = true;
                }
                {
                    System.Windows.Window mainWindow;
                    System.Windows.Application application = System.Windows.Application.Current;
                    if (application == null)
                    {
                        mainWindow = null;
                    }
                    else
                    {
                        mainWindow = application.MainWindow;
                    }

                    viewContainer = mainWindow as Editors.IViewContainer;
                }
                if (viewContainer != null)
                {
                    viewContainer.UpdateNumberOfTags();
                }
                this.TGrid.RemoveEmptyTags();
                this.TGrid.TryAddNewItem();
            }
            catch (System.Exception exception2)
            {
                System.Windows.MessageBox.Show(string.Concat("OPC UA import failed while applying tags/worksheet: ", exception2.Message), "OPC UA Tag Integration", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
            finally
            {
                if (compoundStarted)
                {
                    try
                    {
                        undoRedoHistory.EndCompoundDo();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        private void CreateTagsDirectories(string e)
        {
            int i;
            string segment;
            if (string.IsNullOrEmpty(e))
            {
                return;
            }
            try
            {
                string[] strArrays = e.Split(System.IO.Path.DirectorySeparatorChar);
                string tagsPath = Kernel.Helpers.Paths.TagsPath;
                for (i = 0; i < strArrays.Length; i++)
                {
                    segment = strArrays[i];
                    tagsPath = System.IO.Path.Combine(tagsPath, segment);
                    if (!System.IO.Directory.Exists(tagsPath))
                    {
                        System.IO.Directory.CreateDirectory(tagsPath);
                    }
                }
            }
            catch (System.Exception exception)
            {
                System.Windows.MessageBox.Show(string.Concat("Could not create tag folders: ", exception.Message), "OPC UA Tag Integration", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }
    }
}

#pragma warning restore CS1591
#pragma warning restore CS0108
#pragma warning restore CS0114
#pragma warning restore CS0169
