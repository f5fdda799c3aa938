/*
 * String constants naming structure actions; each value equals its field name, so compare against
 * these rather than typing literals.
 */
namespace Kernel.DataExchange
{
    public static class DataExchangeStructureActions
    {
        public const string CreateDataType = "CreateDataType";
        public const string CreateDataTypeField = "CreateDataTypeField";
        public const string CreateStructuredTag = "CreateStructuredTag";
        public const string LinkExisting = "LinkExisting";
        public const string UnlinkConsume = "UnlinkConsume";
    }
}
