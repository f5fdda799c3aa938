using System;

namespace Kernel.DataExchange
{
    public sealed class Bellatro95NamespaceEvaluation
    {
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; } = "";
        public string NormalizedPath { get; set; } = "";
        public string NamespaceProfile { get; set; } = "Custom";
        /// <summary>
        /// Case-insensitive match, so "bellatro95" also counts; the default "Custom" profile gives
        /// false.
        /// </summary>
        public bool IsBellatro95 => string.Equals(NamespaceProfile, "BELLATRO95", StringComparison.OrdinalIgnoreCase);
    }
}
