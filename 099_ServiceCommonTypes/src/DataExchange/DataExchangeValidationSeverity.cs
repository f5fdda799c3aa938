/*
 * Explicit values order the levels numerically: Error above Warning above Info.
 */
namespace ServiceCommonTypes.DataExchange
{
    public enum DataExchangeValidationSeverity
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }
}
