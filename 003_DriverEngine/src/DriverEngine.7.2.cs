/*
 * Parses per-tag divisor and offset parameters into the tagScales and tagOffsets dictionaries,
 * adds or removes TagChanged subscriptions for document tags, and starts a driver connection.
 * StoreTagValue turns a text parameter into a number and picks the dictionary by comparing
 * strList.Count with divAddIndex. ConnectDriver first waits until the driver's key is absent from
 * ActiveReadKeys, then hands off to the synchronous or asynchronous connect path.
 */
using DriverEditor;
using ConfigSuite;
using ConfigSuite.Factory;
using ConfigSuite.Internationalization;
using ConfigSuite.Journaling;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ViewModel;
using Kernel.Engine;
using Kernel.Enums;
using Kernel.Functions;
using Kernel.Helpers;
using Kernel.Managers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Methods
        /// <summary>
        /// The value is stored as a divisor when strList.Count equals divAddIndex, or as an offset
        /// when strList.Count + 1 equals divAddIndex. A parsed value at any other position is
        /// dropped, and an existing entry for the tag is overwritten.
        /// </summary>
        private void StoreTagValue(string value, ITypeString tag, List<string> strList, int divAddIndex)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            ITag t = tag as ITag;

            if (t == null)
            {
                return;
            }

            //Convert decimal separator to the current culture's format.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                // For example, under a "." culture "0,5" becomes "0.5" and parses to 0.5, while
                // under a "," culture "2.5" becomes "2,5".
                if (value.Contains(","))
                {
                    value = value.Replace(",", ".");
                }
            }
            else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (value.Contains("."))
                {
                    value = value.Replace(".", ",");
                }
            }
            
            // TryParse uses the current culture, which is why the separator is normalized before
            // parsing.
            double parsedValue;

            //Check if it's possible to convert to a double value.
            if (double.TryParse(value, out parsedValue))
            {
                //If its a DIV.
                if (strList.Count == divAddIndex)
                {
                    // Only nonzero divisors are stored: 4 goes into tagScales[t], while 0 leaves
                    // any earlier entry untouched and falls through to the warning.
                    if (parsedValue != 0)
                    {
                        //Add value in dictionary.
                        if (tagScales.ContainsKey(t))
                        {
                            tagScales[t] = parsedValue;
                            return;
                        }

                        tagScales.Add(t, parsedValue);
                        return;
                    }

                    //A zero divisor is invalid: log a warning.
                    var name = t.Name.ValueString;
                    // Only the last path segment names the tag in the message, so
                    // "Area/Pump/Speed" is reported as "Speed".
                    if (t.Name.ValueString.Contains("/"))
                    {
                        name = name.Split('/').Last();
                    }

                    string message = string.Format(StringTable.Driver_Div_InvalidParam_0, name);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.TagProcessorEngine, message);
                    return;
                }

                //If its a ADD.
                if ((strList.Count + 1) == divAddIndex)
                {
                    //Add value in dictionary
                    if (tagOffsets.ContainsKey(t))
                    {
                        tagOffsets[t] = parsedValue;
                        return;
                    }

                    tagOffsets.Add(t, parsedValue);
                    return;
                }
            }
            else
            {
                //Invalid params.
                string typeOfParam = strList.Count == divAddIndex ? "Div" : "Add";

                var tagName = t.Name.ValueString;
                if (t.Name.ValueString.Contains("/"))
                {
                    tagName = tagName.Split('/').Last();
                }

                // The parameter is labelled "Div" only when the position matches divAddIndex. Any
                // other position is reported as "Add", including positions whose values would not
                // have been stored.
                var messageNotTagsFound = string.Format(StringTable.Driver_Div_InvalidParam, tagName, typeOfParam);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.TagProcessorEngine, messageNotTagsFound);
            }
        }

        /// <summary>
        /// Adds or removes a TagChanged subscription on doc for the tag's name. A null doc, a null
        /// tag or an empty group does nothing.
        /// </summary>
        private void SubscribeDriverTag(DriverDocument doc, ITypeString tag, string group, bool isToAdd)
        {
            string commGroup = string.Empty;

            if (doc != null)
            {
                if (tag == null || string.IsNullOrEmpty(group))
                {
                    return;
                }

                // Only ITag and DynamicVector carry a communication group. Other tag kinds get an
                // empty group, so they never match a non-empty group when adding.
                switch (tag)
                {
                    case ITag _:
                        commGroup = ((ITag)tag).CommUri.Group;
                        break;
                    case DynamicVector _:
                        commGroup = ((DynamicVector)tag).CommUri.Group;
                        break;
                    default:
                        commGroup = string.Empty;
                        break;
                }

                // The group check applies to adds only, and removals go through whatever the
                // group. Backslashes count as slashes, so "Plant\Line1" matches "Plant/Line1".
                if (isToAdd && group.Replace("\\", "/") != commGroup.Replace("\\", "/"))
                {
                    return;
                }

                // These start at -1, are filled by GetTagName through ref, and are then passed to
                // SubscribeTag.
                int line = -1;
                int column = -1;
                int length = -1;

                string str = TagManager.GetTagName(tag, ref line, ref column, ref length);

                // A leading "@" is stripped, so "@Motor1" subscribes as "Motor1".
                if (str.StartsWith("@"))
                {
                    str = str.Substring(1);
                }

                doc.SubscribeTag(this, isToAdd, tagEventSubscriptions, str, "TagChanged", line, column, length);
            }
        }

        public void ConnectDriver(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            if (doc == null)
            {
                return;
            }

            // The status is updated before the wait on ActiveReadKeys begins.
            UpdateDriverStatus(doc.GetDriverKey(), 1, 0);

            string driverKey = doc.GetDriverKey();

            if (ActiveReadKeys != null)
            {
                // Spins until no active read holds this driver's key. The lock is held only for
                // each check and released before Yield, so another thread can remove the key. The
                // loop has no timeout, and the wait is skipped when ActiveReadKeys is null.
                while (true)
                {
                    lock (ActiveReadKeys)
                    {
                        if (!ActiveReadKeys.Contains(driverKey))
                        {
                            break;
                        }
                    }

                    System.Threading.Thread.Yield();
                }
            }

            #region VOID EXECUTION  
            // A change to the auto-read setting takes the synchronous path; otherwise the
            // connection is started through ConnectDriverAsync.
            if (isAutoReadEnabledChanged)
            { 
                ConnectDriverSync(doc, tryReconnect, isAutoReadEnabledChanged);
                return;
            }
            else
            {
                ConnectDriverAsync(doc, tryReconnect, isAutoReadEnabledChanged);
            }

            #endregion
        }
        #endregion
    }
}
