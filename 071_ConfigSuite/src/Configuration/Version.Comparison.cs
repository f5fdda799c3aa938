using System.Collections.Generic;

namespace ConfigSuite.Configuration;

public class Version
{
    //Update this version when release a new version of Web Platform Designer
    public static readonly string PhiSuiteVersion = "4.1.5.0";

    public static string PhiSuiteOldVersion = "";

    public static bool MigrationConfirmed = false;

    public static bool VersionError = false;

    public static bool MigratingProject = false;

    /// <summary>
    /// Returns 0 if the same version
    /// Returns 1 if <paramref name="sAssemblyVersion"/> is lower version than PhiSuiteOldVersion
    /// Returns -1 if <paramref name="sAssemblyVersion"/> is greater version than PhiSuiteOldVersion
    /// </summary>
    /// <param name="sAssemblyVersion">Assembly version of WPD.</param>
    /// <returns>-1 or 0 or 1</returns>
    public static int CompareVersion(string sAssemblyVersion)
    {
        // An unknown old version ranks below any real assembly version, so the comparison comes
        // out negative.
        if (string.IsNullOrEmpty(PhiSuiteOldVersion))
        {
            PhiSuiteOldVersion = "0.0.0.0";
        }
        System.Version assVersion = new System.Version(sAssemblyVersion);

        return new System.Version(treatBetaVersion(GetPhiSuiteOldVersion())).CompareTo(assVersion);
    }

    /// <summary>
    /// Returns 0 if the same version
    /// Returns 1 if <paramref name="sProjectVersion"/> is lower version than PhiSuiteVersion
    /// Returns -1 if <paramref name="sProjectVersion"/> is greater version than PhiSuiteVersion
    /// </summary>
    /// <param name="sProjectVersion">Version of project.</param>
    /// <returns>-1 or 0 or 1</returns>
    public static int CompareProjectVersion(string sProjectVersion)
    {
        // PhiSuiteVersion is a readonly field set to a non-empty literal, so this branch is the
        // one taken and the -1 fallback is not reached.
        if (!string.IsNullOrEmpty(PhiSuiteVersion))
        {
            System.Version projectVersion = new System.Version(sProjectVersion);
            return new System.Version(treatBetaVersion(PhiSuiteVersion)).CompareTo(projectVersion);
        }
        return -1;
    }

    public static string GetPhiSuiteOldVersion()
    {
        while (PhiSuiteOldVersion.Split('.').Length < 4)
        {
            PhiSuiteOldVersion = PhiSuiteOldVersion + ".0";
        }

        if (PhiSuiteOldVersion.StartsWith("b"))
        {
            return PhiSuiteOldVersion.Substring(1);
        }
        else if (PhiSuiteOldVersion.StartsWith("v"))
        {
            return PhiSuiteOldVersion.Substring(1);
        }
        else if (PhiSuiteOldVersion.StartsWith("t"))
        {
            System.Version versionPhiSuiteOldVersion = new System.Version(PhiSuiteOldVersion.Substring(1));
            if (versionPhiSuiteOldVersion.Major > 0)
            {
                return (BuildVersion(versionPhiSuiteOldVersion.Major - 1, versionPhiSuiteOldVersion.Minor + 100,
                    versionPhiSuiteOldVersion.Build, versionPhiSuiteOldVersion.Revision < 0 ? 0 : versionPhiSuiteOldVersion.Revision));
            }
            else if (versionPhiSuiteOldVersion.Minor > 0)
            {
                return (BuildVersion(versionPhiSuiteOldVersion.Major, versionPhiSuiteOldVersion.Minor - 1,
                    versionPhiSuiteOldVersion.Build + 100, versionPhiSuiteOldVersion.Revision < 0 ? 0 : versionPhiSuiteOldVersion.Revision));
            }
            else if (versionPhiSuiteOldVersion.Build > 0)
            {
                return (BuildVersion(versionPhiSuiteOldVersion.Major, versionPhiSuiteOldVersion.Minor,
                    versionPhiSuiteOldVersion.Build - 1, versionPhiSuiteOldVersion.Revision + 100));
            }
        }

        return (PhiSuiteOldVersion);
    }

    /// <summary>
    /// Returns version as a string based on the given variables
    /// </summary>
    private static string BuildVersion(int major, int minor, int build, int revision)
        => major + "." + minor + "." + build + "." + revision;

