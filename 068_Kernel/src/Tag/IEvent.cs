/*
 * Declares an event object carrying an info payload, an id, a source EngineInfo, a target IEngine
 * and viewer ids, with Set, Clear and IsSet; IEventHandler.ProcessEvent takes such an event.
 */
using Kernel.Engine;
using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
    #region Interfaces

    public interface IEvent : IDisposable
    {
        IEventHandler Handler { get; set; }
        object Info { get; set; }
        int Id { get; set; }
        EngineInfo From { get; set; }
        IEngine To { get; set; }
        void Set();
        bool IsSet();
        void Clear();
        string Aux { get; set; }
        List<string> ViewerIds { get; set; }
    }

    public interface IEventHandler
    {
        void ProcessEvent(IEvent ev);
    }

    #endregion
}
