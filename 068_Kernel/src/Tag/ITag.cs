/*
 * Declares the contract for a tag: standard properties such as Value, Timestamp, Quality, Name and
 * Description as ITagProperty objects, int and name lookups over properties, CSV text, publishing
 * settings and remote-link settings. It combines ITypeString, IReferencedObject and ITagComm with
 * cloning and disposal, and ITagBool and ITagNumeric extend it. Most members carry
 * ShowOnDataWatcher, ShowOnTagViewer and ShowOnMultiTagViewer flags. Writes go through the
 * returned ITagProperty objects, the settable members or SetValueWithEngineInfo.
 */
using ConfigSuite.AttributeHelper;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using ServiceCommonTypes.DataExchange;
using System.ComponentModel;

namespace Kernel.Tag
{
    /// <summary>
    /// ICloneable and IDisposable are listed here and again through ITypeString, which is legal and
    /// adds nothing. Comm and CommUri come from ITagComm and are restated below, hiding the
    /// inherited ones, so one public implementing property answers both.
    /// </summary>
    public interface ITag : System.ICloneable, ITypeString, System.IDisposable, IReferencedObject, ITagComm
    {
        /// <summary>
        /// The three ShowOn flags are independent booleans whose order in the attribute list has no
        /// effect; Value, for example, is true only for the multi-tag viewer.
        /// </summary>
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty Value { get; }

        [ShowOnTagViewer(true)]
        [ShowOnDataWatcher(false)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty Timestamp { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnTagViewer(true)]
        ITagProperty Quality { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        ICommURI CommUri { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(true)]
        [ShowOnDataWatcher(true)]
        EnumTagType Type { get; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnDataWatcher(false)]
        ITagProperty Name { get; }

        [ShowOnDataWatcher(true)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty Description { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnTagViewer(true)]
        ITagProperty RetentiveValue { get; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        ITagProperty OPCAccess { get; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnDataWatcher(false)]
        ITagProperty Comm { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty InitialValue { get; }

        /// <summary>
        /// These three methods address tag properties by int position as well as by name, beside
        /// the named ITagProperty members above.
        /// </summary>
        ITagProperty GetProperty(int propNum);

        int GetPropertyIndex(string propertyName);

        string GetPropertyName(int index);

        /// <summary>
        /// CSVParams is settable while CSVHeader is get-only, and both are hidden from all three
        /// viewers.
        /// </summary>
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string CSVParams { get; set; }

        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string CSVHeader { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        bool IsAlarmEnabled { get; set; }

        /// <summary>
        /// Browsable(false) from System.ComponentModel keeps this flag out of property grids;
        /// unlike its neighbours it carries no ShowOn flags.
        /// </summary>
        [Browsable(false)]
        bool IsPropertiesInitialized { get; set; }

        void UpdateQualityTimestamp(int propIndex);

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        bool IsViewerTag { get; set; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnDataWatcher(false)]
        ITagProperty ValueOnBadQuality { get; }

        /// <summary>
        /// From PublishEnabled through RemoteQualityBehavior, each member is Browsable(false) with
        /// all three ShowOn flags false, so these settings stay out of every viewer flagged here.
        /// </summary>
        [ShowOnMultiTagViewer(false)]
        [Browsable(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        bool PublishEnabled { get; set; }

        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string NamespacePath { get; set; }

        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        PublishAccess PublishAccess { get; set; }

        [Browsable(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        int PublishIntervalMs { get; set; }

        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        bool PublishOnChange { get; set; }

        /// <summary>
        /// Nullable, so null can stand for an unset deadband, distinct from an explicit 0.0.
        /// </summary>
        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        double? PublishDeadband { get; set; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [Browsable(false)]
        [ShowOnMultiTagViewer(false)]
        bool PublishQuality { get; set; }

        [ShowOnMultiTagViewer(false)]
        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnDataWatcher(false)]
        bool PublishTimestamp { get; set; }

        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        bool IsRemoteTag { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        [ShowOnTagViewer(false)]
        string RemoteNamespacePath { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        string RemoteSourceApplicationName { get; set; }

        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string RemoteSourceAddress { get; set; }

        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string RemoteConnectionName { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        bool RemoteReadOnly { get; set; }

        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [Browsable(false)]
        bool RemoteWriteEnabled { get; set; }

        /// <summary>
        /// The fallback is a string whatever the tag's EnumTagType.
        /// </summary>
        [Browsable(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        string RemoteFallbackValue { get; set; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [Browsable(false)]
        int RemoteTimeoutMs { get; set; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        [Browsable(false)]
        RemoteQualityBehavior RemoteQualityBehavior { get; set; }

        /// <summary>
        /// Value above is a get-only ITagProperty; this method instead takes the new value as an
        /// untyped object together with an EngineInfo.
        /// </summary>
        void SetValueWithEngineInfo(object newValue, EngineInfo engineInfo);
    }
}
