/*
 * Loads the project settings file into a shared static ProjectSettings instance and keeps two
 * process-wide handler lists that callers subscribe to. initProjectSettings reads the file and
 * rewrites it on disk when a size-element conversion changed it or when it only parses after
 * decryption. It then deserializes the file with DataContractSerializer. After a successful read
 * it records the path. If started handlers are registered, it calls SendToRedundant on the new
 * settings before raising them. The public register methods first drop entries whose method
 * matches the new handler, then add it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ConfigSuite.Configuration;
using ConfigSuite.Security;

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Set this global marker to true if a unit test of the configsuite is running.
        /// </summary>
        public static bool IsUnitTest = false;

        /// <summary>
        /// Backing delegate for the started event; null means nobody is subscribed, and
        /// initProjectSettings reads it directly to decide whether to notify.
        /// </summary>
        private static ProjectSettingsStartedHandler _projectSettingsStarted;

        /// <summary>
        /// This event is fired AFTER the new configuration file is loaded
        /// </summary>
        private static event ProjectSettingsStartedHandler ProjectSettingsStarted
        {
            add
            {
                ProjectSettingsStartedHandler comparand, prev;
                do
                {
                    comparand = _projectSettingsStarted;
                    // Combine builds a new delegate, and CompareExchange stores it only if the
                    // field still holds the value read. Otherwise the loop retries with the fresh
                    // value, so concurrent subscribers cannot overwrite each other.
                    prev = System.Threading.Interlocked.CompareExchange<ProjectSettingsStartedHandler>(ref _projectSettingsStarted, (ProjectSettingsStartedHandler)System.Delegate.Combine(comparand, value), comparand);
                } while (prev != comparand);
            }
            remove
            {
                ProjectSettingsStartedHandler comparand, prev;
                do
                {
                    comparand = _projectSettingsStarted;
                    // Same retry loop as add, using Delegate.Remove on the latest field value.
                    prev = System.Threading.Interlocked.CompareExchange<ProjectSettingsStartedHandler>(ref _projectSettingsStarted, (ProjectSettingsStartedHandler)System.Delegate.Remove(comparand, value), comparand);
                } while (prev != comparand);
            }
        }

        /// <summary>
        /// Adds the handler to the started list, replacing any earlier entry for the same method
        /// rather than stacking a second call.
        /// </summary>
        public static void RegisterProjectSettingsStarted(ProjectSettingsStartedHandler handler)
        {
            if (_projectSettingsStarted == null)
                ProjectSettingsStarted += handler;
            else
            {
                // Removing first means calling register twice with one method leaves a single
                // subscription instead of two invocations per load.
                UnregisterProjectSettingsStarted(handler);
                ProjectSettingsStarted += handler;
            }
        }

        public static void UnregisterProjectSettingsStarted(ProjectSettingsStartedHandler handler)
        {
            try
            {
                if (_projectSettingsStarted == null)
                    return;

                foreach (var h in _projectSettingsStarted.GetInvocationList())
                {
                    // Matches by Method alone, ignoring the target. Delegate.Remove then drops the
                    // last occurrence of the passed handler, and any exception during lookup or
                    // removal is swallowed.
                    if (h.Method == handler.Method)
                        ProjectSettingsStarted -= handler;
                }
            }
            catch
            {
            }
        }

        private static SendToRedundantHandler _sendToRedundant;

        private static event SendToRedundantHandler SendToRedundant
        {
            add
            {
                SendToRedundantHandler comparand, prev;
                do
                {
                    comparand = _sendToRedundant;
                    prev = System.Threading.Interlocked.CompareExchange<SendToRedundantHandler>(ref _sendToRedundant, (SendToRedundantHandler)System.Delegate.Combine(comparand, value), comparand);
                } while (prev != comparand);
            }
            remove
            {
                SendToRedundantHandler comparand, prev;
                do
                {
                    comparand = _sendToRedundant;
                    prev = System.Threading.Interlocked.CompareExchange<SendToRedundantHandler>(ref _sendToRedundant, (SendToRedundantHandler)System.Delegate.Remove(comparand, value), comparand);
                } while (prev != comparand);
            }
        }

        /// <summary>
        /// Same replace-then-add pattern as the started registration, applied to the redundant-send
        /// list.
        /// </summary>
        public static void RegisterSendToRedundant(SendToRedundantHandler handler)
        {
            if (_sendToRedundant == null)
                SendToRedundant += handler;
            else
            {
                UnregisterSendToRedundant(handler);
                SendToRedundant += handler;
            }
        }

        public static void UnregisterSendToRedundant(SendToRedundantHandler handler)
        {
            try
            {
                if (_sendToRedundant == null)
                    return;

                foreach (var h in _sendToRedundant.GetInvocationList())
                {
                    if (h.Method == handler.Method)
                        SendToRedundant -= handler;
                }
            }
            catch
            {
            }
        }

        private static ProjectSettings _projectSetting = null;

        /// <summary>
        /// Readable everywhere but assigned only here, when deserialization succeeds.
        /// </summary>
        public static ProjectSettings CurrentProjectSetting
        {
            get
            {
                return _projectSetting;
            }
            private set
            {
                _projectSetting = value;
            }
        }

        private static string _sSettingsPath;

        /// <summary>
        /// Holds the path of the last file that deserialized successfully.
        /// </summary>
        public static string ProjectSettingsPath => _sSettingsPath;

        public static bool SaveProjectDisabled = false;

        public static bool SameProcessSaving = false;

        /// <summary>
        /// Returns false only when a SerializationException occurs and no settings were loaded
        /// before. Every other exception is swallowed and true is returned, so true does not prove
        /// this file was read.
        /// </summary>
        public static bool initProjectSettings(string sProjectFile)
        {
            string sDecryptedXml;
            XmlDictionaryReader reader = null;
            FileStream fs = null;

            try
            {
                if (!string.IsNullOrEmpty(sProjectFile))
                {
                    if (File.Exists(sProjectFile))
                    {
                        bool blIsPlainXml = false;
                        string xContent = File.ReadAllText(sProjectFile, Encoding.UTF8);
                        // All double quotes become single quotes before the parse test. That form
                        // is written back only when a conversion or decryption rewrites the file.
                        xContent = xContent.Replace("\"", "'");

                        try
                        {
                            bool blConverted = XmlConverter(ref xContent);
                            // Parsing is the plain-XML test: if conversion or parsing throws, the
                            // content is treated as encrypted.
                            XElement.Parse(xContent);
                            if (blConverted)
                            {
                                File.WriteAllText(sProjectFile, xContent);
                            }
                            blIsPlainXml = true;
                        }
                        catch
                        {
                            blIsPlainXml = false;
                        }

                        if (!blIsPlainXml)
                        {
                            // The decrypted, converted XML replaces the file on disk, so later
                            // loads of it take the plain-XML path.
                            sDecryptedXml = ConfigSuite.Security.PermissionConfig._crypt.Decrypt(xContent);

                            XmlConverter(ref sDecryptedXml);

                            File.WriteAllText(sProjectFile, sDecryptedXml);
                        }
                    }
                }
                reader = null;
                fs = new FileStream(sProjectFile, FileMode.Open, FileAccess.Read);
                // 10485760 is 10 × 1024 × 1024 characters per string, and 4194304 is 4 × 1024 ×
                // 1024 array items.
                var quotas = new XmlDictionaryReaderQuotas
                {
                    MaxStringContentLength = 10485760,
                    MaxDepth = 1024,
                    MaxArrayLength = 4194304
                };
                reader =
                 XmlDictionaryReader.CreateTextReader(fs, quotas);

                var ser = new DataContractSerializer(typeof(ProjectSettings));

                CurrentProjectSetting = (ProjectSettings)ser.ReadObject(reader);
                reader.Close();
                reader = null;
                fs.Close();
                fs.Dispose();

                // The path is recorded only after ReadObject succeeds; a failed read leaves the
                // previous path.
                _sSettingsPath = sProjectFile;

                if (_projectSettingsStarted != null)
                {
                    // Redundant send runs before the started handlers, and both are skipped when
                    // no started handler is registered.
                    CurrentProjectSetting.SendToRedundant(null);
                    _projectSettingsStarted();
                }

                if (CurrentProjectSetting != null)
                {
                    // Copies the kernel minimum version from the loaded settings into the shared
                    // Version setting.
                    ConfigSuite.Configuration.Version.PhiSuiteOldVersion = CurrentProjectSetting.KernelMinVerion;

                    CurrentProjectSetting.LocalTimeZone = TimeZoneInfo.Local;

                    if (Port != null)
                    {
                        // The gRPC server port is overwritten only when Port has a value.
                        ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = (int)Port;
                    }
                }
            }
            catch (SerializationException)
            {
                // Earlier settings stay current and the method still returns true when a reload
                // fails to deserialize.
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleans up when an exception skipped the explicit close; on success reader is
                // already null, and disposing fs again has no effect.
                if (reader != null)
                    reader.Close();
                if (fs != null)
                    fs.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Returns false, and skips ScalingModifier, when the Resolution conversion reports false.
        /// Otherwise it converts ScalingModifier too and returns true whatever that call reports.
        /// </summary>
        private static bool XmlConverter(ref string c)
        {
            if (!ConvertSizeElement("Resolution", ref c)) 
            {
                return false;
            }
            
            ConvertSizeElement("ScalingModifier", ref c);
            
            return true;
        }
    }
}
