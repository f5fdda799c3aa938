namespace Editors.Controls
{
    using System.CodeDom.Compiler;
    using Editors.Controls.Validation;
    using Kernel.Tag;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    using WPFHelpers.Controls;

    public partial class TagsGrid : DataGridFix, IDisposable, IComponentConnector, IStyleConnector
    {
        static TagsGrid() {
            BrowseItemEvent = EventManager.RegisterRoutedEvent("BrowseItem", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(TagsGrid));
            OnChangeEvent = EventManager.RegisterRoutedEvent("OnChange", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(TagsGrid));
        }

        protected virtual void Dispose(bool disposing) {
            if (this.eUv9cBiRNlk)
            {
                return;
            }
            if (disposing)
            {
                base.BeginningEdit -= new EventHandler<DataGridBeginningEditEventArgs>(this.TagsGrid_BeginningEdit);
                base.CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(this.TagsGrid_CellEditEnding);
                base.PreviewKeyDown -= new KeyEventHandler(this.TagsGrid_PreviewKeyDown);
                base.CurrentCellChanged -= new EventHandler<EventArgs>(this.TagsGrid_CurrentCellChanged);
                base.BeginningEdit -= new EventHandler<DataGridBeginningEditEventArgs>(this.TagsGrid_BeginningEdit);
                ViewUpdater.UnregisterUpdateOpenedViewGridEvent(new ViewUpdater.UpdateOpenedViewGrid(this.TagsGrid_UpdateOpenedTagsGridEvent));

                if (this.oTagsList != null)
                {
                    for (int i = 0; i < this.oTagsList.Count; i++)
                    {
                        this.oTagsList[i].Dispose();
                        this.oTagsList[i] = null;
                    }
                    this.oTagsList.Clear();
                    this.oTagsList = null;
                }

                if (this.KMk96NnLfWw != null)
                {
                    foreach (TagsListItem item in this.KMk96NnLfWw)
                    {
                        item.Dispose();
                    }
                    this.KMk96NnLfWw.Clear();
                    this.KMk96NnLfWw = null;
                }

                if (this.Clf96Wrk7qG != null)
                {
                    this.Clf96Wrk7qG.Dispose();
                    this.Clf96Wrk7qG = null;
                }

                if (this.T9V96aWLQsu != null)
                {
                    this.T9V96aWLQsu.Dispose();
                    this.T9V96aWLQsu = null;
                }

                if (this.UpdatedItems != null)
                {
                    for (int i = 0; i < this.UpdatedItems.Count; i++)
                    {
                        this.UpdatedItems[i].Dispose();
                        this.UpdatedItems[i] = null;
                    }
                    this.UpdatedItems.Clear();
                    this.UpdatedItems = null;
                }

                if (this.oYT96QUg36G != null)
                {
                    for (int i = 0; i < this.oYT96QUg36G.Count; i++)
                    {
                        this.oYT96QUg36G[i].Dispose();
                        this.oYT96QUg36G[i] = null;
                    }
                    this.oYT96QUg36G.Clear();
                    this.oYT96QUg36G = null;
                }

                if (this.Efr9cEAsl6q != null)
                {
                    this.Efr9cEAsl6q = null;
                }

                if (this.Gka96RrmBwe != null)
                {
                    this.Gka96RrmBwe.Clear();
                    this.Gka96RrmBwe = null;
                }

                if (this.IaH96AlaIWE != null)
                {
                    for (int i = 0; i < this.IaH96AlaIWE.Count; i++)
                    {
                        this.IaH96AlaIWE[i] = null;
                    }
                    this.IaH96AlaIWE.Clear();
                    this.IaH96AlaIWE = null;
                }

                this.tpt96loJTAD = null;
                this.xNR968m8DF6 = null;
                this.HostName = null;
            }
            this.eUv9cBiRNlk = true;
        }

        public static bool IsUpdateViewEventHandlerRegistered(TagsGrid.UpdateView prospectiveHandler) {
            if (vII96wnnKfw != null)
            {
                Delegate[] handlers = vII96wnnKfw.GetInvocationList();
                for (int i = 0; i < handlers.Length; i++)
                {
                    if (((TagsGrid.UpdateView)handlers[i]).Target.Equals(prospectiveHandler.Target))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsRefreshEventHandlerRegistered(TagsGrid.Refresh prospectiveHandler) {
            if (i2t96DR05qj != null)
            {
                Delegate[] handlers = i2t96DR05qj.GetInvocationList();
                for (int i = 0; i < handlers.Length; i++)
                {
                    if (((TagsGrid.Refresh)handlers[i]).Target.Equals(prospectiveHandler.Target))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsSaveDocumentEventHandlerRegistered(TagsGrid.SaveDocument prospectiveHandler) {
            if (G0G96UhK37n != null)
            {
                Delegate[] handlers = G0G96UhK37n.GetInvocationList();
                for (int i = 0; i < handlers.Length; i++)
                {
                    if (((TagsGrid.SaveDocument)handlers[i]).Method.Name.Equals(prospectiveHandler.Method.Name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [GeneratedCode("PresentationBuildTasks", "9.0.1.0"), DebuggerNonUserCode]
        public void InitializeComponent() {
            if (this.VIN9c9WmNFX)
            {
                return;
            }
            else
            {
                this.VIN9c9WmNFX = true;
            }
            Uri resourceLocater = new Uri("/Editors;V4.1.2.1;component/controls/tagsgrid.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [GeneratedCode("PresentationBuildTasks", "9.0.1.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.TGrid = ((TagsGrid)(target));
                this.TGrid.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(this.TGrid_ScrollChanged));
                this.TGrid.SelectionChanged += new SelectionChangedEventHandler(this.TGrid_SelectionChanged);
                return;
            }
            this.VIN9c9WmNFX = true;
        }

        [GeneratedCode("PresentationBuildTasks", "9.0.1.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 2:
                ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.browse_Click);
                return;
            }
        }
    }
}
