#pragma warning disable IDE0032 // Use auto property
#pragma warning disable CA1822
#pragma warning disable CA2211 // Non-constant fields should not be visible

/*------------------------------------------------------------------------
File: StructureHelper.cs

Description :
    A Helper class for SvDriver structure and offsets from the Driver's
    DescribeToString().json.
    
    The class object is a stateless object that return structure items based
    on the Driver's DescribeToString().json base on the description of
    a structure. And once the object DESTROYS everything is gone.
------------------------------------------------------------------------*/

using Newtonsoft.Json;

namespace SvDriverStructuresHelper
{
    /// <summary>
    /// A Driver Structure helper that aims to describe a Driver's structure or one of the Driver's
    /// structure based on the describe to string json.
    /// </summary>
    public class StructureHelper : IDisposable
    {
        //----------------------------------------------------------------------
        // Private properties
        private List<DriverStructure>? structures;

        //----------------------------------------------------------------------
        /// <summary>
        /// Initializes the object with the driver's json content.
        /// </summary>
        /// <param name="json">The content of the driver info's json file content.</param>
        public StructureHelper(string json)
        {
            // Only keep the result
            if (string.IsNullOrEmpty(json))
            {
                // structures stays null here, so GetStructure returns null for every name.
                return;
            }

            // The input is a JSON array of strings, and each string holds one structure's own
            // JSON, so every element is parsed a second time below.
            var list = JsonConvert.DeserializeObject<List<string>>(json);
            if (list == null)
            {
                // A JSON null literal ends up here and, as with empty input, no structures are
                // kept.
                return;
            }
            structures = new List<DriverStructure>();
            foreach (var item in list)
            {
                var s = JsonConvert.DeserializeObject<DriverStructure>(item);
                if (s == null)
                {
                    // Elements that decode to null are skipped, so the list holds only parsed
                    // structures.
                    continue;
                }
                structures.Add(s);
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets a structure by name that returned by the driver.
        /// </summary>
        /// <param name="name">The name of the driver structure</param>
        /// <returns>Null if no content, else the DriverStructure object if found.</returns>
        public DriverStructure? GetStructure(string name)
        {
            if (structures == null)
            {
                return null;
            }

            // Matching ignores case. If several structures share a name, the first in input order
            // wins, and a null name matches nothing.
            return structures.FirstOrDefault
            (
                s =>
                (
                    s != null &&
                    s.Name != null &&
                    s.Name.Equals(name, StringComparison.OrdinalIgnoreCase)
                )
            );
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // Disposing each structure also disposes its items. A second call finds structures
            // null and does nothing.
            if (structures != null)
            {
                foreach (var s in structures)
                {
                    s.Dispose();
                }
                structures.Clear();
            }
            structures = null;
        }
    }
}
