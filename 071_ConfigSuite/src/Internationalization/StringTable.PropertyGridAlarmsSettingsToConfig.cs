namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        /// <summary>
        /// Each property returns the text stored under its key for the culture held in tCLgPv2USF.
        /// Nothing is kept in a field here, so every read performs a fresh lookup, and a change of
        /// interface language shows on the next read of a label. The key is a plain string literal,
        /// so a misspelt key still compiles and only fails at run time. In that case GetString
        /// returns null rather than throwing, once no culture in the fallback chain, neutral
        /// resources included, holds the key. Callers therefore have to cope with a null label.
        /// </summary>
        public static string PropertyGrid_AlarmsSettings_Tooltip {
            get {
                return ResourceManager.GetString("PropertyGrid_AlarmsSettings_Tooltip", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// When tCLgPv2USF is null, ResourceManager uses the current UI culture of the calling
        /// thread. A key missing from a specific culture falls back to its parent and then to the
        /// neutral resources. For example, a label not yet translated for fr-FR is looked up in fr
        /// and then in the neutral set, so a partly translated language mixes languages rather than
        /// showing blanks.
        /// </summary>
        public static string PropertyGrid_Angle {
            get {
                return ResourceManager.GetString("PropertyGrid_Angle", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// The property name equals the key wherever the key is a valid C# identifier. It differs
        /// only where the key holds characters an identifier can't, as in the next entry.
        /// </summary>
        public static string PropertyGrid_Angle_FixedAngle {
            get {
                return ResourceManager.GetString("PropertyGrid_Angle_FixedAngle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Angle_RelativeAngle_TAG_ {
            get {
                // The key contains parentheses, which a C# identifier can't. The property name
                // replaces each "(" and ")" with an underscore, so
                // "PropertyGrid_Angle_RelativeAngle(TAG)" becomes
                // PropertyGrid_Angle_RelativeAngle_TAG_. Renaming the property leaves the resource
                // entry alone. This literal must keep matching the entry exactly, parentheses
                // included.
                return ResourceManager.GetString("PropertyGrid_Angle_RelativeAngle(TAG)", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Angle_RelativeTo {
            get {
                return ResourceManager.GetString("PropertyGrid_Angle_RelativeTo", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_BorderThickness {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// The four side labels are separate keys from the parent BorderThickness label.
        /// Translating the parent changes none of the sides.
        /// </summary>
        public static string PropertyGrid_BorderThickness_Bottom {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Bottom", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Left {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Left", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Right {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Right", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Top {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Top", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmAcked {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmAcked", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmActivated {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmActivated", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmNormalized {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmNormalized", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_AlternatedLine {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlternatedLine", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Background {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Background", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_BackgroundPressed {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_BackgroundPressed", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// This key is distinct from "PropertyGrid_Brushes_BackgroundPressed". Each has its own
        /// translated entry, and editing one leaves the other's text unchanged.
        /// </summary>
        public static string PropertyGrid_Brushes_BackgroundPressed1 {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_BackgroundPressed1", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Border {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Border", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_CheckMark {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_CheckMark", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_ColumnHeaderBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_ColumnHeaderBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_ColumnHeaderForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_ColumnHeaderForeground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_DynamicColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_DynamicColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_DynamicFill {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_DynamicFill", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Fill {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Fill", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_FontColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_FontColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Foreground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Foreground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_GradientColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_GradientColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_GridColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_GridColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_HeaderBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HeaderBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_HeaderForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HeaderForeground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Highlight {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Highlight", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_HighlightForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HighlightForeground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Image {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Image", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_LegendBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LegendBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_LegendBorderColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LegendBorderColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Line {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Line", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_LineColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LineColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_MouseOver {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_MouseOver", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_PlotArea {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_PlotArea", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_RowHeaderBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_RowHeaderBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_RowHeaderForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_RowHeaderForeground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_Selected {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Selected", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedLine {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedLine", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedTabHeader {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedTabHeader", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedTabHeaderBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedTabHeaderBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectionBorder {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectionBorder", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Brushes_SolidColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SolidColor", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Actions {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// Entries are listed alphabetically by key, ignoring case. That is why the keys starting
        /// with "PropertyGrid_Config_Actions_" come before "PropertyGrid_Config_ActionType":
        /// compared without case, "actions" sorts before "actiont". New entries keep their
        /// neighbours easy to find if they follow the same order.
        /// </summary>
        public static string PropertyGrid_Config_Actions_ActionsTarget {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ActionsTarget", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Actions_ScreenTagsPicker {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ScreenTagsPicker", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Actions_SelfClose {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_SelfClose", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Actions_ToggleTag {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ToggleTag", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// This key sits after the Actions_ group only because of the case-insensitive ordering
        /// described above. An ordinal, case-sensitive sort would put it first, since "T" sorts
        /// before "s".
        /// </summary>
        public static string PropertyGrid_Config_ActionType {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ActionType", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_EnableCommentary {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_EnableCommentary", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_Filters {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_Filters", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_TagConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_TagConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_TypeFilter {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_TypeFilter", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// GetString matches whole keys only. The "PropertyGrid_Config_AlarmConfig_" entries above
        /// and this "AlarmConfiguration" entry share no text, even though one name starts with the
        /// other.
        /// </summary>
        public static string PropertyGrid_Config_AlarmConfiguration {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfiguration", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfiguration_Type {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfiguration_Type", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AlarmsNotification {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmsNotification", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_AutoScroll {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AutoScroll", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_BlockedTags {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_BlockedTags", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_BlockInDashBoards {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_BlockInDashBoards", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_NotPressed {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_NotPressed", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_Pressed {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_Pressed", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_Tag {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_Tag", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonStyle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ButtonType {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonType", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CanResize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CanResize", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CellAutoSize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellAutoSize", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CellsFont {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsFont", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CellsHeight {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsHeight", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CellsSpacing {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsSpacing", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CellsTextAlign {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsTextAlign", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ChartConfiguration {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ChartConfiguration", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ChartTitle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ChartTitle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ColorMode {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColorMode", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ColumnIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnIndex", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ColumnName {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnName", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ColumnWidth {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnWidth", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ContentStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ContentStyle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_CornerRadius {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CornerRadius", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_DataGridConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DataGridConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_DataSource {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DataSource", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// This key is separate from "PropertyGrid_Config_SelectedValue". The date-time picker
        /// label can be worded differently from the general selected-value label, and changing one
        /// translation does not touch the other.
        /// </summary>
        public static string PropertyGrid_Config_DateTimePicker_SelectedValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DateTimePicker_SelectedValue", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_DepthIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DepthIndex", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Dialog {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Dialog", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_EnableHoverEffects {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableHoverEffects", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_EnableMovement {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableMovement", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_EnableSmoothTransitions {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableSmoothTransitions", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// Key matching is case-sensitive unless IgnoreCase is set on the ResourceManager. This
        /// literal will not find an entry stored with different casing, such as
        /// "PropertyGrid_Config_ESign", and GetString then returns null.
        /// </summary>
        public static string PropertyGrid_Config_Esign {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Esign", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Flip {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Flip", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Font {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Font", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_FullScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_FullScreen", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_GIFAutoPlay {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_GIFAutoPlay", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_GIFRepeat_Behavior {
            get {
                // The key contains a space, which a C# identifier can't, so the property name uses
                // an underscore in its place. "PropertyGrid_Config_GIFRepeat Behavior" becomes
                // PropertyGrid_Config_GIFRepeat_Behavior. The literal must keep the space to match
                // the resource entry.
                return ResourceManager.GetString("PropertyGrid_Config_GIFRepeat Behavior", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_GridConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_GridConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HeaderFont {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderFont", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HeaderHeight {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderHeight", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HeaderTextAlign {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderTextAlign", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HeaderWrapping {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderWrapping", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HorizontalAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HorizontalAlignment", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HorizontalScroll {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HorizontalScroll", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HoverScale {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HoverScale", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_HoverShadow {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HoverShadow", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_InitialScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InitialScreen", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_InputEnabled {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InputEnabled", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_InteractionEffects {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InteractionEffects", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_InteractionStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InteractionStyle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_IsEnabled {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_IsVisible {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_IsVisible", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Items {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Items", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_KeepBackgroundSize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_KeepBackgroundSize", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LegendFormat {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendFormat", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize_Height {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize_Height", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize_Width {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize_Width", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LineStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LineStyle", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_LoadDataInBackground {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LoadDataInBackground", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Locked {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Locked", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_MenuConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MenuConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_MenuOrientation {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MenuOrientation", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_MonitorAllTags {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MonitorAllTags", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_MTVConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MTVConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_NETBrowser {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NETBrowser", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfColumns {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfColumns", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfDecimals {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfDecimals", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfRows {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfRows", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ObjectTags {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ObjectTags", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Order {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Order", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Orientation {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Orientation", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Password {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Password", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Port {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Port", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_RadarAxisLabelFormat {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RadarAxisLabelFormat", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// The six "PropertyGrid_Config_Rbs_" keys form one group. Like the Slider_ and LegendSize_
        /// groups, each member is looked up independently, so a missing translation for one member
        /// does not affect the others.
        /// </summary>
        public static string PropertyGrid_Config_Rbs_DatabasePrefix {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_DatabasePrefix", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Description {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Description", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Frequency {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Frequency", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_IsEnabled {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Priority {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Priority", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Trigger {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Trigger", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_RefreshTime {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RefreshTime", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ResizeMode {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ResizeMode", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_RowHeight {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RowHeight", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_RowIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RowIndex", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_RunScriptsOnOpen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RunScriptsOnOpen", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ScreenTags {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ScreenTags", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectAllFocus {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectAllFocus", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedGridIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedGridIndex", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedIndex", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedScreen", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedTag {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedTag", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedText {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedText", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SelectedValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedValue", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ShowGridLines {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowGridLines", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ShowHeader {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowHeader", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowHeaderButtons", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ShowInTaskBar {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowInTaskBar", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_ShowLines {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowLines", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SingleWindow {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SingleWindow", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// Here the underscores are part of the key itself, so unlike the RelativeAngle(TAG) and
        /// GIFRepeat Behavior entries, nothing is substituted. The property name and the key are
        /// identical.
        /// </summary>
        public static string PropertyGrid_Config_Slider_Empty_Values {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Empty_Values", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Maximum {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Maximum", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Minimum {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Minimum", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Value {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Value", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SmartMessageConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SmartMessageConfig", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_SourceFile {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SourceFile", tCLgPv2USF);
            }
        }
        
        public static string PropertyGrid_Config_Spacing {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Spacing", tCLgPv2USF);
            }
        }
        
        /// <summary>
        /// If the value stored under a key is not a string, GetString throws
        /// InvalidOperationException instead of returning null. Every entry read through these
        /// properties must therefore stay a string resource.
        /// </summary>
        public static string PropertyGrid_Config_StartMaximized {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_StartMaximized", tCLgPv2USF);
            }
        }
    }
}
