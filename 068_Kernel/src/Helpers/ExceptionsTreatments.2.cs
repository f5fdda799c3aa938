/*
 * Builds the error message for an OPC DA action on a named server. When the exception text
 * contains 0x80070005 it returns a fixed permissions explanation; for any other exception it
 * embeds the exception's own message instead.
 */
using System;

namespace Kernel.Helpers
{
    public class ExceptionsTreatments
    {
        public static string GetoOpcDaError(string serverName, string action, Exception e)
        {
            string result;

            if (e.Message.Contains("0x80070005"))
            {
                result = string.Format("Error to {0} to server '{1}'. Reason: 'The OPC client has no permissions to launch the server or it has no permissions to access the server. (0x80070005)",
                    action, serverName);
            }
            else
            {
                result =  string.Format("Error to {0} to server '{1}'. Reason: '{2}'", action, serverName, e.Message);
            }

            return result;
        }
    }
}
