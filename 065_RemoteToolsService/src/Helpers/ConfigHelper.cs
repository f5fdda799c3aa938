/*
 * Holds the service settings in static fields: a port that defaults to the suite's RemoteTools
 * port, and a user and password that start empty. ReadConfigFile overwrites them from a JSON file
 * beside the executing assembly, so it must run before Port, User or Password are read for the
 * file's values to apply. GetUrls builds HTTPS addresses from the current Port, and a separate
 * check counts running processes that have the service's platform-specific name.
 */
#nullable enable
using System;

namespace RemoteToolsService.Helpers
{
    public class ConfigHelper
    {
        private static int _port = ConfigSuite.Configuration.SmartViewPorts.RemoteToolsPort;
        private static string _user = "";
        private static string _password = "";
        private static ConfigHelper? _instance; 
        public static int Port => _port;
        public static string User => _user;
        public static string Password => _password;

        public static void ReadConfigFile()
        {
            var ass = System.Reflection.Assembly.GetExecutingAssembly();
            if (ass != null)
            {
                // If no directory can be found, reading is skipped and the defaults stay.
                var exepath = System.IO.Path.GetDirectoryName(ass.Location) ?? "";
                if (!String.IsNullOrEmpty(exepath))
                {
                    var path = System.IO.Path.Combine(exepath, "RemoteToolsConfig.json");
                    if (System.IO.File.Exists(path))
                    {
                        // Read or parse errors are swallowed, and any fields assigned before the
                        // failure keep their new values.
                        try
                        {
                            var js = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(path));
                            if (js != null)
                            {
                                var port = js.GetValue("Port", StringComparison.CurrentCultureIgnoreCase);
                                // TryParse sets _port to 0 when it fails, so the default is put
                                // back; for example, "Port": "abc" gives 0 and then the default. A
                                // missing key leaves _port as it is.
                                if (port != null && int.TryParse(port.ToString(), out _port) == false)
                                {
                                    _port = ConfigSuite.Configuration.SmartViewPorts.RemoteToolsPort;
                                }
                                var user = js.GetValue("User", StringComparison.CurrentCultureIgnoreCase);
                                if (user != null) _user = user.ToString();
                                var password = js.GetValue("Password", StringComparison.CurrentCultureIgnoreCase);
                                if (password != null) _password = password.ToString();
                            }
                        }
                        catch { }
                        return;
                    }
                }
            }
        }

        public static string[] GetUrls()
        {
            var list = new System.Collections.Generic.List<string>();
            list.Add($"https://localhost:{Port}");//localhost Url.
            //以下加入本机 IPV4 地址，远程可直接使用该地址获取数据.
            var add = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            var ips = add.AddressList;
            // Only IPv4 addresses are added, so a host with one IPv4 address yields two URLs:
            // localhost and that address.
            for (int i = 0; i < ips.Length; i++)
            {
                var ip = ips[i];
                if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) continue;//If not IPV4, Continue.
                list.Add($"https://{ip}:{Port}"); //这里的http必须使用https，因为使用http时没有证书，客户端无法访问。
            }
            return list.ToArray();
        }

        /// <summary>
        /// 检查系统是否已经存在RemoteToolsService在运行
        /// </summary>
        public static bool HasOthersRemoteToolsServiceRunning()
        {
            string process_name;
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux)) process_name = "RemoteToolsServiceLnx";
            else process_name = "RemoteToolsService";
            var processes = System.Diagnostics.Process.GetProcessesByName(process_name);
            if (processes is not null)
            {
                // When this process runs under that name it is in the list itself, so more than
                // one match means another instance is running.
                return processes.Length > 1;
            }
            return false;
        }
    }
}
