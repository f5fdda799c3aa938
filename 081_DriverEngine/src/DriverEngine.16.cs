/*
 * Holds part of the engine's private state: lists of type strings and tag managers kept per driver
 * document, plus external DLL entries keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Kernel;
using Kernel.Messages;
using System.IO;
using Kernel.Tag;
using ConfigSuite.DriversInfo;
using Kernel.Engine;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using DriverEditor;
using ConfigSuite.MainSettings;
using ConfigSuite.Drivers;
using System.Collections.Concurrent;
using Kernel.Tag.DataTypes;
using System.Linq.Expressions;
using ConfigSuite.Engines;
using Editors;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.ProjectSettings.DriverExternDlls;
using Kernel.Authentication;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Private Fields

        /// <summary>
        /// Each driver document maps to its own list of type strings, so entries for one document
        /// stay apart from those of another.
        /// </summary>
        private Dictionary<DriverDocument, List<ITypeString>> typeStringsByDocument;

        /// <summary>
        /// A document can own several tag managers, which are kept together in one list under that
        /// document's key.
        /// </summary>
        private Dictionary<DriverDocument, List<TagManager>> documentTagManagers;

        /// <summary>
        /// Exists when Driver need to comunicate with an external dll
        /// </summary>
        private Dictionary<string, DriverExternDll> externDlls;

        #endregion
    }
}
