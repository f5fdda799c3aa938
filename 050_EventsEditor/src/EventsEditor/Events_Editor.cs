using Editors;
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Schema;
using WPFHelpers;
using System.Runtime;
using System.Windows.Controls.Primitives;
using Kernel;
using ConfigSuite;
using System.Diagnostics;
using ConfigSuite.Internationalization;
using ConfigSuite.Configuration;

namespace EventsEditor
{
   public class Events_Editor : AbstractEditor
   {
      public Events_Editor() : base(new EventsDocumentFactory(), new ViewFactories.EventsViewFactory())
      {
      }

      public override BitmapImage DocumentIcon  { get { return WPFHelpers.Res.LoadBmpPackedImage(@"\Icons\docEvent.ico", "EventsEditor"); } }
      public override BitmapImage EditorIcon    { get { return WPFHelpers.Res.LoadBmpPackedImage(@"\Icons\EventEditor.ico", "EventsEditor"); } }
      public override String Name { get { return StringTable.EventsEditor_Name; } }
      public override String Extention { get { return @"events"; } }
      public override String DocDirectory { get { return @"Events"; } }
      public override Boolean IncludeInLogicalTree { get { return true; } }
      public override ELogicalTreeOrder getLogicalTreeOrder { get { return ELogicalTreeOrder.AfterApplication; } }
      public override Boolean IncludeDocsInLogicalTree { get { return true; } }
      public override Uri DocumentIconUri { get { return Res.GetBmpPackedImageUri(@"\Icons\docEvent.ico", "EventsEditor"); } }
      public override Uri EditorIconUri { get { return Res.GetBmpPackedImageUri(@"\Icons\EventEditor.ico", "EventsEditor"); } }
      public override bool CheckVersion()
      {
         // True when the stored configuration version compares below the file version that
         // FileVersionInfo reads from the running assembly's file on disk.
         return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
      }
      public override void UpgradeVersion()
      {
         // The base upgrade runs first, and the events migration below only runs when the stored
         // version compares below "0.16".
         base.UpgradeVersion();
         int Comparison = ConfigSuite.Configuration.Version.CompareVersion("0.16");
         if (Comparison < 0)
         {
            try
            {
               // A null or empty result skips the loop, so nothing is rebuilt or reported.
               IList<IDocument> ContinuationEvents = LoadAllDocuments();
               if (ContinuationEvents != null && ContinuationEvents.Count > 0)
                  foreach (IDocument Document in ContinuationEvents)
                  {
                     Document.BuildDll(false);
                     // Each document is reported as migrated only after its own rebuild returns,
                     // so an exception from one document stops the loop, leaving the later ones
                     // unrebuilt and unreported, and reaches the caller.
                     base.OnUpdateMigratingDocument(Document.FullNameDocument);
                  }
            }
            catch (Exception)
            {
               throw;
            }
         }
      }
   }

   public class ItemAllocator<T> : IItemAllocator where T : class
   {
      /// <summary>
      /// Static fields are per closed generic type, so every ItemAllocator of the same T shares
      /// this one factory.
      /// </summary>
      static EventFactory SFactory = new EventFactory();
      private T App_data;
      public ItemAllocator() { }
      /// <summary>
      /// If data is not a T, App_data stays null, and reading or setting EventType then throws.
      /// </summary>
      public ItemAllocator(Object data) { if (data is T) App_data = data as T; }
      private String ICEnable; private String Enable { get { return ICEnable; } set { ICEnable = value; } }
      /// <summary>
      /// The setter reads the current type first and only builds a new event when the name differs
      /// by String.Compare, so setting the same type keeps the existing object; the cast throws if
      /// the factory's result is not a T.
      /// </summary>
      public String EventType { get { return ((ITypeString)App_data).StringType; } set { if(String.Compare(this.EventType, value)!=0) App_data = (T)SFactory.Create(value); } }
      /// <summary>
      /// After EventType changes, this returns the newly created object rather than the one passed
      /// in.
      /// </summary>
      public Object Selected { get { return App_data; } }
   }
}
