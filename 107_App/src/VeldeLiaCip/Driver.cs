using System;
using System.Collections.Generic;

namespace VeldeLiaCip
{
    internal partial class Driver
    {
        #region Dictionaries

        /// <summary>
        /// Error messages of the driver, by error code.
        /// </summary>
        public static Dictionary<int, string> ErrorMessages = new Dictionary<int, string>()
        {
            { (int)ErrorCode.ConnectException, "Unexpected exception on connect." },
            { (int)ErrorCode.DisconnectException, "Unexpected exception on disconnect." },
            { (int)ErrorCode.ReadException, "Unexpected exception on read." },
            { (int)ErrorCode.DocumentNotInitialized, "It wasn't possible to read the item from the document because it wasn't initialized correctly." },
            { (int)ErrorCode.InvalidParameters, "Invalid parameters." },
            { (int)ErrorCode.EmptyAddress, "The Address/HOST cannot be null or empty." },
            { (int)ErrorCode.ReadBitInvalidType, "You just can read a bit on SINT, INT, USINT and UINT types." },
            { (int)ErrorCode.ReadStatusNotOk, "Status from read was not 'OK'." },
            { (int)ErrorCode.AddTagFailed, "Tag was not possible to add as tag." },
            { (int)ErrorCode.InvalidReadName, "Invalid name to read." },
            { (int)ErrorCode.ReadValueNull, "Value return null on read." },
            { (int)ErrorCode.WriteException, "Unexpected exception on write." },
            { (int)ErrorCode.WriteBitInvalidType, "You just can write a bit on SINT, INT, USINT and UINT types." },
            { (int)ErrorCode.WriteStatusNotOk, "Status from write was not 'OK'." },
            { (int)ErrorCode.WriteParseError, "Error when try parse value to write." },
            { (int)ErrorCode.InvalidWriteBitPosition, "Invalid bit position on write." },
            { (int)ErrorCode.StringNotImplemented, "String type isn't implemented, waiting for updated api." }
        };
        #endregion //Dictionaries
    }
}
