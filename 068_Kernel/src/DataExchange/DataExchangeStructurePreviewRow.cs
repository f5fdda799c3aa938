/*
 * Carries one row of a structure plan preview, with an operation, both paths, data type, status
 * text and an apply flag, all init-only.
 */
namespace Kernel.DataExchange
{
    public sealed class DataExchangeStructurePreviewRow
    {
        public string Operation { get; init; } = "";
        public string RemotePath { get; init; } = "";
        public string LocalPath { get; init; } = "";
        public string DataType { get; init; } = "";
        public string Status { get; init; } = "";
        public string Message { get; init; } = "";
        /// <summary>
        /// The plan's CanApply reads only ApplyRows, so this flag does not change it.
        /// </summary>
        public bool CanApply { get; init; }
    }
}
