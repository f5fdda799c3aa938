/*
 * Exposes localized labels and tooltips for a property grid as static, read-only string properties
 * of StringTable, covering keys from the alarms-settings tooltip through the
 * "PropertyGrid_Config_" entries. Every getter passes one fixed key and the shared resourceCulture
 * to ResourceManager.GetString and returns the result unchanged. The getters share only those two
 * members, read both afresh on every call, never call one another, and need no call order, so any
 * property can be read at any time and in any sequence. Keys are grouped by prefix: Angle,
 * BorderThickness, Brushes, then Config.
 */
namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        /// <summary>
        /// Each property returns the text stored under its key for the culture held in resourceCulture.
        /// Nothing is kept in a field here, so every read performs a fresh lookup, and a change of
        /// interface language shows on the next read of a label. The key is a plain string literal,
        /// so a misspelt key still compiles and only fails at run time. In that case GetString
        /// returns null rather than throwing, once no culture in the fallback chain, neutral
        /// resources included, holds the key. Callers therefore have to cope with a null label.
        /// </summary>
        public static string PropertyGrid_AlarmsSettings_Tooltip {
            get {
                // The text comes back exactly as stored, with no trimming, formatting or default
                // put in its place. A null result means only that the key was not found. If no
                // usable resource set exists at all, GetString throws
                // MissingManifestResourceException instead of returning null.
                return ResourceManager.GetString("PropertyGrid_AlarmsSettings_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, ResourceManager uses the current UI culture of the calling
        /// thread. A key missing from a specific culture falls back to its parent and then to the
        /// neutral resources. For example, a label not yet translated for fr-FR is looked up in fr
        /// and then in the neutral set, so a partly translated language mixes languages rather than
        /// showing blanks.
        /// </summary>
        public static string PropertyGrid_Angle {
            // "PropertyGrid_Angle" is the parent label for the three Angle_ entries that follow.
            // Each child has its own key, so translating this one leaves FixedAngle,
            // RelativeAngle(TAG) and RelativeTo as they were.
            get {
                return ResourceManager.GetString("PropertyGrid_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name equals the key wherever the key is a valid C# identifier. It differs
        /// only where the key holds characters an identifier can't, as in the next entry.
        /// </summary>
        public static string PropertyGrid_Angle_FixedAngle {
            get {
                // The key sorts before "PropertyGrid_Angle_RelativeAngle(TAG)" because, ignoring
                // case, "f" comes before "r" at the first differing character.
                return ResourceManager.GetString("PropertyGrid_Angle_FixedAngle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Code that reads this text through the property is unaffected by the parentheses.
        /// Anything that passes the key to ResourceManager by hand must use the parenthesised form,
        /// because the underscored property name is not a key.
        /// </summary>
        public static string PropertyGrid_Angle_RelativeAngle_TAG_ {
            get {
                // The key contains parentheses, which a C# identifier can't. The property name
                // replaces each "(" and ")" with an underscore, so
                // "PropertyGrid_Angle_RelativeAngle(TAG)" becomes
                // PropertyGrid_Angle_RelativeAngle_TAG_. Renaming the property leaves the resource
                // entry alone. This literal must keep matching the entry exactly, parentheses
                // included.
                return ResourceManager.GetString("PropertyGrid_Angle_RelativeAngle(TAG)", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Angle_RelativeTo {
            get {
                // The key follows "RelativeAngle(TAG)" because "relativea" sorts before
                // "relativet". It is the last Angle_ entry before the BorderThickness group.
                return ResourceManager.GetString("PropertyGrid_Angle_RelativeTo", resourceCulture);
            }
        }
        
        public static string PropertyGrid_BorderThickness {
            get {
                // This parent label is looked up on its own. If this key is missing, GetString
                // returns null for it even when all four side labels are present.
                return ResourceManager.GetString("PropertyGrid_BorderThickness", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four side labels are separate keys from the parent BorderThickness label.
        /// Translating the parent changes none of the sides.
        /// </summary>
        public static string PropertyGrid_BorderThickness_Bottom {
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Bottom", resourceCulture);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Left {
            // The sides appear in alphabetical key order: Bottom, Left, Right, Top. Their position
            // here implies nothing about the order in which a grid shows them.
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Left", resourceCulture);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Right {
            // Left and Right are separate keys with no link between them. A translation that fills
            // in one side doesn't supply the other.
            get {
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Right", resourceCulture);
            }
        }
        
        public static string PropertyGrid_BorderThickness_Top {
            get {
                // Top is the last BorderThickness entry. "PropertyGrid_Brushes" follows because
                // "bor" sorts before "bru".
                return ResourceManager.GetString("PropertyGrid_BorderThickness_Top", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes {
            // "PropertyGrid_Brushes" is the group label for every Brushes_ key below. Each child
            // key is matched whole, so this entry supplies no text to any of them.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmAcked {
            // AlarmAcked, AlarmActivated and AlarmNormalized are three separate keys for three
            // alarm states. AlarmAcked comes first because, after the shared "AlarmAc", "k" sorts
            // before "t".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmAcked", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmActivated {
            // Each alarm-state label is fetched independently. If this key is missing, this label
            // alone reads null while the acked and normalized labels still resolve.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmActivated", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_AlarmNormalized {
            // AlarmNormalized ends the alarm trio. AlternatedLine follows it because "alar" sorts
            // before "alte".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlarmNormalized", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_AlternatedLine {
            // "PropertyGrid_Brushes_AlternatedLine" has no link to "PropertyGrid_Brushes_Line" or
            // "PropertyGrid_Brushes_SelectedLine". All three are independent keys despite the
            // shared word.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_AlternatedLine", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Background {
            get {
                // "Background" is a prefix of both Pressed keys below, yet GetString treats all
                // three as unrelated because matching is by whole key.
                return ResourceManager.GetString("PropertyGrid_Brushes_Background", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_BackgroundPressed {
            // The shorter key sorts before "PropertyGrid_Brushes_BackgroundPressed1", since a key
            // that is a prefix of another comes first in this ordering.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_BackgroundPressed", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is distinct from "PropertyGrid_Brushes_BackgroundPressed". Each has its own
        /// translated entry, and editing one leaves the other's text unchanged.
        /// </summary>
        public static string PropertyGrid_Brushes_BackgroundPressed1 {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_BackgroundPressed1", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Border {
            // "PropertyGrid_Brushes_Border" is unrelated to "PropertyGrid_BorderThickness",
            // "PropertyGrid_Brushes_LegendBorderColor" and "PropertyGrid_Brushes_SelectionBorder".
            // Each resolves only under its own exact key.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Border", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_CheckMark {
            // CheckMark sits between Border and ColumnHeaderBackground in the case-insensitive
            // order: "bo" < "ch" < "co".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_CheckMark", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_ColumnHeaderBackground {
            get {
                // The column-header pair, the row-header pair and the plain Header pair are six
                // distinct keys. Editing the text of one pair leaves the other two unchanged.
                return ResourceManager.GetString("PropertyGrid_Brushes_ColumnHeaderBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_ColumnHeaderForeground {
            get {
                // Foreground sorts after Background within each pair ("b" < "f"), so every header
                // pair lists its background label first.
                return ResourceManager.GetString("PropertyGrid_Brushes_ColumnHeaderForeground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_DynamicColor {
            // DynamicColor and DynamicFill share a prefix but not an entry. A lookup of either
            // never returns the other's text.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_DynamicColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_DynamicFill {
            // "PropertyGrid_Brushes_DynamicFill" is separate from "PropertyGrid_Brushes_Fill" just
            // below. Removing one from the resources makes only that property return null.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_DynamicFill", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Fill {
            // "PropertyGrid_Brushes_Fill" is matched whole, so it returns its own entry and never
            // the DynamicFill text.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Fill", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_FontColor {
            // "PropertyGrid_Brushes_FontColor" sorts before "PropertyGrid_Brushes_Foreground"
            // because "fon" comes before "for". The two labels are looked up separately even if a
            // language words them alike.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_FontColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Foreground {
            // This Foreground entry has no connection to the header or highlight Foreground keys
            // elsewhere in the Brushes group. Each is a separate whole-key lookup.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Foreground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_GradientColor {
            // GradientColor precedes GridColor because "gra" sorts before "gri". The two entries
            // are unrelated.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_GradientColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_GridColor {
            // "PropertyGrid_Brushes_GridColor" is a brush label and separate from
            // "PropertyGrid_Config_GridConfig" and "PropertyGrid_Config_ShowGridLines". Each key
            // returns only its own text.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_GridColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_HeaderBackground {
            // These plain Header keys have no link to the ColumnHeader or RowHeader pairs. A
            // translation that fills this pair leaves those four labels unchanged.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HeaderBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_HeaderForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HeaderForeground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Highlight {
            // Highlight comes before HighlightForeground because a key that is a prefix of another
            // sorts first.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Highlight", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_HighlightForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_HighlightForeground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Image {
            // Image stands between the Highlight and Legend keys: "hi" < "im" < "le".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Image", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_LegendBackground {
            // LegendBackground and LegendBorderColor are brush labels. The LegendFormat and
            // LegendSize keys in the Config group are separate entries.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LegendBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_LegendBorderColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LegendBorderColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Line {
            // "PropertyGrid_Brushes_Line" and "PropertyGrid_Brushes_LineColor" are two separate
            // keys. Line sorts first because it is a prefix of LineColor.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Line", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_LineColor {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_LineColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_MouseOver {
            // MouseOver is separate from the Config hover keys: EnableHoverEffects, HoverScale and
            // HoverShadow.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_MouseOver", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_PlotArea {
            // PlotArea sorts between MouseOver and RowHeaderBackground: "m" < "p" < "r".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_PlotArea", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_RowHeaderBackground {
            // The RowHeader brush pair is independent of "PropertyGrid_Config_RowHeight" and
            // "PropertyGrid_Config_RowIndex" despite the shared "Row" start.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_RowHeaderBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_RowHeaderForeground {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_RowHeaderForeground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_Selected {
            // Selected, SelectedLine, SelectedTabHeader and SelectedTabHeaderBackground are four
            // separate keys. Their order follows the prefix rule, with the shorter key first each
            // time.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_Selected", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedLine {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedLine", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedTabHeader {
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedTabHeader", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectedTabHeaderBackground {
            // "PropertyGrid_Brushes_SelectedTabHeaderBackground" resolves independently of
            // "PropertyGrid_Brushes_SelectedTabHeader". A translator must fill both, or this
            // property returns null on its own.
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectedTabHeaderBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_SelectionBorder {
            // SelectionBorder follows the Selected keys because "selecte" sorts before "selecti".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SelectionBorder", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Brushes_SolidColor {
            // SolidColor is the last Brushes_ entry. The Config group starts next, because
            // "brushes" sorts before "config".
            get {
                return ResourceManager.GetString("PropertyGrid_Brushes_SolidColor", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Actions {
            // "PropertyGrid_Config_Actions" is the parent label of the four Actions_ keys below.
            // Each is fetched on its own, so a null here does not blank the child labels.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions", resourceCulture);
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
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ActionsTarget", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Actions_ScreenTagsPicker {
            // ScreenTagsPicker is unrelated to "PropertyGrid_Config_ScreenTags" further down. Each
            // resolves only under its own full key.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ScreenTagsPicker", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Actions_SelfClose {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_SelfClose", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Actions_ToggleTag {
            // ToggleTag is the last Actions_ entry, since "s" (SelfClose) sorts before "t".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Actions_ToggleTag", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key sits after the Actions_ group only because of the case-insensitive ordering
        /// described above. An ordinal, case-sensitive sort would put it first, since "T" sorts
        /// before "s".
        /// </summary>
        public static string PropertyGrid_Config_ActionType {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ActionType", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_EnableCommentary {
            // The four AlarmConfig_ keys follow "PropertyGrid_Config_ActionType" because "ac"
            // sorts before "al".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_EnableCommentary", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_Filters {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_Filters", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_TagConfig {
            // TagConfig precedes TypeFilter: after the shared "t", "a" sorts before "y".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_TagConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfig_TypeFilter {
            // TypeFilter is the last AlarmConfig_ entry. AlarmConfiguration follows because "_"
            // sorts before "u" at the first differing character.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfig_TypeFilter", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString matches whole keys only. The "PropertyGrid_Config_AlarmConfig_" entries above
        /// and this "AlarmConfiguration" entry share no text, even though one name starts with the
        /// other.
        /// </summary>
        public static string PropertyGrid_Config_AlarmConfiguration {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfiguration", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmConfiguration_Type {
            // "PropertyGrid_Config_AlarmConfiguration_Type" is a child of AlarmConfiguration and
            // separate from "PropertyGrid_Config_AlarmConfig_TypeFilter"; neither lookup returns
            // the other's text.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmConfiguration_Type", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AlarmsNotification {
            // AlarmsNotification comes after the AlarmConfiguration keys because "alarmc" sorts
            // before "alarms".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AlarmsNotification", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_AutoScroll {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_AutoScroll", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_BlockedTags {
            // BlockedTags precedes BlockInDashBoards: "blocke" sorts before "blocki" because "e"
            // comes before "i".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_BlockedTags", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_BlockInDashBoards {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_BlockInDashBoards", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary {
            // "PropertyGrid_Config_ButtonMomentary" heads a group of four keys, this one and its
            // NotPressed, Pressed and Tag children. Each is a separate lookup, so the parent's
            // text never stands in for a child's.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_NotPressed {
            // NotPressed sorts before Pressed because "n" comes before "p". The order here says
            // nothing about the order in which the states are shown.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_NotPressed", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_Pressed {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_Pressed", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonMomentary_Tag {
            // This Tag child ends the momentary group. ButtonStyle follows because "buttonm" sorts
            // before "buttons".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonMomentary_Tag", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonStyle", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ButtonType {
            // ButtonType follows ButtonStyle because "s" sorts before "t".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ButtonType", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CanResize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CanResize", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CellAutoSize {
            // CellAutoSize sorts before the Cells keys: "cella" comes before "cells".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellAutoSize", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CellsFont {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsFont", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CellsHeight {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsHeight", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CellsSpacing {
            // "PropertyGrid_Config_CellsSpacing" is separate from "PropertyGrid_Config_Spacing"
            // near the end of the group; changing one translation leaves the other alone.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsSpacing", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CellsTextAlign {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CellsTextAlign", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ChartConfiguration {
            // ChartConfiguration and ChartTitle are independent keys. A null for one does not
            // affect the other.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ChartConfiguration", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ChartTitle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ChartTitle", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ColorMode {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColorMode", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ColumnIndex {
            // ColumnIndex, ColumnName and ColumnWidth are labels only. They are separate from the
            // ColumnHeader brush keys.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnIndex", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ColumnName {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnName", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ColumnWidth {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ColumnWidth", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ContentStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ContentStyle", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_CornerRadius {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_CornerRadius", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_DataGridConfig {
            // DataGridConfig, DataSource and DateTimePicker_SelectedValue follow one another
            // because "datag" < "datas" < "datet".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DataGridConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_DataSource {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DataSource", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from "PropertyGrid_Config_SelectedValue". The date-time picker
        /// label can be worded differently from the general selected-value label, and changing one
        /// translation does not touch the other.
        /// </summary>
        public static string PropertyGrid_Config_DateTimePicker_SelectedValue {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DateTimePicker_SelectedValue", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_DepthIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_DepthIndex", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Dialog {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Dialog", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_EnableHoverEffects {
            // The three Enable keys sort by their next word: HoverEffects, Movement,
            // SmoothTransitions.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableHoverEffects", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_EnableMovement {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableMovement", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_EnableSmoothTransitions {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_EnableSmoothTransitions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key matching is case-sensitive unless IgnoreCase is set on the ResourceManager. This
        /// literal will not find an entry stored with different casing, such as
        /// "PropertyGrid_Config_ESign", and GetString then returns null.
        /// </summary>
        public static string PropertyGrid_Config_Esign {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Esign", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Flip {
            // Flip, Font and FullScreen follow Esign in the order "e" < "f", then "fl" < "fo" <
            // "fu".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Flip", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Font {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Font", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_FullScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_FullScreen", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_GIFAutoPlay {
            // GIFAutoPlay sorts before "PropertyGrid_Config_GIFRepeat Behavior" because "a" comes
            // before "r".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_GIFAutoPlay", resourceCulture);
            }
        }
        
        /// <summary>
        /// An underscore in a property name here does not always match one in the key. In this case
        /// it stands for a space.
        /// </summary>
        public static string PropertyGrid_Config_GIFRepeat_Behavior {
            get {
                // The key contains a space, which a C# identifier can't, so the property name uses
                // an underscore in its place. "PropertyGrid_Config_GIFRepeat Behavior" becomes
                // PropertyGrid_Config_GIFRepeat_Behavior. The literal must keep the space to match
                // the resource entry.
                return ResourceManager.GetString("PropertyGrid_Config_GIFRepeat Behavior", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_GridConfig {
            // GridConfig follows the GIF keys because "gi" sorts before "gr".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_GridConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HeaderFont {
            // HeaderFont, HeaderHeight, HeaderTextAlign and HeaderWrapping are separate keys. A
            // missing translation blanks only the label concerned.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderFont", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HeaderHeight {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderHeight", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HeaderTextAlign {
            // "PropertyGrid_Config_HeaderTextAlign" is distinct from
            // "PropertyGrid_Config_CellsTextAlign"; each text alignment label has its own entry.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderTextAlign", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HeaderWrapping {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HeaderWrapping", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HorizontalAlignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HorizontalAlignment", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HorizontalScroll {
            // HorizontalAlignment precedes HorizontalScroll because "a" sorts before "s".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HorizontalScroll", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HoverScale {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HoverScale", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_HoverShadow {
            // HoverScale and HoverShadow are independent of
            // "PropertyGrid_Config_EnableHoverEffects", each being its own whole-key lookup.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_HoverShadow", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_InitialScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InitialScreen", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_InputEnabled {
            // "PropertyGrid_Config_InputEnabled" and "PropertyGrid_Config_IsEnabled" differ in
            // key, so they resolve to separate entries.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InputEnabled", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_InteractionEffects {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InteractionEffects", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_InteractionStyle {
            // InteractionEffects and InteractionStyle are separate entries. Effects sorts first
            // because "e" comes before "s".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_InteractionStyle", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_IsEnabled {
            // This IsEnabled label is not shared with "PropertyGrid_Config_Rbs_IsEnabled". The two
            // full keys differ, so each needs its own translation.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_IsEnabled", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_IsVisible {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_IsVisible", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Items {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Items", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_KeepBackgroundSize {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_KeepBackgroundSize", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LegendFormat {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendFormat", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize {
            // "PropertyGrid_Config_LegendSize" is the parent label of Height and Width. It comes
            // first because it is a prefix of both.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize_Height {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize_Height", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LegendSize_Width {
            // Width is the last LegendSize child, since "h" sorts before "w".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LegendSize_Width", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LineStyle {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LineStyle", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_LoadDataInBackground {
            // LoadDataInBackground precedes Locked because "loa" sorts before "loc".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_LoadDataInBackground", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Locked {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Locked", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_MenuConfig {
            // MenuConfig and MenuOrientation are separate keys. MenuOrientation is also
            // independent of the plain "PropertyGrid_Config_Orientation" key.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MenuConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_MenuOrientation {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MenuOrientation", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_MonitorAllTags {
            // MonitorAllTags comes before MTVConfig under case-insensitive order, "mo" < "mt". An
            // ordinal sort would swap them, because uppercase "T" (0x54) is below lowercase "o"
            // (0x6F).
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MonitorAllTags", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_MTVConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_MTVConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_NETBrowser {
            // NETBrowser follows MTVConfig because "m" sorts before "n".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NETBrowser", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfColumns {
            // NumberOfColumns, NumberOfDecimals and NumberOfRows are three separate lookups in
            // alphabetical order by their last word.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfColumns", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfDecimals {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfDecimals", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_NumberOfRows {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_NumberOfRows", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ObjectTags {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ObjectTags", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Order {
            // Order precedes Orientation because "ord" sorts before "ori".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Order", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Orientation {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Orientation", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Password {
            // This getter returns only the text stored under the key
            // "PropertyGrid_Config_Password". It reads no configuration value.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Password", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Port {
            // Like Password, this returns the resource text stored under its key and touches no
            // setting of the program.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Port", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_RadarAxisLabelFormat {
            // RadarAxisLabelFormat sorts before the Rbs_ keys because "ra" comes before "rb".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RadarAxisLabelFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six "PropertyGrid_Config_Rbs_" keys form one group. Like the Slider_ and LegendSize_
        /// groups, each member is looked up independently, so a missing translation for one member
        /// does not affect the others.
        /// </summary>
        public static string PropertyGrid_Config_Rbs_DatabasePrefix {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_DatabasePrefix", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Description {
            // Description sorts after DatabasePrefix because "da" comes before "de".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Description", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Frequency {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Frequency", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_IsEnabled {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_IsEnabled", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Priority {
            // Priority and Trigger end the Rbs_ group in alphabetical order, not in any order of
            // use.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Priority", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Rbs_Trigger {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Rbs_Trigger", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_RefreshTime {
            // RefreshTime follows the Rbs_ keys because "rb" sorts before "re".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RefreshTime", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ResizeMode {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ResizeMode", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_RowHeight {
            // RowHeight precedes RowIndex because "h" sorts before "i".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RowHeight", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_RowIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RowIndex", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_RunScriptsOnOpen {
            // RunScriptsOnOpen sorts after the Row keys: "ro" < "ru".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_RunScriptsOnOpen", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ScreenTags {
            // "PropertyGrid_Config_ScreenTags" is separate from
            // "PropertyGrid_Config_Actions_ScreenTagsPicker" and
            // "PropertyGrid_Config_SelectedScreen". Each needs its own entry.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ScreenTags", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectAllFocus {
            // SelectAllFocus comes before the Selected keys because "selecta" sorts before
            // "selecte".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectAllFocus", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedGridIndex {
            // SelectedGridIndex and SelectedIndex are distinct keys. GridIndex sorts first because
            // "g" comes before "i".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedGridIndex", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedIndex {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedIndex", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedScreen {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedScreen", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedTag {
            // SelectedTag precedes SelectedText because "ta" sorts before "te".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedTag", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedText {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedText", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SelectedValue {
            // This general label is looked up separately from
            // "PropertyGrid_Config_DateTimePicker_SelectedValue", so a missing entry here leaves
            // the picker's label intact.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SelectedValue", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ShowGridLines {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowGridLines", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ShowHeader {
            // "PropertyGrid_Config_ShowHeader" and "PropertyGrid_Config_ShowHeaderButtons" are two
            // keys. The shorter one sorts first and never returns the longer one's text.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowHeader", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ShowHeaderButtons {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowHeaderButtons", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ShowInTaskBar {
            // ShowInTaskBar and ShowLines follow the header keys, since "sh" + "h" < "i" < "l".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowInTaskBar", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_ShowLines {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_ShowLines", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SingleWindow {
            // SingleWindow ends the Show/Single run because "sho" sorts before "sin".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SingleWindow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the underscores are part of the key itself, so unlike the RelativeAngle(TAG) and
        /// GIFRepeat Behavior entries, nothing is substituted. The property name and the key are
        /// identical.
        /// </summary>
        public static string PropertyGrid_Config_Slider_Empty_Values {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Empty_Values", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Maximum {
            // Maximum precedes Minimum because "ma" sorts before "mi", and Empty_Values precedes
            // both because "e" comes before "m".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Maximum", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Minimum {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Minimum", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Slider_Value {
            // Value is the last Slider_ entry. SmartMessageConfig follows because "sl" sorts
            // before "sm".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Slider_Value", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SmartMessageConfig {
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SmartMessageConfig", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_SourceFile {
            // SourceFile and Spacing follow SmartMessageConfig: "sm" < "so" < "sp".
            get {
                return ResourceManager.GetString("PropertyGrid_Config_SourceFile", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Config_Spacing {
            // This plain Spacing key is not a fallback for "PropertyGrid_Config_CellsSpacing". A
            // missing cells label stays null rather than showing this text.
            get {
                return ResourceManager.GetString("PropertyGrid_Config_Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the value stored under a key is not a string, GetString throws
        /// InvalidOperationException instead of returning null. Every entry read through these
        /// properties must therefore stay a string resource.
        /// </summary>
        public static string PropertyGrid_Config_StartMaximized {
            get {
                // StartMaximized is the last key in this sequence. A new key that sorts after
                // "startmaximized" without regard to case belongs below it.
                return ResourceManager.GetString("PropertyGrid_Config_StartMaximized", resourceCulture);
            }
        }
    }
}
