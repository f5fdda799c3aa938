/*
 * Exposes the saved remote machine name, runs a refresh on the UI thread and rebuilds the
 * document's serialization item list from the tag manager. SerializeTagItems clears ItemsList and
 * refills it from three sources in order: plain tags, dynamic vectors, then dynamic members. An
 * entry is added only when its comm group equals the document name and its server is OpcHDA. For
 * that test the group is upper-cased and cut to its last path segment, and the document name is
 * upper-cased too, so the list ends up holding only items bound to this document.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Tag;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace OPCHDAClientEditor
{
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        public string SavedRemotePC
        {
            get
            {
                // Only an empty string falls back to localhost. Any other stored value, null
                // included, is returned unchanged.
                if (lastRemotePC == "")
                {
                    return "localhost";
                }
                return lastRemotePC;
            }
        }

        private void RefreshOnUiThread(string remotePc)
        {
            // Dispatcher.Invoke runs RaiseRefresh synchronously on the view's dispatcher thread,
            // so a background caller waits until the refresh finishes.
            Dispatcher.Invoke(new Action(RaiseRefresh));
        }

        private void SerializeTagItems()
        {
            // Snapshots of all tags, dynamic vectors and dynamic members are fetched first. The
            // two dynamic lists may be null and are then skipped below.
            IList<ITag> tagsList = TagManager.RetrieveAllTagsBeforeSerializing();
            IList<DynamicVector> dynamicVectorList = TagManager.RetrieveAllDynamicsTagsBeforeSerializing();
            IList<DynamicVector> dynamicMemberList = TagManager.RetrieveAllDynamicsMembersBeforeSerializing();

            ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList.Clear();

            foreach (ITag iTag in tagsList)
            {
                // The element at position 9 of the comm string split on '-' is the value that the
                // path and alias are checked against below.
                string itemElement = StringLine.GetElement(iTag.Comm.ValueString, 9, '-');
                // The alias is the text after the last '/', so "Area/Pump1" gives "Pump1". With no
                // '/', LastIndexOf returns -1, so nothing is removed.
                string itemAlias = iTag.Name.ValueString.Remove(0, iTag.Name.ValueString.LastIndexOf('/') + 1);
                // When the partial path is null or empty, the tag's AtomicName serves as its path.
                string itemPath = string.IsNullOrEmpty(Paths.GetParcialPath(iTag.Name.ValueString))
                    ? ((ITypeString)iTag).AtomicName
                    : Paths.GetParcialPath(iTag.Name.ValueString);

                String tagGroup = iTag.CommUri.Group.ToUpper();
                //get only the file name without the complete path
                if (tagGroup.Contains("\\"))
                {
                    // Keeps only the text after the last '\' or '/', so "C:\Proj\PLANT.HDA" gives
                    // "PLANT.HDA". A group with neither a backslash nor "//" is compared whole.
                    tagGroup = tagGroup.Split(new char[] { '\\', '/' })[tagGroup.Split(new char[] { '\\', '/' }).Length - 1];
                }
                else if (tagGroup.Contains("//"))
                {
                    tagGroup = tagGroup.Split(new char[] { '\\', '/' })[tagGroup.Split(new char[] { '\\', '/' }).Length - 1];

                }

                if ((Document.FullNameDocument.ToUpper() == tagGroup && (ServerType.OpcHDA.ToString() == iTag.CommUri.Server)))
                {
                    // A tag matches when its path equals the element, or when an element
                    // containing a dot equals the alias. Both comparisons ignore case.
                    if (itemPath.Equals(itemElement, StringComparison.CurrentCultureIgnoreCase)
                        || (itemElement.Contains(".") && itemAlias.Equals(itemElement, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // Dotted elements are stored under the alias, and all others under the
                        // atomic name.
                        string itemNameComplete = itemElement.Contains(".") ? itemAlias : ((ITypeString)iTag).AtomicName;

                        OPCHDAItemProperties tagProperty
                            = new OPCHDAItemProperties(
                                iTag.Comm.ValueString,
                                itemNameComplete);

                        ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList.Add(tagProperty);
                    }
                }
            }

            if (dynamicVectorList != null)
            {
                foreach (DynamicVector iVector in dynamicVectorList)
                {
                    String vectorGroup = iVector.CommUri.Group.ToUpper();
                    //Get only the file name without the complete path
                    if (vectorGroup.Contains("\\"))
                    {
                        vectorGroup = vectorGroup.Split(new char[] { '\\', '/' })[vectorGroup.Split(new char[] { '\\', '/' }).Length - 1];
                    }
                    else if (vectorGroup.Contains("//"))
                    {
                        vectorGroup = vectorGroup.Split(new char[] { '\\', '/' })[vectorGroup.Split(new char[] { '\\', '/' }).Length - 1];

                    }

                    if ((Document.FullNameDocument.ToUpper() == vectorGroup) && (ServerType.OpcHDA.ToString() == iVector.CommUri.Server))
                    {
                        // Vectors are stored with their raw Comm value and their atomic name.
                        OPCHDAItemProperties tagWithoutIOTag = new OPCHDAItemProperties(iVector.Comm, ((AbstractTypeString)iVector).AtomicName);
                        ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList.Add(tagWithoutIOTag);
                    }
                }
            }

            if (dynamicMemberList != null)
            {
                foreach (DynamicVector iMember in dynamicMemberList)
                {
                    String memberGroup = iMember.CommUri.Group.ToUpper();
                    //Get only the file name without the complete path
                    if (memberGroup.Contains("\\"))
                    {
                        memberGroup = memberGroup.Split(new char[] { '\\', '/' })[memberGroup.Split(new char[] { '\\', '/' }).Length - 1];
                    }
                    else if (memberGroup.Contains("//"))
                    {
                        memberGroup = memberGroup.Split(new char[] { '\\', '/' })[memberGroup.Split(new char[] { '\\', '/' }).Length - 1];

                    }

                    if ((Document.FullNameDocument.ToUpper() == memberGroup) && (ServerType.OpcHDA.ToString() == iMember.CommUri.Server))
                    {
                        // Members take their full vector name from the tag manager instead of the
                        // atomic name used for vectors.
                        String name = TagManager.GetVectorFullName(iMember);
                        OPCHDAItemProperties tagWithIOTag = new OPCHDAItemProperties(iMember.Comm, name);
                        ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList.Add(tagWithIOTag);
                    }
                }
            }
        }
    }
}
