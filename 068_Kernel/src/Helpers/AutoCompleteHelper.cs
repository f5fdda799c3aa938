/*
 * Holds one static dictionary from string keys to IFact values, shared process-wide.
 */
using System.Collections.Generic;

namespace Kernel.Helpers
{
    public class AutoCompleteHelper
    {
        public static Dictionary<string, IFact> AutoCompleteFacts = new Dictionary<string, IFact>();
    }
}
