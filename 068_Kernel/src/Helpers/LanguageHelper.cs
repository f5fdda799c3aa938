/*
 * Routes language work to handlers that other code registers on static events: reading and setting
 * the current language, looking up a key's text, translating, listing dictionaries, and two change
 * notifications. When no handler is registered, each call falls back to a default. Each Register
 * method first removes any delegate whose target method matches the new one, so registering the
 * same method again replaces it rather than stacking it. BeginLanguageUpdateCapture pushes a scope
 * onto a flow-local chain. While that scope is active in the current async flow,
 * UpdateLanguageDictionary hands keys to the scope's callback instead of raising the event, and
 * IsLanguageEnabled is held true until the scope is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;

namespace Kernel.Helpers
{
    public class LanguageHelper
    {
        public delegate void UpdateLanguageDictionaryHandler(string newKey);
        public delegate string GetSelectedLanguageHandler();
        public delegate void SetSelectedLanguageHandler(string language);
        public delegate string GetLanguageValueHandler(string key);
        public delegate string GetLanguageTranslationHandler(string text, string targetLanguage, string sourceLanguage);
        public delegate Dictionary<string, Dictionary<string, string>> GetLanguagesDictionariesHandler();
        public delegate void UpdateGraphicsOpenedHandler();

        /// <summary>
        /// Checked only by GetSelectedLanguage. When this is false, that call returns "" without
        /// asking the handler. The field is static and shared across all threads, unlike the
        /// flow-local capture scope.
        /// </summary>
        public static bool IsLanguageEnabled = true;

        /// <summary>
        /// Holds the innermost capture scope for the current async flow. Nested scopes link back
        /// through their _previous field, so disposing the inner scope makes the outer one current
        /// again.
        /// </summary>
        private static readonly AsyncLocal<LanguageTextUpdateScope?> TextUpdateScope = new();

        /// <summary>
        /// The caller must dispose the returned object, typically with a using block. Disposing
        /// restores the previous scope and the earlier IsLanguageEnabled value. Until then, every
        /// UpdateLanguageDictionary call in this flow and its child async flows goes to capture.
        /// </summary>
        public static IDisposable BeginLanguageUpdateCapture(Action<string> capture)
        {
            if (capture == null)
                throw new ArgumentNullException(nameof(capture));

            var scope = new LanguageTextUpdateScope(capture, TextUpdateScope.Value);
            TextUpdateScope.Value = scope;
            return scope;

        }

        public static event UpdateLanguageDictionaryHandler? UpdateLanguageDictionaryEvent;
        /// <summary>
        /// Handlers are matched by Method alone, ignoring the target instance. If two different
        /// objects register the same instance method, the second registration replaces the first.
        /// </summary>
        public static void RegisterUpdateLanguageDictionary(UpdateLanguageDictionaryHandler handler)
        {
            if (UpdateLanguageDictionaryEvent != null)
                UnregisterUpdateLanguageDictionary(handler);
            UpdateLanguageDictionaryEvent += handler;
        }
        public static void UnregisterUpdateLanguageDictionary(UpdateLanguageDictionaryHandler handler)
        {
            if (UpdateLanguageDictionaryEvent != null)
            {
                // GetInvocationList returns an array copy, so removing delegates from the event
                // inside this loop doesn't disturb the iteration.
                foreach (Delegate d in UpdateLanguageDictionaryEvent.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                        UpdateLanguageDictionaryEvent -= (UpdateLanguageDictionaryHandler)d;
                }
            }
        }
        /// <summary>
        /// When a capture scope is active, the key goes only to that scope and subscribers of the
        /// event are not notified.
        /// </summary>
        public static void UpdateLanguageDictionary(string newKey)
        {
            var scope = TextUpdateScope.Value;
            if (scope != null)
            {
                scope.CaptureKey(newKey);
                return;
            }

            if (UpdateLanguageDictionaryEvent != null) UpdateLanguageDictionaryEvent(newKey);
        }
        /// <summary>
        /// Builds a JavaScript call expression as text. Backslashes are doubled first, so the "\n"
        /// escapes added later are not doubled again. CRLF is replaced before LF, so a CRLF becomes
        /// a single \n with no stray carriage return. Single quotes become the *SV_SQ* marker
        /// rather than \'. For example, "it's" gives GetLanguageValue('it*SV_SQ*s');\n. Null or
        /// empty text gives the literal '' instead of a call.
        /// </summary>
        public static string GetHtmlLanguegeValue(string text, bool endLine = true)
        {
            if (string.IsNullOrEmpty(text))
                return endLine ? "'';\n" : "''";
            else
                return "GetLanguageValue('" + text.Replace("\\", "\\\\").Replace("'", "*SV_SQ*").Replace("\r\n", "\\n").Replace("\n", "\\n") + "')" + (endLine ? ";\n" : "");
        }

        public static event GetSelectedLanguageHandler? GetSelectedLanguageEvent;
        public static void RegisterGetSelectedLanguage(GetSelectedLanguageHandler handler)
        {
            if (GetSelectedLanguageEvent != null)
                UnregisterGetSelectedLanguage(handler);
            GetSelectedLanguageEvent += handler;
        }
        public static void UnregisterGetSelectedLanguage(GetSelectedLanguageHandler handler)
        {
            if (GetSelectedLanguageEvent != null)
            {
                Delegate[] d = GetSelectedLanguageEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        GetSelectedLanguageEvent -= (GetSelectedLanguageHandler)del;
                }
            }
        }
        /// <summary>
        /// Returns "" when language is disabled and null when no handler is registered. With
        /// several handlers, the return value of the last one invoked is what comes back.
        /// </summary>
        public static string? GetSelectedLanguage()
        {
            if (!IsLanguageEnabled) return "";
            if (GetSelectedLanguageEvent != null) return GetSelectedLanguageEvent();
            return null;
        }


        public static event SetSelectedLanguageHandler? SetSelectedLanguageEvent;
        public static void RegisterSetSelectedLanguage(SetSelectedLanguageHandler handler)
        {
            if (SetSelectedLanguageEvent != null)
                UnregisterSetSelectedLanguage(handler);
            SetSelectedLanguageEvent += handler;
        }
        public static void UnregisterSetSelectedLanguage(SetSelectedLanguageHandler handler)
        {
            if (SetSelectedLanguageEvent != null)
            {
                Delegate[] d = SetSelectedLanguageEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        SetSelectedLanguageEvent -= (SetSelectedLanguageHandler)del;
                }
            }
        }
        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        public static void SetSelectedLanguage(string language)
        {
            if (SetSelectedLanguageEvent != null) SetSelectedLanguageEvent(language);
        }



        public static event GetLanguageValueHandler? GetLanguageValueEvent;
        public static void RegisterGetLanguageValue(GetLanguageValueHandler handler)
        {
            if (GetLanguageValueEvent != null)
                UnregisterGetLanguageValue(handler);
            GetLanguageValueEvent += handler;
        }
        public static void UnregisterGetLanguageValue(GetLanguageValueHandler handler)
        {
            if (GetLanguageValueEvent != null)
            {
                Delegate[] d = GetLanguageValueEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        GetLanguageValueEvent -= (GetLanguageValueHandler)del;
                }
            }
        }
        /// <summary>
        /// Falls back to the key itself when no handler is registered or the handler returns null
        /// or empty. For example, "Save" with no handler returns "Save". The result is null only if
        /// the key passed in was null.
        /// </summary>
        public static string? GetLanguageValue(string key)
        {
            string? res = GetLanguageValueEvent != null ? GetLanguageValueEvent(key) : null;
            if (!string.IsNullOrEmpty(res)) return res;
            return key;
        }



        public static event GetLanguageTranslationHandler? GetLanguageTranslationEvent;
        public static void RegisterGetLanguageTranslation(GetLanguageTranslationHandler handler)
        {
            if (GetLanguageTranslationEvent != null)
                UnregisterGetLanguageTranslation(handler);
            GetLanguageTranslationEvent += handler;
        }
        public static void UnregisterGetLanguageTranslation(GetLanguageTranslationHandler handler)
        {
            if (GetLanguageTranslationEvent != null)
            {
                Delegate[] d = GetLanguageTranslationEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        GetLanguageTranslationEvent -= (GetLanguageTranslationHandler)del;
                }
            }
        }
        /// <summary>
        /// Passes null as the source language to the handler. Unlike GetLanguageValue, this returns
        /// null when no handler is registered, rather than the input text.
        /// </summary>
        public static string? GetLanguageTranslation(string text, string targetLanguage)
        {
            return GetLanguageTranslationEvent != null ? GetLanguageTranslationEvent(text, targetLanguage, null!) : null;
        }
        public static string? GetLanguageTranslation(string text, string targetLanguage, string sourceLanguage)
        {
            return GetLanguageTranslationEvent != null ? GetLanguageTranslationEvent(text, targetLanguage, sourceLanguage) : null;
        }

        public static event GetLanguagesDictionariesHandler? GetLanguagesDictionariesEvent;
        public static void RegisterGetLanguagesDictionaries(GetLanguagesDictionariesHandler handler)
        {
            if (GetLanguagesDictionariesEvent != null)
                UnregisterGetLanguagesDictionaries(handler);
            GetLanguagesDictionariesEvent += handler;
        }
        public static void UnregisterGetLanguagesDictionaries(GetLanguagesDictionariesHandler handler)
        {
            if (GetLanguagesDictionariesEvent != null)
            {
                Delegate[] d = GetLanguagesDictionariesEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        GetLanguagesDictionariesEvent -= (GetLanguagesDictionariesHandler)del;
                }
            }
        }
        /// <summary>
        /// Never returns null: when there is no handler, or the handler returns null, a new empty
        /// dictionary is returned.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> GetLanguagesDictionaries()
        {
            Dictionary<string, Dictionary<string, string>>? res = GetLanguagesDictionariesEvent != null ? GetLanguagesDictionariesEvent() : null;
            if (res == null) res = new();
            return res;
        }

        public static event UpdateGraphicsOpenedHandler? UpdateGraphicsOpenedEvent;
        public static void RegisterUpdateGraphicsOpened(UpdateGraphicsOpenedHandler handler)
        {
            if (UpdateGraphicsOpenedEvent != null)
                UnRegisterUpdateGraphicsOpened(handler);
            UpdateGraphicsOpenedEvent += handler;
        }
        public static void UnRegisterUpdateGraphicsOpened(UpdateGraphicsOpenedHandler handler)
        {
            if (UpdateGraphicsOpenedEvent != null)
            {
                Delegate[] d = UpdateGraphicsOpenedEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    Delegate del = d[i];
                    if (del.Method == handler.Method)
                        UpdateGraphicsOpenedEvent -= (UpdateGraphicsOpenedHandler)del;
                }
            }
        }
        public static void UpdateGraphicsOpened()
        {
            // Copies the event to a local before the null check, so an unsubscribe from another
            // thread between the check and the call can't cause a null invocation.
            UpdateGraphicsOpenedHandler? ev = UpdateGraphicsOpenedEvent;
            if (ev != null) ev();
        }

        /// <summary>
        /// Flow-local record of one capture session. It keeps the callback, the scope it shadows
        /// and the IsLanguageEnabled value that was in effect before it started.
        /// </summary>
        private sealed class LanguageTextUpdateScope : IDisposable
        {
            private readonly Action<string> _capture;
            private readonly LanguageTextUpdateScope? _previous;
            private readonly bool _previousIsLanguageEnabled;
            private bool _disposed;

            public LanguageTextUpdateScope(Action<string> capture, LanguageTextUpdateScope? previous)
            {
                _capture = capture;
                _previous = previous;
                // Saves the current flag, then forces it true. The flag is static rather than
                // flow-local, so this change is visible on every thread while the scope lives.
                _previousIsLanguageEnabled = IsLanguageEnabled;
                IsLanguageEnabled = true;
            }

            /// <summary>
            /// Once the scope is disposed, keys are dropped. This matters for code that still holds
            /// a reference to the scope after disposal.
            /// </summary>
            public void CaptureKey(string key)
            {
                if (!_disposed)
                    _capture(key);
            }

            public void Dispose()
            {
                // Makes Dispose idempotent, so the flag and chain are restored only once.
                if (_disposed)
                    return;

                _disposed = true;
                // The flow-local value is reset only if this scope is still the current one. If an
                // inner scope is still current, it is left in place. IsLanguageEnabled is restored
                // in either case.
                if (ReferenceEquals(TextUpdateScope.Value, this))
                    TextUpdateScope.Value = _previous;
                IsLanguageEnabled = _previousIsLanguageEnabled;
            }
        }
    }
}
