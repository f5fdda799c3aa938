/*
 * Pairs a project with a master IP address and port, each replaceable through a property; nothing
 * here checks the address or the port range.
 */
namespace Kernel.ProjectInfo
{
    public class MasterInfo
    {
        ProjectInfo projInfo;

        string masterIP;

        int masterPort;

        public MasterInfo()
        {
            // Starts the address as an empty string rather than null, while the project stays null
            // and the port zero.
            masterIP = "";
        }

        public MasterInfo(ProjectInfo projectInfo, string masterIP, int masterPort)
        {
            projInfo = projectInfo;
            this.masterIP = masterIP;
            this.masterPort = masterPort;
        }

        public ProjectInfo ProjInfo
        {
            get { return projInfo; }
            set { projInfo = value; }
        }

        public string MasterIP
        {
            get { return masterIP; }
            set { masterIP = value; }
        }

        public int MasterPort
        {
            get { return masterPort; }
            set { masterPort = value; }
        }
    }
}
