/*
 * Forwards alarm and supervision settings for a single tag to a remote tag service through the
 * V6tqqqBjpt client, one request per method. Every method follows the same path: check
 * IsServiceReady and return at once if it is false, build a request message from the arguments,
 * send it with a deadline 60 seconds after the call, and catch any exception so that it is logged
 * at Error severity instead of reaching the caller. All methods return void, so a caller cannot
 * tell whether a request was sent, skipped because the service was not ready, or failed. Methods
 * that take a message and priority use the Ex request variants; the shorter overloads send only
 * the tag and its limits.
 */
using ConfigSuite;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;

namespace Kernel.Clients;

/// <summary>
/// Interface with thread scheduler (standard TagServices)
/// </summary>
public partial class TagsClientEngine : AbstractEngine
{
    /// <summary>
    /// Sends a DisableHi request for the tag; nothing is sent while the service is not ready.
    /// </summary>
    public void DisableHi(string tag)
    {
        try
        {
            // Returning quietly here keeps the call silent before the service is up: no request,
            // no log entry.
            if (!IsServiceReady)
                return;

            // The deadline is taken from UtcNow at the moment of the call, so a call made at
            // 10:00:00 UTC must finish by 10:01:00 UTC; a later or slower call gets its own
            // window.
            V6tqqqBjpt.DisableHi(new DisableHiRequest { Tag = tag }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed, so the caller continues as if the request had
            // succeeded.
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableHi");
        }
    }

    /// <summary>
    /// Ex overload of EnableDeviation that also sends a message and priority; the other arguments
    /// are copied into the request unchanged, with no range checks here.
    /// </summary>
    public void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableDeviationEx(new EnableDeviationExRequest
            {
                Tag = tag,
                Variance = variance,
                TimeToLevelUp = timeToLevelUp,
                Message = message,
                Priority = priority
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnbleDeviation");
        }
    }

    /// <summary>
    /// Short overload that sends only the tag, variance and timeToLevelUp, through the plain
    /// EnableDeviation request instead of the Ex one.
    /// </summary>
    public void EnableDeviation(string tag, double variance, int timeToLevelUp)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableDeviation(new EnableDeviationRequest
            {
                Tag = tag,
                Variance = variance,
                TimeToLevelUp = timeToLevelUp
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableDeviation");
        }
    }

    /// <summary>
    /// Sends a DisableDeviation request carrying only the tag.
    /// </summary>
    public void DisableDeviation(string tag)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.DisableDeviation(new DisableDeviationRequest
            {
                Tag = tag
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableDeviation");
        }
    }

    /// <summary>
    /// Ex overload of EnableWatchDog: time, message and priority go into the request as given.
    /// </summary>
    public void EnableWatchDog(string tag, int time, string message, int priority)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableWatchDogEx(new EnableWatchDogExRequest
                {
                    Tag = tag,
                    Time = time,
                    Message = message,
                    Priority = priority
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableWatchDog");
        }
    }

    /// <summary>
    /// Short overload that sends only the tag and time; both EnableWatchDog overloads write the
    /// same text to the log on failure.
    /// </summary>
    public void EnableWatchDog(string tag, int time)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableWatchDog(new EnableWatchDogRequest
                {
                    Tag = tag,
                    Time = time
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableWatchDog");
        }
    }

    /// <summary>
    /// Sends a DisableWatchDog request carrying only the tag.
    /// </summary>
    public void DisableWatchDog(string tag)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.DisableWatchDog(new DisableWatchDogRequest
                {
                    Tag = tag
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableWatchDog");
        }
    }

    /// <summary>
    /// Ex overload of EnableFreeze that sends deadband and time together with a message and
    /// priority.
    /// </summary>
    public void EnableFreeze(string tag, double deadband, int time, string message, int priority)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableFreezeEx(new EnableFreezeExRequest()
                {
                    Tag = tag,
                    Deadband = deadband,
                    Time = time,
                    Message = message,
                    Priority = priority
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableFreeze");
        }
    }

    /// <summary>
    /// Short overload that sends only the tag, deadband and time.
    /// </summary>
    public void EnableFreeze(string tag, double deadband, int time)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableFreeze(new EnableFreezeRequest
                {
                    Tag = tag,
                    Deadband = deadband,
                    Time = time
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableFreeze");
        }
    }

    /// <summary>
    /// Sends a DisableFreeze request carrying only the tag.
    /// </summary>
    public void DisableFreeze(string tag)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.DisableFreeze(new DisableFreezeRequest
                {
                    Tag = tag
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.DisableFreeze");
        }
    }

    /// <summary>
    /// Sends the Ex request for a boolean-true alarm on the tag, with its message and priority.
    /// </summary>
    public void EnableBooleanTrue(string tag, string message, int priority)
    {
        try
        {
            if (IsServiceReady == false) return;

            V6tqqqBjpt.EnableBooleanTrueEx(new EnableBooleanTrueExRequest
                {
                    Tag = tag,
                    Message = message,
                    Priority = priority
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );
        }
        catch (Exception e)
        {
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableBooleanTrue");
        }
    }

    /// <summary>
    /// Sends the Ex request for a boolean-false alarm on the tag, with its message and priority.
    /// </summary>
    public void EnableBooleanFalse(string tag, string message, int priority)
    {
        try
        {
            // The readiness test wraps the call here instead of returning early, but it has the
            // same effect: when the service is not ready, nothing is sent.
            if (IsServiceReady)
                V6tqqqBjpt.EnableBooleanFalseEx(new EnableBooleanFalseExRequest
                    {
                        Tag = tag,
                        Message = message,
                        Priority = priority
                    },
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)
                );
        }
        catch (Exception e)
        {
            // As in the other methods, the failure is only logged and the caller receives no
            // signal.
            Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.EnableBooleanFalse");
        }
    }
}
