/*
 * A static hub through which the kernel reaches language services without depending on them:
 * another part of the program registers delegates, and kernel code calls the static invokers to
 * read or set the selected language, look up text, translate, list dictionaries and send refresh
 * notices. Each service has the same four parts: a private static delegate field, an event whose
 * add and remove change that field without locks, a Register and Unregister pair, and an invoker
 * that copies the field before calling it. When no handler is registered, each invoker returns
 * early, returns null, returns an empty dictionary, or falls back to its input.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Kernel.Helpers
{
    /// <summary>
    /// A classe LanguageHelper.
    /// </summary>
    public class LanguageHelper
    {
        /// <summary>
        /// Global switch that GetSelectedLanguage checks before calling any handler; when false
        /// that method returns an empty string. Within this class no other member reads it. It is a
        /// plain mutable static field, so any code can change it at any time.
        /// </summary>
        public static bool IsLanguageEnabled = true;

        /// <summary>
        /// Handler type for the notice that the language dictionary changed. It receives a key and
        /// returns nothing, so every subscriber in the invocation list runs in order.
        /// </summary>
        public delegate void UpdateLanguageDictionaryHandler(string newKey);
        /// <summary>
        /// Backing multicast delegate for UpdateLanguageDictionaryEvent. It is null when no
        /// subscriber is attached. It is changed only through the event accessors, and the invokers
        /// read it into a local before calling it.
        /// </summary>
        private static UpdateLanguageDictionaryHandler onUpdateLanguageDictionary;

        public static event UpdateLanguageDictionaryHandler UpdateLanguageDictionaryEvent
        {
            // Lock-free add: read the current list, build a new combined delegate, and publish it
            // only if the field still holds the list that was read. If another thread changed the
            // field in the meantime, CompareExchange returns that other value, the comparison
            // fails, and the loop tries again with the fresh list.
            add
            {
                UpdateLanguageDictionaryHandler handler;
                do
                {
                    handler = onUpdateLanguageDictionary;
                    // Delegates are immutable, so Combine returns a new instance and the list that
                    // was read stays unchanged. This is what lets the compare-and-swap below
                    // detect a change made by another thread.
                    UpdateLanguageDictionaryHandler newValue = (UpdateLanguageDictionaryHandler)Delegate.Combine(handler, value);
                    // CompareExchange writes newValue only when the field still equals handler,
                    // and it always returns the value it found. Getting handler back means this
                    // write won, so the loop ends.
                    if (handler == Interlocked.CompareExchange(ref onUpdateLanguageDictionary, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            // Same retry loop as add, but with Delegate.Remove. Removing a delegate that is not in
            // the list gives back an equal list, and the swap still succeeds. Removing the last
            // entry leaves the field null.
            remove
            {
                UpdateLanguageDictionaryHandler handler;
                do
                {
                    handler = onUpdateLanguageDictionary;
                    UpdateLanguageDictionaryHandler newValue = (UpdateLanguageDictionaryHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onUpdateLanguageDictionary, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>
        /// Registers handler so that its method appears only once. Every existing entry whose
        /// Method equals handler.Method is removed before handler is added. If no list exists yet,
        /// the handler is simply added.
        /// </summary>
        public static void RegisterUpdateLanguageDictionary(UpdateLanguageDictionaryHandler handler)
        {
            // When any handler is already attached, Unregister reads handler.Method, so a null
            // handler throws here. With an empty list, adding null leaves the field null.
            if (onUpdateLanguageDictionary != null)
            {
                UnregisterUpdateLanguageDictionary(handler);
                UpdateLanguageDictionaryEvent += handler;
                return;
            }
            UpdateLanguageDictionaryEvent += handler;
        }

        /// <summary>
        /// Removes every subscribed delegate whose target method matches handler's method. The
        /// target object is not compared, so delegates bound to different instances of the same
        /// method are all removed.
        /// </summary>
        public static void UnregisterUpdateLanguageDictionary(UpdateLanguageDictionaryHandler handler)
        {
            if (onUpdateLanguageDictionary == null)
            {
                return;
            }
            // GetInvocationList returns a separate array, so removing entries through the event
            // inside the loop does not change the array being iterated.
            var handlers = onUpdateLanguageDictionary.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                // Comparing MethodInfo lets a caller unregister with a freshly created delegate
                // instance for the same method, even though it is not the same delegate object
                // that was added.
                if(del.Method == handler.Method)
                {
                    UpdateLanguageDictionaryEvent -= (UpdateLanguageDictionaryHandler)del;
                }
            }
        }

        /// <summary>
        /// Raises the dictionary-update notice with newKey. With no subscribers it does nothing.
        /// </summary>
        public static void UpdateLanguageDictionary(string newKey)
        {
            // Reading the field once into a local means that a removal on another thread after the
            // null check cannot turn the call below into a call on null.
            var handler = onUpdateLanguageDictionary;
            if(handler == null)
            {
                return;
            }
            handler(newKey);
        }

        /// <summary>
        /// Builds the text of a script call, GetLanguageValue('...'), with text as a single-quoted
        /// argument. Null or empty text gives the two-character literal '' instead of a call.
        /// </summary>
        public static string GetHtmlLanguegeValue(string text, bool endLine = true)
        {
            // An empty input yields just a pair of quotes, with no call wrapper and no terminator,
            // whatever endLine is.
            if (string.IsNullOrEmpty(text))
            {
                return "''";
            }
            // These replacements run in sequence, so each one also acts on what the earlier ones
            // produced. The backslash replacement runs first so the backslashes inserted for line
            // breaks are not doubled. Reordering these steps changes the output.
            var msg = text
                .Replace("\\", "\\\\")
                .Replace("'", "*SV_SQ*")
                .Replace("\r\n", "\\n")
                .Replace("\n", "\\n");
            // endLine adds a semicolon and a real newline. Example: text Don't followed by CRLF
            // then stop. Each apostrophe becomes *SV_SQ*, so it cannot close the quoted argument.
            // The CRLF becomes a backslash and n, so the result is
            // GetLanguageValue('Don*SV_SQ*t\nstop'); plus a newline. CRLF is replaced before the
            // lone LF; otherwise the carriage return would stay in the output. A lone CR is left
            // unchanged.
            return "GetLanguageValue('" + msg + "')" + (endLine ? ";\n" : "");
        }

        /// <summary>A delegate used by event to get the seleceted language of Chrome and change Server UI language.</summary>
        public delegate string GetSelectedLanguageHandler();
        /// <summary>
        /// Backing field for GetSelectedLanguageEvent. If several handlers are attached, the
        /// invocation returns only the last handler's result.
        /// </summary>
        private static GetSelectedLanguageHandler onGetSelectedLanguage;

        /// <summary>Event used to get the seleceted language of Chrome and change Server UI language.</summary>
        public static event GetSelectedLanguageHandler GetSelectedLanguageEvent
        {
            add
            {
                GetSelectedLanguageHandler handler;
                do
                {
                    handler = onGetSelectedLanguage;
                    GetSelectedLanguageHandler newValue = (GetSelectedLanguageHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetSelectedLanguage, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                GetSelectedLanguageHandler handler;
                do
                {
                    handler = onGetSelectedLanguage;
                    GetSelectedLanguageHandler newValue = (GetSelectedLanguageHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetSelectedLanguage, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to get language.</summary>
        public static void RegisterGetSelectedLanguage(GetSelectedLanguageHandler handler)
        {
            // Same duplicate-replacing registration as RegisterUpdateLanguageDictionary. A handler
            // on a new instance replaces one that uses the same method on an older instance.
            if (onGetSelectedLanguage != null)
            {
                UnregisterGetSelectedLanguage(handler);
                GetSelectedLanguageEvent += handler;
                return;
            }
            GetSelectedLanguageEvent += handler;
        }

        /// <summary>Unresgister method to get language.</summary>
        public static void UnregisterGetSelectedLanguage(GetSelectedLanguageHandler handler)
        {
            if (onGetSelectedLanguage == null)
            {
                return;
            }
            // Removal compares methods only, as in UnregisterUpdateLanguageDictionary.
            var handlers = onGetSelectedLanguage.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    GetSelectedLanguageEvent -= (GetSelectedLanguageHandler)del;
                }
            }
        }

        /// <summary>Gets the currently selected language in Chrome - Ex: pt - en - fr.</summary>
        public static string GetSelectedLanguage()
        {
            // Two different empty answers: with the language feature disabled the result is an
            // empty string, even if a handler exists. With it enabled but no handler registered,
            // the result is null. Callers must treat these two cases separately.
            if(!IsLanguageEnabled)
            {
                return "";
            }
            var handler = onGetSelectedLanguage;
            if (handler == null)
            {
                return null;
            }
            // A multicast delegate with a return value runs every handler and returns the value of
            // the last one.
            return handler();
        }

        /// <summary>A delegate used by event to set the seleceted language of Server UI language.</summary>
        public delegate void SetSelectedLanguageHandler(string language);
        /// <summary>
        /// Backing field for SetSelectedLanguageEvent. Unlike the getter, SetSelectedLanguage
        /// ignores IsLanguageEnabled.
        /// </summary>
        private static SetSelectedLanguageHandler onSetSelectedLanguage;

        /// <summary>Event used to set the seleceted language of Server UI language.</summary>
        public static event SetSelectedLanguageHandler SetSelectedLanguageEvent
        {
            add
            {
                SetSelectedLanguageHandler handler;
                do
                {
                    handler = onSetSelectedLanguage;
                    SetSelectedLanguageHandler newValue = (SetSelectedLanguageHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onSetSelectedLanguage, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                SetSelectedLanguageHandler handler;
                do
                {
                    handler = onSetSelectedLanguage;
                    SetSelectedLanguageHandler newValue = (SetSelectedLanguageHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onSetSelectedLanguage, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to set language.</summary>
        public static void RegisterSetSelectedLanguage(SetSelectedLanguageHandler handler)
        {
            if (onSetSelectedLanguage != null)
            {
                UnregisterSetSelectedLanguage(handler);
                SetSelectedLanguageEvent += handler;
                return;
            }
            SetSelectedLanguageEvent += handler;
        }

        /// <summary>Unresgister method to set language.</summary>
        public static void UnregisterSetSelectedLanguage(SetSelectedLanguageHandler handler)
        {
            if (onSetSelectedLanguage == null)
            {
                return;
            }
            var handlers = onSetSelectedLanguage.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    SetSelectedLanguageEvent -= (SetSelectedLanguageHandler)del;
                }
            }
        }

        /// <summary>Sets the language in the Chrome browser.</summary>
        public static void SetSelectedLanguage(string language)
        {
            // Passes language on unchanged to every subscriber, null included. With no subscriber
            // the call does nothing.
            var handler = onSetSelectedLanguage;
            if (handler == null)
            {
                return;
            }
            handler(language);
        }

        /// <summary>A delegate used by event to get the language value of a key in current selected language.</summary>
        public delegate string GetLanguageValueHandler(string key);
        /// <summary>
        /// Backing field for GetLanguageValueEvent. When several handlers are attached,
        /// GetLanguageValue sees only the last handler's return value.
        /// </summary>
        private static GetLanguageValueHandler onGetLanguageValue;

        /// <summary>Event used to get the language value of a key in current selected language.</summary>
        public static event GetLanguageValueHandler GetLanguageValueEvent
        {
            add
            {
                GetLanguageValueHandler handler;
                do
                {
                    handler = onGetLanguageValue;
                    GetLanguageValueHandler newValue = (GetLanguageValueHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguageValue, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                GetLanguageValueHandler handler;
                do
                {
                    handler = onGetLanguageValue;
                    GetLanguageValueHandler newValue = (GetLanguageValueHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguageValue, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to get value in file.</summary>
        public static void RegisterGetLanguageValue(GetLanguageValueHandler handler)
        {
            if (onGetLanguageValue != null)
            {
                UnregisterGetLanguageValue(handler);
                GetLanguageValueEvent += handler;
                return;
            }
            GetLanguageValueEvent += handler;
        }

        /// <summary>Unresgister method to get value in file.</summary>
        public static void UnregisterGetLanguageValue(GetLanguageValueHandler handler)
        {
            if (onGetLanguageValue == null)
            {
                return;
            }
            var handlers = onGetLanguageValue.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    GetLanguageValueEvent -= (GetLanguageValueHandler)del;
                }
            }
        }

        /// <summary>Gets the value in the server text file.</summary>
        public static string GetLanguageValue(string key)
        {
            // Lookup with fallback: the key itself is returned whenever no handler exists or the
            // handler returns null or empty. Example: key "Save" with no provider registered gives
            // "Save". This method never returns null unless key is null.
            string result;
            var handler = onGetLanguageValue;
            if (handler == null)
            {
                result = null;
            }
            else
            {
                result = handler(key);
            }
            // An empty string from the handler counts as not found, so a translation cannot be set
            // to blank text through this path.
            if(!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return key;
        }

        /// <summary>A delegate used by event to get the translation of a text to a target language.</summary>
        public delegate string GetLanguageTranslationHandler(string text, string targetLanguage, string sourceLanguage);
        /// <summary>
        /// Backing field for GetLanguageTranslationEvent. Its handler receives the text, the target
        /// language and the source language, in that order.
        /// </summary>
        private static GetLanguageTranslationHandler onGetLanguageTranslation;

        /// <summary>Event used to get the translation of a text to a target language.</summary>
        public static event GetLanguageTranslationHandler GetLanguageTranslationEvent
        {
            add
            {
                GetLanguageTranslationHandler handler;
                do
                {
                    handler = onGetLanguageTranslation;
                    GetLanguageTranslationHandler newValue = (GetLanguageTranslationHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguageTranslation, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                GetLanguageTranslationHandler handler;
                do
                {
                    handler = onGetLanguageTranslation;
                    GetLanguageTranslationHandler newValue = (GetLanguageTranslationHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguageTranslation, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to get a text to a language.</summary>
        public static void RegisterGetLanguageTranslation(GetLanguageTranslationHandler handler)
        {
            if (onGetLanguageTranslation != null)
            {
                UnregisterGetLanguageTranslation(handler);
                GetLanguageTranslationEvent += handler;
                return;
            }
            GetLanguageTranslationEvent += handler;
        }

        /// <summary>Unresgister method to get a text to a language.</summary>
        public static void UnregisterGetLanguageTranslation(GetLanguageTranslationHandler handler)
        {
            if (onGetLanguageTranslation == null)
            {
                return;
            }
            var handlers = onGetLanguageTranslation.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    GetLanguageTranslationEvent -= (GetLanguageTranslationHandler)del;
                }
            }
        }

        /// <summary>Gets the translation of a text to target languages.</summary>
        public static string GetLanguageTranslation(string text, string targetLanguage)
        {
            // The two-argument overload passes null as the source language and leaves it to the
            // handler to decide what that means. Unlike GetLanguageValue, this method returns null
            // rather than the original text when no handler is registered.
            var handler = onGetLanguageTranslation;
            if (handler == null)
            {
                return null;
            }
            return handler(text, targetLanguage, null);
        }

        /// <summary>Gets the translation of a text to target languages.</summary>
        public static string GetLanguageTranslation(string text, string targetLanguage, string sourceLanguage)
        {
            // The source language is passed through unchecked, and the method returns null when no
            // handler is registered.
            var handler = onGetLanguageTranslation;
            if (handler == null)
            {
                return null;
            }
            return handler(text, targetLanguage, sourceLanguage);
        }

        /// <summary>A delegate used by event to get all languages dictionaries.</summary>
        public delegate Dictionary<string, Dictionary<string, string>> GetLanguagesDictionariesHandler();
        /// <summary>
        /// Backing field for GetLanguagesDictionariesEvent. Its handler returns an outer dictionary
        /// of inner string-to-string dictionaries.
        /// </summary>
        private static GetLanguagesDictionariesHandler onGetLanguagesDictionaries;

        /// <summary>Event used to get all languages dictionaries.</summary>
        public static event GetLanguagesDictionariesHandler GetLanguagesDictionariesEvent
        {
            add
            {
                GetLanguagesDictionariesHandler handler;
                do
                {
                    handler = onGetLanguagesDictionaries;
                    GetLanguagesDictionariesHandler newValue = (GetLanguagesDictionariesHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguagesDictionaries, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                GetLanguagesDictionariesHandler handler;
                do
                {
                    handler = onGetLanguagesDictionaries;
                    GetLanguagesDictionariesHandler newValue = (GetLanguagesDictionariesHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onGetLanguagesDictionaries, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to get language dictionary.</summary>
        public static void RegisterGetLanguagesDictionaries(GetLanguagesDictionariesHandler handler)
        {
            if (onGetLanguagesDictionaries != null)
            {
                UnregisterGetLanguagesDictionaries(handler);
                GetLanguagesDictionariesEvent += handler;
                return;
            }
            GetLanguagesDictionariesEvent += handler;
        }

        /// <summary>Unresgister method to get language dictionary.</summary>
        public static void UnregisterGetLanguagesDictionaries(GetLanguagesDictionariesHandler handler)
        {
            if (onGetLanguagesDictionaries == null)
            {
                return;
            }
            var handlers = onGetLanguagesDictionaries.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    GetLanguagesDictionariesEvent -= (GetLanguagesDictionariesHandler)del;
                }
            }
        }

        /// <summary>Gets all languages providers.</summary>
        public static Dictionary<string, Dictionary<string, string>> GetLanguagesDictionaries()
        {
            // The null-conditional call skips the call entirely when no handler is attached, and
            // gives null in that case.
            var result = onGetLanguagesDictionaries?.Invoke();
            // Callers never receive null. A new empty dictionary is created on each such call, so
            // changes a caller makes to it are not kept or shared.
            return result ?? new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>A delegate used by event to update UpdateGraphicsOpened in language UI.</summary>
        public delegate void UpdateGraphicsOpenedHandler();
        /// <summary>
        /// Backing field for UpdateGraphicsOpenedEvent. Its handlers take no arguments and return
        /// nothing.
        /// </summary>
        private static UpdateGraphicsOpenedHandler onUpdateGraphicsOpened;

        /// <summary>Event used to update UpdateGraphicsOpened language UI.</summary>
        public static event UpdateGraphicsOpenedHandler UpdateGraphicsOpenedEvent
        {
            add
            {
                UpdateGraphicsOpenedHandler handler;
                do
                {
                    handler = onUpdateGraphicsOpened;
                    UpdateGraphicsOpenedHandler newValue = (UpdateGraphicsOpenedHandler)Delegate.Combine(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onUpdateGraphicsOpened, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }

            remove
            {
                UpdateGraphicsOpenedHandler handler;
                do
                {
                    handler = onUpdateGraphicsOpened;
                    UpdateGraphicsOpenedHandler newValue = (UpdateGraphicsOpenedHandler)Delegate.Remove(handler, value);
                    if (handler == Interlocked.CompareExchange(ref onUpdateGraphicsOpened, newValue, handler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>Resgister method to update UpdateGraphicsOpened.</summary>
        public static void RegisterUpdateGraphicsOpened(UpdateGraphicsOpenedHandler handler)
        {
            // Same replace-then-add registration as the other Register methods. It calls
            // UnRegisterUpdateGraphicsOpened, whose capital R differs from the other unregister
            // methods.
            if (onUpdateGraphicsOpened != null)
            {
                UnRegisterUpdateGraphicsOpened(handler);
                UpdateGraphicsOpenedEvent += handler;
                return;
            }
            UpdateGraphicsOpenedEvent += handler;
        }

        /// <summary>Unresgister method to update UpdateGraphicsOpened.</summary>
        public static void UnRegisterUpdateGraphicsOpened(UpdateGraphicsOpenedHandler handler)
        {
            if (onUpdateGraphicsOpened == null)
            {
                return;
            }
            // Iterates a copy of the invocation list and removes every entry with the same method,
            // as in the other unregister methods.
            var handlers = onUpdateGraphicsOpened.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                var del = handlers[i];
                if (del.Method == handler.Method)
                {
                    UpdateGraphicsOpenedEvent -= (UpdateGraphicsOpenedHandler)del;
                }
            }
        }

        /// <summary>
        /// Raises the no-argument notice to every subscriber in registration order, and does
        /// nothing when none is attached. The field is copied to a local first, as in the other
        /// invokers.
        /// </summary>
        public static void UpdateGraphicsOpened()
        {
            var handler = onUpdateGraphicsOpened;
            if (handler == null)
            {
                return;
            }
            handler();
        }
    }
}
