namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string DisplayName_Configuration {
            get {
                return ResourceManager.GetString("DisplayName_Configuration", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ConnectionItem {
            get {
                return ResourceManager.GetString("DisplayName_ConnectionItem", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ContentStyle {
            get {
                return ResourceManager.GetString("DisplayName_ContentStyle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_CornerRadius {
            get {
                return ResourceManager.GetString("DisplayName_CornerRadius", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DataGridConfig {
            get {
                return ResourceManager.GetString("DisplayName_DataGridConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DataSource {
            get {
                return ResourceManager.GetString("DisplayName_DataSource", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DBDocument {
            get {
                return ResourceManager.GetString("DisplayName_DBDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DeadBand {
            get {
                return ResourceManager.GetString("DisplayName_DeadBand", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DepthIndex {
            get {
                return ResourceManager.GetString("DisplayName_DepthIndex", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Description {
            get {
                return ResourceManager.GetString("DisplayName_Description", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Deviation {
            get {
                return ResourceManager.GetString("DisplayName_Deviation", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DHorizontalScroll {
            get {
                return ResourceManager.GetString("DisplayName_DHorizontalScroll", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Dialog {
            get {
                return ResourceManager.GetString("DisplayName_Dialog", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DisplayAngle {
            get {
                return ResourceManager.GetString("DisplayName_DisplayAngle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Draggable {
            get {
                return ResourceManager.GetString("DisplayName_Draggable", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DriverDocument {
            get {
                return ResourceManager.GetString("DisplayName_DriverDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DTDocument {
            get {
                return ResourceManager.GetString("DisplayName_DTDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DummyObject {
            get {
                return ResourceManager.GetString("DisplayName_DummyObject", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Duration {
            get {
                return ResourceManager.GetString("DisplayName_Duration", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_DVerticalScroll {
            get {
                return ResourceManager.GetString("DisplayName_DVerticalScroll", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EnableAudio {
            get {
                return ResourceManager.GetString("DisplayName_EnableAudio", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EnableCommentary {
            get {
                return ResourceManager.GetString("DisplayName_EnableCommentary", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EnableHoverEffects {
            get {
                return ResourceManager.GetString("DisplayName_EnableHoverEffects", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EnableSmoothTransitions {
            get {
                return ResourceManager.GetString("DisplayName_EnableSmoothTransitions", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EndDate_Trend {
            get {
                return ResourceManager.GetString("DisplayName_EndDate_Trend", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Enumeration {
            get {
                return ResourceManager.GetString("DisplayName_Enumeration", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Esign {
            get {
                return ResourceManager.GetString("DisplayName_Esign", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EventBrush {
            get {
                return ResourceManager.GetString("DisplayName_EventBrush", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EventsDocument {
            get {
                return ResourceManager.GetString("DisplayName_EventsDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_EventsFilter {
            get {
                return ResourceManager.GetString("DisplayName_EventsFilter", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Expression {
            get {
                return ResourceManager.GetString("DisplayName_Expression", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_False {
            get {
                return ResourceManager.GetString("DisplayName_False", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_FillColor {
            get {
                return ResourceManager.GetString("DisplayName_FillColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Flip {
            get {
                return ResourceManager.GetString("DisplayName_Flip", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Font {
            get {
                return ResourceManager.GetString("DisplayName_Font", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_FontColor {
            get {
                return ResourceManager.GetString("DisplayName_FontColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Foreground {
            get {
                return ResourceManager.GetString("DisplayName_Foreground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ForegroundColor {
            get {
                return ResourceManager.GetString("DisplayName_ForegroundColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_FormattedTs {
            get {
                return ResourceManager.GetString("DisplayName_FormattedTs", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Freeze {
            get {
                return ResourceManager.GetString("DisplayName_Freeze", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Frequency {
            get {
                return ResourceManager.GetString("DisplayName_Frequency", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_FullScreen {
            get {
                return ResourceManager.GetString("DisplayName_FullScreen", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_FunctionLibDocument {
            get {
                return ResourceManager.GetString("DisplayName_FunctionLibDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GAlarm {
            get {
                return ResourceManager.GetString("DisplayName_GAlarm", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GAlarmGridConfig {
            get {
                return ResourceManager.GetString("DisplayName_GAlarmGridConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GaugeArc_ArcThickness {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_ArcThickness", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GaugeArc_CapRadius {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_CapRadius", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GaugeArc_EndAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_EndAngle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GaugeArc_GapAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_GapAngle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GaugeArc_StartAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_StartAngle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GBarGraph {
            get {
                return ResourceManager.GetString("DisplayName_GBarGraph", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GBitmap {
            get {
                return ResourceManager.GetString("DisplayName_GBitmap", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GBrowser {
            get {
                return ResourceManager.GetString("DisplayName_GBrowser", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GBrushes {
            get {
                return ResourceManager.GetString("DisplayName_GBrushes", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GButton {
            get {
                return ResourceManager.GetString("DisplayName_GButton", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GChartConfig {
            get {
                return ResourceManager.GetString("DisplayName_GChartConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GCheckBox {
            get {
                return ResourceManager.GetString("DisplayName_GCheckBox", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GComboBox {
            get {
                return ResourceManager.GetString("DisplayName_GComboBox", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GDocument {
            get {
                return ResourceManager.GetString("DisplayName_GDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GEllipse {
            get {
                return ResourceManager.GetString("DisplayName_GEllipse", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GGaugeArc {
            get {
                return ResourceManager.GetString("DisplayName_GGaugeArc", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GGroupbox {
            get {
                return ResourceManager.GetString("DisplayName_GGroupbox", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GGrouping {
            get {
                return ResourceManager.GetString("DisplayName_GGrouping", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GGroupScreen {
            get {
                return ResourceManager.GetString("DisplayName_GGroupScreen", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GifAutoPlay {
            get {
                return ResourceManager.GetString("DisplayName_GifAutoPlay", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GifRepeatBehavior {
            get {
                return ResourceManager.GetString("DisplayName_GifRepeatBehavior", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GLabel {
            get {
                return ResourceManager.GetString("DisplayName_GLabel", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GLine {
            get {
                return ResourceManager.GetString("DisplayName_GLine", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GMatrixGrid {
            get {
                return ResourceManager.GetString("DisplayName_GMatrixGrid", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GMenu {
            get {
                return ResourceManager.GetString("DisplayName_GMenu", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GMenuOrientation {
            get {
                return ResourceManager.GetString("DisplayName_GMenuOrientation", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GMTVConfig {
            get {
                return ResourceManager.GetString("DisplayName_GMTVConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GNetConfig {
            get {
                return ResourceManager.GetString("DisplayName_GNetConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GNetControl {
            get {
                return ResourceManager.GetString("DisplayName_GNetControl", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GPieGraph {
            get {
                return ResourceManager.GetString("DisplayName_GPieGraph", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GPolygon {
            get {
                return ResourceManager.GetString("DisplayName_GPolygon", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GPolyline {
            get {
                return ResourceManager.GetString("DisplayName_GPolyline", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GRadarGraph {
            get {
                return ResourceManager.GetString("DisplayName_GRadarGraph", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GRadioButton {
            get {
                return ResourceManager.GetString("DisplayName_GRadioButton", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GRectangle {
            get {
                return ResourceManager.GetString("DisplayName_GRectangle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GridColor {
            get {
                return ResourceManager.GetString("DisplayName_GridColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GroupHistAlarms {
            get {
                return ResourceManager.GetString("DisplayName_GroupHistAlarms", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GScatterGraph {
            get {
                return ResourceManager.GetString("DisplayName_GScatterGraph", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GSlider {
            get {
                return ResourceManager.GetString("DisplayName_GSlider", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GSmartMessage {
            get {
                return ResourceManager.GetString("DisplayName_GSmartMessage", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GSymbol {
            get {
                return ResourceManager.GetString("DisplayName_GSymbol", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GTab {
            get {
                return ResourceManager.GetString("DisplayName_GTab", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GTextBox {
            get {
                return ResourceManager.GetString("DisplayName_GTextBox", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GTreeView {
            get {
                return ResourceManager.GetString("DisplayName_GTreeView", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GTrend {
            get {
                return ResourceManager.GetString("DisplayName_GTrend", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GUserObject {
            get {
                return ResourceManager.GetString("DisplayName_GUserObject", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_GViewSelectedItems {
            get {
                return ResourceManager.GetString("DisplayName_GViewSelectedItems", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderBackground {
            get {
                return ResourceManager.GetString("DisplayName_HeaderBackground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderFont {
            get {
                return ResourceManager.GetString("DisplayName_HeaderFont", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderForeground {
            get {
                return ResourceManager.GetString("DisplayName_HeaderForeground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderHeight {
            get {
                return ResourceManager.GetString("DisplayName_HeaderHeight", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderTextAlign {
            get {
                return ResourceManager.GetString("DisplayName_HeaderTextAlign", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HeaderWrapping {
            get {
                return ResourceManager.GetString("DisplayName_HeaderWrapping", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Height {
            get {
                return ResourceManager.GetString("DisplayName_Height", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Hi {
            get {
                return ResourceManager.GetString("DisplayName_Hi", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HighlightItem {
            get {
                return ResourceManager.GetString("DisplayName_HighlightItem", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HighlightItemForeground {
            get {
                return ResourceManager.GetString("DisplayName_HighlightItemForeground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HiHi {
            get {
                return ResourceManager.GetString("DisplayName_HiHi", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HistoryDocument {
            get {
                return ResourceManager.GetString("DisplayName_HistoryDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HorizontalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_HorizontalAlignment", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HotKey {
            get {
                return ResourceManager.GetString("DisplayName_HotKey", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HoverScale {
            get {
                return ResourceManager.GetString("DisplayName_HoverScale", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_HoverShadow {
            get {
                return ResourceManager.GetString("DisplayName_HoverShadow", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_AckTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_AckTime", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_Commentary {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Commentary", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_Group {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Group", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_ReturnTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_ReturnTime", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_StartTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_StartTime", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_TagDescription {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagDescription", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_TagName {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagName", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_TagValue {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagValue", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_TagValueAlarmed {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagValueAlarmed", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IAlarm_Type {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Type", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ImagesDocument {
            get {
                return ResourceManager.GetString("DisplayName_ImagesDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IncludeBackground {
            get {
                return ResourceManager.GetString("DisplayName_IncludeBackground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Index {
            get {
                return ResourceManager.GetString("DisplayName_Index", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Index1 {
            get {
                return ResourceManager.GetString("DisplayName_Index1", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Index2 {
            get {
                return ResourceManager.GetString("DisplayName_Index2", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Index3 {
            get {
                return ResourceManager.GetString("DisplayName_Index3", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_InitialScreen {
            get {
                return ResourceManager.GetString("DisplayName_InitialScreen", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_InitialValue {
            get {
                return ResourceManager.GetString("DisplayName_InitialValue", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_InputEnabled {
            get {
                return ResourceManager.GetString("DisplayName_InputEnabled", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Instances {
            get {
                return ResourceManager.GetString("DisplayName_Instances", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_InteractionEffects {
            get {
                return ResourceManager.GetString("DisplayName_InteractionEffects", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_InteractionStyle {
            get {
                return ResourceManager.GetString("DisplayName_InteractionStyle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsEnable {
            get {
                return ResourceManager.GetString("DisplayName_IsEnable", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsEnabled {
            get {
                return ResourceManager.GetString("DisplayName_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsGrouped {
            get {
                return ResourceManager.GetString("DisplayName_IsGrouped", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsLocked {
            get {
                return ResourceManager.GetString("DisplayName_IsLocked", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsThreeState {
            get {
                return ResourceManager.GetString("DisplayName_IsThreeState", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsViewerTag {
            get {
                return ResourceManager.GetString("DisplayName_IsViewerTag", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsVisible {
            get {
                return ResourceManager.GetString("DisplayName_IsVisible", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IsWrapping {
            get {
                return ResourceManager.GetString("DisplayName_IsWrapping", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ItemList {
            get {
                return ResourceManager.GetString("DisplayName_ItemList", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_IUserEvent_EventTime {
            get {
                return ResourceManager.GetString("DisplayName_IUserEvent_EventTime", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Language {
            get {
                return ResourceManager.GetString("DisplayName_Language", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Left {
            get {
                return ResourceManager.GetString("DisplayName_Left", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LegendBackground {
            get {
                return ResourceManager.GetString("DisplayName_LegendBackground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LegendBorderColor {
            get {
                return ResourceManager.GetString("DisplayName_LegendBorderColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LegendFormat {
            get {
                return ResourceManager.GetString("DisplayName_LegendFormat", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LegendSize {
            get {
                return ResourceManager.GetString("DisplayName_LegendSize", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Limit {
            get {
                return ResourceManager.GetString("DisplayName_Limit", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LineColor {
            get {
                return ResourceManager.GetString("DisplayName_LineColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LinePosition {
            get {
                return ResourceManager.GetString("DisplayName_LinePosition", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LineStyle {
            get {
                return ResourceManager.GetString("DisplayName_LineStyle", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Lo {
            get {
                return ResourceManager.GetString("DisplayName_Lo", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LoadDataInBackground {
            get {
                return ResourceManager.GetString("DisplayName_LoadDataInBackground", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Location {
            get {
                return ResourceManager.GetString("DisplayName_Location", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LocationValue {
            get {
                return ResourceManager.GetString("DisplayName_LocationValue", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_LoLo {
            get {
                return ResourceManager.GetString("DisplayName_LoLo", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MachineLearningDocument {
            get {
                return ResourceManager.GetString("DisplayName_MachineLearningDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Maximum {
            get {
                return ResourceManager.GetString("DisplayName_Maximum", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MaxValue {
            get {
                return ResourceManager.GetString("DisplayName_MaxValue", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Member {
            get {
                return ResourceManager.GetString("DisplayName_Member", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MenuConfig {
            get {
                return ResourceManager.GetString("DisplayName_MenuConfig", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Message {
            get {
                return ResourceManager.GetString("DisplayName_Message", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_AlternatedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_MG_AlternatedLineColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_ColumnWidth {
            get {
                return ResourceManager.GetString("DisplayName_MG_ColumnWidth", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_GFont {
            get {
                return ResourceManager.GetString("DisplayName_MG_GFont", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_InputEnable {
            get {
                return ResourceManager.GetString("DisplayName_MG_InputEnable", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_LineColor {
            get {
                return ResourceManager.GetString("DisplayName_MG_LineColor", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_RowHeight {
            get {
                return ResourceManager.GetString("DisplayName_MG_RowHeight", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MG_ShowGridLines {
            get {
                return ResourceManager.GetString("DisplayName_MG_ShowGridLines", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Minimum {
            get {
                return ResourceManager.GetString("DisplayName_Minimum", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MinValue {
            get {
                return ResourceManager.GetString("DisplayName_MinValue", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MomentaryButton {
            get {
                return ResourceManager.GetString("DisplayName_MomentaryButton", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MonitorAllTags {
            get {
                return ResourceManager.GetString("DisplayName_MonitorAllTags", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseDoubleClick {
            get {
                return ResourceManager.GetString("DisplayName_MouseDoubleClick", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseDown {
            get {
                return ResourceManager.GetString("DisplayName_MouseDown", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseOverBrush {
            get {
                return ResourceManager.GetString("DisplayName_MouseOverBrush", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseRightDown {
            get {
                return ResourceManager.GetString("DisplayName_MouseRightDown", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseRightUp {
            get {
                return ResourceManager.GetString("DisplayName_MouseRightUp", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseUp {
            get {
                return ResourceManager.GetString("DisplayName_MouseUp", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MouseWhile {
            get {
                return ResourceManager.GetString("DisplayName_MouseWhile", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_MultiTagViewer {
            get {
                return ResourceManager.GetString("DisplayName_MultiTagViewer", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Name {
            get {
                return ResourceManager.GetString("DisplayName_Name", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_NotPressed {
            get {
                return ResourceManager.GetString("DisplayName_NotPressed", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_NumberOfColumns {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfColumns", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_NumberOfDecimals {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfDecimals", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_NumberOfRows {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfRows", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ObjectTags {
            get {
                return ResourceManager.GetString("DisplayName_ObjectTags", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OnClose {
            get {
                return ResourceManager.GetString("DisplayName_OnClose", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OnOpen {
            get {
                return ResourceManager.GetString("DisplayName_OnOpen", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OnWhile {
            get {
                return ResourceManager.GetString("DisplayName_OnWhile", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OpcAccess {
            get {
                return ResourceManager.GetString("DisplayName_OpcAccess", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OPCDADocument {
            get {
                return ResourceManager.GetString("DisplayName_OPCDADocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_OPCHDADocument {
            get {
                return ResourceManager.GetString("DisplayName_OPCHDADocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Options {
            get {
                return ResourceManager.GetString("DisplayName_Options", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Order {
            get {
                return ResourceManager.GetString("DisplayName_Order", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Orientation {
            get {
                return ResourceManager.GetString("DisplayName_Orientation", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_ParentTemplate {
            get {
                return ResourceManager.GetString("DisplayName_ParentTemplate", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Password {
            get {
                return ResourceManager.GetString("DisplayName_Password", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Pena {
            get {
                return ResourceManager.GetString("DisplayName_Pena", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_PHIFunctionLibDocument {
            get {
                return ResourceManager.GetString("DisplayName_PHIFunctionLibDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_PIDocument {
            get {
                return ResourceManager.GetString("DisplayName_PIDocument", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_PlotAreaBrush {
            get {
                return ResourceManager.GetString("DisplayName_PlotAreaBrush", tCLgPv2USF);
            }
        }
        
        public static string DisplayName_Port {
            get {
                return ResourceManager.GetString("DisplayName_Port", tCLgPv2USF);
            }
        }
    }
}
