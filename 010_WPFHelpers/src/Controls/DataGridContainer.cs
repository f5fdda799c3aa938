/*
 * Wraps a DataGridFix in a Border so the grid's content is clipped to the border's rounded corners
 * and its scrollbars can be rescaled to a chosen thickness. The constructor creates the grid,
 * hooks its SizeChanged and Loaded events, and installs an opacity mask: a VisualBrush over a
 * black Border whose CornerRadius and BorderThickness follow the container. Each grid SizeChanged
 * resizes that mask border and moves the brush viewbox. Loaded finds the ScrollViewer and
 * ScrollBars in the grid's visual tree once and applies the thickness scale. Dispose detaches the
 * handlers and drops the references.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace WPFHelpers.Controls
{
    public class DataGridContainer : Border, IDisposable
    {
        private DataGridFix innerDataGrid;
        /// <summary>
        /// Gets value that represents inner datagrid
        /// </summary>
        public DataGridFix InnerDataGrid
        {
            get
            {
                return this.innerDataGrid;
            }
            private set
            {
                this.innerDataGrid = value;
            }
        }

        private ScrollViewer innerScrollViewer;
        /// <summary>
        /// Gets value that represents ScrollViewer for datagrid
        /// <para>Is null if is not loaded</para>
        /// </summary>
        public ScrollViewer InnerScrollViewer
        {
            get
            {
                return this.innerScrollViewer;
            }
            private set
            {
                this.innerScrollViewer = value;
            }
        }

        private List<ScrollBar> innerScrollBars;
        /// <summary>
        /// Gets value that represents ScrollBar on DataGrid
        /// </summary>
        public List<ScrollBar> InnerScrollBars
        {
            get
            {
                return this.innerScrollBars;
            }
            private set
            {
                this.innerScrollBars = value;
            }
        }

        /// <summary>
        /// Gets or sets value that represents custom height for horizontal scrollbar and width for vertical scrollbar.
        /// <param>Set to null to use default thickness.</param>
        /// <param>Set to NaN to transparent ScrollBar</param>
        /// </summary>
        public double? OverrideScrollBarThickness { get; set; }

        /// <summary>
        /// border to clip datagrid content
        /// </summary>
        private Border borderForClipRound;

        private bool yet_disposed;

        /// <summary>
        /// Gives Background a Transparent default, keeps Border's change callback, and adds a
        /// coerce callback that returns Transparent for any value, so a Background set on the
        /// container never takes effect.
        /// </summary>
        static DataGridContainer()
        {
            var oldMetadata = Border.BackgroundProperty.GetMetadata(typeof(Border)) as FrameworkPropertyMetadata;
            Border.BackgroundProperty.OverrideMetadata(typeof(DataGridContainer),
                new FrameworkPropertyMetadata(Brushes.Transparent, oldMetadata.PropertyChangedCallback,
                    (a, b) => Brushes.Transparent));
        }

        public DataGridContainer()
            : base()
        {
            this.InnerDataGrid = new DataGridFix() { EnableBorderProperties = false };
            this.InnerDataGrid.SizeChanged += this.InnerDataGrid_SizeChanged;
            this.InnerDataGrid.Loaded += this.InnerDataGrid_Loaded;
            // The mask is built before the grid becomes Child, and UpdateBackgroundElement needs
            // InnerDataGrid to be non-null, so the grid must be created first.
            this.UpdateBackgroundElement();
            this.Child = this.InnerDataGrid;
        }

        private void UpdateBackgroundElement()
        {
            if (this.InnerDataGrid == null)
            {
                return;
            }

            // In an opacity mask the opaque black area shows the grid and the transparent area
            // hides it, so the grid stays visible only inside the rounded shape.
            this.borderForClipRound = new Border()
            {
                Background = Brushes.Black,
                BorderBrush = Brushes.Transparent
            };
            // One-way bindings to this container keep the mask's corners and border in step with
            // the container's own CornerRadius and BorderThickness.
            this.borderForClipRound.SetBinding(Border.CornerRadiusProperty,
                new Binding() { Path = new PropertyPath("CornerRadius"), Mode = BindingMode.OneWay, Source = this });

            borderForClipRound.SetBinding(Border.BorderThicknessProperty,
                new Binding() { Path = new PropertyPath("BorderThickness"), Mode = BindingMode.OneWay, Source = this });

            // Stretch None with an absolute viewbox draws the mask at its own pixel size instead
            // of stretching it; UpdateMask sets the Viewbox once sizes are known.
            this.InnerDataGrid.OpacityMask = new VisualBrush(borderForClipRound)
            {
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top,
                Stretch = Stretch.None,
                ViewboxUnits = BrushMappingMode.Absolute
            };
        }

        private void UpdateMask()
        {
            // Before the first layout pass the size is zero, and a zero-sized mask would hide the
            // grid, so nothing is updated until both dimensions are measured.
            if (this.ActualHeight == 0d)
            {
                return;
            }

            if (this.ActualWidth == 0d)
            {
                return;
            }

            if (this.borderForClipRound == null)
            {
                return;
            }

            if (this.InnerDataGrid == null)
            {
                return;
            }

            // The mask border takes the container's full size, including its border thickness, so
            // its rounded inner edge falls where the grid's corners are.
            this.borderForClipRound.Width = ActualWidth;
            this.borderForClipRound.Height = ActualHeight;

            var brush = this.InnerDataGrid.OpacityMask as VisualBrush;
            if (brush == null)
            {
                return;
            }

            // The viewbox starts at the border's left and top thickness and takes the grid's size.
            // For example, a 200x100 container with thickness 2 gives a 200x100 mask border and a
            // viewbox from (2,2), so a 196x96 grid lines up with the mask's inner area.
            brush.Viewbox = new Rect(new Point(BorderThickness.Left, BorderThickness.Top), new Size(InnerDataGrid.ActualWidth, InnerDataGrid.ActualHeight));
        }

        private void UpdateOverrideScrollbarThickness()
        {
            if (this.innerScrollBars == null)
            {
                return;
            }

            var overrideScrollBarThickness = this.OverrideScrollBarThickness;
            // A null or NaN thickness returns here, leaving the scrollbars unchanged.
            if (overrideScrollBarThickness == null
                || double.IsNaN(overrideScrollBarThickness.Value)
                )
            {
                return;
            }

            var osbt = overrideScrollBarThickness.Value;

            foreach (var verticalScrollBar in this.InnerScrollBars)
            {
                // Scale factors start at 1, so only the cross axis changes. A horizontal bar with
                // Height 17 and a thickness of 8 gets y = 8/17 ≈ 0.47. An unset Width or Height is
                // NaN, and NaN > 0 is false, so the factor stays 1.
                double x = 1, y = 1;
                var w = verticalScrollBar.Width;
                var h = verticalScrollBar.Height;

                if (verticalScrollBar.Orientation == Orientation.Horizontal)
                {
                    if (h > 0d)
                    {
                        y = osbt / h;
                    }
                }
                else if (verticalScrollBar.Orientation == Orientation.Vertical)
                {
                    if (w > 0d)
                    {
                        x = osbt / w;
                    }
                }
                else
                {
                    continue;
                }

                // A LayoutTransform makes layout reserve the scaled size, so the space beside the
                // bar shrinks too. Any LayoutTransform already on the bar is replaced.
                verticalScrollBar.LayoutTransform = new ScaleTransform(x, y);
            }
        }

        /// <summary>
        /// Call actions after innerdatagrid is loaded.
        /// <para>Is called only on InnerDataGrid</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InnerDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var d = sender as DataGridFix;
            if (d == null)
            {
                return;
            }

            // The lookups are cached, so only the first Loaded searches the visual tree; later
            // Loaded events just reapply the thickness. If no ScrollViewer is found, the
            // scrollbars are not searched and no scaling happens.
            if (this.InnerScrollViewer == null)
            {
                this.InnerScrollViewer = WPFHelper.FindVisualChild<ScrollViewer>(d);
            }

            if (InnerScrollViewer == null)
            {
                return;
            }

            if (this.InnerScrollBars == null)
            {
                this.InnerScrollBars = WPFHelper.FindAllVisualChild<ScrollBar>(d);
            }

            // Thickness is applied only here, so changing OverrideScrollBarThickness after load
            // has no effect until the grid raises Loaded again.
            UpdateOverrideScrollbarThickness();
        }

        /// <summary>
        /// Listens to the inner grid's size, not the container's, because the viewbox depends on
        /// the grid's actual size.
        /// </summary>
        private void InnerDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMask();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The yet_disposed flag makes repeated calls do nothing. When disposing is false, the only
        /// effect is that the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!yet_disposed)
            {
                if (disposing)
                {
                    if (this.InnerDataGrid != null)
                    {
                        // Detaching both handlers stops a later layout pass or reload from running
                        // UpdateMask or the scrollbar lookup on a container that has been
                        // disposed.
                        this.InnerDataGrid.SizeChanged -= this.InnerDataGrid_SizeChanged;
                        this.InnerDataGrid.Loaded -= this.InnerDataGrid_Loaded;
                    }

                    this.InnerScrollBars?.Clear();

                    this.borderForClipRound = null;

                    this.InnerDataGrid.OpacityMask = null;

                    //free managed resources
                    this.Child = null;
                    // Once these references are cleared, every later UpdateMask, Loaded or
                    // thickness update returns at its null checks.
                    this.InnerDataGrid = null;
                    this.InnerScrollViewer = null;
                    this.InnerScrollBars = null;
                }
                yet_disposed = true;
            }
        }
    }
}
