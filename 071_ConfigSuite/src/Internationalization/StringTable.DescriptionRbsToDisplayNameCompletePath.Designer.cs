namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {

        /// <summary>
        ///   Dependent on the client&apos;s configuration.
        /// </summary>
        public static string Description_Rbs_IsEnabled {
            get {
                return ResourceManager.GetString("Description_Rbs_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Priority for RBS Alarms.
        /// </summary>
        public static string Description_Rbs_Priority {
            get {
                return ResourceManager.GetString("Description_Rbs_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deviation bewteen Setpoint &amp; Variable to Trigger a RBS Alarm.
        /// </summary>
        public static string Description_Rbs_Trigger {
            get {
                return ResourceManager.GetString("Description_Rbs_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   How frequently will the Grid Be refreshed.
        /// </summary>
        public static string Description_RefreshTime {
            get {
                return ResourceManager.GetString("Description_RefreshTime", resourceCulture);
            }
        }
        
        public static string Description_Relative {
            get {
                return ResourceManager.GetString("Description_Relative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle of the Image Inside of Its Container.
        /// </summary>
        public static string Description_RelativeAngle {
            get {
                return ResourceManager.GetString("Description_RelativeAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Relative movement coordinates.
        /// </summary>
        public static string Description_RelativeTo {
            get {
                return ResourceManager.GetString("Description_RelativeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Indentifies the ResizeMode of the Window.
        /// </summary>
        public static string Description_ResizeMode {
            get {
                return ResourceManager.GetString("Description_ResizeMode", resourceCulture);
            }
        }
        
        public static string Description_Retentive {
            get {
                return ResourceManager.GetString("Description_Retentive", resourceCulture);
            }
        }
        
        public static string Description_RetentiveParam {
            get {
                return ResourceManager.GetString("Description_RetentiveParam", resourceCulture);
            }
        }
        
        public static string Description_RetentiveValue {
            get {
                return ResourceManager.GetString("Description_RetentiveValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Brushed shown in unacknowledged alarms.
        /// </summary>
        public static string Description_ReturnedUnackBrush {
            get {
                return ResourceManager.GetString("Description_ReturnedUnackBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Right Thickness if usage is Rectangle.
        /// </summary>
        public static string Description_RightThickness {
            get {
                return ResourceManager.GetString("Description_RightThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color used to paint the background area of the cell header.
        /// </summary>
        public static string Description_RowHeaderBgd {
            get {
                return ResourceManager.GetString("Description_RowHeaderBgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color used to paint the foreground area of the cell header.
        /// </summary>
        public static string Description_RowHeaderFgd {
            get {
                return ResourceManager.GetString("Description_RowHeaderFgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Height of the row, in pixels.
        /// </summary>
        public static string Description_RowHeight {
            get {
                return ResourceManager.GetString("Description_RowHeight", resourceCulture);
            }
        }
        
        public static string Description_RowIndex {
            get {
                return ResourceManager.GetString("Description_RowIndex", resourceCulture);
            }
        }
        
        public static string Description_RunOnTagChangedScriptOnBeggining {
            get {
                return ResourceManager.GetString("Description_RunOnTagChangedScriptOnBeggining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   0 for NumericUpDown, 1 for SelectTable, if usage is Table.
        /// </summary>
        public static string Description_SaveType {
            get {
                return ResourceManager.GetString("Description_SaveType", resourceCulture);
            }
        }
        
        public static string Description_ScreenTags {
            get {
                return ResourceManager.GetString("Description_ScreenTags", resourceCulture);
            }
        }
        
        public static string Description_SelectAll {
            get {
                return ResourceManager.GetString("Description_SelectAll", resourceCulture);
            }
        }
        
        public static string Description_SelectedArrayIndex {
            get {
                return ResourceManager.GetString("Description_SelectedArrayIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Brush to be shown in the header if selected.
        /// </summary>
        public static string Description_SelectedBrush {
            get {
                return ResourceManager.GetString("Description_SelectedBrush", resourceCulture);
            }
        }
        
        public static string Description_SelectedGridIndex {
            get {
                return ResourceManager.GetString("Description_SelectedGridIndex", resourceCulture);
            }
        }
        
        public static string Description_SelectedIndex {
            get {
                return ResourceManager.GetString("Description_SelectedIndex", resourceCulture);
            }
        }
        
        public static string Description_SelectedLine {
            get {
                return ResourceManager.GetString("Description_SelectedLine", resourceCulture);
            }
        }
        
        public static string Description_SelectedLineColor {
            get {
                return ResourceManager.GetString("Description_SelectedLineColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Array/Structure member.
        /// </summary>
        public static string Description_SelectedMember {
            get {
                return ResourceManager.GetString("Description_SelectedMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected config.
        /// </summary>
        public static string Description_SelectedTag {
            get {
                return ResourceManager.GetString("Description_SelectedTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Action Name if Tag Click.
        /// </summary>
        public static string Description_SelectedText {
            get {
                return ResourceManager.GetString("Description_SelectedText", resourceCulture);
            }
        }
        
        public static string Description_SelectedValue {
            get {
                return ResourceManager.GetString("Description_SelectedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Borders around the control.
        /// </summary>
        public static string Description_SelectionBorder {
            get {
                return ResourceManager.GetString("Description_SelectionBorder", resourceCulture);
            }
        }
        
        public static string Description_SelectionChanged {
            get {
                return ResourceManager.GetString("Description_SelectionChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sets if the XamlWriter will duplicate it&apos;s closing tags inside a single one.
        /// </summary>
        public static string Description_SelfClose {
            get {
                return ResourceManager.GetString("Description_SelfClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   V6 Service Name.
        /// </summary>
        public static string Description_service {
            get {
                return ResourceManager.GetString("Description_service", resourceCulture);
            }
        }
        
        public static string Description_Set_Grouping {
            get {
                return ResourceManager.GetString("Description_Set_Grouping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Move the TagName of the Active Alarms According to Selected Index.
        /// </summary>
        public static string Description_SetPoint {
            get {
                return ResourceManager.GetString("Description_SetPoint", resourceCulture);
            }
        }
        
        public static string Description_SetTags {
            get {
                return ResourceManager.GetString("Description_SetTags", resourceCulture);
            }
        }
        
        public static string Description_ShowGridLines {
            get {
                return ResourceManager.GetString("Description_ShowGridLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Window Header Shown or Not.
        /// </summary>
        public static string Description_ShowHeader {
            get {
                return ResourceManager.GetString("Description_ShowHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wheter to show the header buttons or not.
        /// </summary>
        public static string Description_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("Description_ShowHeaderButtons", resourceCulture);
            }
        }
        
        public static string Description_ShowInTaskBar {
            get {
                return ResourceManager.GetString("Description_ShowInTaskBar", resourceCulture);
            }
        }
        
        public static string Description_ShowLines {
            get {
                return ResourceManager.GetString("Description_ShowLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wheter the Chart Shows is MultiScale or not.
        /// </summary>
        public static string Description_ShowMultiScale {
            get {
                return ResourceManager.GetString("Description_ShowMultiScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Indentifies if we&apos;re changing graphic in the same window or creating a new one.
        /// </summary>
        public static string Description_SingleWindow {
            get {
                return ResourceManager.GetString("Description_SingleWindow", resourceCulture);
            }
        }
        
        public static string Description_SizeValue {
            get {
                return ResourceManager.GetString("Description_SizeValue", resourceCulture);
            }
        }
        
        public static string Description_SmartConfig {
            get {
                return ResourceManager.GetString("Description_SmartConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Smart Message Parameters.
        /// </summary>
        public static string Description_SmartMessageConfig {
            get {
                return ResourceManager.GetString("Description_SmartMessageConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Space between cells in the UniformGrid.
        /// </summary>
        public static string Description_SpaceBetweenCells {
            get {
                return ResourceManager.GetString("Description_SpaceBetweenCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Spacing between the chart and the header.
        /// </summary>
        public static string Description_Spacing {
            get {
                return ResourceManager.GetString("Description_Spacing", resourceCulture);
            }
        }
        
        public static string Description_SrcFile {
            get {
                return ResourceManager.GetString("Description_SrcFile", resourceCulture);
            }
        }
        
        public static string Description_StartDate {
            get {
                return ResourceManager.GetString("Description_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StartDate to filter the Alarms Dialog.
        /// </summary>
        public static string Description_StartDate_Alarm {
            get {
                return ResourceManager.GetString("Description_StartDate_Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Window StartPosition or Not.
        /// </summary>
        public static string Description_StartMaximized {
            get {
                return ResourceManager.GetString("Description_StartMaximized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   How frequently will the trend art be changed (used in auto and timed modes).
        /// </summary>
        public static string Description_StepFrequency {
            get {
                return ResourceManager.GetString("Description_StepFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Indentifies the Stretch Option of the Image.
        /// </summary>
        public static string Description_Stretch {
            get {
                return ResourceManager.GetString("Description_Stretch", resourceCulture);
            }
        }
        
        public static string Description_SymbolConfig {
            get {
                return ResourceManager.GetString("Description_SymbolConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tab Controll Configurator.
        /// </summary>
        public static string Description_TabConfig {
            get {
                return ResourceManager.GetString("Description_TabConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actively adjust the position of the TBorderElementWindow when adding wrap elements.
        /// </summary>
        public static string Description_TableAlignment {
            get {
                return ResourceManager.GetString("Description_TableAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The Orientation of the Tabs.
        /// </summary>
        public static string Description_TabOrientation {
            get {
                return ResourceManager.GetString("Description_TabOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actual Tag Path.
        /// </summary>
        public static string Description_Tag {
            get {
                return ResourceManager.GetString("Description_Tag", resourceCulture);
            }
        }
        
        public static string Description_TagConfig {
            get {
                return ResourceManager.GetString("Description_TagConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Saved Full Tag Path.
        /// </summary>
        public static string Description_TagName {
            get {
                return ResourceManager.GetString("Description_TagName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Script tha will be used if the Pop Up is not Called Before Pressing the Button.
        /// </summary>
        public static string Description_TemplateScript {
            get {
                return ResourceManager.GetString("Description_TemplateScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Text Shown When User Passes Mouse Over.
        /// </summary>
        public static string Description_Text {
            get {
                return ResourceManager.GetString("Description_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Horizontal TextAlign TBlock.
        /// </summary>
        public static string Description_TextAlign {
            get {
                return ResourceManager.GetString("Description_TextAlign", resourceCulture);
            }
        }
        
        public static string Description_TextWrapping {
            get {
                return ResourceManager.GetString("Description_TextWrapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Left;Top;Right;Bottom.
        /// </summary>
        public static string Description_Thickness {
            get {
                return ResourceManager.GetString("Description_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thickness of the Border Rectangle.
        /// </summary>
        public static string Description_ThicknessBorder {
            get {
                return ResourceManager.GetString("Description_ThicknessBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thickness of Rectangle Outline.
        /// </summary>
        public static string Description_ThicknessLinePolyline {
            get {
                return ResourceManager.GetString("Description_ThicknessLinePolyline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actual Rate of Horizontal Scrollbar on Trend or Graphics.
        /// </summary>
        public static string Description_THorizontalScroll {
            get {
                return ResourceManager.GetString("Description_THorizontalScroll", resourceCulture);
            }
        }
        
        public static string Description_Time {
            get {
                return ResourceManager.GetString("Description_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TimePicker to Select Historical Alarms to Smart Messages.
        /// </summary>
        public static string Description_TimePicker {
            get {
                return ResourceManager.GetString("Description_TimePicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Time to level up the alarms priority.
        /// </summary>
        public static string Description_TimeToLevelUp {
            get {
                return ResourceManager.GetString("Description_TimeToLevelUp", resourceCulture);
            }
        }
        
        public static string Description_Title {
            get {
                return ResourceManager.GetString("Description_Title", resourceCulture);
            }
        }
        
        public static string Description_TitleFormat {
            get {
                return ResourceManager.GetString("Description_TitleFormat", resourceCulture);
            }
        }
        
        public static string Description_TitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("Description_TitleHorizontalAlignment", resourceCulture);
            }
        }
        
        public static string Description_ToggleButton {
            get {
                return ResourceManager.GetString("Description_ToggleButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tag That Will Be Toogled When Button is Pressed.
        /// </summary>
        public static string Description_ToogleTag {
            get {
                return ResourceManager.GetString("Description_ToogleTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configures the type of brush the window will have in its header.
        /// </summary>
        public static string Description_ToolbarBrush {
            get {
                return ResourceManager.GetString("Description_ToolbarBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Window Header Tooltip.
        /// </summary>
        public static string Description_Tooltip {
            get {
                return ResourceManager.GetString("Description_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Distance Top Red Rectangle is from the Top Above It.
        /// </summary>
        public static string Description_Top {
            get {
                return ResourceManager.GetString("Description_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Top Thickness if usage is Rectangle.
        /// </summary>
        public static string Description_TopThickness {
            get {
                return ResourceManager.GetString("Description_TopThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The duration of each transition.
        /// </summary>
        public static string Description_TransitionDuration {
            get {
                return ResourceManager.GetString("Description_TransitionDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tree Item Configuration.
        /// </summary>
        public static string Description_TreeConfig {
            get {
                return ResourceManager.GetString("Description_TreeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuration of the Trend Components.
        /// </summary>
        public static string Description_TrendDefinitions {
            get {
                return ResourceManager.GetString("Description_TrendDefinitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actual Configuration of the Trend Components.
        /// </summary>
        public static string Description_TrendShownSettings {
            get {
                return ResourceManager.GetString("Description_TrendShownSettings", resourceCulture);
            }
        }
        
        public static string Description_Trigger {
            get {
                return ResourceManager.GetString("Description_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actual Rate of Vertical Scrollbar on Trend or Graphics.
        /// </summary>
        public static string Description_TVerticalScroll {
            get {
                return ResourceManager.GetString("Description_TVerticalScroll", resourceCulture);
            }
        }
        
        public static string Description_Type {
            get {
                return ResourceManager.GetString("Description_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Indentifies the table type, blank if know table, and otherwise.
        /// </summary>
        public static string Description_Type_Table {
            get {
                return ResourceManager.GetString("Description_Type_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Used to identify the objects in the grid template.
        /// </summary>
        public static string Description_TypeFilter {
            get {
                return ResourceManager.GetString("Description_TypeFilter", resourceCulture);
            }
        }
        
        public static string Description_Url {
            get {
                return ResourceManager.GetString("Description_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Boolean to tell if user wants to use all project tags for searching or only graphic ones.
        /// </summary>
        public static string Description_UseAllProjectTags {
            get {
                return ResourceManager.GetString("Description_UseAllProjectTags", resourceCulture);
            }
        }
        
        public static string Description_Value {
            get {
                return ResourceManager.GetString("Description_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Value to shown the image as checked.
        /// </summary>
        public static string Description_ValueIfSelected {
            get {
                return ResourceManager.GetString("Description_ValueIfSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Value Limits where Graphic Item Will Be Shown.
        /// </summary>
        public static string Description_ValueLimits {
            get {
                return ResourceManager.GetString("Description_ValueLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Value to Show in the. Color Picker, Satellite, or Gradient Text or Selected.
        /// </summary>
        public static string Description_ValueOnBadQuality {
            get {
                return ResourceManager.GetString("Description_ValueOnBadQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Built in Variables for Screen Manager FlowDocument Usage.
        /// </summary>
        public static string Description_Variables {
            get {
                return ResourceManager.GetString("Description_Variables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Absolute Value of Maximum Deviation from Setpoint.
        /// </summary>
        public static string Description_Variance {
            get {
                return ResourceManager.GetString("Description_Variance", resourceCulture);
            }
        }
        
        public static string Description_VerticalAlignment {
            get {
                return ResourceManager.GetString("Description_VerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Actual Tag Being Viewed.
        /// </summary>
        public static string Description_ViewTag {
            get {
                return ResourceManager.GetString("Description_ViewTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Watch Dog Tag.
        /// </summary>
        public static string Description_WatchDog {
            get {
                return ResourceManager.GetString("Description_WatchDog", resourceCulture);
            }
        }
        
        public static string Description_Width {
            get {
                return ResourceManager.GetString("Description_Width", resourceCulture);
            }
        }
        
        public static string Description_WindowLocation {
            get {
                return ResourceManager.GetString("Description_WindowLocation", resourceCulture);
            }
        }
        
        public static string Description_WindowLocationSetting {
            get {
                return ResourceManager.GetString("Description_WindowLocationSetting", resourceCulture);
            }
        }
        
        public static string Description_WindowSize {
            get {
                return ResourceManager.GetString("Description_WindowSize", resourceCulture);
            }
        }
        
        public static string Description_WindowStyle {
            get {
                return ResourceManager.GetString("Description_WindowStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Single or Better Windows.
        /// </summary>
        public static string Description_WindowType {
            get {
                return ResourceManager.GetString("Description_WindowType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   First (and Maybe Only) Point of Polyline.
        /// </summary>
        public static string Description_X1 {
            get {
                return ResourceManager.GetString("Description_X1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Second Point of Polyline.
        /// </summary>
        public static string Description_X2 {
            get {
                return ResourceManager.GetString("Description_X2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   First (and Maybe Only) Point of Polyline.
        /// </summary>
        public static string Description_Y1 {
            get {
                return ResourceManager.GetString("Description_Y1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Second Point of Polyline.
        /// </summary>
        public static string Description_Y2 {
            get {
                return ResourceManager.GetString("Description_Y2", resourceCulture);
            }
        }
        
        public static string Description_ZIndex {
            get {
                return ResourceManager.GetString("Description_ZIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Generating Document..
        /// </summary>
        public static string DescriptionSaveHTMLProgressBar {
            get {
                return ResourceManager.GetString("DescriptionSaveHTMLProgressBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Generating initial page..
        /// </summary>
        public static string DescriptionSaveHTMLProgressBarStartDocument {
            get {
                return ResourceManager.GetString("DescriptionSaveHTMLProgressBarStartDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exporting Tag List..
        /// </summary>
        public static string DescriptionSearchTagProgressBar {
            get {
                return ResourceManager.GetString("DescriptionSearchTagProgressBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Starting HTML Generation..
        /// </summary>
        public static string DescriptionStartHTML {
            get {
                return ResourceManager.GetString("DescriptionStartHTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Generating Client Tag List..
        /// </summary>
        public static string DescriptionStartSearchTag {
            get {
                return ResourceManager.GetString("DescriptionStartSearchTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Validating Tag List..
        /// </summary>
        public static string DescriptionValidatingProgressBar {
            get {
                return ResourceManager.GetString("DescriptionValidatingProgressBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deviation.
        /// </summary>
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Enable Deviation.
        /// </summary>
        public static string Deviation_IsEnabled {
            get {
                return ResourceManager.GetString("Deviation_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deviation Message.
        /// </summary>
        public static string Deviation_Message {
            get {
                return ResourceManager.GetString("Deviation_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Priority for Deviation Alarms.
        /// </summary>
        public static string Deviation_Priority {
            get {
                return ResourceManager.GetString("Deviation_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Time in Minutes to Priority Level Up.
        /// </summary>
        public static string Deviation_TimeToLevelUp {
            get {
                return ResourceManager.GetString("Deviation_TimeToLevelUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Variance in Percentage.
        /// </summary>
        public static string Deviation_Variance {
            get {
                return ResourceManager.GetString("Deviation_Variance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Configuração de Alarme por Desvio.
        /// </summary>
        public static string DeviationAlarm_Deviation {
            get {
                return ResourceManager.GetString("DeviationAlarm_Deviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Habilitar.
        /// </summary>
        public static string DeviationAlarm_Header_Enable {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tempo.
        /// </summary>
        public static string DeviationAlarm_Header_Time {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Variância.
        /// </summary>
        public static string DeviationAlarm_Header_Variance {
            get {
                return ResourceManager.GetString("DeviationAlarm_Header_Variance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alta.
        /// </summary>
        public static string DeviationAlarm_Major {
            get {
                return ResourceManager.GetString("DeviationAlarm_Major", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Baixa.
        /// </summary>
        public static string DeviationAlarm_Minor {
            get {
                return ResourceManager.GetString("DeviationAlarm_Minor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Valor de Setpoint.
        /// </summary>
        public static string DeviationAlarm_SetPoint {
            get {
                return ResourceManager.GetString("DeviationAlarm_SetPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   There Was an Error on the DevicePanel Creation&apos;
        ///{0}.
        /// </summary>
        public static string Device_Exception {
            get {
                return ResourceManager.GetString("Device_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Item.
        /// </summary>
        public static string DGrid_Item {
            get {
                return ResourceManager.GetString("DGrid_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tag.
        /// </summary>
        public static string DGrid_Tag {
            get {
                return ResourceManager.GetString("DGrid_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The Graphic Created Does Not Matches the Original Size.
        ///Do you want to resize the window to the original graphic size?.
        /// </summary>
        public static string DialogMsg_ResizeWindow {
            get {
                return ResourceManager.GetString("DialogMsg_ResizeWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Confirmação.
        /// </summary>
        public static string Dimension_Confirm_Caption {
            get {
                return ResourceManager.GetString("Dimension_Confirm_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deseja atualizar o tamanho?.
        /// </summary>
        public static string Dimension_Confirm_Text {
            get {
                return ResourceManager.GetString("Dimension_Confirm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dimension.
        /// </summary>
        public static string DimensionTag {
            get {
                return ResourceManager.GetString("DimensionTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Directory {0} Does Not Exists.
        ///Cannot Create FileLog.
        /// </summary>
        public static string Directory_Error {
            get {
                return ResourceManager.GetString("Directory_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Disabled.
        /// </summary>
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No ClientHandlers Obj for ViewerId {0} &quot;.
        /// </summary>
        public static string DisconnectViewerById_Debug {
            get {
                return ResourceManager.GetString("DisconnectViewerById_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No ClientHandlers Obj for ip {0}&quot;.
        /// </summary>
        public static string DisconnectViewerByIp_Debug {
            get {
                return ResourceManager.GetString("DisconnectViewerByIp_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Unique Clients Found for IP {0}&quot;.
        /// </summary>
        public static string DisconnectViewerByIp_NoClient {
            get {
                return ResourceManager.GetString("DisconnectViewerByIp_NoClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Is Visible.
        /// </summary>
        public static string DislplayName_IsVisible {
            get {
                return ResourceManager.GetString("DislplayName_IsVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (Referência de Gráfico: {0}).
        /// </summary>
        public static string DisplayCrossReference_GGroupScreen {
            get {
                return ResourceManager.GetString("DisplayCrossReference_GGroupScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Action Target.
        /// </summary>
        public static string DisplayName_ActionTarget {
            get {
                return ResourceManager.GetString("DisplayName_ActionTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Acknowledged Col..
        /// </summary>
        public static string DisplayName_ActiveAckBrush {
            get {
                return ResourceManager.GetString("DisplayName_ActiveAckBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   UnackCol.
        /// </summary>
        public static string DisplayName_ActiveUnackBrush {
            get {
                return ResourceManager.GetString("DisplayName_ActiveUnackBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Name.
        /// </summary>
        public static string DisplayName_ADocument {
            get {
                return ResourceManager.GetString("DisplayName_ADocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ack Time.
        /// </summary>
        public static string DisplayName_AlarmAckTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmAckTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings.
        /// </summary>
        public static string DisplayName_AlarmConfiguration {
            get {
                return ResourceManager.GetString("DisplayName_AlarmConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Date Range.
        /// </summary>
        public static string DisplayName_AlarmDateRange {
            get {
                return ResourceManager.GetString("DisplayName_AlarmDateRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event Time.
        /// </summary>
        public static string DisplayName_AlarmEventTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmEventTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   False.
        /// </summary>
        public static string DisplayName_AlarmFalse {
            get {
                return ResourceManager.GetString("DisplayName_AlarmFalse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Group.
        /// </summary>
        public static string DisplayName_AlarmGroup {
            get {
                return ResourceManager.GetString("DisplayName_AlarmGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message.
        /// </summary>
        public static string DisplayName_AlarmMessage {
            get {
                return ResourceManager.GetString("DisplayName_AlarmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Smart Messages.
        /// </summary>
        public static string DisplayName_AlarmNotification {
            get {
                return ResourceManager.GetString("DisplayName_AlarmNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message Properties.
        /// </summary>
        public static string DisplayName_AlarmNotificationProperty {
            get {
                return ResourceManager.GetString("DisplayName_AlarmNotificationProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Priority.
        /// </summary>
        public static string DisplayName_AlarmPriority {
            get {
                return ResourceManager.GetString("DisplayName_AlarmPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Return Time.
        /// </summary>
        public static string DisplayName_AlarmReturnTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmReturnTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alarm Settings....
        /// </summary>
        public static string DisplayName_AlarmSettings {
            get {
                return ResourceManager.GetString("DisplayName_AlarmSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Start Time.
        /// </summary>
        public static string DisplayName_AlarmStartTime {
            get {
                return ResourceManager.GetString("DisplayName_AlarmStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tag.
        /// </summary>
        public static string DisplayName_AlarmTagName {
            get {
                return ResourceManager.GetString("DisplayName_AlarmTagName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   True.
        /// </summary>
        public static string DisplayName_AlarmTrue {
            get {
                return ResourceManager.GetString("DisplayName_AlarmTrue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Type.
        /// </summary>
        public static string DisplayName_AlarmType {
            get {
                return ResourceManager.GetString("DisplayName_AlarmType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alternate Line Color.
        /// </summary>
        public static string DisplayName_AlternatedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedLineColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alternate Line Style.
        /// </summary>
        public static string DisplayName_AlternatedLineStyle {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedLineStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alternate Row Colors.
        /// </summary>
        public static string DisplayName_AlternatedrowColor {
            get {
                return ResourceManager.GetString("DisplayName_AlternatedrowColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Rotation Angle.
        /// </summary>
        public static string DisplayName_Angle {
            get {
                return ResourceManager.GetString("DisplayName_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Apply to All Members.
        /// </summary>
        public static string DisplayName_ApplyToAllMembers {
            get {
                return ResourceManager.GetString("DisplayName_ApplyToAllMembers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Autoscroll.
        /// </summary>
        public static string DisplayName_AutoScroll {
            get {
                return ResourceManager.GetString("DisplayName_AutoScroll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Background.
        /// </summary>
        public static string DisplayName_Background {
            get {
                return ResourceManager.GetString("DisplayName_Background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BackgroundColor.
        /// </summary>
        public static string DisplayName_BackgroundColor {
            get {
                return ResourceManager.GetString("DisplayName_BackgroundColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blocked Tags.
        /// </summary>
        public static string DisplayName_BlockedTags {
            get {
                return ResourceManager.GetString("DisplayName_BlockedTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Block Tags inside Dashboards.
        /// </summary>
        public static string DisplayName_BlockInDashboards {
            get {
                return ResourceManager.GetString("DisplayName_BlockInDashboards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Border Color.
        /// </summary>
        public static string DisplayName_BorderColor {
            get {
                return ResourceManager.GetString("DisplayName_BorderColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Border Thickness.
        /// </summary>
        public static string DisplayName_BorderThickness {
            get {
                return ResourceManager.GetString("DisplayName_BorderThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bottom.
        /// </summary>
        public static string DisplayName_Bottom {
            get {
                return ResourceManager.GetString("DisplayName_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Browser URL.
        /// </summary>
        public static string DisplayName_Browser_url {
            get {
                return ResourceManager.GetString("DisplayName_Browser_url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Graphics Selector.
        /// </summary>
        public static string DisplayName_BtnSrcFile {
            get {
                return ResourceManager.GetString("DisplayName_BtnSrcFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Click Action.
        /// </summary>
        public static string DisplayName_ButtonAction {
            get {
                return ResourceManager.GetString("DisplayName_ButtonAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Content Style.
        /// </summary>
        public static string DisplayName_ButtonContentStyle {
            get {
                return ResourceManager.GetString("DisplayName_ButtonContentStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Momentary Button.
        /// </summary>
        public static string DisplayName_ButtonMomentaryButton {
            get {
                return ResourceManager.GetString("DisplayName_ButtonMomentaryButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Toggle Button Settings.
        /// </summary>
        public static string DisplayName_ButtonToggleButton {
            get {
                return ResourceManager.GetString("DisplayName_ButtonToggleButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Button Settings.
        /// </summary>
        public static string DisplayName_ButtonType {
            get {
                return ResourceManager.GetString("DisplayName_ButtonType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Button Type.
        /// </summary>
        public static string DisplayName_ButtonType1 {
            get {
                return ResourceManager.GetString("DisplayName_ButtonType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cache.
        /// </summary>
        public static string DisplayName_Cache {
            get {
                return ResourceManager.GetString("DisplayName_Cache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Close the Graphic by Action.
        /// </summary>
        public static string DisplayName_CanCloseThisGraphic {
            get {
                return ResourceManager.GetString("DisplayName_CanCloseThisGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Use Actions.
        /// </summary>
        public static string DisplayName_CanDoAction {
            get {
                return ResourceManager.GetString("DisplayName_CanDoAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Use Movement.
        /// </summary>
        public static string DisplayName_CanDoMove {
            get {
                return ResourceManager.GetString("DisplayName_CanDoMove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Edit.
        /// </summary>
        public static string DisplayName_CanEdit {
            get {
                return ResourceManager.GetString("DisplayName_CanEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Use eSign.
        /// </summary>
        public static string DisplayName_CanEsign {
            get {
                return ResourceManager.GetString("DisplayName_CanEsign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Can Open the Graphic by Action.
        /// </summary>
        public static string DisplayName_CanOpenThisGraphic {
            get {
                return ResourceManager.GetString("DisplayName_CanOpenThisGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Show DragImage.
        /// </summary>
        public static string DisplayName_CanResize {
            get {
                return ResourceManager.GetString("DisplayName_CanResize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caption.
        /// </summary>
        public static string DisplayName_Caption {
            get {
                return ResourceManager.GetString("DisplayName_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cell&apos;s Size.
        /// </summary>
        public static string DisplayName_CellAutoSize {
            get {
                return ResourceManager.GetString("DisplayName_CellAutoSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cell Font.
        /// </summary>
        public static string DisplayName_CellFont {
            get {
                return ResourceManager.GetString("DisplayName_CellFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cell Height.
        /// </summary>
        public static string DisplayName_CellHeight {
            get {
                return ResourceManager.GetString("DisplayName_CellHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cell Text Align.
        /// </summary>
        public static string DisplayName_CellTextAlign {
            get {
                return ResourceManager.GetString("DisplayName_CellTextAlign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CheckMark.
        /// </summary>
        public static string DisplayName_CheckMark {
            get {
                return ResourceManager.GetString("DisplayName_CheckMark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color Mode.
        /// </summary>
        public static string DisplayName_ColorMode {
            get {
                return ResourceManager.GetString("DisplayName_ColorMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color Mode.
        /// </summary>
        public static string DisplayName_ColorMode1 {
            get {
                return ResourceManager.GetString("DisplayName_ColorMode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column Header BG Color.
        /// </summary>
        public static string DisplayName_ColumnHeaderBgd {
            get {
                return ResourceManager.GetString("DisplayName_ColumnHeaderBgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column Header FG Color.
        /// </summary>
        public static string DisplayName_ColumnHeaderFgd {
            get {
                return ResourceManager.GetString("DisplayName_ColumnHeaderFgd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column Index.
        /// </summary>
        public static string DisplayName_ColumnIndex {
            get {
                return ResourceManager.GetString("DisplayName_ColumnIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column Name.
        /// </summary>
        public static string DisplayName_ColumnName {
            get {
                return ResourceManager.GetString("DisplayName_ColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column Width.
        /// </summary>
        public static string DisplayName_ColumnWidth {
            get {
                return ResourceManager.GetString("DisplayName_ColumnWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Communication.
        /// </summary>
        public static string DisplayName_Communication {
            get {
                return ResourceManager.GetString("DisplayName_Communication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Complete Path.
        /// </summary>
        public static string DisplayName_CompletePath {
            get {
                return ResourceManager.GetString("DisplayName_CompletePath", resourceCulture);
            }
        }
    }
}
