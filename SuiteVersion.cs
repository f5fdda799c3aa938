// The product's version (ConfigSuite.Configuration.Version.PhiSuiteVersion) on every assembly of the product: the
// editors' CheckVersion and the migrator compare a project's version with the assembly's file version.
[assembly: System.Reflection.AssemblyVersion("4.1.5.0")]
[assembly: System.Reflection.AssemblyFileVersion("4.1.5.0")]
