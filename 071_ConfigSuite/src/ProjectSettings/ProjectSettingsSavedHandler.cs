/*
 * Declares a void callback type taking one string, the project settings path.
 */
namespace ConfigSuite.ProjectSettings
{
    public delegate void ProjectSettingsSavedHandler(string projectSettingsPath);

}
