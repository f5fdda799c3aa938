/*
 * Switches alarm checks for a named tag on and off by calling matching methods on tagsServer: Lo,
 * Hi and HiHi limits, LoLo removal, enumeration, deviation, watchdog, freeze and boolean-true.
 * Every method follows one shape: return early when IsTagsServerNull reports true, build one
 * request from the arguments, send it with a deadline 60000 ms after the current UTC time, and
 * catch any exception, logging it at Error level under a method label. Bool methods return the
 * reply's Success field, or false on the early exit or an exception. Void methods drop the reply,
 * so callers get no sign of failure. The only shared state used is tagsServer and IsTagsServerNull
 * from the rest of the partial class.
 */
using ConfigSuite.ProjectSettings;
using GrpcProto;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using System;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients;

/// <summary>
/// Client 
/// </summary>
public partial class TagsClientEngine : AbstractEngine
{
    /// <summary>
    /// Returns false in three cases the caller cannot tell apart: IsTagsServerNull reported true,
    /// the call threw, or the service replied with Success false.
    /// </summary>
    public bool EnableLo(string tag, double limit)
    {
        // The null check sits inside the try, so an exception thrown while evaluating
        // IsTagsServerNull or building the request is also logged and turned into false.
        try
        {
            if (IsTagsServerNull)
                return false;
            // The deadline is computed per call: a call started at time T must finish by T plus 60
            // seconds, and if it overruns, the resulting exception lands in the catch below and
            // the method returns false.
            return tagsServer.EnableLo(new EnableLoRequest { Tag = tag, Limit = limit },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableLo");
            return false;
        }
    }

    /// <summary>
    /// Same contract as EnableLo: false means no server, an exception, or a reply with Success
    /// false. The limit is passed through unchecked.
    /// </summary>
    public bool EnableHiHi(string tag, double limit)
    {
        try
        {
            if (IsTagsServerNull)
                return false;
            return tagsServer.EnableHiHi(new EnableHiHiRequest { Tag = tag, Limit = limit },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableHiHi");
            return false;
        }
    }

    /// <summary>
    /// Unlike the limit methods, this one checks its arguments first. A null, empty or
    /// whitespace-only tagName or enumeration, such as "  ", returns false without contacting the
    /// server, which gives false a fourth cause.
    /// </summary>
    public bool EnableEnumeration(string tagName, string enumeration)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(tagName))
                return false;
            if (string.IsNullOrWhiteSpace(enumeration))
                return false;
            // The argument checks come before the server check, so bad input is rejected the same
            // way whether or not a server is set.
            if (IsTagsServerNull)
                return false;
            var request = new EnableEnumerationRequest { Tag = tagName, Enumeration = enumeration };
            return tagsServer.EnableEnumeration(request, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableEnumeration");
            return false;
        }
    }

