namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// How a candidate tag name is read by TagIntegrationTagNamePreflight: a plain tag (or the
    /// root of a structure), a member of a structure, or an array element reference.
    /// </summary>
    public enum TagIntegrationTagNameSyntax
    {
        SimpleTagOrRoot,
        StructuredMember,
        ArrayReference
    }

    /// <summary>
    /// Result of TagIntegrationTagNamePreflight; None means the name is valid.
    /// </summary>
    public enum TagIntegrationTagNameFailure
    {
        None,
        Empty,
        Invalid
    }

    /// <summary>
    /// Result of TagIntegrationStructuredBatchPreflight; None means the batch is valid.
    /// </summary>
    public enum TagIntegrationStructuredBatchFailure
    {
        None,
        InvalidIdentity,
        MissingRoot,
        MissingMember
    }
}
