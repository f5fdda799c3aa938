/*
 * Holds a project, a master address and a port as plain settable properties.
 */
using Kernel.Helpers;

namespace Kernel.ProjectInfo
{
    public class MasterInfo
    {
        private ProjectInfo m_sProjInfo;
        private string m_sMasterIP;
        private int m_iMasterPort;


        /// <summary>
        /// ProjInfo stays null and MasterPort stays 0 until set.
        /// </summary>
        public MasterInfo()
        {
            m_sMasterIP = "";
        }

        public MasterInfo(ProjectInfo projectInfo, string masterIP, int masterPort)
        {
            // Overwritten just below, so a null masterIP ends up null here.
            m_sMasterIP = "";
            m_sProjInfo = projectInfo;
            m_sMasterIP = masterIP;
            m_iMasterPort = masterPort;
        }

        public ProjectInfo ProjInfo { get => m_sProjInfo; set => m_sProjInfo = value; }
        public string MasterIP { get => m_sMasterIP; set => m_sMasterIP = value; }
        public int MasterPort { get => m_iMasterPort; set => m_iMasterPort = value; }
    }
}