    /// <summary>
    /// A blank tagName makes this return silently. Nothing is sent and nothing is logged.
    /// </summary>
    public void DisableEnumeration(string tagName)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(tagName))
                return;
            if (IsTagsServerNull)
                return;
            // The reply is ignored, so a refusal by the service cannot be told apart from success.
            tagsServer.DisableEnumeration(new DisableEnumerationRequest { Tag = tagName },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableEnumeration");
        }
    }
    
    /// <summary>
    /// Follows the same pattern as EnableLo and EnableHiHi, with the same three causes of false.
    /// </summary>
    public bool EnableHi(string tag, double limit)
    {
        try
        {
            if (IsTagsServerNull)
                return false;
            return tagsServer.EnableHi(new EnableHiRequest { Tag = tag, Limit = limit },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableHi");
            return false;
        }
    }

    /// <summary>
    /// Has no argument checks. The tag is placed into the request as given, and any exception from
    /// doing so is caught and logged.
    /// </summary>
    public void DisableLoLo(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableLoLo(new DisableLoLoRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableLoLo");
        }
    }

    /// <summary>
    /// The reply is discarded here as in the other Disable methods, so a failed disable still reads
    /// as done to the caller.
    /// </summary>
    public void DisableLo(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableLo(new DisableLoRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableLo");
        }
    }

    public void DisableHiHi(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableHiHi(new DisableHiHiRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableHiHi");
        }
    }

    public void DisableHi(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableHi(new DisableHiRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableHi");
        }
    }

    /// <summary>
    /// The five-argument overload sends the extended request, which carries message and priority.
    /// The three-argument overload below sends the plain request. Which one runs is settled by the
    /// argument count at the call site.
    /// </summary>
    public void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableDeviationEx(new EnableDeviationExRequest
                { Tag = tag, Variance = variance, TimeToLevelUp = timeToLevelUp, Message = message, Priority = priority },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnbleDeviation");
        }
    }

    /// <summary>
    /// Sends only tag, variance and timeToLevelUp. Any message or priority is whatever the service
    /// does when those fields are absent.
    /// </summary>
    public void EnableDeviation(string tag, double variance, int timeToLevelUp)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableDeviation(new EnableDeviationRequest
                { Tag = tag, Variance = variance, TimeToLevelUp = timeToLevelUp },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableDeviation");
        }
    }

    /// <summary>
    /// One disable call serves both EnableDeviation overloads. Nothing here records which overload
    /// enabled the check.
    /// </summary>
    public void DisableDeviation(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableDeviation(new DisableDeviationRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableDeviation");
        }
    }

    /// <summary>
    /// Mirrors the deviation pair: this overload sends the extended request with message and
    /// priority, and the two-argument overload below sends the plain one.
    /// </summary>
    public void EnableWatchDog(string tag, int time, string message, int priority)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableWatchDogEx(new EnableWatchDogExRequest { Tag = tag, Time = time, Message = message, Priority = priority },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableWatchDog");
        }
    }

    public void EnableWatchDog(string tag, int time)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableWatchDog(new EnableWatchDogRequest { Tag = tag, Time = time },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            // Both EnableWatchDog overloads log under the same label, so a log entry alone does
            // not show which overload failed.
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableWatchDog");
        }
    }

    public void DisableWatchDog(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableWatchDog(new DisableWatchDogRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableWatchDog");
        }
    }

    /// <summary>
    /// Sends the extended freeze request carrying deadband, time, message and priority. The
    /// three-argument overload below omits message and priority.
    /// </summary>
    public void EnableFreeze(string tag, double deadband, int time, string message, int priority)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableFreezeEx(new EnableFreezeExRequest
            {
                Tag = tag, Deadband = deadband, Time = time, Message = message, Priority = priority
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableFreeze");
        }
    }

    public void EnableFreeze(string tag, double deadband, int time)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.EnableFreeze(new EnableFreezeRequest { Tag = tag, Deadband = deadband, Time = time },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableFreeze");
        }
    }

    /// <summary>
    /// Like the other void methods, this returns normally after an exception, so callers should not
    /// assume the freeze check is off.
    /// </summary>
    public void DisableFreeze(string tag)
    {
        try
        {
            if (IsTagsServerNull)
                return;
            tagsServer.DisableFreeze(new DisableFreezeRequest { Tag = tag },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableFreeze");
        }
    }

    /// <summary>
    /// Only the extended request is used here, and unlike the deviation, watchdog and freeze
    /// setters it returns the reply's Success. False has the same three causes as in EnableLo.
    /// </summary>
    public bool EnableBooleanTrue(string tag, string message, int priority)
    {
        try
        {
            if (IsTagsServerNull)
                return false;
            var request = new EnableBooleanTrueExRequest { Tag = tag, Message = message, Priority = priority };
            return tagsServer.EnableBooleanTrueEx(request, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
        }
        catch (Exception e)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableBooleanTrue");
            return false;
        }
    }
}
