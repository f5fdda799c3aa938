namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {

        /// <summary>
        ///   Dependent on the client&apos;s configuration.
        /// </summary>
        public static string Description_Rbs_IsEnabled {
            get {
                return ResourceManager.GetString("Description_Rbs_IsEnabled", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Priority for RBS Alarms.
        /// </summary>
        public static string Description_Rbs_Priority {
            get {
                return ResourceManager.GetString("Description_Rbs_Priority", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Deviation bewteen Setpoint &amp; Variable to Trigger a RBS Alarm.
        /// </summary>
        public static string Description_Rbs_Trigger {
            get {
                return ResourceManager.GetString("Description_Rbs_Trigger", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   How frequently will the Grid Be refreshed.
        /// </summary>
        public static string Description_RefreshTime {
            get {
                return ResourceManager.GetString("Description_RefreshTime", tCLgPv2USF);
            }
        }
        
        public static string Description_Relative {
            get {
                return ResourceManager.GetString("Description_Relative", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Angle of the Image Inside of Its Container.
        /// </summary>
        public static string Description_RelativeAngle {
            get {
                return ResourceManager.GetString("Description_RelativeAngle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Relative movement coordinates.
        /// </summary>
        public static string Description_RelativeTo {
            get {
                return ResourceManager.GetString("Description_RelativeTo", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Indentifies the ResizeMode of the Window.
        /// </summary>
        public static string Description_ResizeMode {
            get {
                return ResourceManager.GetString("Description_ResizeMode", tCLgPv2USF);
            }
        }
        
        public static string Description_Retentive {
            get {
                return ResourceManager.GetString("Description_Retentive", tCLgPv2USF);
            }
        }
        
        public static string Description_RetentiveParam {
            get {
                return ResourceManager.GetString("Description_RetentiveParam", tCLgPv2USF);
            }
        }
        
        public static string Description_RetentiveValue {
            get {
                return ResourceManager.GetString("Description_RetentiveValue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Brushed shown in unacknowledged alarms.
        /// </summary>
        public static string Description_ReturnedUnackBrush {
            get {
                return ResourceManager.GetString("Description_ReturnedUnackBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Right Thickness if usage is Rectangle.
        /// </summary>
        public static string Description_RightThickness {
            get {
                return ResourceManager.GetString("Description_RightThickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Color used to paint the background area of the cell header.
        /// </summary>
        public static string Description_RowHeaderBgd {
            get {
                return ResourceManager.GetString("Description_RowHeaderBgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Color used to paint the foreground area of the cell header.
        /// </summary>
        public static string Description_RowHeaderFgd {
            get {
                return ResourceManager.GetString("Description_RowHeaderFgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Height of the row, in pixels.
        /// </summary>
        public static string Description_RowHeight {
            get {
                return ResourceManager.GetString("Description_RowHeight", tCLgPv2USF);
            }
        }
        
        public static string Description_RowIndex {
            get {
                return ResourceManager.GetString("Description_RowIndex", tCLgPv2USF);
            }
        }
        
        public static string Description_RunOnTagChangedScriptOnBeggining {
            get {
                return ResourceManager.GetString("Description_RunOnTagChangedScriptOnBeggining", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   0 for NumericUpDown, 1 for SelectTable, if usage is Table.
        /// </summary>
        public static string Description_SaveType {
            get {
                return ResourceManager.GetString("Description_SaveType", tCLgPv2USF);
            }
        }
        
        public static string Description_ScreenTags {
            get {
                return ResourceManager.GetString("Description_ScreenTags", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectAll {
            get {
                return ResourceManager.GetString("Description_SelectAll", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedArrayIndex {
            get {
                return ResourceManager.GetString("Description_SelectedArrayIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Brush to be shown in the header if selected.
        /// </summary>
        public static string Description_SelectedBrush {
            get {
                return ResourceManager.GetString("Description_SelectedBrush", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedGridIndex {
            get {
                return ResourceManager.GetString("Description_SelectedGridIndex", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedIndex {
            get {
                return ResourceManager.GetString("Description_SelectedIndex", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedLine {
            get {
                return ResourceManager.GetString("Description_SelectedLine", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedLineColor {
            get {
                return ResourceManager.GetString("Description_SelectedLineColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Array/Structure member.
        /// </summary>
        public static string Description_SelectedMember {
            get {
                return ResourceManager.GetString("Description_SelectedMember", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   The selected config.
        /// </summary>
        public static string Description_SelectedTag {
            get {
                return ResourceManager.GetString("Description_SelectedTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Action Name if Tag Click.
        /// </summary>
        public static string Description_SelectedText {
            get {
                return ResourceManager.GetString("Description_SelectedText", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectedValue {
            get {
                return ResourceManager.GetString("Description_SelectedValue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Borders around the control.
        /// </summary>
        public static string Description_SelectionBorder {
            get {
                return ResourceManager.GetString("Description_SelectionBorder", tCLgPv2USF);
            }
        }
        
        public static string Description_SelectionChanged {
            get {
                return ResourceManager.GetString("Description_SelectionChanged", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Sets if the XamlWriter will duplicate it&apos;s closing tags inside a single one.
        /// </summary>
        public static string Description_SelfClose {
            get {
                return ResourceManager.GetString("Description_SelfClose", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   V6 Service Name.
        /// </summary>
        public static string Description_service {
            get {
                return ResourceManager.GetString("Description_service", tCLgPv2USF);
            }
        }
        
        public static string Description_Set_Grouping {
            get {
                return ResourceManager.GetString("Description_Set_Grouping", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Move the TagName of the Active Alarms According to Selected Index.
        /// </summary>
        public static string Description_SetPoint {
            get {
                return ResourceManager.GetString("Description_SetPoint", tCLgPv2USF);
            }
        }
        
        public static string Description_SetTags {
            get {
                return ResourceManager.GetString("Description_SetTags", tCLgPv2USF);
            }
        }
        
        public static string Description_ShowGridLines {
            get {
                return ResourceManager.GetString("Description_ShowGridLines", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Window Header Shown or Not.
        /// </summary>
        public static string Description_ShowHeader {
            get {
                return ResourceManager.GetString("Description_ShowHeader", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Wheter to show the header buttons or not.
        /// </summary>
        public static string Description_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("Description_ShowHeaderButtons", tCLgPv2USF);
            }
        }
        
        public static string Description_ShowInTaskBar {
            get {
                return ResourceManager.GetString("Description_ShowInTaskBar", tCLgPv2USF);
            }
        }
        
        public static string Description_ShowLines {
            get {
                return ResourceManager.GetString("Description_ShowLines", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Wheter the Chart Shows is MultiScale or not.
        /// </summary>
        public static string Description_ShowMultiScale {
            get {
                return ResourceManager.GetString("Description_ShowMultiScale", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Indentifies if we&apos;re changing graphic in the same window or creating a new one.
        /// </summary>
        public static string Description_SingleWindow {
            get {
                return ResourceManager.GetString("Description_SingleWindow", tCLgPv2USF);
            }
        }
        
        public static string Description_SizeValue {
            get {
                return ResourceManager.GetString("Description_SizeValue", tCLgPv2USF);
            }
        }
        
        public static string Description_SmartConfig {
            get {
                return ResourceManager.GetString("Description_SmartConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Smart Message Parameters.
        /// </summary>
        public static string Description_SmartMessageConfig {
            get {
                return ResourceManager.GetString("Description_SmartMessageConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Space between cells in the UniformGrid.
        /// </summary>
        public static string Description_SpaceBetweenCells {
            get {
                return ResourceManager.GetString("Description_SpaceBetweenCells", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Spacing between the chart and the header.
        /// </summary>
        public static string Description_Spacing {
            get {
                return ResourceManager.GetString("Description_Spacing", tCLgPv2USF);
            }
        }
        
        public static string Description_SrcFile {
            get {
                return ResourceManager.GetString("Description_SrcFile", tCLgPv2USF);
            }
        }
        
        public static string Description_StartDate {
            get {
                return ResourceManager.GetString("Description_StartDate", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   StartDate to filter the Alarms Dialog.
        /// </summary>
        public static string Description_StartDate_Alarm {
            get {
                return ResourceManager.GetString("Description_StartDate_Alarm", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Window StartPosition or Not.
        /// </summary>
        public static string Description_StartMaximized {
            get {
                return ResourceManager.GetString("Description_StartMaximized", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   How frequently will the trend art be changed (used in auto and timed modes).
        /// </summary>
        public static string Description_StepFrequency {
            get {
                return ResourceManager.GetString("Description_StepFrequency", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Indentifies the Stretch Option of the Image.
        /// </summary>
        public static string Description_Stretch {
            get {
                return ResourceManager.GetString("Description_Stretch", tCLgPv2USF);
            }
        }
        
        public static string Description_SymbolConfig {
            get {
                return ResourceManager.GetString("Description_SymbolConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tab Controll Configurator.
        /// </summary>
        public static string Description_TabConfig {
            get {
                return ResourceManager.GetString("Description_TabConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actively adjust the position of the TBorderElementWindow when adding wrap elements.
        /// </summary>
        public static string Description_TableAlignment {
            get {
                return ResourceManager.GetString("Description_TableAlignment", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   The Orientation of the Tabs.
        /// </summary>
        public static string Description_TabOrientation {
            get {
                return ResourceManager.GetString("Description_TabOrientation", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actual Tag Path.
        /// </summary>
        public static string Description_Tag {
            get {
                return ResourceManager.GetString("Description_Tag", tCLgPv2USF);
            }
        }
        
        public static string Description_TagConfig {
            get {
                return ResourceManager.GetString("Description_TagConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Saved Full Tag Path.
        /// </summary>
        public static string Description_TagName {
            get {
                return ResourceManager.GetString("Description_TagName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Script tha will be used if the Pop Up is not Called Before Pressing the Button.
        /// </summary>
        public static string Description_TemplateScript {
            get {
                return ResourceManager.GetString("Description_TemplateScript", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Text Shown When User Passes Mouse Over.
        /// </summary>
        public static string Description_Text {
            get {
                return ResourceManager.GetString("Description_Text", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Horizontal TextAlign TBlock.
        /// </summary>
        public static string Description_TextAlign {
            get {
                return ResourceManager.GetString("Description_TextAlign", tCLgPv2USF);
            }
        }
        
        public static string Description_TextWrapping {
            get {
                return ResourceManager.GetString("Description_TextWrapping", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Left;Top;Right;Bottom.
        /// </summary>
        public static string Description_Thickness {
            get {
                return ResourceManager.GetString("Description_Thickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Thickness of the Border Rectangle.
        /// </summary>
        public static string Description_ThicknessBorder {
            get {
                return ResourceManager.GetString("Description_ThicknessBorder", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Thickness of Rectangle Outline.
        /// </summary>
        public static string Description_ThicknessLinePolyline {
            get {
                return ResourceManager.GetString("Description_ThicknessLinePolyline", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actual Rate of Horizontal Scrollbar on Trend or Graphics.
        /// </summary>
        public static string Description_THorizontalScroll {
            get {
                return ResourceManager.GetString("Description_THorizontalScroll", tCLgPv2USF);
            }
        }
        
        public static string Description_Time {
            get {
                return ResourceManager.GetString("Description_Time", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   TimePicker to Select Historical Alarms to Smart Messages.
        /// </summary>
        public static string Description_TimePicker {
            get {
                return ResourceManager.GetString("Description_TimePicker", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Time to level up the alarms priority.
        /// </summary>
        public static string Description_TimeToLevelUp {
            get {
                return ResourceManager.GetString("Description_TimeToLevelUp", tCLgPv2USF);
            }
        }
        
        public static string Description_Title {
            get {
                return ResourceManager.GetString("Description_Title", tCLgPv2USF);
            }
        }
        
        public static string Description_TitleFormat {
            get {
                return ResourceManager.GetString("Description_TitleFormat", tCLgPv2USF);
            }
        }
        
        public static string Description_TitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("Description_TitleHorizontalAlignment", tCLgPv2USF);
            }
        }
        
        public static string Description_ToggleButton {
            get {
                return ResourceManager.GetString("Description_ToggleButton", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tag That Will Be Toogled When Button is Pressed.
        /// </summary>
        public static string Description_ToogleTag {
            get {
                return ResourceManager.GetString("Description_ToogleTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Configures the type of brush the window will have in its header.
        /// </summary>
        public static string Description_ToolbarBrush {
            get {
                return ResourceManager.GetString("Description_ToolbarBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Window Header Tooltip.
        /// </summary>
        public static string Description_Tooltip {
            get {
                return ResourceManager.GetString("Description_Tooltip", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Distance Top Red Rectangle is from the Top Above It.
        /// </summary>
        public static string Description_Top {
            get {
                return ResourceManager.GetString("Description_Top", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Top Thickness if usage is Rectangle.
        /// </summary>
        public static string Description_TopThickness {
            get {
                return ResourceManager.GetString("Description_TopThickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   The duration of each transition.
        /// </summary>
        public static string Description_TransitionDuration {
            get {
                return ResourceManager.GetString("Description_TransitionDuration", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tree Item Configuration.
        /// </summary>
        public static string Description_TreeConfig {
            get {
                return ResourceManager.GetString("Description_TreeConfig", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Configuration of the Trend Components.
        /// </summary>
        public static string Description_TrendDefinitions {
            get {
                return ResourceManager.GetString("Description_TrendDefinitions", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actual Configuration of the Trend Components.
        /// </summary>
        public static string Description_TrendShownSettings {
            get {
                return ResourceManager.GetString("Description_TrendShownSettings", tCLgPv2USF);
            }
        }
        
        public static string Description_Trigger {
            get {
                return ResourceManager.GetString("Description_Trigger", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actual Rate of Vertical Scrollbar on Trend or Graphics.
        /// </summary>
        public static string Description_TVerticalScroll {
            get {
                return ResourceManager.GetString("Description_TVerticalScroll", tCLgPv2USF);
            }
        }
        
        public static string Description_Type {
            get {
                return ResourceManager.GetString("Description_Type", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Indentifies the table type, blank if know table, and otherwise.
        /// </summary>
        public static string Description_Type_Table {
            get {
                return ResourceManager.GetString("Description_Type_Table", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Used to identify the objects in the grid template.
        /// </summary>
        public static string Description_TypeFilter {
            get {
                return ResourceManager.GetString("Description_TypeFilter", tCLgPv2USF);
            }
        }
        
        public static string Description_Url {
            get {
                return ResourceManager.GetString("Description_Url", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Boolean to tell if user wants to use all project tags for searching or only graphic ones.
        /// </summary>
        public static string Description_UseAllProjectTags {
            get {
                return ResourceManager.GetString("Description_UseAllProjectTags", tCLgPv2USF);
            }
        }
        
        public static string Description_Value {
            get {
                return ResourceManager.GetString("Description_Value", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Value to shown the image as checked.
        /// </summary>
        public static string Description_ValueIfSelected {
            get {
                return ResourceManager.GetString("Description_ValueIfSelected", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Value Limits where Graphic Item Will Be Shown.
        /// </summary>
        public static string Description_ValueLimits {
            get {
                return ResourceManager.GetString("Description_ValueLimits", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Value to Show in the. Color Picker, Satellite, or Gradient Text or Selected.
        /// </summary>
        public static string Description_ValueOnBadQuality {
            get {
                return ResourceManager.GetString("Description_ValueOnBadQuality", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Built in Variables for Screen Manager FlowDocument Usage.
        /// </summary>
        public static string Description_Variables {
            get {
                return ResourceManager.GetString("Description_Variables", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Absolute Value of Maximum Deviation from Setpoint.
        /// </summary>
        public static string Description_Variance {
            get {
                return ResourceManager.GetString("Description_Variance", tCLgPv2USF);
            }
        }
        
        public static string Description_VerticalAlignment {
            get {
                return ResourceManager.GetString("Description_VerticalAlignment", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Actual Tag Being Viewed.
        /// </summary>
        public static string Description_ViewTag {
            get {
                return ResourceManager.GetString("Description_ViewTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Watch Dog Tag.
        /// </summary>
        public static string Description_WatchDog {
            get {
                return ResourceManager.GetString("Description_WatchDog", tCLgPv2USF);
            }
        }
        
        public static string Description_Width {
            get {
                return ResourceManager.GetString("Description_Width", tCLgPv2USF);
            }
        }
        
        public static string Description_WindowLocation {
            get {
                return ResourceManager.GetString("Description_WindowLocation", tCLgPv2USF);
            }
        }
        
        public static string Description_WindowLocationSetting {
            get {
                return ResourceManager.GetString("Description_WindowLocationSetting", tCLgPv2USF);
            }
        }
        
        public static string Description_WindowSize {
            get {
                return ResourceManager.GetString("Description_WindowSize", tCLgPv2USF);
            }
        }
        
        public static string Description_WindowStyle {
            get {
                return ResourceManager.GetString("Description_WindowStyle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Single or Better Windows.
        /// </summary>
        public static string Description_WindowType {
            get {
                return ResourceManager.GetString("Description_WindowType", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   First (and Maybe Only) Point of Polyline.
        /// </summary>
        public static string Description_X1 {
            get {
                return ResourceManager.GetString("Description_X1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Second Point of Polyline.
        /// </summary>
        public static string Description_X2 {
            get {
                return ResourceManager.GetString("Description_X2", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   First (and Maybe Only) Point of Polyline.
        /// </summary>
        public static string Description_Y1 {
            get {
                return ResourceManager.GetString("Description_Y1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Second Point of Polyline.
        /// </summary>
        public static string Description_Y2 {
            get {
                return ResourceManager.GetString("Description_Y2", tCLgPv2USF);
            }
        }
        
        public static string Description_ZIndex {
            get {
                return ResourceManager.GetString("Description_ZIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Generating Document..
        /// </summary>
        public static string DescriptionSaveHTMLProgressBar {
            get {
                return ResourceManager.GetString("DescriptionSaveHTMLProgressBar", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Generating initial page..
        /// </summary>
        public static string DescriptionSaveHTMLProgressBarStartDocument {
            get {
                return ResourceManager.GetString("DescriptionSaveHTMLProgressBarStartDocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Exporting Tag List..
        /// </summary>
        public static string DescriptionSearchTagProgressBar {
            get {
                return ResourceManager.GetString("DescriptionSearchTagProgressBar", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Starting HTML Generation..
        /// </summary>
        public static string DescriptionStartHTML {
            get {
                return ResourceManager.GetString("DescriptionStartHTML", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Generating Client Tag List..
        /// </summary>
        public static string DescriptionStartSearchTag {
            get {
                return ResourceManager.GetString("DescriptionStartSearchTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Validating Tag List..
        /// </summary>
        public static string DescriptionValidatingProgressBar {
            get {
                return ResourceManager.GetString("DescriptionValidatingProgressBar", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Deviation.
        /// </summary>
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Enable Deviation.
        /// </summary>
        public static string Deviation_IsEnabled {
            get {
                return ResourceManager.GetString("Deviation_IsEnabled", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Deviation Message.
        /// </summary>
        public static string Deviation_Message {
            get {
                return ResourceManager.GetString("Deviation_Message", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Priority for Deviation Alarms.
        /// </summary>
        public static string Deviation_Priority {
            get {
                return ResourceManager.GetString("Deviation_Priority", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Time in Minutes to Priority Level Up.
        /// </summary>
        public static string Deviation_TimeToLevelUp {
            get {
                return ResourceManager.GetString("Deviation_TimeToLevelUp", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Variance in Percentage.
        /// </summary>
        public static string Deviation_Variance {
            get {
                return ResourceManager.GetString("Deviation_Variance", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Configuração de Alarme por Desvio.
        /// </summary>
        public static string DeviationAlarm_Deviation {
            get {
                return ResourceManager.GetString("DeviationAlarm_Deviation", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Habilitar.
        /// </summary>
        public static string DeviationAlarm_Header_Enable {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Enable", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tempo.
        /// </summary>
        public static string DeviationAlarm_Header_Time {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Time", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Variância.
        /// </summary>
        public static string DeviationAlarm_Header_Variance {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Variance", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Alta.
        /// </summary>
        public static string DeviationAlarm_Major {
            get {
                return ResourceManager.GetString("DeviationAlarm_Major", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Baixa.
        /// </summary>
        public static string DeviationAlarm_Minor {
            get {
                return ResourceManager.GetString("DeviationAlarm_Minor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Valor de Setpoint.
        /// </summary>
        public static string DeviationAlarm_SetPoint {
            get {
                return ResourceManager.GetString("DeviationAlarm_SetPoint", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   There Was an Error on the DevicePanel Creation&apos;
        ///{0}.
        /// </summary>
        public static string Device_Exception {
            get {
                return ResourceManager.GetString("Device_Exception", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Item.
        /// </summary>
        public static string DGrid_Item {
            get {
                return ResourceManager.GetString("DGrid_Item", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tag.
        /// </summary>
        public static string DGrid_Tag {
            get {
                return ResourceManager.GetString("DGrid_Tag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   The Graphic Created Does Not Matches the Original Size.
        ///Do you want to resize the window to the original graphic size?.
        /// </summary>
        public static string DialogMsg_ResizeWindow {
            get {
                return ResourceManager.GetString("DialogMsg_ResizeWindow", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Confirmação.
        /// </summary>
        public static string Dimension_Confirm_Caption {
            get {
                return ResourceManager.GetString("Dimension_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Deseja atualizar o tamanho?.
        /// </summary>
        public static string Dimension_Confirm_Text {
            get {
                return ResourceManager.GetString("Dimension_Confirm_Text", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Dimension.
        /// </summary>
        public static string DimensionTag {
            get {
                return ResourceManager.GetString("DimensionTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Directory {0} Does Not Exists.
        ///Cannot Create FileLog.
        /// </summary>
        public static string Directory_Error {
            get {
                return ResourceManager.GetString("Directory_Error", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Disabled.
        /// </summary>
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   No ClientHandlers Obj for ViewerId {0} &quot;.
        /// </summary>
        public static string DisconnectViewerById_Debug {
            get {
                return ResourceManager.GetString("DisconnectViewerById_Debug", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   No ClientHandlers Obj for ip {0}&quot;.
        /// </summary>
        public static string DisconnectViewerByIp_Debug {
            get {
                return ResourceManager.GetString("DisconnectViewerByIp_Debug", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   No Unique Clients Found for IP {0}&quot;.
        /// </summary>
        public static string DisconnectViewerByIp_NoClient {
            get {
                return ResourceManager.GetString("DisconnectViewerByIp_NoClient", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Is Visible.
        /// </summary>
        public static string DislplayName_IsVisible {
            get {
                return ResourceManager.GetString("DislplayName_IsVisible", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   (Referência de Gráfico: {0}).
        /// </summary>
        public static string DisplayCrossReference_GGroupScreen {
            get {
                return ResourceManager.GetString("DisplayCrossReference_GGroupScreen", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Action Target.
        /// </summary>
        public static string DisplayName_ActionTarget {
            get {
                return ResourceManager.GetString("DisplayName_ActionTarget", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Acknowledged Col..
        /// </summary>
        public static string DisplayName_ActiveAckBrush {
            get {
                return ResourceManager.GetString("DisplayName_ActiveAckBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   UnackCol.
        /// </summary>
        public static string DisplayName_ActiveUnackBrush {
            get {
                return ResourceManager.GetString("DisplayName_ActiveUnackBrush", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Name.
        /// </summary>
        public static string DisplayName_ADocument {
            get {
                return ResourceManager.GetString("DisplayName_ADocument", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Ack Time.
        /// </summary>
        public static string DisplayName_AlarmAckTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmAckTime", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Settings.
        /// </summary>
        public static string DisplayName_AlarmConfiguration {
            get {
                return ResourceManager.GetString("DisplayName_AlarmConfiguration", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Date Range.
        /// </summary>
        public static string DisplayName_AlarmDateRange {
            get {
                return ResourceManager.GetString("DisplayName_AlarmDateRange", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Event Time.
        /// </summary>
        public static string DisplayName_AlarmEventTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmEventTime", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   False.
        /// </summary>
        public static string DisplayName_AlarmFalse {
            get {
                return ResourceManager.GetString("DisplayName_AlarmFalse", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Group.
        /// </summary>
        public static string DisplayName_AlarmGroup {
            get {
                return ResourceManager.GetString("DisplayName_AlarmGroup", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Message.
        /// </summary>
        public static string DisplayName_AlarmMessage {
            get {
                return ResourceManager.GetString("DisplayName_AlarmMessage", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Smart Messages.
        /// </summary>
        public static string DisplayName_AlarmNotification {
            get {
                return ResourceManager.GetString("DisplayName_AlarmNotification", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Message Properties.
        /// </summary>
        public static string DisplayName_AlarmNotificationProperty {
            get {
                return ResourceManager.GetString("DisplayName_AlarmNotificationProperty", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Priority.
        /// </summary>
        public static string DisplayName_AlarmPriority {
            get {
                return ResourceManager.GetString("DisplayName_AlarmPriority", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Return Time.
        /// </summary>
        public static string DisplayName_AlarmReturnTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmReturnTime", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Alarm Settings....
        /// </summary>
        public static string DisplayName_AlarmSettings {
            get {
                return ResourceManager.GetString("DisplayName_AlarmSettings", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Start Time.
        /// </summary>
        public static string DisplayName_AlarmStartTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmStartTime", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Tag.
        /// </summary>
        public static string DisplayName_AlarmTagName {
            get {
                return ResourceManager.GetString("DisplayName_AlarmTagName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   True.
        /// </summary>
        public static string DisplayName_AlarmTrue {
            get {
                return ResourceManager.GetString("DisplayName_AlarmTrue", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Type.
        /// </summary>
        public static string DisplayName_AlarmType {
            get {
                return ResourceManager.GetString("DisplayName_AlarmType", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Alternate Line Color.
        /// </summary>
        public static string DisplayName_AlternatedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedLineColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Alternate Line Style.
        /// </summary>
        public static string DisplayName_AlternatedLineStyle {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedLineStyle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Alternate Row Colors.
        /// </summary>
        public static string DisplayName_AlternatedrowColor {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedrowColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Rotation Angle.
        /// </summary>
        public static string DisplayName_Angle {
            get {
                return ResourceManager.GetString("DisplayName_Angle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Apply to All Members.
        /// </summary>
        public static string DisplayName_ApplyToAllMembers {
            get {
                return ResourceManager.GetString("DisplayName_ApplyToAllMembers", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Autoscroll.
        /// </summary>
        public static string DisplayName_AutoScroll {
            get {
                return ResourceManager.GetString("DisplayName_AutoScroll", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Background.
        /// </summary>
        public static string DisplayName_Background {
            get {
                return ResourceManager.GetString("DisplayName_Background", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   BackgroundColor.
        /// </summary>
        public static string DisplayName_BackgroundColor {
            get {
                return ResourceManager.GetString("DisplayName_BackgroundColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Blocked Tags.
        /// </summary>
        public static string DisplayName_BlockedTags {
            get {
                return ResourceManager.GetString("DisplayName_BlockedTags", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Block Tags inside Dashboards.
        /// </summary>
        public static string DisplayName_BlockInDashboards {
            get {
                return ResourceManager.GetString("DisplayName_BlockInDashboards", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Border Color.
        /// </summary>
        public static string DisplayName_BorderColor {
            get {
                return ResourceManager.GetString("DisplayName_BorderColor", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Border Thickness.
        /// </summary>
        public static string DisplayName_BorderThickness {
            get {
                return ResourceManager.GetString("DisplayName_BorderThickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Bottom.
        /// </summary>
        public static string DisplayName_Bottom {
            get {
                return ResourceManager.GetString("DisplayName_Bottom", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Browser URL.
        /// </summary>
        public static string DisplayName_Browser_url {
            get {
                return ResourceManager.GetString("DisplayName_Browser_url", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Graphics Selector.
        /// </summary>
        public static string DisplayName_BtnSrcFile {
            get {
                return ResourceManager.GetString("DisplayName_BtnSrcFile", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Click Action.
        /// </summary>
        public static string DisplayName_ButtonAction {
            get {
                return ResourceManager.GetString("DisplayName_ButtonAction", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Content Style.
        /// </summary>
        public static string DisplayName_ButtonContentStyle {
            get {
                return ResourceManager.GetString("DisplayName_ButtonContentStyle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Momentary Button.
        /// </summary>
        public static string DisplayName_ButtonMomentaryButton {
            get {
                return ResourceManager.GetString("DisplayName_ButtonMomentaryButton", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Toggle Button Settings.
        /// </summary>
        public static string DisplayName_ButtonToggleButton {
            get {
                return ResourceManager.GetString("DisplayName_ButtonToggleButton", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Button Settings.
        /// </summary>
        public static string DisplayName_ButtonType {
            get {
                return ResourceManager.GetString("DisplayName_ButtonType", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Button Type.
        /// </summary>
        public static string DisplayName_ButtonType1 {
            get {
                return ResourceManager.GetString("DisplayName_ButtonType1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Cache.
        /// </summary>
        public static string DisplayName_Cache {
            get {
                return ResourceManager.GetString("DisplayName_Cache", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Close the Graphic by Action.
        /// </summary>
        public static string DisplayName_CanCloseThisGraphic {
            get {
                return ResourceManager.GetString("DisplayName_CanCloseThisGraphic", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Use Actions.
        /// </summary>
        public static string DisplayName_CanDoAction {
            get {
                return ResourceManager.GetString("DisplayName_CanDoAction", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Use Movement.
        /// </summary>
        public static string DisplayName_CanDoMove {
            get {
                return ResourceManager.GetString("DisplayName_CanDoMove", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Edit.
        /// </summary>
        public static string DisplayName_CanEdit {
            get {
                return ResourceManager.GetString("DisplayName_CanEdit", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Use eSign.
        /// </summary>
        public static string DisplayName_CanEsign {
            get {
                return ResourceManager.GetString("DisplayName_CanEsign", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Can Open the Graphic by Action.
        /// </summary>
        public static string DisplayName_CanOpenThisGraphic {
            get {
                return ResourceManager.GetString("DisplayName_CanOpenThisGraphic", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Show DragImage.
        /// </summary>
        public static string DisplayName_CanResize {
            get {
                return ResourceManager.GetString("DisplayName_CanResize", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Caption.
        /// </summary>
        public static string DisplayName_Caption {
            get {
                return ResourceManager.GetString("DisplayName_Caption", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Cell&apos;s Size.
        /// </summary>
        public static string DisplayName_CellAutoSize {
            get {
                return ResourceManager.GetString("DisplayName_CellAutoSize", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Cell Font.
        /// </summary>
        public static string DisplayName_CellFont {
            get {
                return ResourceManager.GetString("DisplayName_CellFont", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Cell Height.
        /// </summary>
        public static string DisplayName_CellHeight {
            get {
                return ResourceManager.GetString("DisplayName_CellHeight", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Cell Text Align.
        /// </summary>
        public static string DisplayName_CellTextAlign {
            get {
                return ResourceManager.GetString("DisplayName_CellTextAlign", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   CheckMark.
        /// </summary>
        public static string DisplayName_CheckMark {
            get {
                return ResourceManager.GetString("DisplayName_CheckMark", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Color Mode.
        /// </summary>
        public static string DisplayName_ColorMode {
            get {
                return ResourceManager.GetString("DisplayName_ColorMode", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Color Mode.
        /// </summary>
        public static string DisplayName_ColorMode1 {
            get {
                return ResourceManager.GetString("DisplayName_ColorMode1", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Column Header BG Color.
        /// </summary>
        public static string DisplayName_ColumnHeaderBgd {
            get {
                return ResourceManager.GetString("DisplayName_ColumnHeaderBgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Column Header FG Color.
        /// </summary>
        public static string DisplayName_ColumnHeaderFgd {
            get {
                return ResourceManager.GetString("DisplayName_ColumnHeaderFgd", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Column Index.
        /// </summary>
        public static string DisplayName_ColumnIndex {
            get {
                return ResourceManager.GetString("DisplayName_ColumnIndex", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Column Name.
        /// </summary>
        public static string DisplayName_ColumnName {
            get {
                return ResourceManager.GetString("DisplayName_ColumnName", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Column Width.
        /// </summary>
        public static string DisplayName_ColumnWidth {
            get {
                return ResourceManager.GetString("DisplayName_ColumnWidth", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Communication.
        /// </summary>
        public static string DisplayName_Communication {
            get {
                return ResourceManager.GetString("DisplayName_Communication", tCLgPv2USF);
            }
        }
        
        /// <summary>
        ///   Complete Path.
        /// </summary>
        public static string DisplayName_CompletePath {
            get {
                return ResourceManager.GetString("DisplayName_CompletePath", tCLgPv2USF);
            }
        }
    }
}
