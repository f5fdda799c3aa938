/*
 * Holds MethodInfo and PropertyInfo handles, along with instance objects, so other code can call
 * driver operations through reflection. This class only stores these values and does no loading or
 * invoking itself.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;

namespace DriverEngine
{
    public class DriverExternDll
    {
        #region PROPERTIES

        public Dictionary<string, object> ConfigurationInstance { get; set; }

        public object RuntimeInstance { get; set; }

        /// <summary>
        /// Keyed by document, so each document keeps its own item list, and lookups depend on
        /// DriverDocument equality.
        /// </summary>
        public Dictionary<DriverEditor.DriverDocument, List<object>> DriverItemsDic { get; set; }

        public MethodInfo GetErrorInfoMethod { get; set; }

        /// <summary>
        /// Despite its name this is a MethodInfo, so it is invoked rather than read as a flag.
        /// </summary>
        public MethodInfo IsConnected { get; set; }

        public MethodInfo ConnectMethod { get; set; }

        public MethodInfo DisconnectMethod { get; set; }

        public MethodInfo ReadMethod { get; set; }

        public MethodInfo WriteMethod { get; set; }

        public MethodInfo ReadWriteMethod { get; set; }

        public MethodInfo SubscribeMethod { get; set; }

        public MethodInfo InitializeAutoRead { get; set; }

        public MethodInfo FinalizeAutoRead { get; set; }

        public MethodInfo UpdateAutoRead { get; set; }

        /// <summary>
        /// This is a PropertyInfo, so it is read with GetValue rather than Invoke.
        /// </summary>
        public PropertyInfo ValuesProperty { get; set; }

        public MethodInfo GetStructureInfoMethod { get; set; }


        #endregion

        #region CONSTRUCTOR

        //Constructor
        public DriverExternDll()
        {
        }

        #endregion
    }
}
