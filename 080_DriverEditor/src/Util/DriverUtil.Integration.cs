using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using OPCUAClientEditor;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TagIntegrationItem = Kernel.Helpers.Drivers.TagIntegrationItem;

namespace DriverEditor.Util
{
    // The server side of the drivers service's tag integration calls (DriversClientHelper.GetOpcUaTagIntegrationContext,
    // TagIntegration with parent tags and data types, OpcUaTagIntegration), over the driver documents and TagManager.
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// The OPC UA client document's connection: Status 0, or 3 when the document is not found (SVDrivers.BrowseItem
        /// reads these codes).
        /// </summary>
        public static OpcUaTagIntegrationContext GetOpcUaTagIntegrationContext(string docName, string type)
        {
            if (GetAbstractDriverDocument(docName, type) is not OPCUADocument doc)
                return new OpcUaTagIntegrationContext { Status = 3 };
            return new OpcUaTagIntegrationContext
            {
                Status = 0,
                DocumentName = doc.Name,
                DocumentPath = doc.Path,
                DocumentGroup = Paths.GetDocumentFullNameFromPath(doc.Path, Paths.OPCUAClientPath, Path.GetExtension(doc.Path).TrimStart('.')),
                Target = doc.Target,
                Port = doc.Port,
                ServerName = doc.ServerName,
                IsAnonymous = doc.IsAnonymous,
                Username = doc.Username,
                Password = doc.Password,
                SecurityMode = doc.SecurityMode,
                SecurityPolicy = doc.SecurityPolicy
            };
        }

        /// <summary>
        /// Creates the data types, then the parent tags and the tags on the driver document (TagIntegration's codes in
        /// Status); the data types are kept only when the tags were made.
        /// </summary>
        public static TagIntegrationApplyResult TagIntegration(string tagDocument, List<TagIntegrationItem> tags, string driverPath,
            string driverName, string driverType, List<TagIntegrationItem> parentTags, List<TagIntegrationDataTypeDefinition> dataTypeDefinitions)
        {
            return Integrate(tagDocument, tags, parentTags, dataTypeDefinitions, items => TagIntegration(tagDocument, items, driverPath));
        }

        /// <summary>
        /// As TagIntegration, for the nodes of an OPC UA client document: each tag's communication names the document
        /// and the node (Item), as the OPC UA client engine reads it.
        /// </summary>
        public static TagIntegrationApplyResult OpcUaTagIntegration(string tagDocument, List<TagIntegrationOpcUaItem> tags, string documentPath,
            string documentName, string documentType, List<TagIntegrationOpcUaItem> parentTags, List<TagIntegrationDataTypeDefinition> dataTypeDefinitions)
        {
            string group = Paths.GetDocumentFullNameFromPath(documentPath, Paths.OPCUAClientPath, Path.GetExtension(documentPath).TrimStart('.'));
            return Integrate(tagDocument, tags.Where(t => t.Selected).Cast<TagIntegrationItem>().ToList(),
                parentTags?.Cast<TagIntegrationItem>().ToList(), dataTypeDefinitions, items =>
                {
                    var mg = TagManager.GetManager(tagDocument, false);
                    if (mg == null)
                        return 5;
                    foreach (TagIntegrationOpcUaItem item in items)
                    {
                        string error = "";
                        if (TagManager.GetRuntimeTagFromTagName(item.TagName) == null
                            && !TagManager.SaveNewTag(item.TagName, item.TagType, tagDocument.ToUpper(), 0, 0, 0, 0, false, ref error))
                            continue;
                        if (TagManager.GetRuntimeTagFromTagName(item.TagName) is ITag tag)
                        {
                            ICommURI commUri = new CommURI("");
                            commUri.Server = ServerType.OpcUA.ToString();
                            commUri.Group = group;
                            commUri.Item = item.Item;
                            tag.Comm.Value = commUri.Uri;
                        }
                    }
                    return 0;
                });
        }

        private static TagIntegrationApplyResult Integrate(string tagDocument, List<TagIntegrationItem> tags, List<TagIntegrationItem> parentTags,
            List<TagIntegrationDataTypeDefinition> dataTypeDefinitions, System.Func<List<TagIntegrationItem>, int> create)
        {
            parentTags ??= new List<TagIntegrationItem>();
            var result = new TagIntegrationApplyResult();
            var types = TagIntegrationDataTypeCompatibility.Reconcile(dataTypeDefinitions ?? new List<TagIntegrationDataTypeDefinition>());
            bool Exists(TagIntegrationItem item) => TagManager.GetRuntimeTagFromTagName(item.TagName) != null;
            var newParents = parentTags.Where(t => !Exists(t)).ToList();
            var newTags = tags.Where(t => !Exists(t)).ToList();

            result.Status = create(parentTags.Concat(tags).ToList());
            if (result.Status != 0 && result.Status != 6)
            {
                types.Rollback();
                return result;
            }
            types.Commit();
            result.CreatedDataTypes = types.CreatedDataTypes.Count;
            result.CreatedParentTags = newParents.Count(Exists);
            result.CreatedTags = newTags.Count(Exists);
            result.UpdatedCommunications = parentTags.Concat(tags).Count(Exists);
            return result;
        }
    }
}
