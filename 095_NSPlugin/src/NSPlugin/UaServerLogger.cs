using Kernel.Helpers;
using Kernel.Messages;

namespace NSPlugin
{
    /// <summary>
    /// The logger SVOpcUAServer hands to the OPC UA server (LibUA.Server.Master): the stack's messages go to the runtime
    /// log as debug lines of the OPC UA server.
    /// </summary>
    public class UaServerLogger : LibUA.Server.ILogger
    {
        public void Log(string message)
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.OPCUA_Server, message);
        }
    }
}
