/*
 * Provides two GET endpoints that report this server's redundancy state. GetRedundancyInfo
 * combines the local IP addresses, the loaded project setting and the status values read from
 * RedundancyHelper into a RedundancyItem, which it returns as a JSON string. CheckRedundancyStatus
 * returns only the local status as an integer. Both read shared static state and store nothing
 * themselves.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class RedundancyController : ControllerBase
    {

        [HttpGet("GetRedundancyInfo")]
        public string GetRedundancyInfo()
        {
            var ipAddresses = NetworkHelper.GetLocalIpAddresses();

            // With no project setting loaded, only the statuses and addresses are filled in, so
            // IsEnabled stays false and DefaultMainServer, Server1 and Server2 serialize as null.
            if (ProjectSettingsHandler.CurrentProjectSetting == null)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(new RedundancyItem
                {
                    Status = (int)RedundancyHelper.ServerStatus,
                    OtherStatus = (int)RedundancyHelper.OtherServerStatus,
                    CurrentServer = "",
                    PeerServer = "",
                    LocalIpAddresses = ipAddresses
                });
            }

            var currentServer = "";
            var peerServer = "";
            if (ipAddresses.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
            {
                currentServer = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                peerServer = ProjectSettingsHandler.CurrentProjectSetting.Server2;
            } else if (ipAddresses.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server2)) {
                currentServer = ProjectSettingsHandler.CurrentProjectSetting.Server2;
                peerServer = ProjectSettingsHandler.CurrentProjectSetting.Server1;
            }
            

            var redundancyItem = new RedundancyItem
            {
                IsEnabled = ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant,
                DefaultMainServer = ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer,
                Server1 = ProjectSettingsHandler.CurrentProjectSetting.Server1,
                Server2 = ProjectSettingsHandler.CurrentProjectSetting.Server2,
                Status = (int)RedundancyHelper.ServerStatus,
                OtherStatus = (int)RedundancyHelper.OtherServerStatus,
                CurrentServer = currentServer,
                PeerServer = peerServer,
                LocalIpAddresses = ipAddresses
            };

            return Newtonsoft.Json.JsonConvert.SerializeObject(redundancyItem);
        }

       

        [HttpGet("CheckRedundancyStatus")]
        public int CheckRedundancyStatus()
        {
            var status = 0;

            try
            {
                status = (int)RedundancyHelper.ServerStatus;
            }
            catch
            {
                // Any exception while reading the status is returned as 2 instead of failing the
                // request.
                status = 2;
            }

            return status;
        }
    }
}