    public bool CanImportFile(string fileVersion)
    {
        string wpdVersion = treatBetaVersion(PhiSuiteVersion);
        fileVersion = treatBetaVersion(fileVersion);

        System.Version fileVer = new System.Version(fileVersion);
        System.Version wpdVer = new System.Version(wpdVersion);

        if (fileVer.Major <= wpdVer.Major)
        {
            return (true);
        }
        return false;
    }

    public static string treatBetaVersion(string version)
    {
        if (version.Contains("-beta"))
        {
            if (version.StartsWith("4.0.1-beta"))
            {
                version = "4.0.0" + version.Substring(version.LastIndexOf("."));
            }
            else if (version.StartsWith("4.0.1.1-beta"))
            {
                version = "4.0.1.0";
            }
            else if (version.StartsWith("4.0.1.2-beta"))
            {
                version = "4.0.1.1";
            }
            else if (version.StartsWith("4.0.2-beta"))
            {
                version = "4.0.1.4";
            }
            else if (version.StartsWith("4.0.2.3-beta"))
            {
                version = "4.0.2.2";
            }
            else if (version.StartsWith("4.0.4.0-beta.4"))
            {
                version = "4.0.4.0";
            }
            else if (version.StartsWith("4.0.4.0-beta.5"))
            {
                version = "4.0.4.0";
            }
            else if (version.StartsWith("4.0.4.0-beta.6"))
            {
                version = "4.0.4.0";
            }
            else if (version.StartsWith("4.0.4.0-beta."))
            {
                int revision = 0;
                if (!int.TryParse(version.Substring(version.LastIndexOf(".") + 1), out revision))
                {
                    revision = 0;
                }
                version = "4.0.2." + (revision + 100); // Converting 4.0.4.0-beta.7 to 4.0.2.107
            }
            else if (version.StartsWith("4.0.4.0-beta"))
            {
                version = "4.0.4.0";
            }
            else if (version.StartsWith("4.1.0.0-beta"))
            {
                if (version.Equals("4.1.0.0-beta.3"))
                {
                    version = "4.1.0.0";
                }
                else
                {
                    version = "4.0.4.1";
                }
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
            else if (version.Equals("4.1.4.1-beta.0"))
            {
                version = "4.1.4.0";
            }
        }
        else if (version.Contains("-fr"))
        {
            if (version.StartsWith("4.0.2.5-fr"))
            {
                version = "4.0.2.5";
            }
        }
        else if (version.Contains("4.0.4.0-RC"))
        {
            version = "4.0.4.0";
        }

        int indexOf = version.IndexOf("-");
        if (indexOf >= 0)
        {
            version = version.Substring(0, indexOf);
        }
        return version;
    }

    public static bool CheckVersionProjectSettings()
    {
        // Returns true when the running assembly's file version is newer than the stored old
        // version; that file version is passed as is, without treatBetaVersion.
        return CompareVersion(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion)<0;
    }

    public static void UpgradeVersionProjectSettings(List<string> logs)
    {
        if (CompareVersion("4.0.2.100") < 0 && ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettings.ProjectSettingsHandler.WebPort == 80)
        {
            ProjectSettings.ProjectSettingsHandler.WebPort = SmartViewPorts.WebPort;
            // The log line is the localized migration message formatted with the new port number.
            string sLog = string.Format(Internationalization.StringTable.Migrate_WebPort, SmartViewPorts.WebPort);
            logs.Add(sLog);
        }
    }

    /// <summary>
    /// Returns true only when the project version is strictly newer than this tool; an empty
    /// string, or one that System.Version cannot parse after normalization, gives false.
    /// </summary>
    public static bool Checklargerversion(string projectVersion)
    {
        try
        {
            if(string.IsNullOrEmpty(projectVersion))
            {
                return false;
            }
            projectVersion = treatBetaVersion(projectVersion);
            string wpdVersion;

            wpdVersion = treatBetaVersion(PhiSuiteVersion);

            System.Version fileVer = new System.Version(projectVersion);
            System.Version wpdVer = new System.Version(wpdVersion);
            if (fileVer.CompareTo(wpdVer) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch
        {
            return false;//if an exception is thrown it means we were not able to compare the versions.
        }
    }
}
