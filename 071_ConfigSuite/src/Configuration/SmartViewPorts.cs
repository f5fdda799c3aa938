/*
 * Port numbers as constants, plus a gRPC port that can be changed at run time through a static
 * property whose backing field starts at 9002.
 */
namespace ConfigSuite.Configuration
{
    public abstract class SmartViewPorts
    {
        public const int OpcUaServerPort = 4840;
        public const int WebPort = 9003;
        public const int RemoteToolsPort = 9004;
        public static int GrpcServerPort
        {
            get
            {
                return defaultGrpcServerPort;
            }
            set
            {
                defaultGrpcServerPort = value;
            }   
        }
        private static int defaultGrpcServerPort = 9002;
    }
}
