/*
 * Defines a user-function request model and a video-player controller. The start action launches
 * playback through VideoPlayerService and then blocks the request thread, polling the player state
 * until it reports Playing or a time limit passes.
 */
using GrpcService.Services;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace WebAppServerApi.Controllers
{
    public class UserFunctionModel
    {
        public string libName { get; set; }
        public string functionName { get; set; }
        public string[] parameters { get; set; }
    }

    [ApiController]
    [Route("[controller]")]
    public class VideoPlayerController : ControllerBase
    {
        [HttpPost("StartVideoPlayer")]
        public bool StartVideoPlayer([FromBody] WebAppServerApi.Models.VideoPlayerModel model)
        {
            // An empty or null source URL returns false before the service is started.
            if (string.IsNullOrEmpty(model.sourceUrl)) return false;
            VideoPlayerService.Start(model.sourceUrl, model.outputPort, model.audio);
            int totalMs = 0;
            // Polls every 500 ms; the total is checked after each sleep, so it first exceeds 60000
            // at 60500 ms, after 121 sleeps, and the call returns false.
            while (true)
            {
                if (VideoPlayerService.GetBrowserMediaPlayerState() == Vlc.DotNet.Core.Interops.Signatures.MediaStates.Playing)
                {
                    break;
                }

                Thread.Sleep(500);
                totalMs += 500;
                if (totalMs > 60000)
                {
                    return false;
                }
            }

            return true;
        }

        [HttpPost("StopVideoPlayer")]
        public bool StopVideoPlayer([FromBody] WebAppServerApi.Models.GraphicsModel model)
        {
            return true;
        }
    }
}
