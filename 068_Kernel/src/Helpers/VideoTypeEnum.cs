using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// Enum with the available video types that will be reproduced on runtime.
    /// </summary>
    public enum VideoTypeEnum
    {
        /// <summary>
        /// None is 0, so an unset video type reads as None.
        /// </summary>
        None,

        LocalVideo,

        Youtube,

        Camera
    }
}
