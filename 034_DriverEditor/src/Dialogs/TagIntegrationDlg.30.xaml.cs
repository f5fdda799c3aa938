/*
 * Nested helper types of the tag-integration dialog each hold one or two values and expose a
 * predicate that compares a path, name or tag against them, ignoring case. Some also hold a
 * reference to the dialog, so their test goes through its SanitizePath, IsMemberPathOf and
 * ResolveParentTagName methods. Callers must fill the public fields before calling a predicate,
 * because every test reads them. Two static holders keep call-site fields for dynamic conversions
 * to a dictionary, for dynamic calls with a value argument, and for adds to a collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DriverEditor.Dialogs;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private sealed partial class PathPrefixFilter
        {
            /// <summary>
            /// Accepts the path itself or any path nested under it as a member ('.') or an index
            /// ('['). With ExpectedValue "Motor", both "Motor.Speed" and "Motor[2]" match, but
            /// "MotorB" does not, because a separator is required.
            /// </summary>
            internal bool IsUnderPathPrefix(string path)
            {
                if (path.StartsWith(ExpectedValue + ".", StringComparison.OrdinalIgnoreCase)) return true;
                if (path.StartsWith(ExpectedValue + "[", StringComparison.OrdinalIgnoreCase)) return true;
                if (string.Equals(path, ExpectedValue, StringComparison.OrdinalIgnoreCase)) return true;
                return false;
            }
        }

        private sealed class NameMatchFilter
        {
            public string nameSegment;

            internal bool ContainsNameSegment(string value)
            {
                // The segment must have a delimiter on each side. For "Pump", "Line_Pump_1",
                // "Plant.Pump.Flow" and "Plant.Pump[0]" match, but "Line_Pumps_1" does not, and
                // neither does "Pump_1", which has no leading delimiter.
                if (value.IndexOf(("_" + nameSegment) + "_", StringComparison.OrdinalIgnoreCase) >= 0) return true;
                if (value.IndexOf(("." + nameSegment) + "[", StringComparison.OrdinalIgnoreCase) >= 0) return true;
                if (value.IndexOf(("." + nameSegment) + ".", StringComparison.OrdinalIgnoreCase) >= 0) return true;
                return false;
            }
        }

        private sealed class MemberNameFilter
        {
            public DefinitionHolder referenceMember;

            internal bool MatchesMemberName(DefinitionHolder member)
            {
                // Only the names are compared. referenceMember must be set before the call,
                // because its Name is read every time.
                return string.Equals(member.Name, referenceMember.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class LeafPathFilter
        {
            public TagIntegrationDlg dialog;
            public string expectedPath;

            internal bool MatchesLeafPath(LeafDefinition leaf)
            {
                // The leaf path goes through the dialog's SanitizePath before the compare, so
                // expectedPath has to be given in that sanitized form.
                return string.Equals(dialog.SanitizePath(leaf.MemberPath), expectedPath, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class MemberNameLookup
        {
            public string memberName;

            internal bool MatchesMemberNameLookup(DefinitionHolder member)
            {
                return string.Equals(member.Name, memberName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class TagNameFilter
        {
            public string tagName;

            internal bool MatchesTagName(TagIntegrationItem tag)
            {
                return string.Equals(tag.TagName, tagName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ImportMatcher
        {
            public TagIntegrationDlg dialog;
            public string importPattern;

            internal bool MatchesImport(FieldMapping import)
            {
                // An import matches if the pattern fits its own tag path. Only when that fails is
                // the parent tag name that the dialog resolves for the import tried as a second
                // chance.
                if (dialog.IsMemberPathOf(importPattern, import.GetTagPath())) return true;
                return dialog.IsMemberPathOf(importPattern, dialog.ResolveParentTagName(import));
            }
        }

        private sealed class LeafMemberFilter
        {
            public TagIntegrationDlg dialog;
            public string expectedPath;
            public string expectedMemberName;

            /// <summary>
            /// Both predicates share one instance, so one search can test leaves by sanitized path
            /// and members by name from state that is set once.
            /// </summary>
            internal bool MatchesLeafPath(LeafDefinition leaf)
            {
                return string.Equals(dialog.SanitizePath(leaf.MemberPath), expectedPath, StringComparison.OrdinalIgnoreCase);
            }

            internal bool MatchesMemberName(DefinitionHolder member)
            {
                return string.Equals(member.Name, expectedMemberName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class PropertyFormatter
        {
            public object target;

            internal string FormatProperty(System.Reflection.PropertyInfo prop)
            {
                object value = default;
                try
                {
                    // A getter that throws is caught and treated as null, so formatting an object
                    // with several properties goes on past a failing one. A null or failing value
                    // still prints as "Name=".
                    value = prop.GetValue(target);
                }
                catch { value = null; }
                return prop.Name + "=" + Convert.ToString(value ?? string.Empty);
            }
        }
        private static class DictionaryCallSites
        {
            /// <summary>
            /// Each field caches a dynamic conversion of an object to IDictionary&lt;string,
            /// object&gt;.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, IDictionary<string, object>>> dictionaryGetSite;
            public static System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, IDictionary<string, object>>> dictionaryGetSiteAlt;
        }

        private static class DynamicCallSites
        {
            /// <summary>
            /// These cached sites call with the dialog, a target object and a string key, plus a
            /// bool, string or object value. The last site adds an object to an
            /// ObservableCollection&lt;object&gt;.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, TagIntegrationDlg, object, string, bool>> boolSetSite;
            public static System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, TagIntegrationDlg, object, string, string>> stringSetSite;
            public static System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, TagIntegrationDlg, object, string, string>> stringSetSiteAlt;
            public static System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, TagIntegrationDlg, object, string, object>> objectSetSite;
            public static System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, ObservableCollection<object>, object>> collectionAddSite;
        }
    }
}
