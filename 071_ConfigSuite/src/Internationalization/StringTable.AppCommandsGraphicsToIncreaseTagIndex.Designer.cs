namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string AppCommands_Graphics_InsertEditBox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertEditBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertEditBox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_HasEngineeringAccess_Title {
            get {
                return ResourceManager.GetString("AppCommands_HasEngineeringAccess_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_HasEngineeringAccess_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_HasEngineeringAccess_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Help_Title {
            get {
                return ResourceManager.GetString("AppCommands_Help_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Help_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Help_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Help_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Help_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Import_Title {
            get {
                return ResourceManager.GetString("AppCommands_Import_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Import_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Import_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_Import_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Import_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportAlarmNotification_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportAlarmNotification_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportHistory_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportHistory_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportLanguage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportLanguage_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportRecipe_Title {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportRecipe_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportRecipe_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_TooltipTitle", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportRecipeCommand_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipeCommand_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportTrigger_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportTrigger_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportTunneling_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_ImportUserFunctionCommand_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportUserFunctionCommand_TooltipDescription", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_IncreaseTagIndex_Title {
            get {
                return ResourceManager.GetString("AppCommands_IncreaseTagIndex_Title", tCLgPv2USF);
            }
        }
        
        public static string AppCommands_IncreaseTagIndex_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_IncreaseTagIndex_TooltipDescription", tCLgPv2USF);
            }
        }
    }
}
