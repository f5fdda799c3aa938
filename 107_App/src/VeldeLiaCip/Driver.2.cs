/*
 * Numeric error codes for the driver; each value, cast to int, is the key of its message in the
 * ErrorMessages dictionary, so a new code also needs an entry there.
 */
namespace VeldeLiaCip
{
    internal partial class Driver
    {
        #region Special Structures

        /// <summary>
        /// Error codes of the driver.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// Values are explicit and leave gaps, and messages are keyed by the number rather than
            /// the name, so renumbering a member changes which message it maps to.
            /// </summary>
            ConnectException = 1,
            DisconnectException = 2,
            ReadException = 3,
            DocumentNotInitialized = 5,
            InvalidParameters = 11,
            EmptyAddress = 12,
            ReadBitInvalidType = 31,
            ReadStatusNotOk = 34,
            AddTagFailed = 35,
            InvalidReadName = 36,
            ReadValueNull = 37,
            WriteException = 40,
            WriteBitInvalidType = 41,
            WriteStatusNotOk = 44,
            WriteParseError = 45,
            InvalidWriteBitPosition = 46,
            StringNotImplemented = 50,
        }
        
        #endregion //Special Structures
    }
}
