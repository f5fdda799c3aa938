// Stand-in for the LibUA OPC UA stack (not served on NuGet): the enumerations and status codes its
// callers (027/090 LibUA wrappers, 094/061 client engine, 011/004 editors, 095/014 server) use.
// Numbers are the ones of the OPC UA specification.
using System;

namespace LibUA.Core
{
    /// <summary>
    /// Declares the OPC UA enumerations the callers switch on, with the numbers of the OPC UA
    /// specification, and a Types class with two helpers. StatusCodeIsGood looks only at the two
    /// severity bits at the top of a code. For example, BadNodeIdUnknown (0x80340000) masks to
    /// 0x80000000 and is not Good, and an Uncertain code such as 0x40000000 is not Good either.
    /// SLSecurityPolicyUris is read by the SecurityPolicy number, so its six entries must stay in
    /// that enum's order.
    /// </summary>
    public enum StatusCode : uint
    {
        Good = 0,
        BadUnexpectedError = 0x80010000,
        BadCommunicationError = 0x80050000,
        BadTimeout = 0x800A0000,
        BadSecurityChecksFailed = 0x80130000,
        BadIdentityTokenRejected = 0x80210000,
        BadSessionIdInvalid = 0x80250000,
        BadSessionNotActivated = 0x80270000,
        BadSubscriptionIdInvalid = 0x80280000,
        BadNodeIdUnknown = 0x80340000,
        BadAttributeIdInvalid = 0x80350000,
        BadNotReadable = 0x803A0000,
        BadNotWritable = 0x803B0000,
        BadContinuationPointInvalid = 0x804A0000,
        BadMonitoredItemIdInvalid = 0x80420000,
        BadSecurityPolicyRejected = 0x80550000,
        BadNoMatch = 0x806F0000,
        BadHistoryOperationUnsupported = 0x80720000,
        BadWriteNotSupported = 0x80730000,
        BadMethodInvalid = 0x80750000,
        BadConfigurationError = 0x80890000,
        BadNotConnected = 0x808A0000,
        BadConnectionRejected = 0x80AC0000,
    }

    public enum MessageSecurityMode
    {
        Invalid = 0,
        None = 1,
        Sign = 2,
        SignAndEncrypt = 3,
    }

    public enum SecurityPolicy
    {
        None = 0,
        Basic256 = 1,
        Basic128Rsa15 = 2,
        Basic256Sha256 = 3,
        Aes128_Sha256_RsaOaep = 4,
        Aes256_Sha256_RsaPss = 5,
    }

    public enum UserTokenType
    {
        Anonymous = 0,
        UserName = 1,
        Certificate = 2,
        IssuedToken = 3,
    }

    public enum ApplicationType
    {
        Server = 0,
        Client = 1,
        ClientAndServer = 2,
        DiscoveryServer = 3,
    }

    public enum NodeClass
    {
        Unspecified = 0,
        Object = 1,
        Variable = 2,
        Method = 4,
        ObjectType = 8,
        VariableType = 16,
        ReferenceType = 32,
        DataType = 64,
        View = 128,
    }

    public enum NodeAttribute
    {
        NodeId = 1,
        NodeClass = 2,
        BrowseName = 3,
        DisplayName = 4,
        Description = 5,
        WriteMask = 6,
        UserWriteMask = 7,
        EventNotifier = 12,
        Value = 13,
        DataType = 14,
        ValueRank = 15,
        AccessLevel = 17,
        UserAccessLevel = 18,
        MinimumSamplingInterval = 19,
        Historizing = 20,
    }

    [Flags]
    public enum AccessLevel : byte
    {
        None = 0,
        CurrentRead = 1,
        CurrentWrite = 2,
        HistoryRead = 4,
        HistoryWrite = 8,
    }

    public enum ValueRank
    {
        ScalarOrOneDimension = -3,
        Any = -2,
        Scalar = -1,
        OneOrMoreDimensions = 0,
        OneDimension = 1,
    }

    public enum BrowseDirection
    {
        Forward = 0,
        Inverse = 1,
        Both = 2,
    }

    [Flags]
    public enum BrowseResultMask : uint
    {
        None = 0,
        ReferenceTypeId = 1,
        IsForward = 2,
        NodeClass = 4,
        BrowseName = 8,
        DisplayName = 16,
        TypeDefinition = 32,
        All = 63,
    }

    public enum MonitoringMode
    {
        Disabled = 0,
        Sampling = 1,
        Reporting = 2,
    }

    public enum TimestampsToReturn
    {
        Source = 0,
        Server = 1,
        Both = 2,
        Neither = 3,
    }

    public enum NodeIdNetType
    {
        Numeric = 0,
        String = 1,
    }

    /// <summary>Well-known numeric node ids of namespace 0.</summary>
    public enum UAConst : uint
    {
        Boolean = 1,
        SByte = 2,
        Byte = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Int64 = 8,
        UInt64 = 9,
        Float = 10,
        Double = 11,
        String = 12,
        DateTime = 13,
        Guid = 14,
        ByteString = 15,
        XmlElement = 16,
        NodeId = 17,
        ExpandedNodeId = 18,
        StatusCode = 19,
        QualifiedName = 20,
        LocalizedText = 21,
        Structure = 22,
        DataValue = 23,
        BaseDataType = 24,
        DiagnosticInfo = 25,
        Number = 26,
        Integer = 27,
        UInteger = 28,
        Enumeration = 29,
        References = 31,
        HierarchicalReferences = 33,
        HasChild = 34,
        Organizes = 35,
        HasTypeDefinition = 40,
        Aggregates = 44,
        HasSubtype = 45,
        HasProperty = 46,
        HasComponent = 47,
        BaseObjectType = 58,
        FolderType = 61,
        BaseDataVariableType = 63,
        RootFolder = 84,
        ObjectsFolder = 85,
        TypesFolder = 86,
        ViewsFolder = 87,
        ExclusiveLevelAlarmType = 9482,
    }

    /// <summary>Tables indexed by the enumerations above.</summary>
    public static class Types
    {
        /// <summary>True when the severity bits of a status code say Good.</summary>
        public static bool StatusCodeIsGood(uint statusCode)
        {
            return (statusCode & 0xC0000000u) == 0;
        }

        /// <summary>Security policy URIs, indexed by (int)SecurityPolicy.</summary>
        public static readonly string[] SLSecurityPolicyUris = new string[]
        {
            "http://opcfoundation.org/UA/SecurityPolicy#None",
            "http://opcfoundation.org/UA/SecurityPolicy#Basic256",
            "http://opcfoundation.org/UA/SecurityPolicy#Basic128Rsa15",
            "http://opcfoundation.org/UA/SecurityPolicy#Basic256Sha256",
            "http://opcfoundation.org/UA/SecurityPolicy#Aes128_Sha256_RsaOaep",
            "http://opcfoundation.org/UA/SecurityPolicy#Aes256_Sha256_RsaPss",
        };
    }
}
