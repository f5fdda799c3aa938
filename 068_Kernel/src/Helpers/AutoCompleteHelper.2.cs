/*
 * Holds one shared, mutable static map from keys to facts for autocompletion.
 */
using ConfigSuite.VariableInterfaces;

namespace Kernel.Helpers;

public class AutoCompleteHelper
{
    public static Dictionary<string, IFact> AutoCompleteFacts = new Dictionary<string, IFact>();
}
