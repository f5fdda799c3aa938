/*
 * Binds an OPC HDA item's settings to a tag's communication address and queues the tag's manager
 * for saving. UpdateComm resolves the tag named by the item and writes an address built by
 * BuildCommUri into that tag, or into the dynamic vector it was found as when the manager returns
 * a dummy tag. The edited object goes into tagsToUpdateView and its manager into managersToSave;
 * both are shared with the rest of the partial class. RemoveComm runs last when the item carries
 * an OldTag.
 */
using System;
using System.Collections.Generic;
using Editors;
using OPCHDAClientEditor.OPCHDAKernel;
using Kernel.Tag;
using Kernel.Helpers;

namespace OPCHDAClientEditor
{

  /// <summary>
  /// Interaction logic for OPCHDAView.xaml
  /// </summary>
  public partial class OPCHDAView : ICommunicationView
  {
    /// <summary>
    /// Does nothing for an item without a tag; managersToSave is created on first use.
    /// </summary>
    public void UpdateComm(OPCHDAItemProperties oItem)
    {
      if ( string.IsNullOrEmpty( oItem.Tag ) )
        return;

      if ( managersToSave == null )
        managersToSave = new Dictionary<string, TagManager>( );

      // Only the first result of the enumerator is used, and the enumerator is disposed at the end
      // whether or not a tag was found.
      var tagEnum = new GeneralTagEnumerator( "@" + oItem.Tag, null );
      if ( tagEnum.MoveNext( ) )
      {
        TagManager mgr = TagManager.GetManagerFromTagName( tagEnum.Current.MainTag );
        if ( mgr != null )
        {
          try
          {
            // The manager is locked while its tags are read and rewritten.
            lock ( mgr )
            {
              ICommURI emptyUri = new CommURI( "" );
              var found = tagEnum.FindTag( tagEnum.Current );

              // A fixed one-dimensional vector named without an index is bound through its first
              // element, so "Level" becomes "Level[0]"; dynamic vectors keep their plain name.
              if ( found is Vector1Dim && !( found is DynamicVector ) && !oItem.Tag.EndsWith( "]" ) )
              {
                oItem.Tag = oItem.Tag + "[0]";
              }

              ITag tag = mgr.GetTag( oItem.Tag, false );

              // A dummy tag means the bind goes to the dynamic vector; if the found object is not
              // one, nothing is bound or queued here.
              if ( TagManager.IsDummyTag( (ITypeString) tag ) )
              {
                var vec = found as DynamicVector;
                if ( vec != null )
                {
                  // Element addresses are cleared so that only the vector itself carries an
                  // address.
                  if ( vec.getSample( ) is ITag )
                  {
                    for ( int i = 0; i < vec.Count; i++ )
                    {
                      ( (ITag) vec[i] ).Comm.Value = "";
                      ( (ITag) vec[i] ).CommUri.Uri = emptyUri.Uri;
                    }
                  }

                  ICommURI vecUri = BuildCommUri( oItem );
                  vec.CommUri.Server = vecUri.Server;
                  vec.CommUri.Group = vecUri.Group;
                  vec.CommUri.Item = vecUri.Item;
                  vec.Comm = vecUri.Uri;

                  if ( !managersToSave.ContainsKey( mgr.Name ) )
                  {
                    managersToSave.Add( mgr.Name, mgr );
                  }
                  tagsToUpdateView.Add( (ITypeString) vec, null );
                }
              }
              else
              {
                // For an indexed name such as "Vec[3]", the parent "Vec" is looked up and, if it
                // is a dynamic vector, its own address is cleared.
                if ( oItem.Tag.EndsWith( "]" ) )
                {
                  var oldtag = oItem.Tag.Substring( 0, oItem.Tag.LastIndexOf( "[" ) );
                  var parentEnum = new GeneralTagEnumerator( "@" + oldtag, null );
                  if ( parentEnum.MoveNext( ) )
                  {
                    ITypeString parent = parentEnum.FindTag( parentEnum.Current );
                    if ( parent is DynamicVector )
                    {
                      var parentVec = (DynamicVector) parent;
                      parentVec.Comm = "";
                      parentVec.CommUri.Uri = emptyUri.Uri;
                    }
                  }
                  parentEnum.Dispose( );
                }

                ICommURI tagUri = BuildCommUri( oItem );
                tag.CommUri.Server = tagUri.Server;
                tag.CommUri.Group = tagUri.Group;
                tag.CommUri.Item = tagUri.Item;
                tag.Comm.Value = tagUri.Uri;

                tagsToUpdateView.Add( (ITypeString) tag, null );
                if ( !managersToSave.ContainsKey( mgr.Name ) )
                {
                  managersToSave.Add( mgr.Name, mgr );
                }
              }

              ( (IDisposable) emptyUri ).Dispose( );

              // The old tag's binding is removed only after the new one has been written.
              if ( !string.IsNullOrEmpty( oItem.OldTag ) )
              {
                RemoveComm( oItem );
              }
            }
          }
          catch ( Exception ex )
          {
            // Logged and not rethrown, so one failing item does not stop the save of the others.
            Logger.Log( LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData( "OPCHDAView - UpdateComm -- ", ex, Document.FullNameDocument, ( (OPCHDADocument) Document ).GetEditorReference( ) ) );
          }
        }
      }
      tagEnum.Dispose( );
    }

