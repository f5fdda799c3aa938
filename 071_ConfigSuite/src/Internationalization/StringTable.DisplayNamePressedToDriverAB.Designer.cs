namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed.
        /// </summary>
        public static string DisplayName_Pressed {
            get {
                return ResourceManager.GetString("DisplayName_Pressed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed Border Thickness.
        /// </summary>
        public static string DisplayName_PressedBorderThickness {
            get {
                return ResourceManager.GetString("DisplayName_PressedBorderThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressed Brush.
        /// </summary>
        public static string DisplayName_PressedBrush {
            get {
                return ResourceManager.GetString("DisplayName_PressedBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string DisplayName_Priority {
            get {
                return ResourceManager.GetString("DisplayName_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radar Axis Label Format.
        /// </summary>
        public static string DisplayName_RadarAxisLabelFormat {
            get {
                return ResourceManager.GetString("DisplayName_RadarAxisLabelFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Prefix.
        /// </summary>
        public static string DisplayName_Rbs_DatabasePrefix {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_DatabasePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string DisplayName_Rbs_Priority {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string DisplayName_Rbs_Trigger {
            get {
                return ResourceManager.GetString("DisplayName_Rbs_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipe Document.
        /// </summary>
        public static string DisplayName_RecipeDocument {
            get {
                return ResourceManager.GetString("DisplayName_RecipeDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh Time.
        /// </summary>
        public static string DisplayName_RefreshTime {
            get {
                return ResourceManager.GetString("DisplayName_RefreshTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative.
        /// </summary>
        public static string DisplayName_Relative {
            get {
                return ResourceManager.GetString("DisplayName_Relative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative To.
        /// </summary>
        public static string DisplayName_RelativeTo {
            get {
                return ResourceManager.GetString("DisplayName_RelativeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Document.
        /// </summary>
        public static string DisplayName_ReportDocument {
            get {
                return ResourceManager.GetString("DisplayName_ReportDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resize Mode.
        /// </summary>
        public static string DisplayName_ResizeMode {
            get {
                return ResourceManager.GetString("DisplayName_ResizeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive.
        /// </summary>
        public static string DisplayName_Retentive {
            get {
                return ResourceManager.GetString("DisplayName_Retentive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive Parameter.
        /// </summary>
        public static string DisplayName_RetentiveParam {
            get {
                return ResourceManager.GetString("DisplayName_RetentiveParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retentive Value.
        /// </summary>
        public static string DisplayName_RetentiveValue {
            get {
                return ResourceManager.GetString("DisplayName_RetentiveValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returned to Normal After Ack Brush.
        /// </summary>
        public static string DisplayName_ReturnedUnackBrush {
            get {
                return ResourceManager.GetString("DisplayName_ReturnedUnackBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string DisplayName_Right {
            get {
                return ResourceManager.GetString("DisplayName_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string DisplayName_rowColor {
            get {
                return ResourceManager.GetString("DisplayName_rowColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Header Background.
        /// </summary>
        public static string DisplayName_RowHeaderBgd {
            get {
                return ResourceManager.GetString("DisplayName_RowHeaderBgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Header Foreground.
        /// </summary>
        public static string DisplayName_RowHeaderFgd {
            get {
                return ResourceManager.GetString("DisplayName_RowHeaderFgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Height.
        /// </summary>
        public static string DisplayName_RowHeight {
            get {
                return ResourceManager.GetString("DisplayName_RowHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Index.
        /// </summary>
        public static string DisplayName_RowIndex {
            get {
                return ResourceManager.GetString("DisplayName_RowIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Based System.
        /// </summary>
        public static string DisplayName_RuleBasedSystem {
            get {
                return ResourceManager.GetString("DisplayName_RuleBasedSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run on Tag Changed Script On Beggining.
        /// </summary>
        public static string DisplayName_RunOnTagChangedScriptOnBeggining {
            get {
                return ResourceManager.GetString("DisplayName_RunOnTagChangedScriptOnBeggining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Type.
        /// </summary>
        public static string DisplayName_SaveType {
            get {
                return ResourceManager.GetString("DisplayName_SaveType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Tags.
        /// </summary>
        public static string DisplayName_ScreenTags {
            get {
                return ResourceManager.GetString("DisplayName_ScreenTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Document.
        /// </summary>
        public static string DisplayName_SDocument {
            get {
                return ResourceManager.GetString("DisplayName_SDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string DisplayName_SelectAll {
            get {
                return ResourceManager.GetString("DisplayName_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Brush.
        /// </summary>
        public static string DisplayName_SelectedBrush {
            get {
                return ResourceManager.GetString("DisplayName_SelectedBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Grid Index.
        /// </summary>
        public static string DisplayName_SelectedGridIndex {
            get {
                return ResourceManager.GetString("DisplayName_SelectedGridIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Index.
        /// </summary>
        public static string DisplayName_SelectedIndex {
            get {
                return ResourceManager.GetString("DisplayName_SelectedIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Item.
        /// </summary>
        public static string DisplayName_SelectedItem {
            get {
                return ResourceManager.GetString("DisplayName_SelectedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line.
        /// </summary>
        public static string DisplayName_SelectedLine {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line Color.
        /// </summary>
        public static string DisplayName_SelectedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLineColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Line Style.
        /// </summary>
        public static string DisplayName_SelectedLineStyle {
            get {
                return ResourceManager.GetString("DisplayName_SelectedLineStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Member.
        /// </summary>
        public static string DisplayName_SelectedMember {
            get {
                return ResourceManager.GetString("DisplayName_SelectedMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Row Background.
        /// </summary>
        public static string DisplayName_SelectedrowColor {
            get {
                return ResourceManager.GetString("DisplayName_SelectedrowColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Tab Header Background.
        /// </summary>
        public static string DisplayName_SelectedTabHeaderBackground {
            get {
                return ResourceManager.GetString("DisplayName_SelectedTabHeaderBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Tag.
        /// </summary>
        public static string DisplayName_SelectedTag {
            get {
                return ResourceManager.GetString("DisplayName_SelectedTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Text.
        /// </summary>
        public static string DisplayName_SelectedText {
            get {
                return ResourceManager.GetString("DisplayName_SelectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Value.
        /// </summary>
        public static string DisplayName_SelectedValue {
            get {
                return ResourceManager.GetString("DisplayName_SelectedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection Border.
        /// </summary>
        public static string DisplayName_SelectionBorder {
            get {
                return ResourceManager.GetString("DisplayName_SelectionBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection Changed.
        /// </summary>
        public static string DisplayName_SelectionChanged {
            get {
                return ResourceManager.GetString("DisplayName_SelectionChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self Close.
        /// </summary>
        public static string DisplayName_SelfClose {
            get {
                return ResourceManager.GetString("DisplayName_SelfClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service.
        /// </summary>
        public static string DisplayName_Service {
            get {
                return ResourceManager.GetString("DisplayName_Service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Point.
        /// </summary>
        public static string DisplayName_SetPoint {
            get {
                return ResourceManager.GetString("DisplayName_SetPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Tags.
        /// </summary>
        public static string DisplayName_SetTags {
            get {
                return ResourceManager.GetString("DisplayName_SetTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Grid Lines.
        /// </summary>
        public static string DisplayName_ShowGridLines {
            get {
                return ResourceManager.GetString("DisplayName_ShowGridLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Header.
        /// </summary>
        public static string DisplayName_ShowHeader {
            get {
                return ResourceManager.GetString("DisplayName_ShowHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Header Buttons.
        /// </summary>
        public static string DisplayName_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("DisplayName_ShowHeaderButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show in Taskbar.
        /// </summary>
        public static string DisplayName_ShowInTaskBar {
            get {
                return ResourceManager.GetString("DisplayName_ShowInTaskBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Lines.
        /// </summary>
        public static string DisplayName_ShowLines {
            get {
                return ResourceManager.GetString("DisplayName_ShowLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Multiscale.
        /// </summary>
        public static string DisplayName_ShowMultiScale {
            get {
                return ResourceManager.GetString("DisplayName_ShowMultiScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation.
        /// </summary>
        public static string DisplayName_Simulation {
            get {
                return ResourceManager.GetString("DisplayName_Simulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Window App.
        /// </summary>
        public static string DisplayName_SingleWindow {
            get {
                return ResourceManager.GetString("DisplayName_SingleWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string DisplayName_Size {
            get {
                return ResourceManager.GetString("DisplayName_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Value.
        /// </summary>
        public static string DisplayName_SizeValue {
            get {
                return ResourceManager.GetString("DisplayName_SizeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart Config.
        /// </summary>
        public static string DisplayName_SmartConfig {
            get {
                return ResourceManager.GetString("DisplayName_SmartConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart Message Config.
        /// </summary>
        public static string DisplayName_SmartMessageConfig {
            get {
                return ResourceManager.GetString("DisplayName_SmartMessageConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space Between Cells.
        /// </summary>
        public static string DisplayName_SpaceBetweenCells {
            get {
                return ResourceManager.GetString("DisplayName_SpaceBetweenCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        public static string DisplayName_Spacing {
            get {
                return ResourceManager.GetString("DisplayName_Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source File.
        /// </summary>
        public static string DisplayName_SrcFile {
            get {
                return ResourceManager.GetString("DisplayName_SrcFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Tags Picker.
        /// </summary>
        public static string DisplayName_SreenTagsPicker {
            get {
                return ResourceManager.GetString("DisplayName_SreenTagsPicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string DisplayName_StartDate {
            get {
                return ResourceManager.GetString("DisplayName_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string DisplayName_StartDate_Trend {
            get {
                return ResourceManager.GetString("DisplayName_StartDate_Trend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Maximized.
        /// </summary>
        public static string DisplayName_StartMaximized {
            get {
                return ResourceManager.GetString("DisplayName_StartMaximized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step Frequency.
        /// </summary>
        public static string DisplayName_StepFrequency {
            get {
                return ResourceManager.GetString("DisplayName_StepFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stretch.
        /// </summary>
        public static string DisplayName_Stretch {
            get {
                return ResourceManager.GetString("DisplayName_Stretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol Config.
        /// </summary>
        public static string DisplayName_SymbolConfig {
            get {
                return ResourceManager.GetString("DisplayName_SymbolConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol Library Document.
        /// </summary>
        public static string DisplayName_SymbolLibraryDocument {
            get {
                return ResourceManager.GetString("DisplayName_SymbolLibraryDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Config.
        /// </summary>
        public static string DisplayName_TabConfig {
            get {
                return ResourceManager.GetString("DisplayName_TabConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Alignment.
        /// </summary>
        public static string DisplayName_TableAlignment {
            get {
                return ResourceManager.GetString("DisplayName_TableAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string DisplayName_Tag {
            get {
                return ResourceManager.GetString("DisplayName_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Config.
        /// </summary>
        public static string DisplayName_TagConfig {
            get {
                return ResourceManager.GetString("DisplayName_TagConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Name.
        /// </summary>
        public static string DisplayName_TagName {
            get {
                return ResourceManager.GetString("DisplayName_TagName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags Group Document.
        /// </summary>
        public static string DisplayName_TagsGroupDocument {
            get {
                return ResourceManager.GetString("DisplayName_TagsGroupDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Document.
        /// </summary>
        public static string DisplayName_TDocument {
            get {
                return ResourceManager.GetString("DisplayName_TDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Script.
        /// </summary>
        public static string DisplayName_TemplateScript {
            get {
                return ResourceManager.GetString("DisplayName_TemplateScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string DisplayName_Text {
            get {
                return ResourceManager.GetString("DisplayName_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Align.
        /// </summary>
        public static string DisplayName_TextAlign {
            get {
                return ResourceManager.GetString("DisplayName_TextAlign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrapping.
        /// </summary>
        public static string DisplayName_TextWrapping {
            get {
                return ResourceManager.GetString("DisplayName_TextWrapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        public static string DisplayName_Thickness {
            get {
                return ResourceManager.GetString("DisplayName_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Scroll.
        /// </summary>
        public static string DisplayName_THorizontalScroll {
            get {
                return ResourceManager.GetString("DisplayName_THorizontalScroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string DisplayName_Time {
            get {
                return ResourceManager.GetString("DisplayName_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Picker.
        /// </summary>
        public static string DisplayName_TimePicker {
            get {
                return ResourceManager.GetString("DisplayName_TimePicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Time to Trigger Level Up.
        /// </summary>
        public static string DisplayName_TimeToLevelUp {
            get {
                return ResourceManager.GetString("DisplayName_TimeToLevelUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string DisplayName_Title {
            get {
                return ResourceManager.GetString("DisplayName_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title Format.
        /// </summary>
        public static string DisplayName_TitleFormat {
            get {
                return ResourceManager.GetString("DisplayName_TitleFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title Horizontal Alignment.
        /// </summary>
        public static string DisplayName_TitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_TitleHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Button.
        /// </summary>
        public static string DisplayName_ToggleButton {
            get {
                return ResourceManager.GetString("DisplayName_ToggleButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toogling Tag.
        /// </summary>
        public static string DisplayName_ToogleTag {
            get {
                return ResourceManager.GetString("DisplayName_ToogleTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toolbar Background.
        /// </summary>
        public static string DisplayName_ToolbarBrush {
            get {
                return ResourceManager.GetString("DisplayName_ToolbarBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltip.
        /// </summary>
        public static string DisplayName_Tooltip {
            get {
                return ResourceManager.GetString("DisplayName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string DisplayName_Top {
            get {
                return ResourceManager.GetString("DisplayName_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transition Duration (ms).
        /// </summary>
        public static string DisplayName_TransitionDuration {
            get {
                return ResourceManager.GetString("DisplayName_TransitionDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tree Config.
        /// </summary>
        public static string DisplayName_TreeConfig {
            get {
                return ResourceManager.GetString("DisplayName_TreeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend Definitions.
        /// </summary>
        public static string DisplayName_TrendDefinitions {
            get {
                return ResourceManager.GetString("DisplayName_TrendDefinitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trend Shown Settings.
        /// </summary>
        public static string DisplayName_TrendShownSettings {
            get {
                return ResourceManager.GetString("DisplayName_TrendShownSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string DisplayName_Trigger {
            get {
                return ResourceManager.GetString("DisplayName_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        public static string DisplayName_True {
            get {
                return ResourceManager.GetString("DisplayName_True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Document.
        /// </summary>
        public static string DisplayName_TunDocument {
            get {
                return ResourceManager.GetString("DisplayName_TunDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Scroll.
        /// </summary>
        public static string DisplayName_TVerticalScroll {
            get {
                return ResourceManager.GetString("DisplayName_TVerticalScroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string DisplayName_Type {
            get {
                return ResourceManager.GetString("DisplayName_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type Filter.
        /// </summary>
        public static string DisplayName_TypeFilter {
            get {
                return ResourceManager.GetString("DisplayName_TypeFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        public static string DisplayName_Url {
            get {
                return ResourceManager.GetString("DisplayName_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use All Project Tags.
        /// </summary>
        public static string DisplayName_UseAllProjectTags {
            get {
                return ResourceManager.GetString("DisplayName_UseAllProjectTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emitter Object.
        /// </summary>
        public static string DisplayName_UserObject {
            get {
                return ResourceManager.GetString("DisplayName_UserObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string DisplayName_Value {
            get {
                return ResourceManager.GetString("DisplayName_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value If Selected.
        /// </summary>
        public static string DisplayName_ValueIfSelected {
            get {
                return ResourceManager.GetString("DisplayName_ValueIfSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value Limits.
        /// </summary>
        public static string DisplayName_ValueLimits {
            get {
                return ResourceManager.GetString("DisplayName_ValueLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value Send on Bad Quality.
        /// </summary>
        public static string DisplayName_ValueOnBadQuality {
            get {
                return ResourceManager.GetString("DisplayName_ValueOnBadQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variables.
        /// </summary>
        public static string DisplayName_Variables {
            get {
                return ResourceManager.GetString("DisplayName_Variables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variance.
        /// </summary>
        public static string DisplayName_Variance {
            get {
                return ResourceManager.GetString("DisplayName_Variance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment.
        /// </summary>
        public static string DisplayName_VerticalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_VerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Tag.
        /// </summary>
        public static string DisplayName_ViewTag {
            get {
                return ResourceManager.GetString("DisplayName_ViewTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vector Document.
        /// </summary>
        public static string DisplayName_VXLDocument {
            get {
                return ResourceManager.GetString("DisplayName_VXLDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch Dog.
        /// </summary>
        public static string DisplayName_WatchDog {
            get {
                return ResourceManager.GetString("DisplayName_WatchDog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string DisplayName_Width {
            get {
                return ResourceManager.GetString("DisplayName_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        public static string DisplayName_Window {
            get {
                return ResourceManager.GetString("DisplayName_Window", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Location.
        /// </summary>
        public static string DisplayName_WindowLocation {
            get {
                return ResourceManager.GetString("DisplayName_WindowLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Location Setting.
        /// </summary>
        public static string DisplayName_WindowLocationSetting {
            get {
                return ResourceManager.GetString("DisplayName_WindowLocationSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Size.
        /// </summary>
        public static string DisplayName_WindowSize {
            get {
                return ResourceManager.GetString("DisplayName_WindowSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Style.
        /// </summary>
        public static string DisplayName_WindowStyle {
            get {
                return ResourceManager.GetString("DisplayName_WindowStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Type.
        /// </summary>
        public static string DisplayName_WindowType {
            get {
                return ResourceManager.GetString("DisplayName_WindowType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X1.
        /// </summary>
        public static string DisplayName_X1 {
            get {
                return ResourceManager.GetString("DisplayName_X1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X2.
        /// </summary>
        public static string DisplayName_X2 {
            get {
                return ResourceManager.GetString("DisplayName_X2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y1.
        /// </summary>
        public static string DisplayName_Y1 {
            get {
                return ResourceManager.GetString("DisplayName_Y1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y2.
        /// </summary>
        public static string DisplayName_Y2 {
            get {
                return ResourceManager.GetString("DisplayName_Y2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZIndex.
        /// </summary>
        public static string DisplayName_ZIndex {
            get {
                return ResourceManager.GetString("DisplayName_ZIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Array Index.
        /// </summary>
        public static string DisplayNome_SelectedArrayIndex {
            get {
                return ResourceManager.GetString("DisplayNome_SelectedArrayIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        public static string DisplayTag_Angle {
            get {
                return ResourceManager.GetString("DisplayTag_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (,Division by zero is not possible).
        /// </summary>
        public static string DivideByZero {
            get {
                return ResourceManager.GetString("DivideByZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (,Invalid values for denominator or divisor.).
        /// </summary>
        public static string DivRem_InvalidValues {
            get {
                return ResourceManager.GetString("DivRem_InvalidValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colors.
        /// </summary>
        public static string dlg_SelectBrush_Colors {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Colors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string dlg_SelectBrush_Custom {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Brush.
        /// </summary>
        public static string dlg_SelectBrush_Title {
            get {
                return ResourceManager.GetString("dlg_SelectBrush_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;About.
        /// </summary>
        public static string dlgAboutTitle {
            get {
                return ResourceManager.GetString("dlgAboutTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (variable as null).
        /// </summary>
        public static string Do_Exception {
            get {
                return ResourceManager.GetString("Do_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dockable &amp;Window.
        /// </summary>
        public static string DockableContentCommands_DockableFloatingWindow {
            get {
                return ResourceManager.GetString("DockableContentCommands_DockableFloatingWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Floating Window.
        /// </summary>
        public static string DockableContentCommands_FloatingWindow {
            get {
                return ResourceManager.GetString("DockableContentCommands_FloatingWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show as Doc&amp;ument.
        /// </summary>
        public static string DockableContentCommands_ShowAsDocument {
            get {
                return ResourceManager.GetString("DockableContentCommands_ShowAsDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle A&amp;uto Hide.
        /// </summary>
        public static string DockableContentCommands_ToggleAutoHide {
            get {
                return ResourceManager.GetString("DockableContentCommands_ToggleAutoHide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Options Menu.
        /// </summary>
        public static string DockablePane_ShowOptionsMenu {
            get {
                return ResourceManager.GetString("DockablePane_ShowOptionsMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string DockablePaneCommands_Close {
            get {
                return ResourceManager.GetString("DockablePaneCommands_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Hide.
        /// </summary>
        public static string DockablePaneCommands_Hide {
            get {
                return ResourceManager.GetString("DockablePaneCommands_Hide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle A&amp;uto Hide.
        /// </summary>
        public static string DockablePaneCommands_ToggleAutoHide {
            get {
                return ResourceManager.GetString("DockablePaneCommands_ToggleAutoHide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        public static string DockableTitleBuildDock {
            get {
                return ResourceManager.GetString("DockableTitleBuildDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Find.
        /// </summary>
        public static string DockableTitleFind {
            get {
                return ResourceManager.GetString("DockableTitleFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search results.
        /// </summary>
        public static string DockableTitleFindDock {
            get {
                return ResourceManager.GetString("DockableTitleFindDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Log.
        /// </summary>
        public static string DockableTitleLog {
            get {
                return ResourceManager.GetString("DockableTitleLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Log.
        /// </summary>
        public static string DockableTitleLogDock {
            get {
                return ResourceManager.GetString("DockableTitleLogDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Output.
        /// </summary>
        public static string DockableTitleOutput {
            get {
                return ResourceManager.GetString("DockableTitleOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Console AvalonDock.
        /// </summary>
        public static string DockableTitleOutputDock {
            get {
                return ResourceManager.GetString("DockableTitleOutputDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to File.
        /// </summary>
        public static string DockButtonSaveToFile {
            get {
                return ResourceManager.GetString("DockButtonSaveToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        public static string DockCheckBoxPause {
            get {
                return ResourceManager.GetString("DockCheckBoxPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Pause.
        /// </summary>
        public static string DockPaused {
            get {
                return ResourceManager.GetString("DockPaused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document doesn&apos;t exist.
        /// </summary>
        public static string DocNotExist {
            get {
                return ResourceManager.GetString("DocNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &apos;{0}&apos; character is not allowed in document names..
        /// </summary>
        public static string Document_InvalidName {
            get {
                return ResourceManager.GetString("Document_InvalidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document already has this name..
        /// </summary>
        public static string Document_SaveSameName {
            get {
                return ResourceManager.GetString("Document_SaveSameName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floating &amp;Document.
        /// </summary>
        public static string DocumentContentCommands_FloatingDocument {
            get {
                return ResourceManager.GetString("DocumentContentCommands_FloatingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabbed Doc&amp;ument.
        /// </summary>
        public static string DocumentContentCommands_TabbedDocument {
            get {
                return ResourceManager.GetString("DocumentContentCommands_TabbedDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Name.
        /// </summary>
        public static string DocumentName_Name {
            get {
                return ResourceManager.GetString("DocumentName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Name!.
        /// </summary>
        public static string DocumentName_NameField {
            get {
                return ResourceManager.GetString("DocumentName_NameField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Name:.
        /// </summary>
        public static string DocumentName_Title {
            get {
                return ResourceManager.GetString("DocumentName_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close A&amp;ll Documents.
        /// </summary>
        public static string DocumentPaneCommands_CloseAll {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All But This.
        /// </summary>
        public static string DocumentPaneCommands_CloseAllButThis {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseAllButThis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close this.
        /// </summary>
        public static string DocumentPaneCommands_CloseThis {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_CloseThis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Horizontal Tab &amp;Group.
        /// </summary>
        public static string DocumentPaneCommands_NewHorizontalTabGroup {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_NewHorizontalTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Vertical Tabbed &amp;View.
        /// </summary>
        public static string DocumentPaneCommands_NewVerticalTabGroup {
            get {
                return ResourceManager.GetString("DocumentPaneCommands_NewVerticalTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Tab.
        /// </summary>
        public static string Documents_CloseTab {
            get {
                return ResourceManager.GetString("Documents_CloseTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In this VBA scripting section you can write VBA methods: one boolean method that can receive arguments (type, variables and conditions) and determine when the script should be executed, and also a void method to write the action to be executed..
        /// </summary>
        public static string DotNet_MethodsDescription {
            get {
                return ResourceManager.GetString("DotNet_MethodsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In this VBA scripting section, you should define properties used in the trigger condition and select their source (tags and/or screen selected object). When at least one of these properties changes, this script will be executed..
        /// </summary>
        public static string DotNet_PropertiesDescription {
            get {
                return ResourceManager.GetString("DotNet_PropertiesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Browser.
        /// </summary>
        public static string DotNetBrowser {
            get {
                return ResourceManager.GetString("DotNetBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Event.
        /// </summary>
        public static string DotNetEvent {
            get {
                return ResourceManager.GetString("DotNetEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Event Script.
        /// </summary>
        public static string DotNetEventScript {
            get {
                return ResourceManager.GetString("DotNetEventScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string DotNetEventsTab {
            get {
                return ResourceManager.GetString("DotNetEventsTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string DotNetGeneralTab {
            get {
                return ResourceManager.GetString("DotNetGeneralTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Methods.
        /// </summary>
        public static string DotNetMethods {
            get {
                return ResourceManager.GetString("DotNetMethods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C# Methods.
        /// </summary>
        public static string DotNetMethodsTab {
            get {
                return ResourceManager.GetString("DotNetMethodsTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string DotNetPropertiesTab {
            get {
                return ResourceManager.GetString("DotNetPropertiesTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Property.
        /// </summary>
        public static string DotNetProperty {
            get {
                return ResourceManager.GetString("DotNetProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Return.
        /// </summary>
        public static string DotNetReturn {
            get {
                return ResourceManager.GetString("DotNetReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Selected.
        /// </summary>
        public static string DotNetSelected {
            get {
                return ResourceManager.GetString("DotNetSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Tag.
        /// </summary>
        public static string DotNetTag {
            get {
                return ResourceManager.GetString("DotNetTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBA Trigger.
        /// </summary>
        public static string DotNetTrigger {
            get {
                return ResourceManager.GetString("DotNetTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric type objects that can handle scalars, vectors and matrices and apply numeric methods on them..
        /// </summary>
        public static string DotNumerics_Description {
            get {
                return ResourceManager.GetString("DotNumerics_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The arrays have different sizes. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_DifferentSizes {
            get {
                return ResourceManager.GetString("DotNumerics_DifferentSizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tag does&apos;t exist in the project..
        /// </summary>
        public static string DotNumerics_DoestExist {
            get {
                return ResourceManager.GetString("DotNumerics_DoestExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NA values. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_NotNumeric {
            get {
                return ResourceManager.GetString("DotNumerics_NotNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One dimensional arrays are not accepted. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_OneDimension {
            get {
                return ResourceManager.GetString("DotNumerics_OneDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a double or complex type object..
        /// </summary>
        public static string DotNumerics_Tooltip {
            get {
                return ResourceManager.GetString("DotNumerics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two dimensional arrays are not accepted. It was not possible to execute the selected method..
        /// </summary>
        public static string DotNumerics_TwoDimensions {
            get {
                return ResourceManager.GetString("DotNumerics_TwoDimensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is only allowed if a DLL was added to the project..
        /// </summary>
        public static string DotNumerics_UseDll {
            get {
                return ResourceManager.GetString("DotNumerics_UseDll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid double..
        /// </summary>
        public static string DoubleValidationRules_InvalidDouble {
            get {
                return ResourceManager.GetString("DoubleValidationRules_InvalidDouble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downsampling not supported for DataSource..
        /// </summary>
        public static string Downsampling_NotSupported_DataSource {
            get {
                return ResourceManager.GetString("Downsampling_NotSupported_DataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver not properly configured..
        /// </summary>
        public static string Driver_AB_Error_Connection {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can&apos;t send values from a tag that is not a Alarm or Message..
        /// </summary>
        public static string Driver_AB_Error_Read {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver not Initialized..
        /// </summary>
        public static string Driver_AB_Error_Read_NotInitiliazed {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Read_NotInitiliazed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type cannot be a Message or a Alarm..
        /// </summary>
        public static string Driver_AB_Error_Write {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver has not been initialized..
        /// </summary>
        public static string Driver_AB_Error_Write_NotInitiliazed {
            get {
                return ResourceManager.GetString("Driver_AB_Error_Write_NotInitiliazed", resourceCulture);
            }
        }
    }
}
