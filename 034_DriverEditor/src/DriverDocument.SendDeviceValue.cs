/*
 * Pushes this document's property list to other driver documents. Each .drv file under Folder, at
 * any depth, is opened through Editor, synchronized and saved. Then each driver open on this
 * document's channel is synchronized in memory only. Synchronizing copies values by name, skips
 * worksheet properties, appends clones of absent properties and keeps a clean target marked clean.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DriverEditor.Objects.Properties;
using Editors;

namespace DriverEditor
{
   public partial class DriverDocument
   {
      public void SendDeviceValue()
      {
         string[] files = Directory.GetFiles(Folder, "*.drv", SearchOption.AllDirectories);
         for (int i = 0; i < files.Length; i++)
         {
            string fileName = files[i];
            if (Editor != null)
            {
               DriverDocument driverDocument = Editor.CreateDocument((fileName)) as DriverDocument;
               if (driverDocument != null)
               {
                  SyncProperties(driverDocument, true);
               }
            }
         }

         var openDocuments = Editor?.Container?.GetChannelDriversOpened(GetChannelName(true));
         if (openDocuments != null)
         {
            foreach (var openDocument in openDocuments)
            {
               if (openDocument != null)
               {
                  DriverDocument openDriverDocument = openDocument.Document as DriverDocument;
                  if (openDriverDocument != null)
                  {
                     SyncProperties(openDriverDocument, false);
                  }
               }
            }
         }
      }

      private void SyncProperties(DriverDocument driverToLoad, bool update)
      {
         if (driverToLoad == null)
         {
            return;
         }

         if (driverToLoad.PropsDocument == null)
         {
            driverToLoad.PropsDocument = new List<DriverDocumentProperty>();
         }

         // SequenceEqual compares elements in order with Equals. When it finds equal lists, the
         // target is neither modified nor saved.
         if (PropsDocument.SequenceEqual(driverToLoad.PropsDocument))
         {
            return;
         }

         // Captured before any edits, so that a target that was clean can be marked clean again at
         // the end.
         bool isDirty = driverToLoad.IsDirty;

         for (int i = 0; i < driverToLoad.PropsDocument.Count; i++)
         {
            var docProp = driverToLoad.PropsDocument[i];
            // Properties named in WorksheetProps keep the target's own values.
            if (WorksheetProps.Contains(docProp.Name))
            {
               continue;
            }

            var sameName = PropsDocument.FirstOrDefault(p => p.Name == docProp.Name);
            if (sameName != null)
            {
               // Copies in place, so the target keeps its order. Only the first source property
               // with that name is used.
               driverToLoad.PropsDocument[i].Copy(sameName);
            }
         }

         // Missing properties are added whenever the target lacks any property name of this document.
         if (PropsDocument.Any(p => !driverToLoad.PropsDocument.Any(existing => existing.Name == p.Name)))
         {
            List<DriverDocumentProperty> toFill = PropsDocument.Where(p => !driverToLoad.PropsDocument.Any(existing => existing.Name == p.Name)).ToList();

            foreach (var p in toFill)
            {
               // Clones, so the target never holds the same instances as this document.
               driverToLoad.PropsDocument.Add(p.Clone());
            }
         }

         // Only the documents loaded from files pass true. Open documents are changed but not
         // saved here.
         if (update)
         {
            // The flag is raised only for the duration of Save.
            driverToLoad.IsUpdatingDeviceInfo = true;
            driverToLoad.Save();
            driverToLoad.IsUpdatingDeviceInfo = false;
         }

         if (!isDirty)
         {
            driverToLoad.IsDirty = false;
         }
      }
   }
}
