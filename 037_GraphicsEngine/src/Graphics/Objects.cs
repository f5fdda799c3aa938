// The screen designer (Graphics.dll) is not in the code: the graphic objects with the members GraphicsEngine calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Editors.PropertyObjects;
using Graphics.Objects.Properties;
using Kernel.Engine;
using Kernel.Helpers;

namespace Graphics.Objects
{
    public interface IGraphicObject
    {
        void Subscribe(IEngine eng, bool activate);

        void SetObjectInitValues();

        void UpdateEditDoActionComponents();

        void UpdateReadOnlyComponents();
    }

    /// <summary>
    /// A graphic object of a screen: its WPF element and the screen it lies on.
    /// </summary>
    public abstract class AbstractGObject : IGraphicObject
    {
        public GDocument ParentDocument { get; set; }

        public FrameworkElement Component { get; set; }

        public PropEdit Name { get; set; } = new PropEdit();

        // The objects' links, initial values and access rights belong to the designer, which is not in the code.
        public virtual void Subscribe(IEngine eng, bool activate)
        {
        }

        public virtual void SetObjectInitValues()
        {
        }

        public virtual void UpdateEditDoActionComponents()
        {
        }

        public virtual void UpdateReadOnlyComponents()
        {
        }
    }

    /// <summary>
    /// A group of objects.
    /// </summary>
    public class GGrouping : AbstractGObject
    {
        public ObservableCollection<IGraphicObject> Children { get; } = new ObservableCollection<IGraphicObject>();
    }

    /// <summary>
    /// A user object (a template placed on a screen) and its objects.
    /// </summary>
    public class GUserObject : AbstractGObject
    {
        public ObservableCollection<IGraphicObject> Children { get; } = new ObservableCollection<IGraphicObject>();
    }

    public class GGroupbox : AbstractGObject
    {
        public void UpdateBorders()
        {
        }
    }

    public class GContentControl : ContentControl
    {
    }

    /// <summary>
    /// A page of a tab: the screen it shows.
    /// </summary>
    public class GTabItem
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// Tabs whose pages show screens (m_oTab, its Tag is this GTab).
    /// </summary>
    public class GTab : AbstractGObject
    {
        public TabControl m_oTab;

        public int m_iLastSelectedIndex;

        private SelectionChangedEventHandler selectionChanged;

        public GPropTabConfig TabConfig { get; } = new GPropTabConfig();

        public PropBool VerticalScroll { get; } = new PropBool();

        public PropBool HorizontalScroll { get; } = new PropBool();

        public GPropCache Cache { get; } = new GPropCache();

        public bool IsCaching { get; set; }

        /// <summary>
        /// True while the cached pages are reset (selection changes are then ignored).
        /// </summary>
        public bool ResetingCache { get; set; }

        public bool IsSelectionChangedRegistered()
        {
            return selectionChanged != null;
        }

        public void RegisterGTabSelectionChanged(SelectionChangedEventHandler handler)
        {
            selectionChanged += handler;
            if (m_oTab != null)
            {
                m_oTab.SelectionChanged += handler;
            }
        }
    }

    /// <summary>
    /// A region of a screen showing another screen (ContentControl holds a ScrollViewer with a GTabRuntimeView).
    /// </summary>
    public class GGroupScreen : AbstractGObject
    {
        private readonly Dictionary<string, object> cachedWindows = new Dictionary<string, object>();

        public GContentControl ContentControl { get; set; }

        public GPropCombo InitialScreenList { get; } = new GPropCombo();

        public GPropExpression SelectedScreen { get; } = new GPropExpression();

        public GPropCache Cache { get; } = new GPropCache();

        public bool IsCaching { get; set; }

        public bool Disposed { get; private set; }

        /// <summary>
        /// A screen may not show the screen it lies on (a cross reference); grouping names the screen refused.
        /// </summary>
        public static bool CanSetScreen(string screen, string documentFullName, GDocument document, ref string grouping)
        {
            if (string.Equals(screen?.Replace("\\", "/"), documentFullName?.Replace("\\", "/"), StringComparison.OrdinalIgnoreCase))
            {
                grouping = documentFullName;
                return false;
            }
            return true;
        }

