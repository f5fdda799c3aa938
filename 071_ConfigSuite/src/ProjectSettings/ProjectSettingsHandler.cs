/*
 * Keeps process-wide static state for project settings: the current settings object, its path,
 * window-position defaults and three static handler fields for started, saved and
 * send-to-redundant notifications. Each Register method first runs the matching Unregister, which
 * removes entries built from the same method, and then appends the new handler, so registering the
 * same delegate again leaves one entry. Add and Remove helpers swap each handler field with a
 * compare-exchange retry loop, so concurrent updates are not lost. InvokeProjectSettingsSaved
 * calls each saved handler in turn with ProjectSettingsPath.
 */
using ConfigSuite.Common;
using ConfigSuite.ParentCode;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using System.Xml.Linq;


namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// Internal Helper class to load/save Settings from exe or code
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Helper to decide is running Testcodes
        /// </summary>
        public static bool IsUnitTest = false;

        #region Event-Handler
        /// <summary>
        /// Multicast delegate fields start null and change only through the Add and Remove helpers
        /// below.
        /// </summary>
        private static ProjectSettingsStartedHandler? mProjectSettingsStartedHandler;
        private static ProjectSettingsSavedHandler? mProjectSettingsSavedHandler;
        private static SendToRedundantHandler? mSendToRedundantHandler;
        #endregion

        /// <summary>
        /// Starts as a fresh instance, so CurrentProjectSetting returns an object before any setter
        /// runs.
        /// </summary>
        private static ProjectSettings mProjectSettings = new();
        /// <summary>
        /// Starts empty; ProjectSettingsPath only reads this field, and the saved handlers receive
        /// this value.
        /// </summary>
        private static string mProjectSettingsPath = string.Empty;

        /// <summary>
        /// When true the current configuaration will not be saved
        /// </summary>
        public static bool SaveProjectDisabled = false;

        /// <summary>
        /// Helpflag for Saving the Project in other process
        /// </summary>
        public static bool SameProcessSaving = false;

        // Fensterposition und Größe
        public const double AutoScale = -1; // = Null

        /// <summary>
        /// Both position fields start at AutoScale (-1), which its own comment marks as having no
        /// value.
        /// </summary>
        private static double mFormLeft = AutoScale;
        private static double mFormTop = AutoScale;

        private static ProjectSettingsHandler? mIni;
        #region Event Handling
        /// <summary>
        /// Event for ProjectSettingsStarted
        /// </summary>
        /// <param name="handler"></param>
        public static void RegisterProjectSettingsStarted(ProjectSettingsStartedHandler handler)
        {
            // Skips the unregister scan when no handler is registered yet.
            if (mProjectSettingsStartedHandler != null)
            {
                UnregisterProjectSettingsStarted(handler);
            }
            // The do-while(false) body runs exactly once.
            do
            {
                AddProjectSettingsStarted(handler);
            }
            while (false);
        }

        public static void UnregisterProjectSettingsStarted(ProjectSettingsStartedHandler handler)
        {
            Delegate[] a;
            int i;

            // Any exception in the scan is swallowed, so unregistering can never throw to the
            // caller; for example, a null handler makes handler.Method throw, and the method
            // returns without change.
            try
            {
                if (mProjectSettingsStartedHandler is not null)
                {
                    // GetInvocationList returns an array snapshot, so removals made inside the
                    // loop do not change the array being walked.
                    a = mProjectSettingsStartedHandler.GetInvocationList();
                    for (i = 0; i < a.Length; i++)
                    {
                        // Only the target method is compared here; Delegate.Remove then removes an
                        // entry only if the method and the target both match. Two objects
                        // subscribing the same instance method both match here, but only the entry
                        // whose target equals the handler's target is removed.
                        if (a[i].Method == handler.Method)
                        {
                            do
                            {
                                RemoveProjectSettingsStarted(handler);
                            }
                            while (false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        [SuppressMessage("Minor Code Smell", "S3903:Types should be defined in named namespaces", Justification = "<Ausstehend>")]
        [field: NonSerialized()]
        public delegate void ProjectSettingsStartedHandler(ProjectSettingsHandler sender, string fileName);

        [SuppressMessage("Minor Code Smell", "S3903:Types should be defined in named namespaces", Justification = "<Ausstehend>")]
        [field: NonSerialized()]
        public delegate void ProjectSettingsSavedHandler(string settingspath);

        public static void RegisterProjectSettingsSaved(ProjectSettingsSavedHandler handler)
        {
            // Same unregister-then-add order as RegisterProjectSettingsStarted, so a repeated
            // registration does not add a second call.
            if (mProjectSettingsSavedHandler != null)
            {
                UnregisterProjectSettingsSaved(handler);
            }

            do
            {
                AddProjectSettingsSaved(handler);
            }
            while (false);
        }

        public static void UnregisterProjectSettingsSaved(ProjectSettingsSavedHandler handler)
        {
            Delegate[] a;
            int i;
            // Exceptions are swallowed the same way as in UnregisterProjectSettingsStarted.
            try
            {
                if (mProjectSettingsSavedHandler is not null)
                {
                    a = mProjectSettingsSavedHandler.GetInvocationList();
                    for (i = 0; i < a.Length; i++)
                    {
                        if (a[i].Method == handler.Method)
                        {
                            do
                            {
                                RemoveProjectSettingsSaved(handler);
                            }
                            while (false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Invokes current Handlers
        /// </summary>
        private static void InvokeProjectSettingsSaved()
        {
            Delegate[] a;
            int i;
            // With no handlers registered nothing is called.
            if (mProjectSettingsSavedHandler is not null)
            {
                // Handlers are invoked one at a time from this snapshot instead of through the
                // multicast delegate, so each call gets its own try block.
                a = mProjectSettingsSavedHandler.GetInvocationList();
                for (i = 0; i < a.Length; i++)
                {
                    ProjectSettingsSavedHandler handler = (ProjectSettingsSavedHandler)a[i];
                    // A handler that throws is traced and skipped, and the handlers after it still
                    // run.
                    try
                    {
                        handler(ProjectSettingsPath);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"ProjectSettingsHandler.ProjectSettingsSaved handler failed: {ex}");
                    }
                }
            }
        }

        private static void AddProjectSettingsStarted(ProjectSettingsStartedHandler value)
        {
            ProjectSettingsStartedHandler? a;
            // Reads the field once; each loop pass then retries from the value that
            // compare-exchange found.
            ProjectSettingsStartedHandler? b = mProjectSettingsStartedHandler;
            do
            {
                a = b;
                // Delegate.Combine with a null first argument returns the added handler itself, so
                // the result is never null here.
                ProjectSettingsStartedHandler d = (ProjectSettingsStartedHandler)Delegate.Combine(a, value)!;

                // Stores d only if the field still holds a. If another thread changed the field in
                // between, the value returned differs from a, and the loop rebuilds d from that
                // newer value.
                b = Interlocked.CompareExchange(ref mProjectSettingsStartedHandler, d, a);
            }
            while (b != a);
        }

        private static void RemoveProjectSettingsStarted(ProjectSettingsStartedHandler value)
        {
            ProjectSettingsStartedHandler? a;
            ProjectSettingsStartedHandler? b = mProjectSettingsStartedHandler;
            do
            {
                a = b;
                // Delegate.Remove returns null once the last handler is removed, which leaves the
                // field null again.
                ProjectSettingsStartedHandler? d = (ProjectSettingsStartedHandler?)Delegate.Remove(a, value);

                b = Interlocked.CompareExchange(ref mProjectSettingsStartedHandler, d, a);
            }
            while (b != a);
        }


        /// <summary>
        /// Same compare-exchange retry loop as AddProjectSettingsStarted, applied to the
        /// saved-handler field.
        /// </summary>
        private static void AddProjectSettingsSaved(ProjectSettingsSavedHandler value)
        {
            ProjectSettingsSavedHandler? a;
            ProjectSettingsSavedHandler? b = mProjectSettingsSavedHandler;
            do
            {
                a = b;
                ProjectSettingsSavedHandler d = (ProjectSettingsSavedHandler)Delegate.Combine(a, value)!;

                b = Interlocked.CompareExchange(ref mProjectSettingsSavedHandler, d, a);
            }
            while (b != a);
        }

        /// <summary>
        /// Same retry loop as RemoveProjectSettingsStarted; the field becomes null when its last
        /// handler goes.
        /// </summary>
        private static void RemoveProjectSettingsSaved(ProjectSettingsSavedHandler value)
        {
            ProjectSettingsSavedHandler? a;
            ProjectSettingsSavedHandler? b = mProjectSettingsSavedHandler;
            do
            {
                a = b;
                ProjectSettingsSavedHandler? d = (ProjectSettingsSavedHandler?)Delegate.Remove(a, value);

                b = Interlocked.CompareExchange(ref mProjectSettingsSavedHandler, d, a);
            }
            while (b != a);
        }
        #endregion

        #region SendToRedundan-Event
        /// <summary>
        /// Handlers receive a configuration string and a settings path.
        /// </summary>
        [SuppressMessage("Minor Code Smell", "S3903:Types should be defined in named namespaces", Justification = "<Ausstehend>")]
        [field: NonSerialized()]
        public delegate void SendToRedundantHandler(string configString, string SettingsPath);

        /// <summary>
        /// Event for SendToRedundant
        /// </summary>
        /// <param name="handler"></param>
        public static void RegisterSendToRedundant(SendToRedundantHandler handler)
        {
            // Same unregister-then-add order as the other two Register methods.
            if (mSendToRedundantHandler is not null)
            {
                UnregisterSendToRedundant(handler);
            }
            do
            {
                AddSendToRedundantHandler(handler);
            }
            while (false);
        }

        /// <summary>
        /// Removes entries whose method matches, and swallows any exception like the other
        /// Unregister methods.
        /// </summary>
        public static void UnregisterSendToRedundant(SendToRedundantHandler handler)
        {
            Delegate[] a;
            int i;

            try
            {
                if (mSendToRedundantHandler is not null)
                {
                    a = mSendToRedundantHandler.GetInvocationList();
                    for (i = 0; i < a.Length; i++)
                    {
                        if (a[i].Method == handler.Method)
                        {
                            do
                            {
                                RemoveSendToRedundantHandler(handler);
                            }
                            while (false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Combines the new handler into mSendToRedundantHandler with the same compare-exchange
        /// retry.
        /// </summary>
        private static void AddSendToRedundantHandler(SendToRedundantHandler value)
        {
            SendToRedundantHandler? a;
            SendToRedundantHandler? b = mSendToRedundantHandler;
            do
            {
                a = b;
                SendToRedundantHandler d = (SendToRedundantHandler)Delegate.Combine(a, value)!;

                b = Interlocked.CompareExchange(ref mSendToRedundantHandler, d, a);
            }
            while (b != a);
        }

        /// <summary>
        /// Removes the handler from mSendToRedundantHandler with the same compare-exchange retry.
        /// </summary>
        private static void RemoveSendToRedundantHandler(SendToRedundantHandler value)
        {
            SendToRedundantHandler? a;
            SendToRedundantHandler? b = mSendToRedundantHandler;
            do
            {
                a = b;
                SendToRedundantHandler? d = (SendToRedundantHandler?)Delegate.Remove(a, value);

                b = Interlocked.CompareExchange(ref mSendToRedundantHandler, d, a);
            }
            while (b != a);
        }


        #endregion
        /// <summary>
        ///  Current Settingsobject
        /// </summary>
        public static ProjectSettings CurrentProjectSetting
        {
            // Returns the shared static instance itself, so changes a caller makes to it are seen
            // by every other caller.
            get
            {
                return mProjectSettings;
            }
            // The setter is private, so only code inside ProjectSettingsHandler can replace the
            // shared instance.
            private set
            {
                mProjectSettings = value;
            }
        }

        /// <summary>
        /// Some <see langword="Helper"/> Property
        /// </summary>
        public static string ProjectSettingsPath { get => mProjectSettingsPath; }
    }
}
