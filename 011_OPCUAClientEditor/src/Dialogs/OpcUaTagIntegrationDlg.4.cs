/*
 * Decides how structure definitions browsed from an OPC UA server become project datatypes and
 * tags. Each structure is checked against datatypes known to TagManager and against the serialized
 * entries in ProjectSettingsHandler.DriverStructureConfig. Two comparisons are used: an exact one
 * on child signatures and a looser one on struct signatures. When a structure's name collides with
 * a different existing datatype, it is renamed to a free name, the mapping is registered and a
 * warning is logged. Registered structures are written back to the driver structure list, and
 * member tags are built with clamped cycle, scale and offset values.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Linq;
using Kernel;
using OPCUAClientEditor;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace OPCUAClientEditor.Dialogs
{
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Runs only for non-null, active structures. It leaves the name alone when IsNameUsable
		/// reports no conflict for it. Otherwise it takes the first non-conflicting name, trying
		/// the tag names from EnumerateTagNames first and then numbered suffixes.
		/// </summary>
		private void AutoRenameDataType(StructDefinition structure)
		{
            string originalName;
            string baseName;
            string candidate;
            int suffixCounter;

            if (structure == null)
            {
                return;
            }

            if (!structure.GetActive())
            {
                return;
            }

            // The display name is set to the child signature before any check, so
            // RegisterNameMapping and the warning messages below both carry that signature.
            structure.SetDisplayName(BuildChildSignature(structure));

            // IsNameUsable is true only when the name clashes with a different datatype, so a
            // false result means the current name can stay.
            if (!IsNameUsable(structure.Name, structure))
            {
                return;
            }

            originalName = structure.Name;

            // The original name is skipped case-insensitively, so a candidate such as "motor" for
            // "Motor" is never chosen as a rename.
            foreach (string tagName in EnumerateTagNames(structure))
            {
                if (string.Equals(tagName, originalName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (IsNameUsable(tagName, structure))
                {
                    continue;
                }

                // The first name without a conflict wins: it is assigned, mapped to the signature,
                // logged, and the method ends.
                structure.Name = tagName;
                RegisterNameMapping(tagName, structure.GetDisplayName());
                LogWarning(string.Concat(new string[] { "datatype auto-renamed original=", originalName, " new=", tagName, " signature=", structure.GetDisplayName() }));
                return;
            }

            // Suffix fallback, traced: for original "Pump", the base is ResolveTagName("Pump") and
            // the candidates are ResolveTagName(base + "_2") up to base + "_999". If all 998
            // clash, the name stays unchanged and nothing is logged.
            baseName = ResolveTagName(originalName);
            suffixCounter = 2;

            while (suffixCounter < 1000)
            {
                candidate = ResolveTagName(baseName + "_" + suffixCounter.ToString());

                if (!IsNameUsable(candidate, structure))
                {
                    structure.Name = candidate;
                    RegisterNameMapping(candidate, structure.GetDisplayName());
                    LogWarning(string.Concat(new string[] { "datatype auto-renamed original=", originalName, " new=", candidate, " signature=", structure.GetDisplayName() }));
                    return;
                }

                suffixCounter++;
            }
		}

        /// <summary>
        /// Returns true when a datatype name cannot be given to the structure because it is already taken.
        /// </summary>
        /// <param name="name">Candidate datatype name.</param>
        /// <param name="structure">Structure being validated.</param>
        /// <returns>True when the name is already in use.</returns>
        private bool IsNameUsable(string name, StructDefinition structure)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}

			if (structure == null)
			{
				return false;
			}

			// With no TagManager for the name, IsUnknownDataType decides. With one, the name
			// counts as taken only when IsDataTypeMatch finds the structures incompatible.
			if (TagManager.GetManager(name, true) == null)
			{
				return IsUnknownDataType(name, structure);
			}

			return !IsDataTypeMatch(name, structure);
		}

        /// <summary>Create a new tag instance for a browsed structure member.</summary>
        /// <param name="member">The browsed structure member.</param>
        /// <returns>A tag instance.</returns>
        private object CreateTagInstance(BrowseNode2 member)
        {
            // Priority picks the factory overload, and every passed value is raised to at least 1.
            // For example, priority 2 with cycle 0 and scale 5 calls CreateTag(type, 1, 5). Any
            // priority other than 1 to 3 passes only the type.
            switch (member.GetPriority())
            {
                case 1:
                    return TagFactory.CreateTag(member.Type, Math.Max(member.GetCycle(), 1));
                case 2:
                    return TagFactory.CreateTag(member.Type, Math.Max(member.GetCycle(), 1), Math.Max(member.GetScale(), 1));
                case 3:
                    return TagFactory.CreateTag(member.Type, Math.Max(member.GetCycle(), 1), Math.Max(member.GetScale(), 1), Math.Max(member.GetOffset(), 1));
            }

            return TagFactory.CreateTag(member.Type);
        }

        /// <summary>Stores the structure definition in the project's driver structure configuration.
        /// An existing entry with the same datatype is replaced when it no longer matches.</summary>
        /// <param name="structure">The structure definition.</param>
        private void RegisterDriverStructure(StructDefinition structure)
        {
            List<string> list;
            string serialized;

            if (structure == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(structure.Name))
            {
                return;
            }

            // Entries are replaced and appended directly on this list. Name and DataType of the
            // new entry are both the structure's name.
            list = ProjectSettingsHandler.DriverStructureConfig;

            serialized = new DriverStructure
            {
                Name = structure.Name,
                DataType = structure.Name,
                Items = structure.GetTags().Select(DelegateCache.Instance.CreateStructureItem).ToList()
            }.Serialize();

            // Only the first entry with the same datatype (case-insensitive) is considered. It is
            // overwritten only if MatchesStructure fails, and the early return keeps a second
            // entry from being added. The dataTypes field is not touched on this path.
            for (int i = 0; i < list.Count; i++)
            {
                DriverStructure driverStructure = DriverStructure.Deserialize(list[i]);

                if (!string.Equals(driverStructure.DataType, structure.Name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!MatchesStructure(driverStructure, structure))
                {
                    list[i] = serialized;
                }

                return;
            }

            list.Add(serialized);

            // The guard keeps a datatype name from appearing twice in dataTypes when it is already
            // listed.
            if (!dataTypes.Contains(structure.Name))
            {
                dataTypes.Add(structure.Name);
            }
        }

		/// <summary>Validates if a structure with the given datatype name was already integrated. If so, then the new structure will be compared to the existing structure.</summary>
		/// <param name="name">The datatype name.</param>
		/// <param name="structure">The structure definition.</param>
		/// <returns>True if the datatype already exists and is identical; else false.</returns>
		private bool HasMatchingStructure(string name, StructDefinition structure)
		{
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (structure == null)
            {
                return false;
            }

            // A datatype already known to TagManager with a matching layout is enough. The driver
            // configuration is consulted only otherwise.
            if (IsDataTypeMatch(name, structure))
            {
                return true;
            }

            foreach (string entry in ProjectSettingsHandler.DriverStructureConfig)
            {
                DriverStructure driverStructure = DriverStructure.Deserialize(entry);

                if (!string.Equals(driverStructure.DataType, name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // A missing item list or a different member count rules out a match before the
                // element-wise MatchesStructure comparison runs. Only the first entry with the
                // name is checked.
                if (driverStructure.Items == null || driverStructure.Items.Count != structure.GetTags().Count)
                {
                    return false;
                }

                return MatchesStructure(driverStructure, structure);
            }

            return false;
        }

        /// <summary>
        /// Compares the structure of an existing datatype with a newly discovered structure definition.
        /// </summary>
        /// <param name="name">Existing datatype name from the TagManager.</param>
        /// <param name="structure">Newly discovered structure definition.</param>
        /// <returns>True when compatible; else false.</returns>
		private bool IsDataTypeMatch(string name, StructDefinition structure)
		{
            TagManager tagManager;
            StructDefinition existingStructure;
            string existingSignature;
            string newSignature;
            string existingCompatible;
            string newCompatible;
            bool result;

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (structure == null)
            {
                return false;
            }

            tagManager = TagManager.GetManager(name, true);

            if (tagManager == null)
            {
                return false;
            }

            // The existing datatype is rebuilt as a StructDefinition from the TagManager so both
            // sides can be signed the same way.
            existingStructure = BuildTagTree(name, tagManager);
            existingSignature = BuildChildSignature(existingStructure);
            newSignature = BuildChildSignature(structure);

            // An exact child-signature match short-circuits. Both this and the compatible path
            // below log through LogWarning even when the result is true.
            if (string.Equals(existingSignature, newSignature, StringComparison.OrdinalIgnoreCase))
            {
                LogWarning(string.Concat("datatype match exact name=", name, " signature=", newSignature));
                return true;
            }

            // The fallback compares struct signatures, case-insensitively, which may accept
            // layouts whose child signatures differ.
            existingCompatible = BuildStructSignature(existingStructure);
            newCompatible = BuildStructSignature(structure);
            result = string.Equals(existingCompatible, newCompatible, StringComparison.OrdinalIgnoreCase);

            // The log holds both signature pairs and the per-member differences, so a rejected or
            // loosely accepted datatype can be traced from the log alone.
            LogWarning(string.Concat(new string[] { "datatype match compatible=", result.ToString(), " name=", name, " existingSignature=", existingSignature, " newSignature=", newSignature, " existingCompatible=", existingCompatible, " newCompatible=", newCompatible, " differences=", DescribeDifferences(existingStructure, structure) }));

            return result;
        }

        /// <summary>
        /// Describes the differences between two structure definitions for diagnostics.
        /// </summary>
        /// <param name="existingStructure">Existing structure definition.</param>
        /// <param name="structure">Incoming structure definition.</param>
        /// <returns>The differences, or "none".</returns>
        private string DescribeDifferences(StructDefinition existingStructure, StructDefinition structure)
        {
            List<string> differences = new List<string>();

            // The empty string is the starting path prefix that CollectImportDifferences receives.
            // Each difference it adds becomes one "; "-separated part of the result.
            CollectImportDifferences("", existingStructure, structure, differences);

            if (differences.Count == 0)
            {
                return "none";
            }

            return string.Join("; ", differences);
        }
	}
}
