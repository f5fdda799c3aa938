namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed.
        /// </summary>
        public static string DisplayName_Pressed {
            get {
                return ResourceManager.GetString("DisplayName_Pressed", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed Border Thickness.
        /// </summary>
        public static string DisplayName_PressedBorderThickness {
            get {
                return ResourceManager.GetString("DisplayName_PressedBorderThickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed Brush.
        /// </summary>
        public static string DisplayName_PressedBrush {
            get {
                return ResourceManager.GetString("DisplayName_PressedBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string DisplayName_Priority {
            get {
                return ResourceManager.GetString("DisplayName_Priority", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radar Axis Label Format.
        /// </summary>
        public static string DisplayName_RadarAxisLabelFormat {
            get {
                return ResourceManager.GetString("DisplayName_RadarAxisLabelFormat", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Prefix.
        /// </summary>
        public static string DisplayName_Rbs_DatabasePrefix {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_DatabasePrefix", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string DisplayName_Rbs_Priority {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_Priority", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string DisplayName_Rbs_Trigger {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_Trigger", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipe Document.
        /// </summary>
        public static string DisplayName_RecipeDocument {
            get {
                return ResourceManager.GetString("DisplayName_RecipeDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh Time.
        /// </summary>
        public static string DisplayName_RefreshTime {
            get {
                return ResourceManager.GetString("DisplayName_RefreshTime", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative.
        /// </summary>
        public static string DisplayName_Relative {
            get {
                return ResourceManager.GetString("DisplayName_Relative", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative To.
        /// </summary>
        public static string DisplayName_RelativeTo {
            get {
                return ResourceManager.GetString("DisplayName_RelativeTo", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Document.
        /// </summary>
        public static string DisplayName_ReportDocument {
            get {
                return ResourceManager.GetString("DisplayName_ReportDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resize Mode.
        /// </summary>
        public static string DisplayName_ResizeMode {
            get {
                return ResourceManager.GetString("DisplayName_ResizeMode", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive.
        /// </summary>
        public static string DisplayName_Retentive {
            get {
                return ResourceManager.GetString("DisplayName_Retentive", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive Parameter.
        /// </summary>
        public static string DisplayName_RetentiveParam {
            get {
                return ResourceManager.GetString("DisplayName_RetentiveParam", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive Value.
        /// </summary>
        public static string DisplayName_RetentiveValue {
            get {
                return ResourceManager.GetString("DisplayName_RetentiveValue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returned to Normal After Ack Brush.
        /// </summary>
        public static string DisplayName_ReturnedUnackBrush {
            get {
                return ResourceManager.GetString("DisplayName_ReturnedUnackBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string DisplayName_Right {
            get {
                return ResourceManager.GetString("DisplayName_Right", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string DisplayName_rowColor {
            get {
                return ResourceManager.GetString("DisplayName_rowColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Header Background.
        /// </summary>
        public static string DisplayName_RowHeaderBgd {
            get {
                return ResourceManager.GetString("DisplayName_RowHeaderBgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Header Foreground.
        /// </summary>
        public static string DisplayName_RowHeaderFgd {
            get {
                return ResourceManager.GetString("DisplayName_RowHeaderFgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Height.
        /// </summary>
        public static string DisplayName_RowHeight {
            get {
                return ResourceManager.GetString("DisplayName_RowHeight", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Index.
        /// </summary>
        public static string DisplayName_RowIndex {
            get {
                return ResourceManager.GetString("DisplayName_RowIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Based System.
        /// </summary>
        public static string DisplayName_RuleBasedSystem {
            get {
                return ResourceManager.GetString("DisplayName_RuleBasedSystem", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run on Tag Changed Script On Beggining.
        /// </summary>
        public static string DisplayName_RunOnTagChangedScriptOnBeggining {
            get {
                return ResourceManager.GetString("DisplayName_RunOnTagChangedScriptOnBeggining", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Type.
        /// </summary>
        public static string DisplayName_SaveType {
            get {
                return ResourceManager.GetString("DisplayName_SaveType", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Tags.
        /// </summary>
        public static string DisplayName_ScreenTags {
            get {
                return ResourceManager.GetString("DisplayName_ScreenTags", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Document.
        /// </summary>
        public static string DisplayName_SDocument {
            get {
                return ResourceManager.GetString("DisplayName_SDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string DisplayName_SelectAll {
            get {
                return ResourceManager.GetString("DisplayName_SelectAll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Brush.
        /// </summary>
        public static string DisplayName_SelectedBrush {
            get {
                return ResourceManager.GetString("DisplayName_SelectedBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Grid Index.
        /// </summary>
        public static string DisplayName_SelectedGridIndex {
            get {
                return ResourceManager.GetString("DisplayName_SelectedGridIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Index.
        /// </summary>
        public static string DisplayName_SelectedIndex {
            get {
                return ResourceManager.GetString("DisplayName_SelectedIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Item.
        /// </summary>
        public static string DisplayName_SelectedItem {
            get {
                return ResourceManager.GetString("DisplayName_SelectedItem", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line.
        /// </summary>
        public static string DisplayName_SelectedLine {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLine", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line Color.
        /// </summary>
        public static string DisplayName_SelectedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLineColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line Style.
        /// </summary>
        public static string DisplayName_SelectedLineStyle {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLineStyle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Member.
        /// </summary>
        public static string DisplayName_SelectedMember {
            get {
                return ResourceManager.GetString("DisplayName_SelectedMember", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Row Background.
        /// </summary>
        public static string DisplayName_SelectedrowColor {
            get {
                return ResourceManager.GetString("DisplayName_SelectedrowColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Tab Header Background.
        /// </summary>
        public static string DisplayName_SelectedTabHeaderBackground {
            get {
                return ResourceManager.GetString("DisplayName_SelectedTabHeaderBackground", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Tag.
        /// </summary>
        public static string DisplayName_SelectedTag {
            get {
                return ResourceManager.GetString("DisplayName_SelectedTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Text.
        /// </summary>
        public static string DisplayName_SelectedText {
            get {
                return ResourceManager.GetString("DisplayName_SelectedText", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Value.
        /// </summary>
        public static string DisplayName_SelectedValue {
            get {
                return ResourceManager.GetString("DisplayName_SelectedValue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection Border.
        /// </summary>
        public static string DisplayName_SelectionBorder {
            get {
                return ResourceManager.GetString("DisplayName_SelectionBorder", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection Changed.
        /// </summary>
        public static string DisplayName_SelectionChanged {
            get {
                return ResourceManager.GetString("DisplayName_SelectionChanged", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self Close.
        /// </summary>
        public static string DisplayName_SelfClose {
            get {
                return ResourceManager.GetString("DisplayName_SelfClose", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service.
        /// </summary>
        public static string DisplayName_Service {
            get {
                return ResourceManager.GetString("DisplayName_Service", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Point.
        /// </summary>
        public static string DisplayName_SetPoint {
            get {
                return ResourceManager.GetString("DisplayName_SetPoint", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Tags.
        /// </summary>
        public static string DisplayName_SetTags {
            get {
                return ResourceManager.GetString("DisplayName_SetTags", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Grid Lines.
        /// </summary>
        public static string DisplayName_ShowGridLines {
            get {
                return ResourceManager.GetString("DisplayName_ShowGridLines", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Header.
        /// </summary>
        public static string DisplayName_ShowHeader {
            get {
                return ResourceManager.GetString("DisplayName_ShowHeader", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Header Buttons.
        /// </summary>
        public static string DisplayName_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("DisplayName_ShowHeaderButtons", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show in Taskbar.
        /// </summary>
        public static string DisplayName_ShowInTaskBar {
            get {
                return ResourceManager.GetString("DisplayName_ShowInTaskBar", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Lines.
        /// </summary>
        public static string DisplayName_ShowLines {
            get {
                return ResourceManager.GetString("DisplayName_ShowLines", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Multiscale.
        /// </summary>
        public static string DisplayName_ShowMultiScale {
            get {
                return ResourceManager.GetString("DisplayName_ShowMultiScale", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation.
        /// </summary>
        public static string DisplayName_Simulation {
            get {
                return ResourceManager.GetString("DisplayName_Simulation", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Window App.
        /// </summary>
        public static string DisplayName_SingleWindow {
            get {
                return ResourceManager.GetString("DisplayName_SingleWindow", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string DisplayName_Size {
            get {
                return ResourceManager.GetString("DisplayName_Size", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Value.
        /// </summary>
        public static string DisplayName_SizeValue {
            get {
                return ResourceManager.GetString("DisplayName_SizeValue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart Config.
        /// </summary>
        public static string DisplayName_SmartConfig {
            get {
                return ResourceManager.GetString("DisplayName_SmartConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart Message Config.
        /// </summary>
        public static string DisplayName_SmartMessageConfig {
            get {
                return ResourceManager.GetString("DisplayName_SmartMessageConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space Between Cells.
        /// </summary>
        public static string DisplayName_SpaceBetweenCells {
            get {
                return ResourceManager.GetString("DisplayName_SpaceBetweenCells", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        public static string DisplayName_Spacing {
            get {
                return ResourceManager.GetString("DisplayName_Spacing", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source File.
        /// </summary>
        public static string DisplayName_SrcFile {
            get {
                return ResourceManager.GetString("DisplayName_SrcFile", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Tags Picker.
        /// </summary>
        public static string DisplayName_SreenTagsPicker {
            get {
                return ResourceManager.GetString("DisplayName_SreenTagsPicker", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string DisplayName_StartDate {
            get {
                return ResourceManager.GetString("DisplayName_StartDate", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string DisplayName_StartDate_Trend {
            get {
                return ResourceManager.GetString("DisplayName_StartDate_Trend", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Maximized.
        /// </summary>
        public static string DisplayName_StartMaximized {
            get {
                return ResourceManager.GetString("DisplayName_StartMaximized", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step Frequency.
        /// </summary>
        public static string DisplayName_StepFrequency {
            get {
                return ResourceManager.GetString("DisplayName_StepFrequency", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stretch.
        /// </summary>
        public static string DisplayName_Stretch {
            get {
                return ResourceManager.GetString("DisplayName_Stretch", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol Config.
        /// </summary>
        public static string DisplayName_SymbolConfig {
            get {
                return ResourceManager.GetString("DisplayName_SymbolConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol Library Document.
        /// </summary>
        public static string DisplayName_SymbolLibraryDocument {
            get {
                return ResourceManager.GetString("DisplayName_SymbolLibraryDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Config.
        /// </summary>
        public static string DisplayName_TabConfig {
            get {
                return ResourceManager.GetString("DisplayName_TabConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Alignment.
        /// </summary>
        public static string DisplayName_TableAlignment {
            get {
                return ResourceManager.GetString("DisplayName_TableAlignment", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string DisplayName_Tag {
            get {
                return ResourceManager.GetString("DisplayName_Tag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Config.
        /// </summary>
        public static string DisplayName_TagConfig {
            get {
                return ResourceManager.GetString("DisplayName_TagConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Name.
        /// </summary>
        public static string DisplayName_TagName {
            get {
                return ResourceManager.GetString("DisplayName_TagName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags Group Document.
        /// </summary>
        public static string DisplayName_TagsGroupDocument {
            get {
                return ResourceManager.GetString("DisplayName_TagsGroupDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Document.
        /// </summary>
        public static string DisplayName_TDocument {
            get {
                return ResourceManager.GetString("DisplayName_TDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Script.
        /// </summary>
        public static string DisplayName_TemplateScript {
            get {
                return ResourceManager.GetString("DisplayName_TemplateScript", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string DisplayName_Text {
            get {
                return ResourceManager.GetString("DisplayName_Text", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Align.
        /// </summary>
        public static string DisplayName_TextAlign {
            get {
                return ResourceManager.GetString("DisplayName_TextAlign", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrapping.
        /// </summary>
        public static string DisplayName_TextWrapping {
            get {
                return ResourceManager.GetString("DisplayName_TextWrapping", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        public static string DisplayName_Thickness {
            get {
                return ResourceManager.GetString("DisplayName_Thickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Scroll.
        /// </summary>
        public static string DisplayName_THorizontalScroll {
            get {
                return ResourceManager.GetString("DisplayName_THorizontalScroll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string DisplayName_Time {
            get {
                return ResourceManager.GetString("DisplayName_Time", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Picker.
        /// </summary>
        public static string DisplayName_TimePicker {
            get {
                return ResourceManager.GetString("DisplayName_TimePicker", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Time to Trigger Level Up.
        /// </summary>
        public static string DisplayName_TimeToLevelUp {
            get {
                return ResourceManager.GetString("DisplayName_TimeToLevelUp", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string DisplayName_Title {
            get {
                return ResourceManager.GetString("DisplayName_Title", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title Format.
        /// </summary>
        public static string DisplayName_TitleFormat {
            get {
                return ResourceManager.GetString("DisplayName_TitleFormat", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title Horizontal Alignment.
        /// </summary>
        public static string DisplayName_TitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_TitleHorizontalAlignment", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Button.
        /// </summary>
        public static string DisplayName_ToggleButton {
            get {
                return ResourceManager.GetString("DisplayName_ToggleButton", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toogling Tag.
        /// </summary>
        public static string DisplayName_ToogleTag {
            get {
                return ResourceManager.GetString("DisplayName_ToogleTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toolbar Background.
        /// </summary>
        public static string DisplayName_ToolbarBrush {
            get {
                return ResourceManager.GetString("DisplayName_ToolbarBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltip.
        /// </summary>
        public static string DisplayName_Tooltip {
            get {
                return ResourceManager.GetString("DisplayName_Tooltip", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string DisplayName_Top {
            get {
                return ResourceManager.GetString("DisplayName_Top", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transition Duration (ms).
        /// </summary>
        public static string DisplayName_TransitionDuration {
            get {
                return ResourceManager.GetString("DisplayName_TransitionDuration", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tree Config.
        /// </summary>
        public static string DisplayName_TreeConfig {
            get {
                return ResourceManager.GetString("DisplayName_TreeConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend Definitions.
        /// </summary>
        public static string DisplayName_TrendDefinitions {
            get {
                return ResourceManager.GetString("DisplayName_TrendDefinitions", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend Shown Settings.
        /// </summary>
        public static string DisplayName_TrendShownSettings {
            get {
                return ResourceManager.GetString("DisplayName_TrendShownSettings", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string DisplayName_Trigger {
            get {
                return ResourceManager.GetString("DisplayName_Trigger", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        public static string DisplayName_True {
            get {
                return ResourceManager.GetString("DisplayName_True", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Document.
        /// </summary>
        public static string DisplayName_TunDocument {
            get {
                return ResourceManager.GetString("DisplayName_TunDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Scroll.
        /// </summary>
        public static string DisplayName_TVerticalScroll {
            get {
                return ResourceManager.GetString("DisplayName_TVerticalScroll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string DisplayName_Type {
            get {
                return ResourceManager.GetString("DisplayName_Type", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type Filter.
        /// </summary>
        public static string DisplayName_TypeFilter {
            get {
                return ResourceManager.GetString("DisplayName_TypeFilter", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        public static string DisplayName_Url {
            get {
                return ResourceManager.GetString("DisplayName_Url", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use All Project Tags.
        /// </summary>
        public static string DisplayName_UseAllProjectTags {
            get {
                return ResourceManager.GetString("DisplayName_UseAllProjectTags", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emitter Object.
        /// </summary>
        public static string DisplayName_UserObject {
            get {
                return ResourceManager.GetString("DisplayName_UserObject", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string DisplayName_Value {
            get {
                return ResourceManager.GetString("DisplayName_Value", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value If Selected.
        /// </summary>
        public static string DisplayName_ValueIfSelected {
            get {
                return ResourceManager.GetString("DisplayName_ValueIfSelected", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value Limits.
        /// </summary>
        public static string DisplayName_ValueLimits {
            get {
                return ResourceManager.GetString("DisplayName_ValueLimits", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value Send on Bad Quality.
        /// </summary>
        public static string DisplayName_ValueOnBadQuality {
            get {
                return ResourceManager.GetString("DisplayName_ValueOnBadQuality", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variables.
        /// </summary>
        public static string DisplayName_Variables {
            get {
                return ResourceManager.GetString("DisplayName_Variables", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variance.
        /// </summary>
        public static string DisplayName_Variance {
            get {
                return ResourceManager.GetString("DisplayName_Variance", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment.
        /// </summary>
        public static string DisplayName_VerticalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_VerticalAlignment", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Tag.
        /// </summary>
        public static string DisplayName_ViewTag {
            get {
                return ResourceManager.GetString("DisplayName_ViewTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vector Document.
        /// </summary>
        public static string DisplayName_VXLDocument {
            get {
                return ResourceManager.GetString("DisplayName_VXLDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch Dog.
        /// </summary>
        public static string DisplayName_WatchDog {
            get {
                return ResourceManager.GetString("DisplayName_WatchDog", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string DisplayName_Width {
            get {
                return ResourceManager.GetString("DisplayName_Width", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        public static string DisplayName_Window {
            get {
                return ResourceManager.GetString("DisplayName_Window", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Location.
        /// </summary>
        public static string DisplayName_WindowLocation {
            get {
                return ResourceManager.GetString("DisplayName_WindowLocation", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Location Setting.
        /// </summary>
        public static string DisplayName_WindowLocationSetting {
            get {
                return ResourceManager.GetString("DisplayName_WindowLocationSetting", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Size.
        /// </summary>
        public static string DisplayName_WindowSize {
            get {
                return ResourceManager.GetString("DisplayName_WindowSize", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Style.
        /// </summary>
        public static string DisplayName_WindowStyle {
            get {
                return ResourceManager.GetString("DisplayName_WindowStyle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Type.
        /// </summary>
        public static string DisplayName_WindowType {
            get {
                return ResourceManager.GetString("DisplayName_WindowType", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X1.
        /// </summary>
        public static string DisplayName_X1 {
            get {
                return ResourceManager.GetString("DisplayName_X1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X2.
        /// </summary>
        public static string DisplayName_X2 {
            get {
                return ResourceManager.GetString("DisplayName_X2", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y1.
        /// </summary>
        public static string DisplayName_Y1 {
            get {
                return ResourceManager.GetString("DisplayName_Y1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y2.
        /// </summary>
        public static string DisplayName_Y2 {
            get {
                return ResourceManager.GetString("DisplayName_Y2", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZIndex.
        /// </summary>
        public static string DisplayName_ZIndex {
            get {
                return ResourceManager.GetString("DisplayName_ZIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Array Index.
        /// </summary>
        public static string DisplayNome_SelectedArrayIndex {
            get {
                return ResourceManager.GetString("DisplayNome_SelectedArrayIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        public static string DisplayTag_Angle {
            get {
                return ResourceManager.GetString("DisplayTag_Angle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (,Division by zero is not possible).
        /// </summary>
        public static string DivideByZero {
            get {
                return ResourceManager.GetString("DivideByZero", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (,Invalid values for denominator or divisor.).
        /// </summary>
        public static string DivRem_InvalidValues {
            get {
                return ResourceManager.GetString("DivRem_InvalidValues", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colors.
        /// </summary>
        public static string dlg_SelectBrush_Colors {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Colors", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string dlg_SelectBrush_Custom {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Custom", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Brush.
        /// </summary>
        public static string dlg_SelectBrush_Title {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Title", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;About.
        /// </summary>
        public static string dlgAboutTitle {
            get {
                return ResourceManager.GetString("dlgAboutTitle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (variable as null).
        /// </summary>
        public static string Do_Exception {
            get {
                return ResourceManager.GetString("Do_Exception", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dockable &amp;Window.
        /// </summary>
        public static string DockableContentCommands_DockableFloatingWindow {
            get {
                return ResourceManager.GetString("DockableContentCommands_DockableFloatingWindow", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Floating Window.
        /// </summary>
        public static string DockableContentCommands_FloatingWindow {
            get {
                return ResourceManager.GetString("DockableContentCommands_FloatingWindow", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show as Doc&amp;ument.
        /// </summary>
        public static string DockableContentCommands_ShowAsDocument {
            get {
                return ResourceManager.GetString("DockableContentCommands_ShowAsDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle A&amp;uto Hide.
        /// </summary>
        public static string DockableContentCommands_ToggleAutoHide {
            get {
                return ResourceManager.GetString("DockableContentCommands_ToggleAutoHide", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Options Menu.
        /// </summary>
        public static string DockablePane_ShowOptionsMenu {
            get {
                return ResourceManager.GetString("DockablePane_ShowOptionsMenu", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string DockablePaneCommands_Close {
            get {
                return ResourceManager.GetString("DockablePaneCommands_Close", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Hide.
        /// </summary>
        public static string DockablePaneCommands_Hide {
            get {
                return ResourceManager.GetString("DockablePaneCommands_Hide", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle A&amp;uto Hide.
        /// </summary>
        public static string DockablePaneCommands_ToggleAutoHide {
            get {
                return ResourceManager.GetString("DockablePaneCommands_ToggleAutoHide", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        public static string DockableTitleBuildDock {
            get {
                return ResourceManager.GetString("DockableTitleBuildDock", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Find.
        /// </summary>
        public static string DockableTitleFind {
            get {
                return ResourceManager.GetString("DockableTitleFind", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search results.
        /// </summary>
        public static string DockableTitleFindDock {
            get {
                return ResourceManager.GetString("DockableTitleFindDock", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Log.
        /// </summary>
        public static string DockableTitleLog {
            get {
                return ResourceManager.GetString("DockableTitleLog", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Log.
        /// </summary>
        public static string DockableTitleLogDock {
            get {
                return ResourceManager.GetString("DockableTitleLogDock", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Output.
        /// </summary>
        public static string DockableTitleOutput {
            get {
                return ResourceManager.GetString("DockableTitleOutput", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Console AvalonDock.
        /// </summary>
        public static string DockableTitleOutputDock {
            get {
                return ResourceManager.GetString("DockableTitleOutputDock", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to File.
        /// </summary>
        public static string DockButtonSaveToFile {
            get {
                return ResourceManager.GetString("DockButtonSaveToFile", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        public static string DockCheckBoxPause {
            get {
                return ResourceManager.GetString("DockCheckBoxPause", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Pause.
        /// </summary>
        public static string DockPaused {
            get {
                return ResourceManager.GetString("DockPaused", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document doesn&apos;t exist.
        /// </summary>
        public static string DocNotExist {
            get {
                return ResourceManager.GetString("DocNotExist", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &apos;{0}&apos; character is not allowed in document names..
        /// </summary>
        public static string Document_InvalidName {
            get {
                return ResourceManager.GetString("Document_InvalidName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document already has this name..
        /// </summary>
        public static string Document_SaveSameName {
            get {
                return ResourceManager.GetString("Document_SaveSameName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floating &amp;Document.
        /// </summary>
        public static string DocumentContentCommands_FloatingDocument {
            get {
                return ResourceManager.GetString("DocumentContentCommands_FloatingDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabbed Doc&amp;ument.
        /// </summary>
        public static string DocumentContentCommands_TabbedDocument {
            get {
                return ResourceManager.GetString("DocumentContentCommands_TabbedDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Name.
        /// </summary>
        public static string DocumentName_Name {
            get {
                return ResourceManager.GetString("DocumentName_Name", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Name!.
        /// </summary>
        public static string DocumentName_NameField {
            get {
                return ResourceManager.GetString("DocumentName_NameField", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Name:.
        /// </summary>
        public static string DocumentName_Title {
            get {
                return ResourceManager.GetString("DocumentName_Title", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close A&amp;ll Documents.
        /// </summary>
        public static string DocumentPaneCommands_CloseAll {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseAll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All But This.
        /// </summary>
        public static string DocumentPaneCommands_CloseAllButThis {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseAllButThis", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close this.
        /// </summary>
        public static string DocumentPaneCommands_CloseThis {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseThis", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Horizontal Tab &amp;Group.
        /// </summary>
        public static string DocumentPaneCommands_NewHorizontalTabGroup {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_NewHorizontalTabGroup", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Vertical Tabbed &amp;View.
        /// </summary>
        public static string DocumentPaneCommands_NewVerticalTabGroup {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_NewVerticalTabGroup", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Tab.
        /// </summary>
        public static string Documents_CloseTab {
            get {
                return ResourceManager.GetString("Documents_CloseTab", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In this VBA scripting section you can write VBA methods: one boolean method that can receive arguments (type, variables and conditions) and determine when the script should be executed, and also a void method to write the action to be executed..
        /// </summary>
        public static string DotNet_MethodsDescription {
            get {
                return ResourceManager.GetString("DotNet_MethodsDescription", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In this VBA scripting section, you should define properties used in the trigger condition and select their source (tags and/or screen selected object). When at least one of these properties changes, this script will be executed..
        /// </summary>
        public static string DotNet_PropertiesDescription {
            get {
                return ResourceManager.GetString("DotNet_PropertiesDescription", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Browser.
        /// </summary>
        public static string DotNetBrowser {
            get {
                return ResourceManager.GetString("DotNetBrowser", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Event.
        /// </summary>
        public static string DotNetEvent {
            get {
                return ResourceManager.GetString("DotNetEvent", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Event Script.
        /// </summary>
        public static string DotNetEventScript {
            get {
                return ResourceManager.GetString("DotNetEventScript", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string DotNetEventsTab {
            get {
                return ResourceManager.GetString("DotNetEventsTab", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string DotNetGeneralTab {
            get {
                return ResourceManager.GetString("DotNetGeneralTab", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Methods.
        /// </summary>
        public static string DotNetMethods {
            get {
                return ResourceManager.GetString("DotNetMethods", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Methods.
        /// </summary>
        public static string DotNetMethodsTab {
            get {
                return ResourceManager.GetString("DotNetMethodsTab", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string DotNetPropertiesTab {
            get {
                return ResourceManager.GetString("DotNetPropertiesTab", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Property.
        /// </summary>
        public static string DotNetProperty {
            get {
                return ResourceManager.GetString("DotNetProperty", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Return.
        /// </summary>
        public static string DotNetReturn {
            get {
                return ResourceManager.GetString("DotNetReturn", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Selected.
        /// </summary>
        public static string DotNetSelected {
            get {
                return ResourceManager.GetString("DotNetSelected", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Tag.
        /// </summary>
        public static string DotNetTag {
            get {
                return ResourceManager.GetString("DotNetTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Trigger.
        /// </summary>
        public static string DotNetTrigger {
            get {
                return ResourceManager.GetString("DotNetTrigger", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric type objects that can handle scalars, vectors and matrices and apply numeric methods on them..
        /// </summary>
        public static string DotNumerics_Description {
            get {
                return ResourceManager.GetString("DotNumerics_Description", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The arrays have different sizes. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_DifferentSizes {
            get {
                return ResourceManager.GetString("DotNumerics_DifferentSizes", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tag does&apos;t exist in the project..
        /// </summary>
        public static string DotNumerics_DoestExist {
            get {
                return ResourceManager.GetString("DotNumerics_DoestExist", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NA values. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_NotNumeric {
            get {
                return ResourceManager.GetString("DotNumerics_NotNumeric", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One dimensional arrays are not accepted. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_OneDimension {
            get {
                return ResourceManager.GetString("DotNumerics_OneDimension", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a double or complex type object..
        /// </summary>
        public static string DotNumerics_Tooltip {
            get {
                return ResourceManager.GetString("DotNumerics_Tooltip", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two dimensional arrays are not accepted. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_TwoDimensions {
            get {
                return ResourceManager.GetString("DotNumerics_TwoDimensions", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is only allowed if a DLL was added to the project..
        /// </summary>
        public static string DotNumerics_UseDll {
            get {
                return ResourceManager.GetString("DotNumerics_UseDll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid double..
        /// </summary>
        public static string DoubleValidationRules_InvalidDouble {
            get {
                return ResourceManager.GetString("DoubleValidationRules_InvalidDouble", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downsampling not supported for DataSource..
        /// </summary>
        public static string Downsampling_NotSupported_DataSource {
            get {
                return ResourceManager.GetString("Downsampling_NotSupported_DataSource", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver not properly configured..
        /// </summary>
        public static string Driver_AB_Error_Connection {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Connection", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can&apos;t send values from a tag that is not a Alarm or Message..
        /// </summary>
        public static string Driver_AB_Error_Read {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Read", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver not Initialized..
        /// </summary>
        public static string Driver_AB_Error_Read_NotInitiliazed {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Read_NotInitiliazed", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type cannot be a Message or a Alarm..
        /// </summary>
        public static string Driver_AB_Error_Write {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Write", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver has not been initialized..
        /// </summary>
        public static string Driver_AB_Error_Write_NotInitiliazed {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Write_NotInitiliazed", tCLgPv2USF);
            }
        }
    }
}
