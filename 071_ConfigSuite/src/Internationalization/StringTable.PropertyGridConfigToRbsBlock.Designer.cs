namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Step:.
        /// </summary>
        public static string PropertyGrid_Config_StepFrequency {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_StepFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stretch.
        /// </summary>
        public static string PropertyGrid_Config_Stretch {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Stretch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Symbol file.
        /// </summary>
        public static string PropertyGrid_Config_SymbolFile {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SymbolFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Config.
        /// </summary>
        public static string PropertyGrid_Config_TabConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TabConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Alignment.
        /// </summary>
        public static string PropertyGrid_Config_TableAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TableAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string PropertyGrid_Config_Tag {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string PropertyGrid_Config_Text {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text alignment.
        /// </summary>
        public static string PropertyGrid_Config_TextAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TextAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text wrapping.
        /// </summary>
        public static string PropertyGrid_Config_TextWrapping {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TextWrapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        public static string PropertyGrid_Config_Thickness {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Three States.
        /// </summary>
        public static string PropertyGrid_Config_ThreeStates {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ThreeStates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Picker.
        /// </summary>
        public static string PropertyGrid_Config_TimePicker {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TimePicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title format.
        /// </summary>
        public static string PropertyGrid_Config_TitleFormat {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TitleFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title horizontal alignment.
        /// </summary>
        public static string PropertyGrid_Config_TitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TitleHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Button.
        /// </summary>
        public static string PropertyGrid_Config_ToggleButton {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ToggleButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string PropertyGrid_Config_ToggleButton_Tag {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ToggleButton_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltip.
        /// </summary>
        public static string PropertyGrid_Config_Tooltip {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transition duration.
        /// </summary>
        public static string PropertyGrid_Config_TransitionDuration {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TransitionDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tree view config.
        /// </summary>
        public static string PropertyGrid_Config_TreeViewConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TreeViewConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend configuration.
        /// </summary>
        public static string PropertyGrid_Config_TrendConfiguration {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TrendConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend customize area.
        /// </summary>
        public static string PropertyGrid_Config_TrendCustomizeArea {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_TrendCustomizeArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL to open.
        /// </summary>
        public static string PropertyGrid_Config_UrlToOpen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_UrlToOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL video to open.
        /// </summary>
        public static string PropertyGrid_Config_URLVideoToOpen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_URLVideoToOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PropertyGrid_Config_Value {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value limits.
        /// </summary>
        public static string PropertyGrid_Config_ValueLimits {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ValueLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical alignment.
        /// </summary>
        public static string PropertyGrid_Config_VerticalAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_VerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical scroll.
        /// </summary>
        public static string PropertyGrid_Config_VerticalScroll {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_VerticalScroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window location setting.
        /// </summary>
        public static string PropertyGrid_Config_WindowLocationSetting {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_WindowLocationSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window style.
        /// </summary>
        public static string PropertyGrid_Config_WindowStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_WindowStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string PropertyGrid_confirmApply_caption {
            get {
                return ResourceManager.GetString("PropertyGrid_confirmApply_caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The graphic &apos;{0}&apos; has unsaved changes.
        ///Do you want to keep these changes?.
        /// </summary>
        public static string PropertyGrid_confirmApply_text {
            get {
                return ResourceManager.GetString("PropertyGrid_confirmApply_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial value.
        /// </summary>
        public static string PropertyGrid_DataTypes_Tag_InitialValue {
            get {
                return ResourceManager.GetString("PropertyGrid_DataTypes_Tag_InitialValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arc thickness.
        /// </summary>
        public static string PropertyGrid_GaugeArc_ArcThickness {
            get {
                return ResourceManager.GetString("PropertyGrid_GaugeArc_ArcThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cap radius.
        /// </summary>
        public static string PropertyGrid_GaugeArc_CapRadius {
            get {
                return ResourceManager.GetString("PropertyGrid_GaugeArc_CapRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End angle.
        /// </summary>
        public static string PropertyGrid_GaugeArc_EndAngle {
            get {
                return ResourceManager.GetString("PropertyGrid_GaugeArc_EndAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gap angle.
        /// </summary>
        public static string PropertyGrid_GaugeArc_GapAngle {
            get {
                return ResourceManager.GetString("PropertyGrid_GaugeArc_GapAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start angle.
        /// </summary>
        public static string PropertyGrid_GaugeArc_StartAngle {
            get {
                return ResourceManager.GetString("PropertyGrid_GaugeArc_StartAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hot key.
        /// </summary>
        public static string PropertyGrid_HotKey {
            get {
                return ResourceManager.GetString("PropertyGrid_HotKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache.
        /// </summary>
        public static string PropertyGrid_Info_Cache {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Cache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instances.
        /// </summary>
        public static string PropertyGrid_Info_Cache_Instances {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Cache_Instances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is enabled.
        /// </summary>
        public static string PropertyGrid_Info_Cache_IsEnabled {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Cache_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string PropertyGrid_Info_Cache_Options {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Cache_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre-cached graphics.
        /// </summary>
        public static string PropertyGrid_Info_Cache_PreCachedGraphics {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Cache_PreCachedGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document template.
        /// </summary>
        public static string PropertyGrid_Info_DocumentTemplate {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_DocumentTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draggable.
        /// </summary>
        public static string PropertyGrid_Info_Draggable {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Draggable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string PropertyGrid_Info_Duration {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End date.
        /// </summary>
        public static string PropertyGrid_Info_EndDate {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line position.
        /// </summary>
        public static string PropertyGrid_Info_LinePosition {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_LinePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X1.
        /// </summary>
        public static string PropertyGrid_Info_LinePosition_X1 {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_LinePosition_X1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X2.
        /// </summary>
        public static string PropertyGrid_Info_LinePosition_X2 {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_LinePosition_X2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y1.
        /// </summary>
        public static string PropertyGrid_Info_LinePosition_Y1 {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_LinePosition_Y1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y2.
        /// </summary>
        public static string PropertyGrid_Info_LinePosition_Y2 {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_LinePosition_Y2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string PropertyGrid_Info_Location {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string PropertyGrid_Info_Location_Left {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Location_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string PropertyGrid_Info_Location_Top {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Location_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyGrid_Info_Name {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show multi scale.
        /// </summary>
        public static string PropertyGrid_Info_ShowMultiScale {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_ShowMultiScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string PropertyGrid_Info_Size {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string PropertyGrid_Info_Size_Height {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Size_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string PropertyGrid_Info_Size_Width {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Size_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start date.
        /// </summary>
        public static string PropertyGrid_Info_StartDate {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string PropertyGrid_Info_Title {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string PropertyGrid_Info_Type {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table.
        /// </summary>
        public static string PropertyGrid_Info_Type_Table {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Type_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window location left.
        /// </summary>
        public static string PropertyGrid_Info_Window_Location_Left {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Window_Location_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window location top.
        /// </summary>
        public static string PropertyGrid_Info_Window_Location_Top {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Window_Location_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window size height.
        /// </summary>
        public static string PropertyGrid_Info_Window_Size_Height {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Window_Size_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window size width.
        /// </summary>
        public static string PropertyGrid_Info_Window_Size_Width {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Window_Size_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window location.
        /// </summary>
        public static string PropertyGrid_Info_WindowLocation {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_WindowLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window size.
        /// </summary>
        public static string PropertyGrid_Info_WindowSize {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_WindowSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z-Index.
        /// </summary>
        public static string PropertyGrid_Info_Z_Index {
            get {
                return ResourceManager.GetString("PropertyGrid_Info_Z-Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyGrid_Object_Name {
            get {
                return ResourceManager.GetString("PropertyGrid_Object_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed border thickness.
        /// </summary>
        public static string PropertyGrid_PressedBorderThickness {
            get {
                return ResourceManager.GetString("PropertyGrid_PressedBorderThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        public static string PropertyGrid_PressedBorderThickness_Bottom {
            get {
                return ResourceManager.GetString("PropertyGrid_PressedBorderThickness_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string PropertyGrid_PressedBorderThickness_Left {
            get {
                return ResourceManager.GetString("PropertyGrid_PressedBorderThickness_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string PropertyGrid_PressedBorderThickness_Right {
            get {
                return ResourceManager.GetString("PropertyGrid_PressedBorderThickness_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string PropertyGrid_PressedBorderThickness_Top {
            get {
                return ResourceManager.GetString("PropertyGrid_PressedBorderThickness_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse double click.
        /// </summary>
        public static string PropertyGrid_Script_MouseDoubleClick {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseDoubleClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse down.
        /// </summary>
        public static string PropertyGrid_Script_MouseDown {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse right down.
        /// </summary>
        public static string PropertyGrid_Script_MouseRightDown {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseRightDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse right up.
        /// </summary>
        public static string PropertyGrid_Script_MouseRightUp {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseRightUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse up.
        /// </summary>
        public static string PropertyGrid_Script_MouseUp {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mouse while down.
        /// </summary>
        public static string PropertyGrid_Script_MouseWhile {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_MouseWhile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection changed.
        /// </summary>
        public static string PropertyGrid_Script_SelectionChanged {
            get {
                return ResourceManager.GetString("PropertyGrid_Script_SelectionChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string PropertyGrid_Search {
            get {
                return ResourceManager.GetString("PropertyGrid_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string PropertyGrid_Security {
            get {
                return ResourceManager.GetString("PropertyGrid_Security", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can close this graphic.
        /// </summary>
        public static string PropertyGrid_Security_CanCloseThisGraphic {
            get {
                return ResourceManager.GetString("PropertyGrid_Security_CanCloseThisGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can do action.
        /// </summary>
        public static string PropertyGrid_Security_CanDoAction {
            get {
                return ResourceManager.GetString("PropertyGrid_Security_CanDoAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can E-Sign.
        /// </summary>
        public static string PropertyGrid_Security_CanESign {
            get {
                return ResourceManager.GetString("PropertyGrid_Security_CanESign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can open this graphic.
        /// </summary>
        public static string PropertyGrid_Security_CanOpenThisGraphic {
            get {
                return ResourceManager.GetString("PropertyGrid_Security_CanOpenThisGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected member.
        /// </summary>
        public static string PropertyGrid_SelectedMember {
            get {
                return ResourceManager.GetString("PropertyGrid_SelectedMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        public static string PropertyGrid_SetTags {
            get {
                return ResourceManager.GetString("PropertyGrid_SetTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection item.
        /// </summary>
        public static string PropertyGrid_Tag_AlarmConfig_ConnectionItem {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_AlarmConfig_ConnectionItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formatted Ts.
        /// </summary>
        public static string PropertyGrid_Tag_AlarmConfig_FormattedTs {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_AlarmConfig_FormattedTs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save type.
        /// </summary>
        public static string PropertyGrid_Tag_AlarmConfig_SaveType {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_AlarmConfig_SaveType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms settings.
        /// </summary>
        public static string PropertyGrid_Tag_ButtonAlarmsSettings {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_ButtonAlarmsSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag settings.
        /// </summary>
        public static string PropertyGrid_Tag_ButtonTagSettings {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_ButtonTagSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication.
        /// </summary>
        public static string PropertyGrid_Tag_Communication {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_Communication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string PropertyGrid_Tag_Description {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eng. Units.
        /// </summary>
        public static string PropertyGrid_Tag_EngUnits {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_EngUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial value.
        /// </summary>
        public static string PropertyGrid_Tag_InitialValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_InitialValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max. value.
        /// </summary>
        public static string PropertyGrid_Tag_MaxValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_MaxValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min. value.
        /// </summary>
        public static string PropertyGrid_Tag_MinValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_MinValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyGrid_Tag_Name {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC access.
        /// </summary>
        public static string PropertyGrid_Tag_OPCAccess {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_OPCAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive value.
        /// </summary>
        public static string PropertyGrid_Tag_RetentiveValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_RetentiveValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected member.
        /// </summary>
        public static string PropertyGrid_Tag_SelectedMember {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_SelectedMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set point.
        /// </summary>
        public static string PropertyGrid_Tag_SetPoint {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_SetPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value on bad quality.
        /// </summary>
        public static string PropertyGrid_Tag_ValueOnBadQuality {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_ValueOnBadQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viewer tag scope.
        /// </summary>
        public static string PropertyGrid_Tag_ViewerTagScope {
            get {
                return ResourceManager.GetString("PropertyGrid_Tag_ViewerTagScope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags settings.
        /// </summary>
        public static string PropertyGrid_TagsSettings {
            get {
                return ResourceManager.GetString("PropertyGrid_TagsSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose which tag and the corresponding alarms do you want to show in this graphic.
        /// </summary>
        public static string PropertyGrid_TagsSettings_Tooltip {
            get {
                return ResourceManager.GetString("PropertyGrid_TagsSettings_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltips.
        /// </summary>
        public static string PropertyGrid_ToolTips {
            get {
                return ResourceManager.GetString("PropertyGrid_ToolTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use default.
        /// </summary>
        public static string PropertyGrid_UseDefault {
            get {
                return ResourceManager.GetString("PropertyGrid_UseDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Tag.
        /// </summary>
        public static string PropertyGrid_ViewTag {
            get {
                return ResourceManager.GetString("PropertyGrid_ViewTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to False.
        /// </summary>
        public static string PropertyGridTemplate_False {
            get {
                return ResourceManager.GetString("PropertyGridTemplate_False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        public static string PropertyGridTemplate_True {
            get {
                return ResourceManager.GetString("PropertyGridTemplate_True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Others.
        /// </summary>
        public static string PropertyWrapper_Others {
            get {
                return ResourceManager.GetString("PropertyWrapper_Others", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string PropEvent_Value {
            get {
                return ResourceManager.GetString("PropEvent_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please save your document before enabliting password protection..
        /// </summary>
        public static string ProtectWithPassword_DocumentDirty {
            get {
                return ResourceManager.GetString("ProtectWithPassword_DocumentDirty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Congratulations! Your file is now protected using Password and all files inside the Custom ConfigSuite.Press OK to exit ConfigSuite.
        /// </summary>
        public static string ProtectWithPassword_Success {
            get {
                return ResourceManager.GetString("ProtectWithPassword_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Question.
        /// </summary>
        public static string Question {
            get {
                return ResourceManager.GetString("Question", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hr.
        /// </summary>
        public static string RateAlarm_hr {
            get {
                return ResourceManager.GetString("RateAlarm_hr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        public static string RateAlarm_min {
            get {
                return ResourceManager.GetString("RateAlarm_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate.
        /// </summary>
        public static string RateAlarm_Rate {
            get {
                return ResourceManager.GetString("RateAlarm_Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate of change.
        /// </summary>
        public static string RateAlarm_RateofChange {
            get {
                return ResourceManager.GetString("RateAlarm_RateofChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sec.
        /// </summary>
        public static string RateAlarm_s {
            get {
                return ResourceManager.GetString("RateAlarm_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string rbCancel {
            get {
                return ResourceManager.GetString("rbCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change.
        /// </summary>
        public static string rbChange {
            get {
                return ResourceManager.GetString("rbChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string rbDelete {
            get {
                return ResourceManager.GetString("rbDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assertion.
        /// </summary>
        public static string RBS_Action_Assertion {
            get {
                return ResourceManager.GetString("RBS_Action_Assertion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASync.
        /// </summary>
        public static string RBS_Action_Async {
            get {
                return ResourceManager.GetString("RBS_Action_Async", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body.
        /// </summary>
        public static string RBS_Action_Body {
            get {
                return ResourceManager.GetString("RBS_Action_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Config.
        /// </summary>
        public static string RBS_Action_Config {
            get {
                return ResourceManager.GetString("RBS_Action_Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create event.
        /// </summary>
        public static string RBS_Action_CreateEvent {
            get {
                return ResourceManager.GetString("RBS_Action_CreateEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string RBS_Action_Description {
            get {
                return ResourceManager.GetString("RBS_Action_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body, Email, Subject, and Config can&apos;t be empty.
        /// </summary>
        public static string Rbs_Action_Email_Error {
            get {
                return ResourceManager.GetString("Rbs_Action_Email_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body, Email and Subject can&apos;t be empty.
        /// </summary>
        public static string Rbs_Action_Email_Error_EmailSent {
            get {
                return ResourceManager.GetString("Rbs_Action_Email_Error_EmailSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Group.
        /// </summary>
        public static string RBS_Action_Event_Group {
            get {
                return ResourceManager.GetString("RBS_Action_Event_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Message.
        /// </summary>
        public static string RBS_Action_Event_Message {
            get {
                return ResourceManager.GetString("RBS_Action_Event_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Priority.
        /// </summary>
        public static string RBS_Action_Event_Priority {
            get {
                return ResourceManager.GetString("RBS_Action_Event_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority should be between 1 th 1000.
        /// </summary>
        public static string RBS_Action_Event_Priority_Error {
            get {
                return ResourceManager.GetString("RBS_Action_Event_Priority_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string RBS_Action_Name {
            get {
                return ResourceManager.GetString("RBS_Action_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string RBS_Action_None {
            get {
                return ResourceManager.GetString("RBS_Action_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Script.
        /// </summary>
        public static string RBS_Action_RunScript {
            get {
                return ResourceManager.GetString("RBS_Action_RunScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action saved successfully!.
        /// </summary>
        public static string RBS_Action_SaveAction {
            get {
                return ResourceManager.GetString("RBS_Action_SaveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text String - Runtime Scripting can&apos;t be empty.
        /// </summary>
        public static string Rbs_Action_Script_Error {
            get {
                return ResourceManager.GetString("Rbs_Action_Script_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send email.
        /// </summary>
        public static string RBS_Action_SendEmail {
            get {
                return ResourceManager.GetString("RBS_Action_SendEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Tag Value.
        /// </summary>
        public static string RBS_Action_SetTagValue {
            get {
                return ResourceManager.GetString("RBS_Action_SetTagValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subject.
        /// </summary>
        public static string RBS_Action_Subject {
            get {
                return ResourceManager.GetString("RBS_Action_Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action description.
        /// </summary>
        public static string RBS_Action_Tooltip_Description {
            get {
                return ResourceManager.GetString("RBS_Action_Tooltip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action name.
        /// </summary>
        public static string RBS_Action_Tooltip_Name {
            get {
                return ResourceManager.GetString("RBS_Action_Tooltip_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action type.
        /// </summary>
        public static string RBS_Action_Tooltip_Type {
            get {
                return ResourceManager.GetString("RBS_Action_Tooltip_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name is required!.
        /// </summary>
        public static string Rbs_ActionEdit_Name {
            get {
                return ResourceManager.GetString("Rbs_ActionEdit_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database connection.
        /// </summary>
        public static string Rbs_AggregateFunction_DatabaseConnection {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_DatabaseConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Rbs_AggregateFunction_Description {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click above to edit Query directly.
        /// </summary>
        public static string Rbs_AggregateFunction_EditQuery {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_EditQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing Query will lose your changes. Do you want to continue?.
        /// </summary>
        public static string Rbs_AggregateFunction_LoseChanges {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_LoseChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query.
        /// </summary>
        public static string Rbs_AggregateFunction_Query {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Set Aggregate Functions.
        /// </summary>
        public static string Rbs_AggregateFunction_RuleSetAggregateFunctions {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_RuleSetAggregateFunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Rbs_AggregateFunction_Save {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggreagate Functions.
        /// </summary>
        public static string Rbs_AggregateFunction_Title {
            get {
                return ResourceManager.GetString("Rbs_AggregateFunction_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected Assertion.
        /// </summary>
        public static string Rbs_Assertion_Action_Delete {
            get {
                return ResourceManager.GetString("Rbs_Assertion_Action_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Assertion.
        /// </summary>
        public static string Rbs_Assertion_Action_Insert {
            get {
                return ResourceManager.GetString("Rbs_Assertion_Action_Insert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Text.
        /// </summary>
        public static string Rbs_Assertion_AddText {
            get {
                return ResourceManager.GetString("Rbs_Assertion_AddText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Variable.
        /// </summary>
        public static string Rbs_Assertion_AddVariable {
            get {
                return ResourceManager.GetString("Rbs_Assertion_AddVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable can&apos;t be empty..
        /// </summary>
        public static string Rbs_Assertion_Error_TwoVariables {
            get {
                return ResourceManager.GetString("Rbs_Assertion_Error_TwoVariables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assertion.
        /// </summary>
        public static string RBS_Assertions_Assertion {
            get {
                return ResourceManager.GetString("RBS_Assertions_Assertion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string RBS_Assertions_Delete {
            get {
                return ResourceManager.GetString("RBS_Assertions_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate.
        /// </summary>
        public static string RBS_Assertions_Duplicate {
            get {
                return ResourceManager.GetString("RBS_Assertions_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string RBS_Assertions_Edit {
            get {
                return ResourceManager.GetString("RBS_Assertions_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is nothing to import because the RBS file is empty..
        /// </summary>
        public static string Rbs_Assertions_Import_RuntimeFile {
            get {
                return ResourceManager.GetString("Rbs_Assertions_Import_RuntimeFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Scripting learning responses.
        /// </summary>
        public static string Rbs_Assertions_Reset_RuntimeFile {
            get {
                return ResourceManager.GetString("Rbs_Assertions_Reset_RuntimeFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string Rbs_Assertions_Reset_RuntimeFile_Button {
            get {
                return ResourceManager.GetString("Rbs_Assertions_Reset_RuntimeFile_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statement.
        /// </summary>
        public static string RBS_Assertions_Statement {
            get {
                return ResourceManager.GetString("RBS_Assertions_Statement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string RBS_Assertions_Type {
            get {
                return ResourceManager.GetString("RBS_Assertions_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggregate Functions.
        /// </summary>
        public static string Rbs_Block_AggregateFunctions {
            get {
                return ResourceManager.GetString("Rbs_Block_AggregateFunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to And.
        /// </summary>
        public static string Rbs_Block_And {
            get {
                return ResourceManager.GetString("Rbs_Block_And", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assertion.
        /// </summary>
        public static string Rbs_Block_Assertion {
            get {
                return ResourceManager.GetString("Rbs_Block_Assertion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DateTime After.
        /// </summary>
        public static string Rbs_Block_DateTimeAfter {
            get {
                return ResourceManager.GetString("Rbs_Block_DateTimeAfter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DateTime Before.
        /// </summary>
        public static string Rbs_Block_DateTimeBefore {
            get {
                return ResourceManager.GetString("Rbs_Block_DateTimeBefore", resourceCulture);
            }
        }
    }
}
