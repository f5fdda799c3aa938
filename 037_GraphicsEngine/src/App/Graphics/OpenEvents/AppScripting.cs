/*
 * Declares internal delegate types, each in its own namespace, for callbacks over graphic names,
 * GGroupScreen screens and string tag dictionaries; nothing here invokes them.
 */
using System.Collections.Generic;
using Graphics.Objects;
using Kernel;

namespace App.Graphics.OpenEvents
{
    internal delegate void OpenGraphicHandler(string sGraphic, Dictionary<string, string> screenTagDic, bool isOpenedSystemTray);
}

namespace App.Graphics.ScreenTags
{
    internal delegate void ScreenTagHandler(GGroupScreen sScreen, string sGraphic, string sTag);
}

namespace App.Graphics.GraphicEvents
{
    internal delegate void GraphicHandler(string sGraphic);
}

namespace App.Graphics.ScreenEvents
{
    internal delegate void ScreenHandler(GGroupScreen sScreen);
}

namespace App.Graphics.GraphicChecks
{
    /// <summary>
    /// The only delegate here that returns a value; if several handlers are combined, invoking it
    /// yields just the last handler's bool.
    /// </summary>
    internal delegate bool GraphicPredicate(string sGraphic);
}

namespace App.Graphics.ScreenTagEvents
{
    internal delegate void ScreenGraphicTagHandler(GGroupScreen sScreen, string sGraphic, string sScreenTag, string sTag);
}

namespace App.Graphics.TagEvents
{
    internal delegate void GraphicTagsHandler(GGroupScreen sScreen, string sGraphic, Dictionary<string, string> tags);
}

namespace App.Graphics.GraphicNotices
{
    /// <summary>
    /// Has the same signature as GraphicHandler but is a distinct type, so an instance of one
    /// cannot be assigned to a variable of the other without wrapping it.
    /// </summary>
    internal delegate void GraphicCallback(string sGraphic);
}
