/*
 * Exposes project settings as static properties over CurrentProjectSetting, covering the web
 * viewer, server redundancy, display resolution, storage and event history. Every getter falls
 * back to a fixed default when no setting object is loaded, so callers can read values before a
 * project is opened. Most setters compare the incoming value with the stored one and return early
 * on a match, then write it and call saveProjectSettings, so unchanged assignments cause no save.
 * Only TimeoutWebViewer, IsWebEnabled and StartLocalViewer check for a missing setting object
 * first; the other setters dereference CurrentProjectSetting directly and need a loaded project.
 */
using System.Collections.Generic;


namespace ConfigSuite.ProjectSettings
{
   public abstract partial class ProjectSettingsHandler
   {
      public static int TimeoutWebViewer
      {
         // Yields 60 when no setting object is loaded.
         get =>
            CurrentProjectSetting?.TimeoutWebViewer ??
            60;

         set
         {
            // Without a loaded setting the assignment is dropped silently instead of throwing.
            if (CurrentProjectSetting == null)
               return;
            if (value == CurrentProjectSetting.TimeoutWebViewer)
               return;

            CurrentProjectSetting.TimeoutWebViewer = value;

            saveProjectSettings();
         }
      }

      public static bool IsWebEnabled
      {
         // The stored flag is the inverse (ServerDisableWeb), and a null flag counts as not
         // disabled, so web is reported enabled both with no project and with an unset flag.
         get =>
            CurrentProjectSetting == null
               ? true
               : !(CurrentProjectSetting.ServerDisableWeb ?? false);

         set
         {
            if (CurrentProjectSetting == null)
               return;
            // Compares in disabled-space: assigning true while ServerDisableWeb is null gives
            // !true == false, which matches null ?? false, so it returns and the flag stays null;
            // assigning false gives true != false and falls through.
            if (!value == (CurrentProjectSetting.ServerDisableWeb ?? false))
               return;

            // Turns the requested enabled state into the disabled flag that is actually stored, so
            // value is true here exactly when web is being switched off.
            value = !value;

            CurrentProjectSetting.ServerDisableWeb = value;

            saveProjectSettings();
         }
      }

      public static int? ServiceType
      {
         // Returns 0 with no project, but a loaded project can still yield null because ServerType
         // is read through unchanged.
         get => CurrentProjectSetting == null ? 0 : CurrentProjectSetting.ServerType;

         set
         {
            // Lifted nullable comparison: null equals null, so re-assigning an unset type does not
            // trigger a save.
            if (value == CurrentProjectSetting.ServerType)
               return;

            CurrentProjectSetting.ServerType = value;

            saveProjectSettings();
         }
      }

      public static bool? IsLocalTagServer
      {
         // Like ServiceType, the true default applies only when no project is loaded; a loaded
         // project may return null.
         get =>
            CurrentProjectSetting == null ? true : CurrentProjectSetting.IsLocalTagServer;
         
         set
         {
            if (value == CurrentProjectSetting.IsLocalTagServer)
               return;
            
            CurrentProjectSetting.IsLocalTagServer = value;
            
            saveProjectSettings();
         }
      }
      
      public static bool StartLocalViewer
      {
         // A null IsLocalViewerEnabled reads as true, the same as having no project.
         get =>
            CurrentProjectSetting?.IsLocalViewerEnabled ?? true;

         set
         {
            if (CurrentProjectSetting == null)
               return;
            // Applies the same null-as-true rule, so assigning true to an unset flag returns early
            // and leaves it null rather than writing true.
            if (value == (CurrentProjectSetting.IsLocalViewerEnabled ?? true))
               return;

            CurrentProjectSetting.IsLocalViewerEnabled = value;

            saveProjectSettings();
         }
      }

      public static bool IsAppRedundant
      {
         // No project means the application is treated as non-redundant.
         get =>
            CurrentProjectSetting == null
               ? false
               : CurrentProjectSetting.IsAppRedundant;

         set
         {
            if (value == CurrentProjectSetting.IsAppRedundant)
               return;

            CurrentProjectSetting.IsAppRedundant = value;

            saveProjectSettings();
         }
      }

      public static bool RedundancyWrongIps
      {
         get =>
            CurrentProjectSetting == null
               ? false
               : CurrentProjectSetting.RedundancyWrongIps;

         set
         {
            // Same change check as the other setters; with no project loaded this line
            // dereferences null.
            if (CurrentProjectSetting.RedundancyWrongIps == value)
               return;

            CurrentProjectSetting.RedundancyWrongIps = value;
         }
      }

      public static string Server1
      {
         // Missing project gives an empty string, not null, so callers can compare or display it
         // directly.
         get =>
            CurrentProjectSetting != null
               ? CurrentProjectSetting.Server1
               : "";

         set
         {
            if (value == CurrentProjectSetting.Server1)
               return;

            CurrentProjectSetting.Server1 = value;

            saveProjectSettings();
         }
      }

      public static string Server2
      {
         get =>
            CurrentProjectSetting != null
               ? CurrentProjectSetting.Server2
                 : "";

         set
         {
            if (value == CurrentProjectSetting.Server2)
               return;

            CurrentProjectSetting.Server2 = value;

            saveProjectSettings();
         }
      }

      public static int RedundancyPort
      {
         // Yields 90 when no setting object is loaded.
         get =>
            CurrentProjectSetting?.RedundancyPort ??
            90;

         set
         {
            if (value == CurrentProjectSetting.RedundancyPort)
               return;

            CurrentProjectSetting.RedundancyPort = value;

            saveProjectSettings();
         }
      }
      
