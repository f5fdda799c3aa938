/*
 * Keeps network port numbers: three compile-time constants, copied into calling code when it
 * compiles, and one static property that starts at 9002 and can be reassigned at run time.
 */
namespace ConfigSuite.Configuration
{
    public abstract class SmartViewPorts
    {
        public const int OpcUaServerPort = 9001;

        public const int WebPort = 9003;

        public const int RemoteToolsPort = 9004;

        private static int grpcServerPort;

        public static int GrpcServerPort
        {
            get
            {
                return SmartViewPorts.grpcServerPort;
            }
            set
            {
                SmartViewPorts.grpcServerPort = value;
            }
        }

        static SmartViewPorts()
        {
            SmartViewPorts.GrpcServerPort = 9002;
        }
    }
}
