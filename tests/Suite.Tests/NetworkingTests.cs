using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Suite.Tests
{
    public class NetworkingTests
    {
        [Fact]
        public void TcpTransport_SendsARequestAndReadsTheReply()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // TcpTransport is internal to Networking: it is created and called by its member names.
                Type type = Type.GetType("Networking.TcpTransport, Networking", true);
                object transport = Activator.CreateInstance(type, true);
                Func<string, object[], object> call = (name, args) => type.GetMethod(name).Invoke(transport, args);

                Assert.Equal(0, call("Connect2", new object[] { "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port }));
                using Socket server = listener.AcceptSocket();
                Assert.Equal(0, call("Send2", new object[] { new byte[] { 1, 2, 3 }, 3 }));
                byte[] request = new byte[3];
                Assert.Equal(3, server.Receive(request));
                Assert.Equal(new byte[] { 1, 2, 3 }, request);

                server.Send(new byte[] { 4, 5 });
                byte[] reply = new byte[4];
                Assert.Equal(0, call("Receive2", new object[] { reply, 1, 2 }));
                Assert.Equal(new byte[] { 0, 4, 5, 0 }, reply);
                call("Disconnect", new object[0]);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
