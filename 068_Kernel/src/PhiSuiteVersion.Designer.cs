using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace Kernel;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.2.0.0")]
internal sealed class PhiSuiteVersion : ApplicationSettingsBase
{
	private static PhiSuiteVersion defaultInstance;

	public static PhiSuiteVersion Default => defaultInstance;

	[ApplicationScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("0.5.1")]
	public string SuiteVersion => (string)((SettingsBase)this)["SuiteVersion"];

	public PhiSuiteVersion()
	{
	}

	static PhiSuiteVersion()
	{
		defaultInstance = (PhiSuiteVersion)SettingsBase.Synchronized(new PhiSuiteVersion());
	}
}
