/*
 * Binds a tag to a grid row's communication address. It builds a new address from two grid fields
 * and the row's item, copies its parts onto the tag, and records the tag and its manager in
 * collections kept by the grid.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows.Threading;
using WPFHelpers.Controls;
using ConfigSuite.Internationalization;
using Editors.Controls;
using Kernel;
using Kernel.Tag;
using Kernel.Helpers;
using LibUA.Core;

namespace Editors.Controls
{
  public partial class TagsGrid
  {
    void InjectTag(TagsListItem aTagsListItem, ITag aTag, TagManager aTagManager)
    {
      ICommURI xCommURI;
      TagsListErrorItem xTagsListErrorItem;

      VT2964kO6tD(aTagsListItem, aTag);
      // When gps96gQqpQR returns true, an error entry is queued in oYT96QUg36G with the tag's
      // atomic name marked as new, but injection still goes on.
      if (gps96gQqpQR(aTagsListItem, aTag))
      {
        xTagsListErrorItem = new TagsListErrorItem();
        xTagsListErrorItem.Tag = new TagsListItem() { Tag = ((ITypeString)aTag).AtomicName, Action = TGAction.New };
        xTagsListErrorItem.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, aTagsListItem.Tag);
        oYT96QUg36G.Add(xTagsListErrorItem);
      }

      // The tag's URI is reset before server, group and item are assigned; the temporary address
      // is disposed by the using block.
      using (CommURI xEmptyCommURI = new CommURI(""))
      {
        aTag.CommUri.Uri = ((ICommURI)xEmptyCommURI).Uri;
      }

      xCommURI = GenerateCommURI(aTagsListItem);
      aTag.CommUri.Server = xCommURI.Server;
      aTag.CommUri.Group = xCommURI.Group;
      aTag.CommUri.Item = xCommURI.Item;
      // The generated address is disposed right after its parts are copied, so the caller of
      // GenerateCommURI owns its disposal.
      aTag.Comm.Value = xCommURI.Uri;
      ((IDisposable)xCommURI).Dispose();

      // These checks keep each manager name and each tag at most once, so injecting the same tag
      // twice adds no duplicates.
      if (!Gka96RrmBwe.ContainsKey(aTagManager.Name))
        Gka96RrmBwe.Add(aTagManager.Name, aTagManager);
      if (!IaH96AlaIWE.Contains((ITypeString)aTag))
        IaH96AlaIWE.Add((ITypeString)aTag);
    }

    /// <summary>
    /// The result depends on the values of xNR968m8DF6 and tpt96loJTAD at the time of the call, and
    /// the caller must dispose it.
    /// </summary>
    ICommURI GenerateCommURI(TagsListItem aTagsListItem)
    {
      ICommURI xCommURI;
      xCommURI = new CommURI("");
      xCommURI.Server = xNR968m8DF6;
      xCommURI.Group = tpt96loJTAD;
      xCommURI.Item = aTagsListItem.Item;

      return xCommURI;
    }
  }
}
