/*
 * Describes the open project by name, Guid and version, and saves or loads those three values as
 * XML through the data contract serializer. Save writes ProjectInfo.proj into a ProjectInfo
 * subfolder of the folder holding the project path, and by default raises the version first. Open
 * reads such a file and copies its values into this instance. Both log errors instead of throwing.
 * Info is a static slot shared across the program. Close clears the shared project path as well as
 * the name.
 */
using Kernel.Helpers;
using Kernel.Messages;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;

namespace Kernel.ProjectInfo
{
    [DataContract(Name = "ProjectInfo", Namespace = "Kernel.ProjectInfo")]
    public class ProjectInfo : IProjectInfo
    {
        [DataMember(Name = "ProjectName", Order = 1)]
        private string m_sProjectName = "ProjetoQUAMELINSmartView";
        [DataMember(Name = "ProjectID", Order = 2)]
        private System.Guid m_sProjectID;
        [DataMember(Name = "ProjectVersion", Order = 3)]
        private int m_iProjectVersion;

        public string ProjectName { get { return m_sProjectName; } }
        public System.Guid ProjectID { get { return m_sProjectID; }  }
        public int ProjectVersion { get { return m_iProjectVersion; } }

        /// <summary>
        /// True only when a default main server is configured and it equals this machine's local IP
        /// address.
        /// </summary>
        public bool CanSwitchOver
        {
            get
            {
                if (String.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultMainServer))
                    return false;
                else
                    return NetworkHelper.LocalIPAddress.Equals(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultMainServer);
            }
        }

        /// <summary>
        /// Null until other code assigns it.
        /// </summary>
        public static ProjectInfo Info = null;

        /// <summary>
        /// The name ends up as Paths.ProjectFile, and every instance built this way gets a fresh
        /// random Guid and version 0.
        /// </summary>
        public ProjectInfo()
        {
            m_sProjectName = "ProjetoQUAMELINSmartView";
            m_sProjectID = Guid.NewGuid();
            m_iProjectVersion = 0;
            m_sProjectName = Paths.ProjectFile;
        }

        public ProjectInfo(string id, string name, int version)
        {
            m_sProjectName = "ProjetoQUAMELINSmartView";
            // Throws if id is null or not a valid Guid string.
            m_sProjectID = new Guid(id);
            m_iProjectVersion = version;
            m_sProjectName = name;
        }

        public void Save(bool incrementVersion = true)
        {
            try
            {
                // The saved name always follows the current project file, not the value held
                // before.
                m_sProjectName = Paths.ProjectFile;
                string folderPath = Path.GetDirectoryName(Paths.Project);
                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);
                folderPath += Path.DirectorySeparatorChar + "ProjectInfo";
                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);
                // Raised before writing, so the file holds the new number (3 becomes 4); if the
                // write then fails, the raised value stays in memory.
                if (incrementVersion)
                    m_iProjectVersion++;
                // FileMode.Create replaces any existing ProjectInfo.proj.
                using (FileStream fs = new FileStream(folderPath + Path.DirectorySeparatorChar + "ProjectInfo.proj", FileMode.Create))
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(fs))
                {
                    DataContractSerializer ser = new DataContractSerializer(this.GetType());
                    ser.WriteObject(writer, this);
                    writer.Close();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception e)
            {
                MessageData msg = new MessageData(String.Format("Um erro occoreu ao tentar salvar o projeto: {0}", e.Message), e, "");
                // The caller gets no sign of failure; the error only reaches the log.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERR, msg);
            }        
        }

        public void Open(string path)
        {
            XmlDictionaryReader reader = null;
            Stream fs = null;
            try
            {
                fs = Paths.GetStream(path, FileMode.Open);
                // Caps string content at 1048576 characters, arrays at 4194304 elements and
                // nesting depth at 1024.
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxStringContentLength = 1048576;
                quotas.MaxArrayLength = (1024 * 4096);
                quotas.MaxDepth = 1024;
                reader = XmlDictionaryReader.CreateTextReader(fs, quotas);
                DataContractSerializer ser = new DataContractSerializer(this.GetType());
                // If the root is not a ProjectInfo, pi is null, the copy below throws, and the
                // catch logs it.
                ProjectInfo pi = ser.ReadObject(reader) as ProjectInfo;
                reader.Close();
                reader = null;
                fs.Close();
                fs.Dispose();
                fs = null;
                // Fields are copied only after a full read, so any failure leaves the previous
                // values in place.
                m_sProjectName = pi.ProjectName;
                m_sProjectID = pi.ProjectID;
                m_iProjectVersion = pi.ProjectVersion;
            }
            catch (Exception e)
            {
                MessageData msg = new MessageData(String.Format("Um erro occoreu ao tentar abrir o projeto {0}: {1}", Paths.GetNameFromPath(path), e.Message), e, "");
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERR, msg);
            }
            finally
            {
                // Releases the reader and stream when an exception skipped the explicit closes
                // above.
                if (reader != null && reader.ReadState != System.Xml.ReadState.Closed)
                    reader.Close();
                reader = null;

                if (fs != null)
                    fs.Dispose();
                fs = null;
            }
        }

        public void Close()
        {
            // Clears the shared project path so other code sees no open project; ID and version
            // are kept.
            Paths.Project = "";
            m_sProjectName = "";
        }
    }
}
