/*
 * Immutable connection test outcome with a success flag, code, message and endpoint; the strings
 * default to empty.
 */
namespace Kernel.DataExchange
{
    public sealed class DataExchangeConnectionTestResult
    {
        public bool Success { get; init; }

        public string Code { get; init; } = "";

        public string Message { get; init; } = "";

        public string Endpoint { get; init; } = "";
    }
}
