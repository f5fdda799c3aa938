/*
 * Turns the trigger-on-read setting of one driver document on or off and stores its trigger tag.
 * The method checks the document name, resolves the driver type, and accepts only plain drivers
 * whose display name is not Mqtt. It then loads the document, rejects a request that matches the
 * stored values, writes the new values and saves. After saving it raises UpdateReadWriteEvent.
 * Every failure, thrown exceptions included, is logged at Error level and reported as false.
 */
using System;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Newtonsoft.Json.Linq;
using Kernel.Messages;
using Kernel;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        #region "Configuration 4.0"
        /// <summary>Sets the trigger on read property of a driver document.</summary>
        /// <param name="docName">Drivers configuration file name without extension.</param>
        /// <param name="type">Driver type for read.</param>
        /// <param name="enable">Enable trigger.</param>
        /// <param name="tag">Trigger tag.</param>
        /// <returns>Returns true if OK, else false.</returns>
        public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
        {
            // Shared by every branch, so each path formats its own message before logging.
            string msg;

            // Local helper that makes each rejection a single statement: it logs at Error severity
            // under DriverRead and always yields false.
            bool Error(string message)
            {
                //Document errored!
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DriverRead, message);
                return false;
            }

            try
            {
                //Check Parameters.
                if (string.IsNullOrEmpty(docName))
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                    return Error(msg);
                }

                // Called by reference, so it may rewrite docName before the path and document
                // lookups use it.
                NormalizePathSeparators(ref docName);

                Kernel.Helpers.ServerType typ = GetDriverServerType(type);

                // Only ServerType.Driver continues past this switch. The OPC and Database types
                // get an invalid-property error, and any other value falls to default.
                switch (typ)
                {
                    case ServerType.OpcHDA: //OPC HDA
                    {
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC HDA Client");
                        return Error(msg);
                    }
                    case ServerType.OpcDA: //OPC DA
                    {
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC DA Client");
                        return Error(msg);
                    }
                    case ServerType.OpcUA: //OPC UA
                    {
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC UA Client");
                        return Error(msg);
                    }
                    case ServerType.Database: //Database
                    {
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "Database");
                        return Error(msg);
                    }
                    case ServerType.Driver:
                    {
                        // A null or empty display name means the type string could not be
                        // resolved, so the request is rejected.
                        string prtName = GetDriverTypeDisplayName(type, out JObject json);

                        if (string.IsNullOrEmpty(prtName))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnRead", type);
                            return Error(msg);
                        }

                        // Mqtt drivers resolve as ServerType.Driver but are still refused here.
                        if (prtName == "Mqtt")
                        {
                            msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "Mqtt");
                            return Error(msg);
                        }

                        // From here on, type holds the display name. The file path, document
                        // lookup and event all receive it instead of the caller's string.
                        type = prtName; //Thread drivers
                        break;
                    }
                    default:
                    {
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                        return Error(msg);
                    }
                }

                //Get the configuration file path.
                string sp = GetDriverFilePath(docName, type);

                //Load the document.
                DriverDocument doc = GetDriverDocument(docName, type);

                //Document found.
                if (doc == null)
                {
                    // sp is computed before loading so this message can name the missing file.
                    msg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnRead", sp);
                    return Error(msg);
                }

                // A null tag becomes empty so the ToUpper comparison and the assignment below can
                // use it.
                if (tag == null)
                {
                    tag = string.Empty;
                }

                //Check set read write operation
                bool gTrig = doc.IsTriggerRead;
                string gTag = doc.TriggerRead;

                // Tags are compared without regard to case. For example, stored (true, "tag1") and
                // a request of (true, "TAG1") count as already defined: the method logs an error,
                // returns false and does not save.
                if (enable == gTrig && gTag.ToUpper() == tag.ToUpper())
                {
                    msg = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnRead", "Trigger", sp);
                    return Error(msg);
                }

                //Write the values.
                doc.IsTriggerRead = enable;

                // Enabling stores the new tag. Disabling ignores the passed tag and clears the
                // stored one.
                if (enable)
                {
                    doc.TriggerRead = tag;
                }
                else
                {
                    // The event then reports the tag that was just removed rather than the
                    // caller's value.
                    tag = gTag;
                    msg = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, new string[] { "Trigger", "Tag", "SVDrivers.SetTriggerOnRead", "string.Empty" });
                    doc.TriggerRead = string.Empty;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.DriverRead, msg);
                }

                //Save the document.
                doc.Save();

                // The document's file name is what the event receives as its first argument.
                string docType = GetDocumentFileName(doc);

                // The delegate is copied to a local first, so a handler removed between the null
                // check and the call cannot cause a null invocation.
                UpdateReadWrite del = UpdateReadWriteEvent;
                if (del != null)
                    del(docType, type, true, enable, true, tag);

                //Document ok!
                msg = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnRead", "Trigger", sp);
                // Success is logged only at Debug level, after the save and the event.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.DriverRead, msg);
                return true;
            }
            catch(Exception e)
            {
                // Exceptions from lookup, saving or an event handler are not rethrown. They become
                // an error log and false.
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnRead", e.Message);
                return Error(msg);
            }
        }
        #endregion
    }
}
