namespace Kernel.Tag
{
    /// <summary>
    /// Values follow the OPC DA quality byte: bits 7-6 give status (00 bad, 01 uncertain, 11 good),
    /// bits 5-2 substatus, bits 1-0 limit. So 0x41 is uncertain with low limit and 0xC0 good. Bad
    /// is 0, the default.
    /// </summary>
    public enum EnumQuality
    {
        /// <summary>
        /// Bad - The Opc item quality is bad.
        /// Generic error: Any error that is not covered by the more specific error codes
        /// in this group shall set this value.
        /// </summary>
        Bad = 0x00,

        /// <summary>
        /// ConfigurationError - There is some server specific problem with the Item.
        /// Server Specific: This is a general category for server specific problems
        /// that don't fit into any other category.In this case the Limit bits shall
        /// be set to 0 - NON_SPECIFIC.
        /// </summary>
        ConfigurationError = 0x04,

        /// <summary>
        /// NotConnected - The input is required to be logically connected to
        /// something but is not.This quality may reflect that no value is
        /// available at this time, for reasons such as the value has never been
        /// received or has not been successfully read.
        /// </summary>
        NotConnected = 0x08,

        /// <summary>
        /// LowLimited - The value has "Low Limited" as a limit.The value may
        /// have hit the limit because the sensor has gone outside of it's
        /// physical limits.
        /// </summary>
        LowLimited = 0x41,

        /// <summary>
        /// HighLimited - The value has "High Limited" as a limit.The value may
        /// have hit the limit because the sensor has gone outside	of it's
        /// physical limits.
        /// </summary>
        HighLimited = 0x42,

        /// <summary>
        /// Good - The quality of the Opc item is good.
        /// </summary>
        Good = 0xC0,
    }
}
