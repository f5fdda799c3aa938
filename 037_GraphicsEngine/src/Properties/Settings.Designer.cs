namespace GraphicsEngine.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.2.0.0")]
internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance;

    /// <summary>
    ///  The static default instance.
    /// </summary>
    public static Settings Default => defaultInstance;

    static Settings() => defaultInstance = (Settings)Synchronized(new Settings());

    /// <summary>
    ///  The default constructor.
    /// </summary>
    public Settings() { }
}