      public static string DefaultMainServer
      {
         // An empty string here stands for no main server chosen while no project is loaded.
         get =>
            CurrentProjectSetting == null
               ? ""
               : CurrentProjectSetting.DefaultMainServer;

         set
         {
            if (CurrentProjectSetting.DefaultMainServer == value)
               return;

            CurrentProjectSetting.DefaultMainServer = value;

            saveProjectSettings();
         }
      }

      public static string Background
      {
         get =>
            CurrentProjectSetting != null
               ? CurrentProjectSetting.Background
               : "";

         set
         {
            if (value == CurrentProjectSetting.Background)
               return;

            CurrentProjectSetting.Background = value;

            saveProjectSettings();
         }
      }
      
      public static double ResolutionHeight
      {
         // Default 768 pairs with ResolutionWidth's 1024 to give 1024x768 when no project is
         // loaded.
         get =>
            CurrentProjectSetting == null
               ? 768d
               : CurrentProjectSetting.ResolutionHeight;

         set
         {
            // Exact double equality: only a bit-identical value skips the save.
            if (value == CurrentProjectSetting.ResolutionHeight)
               return;

            CurrentProjectSetting.ResolutionHeight = value;

            saveProjectSettings();
         }
      }
      
      public static double ResolutionWidth
      {
         get =>
            CurrentProjectSetting == null
               ? 1024d
               : CurrentProjectSetting.ResolutionWidth;

         set
         {
            if (value == CurrentProjectSetting.ResolutionWidth)
               return;

            CurrentProjectSetting.ResolutionWidth = value;

            saveProjectSettings();
         }
      }

      public static int SaveType
      {
         // 0 is the fallback save type with no project.
         get =>
            CurrentProjectSetting == null
               ? 0
               : CurrentProjectSetting.SaveType;

         set
         {
            if (value == CurrentProjectSetting.SaveType)
               return;

            CurrentProjectSetting.SaveType = value;

            saveProjectSettings();
         }
      }

      public static string DatabaseConnection
      {
         // Unlike the other string settings this returns null, not an empty string, when no
         // project is loaded.
         get =>
            CurrentProjectSetting?.DatabaseConnection;

         set
         {
            if (value == CurrentProjectSetting.DatabaseConnection)
               return;

            CurrentProjectSetting.DatabaseConnection = value;

            saveProjectSettings();
         }
      }


      public static bool ShowGrid
      {
         // The grid defaults to visible when no project is loaded.
         get =>
            CurrentProjectSetting == null
               ? true
               : CurrentProjectSetting.ShowGrid;

         set
         {
            if (value == CurrentProjectSetting.ShowGrid)
               return;

            CurrentProjectSetting.ShowGrid = value;
            saveProjectSettings();
         }
      }

      public static int? DaysToKeepEvents
      {
         // As with ServiceType, 0 only covers the missing-project case; a loaded project can still
         // return null.
         get =>
            CurrentProjectSetting == null
               ? 0
               : CurrentProjectSetting.DaysToKeepEvents;

         set
         {
            if (value == CurrentProjectSetting.DaysToKeepEvents)
               return;

            CurrentProjectSetting.DaysToKeepEvents = value;

            saveProjectSettings();
         }
      }

      public static bool NeverDeleteEventsHistory
      {
         // Reads the NeverDeleteEvents field under a longer public name.
         get =>
            CurrentProjectSetting == null
               ? false
               : CurrentProjectSetting.NeverDeleteEvents;

         set
         {
            if (value == CurrentProjectSetting.NeverDeleteEvents)
               return;

            CurrentProjectSetting.NeverDeleteEvents = value;

            saveProjectSettings();
         }
      }

      public static int FormattedEventsTs
      {
         // 0 is the fallback timestamp format when no project is loaded.
         get =>
            CurrentProjectSetting == null
               ? 0
               : CurrentProjectSetting.FormattedEventsTs;

         set
         {
            if (CurrentProjectSetting.FormattedEventsTs == value)
               return;

            CurrentProjectSetting.FormattedEventsTs = value;

            saveProjectSettings();
         }
      }

      public static List<string> ImportedNetControls
      {
         // With no project, every read returns a new empty list, so items added to it are kept
         // nowhere.
         get =>
            CurrentProjectSetting == null
               ? new List<string>()
               : CurrentProjectSetting.ImportedNetControl;

         set
         {
            // Reference check, not content check: assigning back the same list after editing it in
            // place returns here without saving, so only a different list instance is persisted.
            if (ReferenceEquals(value, CurrentProjectSetting.ImportedNetControl))
               return;

            CurrentProjectSetting.ImportedNetControl = value;

            saveProjectSettings();
         }
      }
      
      public static bool EventFallThroughObjects
      {
         // Events fall through objects by default when no project is loaded.
         get =>
            CurrentProjectSetting == null
               ? true
               : CurrentProjectSetting.EventFallThroughObjects;

         set
         {
            if (value == CurrentProjectSetting.EventFallThroughObjects)
               return;
            
            CurrentProjectSetting.EventFallThroughObjects = value;

            saveProjectSettings();
         }
      }

      public static bool SaveHTMLWithDocument
      {
         // HTML is not saved with the document by default when no project is loaded.
         get =>
            CurrentProjectSetting == null
               ? false
               : CurrentProjectSetting.SaveHTMLWithDocument;

         set
         {
            if (value == CurrentProjectSetting.SaveHTMLWithDocument)
               return;

            CurrentProjectSetting.SaveHTMLWithDocument = value;

            saveProjectSettings();
         }
      }
   }
}
