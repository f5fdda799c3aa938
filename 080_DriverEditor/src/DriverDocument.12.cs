#region

using System.Runtime.CompilerServices;

using Editors;

using Kernel;
using Kernel.Controller;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Objects.Actions;
using Kernel.Objects.Members;

using Newtonsoft.Json;

using DriverEditor.Objects.Properties;
using DriverEditor.Query;

using DriverEditor.Controller;
using DriverEditor.Objects.Driver;
using System;
using DriverEditor.Query.QueryMemberObjects;
using Kernel.Classes;

#endregion

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {

        /// <summary>
        /// Delegate para a função de preenchimento da tela com os valores dos objetos do drive de comunicação <see cref="DriverDocument"/>.
        /// </summary>
        /// <param name="doc"></param>
        public delegate void FillView(DriverDocument doc);
    }


}
