namespace ConfigSuite.Internationalization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete tag %1?.
        /// </summary>
        public static string AlarmTagsDialog_Confirm_Message {
            // Every getter in this class calls ResourceManager each time it is read and keeps no
            // copy. The text returned therefore follows the resources and resourceCulture as they are
            // at the moment of the call, not when the class was first touched.
            get {
                // The %1 in this text is not a .NET format item, so string.Format leaves it
                // untouched; the caller has to put the tag name in place of %1 itself. For
                // example, "Do you want to delete tag %1?" with T12 becomes "Do you want to delete
                // tag T12?".
                return ResourceManager.GetString("AlarmTagsDialog_Confirm_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete tag.
        /// </summary>
        public static string AlarmTagsDialog_Confirm_Title {
            // The key is a plain string literal, so the compiler cannot check it against the
            // resource entry. Renaming the property does not rename the entry, and a lookup only
            // hits while the literal and the entry name stay equal.
            get {
                return ResourceManager.GetString("AlarmTagsDialog_Confirm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select one tag to be able to delete it..
        /// </summary>
        public static string AlarmTagsDialog_SelectOne {
            get {
                // This text has no placeholder, so it can be shown as returned, unlike the confirm
                // message in the same dialog.
                return ResourceManager.GetString("AlarmTagsDialog_SelectOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string AlarmView_Alarm {
            get {
                // AlarmView_Alarm and AlarmView_Title hold the same English text but are separate
                // keys. A translation may word them differently, and merging them into one key
                // would force a single text on both places.
                return ResourceManager.GetString("AlarmView_Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete after (days).
        /// </summary>
        public static string AlarmView_Days {
            get {
                // The unit (days) sits inside the label text rather than in its own entry. A
                // translation has to carry the unit itself.
                return ResourceManager.GetString("AlarmView_Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm data imported successfully.
        /// </summary>
        public static string AlarmView_ImportExport_OkImportMessage {
            get {
                // This message holds no placeholder and is complete as returned.
                return ResourceManager.GetString("AlarmView_ImportExport_OkImportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Never delete.
        /// </summary>
        public static string AlarmView_NeverDeleteHistory {
            get {
                // This entry is a separate text from the "Delete after (days)" label. The two are
                // looked up independently.
                return ResourceManager.GetString("AlarmView_NeverDeleteHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string AlarmView_Title {
            get {
                // This entry is the title twin of AlarmView_Alarm. Its text is the same today but
                // is kept in its own entry.
                return ResourceManager.GetString("AlarmView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Algorithims.
        /// </summary>
        public static string AlgorithDlg_Algorith {
            get {
                return ResourceManager.GetString("AlgorithDlg_Algorith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info:.
        /// </summary>
        public static string AlgorithDlg_Info {
            get {
                // The colon is part of the resource text. A translation therefore sets its own
                // punctuation, and code that shows it should not add another.
                return ResourceManager.GetString("AlgorithDlg_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto1 {
            get {
                // The TipoObjeto keys run from 1 to 9 with no gap, and each has its own literal.
                // Adding an object type therefore means adding both a property here and a resource
                // entry with the next number.
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto2 {
            get {
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto3 {
            get {
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events Fall Through.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto4 {
            get {
                // This entry is separate from AppCommands_EventFallThrough_Title, and the two
                // wordings differ slightly. A change to one does not reach the other.
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto5 {
            get {
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto6 {
            get {
                // TipoObjeto6 and TipoObjeto8 both read "Driver" in this text, yet they stay
                // distinct keys. Each can still be given its own wording per language without
                // touching the other.
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto7 {
            get {
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto8 {
            get {
                // This entry shares its English text with TipoObjeto6. Editing one entry does not
                // update the other.
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Callback.
        /// </summary>
        public static string AlgorithDlg_TipoObjeto9 {
            get {
                return ResourceManager.GetString("AlgorithDlg_TipoObjeto9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Algorithms editor for %1.
        /// </summary>
        public static string AlgorithDlg_Title {
            get {
                // This title has the same %1 placeholder, which string.Format does not fill; the
                // caller replaces it. For example, "Algorithms editor for %1" with Pump1 becomes
                // "Algorithms editor for Pump1".
                return ResourceManager.GetString("AlgorithDlg_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align bottoms.
        /// </summary>
        public static string AlignBotton {
            get {
                // The property and the key literal are both spelled AlignBotton. The resource
                // entry has to carry that exact spelling for this lookup to find it.
                return ResourceManager.GetString("AlignBotton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align centers.
        /// </summary>
        public static string AlignCenter {
            get {
                return ResourceManager.GetString("AlignCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align lefts.
        /// </summary>
        public static string AlignLeft {
            get {
                // The top-level Align* keys repeat the text of AppCommands_Align*_Title. They are
                // independent entries, so rewording one set does not update the other.
                return ResourceManager.GetString("AlignLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align rights.
        /// </summary>
        public static string AlignRight {
            get {
                return ResourceManager.GetString("AlignRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align tops.
        /// </summary>
        public static string AlignTop {
            get {
                return ResourceManager.GetString("AlignTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Everything.
        /// </summary>
        public static string AllEditor_Name {
            get {
                // The key is AllEditor_Name while the text is "Everything". Only the key literal
                // ties a caller to this entry, not the wording.
                return ResourceManager.GetString("AllEditor_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation Shortcut %1 already exist.
        /// </summary>
        public static string AnchorNotUnique {
            get {
                // %1 is the shortcut text and must be replaced by the caller before display. A
                // {0}-style format call would leave the marker showing, for example "Activation
                // Shortcut %1 already exist" stays as it is.
                return ResourceManager.GetString("AnchorNotUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle must be between 0.00with two decimal digits users can enter any value, for instance 360 and the application internally will do the 360 modulus..
        /// </summary>
        public static string AngleValidationError {
            get {
                return ResourceManager.GetString("AngleValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Engineering.
        /// </summary>
        public static string AppCommands_AccessEngineering_Title {
            get {
                return ResourceManager.GetString("AppCommands_AccessEngineering_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to configure the security of this project. Engineering security allows or denies access to users of this application, how to log in, how to enable, disable, create and edit users, exporting and importing help, etc.. For a detailed explanation of engineering security configuration, you can consult the help.
        /// </summary>
        public static string AppCommands_AccessEngineering_TooltipDescription {
            get {
                // This description has the same text as
                // AppCommands_EngineeringSecurity_TooltipDescription but is its own key. Updating
                // the wording in one entry leaves the other as it was.
                return ResourceManager.GetString("AppCommands_AccessEngineering_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering Security.
        /// </summary>
        public static string AppCommands_AccessEngineering_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AccessEngineering_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add exist.
        /// </summary>
        public static string AppCommands_AddScriptRef_Title {
            get {
                // Each command has separate Title, TooltipTitle and TooltipDescription entries, so
                // each can be worded for its own length. Here the Title "Add exist" is shorter
                // than the TooltipTitle "Add Script Reference".
                return ResourceManager.GetString("AppCommands_AddScriptRef_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add an existing script reference to the project.
        /// </summary>
        public static string AppCommands_AddScriptRef_TooltipDescription {
            // The description is a full sentence, while the Title and TooltipTitle are short. The
            // three are kept apart so that each fits where it is shown.
            get {
                return ResourceManager.GetString("AppCommands_AddScriptRef_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Script Reference.
        /// </summary>
        public static string AppCommands_AddScriptRef_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AddScriptRef_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms config.
        /// </summary>
        public static string AppCommands_AlarmsConfig_Title {
            get {
                // The Title "Alarms config" and the TooltipTitle "Alarms Config" differ only in
                // casing, and each is held in its own entry.
                return ResourceManager.GetString("AppCommands_AlarmsConfig_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows configuring the audio alarm, this screen allows you to configure the wav file that will be reproduced when the alarm occurs, the volume, and Very importantly if you are using and if so how to configure the fixed file service for the mobile app. For a detailed explanation of the service configuration, you can consult the help.
        /// </summary>
        public static string AppCommands_AlarmsConfig_TooltipDescription {
            get {
                // This is a long single-line description held as one resource value. Translating
                // it means replacing the whole value, not parts of it.
                return ResourceManager.GetString("AppCommands_AlarmsConfig_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms Config.
        /// </summary>
        public static string AppCommands_AlarmsConfig_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AlarmsConfig_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align centers.
        /// </summary>
        public static string AppCommands_AlignCenter_Title {
            get {
                // AppCommands_AlignCenter_* and AppCommands_Graphics_InsertAlignCenters_* hold
                // matching text under different keys. Each pair is looked up on its own.
                return ResourceManager.GetString("AppCommands_AlignCenter_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Centers action synchronizes the centers of the two objects.
        /// </summary>
        public static string AppCommands_AlignCenter_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_AlignCenter_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Centers.
        /// </summary>
        public static string AppCommands_AlignCenter_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AlignCenter_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align lefts.
        /// </summary>
        public static string AppCommands_AlignLeft_Title {
            get {
                // The left-align Title here and AppCommands_Graphics_InsertAlignLefts_Title share
                // wording but not storage. Editing one leaves the other unchanged.
                return ResourceManager.GetString("AppCommands_AlignLeft_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Lefts action synchronizes the X positions of the left edges of all objects.
        /// </summary>
        public static string AppCommands_AlignLeft_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_AlignLeft_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Lefts.
        /// </summary>
        public static string AppCommands_AlignLeft_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AlignLeft_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align rights.
        /// </summary>
        public static string AppCommands_AlignRight_Title {
            get {
                return ResourceManager.GetString("AppCommands_AlignRight_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Rights action synchronizes the X positions of the right edges of the two objects.
        /// </summary>
        public static string AppCommands_AlignRight_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_AlignRight_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Rights.
        /// </summary>
        public static string AppCommands_AlignRight_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_AlignRight_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Project.
        /// </summary>
        public static string AppCommands_BackupProject_Title {
            get {
                // The backup Title and TooltipTitle are the same words in separate entries.
                return ResourceManager.GetString("AppCommands_BackupProject_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copies the opened project and all its history to the folder you select.
        /// </summary>
        public static string AppCommands_BackupProject_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_BackupProject_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Project.
        /// </summary>
        public static string AppCommands_BackupProject_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_BackupProject_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build Windows.
        /// </summary>
        public static string AppCommands_BuildWindow_Title {
            get {
                // The Title reads "Build Windows" and the TooltipTitle reads "Building Windows".
                // They are distinct entries, so they can differ.
                return ResourceManager.GetString("AppCommands_BuildWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open the Build Windows configuration screen, this screen allows you to configure the WEB version that ConfigSuite will publish regarding the client. ConfigSuite by default manages the installation of your application on the client&apos;s computer. But it can also publish Intranet or Internet and open automatically on the client machine, you can publish a setup program or an html page with activex, you can add html and wwwroot files, etc. For a detailed explanation of the service configuration, you can consult the help.
        /// </summary>
        public static string AppCommands_BuildWindow_TooltipDescription {
            get {
                // &apos; in the doc comment stands for a plain apostrophe. The value holds
                // "client's" with an ordinary ' character.
                return ResourceManager.GetString("AppCommands_BuildWindow_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Windows.
        /// </summary>
        public static string AppCommands_BuildWindow_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_BuildWindow_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create shortcut file.
        /// </summary>
        public static string AppCommands_CreateShortcut_Title {
            get {
                // The Title and TooltipTitle for the shortcut command differ in length. The two
                // are kept apart for that reason.
                return ResourceManager.GetString("AppCommands_CreateShortcut_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This action allows you to create a .cmd file of the form:
        ///???? start path\cspvwin32.exe /system=&lt;projectname&gt;\projectname.mdb /logon=&lt;logon&gt;.
        /// </summary>
        public static string AppCommands_CreateShortcut_TooltipDescription {
            get {
                // In the doc comment above, &lt; and &gt; stand for the characters < and >. The
                // value holds <projectname> and <logon> literally. The text also spans two lines,
                // so the break is part of the resource value.
                return ResourceManager.GetString("AppCommands_CreateShortcut_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shortcut.
        /// </summary>
        public static string AppCommands_CreateShortcut_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_CreateShortcut_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Watcher.
        /// </summary>
        public static string AppCommands_DataWatcher_Title {
            // Data Watcher is used as both the Title and the TooltipTitle, stored twice.
            get {
                return ResourceManager.GetString("AppCommands_DataWatcher_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launches the character tag monitor WatchWizard.
        /// </summary>
        public static string AppCommands_DataWatcher_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_DataWatcher_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Watcher.
        /// </summary>
        public static string AppCommands_DataWatcher_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_DataWatcher_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and Time.
        /// </summary>
        public static string AppCommands_DateTime_Title {
            // The casing differs between the Title "Date and Time" and the TooltipTitle "Date And
            // Time". This works because they are separate entries.
            get {
                return ResourceManager.GetString("AppCommands_DateTime_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjusts the date and time of the ConfigSuite computer with the date and time of the client.
        /// </summary>
        public static string AppCommands_DateTime_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_DateTime_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date And Time.
        /// </summary>
        public static string AppCommands_DateTime_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_DateTime_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Tag Index.
        /// </summary>
        public static string AppCommands_DecreaseTagIndex_Title {
            get {
                // The Title and TooltipTitle for the tag index command are the same words in two
                // entries. The description between them is held separately.
                return ResourceManager.GetString("AppCommands_DecreaseTagIndex_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decreases the number of a tag by one.
        /// </summary>
        public static string AppCommands_DecreaseTagIndex_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_DecreaseTagIndex_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Tag Index.
        /// </summary>
        public static string AppCommands_DecreaseTagIndex_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_DecreaseTagIndex_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver Structure.
        /// </summary>
        public static string AppCommands_DriverStructure_Title {
            get {
                // The driver structure Title and TooltipTitle share wording. A separate
                // DriverTagIntegration entry reuses the same TooltipTitle text.
                return ResourceManager.GetString("AppCommands_DriverStructure_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drivers have been used. They are responsible for communication with sensors and other devices. Creating a new driver will show options selected from this document that are available to be used regarding the selected driver.
        /// </summary>
        public static string AppCommands_DriverStructure_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_DriverStructure_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver Structure.
        /// </summary>
        public static string AppCommands_DriverStructure_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_DriverStructure_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add tags to Driver.
        /// </summary>
        public static string AppCommands_DriverTagIntegration_Title {
            get {
                return ResourceManager.GetString("AppCommands_DriverTagIntegration_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign existing driver tags to ConfigSuite. Assigning FLOAT, INT, BOOL, STRING, TIMER, based on how the driver manages them.
        /// </summary>
        public static string AppCommands_DriverTagIntegration_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_DriverTagIntegration_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver Structure.
        /// </summary>
        public static string AppCommands_DriverTagIntegration_TooltipTitle {
            get {
                // This tooltip title has the same text as AppCommands_DriverStructure_TooltipTitle
                // but is a separate key. Changing it here leaves the driver structure title alone.
                return ResourceManager.GetString("AppCommands_DriverTagIntegration_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Tunneling.
        /// </summary>
        public static string AppCommands_EditTunneling_Title {
            get {
                // The edit tunneling Title and TooltipTitle match, and each is looked up under its
                // own key.
                return ResourceManager.GetString("AppCommands_EditTunneling_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to edit and update an existing tunnel.
        /// </summary>
        public static string AppCommands_EditTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_EditTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Tunneling.
        /// </summary>
        public static string AppCommands_EditTunneling_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_EditTunneling_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering Number Of Tags.
        /// </summary>
        public static string AppCommands_EngineeringNumberOfTags_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_EngineeringNumberOfTags_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering Security.
        /// </summary>
        public static string AppCommands_EngineeringSecurity_Label {
            get {
                // The Label and Title entries for engineering security hold identical text. They
                // are separate keys, so each place that shows them can be reworded on its own.
                return ResourceManager.GetString("AppCommands_EngineeringSecurity_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering Security.
        /// </summary>
        public static string AppCommands_EngineeringSecurity_Title {
            get {
                return ResourceManager.GetString("AppCommands_EngineeringSecurity_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to configure the security of this project. Engineering security allows or denies access to users of this application, how to log in, how to enable, disable, create and edit users, exporting and importing help, etc.. For a detailed explanation of engineering security configuration, you can consult the help.
        /// </summary>
        public static string AppCommands_EngineeringSecurity_TooltipDescription {
            get {
                // This text matches AppCommands_AccessEngineering_TooltipDescription word for
                // word, yet the two are separate entries. Both need the same edit if they are to
                // stay alike.
                return ResourceManager.GetString("AppCommands_EngineeringSecurity_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Fall Through.
        /// </summary>
        public static string AppCommands_EventFallThrough_Title {
            get {
                // The event fall-through command shows a Title and a description here. They are
                // looked up independently.
                return ResourceManager.GetString("AppCommands_EventFallThrough_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This action allows you to assign to the Event Fall Through application if it is not executed as the main application, (ignore monitoring from when it is executed). If it is executed as the Event Fall Through application. Monitors in the windows where alarms, historical alarms, historical events, and files are enabled for greater monitoring. Allow the user to delete alarms, historical alarms, historical events, and files. Export alarms, historical alarms, historical events, and files. Export the complete project to a .cspack file. The Event Fall Through application is expected to throw all events from the tags that are being monitored.
        /// </summary>
        public static string AppCommands_EventFallThrough_TooltipDescription {
            get {
                // This value is one long paragraph with no line breaks. Any layout wrapping comes
                // from where it is shown, not from the resource.
                return ResourceManager.GetString("AppCommands_EventFallThrough_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event History.
        /// </summary>
        public static string AppCommands_EventsHistory_Title {
            get {
                return ResourceManager.GetString("AppCommands_EventsHistory_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to edit the impression of the Event History for the selected windows, it also allows you to import and export a .cse (csevent) file.
        /// </summary>
        public static string AppCommands_EventsHistory_TooltipDescription {
            get {
                // The .cse extension in this text is wording only. Nothing in this getter checks
                // file names against it.
                return ResourceManager.GetString("AppCommands_EventsHistory_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string AppCommands_Export_Title {
            get {
                // The short Title "Export" and the TooltipTitle "Project Export" are separate
                // entries, matching the pattern of the other commands.
                return ResourceManager.GetString("AppCommands_Export_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use List to Export multiple objects to a .cspack file.
        /// 
        ///Use List to Export multiple objects to a .cspack file. They will be structured in folders which will contain them.
        /// 
        ///Click on the column of the list &apos;&apos;?&apos;&apos; and select all the folders and objects that you want to export.
        ///
        ///Only the last option will be taken as active if you select multiple application environments.
        /// 
        ///If needed, fill the Engineering Password for Export.
        /// 
        ///Select an export name that will be visible when importing and the path where the export file will be saved.
        /// 
        ///Click on export elements to complete. Once finished, a success message will be shown.
        /// </summary>
        public static string AppCommands_Export_TooltipDescription {
            get {
                // The value holds line breaks and blank lines between its steps. Trimming it or
                // joining it onto one line changes how the steps are laid out, and a translation
                // has to keep the same breaks to keep the same shape.
                return ResourceManager.GetString("AppCommands_Export_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Export.
        /// </summary>
        public static string AppCommands_Export_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Export_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export alarm data to a .csal file in the path you select.
        /// </summary>
        public static string AppCommands_ExportAlarm_TooltipDescription {
            get {
                // The .csal extension appears only inside the message. This class does not use it
                // to build or check a path.
                return ResourceManager.GetString("AppCommands_ExportAlarm_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export alarm notification data to a .cspf file in the path you select.
        /// </summary>
        public static string AppCommands_ExportAlarmNotification_TooltipDescription {
            get {
                // The .cspf extension is part of the text. Changing it here does not change any
                // file handling in this class.
                return ResourceManager.GetString("AppCommands_ExportAlarmNotification_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export historical alarms and events to a .cse file in the path you select.
        /// </summary>
        public static string AppCommands_ExportHistory_TooltipDescription {
            get {
                // The .cse extension named here is also named in the event history description.
                // They are two entries, so each carries its own copy.
                return ResourceManager.GetString("AppCommands_ExportHistory_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export the current language to a .csl file, in the path you select. This file can contain the current language file that you have completed.
        /// </summary>
        public static string AppCommands_ExportLanguage_TooltipDescription {
            get {
                // The .csl extension sits only in the tooltip text. This getter does not read or
                // act on it.
                return ResourceManager.GetString("AppCommands_ExportLanguage_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Recipe.
        /// </summary>
        public static string AppCommands_ExportRecipe_Title {
            get {
                return ResourceManager.GetString("AppCommands_ExportRecipe_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exports the data from the recipes and recipe groups to a .csr file.
        /// </summary>
        public static string AppCommands_ExportRecipe_TooltipDescription {
            get {
                // The .csr extension is repeated in
                // AppCommands_ExportRecipeCommand_TooltipDescription. Both entries need the same
                // edit if the extension wording changes.
                return ResourceManager.GetString("AppCommands_ExportRecipe_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Recipes.
        /// </summary>
        public static string AppCommands_ExportRecipe_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ExportRecipe_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export all RECIPES available in this project to a .csr file in the path you select.
        /// </summary>
        public static string AppCommands_ExportRecipeCommand_TooltipDescription {
            get {
                // This text shares the .csr extension with the recipe export description above,
                // but it is held under its own key.
                return ResourceManager.GetString("AppCommands_ExportRecipeCommand_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export all triggers available in this project data to a .cstg file in the path you select.
        /// </summary>
        public static string AppCommands_ExportTrigger_TooltipDescription {
            get {
                // The .cstg extension is display text only. This property just returns it.
                return ResourceManager.GetString("AppCommands_ExportTrigger_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export all network access data (tunnels) to a .cste file in the path you select.
        /// </summary>
        public static string AppCommands_ExportTunneling_TooltipDescription {
            get {
                // The .cste extension appears only in the message text. Nothing here checks it.
                return ResourceManager.GetString("AppCommands_ExportTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export all user functions to a .cscf file in the path you select.
        /// </summary>
        public static string AppCommands_ExportUserFunctionCommand_TooltipDescription {
            get {
                // The .cscf extension is part of the resource value. It is not used for any lookup
                // in this class.
                return ResourceManager.GetString("AppCommands_ExportUserFunctionCommand_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Factory Settings.
        /// </summary>
        public static string AppCommands_FactExport_Title {
            get {
                // The Title and TooltipTitle for factory export share wording but are separate
                // entries. Either can be changed without touching the other.
                return ResourceManager.GetString("AppCommands_FactExport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation allows you to export the setup currently established in the project.
        /// </summary>
        public static string AppCommands_FactExport_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_FactExport_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Factory Settings.
        /// </summary>
        public static string AppCommands_FactExport_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_FactExport_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Factory Settings.
        /// </summary>
        public static string AppCommands_FactImport_Title {
            get {
                // The factory import entries mirror the export ones in structure. Each is looked
                // up by its own literal key.
                return ResourceManager.GetString("AppCommands_FactImport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation allows you to import a previously exported setup into the project.
        /// </summary>
        public static string AppCommands_FactImport_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_FactImport_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Factory Settings.
        /// </summary>
        public static string AppCommands_FactImport_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_FactImport_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find.
        /// </summary>
        public static string AppCommands_Find_Title {
            get {
                // Title and TooltipTitle both read "Find" but remain two entries. This lets the
                // caption and the tooltip heading differ per language.
                return ResourceManager.GetString("AppCommands_Find_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows searching for specific text in any object configured in the project.
        /// </summary>
        public static string AppCommands_Find_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Find_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find.
        /// </summary>
        public static string AppCommands_Find_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Find_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Manifest.
        /// </summary>
        public static string AppCommands_GenerateManifest_Title {
            get {
                return ResourceManager.GetString("AppCommands_GenerateManifest_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Manifest.
        /// </summary>
        public static string AppCommands_GenerateManifest_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_GenerateManifest_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option allows you to generate a project manifest.
        /// </summary>
        public static string AppCommands_GenerateManifest_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_GenerateManifest_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm /None/.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlarm_Title {
            get {
                // The "/None/" suffix appears only in the Title entry. The matching TooltipTitle
                // holds the bare name "Alarm", so the two must not be merged.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlarm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of a control that shows the alarm state of a digital tag (on, off).
        /// </summary>
        public static string AppCommands_Graphics_InsertAlarm_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlarm_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlarm_TooltipTitle {
            get {
                // The tooltip heading is the bare "Alarm", which differs from the Title with its
                // suffix.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlarm_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align bottoms.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignBottoms_Title {
            get {
                // This description says "sites" where the sibling entries say "positions". Each is
                // its own resource value, and nothing in code compares them.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignBottoms_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Bottoms action synchronizes the Y sites of the two objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignBottoms_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignBottoms_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Bottoms.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignBottoms_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignBottoms_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align centers.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignCenters_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignCenters_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Centers action synchronizes the centers of the two objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignCenters_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignCenters_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Centers.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignCenters_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignCenters_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align lefts.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignLefts_Title {
            get {
                // This entry matches AppCommands_AlignLeft_Title in text. It is looked up under
                // its own key.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignLefts_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Lefts action synchronizes the X positions of the left edges of all objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignLefts_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignLefts_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Lefts.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignLefts_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignLefts_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align middles.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignMiddles_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignMiddles_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Lefts action synchronizes the centers of the heights of all objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignMiddles_TooltipDescription {
            get {
                // This description belongs to the middles command; the key, not the wording,
                // decides which command it is for.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignMiddles_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Middles.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignMiddles_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignMiddles_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align rights.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignRights_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignRights_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Rights action synchronizes the X positions of the right edges of the two objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignRights_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignRights_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Rights.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignRights_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignRights_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align tops.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignTops_Title {
            get {
                // Align tops exists both as the top-level AlignTop key and here. The two are
                // separate resource entries.
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignTops_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Align Tops action synchronizes the Y positions of the top edges of the two objects.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignTops_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignTops_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Tops.
        /// </summary>
        public static string AppCommands_Graphics_InsertAlignTops_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertAlignTops_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bar Graph.
        /// </summary>
        public static string AppCommands_Graphics_InsertBarGraph_Title {
            get {
                // The bar graph Title and TooltipTitle are identical in text but stored
                // separately.
                return ResourceManager.GetString("AppCommands_Graphics_InsertBarGraph_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of a progress bar control.
        /// </summary>
        public static string AppCommands_Graphics_InsertBarGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertBarGraph_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bar Graph.
        /// </summary>
        public static string AppCommands_Graphics_InsertBarGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertBarGraph_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitmap /None/.
        /// </summary>
        public static string AppCommands_Graphics_InsertBitmap_Title {
            get {
                // Like the alarm command, the bitmap Title carries "/None/" while its TooltipTitle
                // does not. The two are kept as separate entries.
                return ResourceManager.GetString("AppCommands_Graphics_InsertBitmap_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of bitmap presentation of a set of demos. This presentation depends on the current value, maximum and minimum values.
        /// </summary>
        public static string AppCommands_Graphics_InsertBitmap_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertBitmap_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitmap.
        /// </summary>
        public static string AppCommands_Graphics_InsertBitmap_TooltipTitle {
            get {
                // The bitmap TooltipTitle has no suffix. Keep it apart from the Title entry.
                return ResourceManager.GetString("AppCommands_Graphics_InsertBitmap_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browser.
        /// </summary>
        public static string AppCommands_Graphics_InsertBrowser_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertBrowser_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to integrate the ActiveX control of the Web browser &quot;Microsoft Web Browser&quot; to ConfigSuite.
        /// </summary>
        public static string AppCommands_Graphics_InsertBrowser_TooltipDescription {
            get {
                // &quot; in the doc comment stands for a double quote. The value wraps the browser
                // name in real " characters.
                return ResourceManager.GetString("AppCommands_Graphics_InsertBrowser_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browser.
        /// </summary>
        public static string AppCommands_Graphics_InsertBrowser_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertBrowser_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button.
        /// </summary>
        public static string AppCommands_Graphics_InsertButton_Title {
            get {
                // The button Title and TooltipTitle are identical in text but kept as two lookups.
                return ResourceManager.GetString("AppCommands_Graphics_InsertButton_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of an Active X Command Button to the graphic screen.
        /// </summary>
        public static string AppCommands_Graphics_InsertButton_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertButton_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button.
        /// </summary>
        public static string AppCommands_Graphics_InsertButton_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertButton_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checkbox /None/.
        /// </summary>
        public static string AppCommands_Graphics_InsertCheckBox_Title {
            get {
                // The checkbox Title ends in "/None/" and its TooltipTitle does not. Any
                // translation has to keep that difference entry by entry.
                return ResourceManager.GetString("AppCommands_Graphics_InsertCheckBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of a control that allows you to change the value of a digital tag (on, off).
        /// </summary>
        public static string AppCommands_Graphics_InsertCheckBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertCheckBox_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checkbox.
        /// </summary>
        public static string AppCommands_Graphics_InsertCheckBox_TooltipTitle {
            get {
                // The checkbox TooltipTitle is the plain name and is stored separately from the
                // suffixed Title.
                return ResourceManager.GetString("AppCommands_Graphics_InsertCheckBox_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combo Box.
        /// </summary>
        public static string AppCommands_Graphics_InsertComboBox_Title {
            get {
                // Combo Box appears as both the Title and the TooltipTitle, each under its own
                // key.
                return ResourceManager.GetString("AppCommands_Graphics_InsertComboBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows you to insert a control from which you can select different pre-configured options to write in any configured object.
        /// </summary>
        public static string AppCommands_Graphics_InsertComboBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertComboBox_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combo Box.
        /// </summary>
        public static string AppCommands_Graphics_InsertComboBox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertComboBox_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        public static string AppCommands_Graphics_InsertDashboard_Title {
            get {
                // Dashboard has matching Title and TooltipTitle texts. Both are read separately on
                // each access.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDashboard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allows the insertion of a control for progress bar, gauge, analog indicator, clock or indicator lamp
        /// </summary>
        public static string AppCommands_Graphics_InsertDashboard_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDashboard_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        public static string AppCommands_Graphics_InsertDashboard_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDashboard_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Grid /None/.
        /// </summary>
        public static string AppCommands_Graphics_InsertDataGrid_Title {
            get {
                // The data grid Title also carries "/None/". Its TooltipTitle is the plain "Data
                // Grid", stored separately.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDataGrid_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This command allows you to insert a SEE Trend recorder control for the data of the trends configured in the project into a panel.
        /// </summary>
        public static string AppCommands_Graphics_InsertDataGrid_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDataGrid_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Grid.
        /// </summary>
        public static string AppCommands_Graphics_InsertDataGrid_TooltipTitle {
            get {
                // The data grid TooltipTitle is the plain name, without the suffix that the Title
                // carries.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDataGrid_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time Picker.
        /// </summary>
        public static string AppCommands_Graphics_InsertDateTimePicker_Title {
            get {
                // The date/time picker Title and TooltipTitle share wording, but there is one
                // resource entry for each.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDateTimePicker_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This SEE prompt control for date/time values allows inserting a chronometer into a panel.
        /// </summary>
        public static string AppCommands_Graphics_InsertDateTimePicker_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDateTimePicker_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time Picker.
        /// </summary>
        public static string AppCommands_Graphics_InsertDateTimePicker_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDateTimePicker_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Horizontal Spacing.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseHorizontalSpacing_Title {
            get {
                // The spacing command Title and TooltipTitle match. Either can be reworded
                // independently.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseHorizontalSpacing_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decreases the horizontal space between the right edge of the first selected object and the left edge of the second selected object and between the right edges of the other consecutively selected objects by 0.25 cm.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseHorizontalSpacing_TooltipDescription {
            get {
                // The 0.25 cm figure exists only as display text. Nothing in this class reads it
                // back, so editing the resource changes what the tooltip says, not how far objects
                // move.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseHorizontalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Horizontal Spacing.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseHorizontalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseHorizontalSpacing_TooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Vertical Spacing.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseVerticalSpacing_Title {
            get {
                // The vertical spacing Title and TooltipTitle share text. Both are separate
                // entries.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseVerticalSpacing_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decreases the vertical space between the bottom edge of the first selected object and the upper edge of the second selected object and between the bottom edges of the other objects selected consecutively by 0.25 cm.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseVerticalSpacing_TooltipDescription {
            get {
                // As with the horizontal case, 0.25 cm is only wording in the resource. The
                // vertical and horizontal texts are separate entries, so changing the step in one
                // does not change the other.
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseVerticalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Vertical Spacing.
        /// </summary>
        public static string AppCommands_Graphics_InsertDecreaseVerticalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertDecreaseVerticalSpacing_TooltipTitle", resourceCulture);
            }
        }
    }
}