        public void SetCrossReferenceGrid(string screen, string grouping)
        {
            if (ContentControl != null)
            {
                ContentControl.Content = new TextBlock { Text = string.Format(StringTable.DisplayCrossReference_GGroupScreen, screen), TextWrapping = TextWrapping.Wrap };
            }
        }

        /// <summary>
        /// Shows the screen graphicName and returns its document; with an empty name the shown screen is taken
        /// away and its document returned (for the caller to release).
        /// </summary>
        public GDocument DisplayView(ref string graphicName, IEngine eng)
        {
            if (ContentControl == null)
            {
                return null;
            }
            GDocument shown = ((ContentControl.Content as ScrollViewer)?.Content as GTabRuntimeView)?.Document as GDocument;
            if (string.IsNullOrEmpty(graphicName))
            {
                ContentControl.Content = null;
                return shown;
            }
            GDocument document = new GEditor().CreateDocument(Paths.FormPath(Paths.GraphicsPath, graphicName)) as GDocument;
            if (document != null)
            {
                ContentControl.Content = new ScrollViewer { Content = new GTabRuntimeView(document, null, true) };
            }
            return document;
        }

        /// <summary>
        /// Shows a cached view again.
        /// </summary>
        public void DisplayView(string documentFullName, object view)
        {
            if (ContentControl != null)
            {
                ContentControl.Content = view;
            }
        }

        public object GetCachedWindow(string graphicName)
        {
            cachedWindows.TryGetValue(graphicName, out object view);
            return view;
        }

        public void AddCachedWindow(string graphicName, object view)
        {
            cachedWindows[graphicName] = view;
        }

        /// <summary>
        /// The group screens keep their cached views per object, so there is nothing shared to release.
        /// </summary>
        public static void DisposeStaticProperties()
        {
        }
    }

    /// <summary>
    /// The tag viewer of a screen; dynamic viewers follow the tags the engine reports.
    /// </summary>
    public class MultiTagViewer : AbstractGObject
    {
        private Action<string> updateMVTDynamic;

        public bool Dynamic { get; set; }

        public void RegisterOnUpdateMVTDynamic(Action<string> handler)
        {
            updateMVTDynamic += handler;
        }

        public void UnregisterOnUpdateMVTDynamic(Action<string> handler)
        {
            updateMVTDynamic -= handler;
        }
    }

    public class GVideoPlayer : AbstractGObject
    {
        public Task ResumeForActiveHostAsync()
        {
            return Task.CompletedTask;
        }

        public void SuspendForInactiveHost()
        {
        }

        public void RemoveOnLoadEventHandler()
        {
        }
    }

    public class GTrend : AbstractGObject
    {
    }
}

namespace Graphics
{
    /// <summary>
    /// The screen's cyclic element: its OnWhile script and timer, stopped when the screen closes.
    /// </summary>
    public class GViewElement : Objects.AbstractGObject
    {
        // The OnWhile script belongs to the designer, which is not in the code.
        public void InitOnWhile()
        {
        }

        public void StartTimer()
        {
        }

        public void GRuntimeView_OnClose()
        {
        }
    }
}

namespace Graphics.Objects.Trend
{
    /// <summary>
    /// A pen of a trend; a pen of a cached screen takes no events.
    /// </summary>
    public class Pena
    {
        public bool IsCached { get; set; }
    }
}

namespace Graphics.Objects.ScriptObjects
{
    /// <summary>
    /// The window of a screen as its scripts see it.
    /// </summary>
    public interface IGWindow
    {
        double Top { get; set; }

        double Left { get; set; }

        double Width { get; set; }

        double Height { get; set; }
    }
}

namespace Flowchart.Objects
{
    public class DiagramEditor : Graphics.Objects.AbstractGObject
    {
    }

    public class FlowchartEditor : Graphics.Objects.AbstractGObject
    {
    }
}
