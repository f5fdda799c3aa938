/*
 * Refreshes the displayed data of one tree row from the viewer's tag manager. The row's full name
 * is rebuilt from the node, and the row type decides the reading. Plain tags read value, timestamp
 * or quality by property index. Vectors show their size and type and can refresh their children.
 * Properties resolve a property-qualified name. Expressions substitute tag values and evaluate the
 * result. Every failure is logged and swallowed, so a bad row never stops a refresh pass.
 */
#region using

using Aga.Controls.Tree;

using ConfigSuite.ProjectSettings;



using Kernel.Helpers;
using static Kernel.Helpers.RegularExpressions;
using Kernel.Messages;
using Kernel.Tag;

using Microsoft.Win32;

using ServiceCommonTypes.Tags;

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using WPFHelpers.Converters;

#endregion using

namespace DataTreeViewer
{
    public partial class DataWatcher : System.Windows.Controls.UserControl, Kernel.Tag.IEventHandler
    {
        #region Conversion

        /// <summary>
        /// Refrescar el valor de los tags en ventana principal
        /// </summary>
        /// <param name="o"></param>
        private void PopulateRowValue(TreeNode node, int propertyIndex = 0, bool updateChildren = true)
        {
            try
            {
                // The node's Tag must hold a RowStruct; any other object makes this cast throw,
                // which the outer catch logs.
                RowStruct tag = (RowStruct)node.Tag;

                if (tag.tagName != null)
                {
                    // Names are compared case-insensitively after removing every '@' from the row
                    // name, so "@Sys" and "sys" both match a system tag "SYS". A matching row gets
                    // an empty value and no lookup is made.
                    foreach (var systemTag in Kernel.Tag.TagManager.ViewerSystemTags)
                    {
                        if (systemTag.ToLower().Equals(tag.tagName.Replace("@", "").ToLower()))
                        {
                            tag.value = "";
                            return;
                        }
                    }
                }

                // The shared tagFullName field is cleared on every call, before the row's name is
                // rebuilt.
                tagFullName = "";

                var nodeFullName = BuildFullTagName(node);
                // The untrimmed name, including any leading '@', is kept for expression rows,
                // whose tokens are matched against the text as written.
                var expressionText = nodeFullName;

                // Only one leading '@' is dropped, so "@Tank1.Level" becomes "Tank1.Level" before
                // it is formatted into a lookup key.
                if (nodeFullName.StartsWith("@"))
                    nodeFullName = nodeFullName.Substring(1);

                var tagName = TagKey.FormatTagName(nodeFullName);

                if (tag.rowType == Kernel.Tag.RowStructType.TAG)
                {
                    // Index 0 fills the value, 3 the timestamp and 4 the quality. Any other index
                    // leaves the row unchanged.
                    switch (propertyIndex)
                    {
                        case 0:
                            try
                            {
                                ITagProperty tagProperty = ViewerTagManager.GetTagProperty(tagName, 0, false);

                                // Float values are formatted through the exponential converter
                                // with the current thread culture, so the decimal separator
                                // follows the user's locale. Other types use the string form.
                                if (tagProperty.Type.Equals(EnumTagType.Float))
                                    tag.value = new ExponentialToDoubleConverter().Convert(tagProperty.ValueReal, typeof(string), null, Thread.CurrentThread.CurrentCulture).ToString();
                                else
                                    tag.value = tagProperty.ValueString;
                            }
                            catch (Exception ex)
                            {
                                // A failed read leaves the previous value in place.
                                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value (0)-- ", ex);
                            }
                            break;

                        case 3:
                            try
                            {
                                var tp = Kernel.Tag.ViewerTagManager.GetTagProperty(tagName, 3, false);
                                tag.timeStamp = tp.ValueString;
                            }
                            catch (Exception ex)
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value (3)-- ", ex);
                            }
                            break;

                        case 4:
                            try
                            {
                                var tp = Kernel.Tag.ViewerTagManager.GetTagProperty(tagName, 4, false);
                                tag.quality = tp.ValueString;
                            }
                            catch (Exception ex)
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value (4)-- ", ex);
                            }
                            break;
                    }
                }
                else if (tag.rowType == Kernel.Tag.RowStructType.VECTOR)
                {
                    // The value is set only when a dynamic size is returned. Otherwise the row
                    // keeps whatever it showed before.
                    ITagProperty vectorSize = ViewerTagManager.GetDynamicVectorSize(tagName);

                    if (vectorSize != null)
                    {
                        var tagType = ViewerTagManager.GetTagType(nodeFullName);
                        // A size of "10" and a type Int produce "{ [10], Int }". The type is
                        // looked up with the untrimmed node name, not the formatted key.
                        tag.value = "{ [" + vectorSize.ValueString + "], " + tagType + " }";
                    }

                    // Passing false lets a caller refresh the vector's own text without touching
                    // its child rows.
                    if (updateChildren)
                        UpdateTags(node);
                }
                else if (tag.rowType == Kernel.Tag.RowStructType.PROPERTY)
                {
                    // A name without ';' is first resolved to its property-qualified form.
                    if (!tagName.Contains(";"))
                        tagName = ViewerTagManager.GetPropertyFromName(tagName);

                    // When the part before ';' resolves to a different base, the last dotted
                    // segment is dropped and the ';' suffix is kept. "Pump.Motor;Speed" becomes
                    // "Pump;Speed".
                    if (tagName.Contains('.'))
                    {
                        string tagPropertyName = tagName.Split(';')[0];
                        if (ViewerTagManager.GetPropertyFromName(tagPropertyName).Split(';')[0] != tagPropertyName)
                        {
                            var propertySuffix = tagName.Substring(tagName.LastIndexOf(';'));
                            tagName = tagName.Substring(0, tagName.LastIndexOf('.'));
                            tagName += propertySuffix;
                        }
                    }

                    try
                    {
                        ITagProperty value_property = Kernel.Tag.ViewerTagManager.GetTagProperty(tagName, false);

                        if (value_property != null)
                        {
                            // Non-float property values use the script form of the value, cast to
                            // string.
                            if (value_property.Type.Equals(EnumTagType.Float))
                                tag.value = new ExponentialToDoubleConverter().Convert(value_property.ValueReal, typeof(string), null, Thread.CurrentThread.CurrentCulture).ToString();
                            else
                                tag.value = (string)value_property.ValueScript;
                        }
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value Property-- ", ex);
                    }
                }
                else if (tag.rowType == Kernel.Tag.RowStructType.EXPRESSION)
                {
                    try
                    {
                        // Text with no matching token is never evaluated, and the row keeps its
                        // value.
                        if (ScriptTagSintax.IsMatch(expressionText))
                        {
                            var scriptText = expressionText;

                            foreach (Match item in ScriptTagSintax.Matches(expressionText).Cast<Match>().Reverse())
                            {
                                try
                                {
                                    // The first character of each match is removed and the rest is
                                    // upper-cased to form the tag name. A null value is
                                    // substituted as empty text.
                                    var valor = Kernel.Tag.ViewerTagManager.GetTagProperty(item.Value.Substring(1).ToUpper(), false).ValueString;
                                    // Only the matched span is rewritten. Tokens are handled from
                                    // last to first so earlier positions stay valid.
                                    scriptText = scriptText.Remove(item.Index, item.Length).Insert(item.Index, valor ?? "");
                                }
                                catch (Exception ex)
                                {
                                    // A failed lookup leaves that token unchanged in the text, and
                                    // it is still passed to Compute.
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value Expression-- ", ex);
                                }
                            }

                            // DataTable.Compute evaluates the substituted text as a data-column
                            // expression with no row filter. Two tokens that resolve to 2 and 3
                            // leave text such as "2 + 3", which evaluates to 5.
                            var result = new DataTable().Compute(scriptText, "");

                            if (result != null)
                                tag.value = result.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value Expression Final-- ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the cast, from name building or from name rewriting outside the
                // inner handlers end here and are not rethrown.
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, "Data Watcher (TextBox) Update Value Row-- ", ex);
            }
        }

        #endregion
    }
}
