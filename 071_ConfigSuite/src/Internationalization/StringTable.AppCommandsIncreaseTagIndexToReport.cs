namespace ConfigSuite.Internationalization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Shift tags index values.
        /// </summary>
        public static string AppCommands_IncreaseTagIndex_TooltipTitle {
            get {
                // The key literal must match an entry in the resource file character for
                // character. Renaming this property does not rename the key. A key that matches no
                // entry makes GetString return null rather than throw, so callers can receive null
                // here.
                return ResourceManager.GetString("AppCommands_IncreaseTagIndex_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial user.
        /// </summary>
        public static string AppCommands_InitialUser_Title {
            get {
                // The property does not store the looked-up text. Each read asks ResourceManager
                // again, so a culture change at run time shows up the next time this property is
                // read.
                return ResourceManager.GetString("AppCommands_InitialUser_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the &apos;InitialUser&apos; object editor.
        /// </summary>
        public static string AppCommands_InitialUser_TooltipDescription {
            get {
                // The &apos; marks in the summary are XML escapes required by doc comments. They
                // are not part of the key, and the key literal contains no quotes.
                return ResourceManager.GetString("AppCommands_InitialUser_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial user.
        /// </summary>
        public static string AppCommands_InitialUser_TooltipTitle {
            get {
                // Title and TooltipTitle hold the same text today, but they are separate keys. A
                // translator can change one and leave the other, so read the key that matches
                // where the text is shown.
                return ResourceManager.GetString("AppCommands_InitialUser_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert alarm.
        /// </summary>
        public static string AppCommands_InsertAlarm_Title {
            get {
                // If the requested culture lacks this key, ResourceManager falls back through
                // parent cultures to the neutral resources. Null comes back only when none of them
                // has the key.
                return ResourceManager.GetString("AppCommands_InsertAlarm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert alarm in &apos;HMI actions&apos; database.
        /// </summary>
        public static string AppCommands_InsertAlarm_TooltipDescription {
            get {
                // The database name inside the text is part of the translatable string. Renaming
                // that database elsewhere does not change this text; the resource entry must be
                // edited for every culture.
                return ResourceManager.GetString("AppCommands_InsertAlarm_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert alarm.
        /// </summary>
        public static string AppCommands_InsertAlarm_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertAlarm_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart.
        /// </summary>
        public static string AppCommands_InsertChart_Title {
            get {
                // This key is distinct from AppCommands_Report_InsertChart_Title although both
                // read "Insert chart". Editing one resource entry leaves the other as it was.
                return ResourceManager.GetString("AppCommands_InsertChart_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_InsertChart_TooltipDescription {
            get {
                // This description names the same database as the Report_InsertChart description,
                // yet the two are looked up under separate keys. Keeping their wording aligned
                // means editing both entries in every culture.
                return ResourceManager.GetString("AppCommands_InsertChart_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart.
        /// </summary>
        public static string AppCommands_InsertChart_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertChart_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert data grid.
        /// </summary>
        public static string AppCommands_InsertDataGrid_Title {
            get {
                // The data grid commands name a different database in their descriptions than the
                // chart and table commands. Reuse a key across commands only if the text really
                // applies to both.
                return ResourceManager.GetString("AppCommands_InsertDataGrid_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert data grid in &apos;Reports settings&apos; database.
        /// </summary>
        public static string AppCommands_InsertDataGrid_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertDataGrid_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert data grid.
        /// </summary>
        public static string AppCommands_InsertDataGrid_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertDataGrid_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;DriverItem&apos;.
        /// </summary>
        public static string AppCommands_InsertDriverItem_Title {
            get {
                // The item type name sits in quotes inside the text. A translation that translates
                // the quoted type name would stop matching the type name shown elsewhere.
                return ResourceManager.GetString("AppCommands_InsertDriverItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;DriverItem&apos; in &apos;Driver tags&apos; database.
        /// </summary>
        public static string AppCommands_InsertDriverItem_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertDriverItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;DriverItem&apos;.
        /// </summary>
        public static string AppCommands_InsertDriverItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertDriverItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert event.
        /// </summary>
        public static string AppCommands_InsertEvent_Title {
            get {
                return ResourceManager.GetString("AppCommands_InsertEvent_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert event in &apos;HMI actions&apos; database.
        /// </summary>
        public static string AppCommands_InsertEvent_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertEvent_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert event.
        /// </summary>
        public static string AppCommands_InsertEvent_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertEvent_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert history.
        /// </summary>
        public static string AppCommands_InsertHistory_Title {
            get {
                // The insert and remove pairs for history use separate keys for each of Title,
                // TooltipDescription and TooltipTitle, so each pair needs six entries per culture.
                return ResourceManager.GetString("AppCommands_InsertHistory_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert history in &apos;Reports settings&apos; database.
        /// </summary>
        public static string AppCommands_InsertHistory_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertHistory_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert history.
        /// </summary>
        public static string AppCommands_InsertHistory_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertHistory_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert reference to image.
        /// </summary>
        public static string AppCommands_InsertImage_Title {
            get {
                return ResourceManager.GetString("AppCommands_InsertImage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert an image in &apos;Resources&apos; database and insert a reference to this image in &apos;reference images&apos; database.
        /// </summary>
        public static string AppCommands_InsertImage_TooltipDescription {
            get {
                // This description covers two steps, storing the image and adding a reference to
                // it. The short title mentions only the reference, so the tooltip is where the
                // full effect is stated.
                return ResourceManager.GetString("AppCommands_InsertImage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert reference to image.
        /// </summary>
        public static string AppCommands_InsertImage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertImage_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert language.
        /// </summary>
        public static string AppCommands_InsertLanguage_Title {
            get {
                return ResourceManager.GetString("AppCommands_InsertLanguage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert language in &apos;Languagelist&apos; database.
        /// </summary>
        public static string AppCommands_InsertLanguage_TooltipDescription {
            get {
                // The key is fixed at compile time. Adding a culture needs only a satellite
                // resource file that contains this key; this property does not change.
                return ResourceManager.GetString("AppCommands_InsertLanguage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert language.
        /// </summary>
        public static string AppCommands_InsertLanguage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertLanguage_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;OPCItem&apos;.
        /// </summary>
        public static string AppCommands_InsertOPCItem_Title {
            get {
                return ResourceManager.GetString("AppCommands_InsertOPCItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;OPCItem&apos; in &apos;OPC DA tags&apos; database.
        /// </summary>
        public static string AppCommands_InsertOPCItem_TooltipDescription {
            get {
                // The key spells "OPC" in capitals. Resource keys are matched case-sensitively by
                // default, so "Opc" would not find this entry.
                return ResourceManager.GetString("AppCommands_InsertOPCItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;OPCItem&apos;.
        /// </summary>
        public static string AppCommands_InsertOPCItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertOPCItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;PIItem&apos;.
        /// </summary>
        public static string AppCommands_InsertPIItem_Title {
            get {
                return ResourceManager.GetString("AppCommands_InsertPIItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;PIItem&apos; in &apos;PI historian tags&apos; database.
        /// </summary>
        public static string AppCommands_InsertPIItem_TooltipDescription {
            get {
                // The PI item keys follow the same three-key pattern as the OPC and driver item
                // keys. A missing entry for one culture falls back to the neutral text rather than
                // failing.
                return ResourceManager.GetString("AppCommands_InsertPIItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;PIItem&apos;.
        /// </summary>
        public static string AppCommands_InsertPIItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertPIItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table.
        /// </summary>
        public static string AppCommands_InsertTable_Title {
            get {
                // This key differs from AppCommands_Report_InsertTable_Title even though both
                // return "Insert table". Deleting one entry because it looks like a duplicate
                // leaves the other command's property returning null.
                return ResourceManager.GetString("AppCommands_InsertTable_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_InsertTable_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertTable_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table.
        /// </summary>
        public static string AppCommands_InsertTable_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertTable_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;Tag&apos;.
        /// </summary>
        public static string AppCommands_InsertTag_Title {
            get {
                // "Tag" is quoted in the text as a type name. The plural form under
                // AppCommands_RemoveTags uses a different key and different wording.
                return ResourceManager.GetString("AppCommands_InsertTag_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;Tag&apos; in &apos;Internal tags&apos; database.
        /// </summary>
        public static string AppCommands_InsertTag_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_InsertTag_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert &apos;Tag&apos;.
        /// </summary>
        public static string AppCommands_InsertTag_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_InsertTag_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full screen.
        /// </summary>
        public static string AppCommands_IsFullScreen_Title {
            get {
                // One text covers both states of the full-screen toggle, since the description
                // reads "select or unselect".
                return ResourceManager.GetString("AppCommands_IsFullScreen_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select or unselect full screen mode.
        /// </summary>
        public static string AppCommands_IsFullScreen_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_IsFullScreen_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep events.
        /// </summary>
        public static string AppCommands_KeepEvents_Title {
            get {
                // The description names a database and a table. If either is renamed, the text
                // must be changed by hand in every culture's resources.
                return ResourceManager.GetString("AppCommands_KeepEvents_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &apos;Log&apos; database table &apos;GenEvent&apos;.
        /// </summary>
        public static string AppCommands_KeepEvents_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_KeepEvents_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kiosk mode.
        /// </summary>
        public static string AppCommands_KioskMode_Title {
            get {
                // Like the full-screen description, this kiosk mode description serves both states
                // of the toggle.
                return ResourceManager.GetString("AppCommands_KioskMode_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select or unselect kiosk mode.
        /// </summary>
        public static string AppCommands_KioskMode_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_KioskMode_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical tree.
        /// </summary>
        public static string AppCommands_LogicalTree_Title {
            get {
                return ResourceManager.GetString("AppCommands_LogicalTree_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to &apos;Logical tree&apos; tab item in navigation tools.
        /// </summary>
        public static string AppCommands_LogicalTree_TooltipDescription {
            get {
                // The tab name quoted in this description has to match the tab's visible header.
                // Both the header and this text must be translated consistently for each culture.
                return ResourceManager.GetString("AppCommands_LogicalTree_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical tree.
        /// </summary>
        public static string AppCommands_LogicalTree_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_LogicalTree_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level.
        /// </summary>
        public static string AppCommands_LogLevel_Title {
            get {
                return ResourceManager.GetString("AppCommands_LogLevel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select logging level in all threads that show log messages.
        /// </summary>
        public static string AppCommands_LogLevel_TooltipDescription {
            get {
                // The text says the level applies in all threads that show log messages. This
                // property returns only the wording and has no effect on logging itself.
                return ResourceManager.GetString("AppCommands_LogLevel_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level.
        /// </summary>
        public static string AppCommands_LogLevel_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_LogLevel_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log messages window.
        /// </summary>
        public static string AppCommands_LogWindow_Title {
            get {
                return ResourceManager.GetString("AppCommands_LogWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show log messages window.
        /// </summary>
        public static string AppCommands_LogWindow_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_LogWindow_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log messages window.
        /// </summary>
        public static string AppCommands_LogWindow_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_LogWindow_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage database connections.
        /// </summary>
        public static string AppCommands_ManageDBConn_Title {
            get {
                // The key abbreviates the command as "ManageDBConn", while the text spells out
                // "database connections". Search for the key by its abbreviated form.
                return ResourceManager.GetString("AppCommands_ManageDBConn_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show &apos;Database&apos; (connections) window.
        /// </summary>
        public static string AppCommands_ManageDBConn_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ManageDBConn_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage database connections.
        /// </summary>
        public static string AppCommands_ManageDBConn_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ManageDBConn_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage emails.
        /// </summary>
        public static string AppCommands_ManageEmails_Title {
            get {
                return ResourceManager.GetString("AppCommands_ManageEmails_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show &apos;Email&apos; window.
        /// </summary>
        public static string AppCommands_ManageEmails_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ManageEmails_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage emails.
        /// </summary>
        public static string AppCommands_ManageEmails_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ManageEmails_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage whatsapp.
        /// </summary>
        public static string AppCommands_ManageWhatsapp_Title {
            get {
                // The text keeps "whatsapp" in lower case as given by the resource. Any change in
                // capitalisation has to be made in the resource entry itself.
                return ResourceManager.GetString("AppCommands_ManageWhatsapp_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show &apos;Whatsapp&apos; window.
        /// </summary>
        public static string AppCommands_ManageWhatsapp_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ManageWhatsapp_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage whatsapp.
        /// </summary>
        public static string AppCommands_ManageWhatsapp_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ManageWhatsapp_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation tree.
        /// </summary>
        public static string AppCommands_NavigationTree_Title {
            get {
                return ResourceManager.GetString("AppCommands_NavigationTree_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to &apos;Navigation tree&apos; tab item in navigation tools.
        /// </summary>
        public static string AppCommands_NavigationTree_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_NavigationTree_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation tree.
        /// </summary>
        public static string AppCommands_NavigationTree_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_NavigationTree_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Action&apos; object.
        /// </summary>
        public static string AppCommands_NewAction_Title {
            get {
                // For the Action command, all three keys hold the same text. Each key is still
                // looked up on its own, so a missing entry affects only that one property.
                return ResourceManager.GetString("AppCommands_NewAction_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Action&apos; object.
        /// </summary>
        public static string AppCommands_NewAction_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_NewAction_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Action&apos; object.
        /// </summary>
        public static string AppCommands_NewAction_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_NewAction_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Assertion&apos; object.
        /// </summary>
        public static string AppCommands_NewAssertion_Title {
            get {
                return ResourceManager.GetString("AppCommands_NewAssertion_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Action&apos; object.
        /// </summary>
        public static string AppCommands_NewAssertion_TooltipDescription {
            get {
                // This TooltipDescription key belongs to the Assertion command. Whatever text the
                // resource holds for it is what the tooltip shows; the key name does not constrain
                // the wording.
                return ResourceManager.GetString("AppCommands_NewAssertion_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Assertion&apos; object.
        /// </summary>
        public static string AppCommands_NewAssertion_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_NewAssertion_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Fact&apos; object.
        /// </summary>
        public static string AppCommands_NewFact_Title {
            get {
                return ResourceManager.GetString("AppCommands_NewFact_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Action&apos; object.
        /// </summary>
        public static string AppCommands_NewFact_TooltipDescription {
            get {
                // The TooltipDescription for Fact is looked up under its own key. Its text is
                // independent of the Fact title and of the other commands' descriptions.
                return ResourceManager.GetString("AppCommands_NewFact_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Fact&apos; object.
        /// </summary>
        public static string AppCommands_NewFact_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_NewFact_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Tunneling&apos; object.
        /// </summary>
        public static string AppCommands_NewTunneling_Title {
            get {
                return ResourceManager.GetString("AppCommands_NewTunneling_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Tunneling&apos; object.
        /// </summary>
        public static string AppCommands_NewTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_NewTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New &apos;Tunneling&apos; object.
        /// </summary>
        public static string AppCommands_NewTunneling_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_NewTunneling_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set fields to show property &apos;numberOfDecimals&apos;.
        /// </summary>
        public static string AppCommands_Number_Title {
            get {
                // The title key uses "Number", but the tooltip keys for the same property use
                // "NumberOfDecimals". Code that builds keys from a single command name would not
                // find both.
                return ResourceManager.GetString("AppCommands_Number_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set fields to show boolean field number of decimals &apos;numberOfDecimalsChck&apos;.
        /// </summary>
        public static string AppCommands_NumberChck_Title {
            get {
                // The title key here uses "NumberChck", while the matching tooltip keys use
                // "NumberOfDecimalsChck". The two prefixes have to be written out separately.
                return ResourceManager.GetString("AppCommands_NumberChck_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select property &apos;numberOfDecimals&apos; in field number tools.
        /// </summary>
        public static string AppCommands_NumberOfDecimals_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_NumberOfDecimals_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;numberOfDecimals&quot;.
        /// </summary>
        public static string AppCommands_NumberOfDecimals_TooltipTitle {
            get {
                // The doc comment shows &quot; escapes, which means the quotation marks around the
                // property name belong to the resource text itself.
                return ResourceManager.GetString("AppCommands_NumberOfDecimals_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select boolean field number of decimals &apos;numberOfDecimalsChck&apos; in field number tools.
        /// </summary>
        public static string AppCommands_NumberOfDecimalsChck_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_NumberOfDecimalsChck_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;numberOfDecimalsChck&apos;.
        /// </summary>
        public static string AppCommands_NumberOfDecimalsChck_TooltipTitle {
            get {
                // Here the property name is wrapped in apostrophes, unlike the double quotes in
                // the NumberOfDecimals tooltip title. Each entry keeps its own quoting.
                return ResourceManager.GetString("AppCommands_NumberOfDecimalsChck_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;OPC server&apos; dialog.
        /// </summary>
        public static string AppCommands_OPCServer_Title {
            get {
                return ResourceManager.GetString("AppCommands_OPCServer_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;Connect to OPC server&apos; dialog.
        /// </summary>
        public static string AppCommands_OPCServer_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_OPCServer_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;OPC UA server&apos; dialog.
        /// </summary>
        public static string AppCommands_OPCServer_TooltipTitle {
            get {
                // All three OPCServer keys hold their own wording. Changing one label does not
                // carry over to the other two.
                return ResourceManager.GetString("AppCommands_OPCServer_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output messages window.
        /// </summary>
        public static string AppCommands_OutputWindow_Title {
            get {
                return ResourceManager.GetString("AppCommands_OutputWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show output messages window.
        /// </summary>
        public static string AppCommands_OutputWindow_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_OutputWindow_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output messages window.
        /// </summary>
        public static string AppCommands_OutputWindow_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_OutputWindow_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile information.
        /// </summary>
        public static string AppCommands_Profile_Title {
            get {
                return ResourceManager.GetString("AppCommands_Profile_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show &apos;profile&apos; window.
        /// </summary>
        public static string AppCommands_Profile_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Profile_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile information.
        /// </summary>
        public static string AppCommands_Profile_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Profile_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set fields to show property &apos;writeProcessName&apos;.
        /// </summary>
        public static string AppCommands_PropertyW_Title {
            get {
                // "AppCommands_PropertyW" is a prefix of "AppCommands_PropertyWindow". A lookup
                // that matches keys by prefix would hit both commands, so always use the full key.
                return ResourceManager.GetString("AppCommands_PropertyW_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select property &apos;writeProcessName&apos; in field tools.
        /// </summary>
        public static string AppCommands_PropertyW_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_PropertyW_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;writeProcessName&apos;.
        /// </summary>
        public static string AppCommands_PropertyW_TooltipTitle {
            get {
                // The text is the bare property name in apostrophes. Translating it would make the
                // tooltip name a property that does not exist under that name.
                return ResourceManager.GetString("AppCommands_PropertyW_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string AppCommands_PropertyWindow_Title {
            get {
                return ResourceManager.GetString("AppCommands_PropertyWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show &apos;properties&apos; window.
        /// </summary>
        public static string AppCommands_PropertyWindow_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_PropertyWindow_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string AppCommands_PropertyWindow_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_PropertyWindow_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo last undone change.
        /// </summary>
        public static string AppCommands_Redo_Title {
            get {
                // For Redo, the long phrase sits in Title, while TooltipTitle and
                // TooltipDescription both hold the short "Redo". Swapping which key a control
                // reads changes its visible text.
                return ResourceManager.GetString("AppCommands_Redo_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string AppCommands_Redo_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Redo_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string AppCommands_Redo_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Redo_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application register.
        /// </summary>
        public static string AppCommands_Register_Title {
            get {
                return ResourceManager.GetString("AppCommands_Register_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register or unregister configuration tool to start from Windows Explorer context menu.
        /// </summary>
        public static string AppCommands_Register_TooltipDescription {
            get {
                // The description mentions the Windows Explorer context menu. The text is shown
                // the same way whatever the current platform is.
                return ResourceManager.GetString("AppCommands_Register_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application register.
        /// </summary>
        public static string AppCommands_Register_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Register_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote database tools.
        /// </summary>
        public static string AppCommands_RemoteTools_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoteTools_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import, export application to &apos;external&apos; database.
        /// </summary>
        public static string AppCommands_RemoteTools_TooltipDescription {
            get {
                // The description lists two operations, import and export, under a single command.
                // The tooltip title quotes "Remote" while the plain title does not.
                return ResourceManager.GetString("AppCommands_RemoteTools_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;Remote&apos; database tools.
        /// </summary>
        public static string AppCommands_RemoteTools_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoteTools_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alarm.
        /// </summary>
        public static string AppCommands_RemoveAlarm_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveAlarm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alarm in &apos;HMI actions&apos; database.
        /// </summary>
        public static string AppCommands_RemoveAlarm_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveAlarm_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alarm.
        /// </summary>
        public static string AppCommands_RemoveAlarm_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveAlarm_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove all tunneling objects in &apos;Tunneling&apos; database.
        /// </summary>
        public static string AppCommands_RemoveAllTunneling_Title {
            get {
                // Title and TooltipDescription hold the same long sentence for this command, and
                // TooltipTitle is shorter. Editing one of them does not update the other.
                return ResourceManager.GetString("AppCommands_RemoveAllTunneling_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove all tunneling objects in &apos;Tunneling&apos; database.
        /// </summary>
        public static string AppCommands_RemoveAllTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveAllTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove tunneling.
        /// </summary>
        public static string AppCommands_RemoveAllTunneling_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveAllTunneling_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove chart.
        /// </summary>
        public static string AppCommands_RemoveChart_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveChart_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove chart in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_RemoveChart_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveChart_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove chart.
        /// </summary>
        public static string AppCommands_RemoveChart_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveChart_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove data grid.
        /// </summary>
        public static string AppCommands_RemoveDataGrid_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDataGrid_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove data grid in &apos;Reports settings&apos; database.
        /// </summary>
        public static string AppCommands_RemoveDataGrid_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDataGrid_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove data grid.
        /// </summary>
        public static string AppCommands_RemoveDataGrid_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDataGrid_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;DriverItem&apos;.
        /// </summary>
        public static string AppCommands_RemoveDriverItem_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDriverItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;DriverItem&apos; in &apos;Driver tags&apos; database.
        /// </summary>
        public static string AppCommands_RemoveDriverItem_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDriverItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;DriverItem&apos;.
        /// </summary>
        public static string AppCommands_RemoveDriverItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveDriverItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove event.
        /// </summary>
        public static string AppCommands_RemoveEvent_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveEvent_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove event in &apos;HMI actions&apos; database.
        /// </summary>
        public static string AppCommands_RemoveEvent_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveEvent_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove event.
        /// </summary>
        public static string AppCommands_RemoveEvent_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveEvent_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove history.
        /// </summary>
        public static string AppCommands_RemoveHistory_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveHistory_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove history in &apos;Reports settings&apos; database.
        /// </summary>
        public static string AppCommands_RemoveHistory_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveHistory_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove history.
        /// </summary>
        public static string AppCommands_RemoveHistory_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveHistory_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove reference to image.
        /// </summary>
        public static string AppCommands_RemoveImage_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveImage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove an image in &apos;Resources&apos; database and remove a reference to this image in &apos;reference images&apos; database.
        /// </summary>
        public static string AppCommands_RemoveImage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveImage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove reference to image.
        /// </summary>
        public static string AppCommands_RemoveImage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveImage_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove language.
        /// </summary>
        public static string AppCommands_RemoveLanguage_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveLanguage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove language in &apos;Languagelist&apos; database.
        /// </summary>
        public static string AppCommands_RemoveLanguage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveLanguage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove language.
        /// </summary>
        public static string AppCommands_RemoveLanguage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveLanguage_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;OPCItem&apos;.
        /// </summary>
        public static string AppCommands_RemoveOPCItem_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveOPCItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;OPCItem&apos; in &apos;OPC DA tags&apos; database.
        /// </summary>
        public static string AppCommands_RemoveOPCItem_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveOPCItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;OPCItem&apos;.
        /// </summary>
        public static string AppCommands_RemoveOPCItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveOPCItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;PIItem&apos;.
        /// </summary>
        public static string AppCommands_RemovePIItem_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemovePIItem_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;PIItem&apos; in &apos;PI historian tags&apos; database.
        /// </summary>
        public static string AppCommands_RemovePIItem_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemovePIItem_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;PIItem&apos;.
        /// </summary>
        public static string AppCommands_RemovePIItem_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemovePIItem_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove table.
        /// </summary>
        public static string AppCommands_RemoveTable_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTable_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove table in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_RemoveTable_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTable_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove table.
        /// </summary>
        public static string AppCommands_RemoveTable_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTable_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos;.
        /// </summary>
        public static string AppCommands_RemoveTag_Title {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTag_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos; in &apos;Internal tags&apos; database.
        /// </summary>
        public static string AppCommands_RemoveTag_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTag_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos;.
        /// </summary>
        public static string AppCommands_RemoveTag_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTag_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos; objects.
        /// </summary>
        public static string AppCommands_RemoveTags_Title {
            get {
                // This key differs from AppCommands_RemoveTag_Title by a single trailing "s". The
                // plural key refers to removing several "Tag" objects.
                return ResourceManager.GetString("AppCommands_RemoveTags_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos; objects in &apos;Internal tags&apos; database.
        /// </summary>
        public static string AppCommands_RemoveTags_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTags_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &apos;Tag&apos; objects.
        /// </summary>
        public static string AppCommands_RemoveTags_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTags_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter tunneling.
        /// </summary>
        public static string AppCommands_RemoveTunneling_Title {
            get {
                // The title for RemoveTunneling reads "Parameter tunneling", with no verb. The key
                // name, not the text, identifies the command.
                return ResourceManager.GetString("AppCommands_RemoveTunneling_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove parameter tunneling in &apos;Tunneling&apos; database.
        /// </summary>
        public static string AppCommands_RemoveTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter tunneling.
        /// </summary>
        public static string AppCommands_RemoveTunneling_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_RemoveTunneling_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart.
        /// </summary>
        public static string AppCommands_Report_InsertChart_Title {
            get {
                // The Report_ prefix separates the report builder commands from the similarly
                // named AppCommands_Insert* keys. Both sets must exist in every culture's
                // resources.
                return ResourceManager.GetString("AppCommands_Report_InsertChart_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_Report_InsertChart_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertChart_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert chart.
        /// </summary>
        public static string AppCommands_Report_InsertChart_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertChart_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert image.
        /// </summary>
        public static string AppCommands_Report_InsertImage_Title {
            get {
                // Unlike AppCommands_InsertImage, this title omits "reference to". The two
                // commands' descriptions name different databases, so their keys cannot be merged.
                return ResourceManager.GetString("AppCommands_Report_InsertImage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert an image in &apos;RepImage&apos; database and insert a reference to this image in &apos;RepImages&apos; database.
        /// </summary>
        public static string AppCommands_Report_InsertImage_TooltipDescription {
            get {
                // This description also covers two steps: storing the image and then adding a
                // reference to it in a second database.
                return ResourceManager.GetString("AppCommands_Report_InsertImage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert image.
        /// </summary>
        public static string AppCommands_Report_InsertImage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertImage_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table.
        /// </summary>
        public static string AppCommands_Report_InsertTable_Title {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertTable_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_Report_InsertTable_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertTable_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert table.
        /// </summary>
        public static string AppCommands_Report_InsertTable_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertTable_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert text.
        /// </summary>
        public static string AppCommands_Report_InsertText_Title {
            get {
                // InsertText appears only under the Report_ prefix in this class. A lookup without
                // that prefix matches no entry and returns null.
                return ResourceManager.GetString("AppCommands_Report_InsertText_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert text in &apos;Report builder&apos; database.
        /// </summary>
        public static string AppCommands_Report_InsertText_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertText_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert text.
        /// </summary>
        public static string AppCommands_Report_InsertText_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Report_InsertText_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert trend.
        /// </summary>
        public static string AppCommands_Report_InsertTrend_Title {
            get {
                // This title follows the same Report_ naming as the other report builder keys. The
                // exact key string is what has to exist in the resources.
                return ResourceManager.GetString("AppCommands_Report_InsertTrend_Title", resourceCulture);
            }
        }
    }
}
