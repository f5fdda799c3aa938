using System;
using System.Net.NetworkInformation;


namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        public static bool SystemIntegrityEnabled { 
            get
            {
                return CurrentProjectSetting?.getSystemIntegrityEnabled() ?? false;
            }
            set
            {
                if (CurrentProjectSetting == null)
                    return;

                if(CurrentProjectSetting.getSystemIntegrityEnabled() != value)
                {
                    CurrentProjectSetting.setSystemIntegrityEnabled(value) ;
                    saveProjectSettings();
                }
            }
        }

        public delegate void SendToRedundantHandler();

        public static void SaveConfigJs(string webPath)
        {
            var filename = webPath.Replace("\\", "/") + "/SVConfig.js";

            System.IO.StreamWriter sw = null;
            try
            {
                sw = new System.IO.StreamWriter(filename);

                var str = "var isHttps = " + IsHttps.ToString().ToLower() + ";\n";
                str += "var webPort = " + WebPort.ToString() + ";\n";
                sw.WriteLine(str);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sw != null)
                {
#if LINUX
                    sw.Close();
#else
                    sw.Dispose();
#endif
                    sw = null;
                }
            }
        }

    }
}
