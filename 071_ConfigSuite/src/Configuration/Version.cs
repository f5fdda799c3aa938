/*
 * Holds the application's version string and the version recorded by the previously used settings,
 * turns pre-release and suffixed version strings into plain four-part numbers, and compares them
 * with System.Version. CompareVersion, CheckVersionProjectSettings and
 * UpgradeVersionProjectSettings measure the stored old version against a given version.
 * CompareProjectVersion, CanImportFile and Checklargerversion measure the application's own
 * version. Every path runs through treatBetaVersion before parsing. The old-version field is
 * shared static state: CompareVersion and GetPhiSuiteOldVersion rewrite it in place, so reading it
 * through a comparison also changes it.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace ConfigSuite.Configuration
{
    /// <summary>
    /// Version de l'application
    /// </summary>
    public class Version
    {
        /// <summary>
        /// Version de PhiSuite sous forme 0.0.0.0
        /// </summary>
        public readonly static string PhiSuiteVersion = "5.0.0.1";

        /// <summary>
        /// Version de PhiSuite stored in the previous version return string like 0.0.0.0
        /// </summary>
        public static string PhiSuiteOldVersion = "";

        public static bool MigrationConfirmed = false;
        public static bool VersionError = false;
        public static bool MigratingProject = false;

        /// <summary>
        /// Compare une assemblyVersion (la plus haute est alors la plus récente)
        /// </summary>
        /// <param name="sAssemblyVersion"></param>
        /// <returns></returns>
        public static int CompareVersion(string sAssemblyVersion)
        {
            if (string.IsNullOrEmpty(PhiSuiteOldVersion))
            {
                PhiSuiteOldVersion = "0.0.0.0";
            }

            System.Version vGlobal;
            System.Version v;
            v = new System.Version(sAssemblyVersion);
            // The old version is padded and has its prefix handled before beta normalization. A
            // malformed string makes the System.Version constructor throw, and nothing here
            // catches it.
            vGlobal = new System.Version(treatBetaVersion(GetPhiSuiteOldVersion()));

            return vGlobal.CompareTo(v);
        }

        /// <summary>
        /// Compare la version de Project (la plus haute est alors la plus récente)
        /// </summary>
        /// <param name="sProjectVersion"></param>
        /// <returns></returns>
        public static int CompareProjectVersion(string sProjectVersion)
        {
            if (string.IsNullOrEmpty(PhiSuiteVersion))
            {
                return -1;
            }

            System.Version vGlobal;
            System.Version v;
            v = new System.Version(sProjectVersion);
            vGlobal = new System.Version(treatBetaVersion(PhiSuiteVersion));

            return vGlobal.CompareTo(v);
        }
        public static string GetPhiSuiteOldVersion()
        {
            System.Version v;
            while (PhiSuiteOldVersion.Split('.').Length < 4)
            {
                PhiSuiteOldVersion += ".0";
            }

            if (PhiSuiteOldVersion.StartsWith("b"))
            {
                return PhiSuiteOldVersion.Substring(1);
            }

            if (PhiSuiteOldVersion.StartsWith("v"))
            {
                return PhiSuiteOldVersion.Substring(1);
            }

            if (PhiSuiteOldVersion.StartsWith("t"))
            {
                v = new System.Version(PhiSuiteOldVersion.Substring(1));
                if (v.Major > 0)
                {
                    return String.Format("{0}.{1}.{2}.{3}", v.Major - 1, v.Minor + 100, v.Build, v.Revision < 0 ? 0 : v.Revision);
                }
                else if (v.Minor > 0)
                {
                    return String.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor - 1, v.Build + 100, v.Revision < 0 ? 0 : v.Revision);
                }
                else if (v.Build > 0)
                {
                    // Padding has made the revision at least zero, so adding 100 here needs no
                    // clamp.
                    return String.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build - 1, v.Revision + 100);
                }
            }
            return PhiSuiteOldVersion;
        }
        public bool CanImportFile(string fileVersion) {
            string phiSuiteVersion = treatBetaVersion(PhiSuiteVersion);
            fileVersion = treatBetaVersion(fileVersion);
            System.Version _fileVersion = new System.Version(fileVersion);
            System.Version _PhiSuiteVersion = new System.Version(phiSuiteVersion);
            return _fileVersion.Major <= _PhiSuiteVersion.Major ;
        }
        public static string treatBetaVersion(string version)
        {
            if (version.Contains("-beta"))
            {
                if (version.StartsWith("4.0.1-beta")) version = "4.0.0" + version.Substring(version.LastIndexOf("."));
                else if (version.StartsWith("4.0.1.1-beta")) version = "4.0.1.0";
                else if (version.StartsWith("4.0.1.2-beta")) version = "4.0.1.1";
                else if (version.StartsWith("4.0.2-beta")) version = "4.0.1.4";
                else if (version.StartsWith("4.0.2.3-beta")) version = "4.0.2.2";
                else if (version.StartsWith("4.0.4.0-beta.4")) version = "4.0.4.0";
                else if (version.StartsWith("4.0.4.0-beta.5")) version = "4.0.4.0";
                else if (version.StartsWith("4.0.4.0-beta.6")) version = "4.0.4.0";
                else if (version.StartsWith("4.0.4.0-beta."))
                {
                    if (!int.TryParse(version.Substring(version.LastIndexOf(".") + 1), out int i))
                    {
                        i = 0;
                    }
                    version = "4.0.2." + (i + 100).ToString();
                }
                else if (version.StartsWith("4.0.4.0-beta")) version = "4.0.4.0";
                else if (version.StartsWith("4.1.0.0-beta"))
                {
                    if (version == "4.1.0.0-beta.3") version = "4.1.0.0";
                    else version = "4.0.4.1";
                }
                else if (version.StartsWith("4.1.2.0-beta."))
                {
                    version = "4.1.1.100";
                }
                else if (version.StartsWith("4.1.3.0-beta"))
                {
                    if (version.Equals("4.1.3.0-beta.0"))
                    {
                        version = "4.1.2.50";
                    }
                    else
                    {
                        version = "4.1.3.0";
                    }
                }
                else if (version.StartsWith("4.1.4.0-beta"))
                {
                    if (version.Equals("4.1.4.0-beta.0"))
                    {
                        version = "4.1.3.0";
                    }
                }
                else if (version.StartsWith("4.1.4.1-beta"))
                {
                    if (version.Equals("4.1.4.1-beta.0"))
                    {
                        version = "4.1.4.0";
                    }
                }
                else if (version.StartsWith("5.0.0.0-beta.")) version = "4.1.6.0";
            }
            else if (version.Contains("-fr"))
            {
                if (version.StartsWith("4.0.2.5-fr")) version = "4.0.2.5";
            }
            else if (version.Contains("4.0.4.0-RC")) version = "4.0.4.0";

            if (version.Contains("-")) version = version.Substring(0, version.IndexOf("-"));

            return version;
        }
        /// <summary>
        /// Permet de savoir si les settings sont en phase réseau avec l'exécutable
        /// </summary>
        /// <returns>renvoie false si phase</returns>
        public static bool CheckVersionProjectSettings()
        {
            // Returns true when the stored old version is older than the file version of the
            // running assembly.
            string appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            return CompareVersion(appVersion) < 0;
        }
        public static void UpgradeVersionProjectSettings(List<string> logs)
        {
            // On change le port par défaut si 80 pour éviter le conflit avec VMware, vNetWorks et WslRelay
            if (CompareVersion("4.0.2.100") < 0 && ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.WebPort == 80)
            {
                ProjectSettingsHandler.WebPort = 9003;
                string msg = string.Format(StringTable.Migrate_WebPort, 9003);
                logs.Add(msg);
            }
        }

        /// <summary>
        /// Renvoie si la version du projet est + grande que la version de phiSuite
        /// </summary>
        /// <param name="projectVersion"></param>
        /// <returns></returns>
        public static bool Checklargerversion(string projectVersion) {
            // Any parse error is swallowed and reported as false, so a malformed project version
            // is never treated as newer.
            try {
                if (string.IsNullOrEmpty(projectVersion)) return false;

                projectVersion = treatBetaVersion(projectVersion);
                string phiSuiteVersion = treatBetaVersion(PhiSuiteVersion);

                System.Version projectV = new System.Version(projectVersion);
                System.Version phiSuiteV = new System.Version(phiSuiteVersion);
                return projectV.CompareTo(phiSuiteV) > 0;
            } catch { }
            return false;
        }
    }
}
