using Kernel.Engine;
using System;

namespace Kernel.Tag
{
    #region Delegates
    public delegate bool CanChangingHandler();

    public delegate bool PropertyChangingHandler(ITagProperty sender, int index, object newValue);

    public delegate void UpdateQualityInCommHandler(ITagProperty sender);

    #endregion

    /// <summary>
    /// One value slot of a tag. ValueInt, ValueReal, ValueBool, ValueString and ValueDateTime are
    /// typed accessors beside the object Value; ValueComm can only be written.
    /// </summary>
    public interface ITagProperty : IComparable, IDisposable, ICloneable
    {        
        
        string FromViewerId { get; set; }

        object Value { get; set; }

        int ValueInt { get; set; }

        double ValueReal { get; set; }

        bool ValueBool { get; set; }

        string ValueString { get; set; }

        object ValueComm { set; }

        DateTime ValueDateTime { get; set; }

        EnumTagType Type { get; }

        /// <summary>
        /// A byte, so at most 256 indexes, 0 to 255.
        /// </summary>
        byte Index { get; set; }

        object Tag { get; set; }

        void Subscribe(IEvent ev, bool activate, bool forceSendProperties);

        bool IsSubscribed(IEvent ev);

        bool NeedsSync { get; set; }

        bool UpdateQuality { get; }

        void SendEvents();

        /// <summary>
        /// Changing and CanChanging can also be attached through the Register and Unregister
        /// methods below.
        /// </summary>
        event PropertyChangingHandler Changing;

        event CanChangingHandler CanChanging;

        void CopyEvents(ITagProperty source);

        void RegisterOnChanging(PropertyChangingHandler handler);

        void UnregisterOnChanging(PropertyChangingHandler handler);

        void RegisterOnCanChanging(CanChangingHandler handler);

        void UnregisterOnCanChanging(CanChangingHandler handler);

        void RegisterUpdateQualityInComm(UpdateQualityInCommHandler handler);

        /// <summary>
        /// Pairs with RegisterUpdateQualityInComm; both take an UpdateQualityInCommHandler.
        /// </summary>
        void UnregisterCheckGoodQuality(UpdateQualityInCommHandler handler);

        ScriptVar ValueScript { get; set; }

        void SendSystemEvents();

        /// <summary>
        /// Sets the value of a property with the source on a client viewer
        /// </summary>
        /// <param name="value">The value to be set</param>
        /// <param name="clientId">The client/viewer ID that originated this change</param>
        void SetValueFromClient(object value, string clientId);
        /// <summary>
        /// Sets the value of a property with the source on the redundant server
        /// </summary>
        /// <param name="value">The value to be set</param>
        void SetValueFromRedundantServer(object value);

        EngineInfo EngineInfo { get; set; }


        /// <summary>
        /// Returns true if the tag has any events subscribed by other clients other than its owner tag
        /// </summary>
        bool HasEventsSubscribedByClients();


        void RemoveEvents(string viewerId);
    }
}
