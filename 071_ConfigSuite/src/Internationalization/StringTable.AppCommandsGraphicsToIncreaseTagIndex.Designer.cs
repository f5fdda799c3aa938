namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string AppCommands_Graphics_InsertEditBox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertEditBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertEditBox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEditBox_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertEllipse_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertEllipse_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupbox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupbox_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertGroupScreen_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertGroupScreen_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseHorizontalSpacing_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertIncreaseVerticalSpacing_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLabel_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLabel_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertLine_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertLine_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertListBox_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertListBox_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeHorizontalSpacingEqual_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMakeVerticalSpacingEqual_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMatrixGrid_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMatrixGrid_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMenu_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMenu_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertMultiTagViewer_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertMultiTagViewer_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertNetControl_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertNetControl_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjGrouping_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjGrouping_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertObjUngrouping_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertObjUngrouping_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPieGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPieGraph_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolygon_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolygon_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertPolyLine_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertPolyLine_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadarGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadarGraph_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRadioButton_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRadioButton_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRectangle_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRectangle_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveHorizontalSpacing_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertRemoveVerticalSpacing_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertScatterGraph_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertScatterGraph_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSlider_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSlider_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSmartMessage_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSmartMessage_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertSymbol_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertSymbol_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTab_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTab_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTreeView_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTreeView_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertTrend_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertTrend_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertUserObject_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertUserObject_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_InsertVideoPlayer_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_InsertVideoPlayer_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveBackmost_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveBackmost_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToBack_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToBack_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveToFront_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveToFront_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_MoveTopmost_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_MoveTopmost_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeHeight_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeHeight_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidth_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidth_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_Title {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Graphics_ResizeWidthHeight_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Graphics_ResizeWidthHeight_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_HasEngineeringAccess_Title {
            get {
                return ResourceManager.GetString("AppCommands_HasEngineeringAccess_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_HasEngineeringAccess_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_HasEngineeringAccess_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Help_Title {
            get {
                return ResourceManager.GetString("AppCommands_Help_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Help_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Help_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Help_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Help_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_Import_Title {
            get {
                return ResourceManager.GetString("AppCommands_Import_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_Import_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_Import_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_Import_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_Import_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportAlarmNotification_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportAlarmNotification_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportHistory_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportHistory_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportLanguage_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportLanguage_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportRecipe_Title {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportRecipe_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportRecipe_TooltipTitle {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipe_TooltipTitle", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportRecipeCommand_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportRecipeCommand_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportTrigger_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportTrigger_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportTunneling_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportTunneling_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_ImportUserFunctionCommand_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_ImportUserFunctionCommand_TooltipDescription", resourceCulture);
            }
        }
        
        public static string AppCommands_IncreaseTagIndex_Title {
            get {
                return ResourceManager.GetString("AppCommands_IncreaseTagIndex_Title", resourceCulture);
            }
        }
        
        public static string AppCommands_IncreaseTagIndex_TooltipDescription {
            get {
                return ResourceManager.GetString("AppCommands_IncreaseTagIndex_TooltipDescription", resourceCulture);
            }
        }
    }
}
