/*
 * Provides POST endpoints that start video playback through VideoPlayerService and wait until it
 * reports playing. A separate stop endpoint returns true without acting.
 */
using GrpcService.Services;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using System.Threading;
using Vlc.DotNet.Core.Interops.Signatures;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class VideoPlayerController : ControllerBase
{
    [HttpPost("StartVideoPlayer")]
    public bool StartVideoPlayer(
        [FromBody]
        WebAppServerApi.Models.VideoPlayerModel model)
    {
        // An empty or null source URL returns false before anything is started.
        if (string.IsNullOrEmpty(model.sourceUrl))
            return false;

        VideoPlayerService.Start(model.sourceUrl, model.outputPort, model.audio);
        int waitTimeMs = 0;
        // Polls every 500 ms while waitTimeMs runs 0, 500 … 60000. That allows up to 121 checks,
        // about 60.5 seconds, and the request thread is blocked throughout.
        while (waitTimeMs <= 60000)
        {
            if (VideoPlayerService.GetBrowserMediaPlayerState() == MediaStates.Playing)
                return true;
            Thread.Sleep(500);
            waitTimeMs+=500;
        }
        return false;
    }

    [HttpPost("StopVideoPlayer")]
    public bool StopVideoPlayer(
        [FromBody]
        WebAppServerApi.Models.GraphicsModel model)
    {
        return true;
    }

}
