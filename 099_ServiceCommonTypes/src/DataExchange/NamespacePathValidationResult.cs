namespace ServiceCommonTypes.DataExchange
{
    public class NamespacePathValidationResult
    {
        public bool IsValid { get; set; }

        public string ErrorMessage { get; set; } = "";

        /// <summary>
        /// The path in normal form. When the path is invalid it holds the nearest valid form, or "" when there
        /// is none.
        /// </summary>
        public string NormalizedPath { get; set; } = "";
    }
}
