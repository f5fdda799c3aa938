/*
 * Holds program-wide static state and helpers: identifier constants, flags and autocomplete
 * collections that every caller shares, separator sets chosen by the current UI culture, a regex
 * test for user-function names in code, and a static event for time-format changes. Handlers are
 * added with RegisterUpdateTimeFormatEvent, removed with UnregisterUpdateTimeFormatEvent and
 * called by RaiseUpdateTimeFormatEvent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.DirectoryServices.AccountManagement;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using DirectoryServices;
using File;

namespace ConfigSuite.Configuration
{
    public abstract class ConfigHelper
    {
        public const string ProductName = "QUAMELIN SmartView";

        public const string ProjectExtention = "prj";

        public const string RunningMutex = "2B8997F1-23D0-4852-A968-340E2A9304DE";

        public const string SingleInstanceMutex = "FC2D50D3-44E9-4a94-B84A-C32AD9FD2154";

        public const string SuiteMutex = "A1F59993-3B36-4101-A170-7E1E930626BA";

        public const string ActualDemo = "QUAMELIN_SmartViewDemo5.0.0.0";

        public static bool threadState = true;

        public static bool threadStateMessage = false;

        public static bool HasPIInstalled = false;

        public static bool ChangingPropertyItemEditor = false;

        public static char[] GetSmartRecipeSepTokens()
        {
            char[] tokens;
            // The character used as the decimal point is left out of the separators so numbers
            // stay whole. With "." the comma splits tokens, so "1.5,2" gives "1.5" and "2"; with
            // "," the dot splits instead.
            if(Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                tokens = new char[] {' ', '*', '[', ']', '{', '}', '(', ')', ';', ':', '$', '%', '#', '@', '=', '\\', '/', '^', '~', ',', '\t'};

                return tokens;
            }
            else if(Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                tokens = new char[] { ' ', '*', '[', ']', '{', '}', '(', ')', ';', ':', '$', '%', '#', '@', '=', '\\', '/', '^', '~', '.', '\t' };

                return tokens;
            }

                // Any other decimal separator returns null, so callers must handle a null array.
                return null;
        }

        public static char[] SmartRecipeTokens = new char[] {'&', '-', '+', '_', '´', '`'};

        public static Dictionary<string, List<string>> AutoCompleteUserFunctions = new Dictionary<string, List<string>>();

        public static Dictionary<string, string> AutoCompleteScreenTags = new Dictionary<string, string>();

        public static IList<string> UserFunctionsNames = new List<string>();

        public static bool IsUserObjectDocument;

        public static Dictionary<string, List<string>> AutoCompleteObjectsFunctions = new Dictionary<string, List<string>>();

        public static List<string> AutoCompleteGraphicName = new List<string>();

        public static List<string> AutoCompleteGraphicFunctions = new List<string>()
        {

            "Width", "Height", "Left", "Top", "Title"

        };

        public static bool HasUserFunction(string code)
        {
            bool flag = false;
            // An empty name list returns false; the loop stops at the first name that matches.
            foreach (string pattern in UserFunctionsNames)
            {
                // The name must be followed by one character that is not a double quote, then a
                // word boundary. With name Foo, "Foo(x)" matches, but "Foo" at the very end of the
                // code does not.
                if (new Regex("(^|\\b)" + pattern + "[^\"]\\b").IsMatch(code))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        public delegate void UpdateTimeFormatHandler();

        public static event UpdateTimeFormatHandler UpdateTimeFormatEvent;

        public static void RegisterUpdateTimeFormatEvent(UpdateTimeFormatHandler handler)
        {
            // Both branches add the handler; adding to a null event starts a new invocation list.
            if (UpdateTimeFormatEvent == null)
                UpdateTimeFormatEvent += handler;
            else
                UpdateTimeFormatEvent += handler;
        }

        public static void UnregisterUpdateTimeFormatEvent(UpdateTimeFormatHandler handler)
        {
            if (UpdateTimeFormatEvent == null) return;

            // The loop walks a fixed copy of the list, so removals inside it do not change the
            // iteration, and every matching registration is removed.
            Delegate[] listeners = UpdateTimeFormatEvent.GetInvocationList();

            for (int i = 0; i < listeners.Length; i++)
            {
                Delegate listener = listeners[i];
                // Matches on the method and on the instance that registered it, so other
                // instances keep their subscriptions.
                if (listener.Method == handler.Method && ReferenceEquals(listener.Target, handler.Target))
                {
                    UpdateTimeFormatEvent -= (UpdateTimeFormatHandler)listener;
                }
            }
        }

        public static void RaiseUpdateTimeFormatEvent()
        {
            // With no subscribers the event is null and nothing is called.
            UpdateTimeFormatEvent?.Invoke();
        }
    }
}
