/*
 * Builds readable OPC DA error messages from an exception, the server name and the attempted
 * action.
 */
using System;

namespace Kernel.Helpers
{
    public class ExceptionsTreatments
    {
        private static ExceptionsTreatments _instance;

        public static string GetoOpcDaError(string serverName, string action, Exception e)
        {
            string message = $"Error to {action} to server '{serverName}'. Reason: '{e.Message}'";
            // When the exception text carries this code, the raw reason is replaced by a
            // permissions explanation that still quotes the code.
            if (e.Message.Contains("0x80070005"))
                message = $"Error to {action} to server '{serverName}'. Reason: 'The OPC client has no permissions to launch the server or it has no permissions to access the server. (0x80070005)";
            return message;
        }
    }
}
