/*
 * Declares a property type for a ZentaDexDocument that adds no members and relies wholly on what
 * GenericDocProperty inherits.
 */
using Editors;
using System.Runtime.CompilerServices;
using Editors;
using System.Windows;
using GridProperties;
using Editors;
using AvalonDock;
using ConfigSuite;
using ConfigSuite.AttributeHelper;
using HistoryEditor;

namespace ZentaDex.Objects.Properties;

[AttributeDisplayName("DisplayName_PHIFunctionLibDocument")]
public class PHIFunctionLibDocProperty : GenericDocProperty
{
    /// <summary>
    /// Passes the document straight to the base constructor and stores nothing itself.
    /// </summary>
    public PHIFunctionLibDocProperty(ZentaDexDocument doc)
        : base(doc)
    {
    }
}
