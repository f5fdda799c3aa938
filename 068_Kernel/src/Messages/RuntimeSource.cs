/*
 * Enumerates runtime source identifiers, such as OPC, Database, Alarm and Driver, with separate
 * Read and Write entries for PI, Driver and OPC.
 */
namespace Kernel.Messages
{
    public enum RuntimeSource
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order, so inserting or reordering
        /// members renumbers every later one.
        /// </summary>
        OPC,
        Database,
        VXL,
        Graphics,
        Logger,
        Security,
        Tunneling,
        Alarm,
        System,
        Service,
        Recipe,
        History,
        Trigger,
        OPCUA_Client,
        OPCUA_Server,
        OPCHDA,
        Reports,
        FunctionLibrary,
        PI,
        PIRead,
        PIWrite,
        Driver,
        DriverRead,
        DriverWrite,
        DriverProtocolAnalyzer,
        OPCRead,
        OPCWrite,
        Viewer,
        Web,
        DataWatcher,
        TagsClientEngine,
        RedundancyIHM,
        UserMessage,
        Audit,    
        Tags,
        RuleBasedSystemBasic,
        RuleBasedSystemAdvanced,
        MachineLearning,
        DataExchange,
        Redundancy,
        GrpcService,
        Language
    }
}
