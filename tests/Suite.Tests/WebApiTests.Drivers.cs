using System.Net;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        // The driver library's browse route answers on Linux: the OPC UA browser is a window of the viewer, so the
        // runtime gets the library's "not in a viewer" code.
        [Fact]
        public void SVDriver_BrowseItemAnswersNotInAViewer()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                HttpResponseMessage browse = Post(client, "SVDriver/BrowseItem", "{\"DocName\":\"Server1\",\"Type\":\"OPC UA\"}");
                Assert.Equal(HttpStatusCode.OK, browse.StatusCode);
                Assert.Equal("4", Body(browse));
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
