/*
 * Declares a void callback type that takes no arguments at all.
 */
namespace ConfigSuite.ProjectSettings
{
    public delegate void ProjectSettingsStartedHandler();

}
