namespace ServiceCommonTypes.DataExchange
{
    public static class DataExchangeConnectionValidator
    {
        /// <summary>
        /// Null texts become empty, so every issue can be shown without further checks.
        /// </summary>
        public static DataExchangeValidationIssue BuildIssue(DataExchangeValidationSeverity severity, string code, string connectionName, string message)
        {
            return new DataExchangeValidationIssue
            {
                Severity = severity,
                Code = code ?? "",
                ConnectionName = connectionName ?? "",
                Message = message ?? ""
            };
        }
    }
}
