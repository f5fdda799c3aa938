/*
 * Keeps the one shared project-settings object, CurrentProjectSetting, in step with a settings
 * file on disk. It reads that object from an XML stream with DataContractSerializer and writes it
 * back to the path kept in _sSettingsPath. Loading or creating settings must come first, because
 * that is what sets the path the save methods write to. The _projectSettingsStarted callback is
 * raised after a load and after a save that asks for a reload. The same object supplies the next
 * free user and profile ids.
 */
namespace ConfigSuite.ProjectSettings
{
    using System;
    using ConfigSuite.Configuration;
    using ConfigSuite.Security;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using Version = ConfigSuite.Configuration.Version;
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Rewrites one size element in raw XML text as two sibling elements: the first child's
        /// value becomes the Height and the last child's value the Width. For example, elementName
        /// "Size" and "&lt;Size
        /// xmlns=...&gt;&lt;a&gt;10&lt;/a&gt;&lt;b&gt;20&lt;/b&gt;&lt;/Size&gt;" become
        /// "&lt;SizeHeight&gt;10&lt;/SizeHeight&gt;&lt;SizeWidth&gt;20&lt;/SizeWidth&gt;". Returns
        /// true only when xml was changed.
        /// </summary>
        private static bool ConvertSizeElement(object elementName, ref string xml)
        {
            int startIndex;
            int endIndex;
            string prefix = default(string),
            suffix = default(string),
            width = default(string);
            XElement lastElement = default(XElement);
            string height = default(string);
            // Only an opening tag that carries an xmlns attribute is matched.
            startIndex = xml.IndexOf("<" + ((string)elementName) + " xmlns");
            if (startIndex < 0)
            {
                return false;
            }
            // Any parse or substring failure is swallowed, leaving xml unchanged and returning
            // false.
            try
            {
                endIndex = xml.IndexOf("</" + ((string)elementName) + ">") + ("</" + ((string)elementName) + ">").Length;
                if (endIndex >= 0)
                {
                    prefix = xml.Substring(0, startIndex);
                    suffix = xml.Substring(endIndex);
                    XElement element = XElement.Parse(xml.Substring(startIndex, endIndex - startIndex));
                    height = "";
                    width = "";
                    if (element.FirstNode is XElement)
                    {
                        height = (element.FirstNode as XElement).Value;
                    }
                    lastElement = element.LastNode as XElement;
                    if (lastElement != null)
                    {
                        width = lastElement.Value;
                    }
                    // Both values must be non-empty. With a single child, the first and last nodes
                    // are the same element, so Height and Width get the same value.
                    if (!string.IsNullOrEmpty(height) &&
                    !string.IsNullOrEmpty(width))
                    {
                        xml = string.Format("{0}<{1}Height>{2}</{1}Height><{1}Width>{3}</{1}Width>{4}", prefix, elementName, height, width, suffix);
                        return true;
                    }
                }
            }

            catch
            {
            }

            return false;

        }
        /// <summary>
        /// If reading fails, the exception is swallowed, so the previous CurrentProjectSetting, the
        /// path and the callback all stay as they were.
        /// </summary>
        public static void initProjectSettings(string sProjectFile, Stream file)
        {
            XmlDictionaryReader reader = null;
            try
            {
                reader = XmlDictionaryReader.CreateTextReader(file, new XmlDictionaryReaderQuotas());
                CurrentProjectSetting = ((ProjectSettings)(new DataContractSerializer(typeof(ProjectSettings)).ReadObject(reader)));
                // The reader and stream are nulled after closing so the finally block does not
                // close them a second time. The finally block is still what releases them when
                // ReadObject throws.
                reader.Close();
                reader = null;
                file.Close();
                file.Dispose();
                file = null;
                _sSettingsPath = sProjectFile;
                if (_projectSettingsStarted != null)
                {
                    _projectSettingsStarted();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (file != null)
                {
                    file.Dispose();
                }
            }

        }

        /// <summary>
        /// The callback is cleared before the first save, so creating new settings never raises it.
        /// Clearing VersionError lets that save stamp the suite version.
        /// </summary>
        public static void newProjectSettings(string sProjectFile)
        {
            CurrentProjectSetting = new ProjectSettings();
            _sSettingsPath = sProjectFile;
            _projectSettingsStarted = null;
            Version.VersionError = false;
            saveProjectSettings();

        }

        public static void saveProjectSettings()
        {
            // This overload always asks for a reload, but does nothing while SaveProjectDisabled
            // is set.
            if (!SaveProjectDisabled)
            {
                saveProjectSettings(true);
            }
        }

        public static void saveProjectSettings(bool reload)
        {
            FileStream stream = null;
            XmlDictionaryWriter writer = default(XmlDictionaryWriter);
            try
            {
                // Nothing is written when Version.Checklargerversion returns true for
                // PHISuiteVersion.
                if (!Version.Checklargerversion(PHISuiteVersion))
                {
                    // Set before any write and cleared in the finally block, so it is reset even when
                    // the save fails.
                    SameProcessSaving = true;
                    if (!Version.VersionError)
                    {
                        CurrentProjectSetting.SetSuiteVersion(Version.PhiSuiteVersion);
                    }

                    // The hash is regenerated only when ValidateHashCode reports true.
                    if (ValidateHashCode())
                    {
                        RegenerateHashCode();
                    }

                    // FileMode.Create truncates any existing file at _sSettingsPath before the new
                    // XML is written.
                    stream = new FileStream(_sSettingsPath, FileMode.Create);
                    writer = XmlDictionaryWriter.CreateTextWriter(stream);
                    new DataContractSerializer(typeof(ProjectSettings)).WriteObject(writer, CurrentProjectSetting);
                    writer.Close();
                    writer = null;
                    stream.Close();
                    stream.Dispose();
                    // Changed is cleared only after a successful write. If the write throws, the
                    // exception is swallowed and Changed keeps its value.
                    CurrentProjectSetting.Changed = false;

                    if (CurrentProjectSetting != null && CurrentProjectSetting.IsAppRedundant)
                    {
                        // The delegate is copied to a local before the null check, so the value
                        // that was tested is the one that gets invoked.
                        SendToRedundantHandler handler = _sendToRedundant;
                        if (handler != null)
                        {
                            handler();
                        }
                    }

                    if (reload)
                    {
                        if (_projectSettingsStarted != null)
                        {
                            _projectSettingsStarted();
                        }
                    }

                }

            }

            catch (Exception)
            {
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (stream != null)
                {
                    stream.Dispose();
                }
                SameProcessSaving = false;
            }

        }

        /// <summary>
        /// Returns one more than the largest user id. For ids 3 and 7 it returns 8. It returns 0
        /// when there are no settings or no users. If every id is 0 or below, it returns 1, because
        /// maxId starts at 0.
        /// </summary>
        internal static long GetNextUserId()
        {
            IEnumerator<User> enumerator = default(IEnumerator<User>);
            long maxId;
            User user;
            try
            {
                if ((CurrentProjectSetting != null) &&
                (CurrentProjectSetting.Users.Count > 0))
                {
                    maxId = 0;
                    enumerator = CurrentProjectSetting.Users.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        user = enumerator.Current;
                        if (user.Id > maxId)
                        {
                            maxId = user.Id;
                        }

                    }

                    return maxId + 1;
                }


                return 0;

            }

            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }

            }

        }

        /// <summary>
        /// Works the same way as GetNextUserId, but over UserProfiles. The null check comes first
        /// so Count is never read on missing settings.
        /// </summary>
        internal static long GetNextProfileId()
        {
            IEnumerator<Profile> enumerator = default(IEnumerator<Profile>);
            Profile profile;
            long maxId;
            try
            {
                if (CurrentProjectSetting == null)
                {
                    return 0;
                }

                if (CurrentProjectSetting.UserProfiles.Count > 0)
                {
                    maxId = 0;
                    enumerator = CurrentProjectSetting.UserProfiles.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        profile = enumerator.Current;
                        if (profile.Id > maxId)
                        {
                            maxId = profile.Id;
                        }

                    }

                    return maxId + 1;
                }


                return 0;

            }

            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }

            }

        }

        public static void CloseProjectSettings(bool saveProject)
        {
            // The callback is cleared before any save, so closing never raises it.
            _projectSettingsStarted = null;

            if (CurrentProjectSetting != null)
            {
                if (saveProject)
                {
                    saveProjectSettings();
                }

                // The settings are dropped whether or not they were saved.
                CurrentProjectSetting = null;
            }

        }

        /// <summary>
        /// Hashes the UTF-8 bytes of text with the given HashAlgorithm and returns them as
        /// lowercase hex, two characters per byte. For example, byte 10 becomes "0a", so a 32-byte
        /// hash gives a 64-character string.
        /// </summary>
        private static string GetHashString(object algorithm, object text)
        {
            StringBuilder builder; builder = new StringBuilder();
            int index;
            byte[] hash;
            hash = ((HashAlgorithm)algorithm).ComputeHash(Encoding.UTF8.GetBytes(((string)text)));
            for (index = 0; index < hash.Length; index++)
            {
                builder.Append(hash[index].ToString("x2"));
            }

            return builder.ToString();
        }
    }
}
