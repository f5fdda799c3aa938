namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string DisplayName_Configuration {
            get {
                return ResourceManager.GetString("DisplayName_Configuration", resourceCulture);
            }
        }
        
        public static string DisplayName_ConnectionItem {
            get {
                return ResourceManager.GetString("DisplayName_ConnectionItem", resourceCulture);
            }
        }
        
        public static string DisplayName_ContentStyle {
            get {
                return ResourceManager.GetString("DisplayName_ContentStyle", resourceCulture);
            }
        }
        
        public static string DisplayName_CornerRadius {
            get {
                return ResourceManager.GetString("DisplayName_CornerRadius", resourceCulture);
            }
        }
        
        public static string DisplayName_DataGridConfig {
            get {
                return ResourceManager.GetString("DisplayName_DataGridConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_DataSource {
            get {
                return ResourceManager.GetString("DisplayName_DataSource", resourceCulture);
            }
        }
        
        public static string DisplayName_DBDocument {
            get {
                return ResourceManager.GetString("DisplayName_DBDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_DeadBand {
            get {
                return ResourceManager.GetString("DisplayName_DeadBand", resourceCulture);
            }
        }
        
        public static string DisplayName_DepthIndex {
            get {
                return ResourceManager.GetString("DisplayName_DepthIndex", resourceCulture);
            }
        }
        
        public static string DisplayName_Description {
            get {
                return ResourceManager.GetString("DisplayName_Description", resourceCulture);
            }
        }
        
        public static string DisplayName_Deviation {
            get {
                return ResourceManager.GetString("DisplayName_Deviation", resourceCulture);
            }
        }
        
        public static string DisplayName_DHorizontalScroll {
            get {
                return ResourceManager.GetString("DisplayName_DHorizontalScroll", resourceCulture);
            }
        }
        
        public static string DisplayName_Dialog {
            get {
                return ResourceManager.GetString("DisplayName_Dialog", resourceCulture);
            }
        }
        
        public static string DisplayName_DisplayAngle {
            get {
                return ResourceManager.GetString("DisplayName_DisplayAngle", resourceCulture);
            }
        }
        
        public static string DisplayName_Draggable {
            get {
                return ResourceManager.GetString("DisplayName_Draggable", resourceCulture);
            }
        }
        
        public static string DisplayName_DriverDocument {
            get {
                return ResourceManager.GetString("DisplayName_DriverDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_DTDocument {
            get {
                return ResourceManager.GetString("DisplayName_DTDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_DummyObject {
            get {
                return ResourceManager.GetString("DisplayName_DummyObject", resourceCulture);
            }
        }
        
        public static string DisplayName_Duration {
            get {
                return ResourceManager.GetString("DisplayName_Duration", resourceCulture);
            }
        }
        
        public static string DisplayName_DVerticalScroll {
            get {
                return ResourceManager.GetString("DisplayName_DVerticalScroll", resourceCulture);
            }
        }
        
        public static string DisplayName_EnableAudio {
            get {
                return ResourceManager.GetString("DisplayName_EnableAudio", resourceCulture);
            }
        }
        
        public static string DisplayName_EnableCommentary {
            get {
                return ResourceManager.GetString("DisplayName_EnableCommentary", resourceCulture);
            }
        }
        
        public static string DisplayName_EnableHoverEffects {
            get {
                return ResourceManager.GetString("DisplayName_EnableHoverEffects", resourceCulture);
            }
        }
        
        public static string DisplayName_EnableSmoothTransitions {
            get {
                return ResourceManager.GetString("DisplayName_EnableSmoothTransitions", resourceCulture);
            }
        }
        
        public static string DisplayName_EndDate_Trend {
            get {
                return ResourceManager.GetString("DisplayName_EndDate_Trend", resourceCulture);
            }
        }
        
        public static string DisplayName_Enumeration {
            get {
                return ResourceManager.GetString("DisplayName_Enumeration", resourceCulture);
            }
        }
        
        public static string DisplayName_Esign {
            get {
                return ResourceManager.GetString("DisplayName_Esign", resourceCulture);
            }
        }
        
        public static string DisplayName_EventBrush {
            get {
                return ResourceManager.GetString("DisplayName_EventBrush", resourceCulture);
            }
        }
        
        public static string DisplayName_EventsDocument {
            get {
                return ResourceManager.GetString("DisplayName_EventsDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_EventsFilter {
            get {
                return ResourceManager.GetString("DisplayName_EventsFilter", resourceCulture);
            }
        }
        
        public static string DisplayName_Expression {
            get {
                return ResourceManager.GetString("DisplayName_Expression", resourceCulture);
            }
        }
        
        public static string DisplayName_False {
            get {
                return ResourceManager.GetString("DisplayName_False", resourceCulture);
            }
        }
        
        public static string DisplayName_FillColor {
            get {
                return ResourceManager.GetString("DisplayName_FillColor", resourceCulture);
            }
        }
        
        public static string DisplayName_Flip {
            get {
                return ResourceManager.GetString("DisplayName_Flip", resourceCulture);
            }
        }
        
        public static string DisplayName_Font {
            get {
                return ResourceManager.GetString("DisplayName_Font", resourceCulture);
            }
        }
        
        public static string DisplayName_FontColor {
            get {
                return ResourceManager.GetString("DisplayName_FontColor", resourceCulture);
            }
        }
        
        public static string DisplayName_Foreground {
            get {
                return ResourceManager.GetString("DisplayName_Foreground", resourceCulture);
            }
        }
        
        public static string DisplayName_ForegroundColor {
            get {
                return ResourceManager.GetString("DisplayName_ForegroundColor", resourceCulture);
            }
        }
        
        public static string DisplayName_FormattedTs {
            get {
                return ResourceManager.GetString("DisplayName_FormattedTs", resourceCulture);
            }
        }
        
        public static string DisplayName_Freeze {
            get {
                return ResourceManager.GetString("DisplayName_Freeze", resourceCulture);
            }
        }
        
        public static string DisplayName_Frequency {
            get {
                return ResourceManager.GetString("DisplayName_Frequency", resourceCulture);
            }
        }
        
        public static string DisplayName_FullScreen {
            get {
                return ResourceManager.GetString("DisplayName_FullScreen", resourceCulture);
            }
        }
        
        public static string DisplayName_FunctionLibDocument {
            get {
                return ResourceManager.GetString("DisplayName_FunctionLibDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_GAlarm {
            get {
                return ResourceManager.GetString("DisplayName_GAlarm", resourceCulture);
            }
        }
        
        public static string DisplayName_GAlarmGridConfig {
            get {
                return ResourceManager.GetString("DisplayName_GAlarmGridConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_GaugeArc_ArcThickness {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_ArcThickness", resourceCulture);
            }
        }
        
        public static string DisplayName_GaugeArc_CapRadius {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_CapRadius", resourceCulture);
            }
        }
        
        public static string DisplayName_GaugeArc_EndAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_EndAngle", resourceCulture);
            }
        }
        
        public static string DisplayName_GaugeArc_GapAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_GapAngle", resourceCulture);
            }
        }
        
        public static string DisplayName_GaugeArc_StartAngle {
            get {
                return ResourceManager.GetString("DisplayName_GaugeArc_StartAngle", resourceCulture);
            }
        }
        
        public static string DisplayName_GBarGraph {
            get {
                return ResourceManager.GetString("DisplayName_GBarGraph", resourceCulture);
            }
        }
        
        public static string DisplayName_GBitmap {
            get {
                return ResourceManager.GetString("DisplayName_GBitmap", resourceCulture);
            }
        }
        
        public static string DisplayName_GBrowser {
            get {
                return ResourceManager.GetString("DisplayName_GBrowser", resourceCulture);
            }
        }
        
        public static string DisplayName_GBrushes {
            get {
                return ResourceManager.GetString("DisplayName_GBrushes", resourceCulture);
            }
        }
        
        public static string DisplayName_GButton {
            get {
                return ResourceManager.GetString("DisplayName_GButton", resourceCulture);
            }
        }
        
        public static string DisplayName_GChartConfig {
            get {
                return ResourceManager.GetString("DisplayName_GChartConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_GCheckBox {
            get {
                return ResourceManager.GetString("DisplayName_GCheckBox", resourceCulture);
            }
        }
        
        public static string DisplayName_GComboBox {
            get {
                return ResourceManager.GetString("DisplayName_GComboBox", resourceCulture);
            }
        }
        
        public static string DisplayName_GDocument {
            get {
                return ResourceManager.GetString("DisplayName_GDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_GEllipse {
            get {
                return ResourceManager.GetString("DisplayName_GEllipse", resourceCulture);
            }
        }
        
        public static string DisplayName_GGaugeArc {
            get {
                return ResourceManager.GetString("DisplayName_GGaugeArc", resourceCulture);
            }
        }
        
        public static string DisplayName_GGroupbox {
            get {
                return ResourceManager.GetString("DisplayName_GGroupbox", resourceCulture);
            }
        }
        
        public static string DisplayName_GGrouping {
            get {
                return ResourceManager.GetString("DisplayName_GGrouping", resourceCulture);
            }
        }
        
        public static string DisplayName_GGroupScreen {
            get {
                return ResourceManager.GetString("DisplayName_GGroupScreen", resourceCulture);
            }
        }
        
        public static string DisplayName_GifAutoPlay {
            get {
                return ResourceManager.GetString("DisplayName_GifAutoPlay", resourceCulture);
            }
        }
        
        public static string DisplayName_GifRepeatBehavior {
            get {
                return ResourceManager.GetString("DisplayName_GifRepeatBehavior", resourceCulture);
            }
        }
        
        public static string DisplayName_GLabel {
            get {
                return ResourceManager.GetString("DisplayName_GLabel", resourceCulture);
            }
        }
        
        public static string DisplayName_GLine {
            get {
                return ResourceManager.GetString("DisplayName_GLine", resourceCulture);
            }
        }
        
        public static string DisplayName_GMatrixGrid {
            get {
                return ResourceManager.GetString("DisplayName_GMatrixGrid", resourceCulture);
            }
        }
        
        public static string DisplayName_GMenu {
            get {
                return ResourceManager.GetString("DisplayName_GMenu", resourceCulture);
            }
        }
        
        public static string DisplayName_GMenuOrientation {
            get {
                return ResourceManager.GetString("DisplayName_GMenuOrientation", resourceCulture);
            }
        }
        
        public static string DisplayName_GMTVConfig {
            get {
                return ResourceManager.GetString("DisplayName_GMTVConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_GNetConfig {
            get {
                return ResourceManager.GetString("DisplayName_GNetConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_GNetControl {
            get {
                return ResourceManager.GetString("DisplayName_GNetControl", resourceCulture);
            }
        }
        
        public static string DisplayName_GPieGraph {
            get {
                return ResourceManager.GetString("DisplayName_GPieGraph", resourceCulture);
            }
        }
        
        public static string DisplayName_GPolygon {
            get {
                return ResourceManager.GetString("DisplayName_GPolygon", resourceCulture);
            }
        }
        
        public static string DisplayName_GPolyline {
            get {
                return ResourceManager.GetString("DisplayName_GPolyline", resourceCulture);
            }
        }
        
        public static string DisplayName_GRadarGraph {
            get {
                return ResourceManager.GetString("DisplayName_GRadarGraph", resourceCulture);
            }
        }
        
        public static string DisplayName_GRadioButton {
            get {
                return ResourceManager.GetString("DisplayName_GRadioButton", resourceCulture);
            }
        }
        
        public static string DisplayName_GRectangle {
            get {
                return ResourceManager.GetString("DisplayName_GRectangle", resourceCulture);
            }
        }
        
        public static string DisplayName_GridColor {
            get {
                return ResourceManager.GetString("DisplayName_GridColor", resourceCulture);
            }
        }
        
        public static string DisplayName_GroupHistAlarms {
            get {
                return ResourceManager.GetString("DisplayName_GroupHistAlarms", resourceCulture);
            }
        }
        
        public static string DisplayName_GScatterGraph {
            get {
                return ResourceManager.GetString("DisplayName_GScatterGraph", resourceCulture);
            }
        }
        
        public static string DisplayName_GSlider {
            get {
                return ResourceManager.GetString("DisplayName_GSlider", resourceCulture);
            }
        }
        
        public static string DisplayName_GSmartMessage {
            get {
                return ResourceManager.GetString("DisplayName_GSmartMessage", resourceCulture);
            }
        }
        
        public static string DisplayName_GSymbol {
            get {
                return ResourceManager.GetString("DisplayName_GSymbol", resourceCulture);
            }
        }
        
        public static string DisplayName_GTab {
            get {
                return ResourceManager.GetString("DisplayName_GTab", resourceCulture);
            }
        }
        
        public static string DisplayName_GTextBox {
            get {
                return ResourceManager.GetString("DisplayName_GTextBox", resourceCulture);
            }
        }
        
        public static string DisplayName_GTreeView {
            get {
                return ResourceManager.GetString("DisplayName_GTreeView", resourceCulture);
            }
        }
        
        public static string DisplayName_GTrend {
            get {
                return ResourceManager.GetString("DisplayName_GTrend", resourceCulture);
            }
        }
        
        public static string DisplayName_GUserObject {
            get {
                return ResourceManager.GetString("DisplayName_GUserObject", resourceCulture);
            }
        }
        
        public static string DisplayName_GViewSelectedItems {
            get {
                return ResourceManager.GetString("DisplayName_GViewSelectedItems", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderBackground {
            get {
                return ResourceManager.GetString("DisplayName_HeaderBackground", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderFont {
            get {
                return ResourceManager.GetString("DisplayName_HeaderFont", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderForeground {
            get {
                return ResourceManager.GetString("DisplayName_HeaderForeground", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderHeight {
            get {
                return ResourceManager.GetString("DisplayName_HeaderHeight", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderTextAlign {
            get {
                return ResourceManager.GetString("DisplayName_HeaderTextAlign", resourceCulture);
            }
        }
        
        public static string DisplayName_HeaderWrapping {
            get {
                return ResourceManager.GetString("DisplayName_HeaderWrapping", resourceCulture);
            }
        }
        
        public static string DisplayName_Height {
            get {
                return ResourceManager.GetString("DisplayName_Height", resourceCulture);
            }
        }
        
        public static string DisplayName_Hi {
            get {
                return ResourceManager.GetString("DisplayName_Hi", resourceCulture);
            }
        }
        
        public static string DisplayName_HighlightItem {
            get {
                return ResourceManager.GetString("DisplayName_HighlightItem", resourceCulture);
            }
        }
        
        public static string DisplayName_HighlightItemForeground {
            get {
                return ResourceManager.GetString("DisplayName_HighlightItemForeground", resourceCulture);
            }
        }
        
        public static string DisplayName_HiHi {
            get {
                return ResourceManager.GetString("DisplayName_HiHi", resourceCulture);
            }
        }
        
        public static string DisplayName_HistoryDocument {
            get {
                return ResourceManager.GetString("DisplayName_HistoryDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_HorizontalAlignment {
            get {
                return ResourceManager.GetString("DisplayName_HorizontalAlignment", resourceCulture);
            }
        }
        
        public static string DisplayName_HotKey {
            get {
                return ResourceManager.GetString("DisplayName_HotKey", resourceCulture);
            }
        }
        
        public static string DisplayName_HoverScale {
            get {
                return ResourceManager.GetString("DisplayName_HoverScale", resourceCulture);
            }
        }
        
        public static string DisplayName_HoverShadow {
            get {
                return ResourceManager.GetString("DisplayName_HoverShadow", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_AckTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_AckTime", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_Commentary {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Commentary", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_Group {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Group", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_ReturnTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_ReturnTime", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_StartTime {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_StartTime", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_TagDescription {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagDescription", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_TagName {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagName", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_TagValue {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagValue", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_TagValueAlarmed {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_TagValueAlarmed", resourceCulture);
            }
        }
        
        public static string DisplayName_IAlarm_Type {
            get {
                return ResourceManager.GetString("DisplayName_IAlarm_Type", resourceCulture);
            }
        }
        
        public static string DisplayName_ImagesDocument {
            get {
                return ResourceManager.GetString("DisplayName_ImagesDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_IncludeBackground {
            get {
                return ResourceManager.GetString("DisplayName_IncludeBackground", resourceCulture);
            }
        }
        
        public static string DisplayName_Index {
            get {
                return ResourceManager.GetString("DisplayName_Index", resourceCulture);
            }
        }
        
        public static string DisplayName_Index1 {
            get {
                return ResourceManager.GetString("DisplayName_Index1", resourceCulture);
            }
        }
        
        public static string DisplayName_Index2 {
            get {
                return ResourceManager.GetString("DisplayName_Index2", resourceCulture);
            }
        }
        
        public static string DisplayName_Index3 {
            get {
                return ResourceManager.GetString("DisplayName_Index3", resourceCulture);
            }
        }
        
        public static string DisplayName_InitialScreen {
            get {
                return ResourceManager.GetString("DisplayName_InitialScreen", resourceCulture);
            }
        }
        
        public static string DisplayName_InitialValue {
            get {
                return ResourceManager.GetString("DisplayName_InitialValue", resourceCulture);
            }
        }
        
        public static string DisplayName_InputEnabled {
            get {
                return ResourceManager.GetString("DisplayName_InputEnabled", resourceCulture);
            }
        }
        
        public static string DisplayName_Instances {
            get {
                return ResourceManager.GetString("DisplayName_Instances", resourceCulture);
            }
        }
        
        public static string DisplayName_InteractionEffects {
            get {
                return ResourceManager.GetString("DisplayName_InteractionEffects", resourceCulture);
            }
        }
        
        public static string DisplayName_InteractionStyle {
            get {
                return ResourceManager.GetString("DisplayName_InteractionStyle", resourceCulture);
            }
        }
        
        public static string DisplayName_IsEnable {
            get {
                return ResourceManager.GetString("DisplayName_IsEnable", resourceCulture);
            }
        }
        
        public static string DisplayName_IsEnabled {
            get {
                return ResourceManager.GetString("DisplayName_IsEnabled", resourceCulture);
            }
        }
        
        public static string DisplayName_IsGrouped {
            get {
                return ResourceManager.GetString("DisplayName_IsGrouped", resourceCulture);
            }
        }
        
        public static string DisplayName_IsLocked {
            get {
                return ResourceManager.GetString("DisplayName_IsLocked", resourceCulture);
            }
        }
        
        public static string DisplayName_IsThreeState {
            get {
                return ResourceManager.GetString("DisplayName_IsThreeState", resourceCulture);
            }
        }
        
        public static string DisplayName_IsViewerTag {
            get {
                return ResourceManager.GetString("DisplayName_IsViewerTag", resourceCulture);
            }
        }
        
        public static string DisplayName_IsVisible {
            get {
                return ResourceManager.GetString("DisplayName_IsVisible", resourceCulture);
            }
        }
        
        public static string DisplayName_IsWrapping {
            get {
                return ResourceManager.GetString("DisplayName_IsWrapping", resourceCulture);
            }
        }
        
        public static string DisplayName_ItemList {
            get {
                return ResourceManager.GetString("DisplayName_ItemList", resourceCulture);
            }
        }
        
        public static string DisplayName_IUserEvent_EventTime {
            get {
                return ResourceManager.GetString("DisplayName_IUserEvent_EventTime", resourceCulture);
            }
        }
        
        public static string DisplayName_Language {
            get {
                return ResourceManager.GetString("DisplayName_Language", resourceCulture);
            }
        }
        
        public static string DisplayName_Left {
            get {
                return ResourceManager.GetString("DisplayName_Left", resourceCulture);
            }
        }
        
        public static string DisplayName_LegendBackground {
            get {
                return ResourceManager.GetString("DisplayName_LegendBackground", resourceCulture);
            }
        }
        
        public static string DisplayName_LegendBorderColor {
            get {
                return ResourceManager.GetString("DisplayName_LegendBorderColor", resourceCulture);
            }
        }
        
        public static string DisplayName_LegendFormat {
            get {
                return ResourceManager.GetString("DisplayName_LegendFormat", resourceCulture);
            }
        }
        
        public static string DisplayName_LegendSize {
            get {
                return ResourceManager.GetString("DisplayName_LegendSize", resourceCulture);
            }
        }
        
        public static string DisplayName_Limit {
            get {
                return ResourceManager.GetString("DisplayName_Limit", resourceCulture);
            }
        }
        
        public static string DisplayName_LineColor {
            get {
                return ResourceManager.GetString("DisplayName_LineColor", resourceCulture);
            }
        }
        
        public static string DisplayName_LinePosition {
            get {
                return ResourceManager.GetString("DisplayName_LinePosition", resourceCulture);
            }
        }
        
        public static string DisplayName_LineStyle {
            get {
                return ResourceManager.GetString("DisplayName_LineStyle", resourceCulture);
            }
        }
        
        public static string DisplayName_Lo {
            get {
                return ResourceManager.GetString("DisplayName_Lo", resourceCulture);
            }
        }
        
        public static string DisplayName_LoadDataInBackground {
            get {
                return ResourceManager.GetString("DisplayName_LoadDataInBackground", resourceCulture);
            }
        }
        
        public static string DisplayName_Location {
            get {
                return ResourceManager.GetString("DisplayName_Location", resourceCulture);
            }
        }
        
        public static string DisplayName_LocationValue {
            get {
                return ResourceManager.GetString("DisplayName_LocationValue", resourceCulture);
            }
        }
        
        public static string DisplayName_LoLo {
            get {
                return ResourceManager.GetString("DisplayName_LoLo", resourceCulture);
            }
        }
        
        public static string DisplayName_MachineLearningDocument {
            get {
                return ResourceManager.GetString("DisplayName_MachineLearningDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_Maximum {
            get {
                return ResourceManager.GetString("DisplayName_Maximum", resourceCulture);
            }
        }
        
        public static string DisplayName_MaxValue {
            get {
                return ResourceManager.GetString("DisplayName_MaxValue", resourceCulture);
            }
        }
        
        public static string DisplayName_Member {
            get {
                return ResourceManager.GetString("DisplayName_Member", resourceCulture);
            }
        }
        
        public static string DisplayName_MenuConfig {
            get {
                return ResourceManager.GetString("DisplayName_MenuConfig", resourceCulture);
            }
        }
        
        public static string DisplayName_Message {
            get {
                return ResourceManager.GetString("DisplayName_Message", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_AlternatedLineColor {
            get {
                return ResourceManager.GetString("DisplayName_MG_AlternatedLineColor", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_ColumnWidth {
            get {
                return ResourceManager.GetString("DisplayName_MG_ColumnWidth", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_GFont {
            get {
                return ResourceManager.GetString("DisplayName_MG_GFont", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_InputEnable {
            get {
                return ResourceManager.GetString("DisplayName_MG_InputEnable", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_LineColor {
            get {
                return ResourceManager.GetString("DisplayName_MG_LineColor", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_RowHeight {
            get {
                return ResourceManager.GetString("DisplayName_MG_RowHeight", resourceCulture);
            }
        }
        
        public static string DisplayName_MG_ShowGridLines {
            get {
                return ResourceManager.GetString("DisplayName_MG_ShowGridLines", resourceCulture);
            }
        }
        
        public static string DisplayName_Minimum {
            get {
                return ResourceManager.GetString("DisplayName_Minimum", resourceCulture);
            }
        }
        
        public static string DisplayName_MinValue {
            get {
                return ResourceManager.GetString("DisplayName_MinValue", resourceCulture);
            }
        }
        
        public static string DisplayName_MomentaryButton {
            get {
                return ResourceManager.GetString("DisplayName_MomentaryButton", resourceCulture);
            }
        }
        
        public static string DisplayName_MonitorAllTags {
            get {
                return ResourceManager.GetString("DisplayName_MonitorAllTags", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseDoubleClick {
            get {
                return ResourceManager.GetString("DisplayName_MouseDoubleClick", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseDown {
            get {
                return ResourceManager.GetString("DisplayName_MouseDown", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseOverBrush {
            get {
                return ResourceManager.GetString("DisplayName_MouseOverBrush", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseRightDown {
            get {
                return ResourceManager.GetString("DisplayName_MouseRightDown", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseRightUp {
            get {
                return ResourceManager.GetString("DisplayName_MouseRightUp", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseUp {
            get {
                return ResourceManager.GetString("DisplayName_MouseUp", resourceCulture);
            }
        }
        
        public static string DisplayName_MouseWhile {
            get {
                return ResourceManager.GetString("DisplayName_MouseWhile", resourceCulture);
            }
        }
        
        public static string DisplayName_MultiTagViewer {
            get {
                return ResourceManager.GetString("DisplayName_MultiTagViewer", resourceCulture);
            }
        }
        
        public static string DisplayName_Name {
            get {
                return ResourceManager.GetString("DisplayName_Name", resourceCulture);
            }
        }
        
        public static string DisplayName_NotPressed {
            get {
                return ResourceManager.GetString("DisplayName_NotPressed", resourceCulture);
            }
        }
        
        public static string DisplayName_NumberOfColumns {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfColumns", resourceCulture);
            }
        }
        
        public static string DisplayName_NumberOfDecimals {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfDecimals", resourceCulture);
            }
        }
        
        public static string DisplayName_NumberOfRows {
            get {
                return ResourceManager.GetString("DisplayName_NumberOfRows", resourceCulture);
            }
        }
        
        public static string DisplayName_ObjectTags {
            get {
                return ResourceManager.GetString("DisplayName_ObjectTags", resourceCulture);
            }
        }
        
        public static string DisplayName_OnClose {
            get {
                return ResourceManager.GetString("DisplayName_OnClose", resourceCulture);
            }
        }
        
        public static string DisplayName_OnOpen {
            get {
                return ResourceManager.GetString("DisplayName_OnOpen", resourceCulture);
            }
        }
        
        public static string DisplayName_OnWhile {
            get {
                return ResourceManager.GetString("DisplayName_OnWhile", resourceCulture);
            }
        }
        
        public static string DisplayName_OpcAccess {
            get {
                return ResourceManager.GetString("DisplayName_OpcAccess", resourceCulture);
            }
        }
        
        public static string DisplayName_OPCDADocument {
            get {
                return ResourceManager.GetString("DisplayName_OPCDADocument", resourceCulture);
            }
        }
        
        public static string DisplayName_OPCHDADocument {
            get {
                return ResourceManager.GetString("DisplayName_OPCHDADocument", resourceCulture);
            }
        }
        
        public static string DisplayName_Options {
            get {
                return ResourceManager.GetString("DisplayName_Options", resourceCulture);
            }
        }
        
        public static string DisplayName_Order {
            get {
                return ResourceManager.GetString("DisplayName_Order", resourceCulture);
            }
        }
        
        public static string DisplayName_Orientation {
            get {
                return ResourceManager.GetString("DisplayName_Orientation", resourceCulture);
            }
        }
        
        public static string DisplayName_ParentTemplate {
            get {
                return ResourceManager.GetString("DisplayName_ParentTemplate", resourceCulture);
            }
        }
        
        public static string DisplayName_Password {
            get {
                return ResourceManager.GetString("DisplayName_Password", resourceCulture);
            }
        }
        
        public static string DisplayName_Pena {
            get {
                return ResourceManager.GetString("DisplayName_Pena", resourceCulture);
            }
        }
        
        public static string DisplayName_PHIFunctionLibDocument {
            get {
                return ResourceManager.GetString("DisplayName_PHIFunctionLibDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_PIDocument {
            get {
                return ResourceManager.GetString("DisplayName_PIDocument", resourceCulture);
            }
        }
        
        public static string DisplayName_PlotAreaBrush {
            get {
                return ResourceManager.GetString("DisplayName_PlotAreaBrush", resourceCulture);
            }
        }
        
        public static string DisplayName_Port {
            get {
                return ResourceManager.GetString("DisplayName_Port", resourceCulture);
            }
        }
    }
}
