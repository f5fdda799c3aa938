/*
 * Tags a message reference with the runtime engine it came from, so a serialized EditorReference
 * can carry which subsystem produced it. GetEngineRuntimeReference reads the engine's name and
 * turns it into a RuntimeSource value on a new RuntimeReference. That reference is returned typed
 * as the EditorReference base, with the source kept on the derived object.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Engine;
using ConfigSuite.Internationalization;

namespace Kernel.Messages
{
    [DataContract(Name = "RuntimeReference", Namespace = "Kernel.Messages")]
    public class RuntimeReference : EditorReference
    {
        /// <summary>
        /// Starts as None, so a reference built without a recognized engine still serializes a
        /// defined source.
        /// </summary>
        RuntimeSource m_Source = RuntimeSource.None;

        /// <summary>
        /// The data contract member is on the property, so serialization reads and writes the
        /// source through this getter and setter.
        /// </summary>
        [DataMember(Name = "Source")]
        public RuntimeSource Source
        {
            get { return m_Source; }
            set { m_Source = value; }
        }

        public static EditorReference GetEngineRuntimeReference(IEngine engine)
        {
            RuntimeReference reference = new RuntimeReference();
            // A null engine is handled the same way as an engine with an empty name.
            string engineName = (engine != null) ? engine.EngineName : "";

            // A null engine or an empty name returns at once with Source left at None.
            if (string.IsNullOrEmpty(engineName)) return reference;

            // Each test is a separate exact, case-sensitive match with no else chain. The names
            // are distinct, so at most one of them assigns. Some engines accept two spellings,
            // e.g. "OPC HDA Client" and "OPCHDA Client" both give OPCHDA.
            if ((engineName.Equals("OPCHDA Client")) || (engineName.Equals("OPC HDA Client")))
                reference.Source = RuntimeSource.OPCHDA;
            if ((engineName.Equals("Graphics"))) reference.Source = RuntimeSource.Graphics;
            if ((engineName.Equals("Database"))) reference.Source = RuntimeSource.Database;
            if ((engineName.Equals("History"))) reference.Source = RuntimeSource.History;
            if ((engineName.Equals("Report"))) reference.Source = RuntimeSource.Reports;
            if ((engineName.Equals("Rule Based System"))||(engineName.Equals("RuleBasedSystem"))) reference.Source = RuntimeSource.RuleBasedSystemBasic;
            if ((engineName.Equals("Rule Based Advanced System")) || (engineName.Equals("RuleBasedAdvancedSystem"))) reference.Source = RuntimeSource.RuleBasedSystemAdvanced;
            if ((engineName.Equals("Alarms"))) reference.Source = RuntimeSource.Alarm;
            if ((engineName.Equals(@"PI"))) reference.Source = RuntimeSource.PI;
            if ((engineName.Equals(@"Driver"))) reference.Source = RuntimeSource.Driver;
            if ((engineName.Equals(@"VXL"))) reference.Source = RuntimeSource.VXL;
            if ((engineName.Equals(@"Trigger"))) reference.Source = RuntimeSource.Trigger;
            if ((engineName.Equals(@"Recipe"))) reference.Source = RuntimeSource.Recipe;
            if ((engineName.Equals(@"OPC UA Client"))) reference.Source = RuntimeSource.OPCUA_Client;
            if ((engineName.Equals(@"OPC UA Server"))) reference.Source = RuntimeSource.OPCUA_Server;
            if ((engineName.Equals(@"Tunneling"))) reference.Source = RuntimeSource.Tunneling;
            if ((engineName.Equals(@"Service"))) reference.Source = RuntimeSource.Service;
            if ((engineName.Equals(@"OPC Client")) || (engineName.Equals(@"OPCClient"))) reference.Source = RuntimeSource.OPC;
            if ((engineName.Equals(@"FunctionLibrary"))) reference.Source = RuntimeSource.FunctionLibrary;
            if ((engineName.Equals(@"System"))) reference.Source = RuntimeSource.System;

            // Any name not listed, such as "graphics" in lower case, leaves Source at None.
            return reference;
        }
    }
}
