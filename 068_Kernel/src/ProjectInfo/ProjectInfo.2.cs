/*
 * Keeps a project's name, identifier and version and moves them to and from an XML file through
 * the data-contract serializer. Save refreshes the name from Paths.ProjectFile, may raise the
 * version, and writes ProjectInfo.proj in a ProjectInfo folder under the directory of
 * Paths.Project; Open copies the three values in from a file. Both only log exceptions at
 * critical-error severity, so callers get no failure signal.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.ProjectInfo
{
    [DataContract(
    Name = "ProjectInfo",
    Namespace = "Kernel.ProjectInfo")]
    public class ProjectInfo : IProjectInfo
    {
        public static ProjectInfo Info;

        /// <summary>
        /// Only these three private fields are serialized, written in the order and under the
        /// element names given in their attributes.
        /// </summary>
        [DataMember(Name = "ProjectName", Order = 1)]
        string name;

        [DataMember(Name = "ProjectID", Order = 2)]
        Guid id;

        [DataMember(Name = "ProjectVersion", Order = 3)]
        int version;

        public string ProjectName { get { return name; } }
        public Guid ProjectID { get { return id; } }
        public int ProjectVersion { get { return version; } }

        public bool CanSwitchOver
        {
            get
            {
                // Switching over is allowed only when a default main server is configured and
                // equals the local address; an empty or missing setting gives false.
                if(!string.IsNullOrEmpty(ProjectSettingsHandler.DefaultMainServer))
                    return NetworkHelper.LocalIPAddress.Equals(ProjectSettingsHandler.DefaultMainServer);
                else
                    return false;
            }
        }

        public ProjectInfo()
        {
            name = "ProjetoQUAMELINSmartView";
            // The name ends up as Paths.ProjectFile, and each new instance gets a fresh random
            // identifier with version zero.
            name = Paths.ProjectFile;
            id = Guid.NewGuid();
            version = 0;
        }
        
        public ProjectInfo(string id, string name, int version)
        {
            this.name = "ProjetoQUAMELINSmartView";
            this.version = version;
            this.name = name;
            // The id string must be in a format Guid accepts; a null or malformed value makes the
            // constructor throw.
            this.id = new Guid(id);
        }

        public void Save(bool incrementVersion = true)
        {
            try
            {
                name = Paths.ProjectFile;
                var path = Path.GetDirectoryName(Paths.Project);
                if (!(Directory.Exists(path)))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + Path.DirectorySeparatorChar + "ProjectInfo";
                if (!(Directory.Exists(path)))
                {
                    Directory.CreateDirectory(path);
                }
                // The version rises before the file is opened, so an in-memory version of 3 is
                // saved as 4, and a failed write still leaves the raised value in memory.
                if (incrementVersion)
                    version++;
                FileStream fStream = new FileStream(path + Path.DirectorySeparatorChar + "ProjectInfo.proj", FileMode.Create);
                try
                {
                    XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(fStream);

                    var cSerialize = new DataContractSerializer(this.GetType());
                    cSerialize.WriteObject(writer, this); 

                    writer.Close();
                    writer = null;
                    fStream.Close();
                    fStream.Dispose();
                }
                finally
                {
                    fStream.Dispose();
                }
            }
            catch (Exception ex)
            {
                var msg = new MessageData(string.Format("Um erro occoreu ao tentar salvar o projeto: {0}", ex.Message), ex, "");
                Logger.Log(LogLevel.MessageSeverity.CriticalError, msg);
            }
        }

        /// <summary>
        /// A missing or unreadable file is logged and the current fields are left unchanged.
        /// </summary>
        public void Open(string path)
        {
            XmlDictionaryReader reader = null;
            Stream stream = null;
            try
            {
                stream = Paths.GetStream(path, FileMode.Open);
                var quotas = new XmlDictionaryReaderQuotas();
                // Quotas cap string content at 1 MiB, arrays at 4194304 elements and nesting at
                // 1024 levels; larger input fails the read and is logged.
                quotas.MaxStringContentLength = 1024 * 1024;
                quotas.MaxArrayLength = 4194304;
                quotas.MaxDepth = 1024;
                reader = XmlDictionaryReader.CreateTextReader(stream, quotas);
                var cSerialize = new DataContractSerializer(this.GetType());
                var pInfo = cSerialize.ReadObject(reader) as ProjectInfo;
                reader.Close();
                reader = null;
                stream.Close();
                stream.Dispose();
                stream = null;
                // If the file holds another type, the cast yields null and this line throws, which
                // the catch logs like any other read error.
                id = pInfo.ProjectID;
                name = pInfo.ProjectName;
                version = pInfo.ProjectVersion;
            }   
            catch (Exception ex)
            {
                var msg = new MessageData(string.Format("Um erro occoreu ao tentar abrir o projeto {0}: {1}", Paths.GetNameFromPath(path), ex.Message), ex, "");
                Logger.Log(LogLevel.MessageSeverity.CriticalError, msg);
            }
            finally
            {
                // On the success path both were already closed and set to null, so this block only
                // acts after an exception.
                if (reader != null)
                {
                    if (reader.ReadState != ReadState.Closed)
                    {
                        reader.Close();
                        reader = null;
                    }
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
            }
        }

        public void Close()
        {
            // Paths.Project is shared state that Save uses to find its folder, so it is cleared
            // here along with the name.
            name = "";
            Paths.Project = "";
        }
    }
}
