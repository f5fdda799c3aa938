namespace DriverEditor.Util
{
    /// <summary>
    /// Security level of a tag created by tag integration (DriverUtil.TagIntegration); None is no level.
    /// </summary>
    public enum TagSecurityLevel
    {
        None
    }

    /// <summary>
    /// Scan type of a tag created by tag integration (DriverUtil.TagIntegration).
    /// </summary>
    public enum TagScanType
    {
        Extended
    }
}
