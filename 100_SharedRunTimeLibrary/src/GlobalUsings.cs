// Callers in this build (036 RunTimeManager.ExitAndEngineHandlers.cs, the linked WPFHelpers Events.cs) write RuntimeConfiguration.Program with
// `using ConfigSuite;` only, which does not import the nested namespace ConfigSuite.RuntimeConfiguration.
global using RuntimeConfiguration = ConfigSuite.RuntimeConfiguration;
