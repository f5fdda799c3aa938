/*
 * Two web-API tests post JSON to controller routes on the host StartHost starts and check both the
 * reply text and what changed in the project's documents. Each points Paths.Project at a project
 * inside the directory StartHost returns, then creates a document before acting on it. Both tear
 * down in the same order in finally: stop the server, dispose the client, then delete the
 * directory.
 */
using System.Net;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        // An alarm document made through the web API is deleted through it: Delete answers true and the file is gone
        // (the debug line it logs fits its text).
        [Fact]
        public void SVAlarms_DeleteRemovesTheAlarmAndItsFile()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                // Set before any request, so the documents the routes write belong to this run's
                // directory.
                Paths.Project = Path.Combine(dir, "Demo.prj");
                HttpResponseMessage create = Post(client, "SVAlarms/Create", "{\"AlarmName\":\"Area1\",\"ConnectionItem\":\"\"}");
                Assert.Equal("true", Body(create));
                // The file is named after AlarmName with the .alm extension; checking it exists
                // here is what makes the later File.Exists false meaningful.
                string file = Path.Combine(Paths.AlarmsPath, "Area1.alm");
                Assert.True(File.Exists(file));

                HttpResponseMessage delete = Post(client, "SVAlarms/Delete", "{\"AlarmName\":\"Area1\"}");
                Assert.Equal(HttpStatusCode.OK, delete.StatusCode);
                Assert.Equal("true", Body(delete));
                Assert.False(File.Exists(file));
            }
            finally
            {
                // Stopped before the directory is deleted, so the host is no longer serving from
                // it.
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                Directory.Delete(dir, true);
            }
        }

        // Headers set on a channel reach its device: the device's header, as GetDriverHeader reads it, has the new
        // values.
        [Fact]
        public void SVDriver_SetDriverHeadersOnAChannelReachesItsDevice()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                Paths.Project = Path.Combine(dir, "Demo.prj");
                HttpResponseMessage create = Post(client, "SVDriver/Create",
                    "{\"ChannelName\":\"Device1\",\"DocName\":\"Plc1\",\"Type\":\"TxRx\",\"Configurations\":{\"Ip\":\"127.0.0.1\",\"Port\":\"4001\"}}");
                Assert.Equal("true", Body(create));

                // Addressed to the channel name alone, with no document, yet the change must reach
                // Plc1 under it; "0" is the success reply.
                HttpResponseMessage set = Post(client, "SVDriver/SetDriverHeaders",
                    "{\"DocName\":\"Device1\",\"Type\":\"TxRx\",\"Configurations\":{\"Port\":\"5020\"}}");
                Assert.Equal("0", Body(set));

                // The device is addressed as channel/document; the reply's fields are separated by
                // "||".
                string header = Body(Post(client, "SVDriver/GetDriverHeader", "{\"DocName\":\"Device1/Plc1\",\"Type\":\"TxRx\"}"));
                // Whole fields are compared after splitting, so a value that merely contains
                // "5020" would not pass.
                Assert.Contains("5020", header.Split("||"));
                Assert.DoesNotContain("4001", header.Split("||"));
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                Directory.Delete(dir, true);
            }
        }
    }
}
