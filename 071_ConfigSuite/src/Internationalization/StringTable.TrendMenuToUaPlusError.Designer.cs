namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string Trend_Menu_AddPen {
            get {
                return ResourceManager.GetString("Trend_Menu_AddPen", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_AutoScale {
            get {
                return ResourceManager.GetString("Trend_Menu_AutoScale", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_CursorColor {
            get {
                return ResourceManager.GetString("Trend_Menu_CursorColor", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_ExportToCsv {
            get {
                return ResourceManager.GetString("Trend_Menu_ExportToCsv", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_FitToNow {
            get {
                return ResourceManager.GetString("Trend_Menu_FitToNow", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_MultipleScales {
            get {
                return ResourceManager.GetString("Trend_Menu_MultipleScales", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_MultipleStackedScales {
            get {
                return ResourceManager.GetString("Trend_Menu_MultipleStackedScales", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_Pause {
            get {
                return ResourceManager.GetString("Trend_Menu_Pause", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_Play {
            get {
                return ResourceManager.GetString("Trend_Menu_Play", tCLgPv2USF);
            }
        }
        
        public static string Trend_Menu_SingleScale {
            get {
                return ResourceManager.GetString("Trend_Menu_SingleScale", tCLgPv2USF);
            }
        }
        
        public static string Trend_Pen_DoesNotExist {
            get {
                return ResourceManager.GetString("Trend_Pen_DoesNotExist", tCLgPv2USF);
            }
        }
        
        public static string Trend_PenColorParameter {
            get {
                return ResourceManager.GetString("Trend_PenColorParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_PensGrid {
            get {
                return ResourceManager.GetString("Trend_PensGrid", tCLgPv2USF);
            }
        }
        
        public static string Trend_Performance {
            get {
                return ResourceManager.GetString("Trend_Performance", tCLgPv2USF);
            }
        }
        
        public static string Trend_RefreshTime_limit_message {
            get {
                return ResourceManager.GetString("Trend_RefreshTime_limit_message", tCLgPv2USF);
            }
        }
        
        public static string Trend_SamplingFactor {
            get {
                return ResourceManager.GetString("Trend_SamplingFactor", tCLgPv2USF);
            }
        }
        
        public static string Trend_SaveConfig_Exception {
            get {
                return ResourceManager.GetString("Trend_SaveConfig_Exception", tCLgPv2USF);
            }
        }
        
        public static string Trend_SaveConfig_OnlyJsonExtension {
            get {
                return ResourceManager.GetString("Trend_SaveConfig_OnlyJsonExtension", tCLgPv2USF);
            }
        }
        
        public static string Trend_ScaleMode {
            get {
                return ResourceManager.GetString("Trend_ScaleMode", tCLgPv2USF);
            }
        }
        
        public static string Trend_SetScale_BiggerMin {
            get {
                return ResourceManager.GetString("Trend_SetScale_BiggerMin", tCLgPv2USF);
            }
        }
        
        public static string Trend_SetScale_Equal {
            get {
                return ResourceManager.GetString("Trend_SetScale_Equal", tCLgPv2USF);
            }
        }
        
        public static string Trend_Show_DataGrid_Pens {
            get {
                return ResourceManager.GetString("Trend_Show_DataGrid_Pens", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowAddPen {
            get {
                return ResourceManager.GetString("Trend_ShowAddPen", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowAdjustScale {
            get {
                return ResourceManager.GetString("Trend_ShowAdjustScale", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowCursorColor {
            get {
                return ResourceManager.GetString("Trend_ShowCursorColor", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowCursorValue {
            get {
                return ResourceManager.GetString("Trend_ShowCursorValue", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowCursorValueinLegend {
            get {
                return ResourceManager.GetString("Trend_ShowCursorValueinLegend", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowDescription {
            get {
                return ResourceManager.GetString("Trend_ShowDescription", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowExportToCsv {
            get {
                return ResourceManager.GetString("Trend_ShowExportToCsv", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowFitToNow {
            get {
                return ResourceManager.GetString("Trend_ShowFitToNow", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowHide {
            get {
                return ResourceManager.GetString("Trend_ShowHide", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowInterpolated {
            get {
                return ResourceManager.GetString("Trend_ShowInterpolated", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowLineStyle {
            get {
                return ResourceManager.GetString("Trend_ShowLineStyle", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowLockYAxis {
            get {
                return ResourceManager.GetString("Trend_ShowLockYAxis", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowMarker {
            get {
                return ResourceManager.GetString("Trend_ShowMarker", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowMax {
            get {
                return ResourceManager.GetString("Trend_ShowMax", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowMin {
            get {
                return ResourceManager.GetString("Trend_ShowMin", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowPause {
            get {
                return ResourceManager.GetString("Trend_ShowPause", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowPenColor {
            get {
                return ResourceManager.GetString("Trend_ShowPenColor", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowPensDatagrid {
            get {
                return ResourceManager.GetString("Trend_ShowPensDatagrid", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowPlay {
            get {
                return ResourceManager.GetString("Trend_ShowPlay", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowRemove {
            get {
                return ResourceManager.GetString("Trend_ShowRemove", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowReset {
            get {
                return ResourceManager.GetString("Trend_ShowReset", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowSample {
            get {
                return ResourceManager.GetString("Trend_ShowSample", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowShowLegend {
            get {
                return ResourceManager.GetString("Trend_ShowShowLegend", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowSingleMultiScale {
            get {
                return ResourceManager.GetString("Trend_ShowSingleMultiScale", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowSPC {
            get {
                return ResourceManager.GetString("Trend_ShowSPC", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowTag {
            get {
                return ResourceManager.GetString("Trend_ShowTag", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowTagValue {
            get {
                return ResourceManager.GetString("Trend_ShowTagValue", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowTagValueinLegend {
            get {
                return ResourceManager.GetString("Trend_ShowTagValueinLegend", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowThickness {
            get {
                return ResourceManager.GetString("Trend_ShowThickness", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowTooltip {
            get {
                return ResourceManager.GetString("Trend_ShowTooltip", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowZoomNegative {
            get {
                return ResourceManager.GetString("Trend_ShowZoomNegative", tCLgPv2USF);
            }
        }
        
        public static string Trend_ShowZoomPositive {
            get {
                return ResourceManager.GetString("Trend_ShowZoomPositive", tCLgPv2USF);
            }
        }
        
        public static string Trend_SpcSigmaDeviationParameter {
            get {
                return ResourceManager.GetString("Trend_SpcSigmaDeviationParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_Timestamp_CursorTimestamp {
            get {
                return ResourceManager.GetString("Trend_Timestamp_CursorTimestamp", tCLgPv2USF);
            }
        }
        
        public static string Trend_Timestamp_Duration {
            get {
                return ResourceManager.GetString("Trend_Timestamp_Duration", tCLgPv2USF);
            }
        }
        
        public static string Trend_Timestamp_EndDate {
            get {
                return ResourceManager.GetString("Trend_Timestamp_EndDate", tCLgPv2USF);
            }
        }
        
        public static string Trend_Timestamp_StartDate {
            get {
                return ResourceManager.GetString("Trend_Timestamp_StartDate", tCLgPv2USF);
            }
        }
        
        public static string Trend_Toolbar {
            get {
                return ResourceManager.GetString("Trend_Toolbar", tCLgPv2USF);
            }
        }
        
        public static string Trend_UseDownsampling {
            get {
                return ResourceManager.GetString("Trend_UseDownsampling", tCLgPv2USF);
            }
        }
        
        public static string Trend_Width_Error {
            get {
                return ResourceManager.GetString("Trend_Width_Error", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomIn {
            get {
                return ResourceManager.GetString("Trend_ZoomIn", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomOut {
            get {
                return ResourceManager.GetString("Trend_ZoomOut", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomWheelPosition {
            get {
                return ResourceManager.GetString("Trend_ZoomWheelPosition", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomWheelPosition_Cursor {
            get {
                return ResourceManager.GetString("Trend_ZoomWheelPosition_Cursor", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomWheelPosition_EndDate {
            get {
                return ResourceManager.GetString("Trend_ZoomWheelPosition_EndDate", tCLgPv2USF);
            }
        }
        
        public static string Trend_ZoomWheelPosition_Mouse {
            get {
                return ResourceManager.GetString("Trend_ZoomWheelPosition_Mouse", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_AddAdditionalPen {
            get {
                return ResourceManager.GetString("TrendConfig_AddAdditionalPen", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_AddNewPen {
            get {
                return ResourceManager.GetString("TrendConfig_AddNewPen", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_Description {
            get {
                return ResourceManager.GetString("TrendConfig_Description", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_EndDateTag {
            get {
                return ResourceManager.GetString("TrendConfig_EndDateTag", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_HeaderConfig {
            get {
                return ResourceManager.GetString("TrendConfig_HeaderConfig", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_HeaderGeneral {
            get {
                return ResourceManager.GetString("TrendConfig_HeaderGeneral", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_HeaderPena {
            get {
                return ResourceManager.GetString("TrendConfig_HeaderPena", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_InitialDateTag {
            get {
                return ResourceManager.GetString("TrendConfig_InitialDateTag", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_InitialDuration {
            get {
                return ResourceManager.GetString("TrendConfig_InitialDuration", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_LimitAdditionalPens {
            get {
                return ResourceManager.GetString("TrendConfig_LimitAdditionalPens", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_LineStyle {
            get {
                return ResourceManager.GetString("TrendConfig_LineStyle", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_Marker {
            get {
                return ResourceManager.GetString("TrendConfig_Marker", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_MaxValue {
            get {
                return ResourceManager.GetString("TrendConfig_MaxValue", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_MinValue {
            get {
                return ResourceManager.GetString("TrendConfig_MinValue", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_PenColor {
            get {
                return ResourceManager.GetString("TrendConfig_PenColor", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_RenderType {
            get {
                return ResourceManager.GetString("TrendConfig_RenderType", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_SelectedItem {
            get {
                return ResourceManager.GetString("TrendConfig_SelectedItem", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_ShowLegend {
            get {
                return ResourceManager.GetString("TrendConfig_ShowLegend", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_Tag {
            get {
                return ResourceManager.GetString("TrendConfig_Tag", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_Thickness {
            get {
                return ResourceManager.GetString("TrendConfig_Thickness", tCLgPv2USF);
            }
        }
        
        public static string TrendConfig_UseTagLimit {
            get {
                return ResourceManager.GetString("TrendConfig_UseTagLimit", tCLgPv2USF);
            }
        }
        
        public static string TrendDefinitionHeaderConfig {
            get {
                return ResourceManager.GetString("TrendDefinitionHeaderConfig", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_GridPosition {
            get {
                return ResourceManager.GetString("TrendDlg_GridPosition", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_InitialDuration {
            get {
                return ResourceManager.GetString("TrendDlg_InitialDuration", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_InitialPens {
            get {
                return ResourceManager.GetString("TrendDlg_InitialPens", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_LockYAxis {
            get {
                return ResourceManager.GetString("TrendDlg_LockYAxis", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_LockYAxis_Description {
            get {
                return ResourceManager.GetString("TrendDlg_LockYAxis_Description", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_PenArea {
            get {
                return ResourceManager.GetString("TrendDlg_PenArea", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_Preview {
            get {
                return ResourceManager.GetString("TrendDlg_Preview", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowMultipleScales {
            get {
                return ResourceManager.GetString("TrendDlg_ShowMultipleScales", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowMultipleScales_Description {
            get {
                return ResourceManager.GetString("TrendDlg_ShowMultipleScales_Description", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowPenArea {
            get {
                return ResourceManager.GetString("TrendDlg_ShowPenArea", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowTimestampArea {
            get {
                return ResourceManager.GetString("TrendDlg_ShowTimestampArea", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowToolbar {
            get {
                return ResourceManager.GetString("TrendDlg_ShowToolbar", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowTooltip {
            get {
                return ResourceManager.GetString("TrendDlg_ShowTooltip", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_ShowTooltip_Description {
            get {
                return ResourceManager.GetString("TrendDlg_ShowTooltip_Description", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_StartCursor {
            get {
                return ResourceManager.GetString("TrendDlg_StartCursor", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_StartPaused {
            get {
                return ResourceManager.GetString("TrendDlg_StartPaused", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_TimestampArea {
            get {
                return ResourceManager.GetString("TrendDlg_TimestampArea", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_Title {
            get {
                return ResourceManager.GetString("TrendDlg_Title", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_Toolbar {
            get {
                return ResourceManager.GetString("TrendDlg_Toolbar", tCLgPv2USF);
            }
        }
        
        public static string TrendDlg_TrendArea {
            get {
                return ResourceManager.GetString("TrendDlg_TrendArea", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_Description {
            get {
                return ResourceManager.GetString("TrendPenaDlg_Description", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_IsInterpol {
            get {
                return ResourceManager.GetString("TrendPenaDlg_IsInterpol", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_LineStyle {
            get {
                return ResourceManager.GetString("TrendPenaDlg_LineStyle", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_LineThickness {
            get {
                return ResourceManager.GetString("TrendPenaDlg_LineThickness", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_Marker {
            get {
                return ResourceManager.GetString("TrendPenaDlg_Marker", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_MarkerCircle {
            get {
                return ResourceManager.GetString("TrendPenaDlg_MarkerCircle", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_MarkerDiamond {
            get {
                return ResourceManager.GetString("TrendPenaDlg_MarkerDiamond", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_MarkerNone {
            get {
                return ResourceManager.GetString("TrendPenaDlg_MarkerNone", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_MarkerTriangle {
            get {
                return ResourceManager.GetString("TrendPenaDlg_MarkerTriangle", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_PenColor {
            get {
                return ResourceManager.GetString("TrendPenaDlg_PenColor", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_PenDetails {
            get {
                return ResourceManager.GetString("TrendPenaDlg_PenDetails", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_RenderType {
            get {
                return ResourceManager.GetString("TrendPenaDlg_RenderType", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_RenderTypeArea {
            get {
                return ResourceManager.GetString("TrendPenaDlg_RenderTypeArea", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_RenderTypeLine {
            get {
                return ResourceManager.GetString("TrendPenaDlg_RenderTypeLine", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_ShowLegend {
            get {
                return ResourceManager.GetString("TrendPenaDlg_ShowLegend", tCLgPv2USF);
            }
        }
        
        public static string TrendPenaDlg_Tag {
            get {
                return ResourceManager.GetString("TrendPenaDlg_Tag", tCLgPv2USF);
            }
        }
        
        public static string TrendPointsMultipliers {
            get {
                return ResourceManager.GetString("TrendPointsMultipliers", tCLgPv2USF);
            }
        }
        
        public static string TrendSamePosition {
            get {
                return ResourceManager.GetString("TrendSamePosition", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_CopyScreenshot {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_CopyScreenshot", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_FitScaleToView {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_FitScaleToView", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_FitToNow {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_FitToNow", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_RemoveCursor {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_RemoveCursor", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_SaveScreenshot {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_SaveScreenshot", tCLgPv2USF);
            }
        }
        
        public static string TrendScottPlot_ContextMenu_SetCursorHere {
            get {
                return ResourceManager.GetString("TrendScottPlot_ContextMenu_SetCursorHere", tCLgPv2USF);
            }
        }
        
        public static string TrialExpiredDate {
            get {
                return ResourceManager.GetString("TrialExpiredDate", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Conditional_Skipped {
            get {
                return ResourceManager.GetString("Trigger_Conditional_Skipped", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Engine_Debug {
            get {
                return ResourceManager.GetString("Trigger_Engine_Debug", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Reason_Calendar {
            get {
                return ResourceManager.GetString("Trigger_Reason_Calendar", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Reason_Condition {
            get {
                return ResourceManager.GetString("Trigger_Reason_Condition", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Reason_Interval {
            get {
                return ResourceManager.GetString("Trigger_Reason_Interval", tCLgPv2USF);
            }
        }
        
        public static string Trigger_Reason_Trigger {
            get {
                return ResourceManager.GetString("Trigger_Reason_Trigger", tCLgPv2USF);
            }
        }
        
        public static string TriggerLoad {
            get {
                return ResourceManager.GetString("TriggerLoad", tCLgPv2USF);
            }
        }
        
        public static string Triggers_ImportFail {
            get {
                return ResourceManager.GetString("Triggers_ImportFail", tCLgPv2USF);
            }
        }
        
        public static string Triggers_ImportSeparatorMismatch {
            get {
                return ResourceManager.GetString("Triggers_ImportSeparatorMismatch", tCLgPv2USF);
            }
        }
        
        public static string Triggers_Items {
            get {
                return ResourceManager.GetString("Triggers_Items", tCLgPv2USF);
            }
        }
        
        public static string TriggerSave {
            get {
                return ResourceManager.GetString("TriggerSave", tCLgPv2USF);
            }
        }
        
        public static string TriggerService_NameArgException {
            get {
                return ResourceManager.GetString("TriggerService_NameArgException", tCLgPv2USF);
            }
        }
        
        public static string TriggerService_TagsArgException {
            get {
                return ResourceManager.GetString("TriggerService_TagsArgException", tCLgPv2USF);
            }
        }
        
        public static string True_IsEnabled {
            get {
                return ResourceManager.GetString("True_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string True_Message {
            get {
                return ResourceManager.GetString("True_Message", tCLgPv2USF);
            }
        }
        
        public static string True_Priority {
            get {
                return ResourceManager.GetString("True_Priority", tCLgPv2USF);
            }
        }
        
        public static string Tun_ImportFail {
            get {
                return ResourceManager.GetString("Tun_ImportFail", tCLgPv2USF);
            }
        }
        
        public static string TunEngine_CannotLoadTunDocument {
            get {
                return ResourceManager.GetString("TunEngine_CannotLoadTunDocument", tCLgPv2USF);
            }
        }
        
        public static string TunEngine_GroupActivated {
            get {
                return ResourceManager.GetString("TunEngine_GroupActivated", tCLgPv2USF);
            }
        }
        
        public static string TunEngine_GroupDeactivated {
            get {
                return ResourceManager.GetString("TunEngine_GroupDeactivated", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_Event_LeftToRight {
            get {
                return ResourceManager.GetString("TunEngItem_Event_LeftToRight", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_Event_RightToLeft {
            get {
                return ResourceManager.GetString("TunEngItem_Event_RightToLeft", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_EventError_LeftToRight {
            get {
                return ResourceManager.GetString("TunEngItem_EventError_LeftToRight", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_EventError_RightToLeft {
            get {
                return ResourceManager.GetString("TunEngItem_EventError_RightToLeft", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_OnLoad_Both {
            get {
                return ResourceManager.GetString("TunEngItem_OnLoad_Both", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_OnLoad_LeftToRight {
            get {
                return ResourceManager.GetString("TunEngItem_OnLoad_LeftToRight", tCLgPv2USF);
            }
        }
        
        public static string TunEngItem_OnLoad_RightToLeft {
            get {
                return ResourceManager.GetString("TunEngItem_OnLoad_RightToLeft", tCLgPv2USF);
            }
        }
        
        public static string TunItem_DifferentTagType {
            get {
                return ResourceManager.GetString("TunItem_DifferentTagType", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_From {
            get {
                return ResourceManager.GetString("TunItemView_From", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_NotATag {
            get {
                return ResourceManager.GetString("TunItemView_NotATag", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_NotValidLeft {
            get {
                return ResourceManager.GetString("TunItemView_NotValidLeft", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_NotValidRight {
            get {
                return ResourceManager.GetString("TunItemView_NotValidRight", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_Title {
            get {
                return ResourceManager.GetString("TunItemView_Title", tCLgPv2USF);
            }
        }
        
        public static string TunItemView_To {
            get {
                return ResourceManager.GetString("TunItemView_To", tCLgPv2USF);
            }
        }
        
        public static string TunnError_Empty {
            get {
                return ResourceManager.GetString("TunnError_Empty", tCLgPv2USF);
            }
        }
        
        public static string TunnWarning {
            get {
                return ResourceManager.GetString("TunnWarning", tCLgPv2USF);
            }
        }
        
        public static string TunUtil_NameArgException {
            get {
                return ResourceManager.GetString("TunUtil_NameArgException", tCLgPv2USF);
            }
        }
        
        public static string TunUtil_TagsArgException {
            get {
                return ResourceManager.GetString("TunUtil_TagsArgException", tCLgPv2USF);
            }
        }
        
        public static string TunView_ClipboardMoreThanThreeColumns {
            get {
                return ResourceManager.GetString("TunView_ClipboardMoreThanThreeColumns", tCLgPv2USF);
            }
        }
        
        public static string TunView_Direction {
            get {
                return ResourceManager.GetString("TunView_Direction", tCLgPv2USF);
            }
        }
        
        public static string TunView_Direction_Header {
            get {
                return ResourceManager.GetString("TunView_Direction_Header", tCLgPv2USF);
            }
        }
        
        public static string TunView_FromItem_Header {
            get {
                return ResourceManager.GetString("TunView_FromItem_Header", tCLgPv2USF);
            }
        }
        
        public static string TunView_Grid_Tooltip {
            get {
                return ResourceManager.GetString("TunView_Grid_Tooltip", tCLgPv2USF);
            }
        }
        
        public static string TunView_Group {
            get {
                return ResourceManager.GetString("TunView_Group", tCLgPv2USF);
            }
        }
        
        public static string TunView_ItemAlreadyConfigured {
            get {
                return ResourceManager.GetString("TunView_ItemAlreadyConfigured", tCLgPv2USF);
            }
        }
        
        public static string TunView_Items {
            get {
                return ResourceManager.GetString("TunView_Items", tCLgPv2USF);
            }
        }
        
        public static string TunView_SameRow {
            get {
                return ResourceManager.GetString("TunView_SameRow", tCLgPv2USF);
            }
        }
        
        public static string TunView_ToItem_Header {
            get {
                return ResourceManager.GetString("TunView_ToItem_Header", tCLgPv2USF);
            }
        }
        
        public static string TunView_TunnelerSettings {
            get {
                return ResourceManager.GetString("TunView_TunnelerSettings", tCLgPv2USF);
            }
        }
        
        public static string TView_CanSaveDataType {
            get {
                return ResourceManager.GetString("TView_CanSaveDataType", tCLgPv2USF);
            }
        }
        
        public static string TView_Export_Confirm_Caption {
            get {
                return ResourceManager.GetString("TView_Export_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string TView_Import_Confirm_Caption {
            get {
                return ResourceManager.GetString("TView_Import_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string TView_ImportDataTypeXml_Confirm_Text {
            get {
                return ResourceManager.GetString("TView_ImportDataTypeXml_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string TView_ImportExport_Confirm_Text {
            get {
                return ResourceManager.GetString("TView_ImportExport_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string TView_Reload_External {
            get {
                return ResourceManager.GetString("TView_Reload_External", tCLgPv2USF);
            }
        }
        
        public static string TwoFactorAuthentication_Description {
            get {
                return ResourceManager.GetString("TwoFactorAuthentication_Description", tCLgPv2USF);
            }
        }
        
        public static string TwoFactorAuthentication_Email_Body {
            get {
                return ResourceManager.GetString("TwoFactorAuthentication_Email_Body", tCLgPv2USF);
            }
        }
        
        public static string TwoFactorAuthentication_Email_Subject {
            get {
                return ResourceManager.GetString("TwoFactorAuthentication_Email_Subject", tCLgPv2USF);
            }
        }
        
        public static string TwoFactorAuthentication_Title {
            get {
                return ResourceManager.GetString("TwoFactorAuthentication_Title", tCLgPv2USF);
            }
        }
        
        public static string Type_DecrementValue {
            get {
                return ResourceManager.GetString("Type_DecrementValue", tCLgPv2USF);
            }
        }
        
        public static string Type_IncreaseValue {
            get {
                return ResourceManager.GetString("Type_IncreaseValue", tCLgPv2USF);
            }
        }
        
        public static string uaPlusError {
            get {
                return ResourceManager.GetString("uaPlusError", tCLgPv2USF);
            }
        }
    }
}
