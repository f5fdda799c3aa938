// The screen designer (Graphics.dll) is not in the code: the property objects and helpers GraphicsEngine and the
// Viewer call, with the behaviour their callers read from them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using Editors.PropertyObjects;
using Graphics.Objects;
using Graphics.Objects.Properties;
using Kernel.Helpers;
using Kernel.Logic;

namespace Graphics
{
    /// <summary>
    /// The jobs the engine queues for its thread.
    /// </summary>
    public static class RenderData
    {
        public enum ShaderParams
        {
            Open,
            Close,
            Cache
        }
    }

    /// <summary>
    /// The keyboard layout of the kiosk language, for the on-screen keyboard.
    /// </summary>
    public static class KeyboardLayout
    {
        public static void Load(CultureInfo culture)
        {
            if (culture != null)
            {
                InputLanguageManager.Current.CurrentInputLanguage = culture;
            }
        }
    }
}

namespace Graphics.Objects.Properties
{
    public class GraphicsDocProperty
    {
        public enum GraphicWindowStyle
        {
            None,
            SingleBorderWindow,
            ThreeDBorderWindow,
            ToolWindow
        }
    }

    /// <summary>
    /// A list property whose value is the selected option.
    /// </summary>
    public class GPropCombo : PropCombo
    {
        public string SelectedValue => Options != null && SelectedIndex >= 0 && SelectedIndex < Options.Count ? Options[SelectedIndex] : null;
    }

    /// <summary>
    /// The cache of a screen or a tab: enabled, and Options (Kernel.Helpers.CacheOptionsEnum: on demand, pre-cached).
    /// </summary>
    public class GPropCache
    {
        public PropBool IsEnable { get; set; } = new PropBool();

        public GPropCombo Options { get; set; } = new GPropCombo();
    }

    /// <summary>
    /// An expression property: its source (Expr), its compiled unit and the value it gave (Expression).
    /// </summary>
    public class GPropExpression
    {
        public string Expr { get; set; }

        public string Expression { get; set; }

        public ILogicalUnit LogicalExpr { get; set; }
    }

    /// <summary>
    /// The pages of a tab.
    /// </summary>
    public class GPropTabConfig
    {
        public ObservableCollection<GTabItem> ColumnsFields { get; } = new ObservableCollection<GTabItem>();
    }
}

namespace Graphics.Helpers
{
    /// <summary>
    /// The runtime windows kept open (hidden) for screens whose cache is enabled, by screen name.
    /// </summary>
    public static class CacheWindowsHelper
    {
        private static readonly Dictionary<string, GRuntimeView> cachedWindows = new Dictionary<string, GRuntimeView>(StringComparer.OrdinalIgnoreCase);

        private static GDocument ReadScreen(string name)
        {
            return new GEditor().CreateDocument(Paths.FormPath(Paths.GraphicsPath, name)) as GDocument;
        }

        /// <summary>
        /// The cache property of the screen, as its file sets it.
        /// </summary>
        public static GPropCache GetCachedWindowProperty(string name)
        {
            return ReadScreen(name)?.Cache;
        }

        public static GRuntimeView GetCachedWindow(string name)
        {
            lock (cachedWindows)
            {
                cachedWindows.TryGetValue(name, out GRuntimeView view);
                return view;
            }
        }

        public static void AddCachedWindow(string name, GRuntimeView view)
        {
            lock (cachedWindows)
            {
                cachedWindows[name] = view;
            }
        }

        public static bool IsWindowCached(string name)
        {
            lock (cachedWindows)
            {
                return cachedWindows.ContainsKey(name);
            }
        }

        public static void ClearCachedWindows()
        {
            lock (cachedWindows)
            {
                cachedWindows.Clear();
            }
        }

        /// <summary>
        /// The screens to cache after the start (cache enabled, pre-cached), each once.
        /// </summary>
        public static Dictionary<string, int> GetPreCacheWindows()
        {
            var result = new Dictionary<string, int>();
            var names = new List<string>();
            Paths.GetDocumentsWithSubFolders(Paths.GraphicsPath, names, "*.gra", "");
            foreach (string name in names)
            {
                GPropCache cache = GetCachedWindowProperty(name);
                if (cache != null && cache.IsEnable.Value && cache.Options.SelectedIndex == (int)CacheOptionsEnum.PreCached)
                {
                    result[name] = 1;
                }
            }
            return result;
        }
    }
}