    /// <summary>
    /// Builds the address: Server is the OPC HDA server type name, and Item is a '-'-separated line
    /// whose fields are placed by position, not by call order, which is why positions 12 and 13 are
    /// set between 2 and 3.
    /// </summary>
    private ICommURI BuildCommUri(OPCHDAItemProperties item)
    {
      ICommURI val = new HdaURI("");
      val.Server = ServerType.OpcHDA.ToString( );
      string group = m_OPCHDADocument.FullName;
      string line = "";
      // Drops everything up to the first slash, so "Proj/Hist/A" gives the group "Hist\A"; a name
      // with no slash, or one starting with a slash, is kept whole.
      int slashIndex = m_OPCHDADocument.FullName.IndexOf("/");
      if (slashIndex > 0)
        group = m_OPCHDADocument.FullName.Substring(slashIndex + 1);

      val.Group = group.Replace("/", @"\");

      line = StringLine.SetElement(line, 0, item.Item, '-');
      line = StringLine.SetElementInt(line, 1, item.StartTimeIndex, '-');
      line = StringLine.SetElementDateTime(line, 2, item.StartTimeDate, '-');
      line = StringLine.SetElement(line, 12, item.StartTime, '-');
      line = StringLine.SetElementInt(line, 3, item.EndTimeIndex, '-');
      line = StringLine.SetElementDateTime(line, 4, item.EndTimeDate, '-');
      line = StringLine.SetElement(line, 13, item.EndTime, '-');
      // Position 5 holds the value count for Raw items and the resample interval for every other
      // type.
      if (item.ItemType == "Raw")
        line = StringLine.SetElementInt(line, 5, item.NumValues, '-');
      else
        line = StringLine.SetElementInt(line, 5, item.ResampleInterval, '-');

      line = StringLine.SetElement(line, 6, item.Bounds, '-');
      line = StringLine.SetElement(line, 7, item.Sync, '-');
      line = StringLine.SetElement(line, 8, item.ItemType, '-');
      line = StringLine.SetElement(line, 9, item.Tag, '-');
      // Position 10 is "Visible" only when the document's action is Read.
      if (((OPCHDADocument)Document).contract.OPCHDASerialization.Action == "Read")
        line = StringLine.SetElement(line, 10, "Visible", '-');
      else
        line = StringLine.SetElement(line, 10, "Collapsed", '-');

      // With InsertReplace, position 11 is "False" when the tag names a dynamic vector; all other
      // cases write "True".
      if (((OPCHDADocument)Document).contract.OPCHDASerialization.Action == "InsertReplace")
      {
        line = ((TagManager.GetDynamicVector(item.Tag) == null) ? StringLine.SetElement(line, 11, "True", '-') : StringLine.SetElement(line, 11, "False", '-'));
      }
      else
      {
        line = StringLine.SetElement(line, 11, "True", '-');
      }

      val.Item = line;
      return val;
    }
  }
}
