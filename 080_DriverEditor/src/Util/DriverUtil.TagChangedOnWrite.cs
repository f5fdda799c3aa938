/*
 * Turns a driver document's tag-changed-on-write flag on or off, saves the document and notifies
 * listeners. SetTagChangedOnWrite checks the document name and normalizes its separators. It then
 * resolves the server type, and only the generic driver type goes on to load the document, change
 * the flag, save it and raise UpdateReadWriteEvent. Every rejection or exception is logged as an
 * error through RuntimeLogger and returns false. Two path helpers sit alongside it: one rewrites
 * separators to the platform's own, and one checks a path's segments against a syntax pattern and
 * reserved words.
 */
using System;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Linq;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {

        /// <summary>
        /// Returns true only when the flag really changed and the document was saved; all other
        /// outcomes log a reason and return false.
        /// </summary>
        public static bool SetTagChangedOnWrite(string docName, string type, bool enable) {


            string errorMessage;

            ServerType serverType;

            string filePath;

            
            try
            {
                // The null or empty check must come before NormalizePathSeparators, because the
                // name is passed to string.Replace there.
                if(string.IsNullOrEmpty(docName))
                {

                errorMessage = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTagChangedOnWrite");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);
                    
                    return false;
                }


                NormalizePathSeparators(ref docName);



                serverType = GetDriverServerType(type);

                



                // The OPC HDA, OPC UA, Database and OPC DA cases only build a message and break to
                // the shared error log below, so these server types never have the property
                // changed.
                switch (serverType)
                {
                    case ServerType.OpcHDA:
                        errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC HDA Client");

                        break;

                    case ServerType.OpcUA:
                        errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC UA Client");
                        break;

                    case ServerType.Database:
                        errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "Database");
                        break;

                    case ServerType.OpcDA:
                        errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC DA Client");
                        break;

                    case ServerType.Driver:
                        string specific = GetDriverTypeDisplayName(type, out JObject jObject);

                        

                        // An empty display name means the requested driver type could not be
                        // resolved, so there is no document to look up.
                        if (string.IsNullOrEmpty(specific))
                        {
                            errorMessage = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTagChangedOnWrite", type);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);

                            return false;
                        }
                        else
                        {
                            // These three driver kinds do not support the property and are
                            // rejected before any document is loaded.
                            if (specific == "TxRx" | specific == "WebApi" | specific == "Modbus-FC23")


                            {
                                errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", specific);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);
                                return false;
                            }

                            // From here on, the resolved display name replaces the caller's type,
                            // so the file path, the document lookup and the event all use the
                            // specific driver name.
                            type = specific;

                            filePath = GetDriverFilePath(docName, type);
                            DriverDocument document = GetDriverDocument(docName, type);
                            if (document == null)
                            {
                                errorMessage = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTagChangedOnWrite", filePath);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);
                                return false;
                            }

                            bool currentValue;

                            currentValue = document.IsTagChanged;

                            // Asking for the value the document already has counts as an error and
                            // returns false, so a caller cannot tell a no-op from a failure by the
                            // return value alone.
                            if(currentValue==enable)
                            {
                                errorMessage = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTagChangedOnWrite", "TagChanged", filePath);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);

                                return false;
                            
                            }

                            // The flag is changed in memory and then persisted; the event fires
                            // only after Save, so listeners see a stored state.
                            document.IsTagChanged = enable;


                            document.Save();

                            string documentFileName = GetDocumentFileName(document);


                            // The delegate is copied to a local first, so a handler removed
                            // between the null check and the call cannot cause a null invocation.
                            DriverUtil.UpdateReadWrite eventHandler = UpdateReadWriteEvent;
                           
                            if (eventHandler != null)
                            {
                                // The new flag value goes in the second boolean position, while
                                // the other flags and the trailing string are fixed for this
                                // property.
                                eventHandler(documentFileName, type, false, enable, false, "");
                            }

                            errorMessage = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTagChangedOnWrite", "TagChanged", filePath);
                            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.System, errorMessage);
                            
                            return true;
                        }

                    // Any server type not listed above is reported as an invalid parameter.
                    default:
                        errorMessage = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTagChangedOnWrite");
                        break;
                }

                // Shared error log for every case that breaks out of the switch instead of
                // returning.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);

                return false;

            }
            catch (Exception exception)
            {
                // Any exception, including one from the document lookup or from Save, is turned
                // into a logged error and a false result, never rethrown.
                errorMessage = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTagChangedOnWrite", exception.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, errorMessage);

                return false;
            }
        }




        /// <summary>
        /// Rewrites the other separator to the platform's own; for example, "Folder/Drv" becomes
        /// "Folder\Drv" on Windows. If the platform separator is neither slash nor backslash, the
        /// path is left unchanged.
        /// </summary>
        private static void NormalizePathSeparators(ref string path)
        {
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            if (directorySeparatorChar == '/')
            {
                path = path.Replace('\\', directorySeparatorChar);
                return;
            }
            if (directorySeparatorChar != '\\')
            {
                return;
            }
            path = path.Replace('/', directorySeparatorChar);
        }

        /// <summary>
        /// Splits the path on the platform separator. Every segment must match ValidPathSintax and
        /// must not start with a digit, and a trailing separator is rejected. For example,
        /// "Area\1Drv" fails on its second segment.
        /// </summary>
        private static bool IsValidPath(object value)
        {
            ReservedWords reservedWords = new ReservedWords();
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            string path = (string)value;
            if (path.Contains(directorySeparatorChar))
            {
                if (path.EndsWith(directorySeparatorChar))
                {
                    return false;
                }
                string[] segments = path.Split(directorySeparatorChar, StringSplitOptions.None);
                int segmentCount = segments.Length;
                int segmentNumber = 0;
                for (int index = 0; index < segments.Length; index++)
                {
                    string segment = segments[index];
                    segmentNumber++;
                    if (!RegularExpressions.ValidPathSintax.IsMatch(segment))
                    {
                        return false;
                    }
                    // Only the last segment, the name itself, is checked against reserved words;
                    // folder segments are not.
                    if (segmentNumber == segmentCount && !reservedWords.IsValid(segment, false))
                    {
                        return false;
                    }
                    // This rejects a segment whose first character parses as an integer, which in
                    // practice means a leading digit.
                    if (int.TryParse(segment.AsSpan(0, 1), out var _))
                    {
                        return false;
                    }
                }
                return true;
            }
            // A path with no separator is a single name, so all three checks, including the
            // reserved words, apply to the whole string.
            if (!RegularExpressions.ValidPathSintax.IsMatch(path))
            {
                return false;
            }
            if (!reservedWords.IsValid(path, false))
            {
                return false;
            }
            if (int.TryParse(path.AsSpan(0, 1), out var _))
            {
                return false;
            }
            return true;
        }



        
    }
}
