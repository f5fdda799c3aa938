/*
 * Holds process-wide static settings that any code can read or replace: constant strings, flags
 * and auto-complete collections set up once by the static constructor. GetSmartRecipeSepTokens
 * depends on the calling thread's culture. HasUserFunction depends on UserFunctionsNames, which
 * starts empty, so it returns false until names are added. A parameterless notification lives in
 * one delegate field, which the event accessors update with compare-and-swap loops; the register,
 * unregister and raise methods all go through that field.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace ConfigSuite.Configuration
{
    public abstract class ConfigHelper
    {
        public const string ProductName = "QUAMELIN SmartView";

        public const string ProjectExtention = "prj";

        public const string RunningMutex = "2B8997F1-23D0-4852-A968-340E2A9304DE";

        public const string SingleInstanceMutex = "FC2D50D3-44E9-4a94-B84A-C32AD9FD2154";

        public const string SuiteMutex = "A1F59993-3B36-4101-A170-7E1E930626BA";

        public const string ActualDemo = "QUAMELIN_SmartViewDemo4.1.5.0";

        public static bool threadState;

        public static bool threadStateMessage;

        public static bool HasPIInstalled;

        public static bool ChangingPropertyItemEditor;

        /// <summary>
        /// None of these six characters appears in either array GetSmartRecipeSepTokens returns, so
        /// the two sets never overlap.
        /// </summary>
        public static char[] SmartRecipeTokens;

        public static Dictionary<string, List<string>> AutoCompleteUserFunctions;

        public static Dictionary<string, string> AutoCompleteScreenTags;

        public static IList<string> UserFunctionsNames;

        public static bool IsUserObjectDocument;

        public static Dictionary<string, List<string>> AutoCompleteObjectsFunctions;

        public static List<string> AutoCompleteGraphicName;

        public static List<string> AutoCompleteGraphicFunctions;

        /// <summary>
        /// Null while no handler is registered. In the shown code it is written only by the
        /// compare-and-swap loops in the event accessors; the other methods only read it.
        /// </summary>
        private static ConfigHelper.UpdateTimeFormatHandler updateTimeFormatHandlers;

        /// <summary>
        /// Runs once, before the first use of any static member. Every collection starts empty
        /// except AutoCompleteGraphicFunctions, which starts with five property names.
        /// </summary>
        static ConfigHelper()
        {
            ConfigHelper.threadState = true;
            ConfigHelper.threadStateMessage = false;
            ConfigHelper.HasPIInstalled = false;
            ConfigHelper.ChangingPropertyItemEditor = false;
            ConfigHelper.SmartRecipeTokens = new char[]
            {
                '&',
                '-',
                '+',
                '_',
                '´',
                '`'
            };
            ConfigHelper.AutoCompleteUserFunctions = new Dictionary<string, List<string>>();
            ConfigHelper.AutoCompleteScreenTags = new Dictionary<string, string>();
            ConfigHelper.UserFunctionsNames = new List<string>();
            ConfigHelper.IsUserObjectDocument = false;
            ConfigHelper.AutoCompleteObjectsFunctions = new Dictionary<string, List<string>>();
            ConfigHelper.AutoCompleteGraphicName = new List<string>();
            ConfigHelper.AutoCompleteGraphicFunctions = new List<string>
            {
                "Width",
                "Height",
                "Left",
                "Top",
                "Title"
            };
        }

        /// <summary>
        /// Builds a new 21-character array on each call, so a caller may change its copy freely.
        /// The decimal separator decides whether comma or period splits tokens. With "." the comma
        /// is a separator, and with "," the period is, so 1.5 in the first case or 1,5 in the
        /// second stays one token.
        /// </summary>
        public static char[] GetSmartRecipeSepTokens()
        {
            char[] result;
            // Reads the calling thread's culture, so threads with different cultures can get
            // different arrays.
            if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                result = new char[]
                {
                    ' ',
                    '*',
                    '[',
                    ']',
                    '{',
                    '}',
                    '(',
                    ')',
                    ';',
                    ':',
                    '$',
                    '%',
                    '#',
                    '@',
                    '=',
                    '\\',
                    '/',
                    '^',
                    '~',
                    ',',
                    '\t'
                };
            }
            else if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                result = new char[]
                {
                    ' ',
                    '*',
                    '[',
                    ']',
                    '{',
                    '}',
                    '(',
                    ')',
                    ';',
                    ':',
                    '$',
                    '%',
                    '#',
                    '@',
                    '=',
                    '\\',
                    '/',
                    '^',
                    '~',
                    '.',
                    '\t'
                };
            }
            else
            {
                // Any other decimal separator gives null, which callers must check for.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Tries each name in list order, stops at the first hit and builds a new Regex per name on
        /// every call. The match needs the name at a word start, then a word boundary, then one
        /// more character that is not a double quote. For the name Foo, 'Foo(1)' matches, while 'x
        /// = Foo' (nothing follows) and a quoted "Foo" do not. Names enter the pattern unescaped,
        /// so regex syntax inside a name is read as pattern.
        /// </summary>
        public static bool HasUserFunction(string code)
        {
            bool result;
            foreach (string text in ConfigHelper.UserFunctionsNames)
            {
                if (new Regex("(^|\\b)" + text + "\\b[^\"]").IsMatch(code))
                {
                    result = true;
                    return result;
                }
            }
            result = false;
            return result;
        }

        public static event ConfigHelper.UpdateTimeFormatHandler UpdateTimeFormatEvent
        {
            add
            {
                ConfigHelper.UpdateTimeFormatHandler updateTimeFormatHandler = ConfigHelper.updateTimeFormatHandlers;
                ConfigHelper.UpdateTimeFormatHandler updateTimeFormatHandler2;
                // Delegates are immutable, so each pass builds a new combined delegate from a
                // snapshot. CompareExchange stores it only if the field still holds that snapshot
                // and returns the old value. A different value means another thread changed the
                // field, and the loop retries with it.
                do
                {
                    updateTimeFormatHandler2 = updateTimeFormatHandler;
                    ConfigHelper.UpdateTimeFormatHandler value2 = (ConfigHelper.UpdateTimeFormatHandler)Delegate.Combine(updateTimeFormatHandler2, value);
                    updateTimeFormatHandler = Interlocked.CompareExchange<ConfigHelper.UpdateTimeFormatHandler>(ref ConfigHelper.updateTimeFormatHandlers, value2, updateTimeFormatHandler2);
                }
                while (updateTimeFormatHandler != updateTimeFormatHandler2);
            }
            remove
            {
                ConfigHelper.UpdateTimeFormatHandler updateTimeFormatHandler = ConfigHelper.updateTimeFormatHandlers;
                ConfigHelper.UpdateTimeFormatHandler updateTimeFormatHandler2;
                do
                {
                    updateTimeFormatHandler2 = updateTimeFormatHandler;
                    // Remove drops the last matching occurrence. If nothing matches, the delegate
                    // is unchanged, and removing the only handler leaves null.
                    ConfigHelper.UpdateTimeFormatHandler value2 = (ConfigHelper.UpdateTimeFormatHandler)Delegate.Remove(updateTimeFormatHandler2, value);
                    updateTimeFormatHandler = Interlocked.CompareExchange<ConfigHelper.UpdateTimeFormatHandler>(ref ConfigHelper.updateTimeFormatHandlers, value2, updateTimeFormatHandler2);
                }
                while (updateTimeFormatHandler != updateTimeFormatHandler2);
            }
        }

        /// <summary>
        /// Both branches add the same way. Registering a handler twice keeps two entries, so it
        /// runs twice per raise. A null handler leaves the field unchanged.
        /// </summary>
        public static void RegisterUpdateTimeFormatEvent(ConfigHelper.UpdateTimeFormatHandler handler)
        {
            if (ConfigHelper.updateTimeFormatHandlers != null)
            {
                ConfigHelper.UpdateTimeFormatEvent += handler;
            }
            else
            {
                ConfigHelper.UpdateTimeFormatEvent += handler;
            }
        }

        /// <summary>
        /// Does nothing while no handler is registered. The matched entry is removed through the
        /// event, and delegate equality is also method plus target, so with duplicates Remove drops
        /// the last equal one.
        /// </summary>
        public static void UnregisterUpdateTimeFormatEvent(ConfigHelper.UpdateTimeFormatHandler handler)
        {
            if (ConfigHelper.updateTimeFormatHandlers != null)
            {
                // Matches on method and target, so for an instance handler only a registration
                // belonging to the same object is removed. At most one entry is removed per call.
                Delegate[] invocationList = ConfigHelper.updateTimeFormatHandlers.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate @delegate = invocationList[i];
                    if (@delegate.Method == handler.Method && @delegate.Target == handler.Target)
                    {
                        ConfigHelper.UpdateTimeFormatEvent -= (ConfigHelper.UpdateTimeFormatHandler)@delegate;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Calls every handler synchronously on the raising thread, in registration order. An
        /// exception from one skips the rest and reaches the caller.
        /// </summary>
        public static void RaiseUpdateTimeFormatEvent()
        {
            // The field is read once into a local, so a remove on another thread cannot leave it
            // null when it is invoked.
            ConfigHelper.UpdateTimeFormatHandler handlers = ConfigHelper.updateTimeFormatHandlers;
            if (handlers != null)
            {
                handlers();
            }
        }

        public delegate void UpdateTimeFormatHandler();
    }
}
