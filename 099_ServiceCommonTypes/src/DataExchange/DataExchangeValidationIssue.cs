/*
 * Plain record built by DataExchangeConnectionValidator.BuildIssue, which turns null texts into
 * empty strings.
 */
namespace ServiceCommonTypes.DataExchange
{
    public class DataExchangeValidationIssue
    {
        public DataExchangeValidationSeverity Severity { get; set; }

        public string Code { get; set; } = "";

        public string ConnectionName { get; set; } = "";

        public string Message { get; set; } = "";
    }
}
