/*
 * RChart is a report chart element that holds a size, a title, a name and a chart configuration,
 * and shows them in a property grid through its attributes. The constructor builds these parts,
 * fills the chart type options, subscribes to their change events and then applies default
 * settings. Change and changing events from the child objects go through ProcessPropertyChanged
 * and ProcessPropertyChanging into the base SetChanged and SetChanging. Clone and deserialization
 * rebuild the parts, and Dispose releases the three child containers once.
 */
using ConfigSuite.AttributeHelper;
using Editors;
using Editors.PropertyObjects;
using Kernel;
using Kernel.Helpers;
using Microsoft.Windows.Controls.PropertyGrid.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using WPFHelpers.Collections;


namespace ReportEditor.Objects
{
    /// <summary>
    /// These brush types are listed so the data contract serializer can read them when they appear
    /// inside the serialized graph of this chart.
    /// </summary>
    [KnownType(typeof(System.Windows.Media.SolidColorBrush))]
    [KnownType(typeof(System.Windows.Media.LinearGradientBrush))]
    [KnownType(typeof(System.Windows.Media.RadialGradientBrush))]
    [DataContract(Name = "RChart", Namespace = "ReportEditor")]
    public class RChart : AbstractPropertyContainer, ICloneable
    {

        [DataMember(Name ="Size")]
        private GSize size;
        /// <summary>
        /// With IsRequired false, data that lacks this member still loads. The data contract
        /// serializer does not run the constructor, so the field then stays null.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = false)]
        private PropEdit title;
        [DataMember(Name = "Name", IsRequired = false)]
        private string name;
        [DataMember(Name = "Config")]
        private PropChartConfig config;


        /// <summary>
        /// Not a data member and not copied by Clone, so after deserializing or cloning it stays
        /// null until the Chart setter is used.
        /// </summary>
        private MyChart chart;

        /// <summary>
        /// Set at the end of Dispose so that any later call returns at once.
        /// </summary>
        private bool disposed;

        [Browsable(false)]
        public MyChart Chart
        {
            get { return this.chart; }
            set
            {
                this.chart = value;
            }
        }

        public RChart()
        {
            size = new GSize();

            title = new PropEdit();
            name = "";

            config = new PropChartConfig();

            // The order of this list fixes what each ChartType.SelectedIndex means: 0 Column, 1
            // Area, 2 Bar, 3 Line, 4 Pie, 5 Radar. Reordering it changes the type that stored
            // indexes select.
            var c = new List<string> { };

            c.Add(ChartTypes.Column.ToString());
            c.Add(ChartTypes.Area.ToString());
            c.Add(ChartTypes.Bar.ToString());
            c.Add(ChartTypes.Line.ToString());
            c.Add(ChartTypes.Pie.ToString());
            c.Add(ChartTypes.Radar.ToString());


            Config.ChartType.Options = c;


            this.Config.ShowChartType = Visibility.Visible;
            // Runs before the defaults are applied, so any notifications those defaults raise
            // already reach this object's handlers.
            this.SetNotificationChanges();

            this.SetupDefaultChartSettings();
        }

        /// <summary>
        /// The given name is also copied into the title text, so a chart built as new
        /// RChart("Sales") starts with the title "Sales".
        /// </summary>
        public RChart(string name) : this()
        {
            this.name = name;
            this.title.Text = name;
        }

        private void SetupDefaultChartSettings()
        {
            // Each size is set twice, as a number and as a matching expression string. Keep the
            // two in step when changing the defaults, for example 250 and "250".
            this.Size._Height = 250d;
            this.Size._Width = 300d;
            this.Size._HeightTag.Expression = "250";
            this.Size._WidthTag.Expression = "300";
            // Index 1 is the second option in the constructor's list, so a new chart starts as
            // Area.
            this.Config.ChartType.SelectedIndex = 1;
        }

        [AttributeCategory("Category_Configuration")]
        [OrderCategory(CategoryIndex.Graphics_CategoryConfiguration)]
        [AttributeDisplayName("DisplayName_GChartConfig")]
        [AttributeDescription("Description_GChartConfig")]
        [AttributeTooltip("PropertyGrid_Config_ChartConfiguration")]
        public PropChartConfig Config
        {
            get
            {
                return this.config;
            }
            set
            {
                this.config = value;
            }
        }

        [AttributeCategory("Category_Info")]
        [OrderCategory(CategoryIndex.Graphics_CategoryInfo)]
        [AttributeDisplayName("DisplayName_Size")]
        [AttributeDescription("Description_Size")]
        [AttributeTooltip("PropertyGrid_Info_Size")]
        [OrderAttribute(7)]
        [ExpandableObject()]
        [IsChildCategorized(false)]
        public GSize Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }
        [AttributeCategory("Category_Info")]
        [OrderCategory(CategoryIndex.Graphics_CategoryInfo)]
        [AttributeDisplayName("DisplayName_Title")]
        [AttributeDescription("Description_Title")]
        [AttributeTooltip("PropertyGrid_Config_ChartTitle")]
        [OrderAttribute(0)]
        public PropEdit Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }
        [Browsable(false)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Returns the same fixed key for every instance of this type.
        /// </summary>
        public override string getIndex()
        {
            return "report-chart";
        }

        /// <summary>
        /// Changes coming from the Title object are reported under "Title" whatever inner property
        /// changed. Every other branch forwards e.PropertyName unchanged, so a Width change on Size
        /// is reported as "Width".
        /// </summary>
        public void ProcessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int count = 0;
            if (sender == this.Title)
            {
                base.SetChanged("Title");
            }
            else if (e.PropertyName == "Expression")
            {
                base.SetChanged(e.PropertyName);
            }
            else if (e.PropertyName == "ChartType")
            {
                count = this.config.ChartType.SelectedIndex;
                base.SetChanged(e.PropertyName);
            }
            else if (e.PropertyName == "Width")
            {
                base.SetChanged(e.PropertyName);
            }
            else if (e.PropertyName == "Height")
            {
                base.SetChanged(e.PropertyName);
            }
            else
            {
                base.SetChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Mirrors ProcessPropertyChanged: Title changes are renamed to "Title", and all other
        /// names pass through unchanged.
        /// </summary>
        public void ProcessPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (sender == this.Title)
            {
                base.SetChanging("Title");
            }
            else
            {
                base.SetChanging(e.PropertyName);
            }
        }

        /// <summary>
        /// Config and size first set up their own internal notifications, and only then does this
        /// object subscribe to Title, size and Config. Both the changing and the changed events are
        /// hooked for each part.
        /// </summary>
        public void SetNotificationChanges()
        {
            this.Config.SetNotificationChanges();

            this.Title.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.ProcessPropertyChanging));
            this.Title.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.ProcessPropertyChanged));

            this.size.SetNotificationChange();
            this.size.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.ProcessPropertyChanging));
            this.size.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.ProcessPropertyChanged));

            this.Config.RegisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
            this.Config.RegisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
        }

        /// <summary>
        /// Each handler is passed as a new delegate instance. Delegates compare equal by target and
        /// method, so these identify the handlers added in SetNotificationChanges.
        /// </summary>
        public void UnsetNotificationChanges()
        {
            this.Config.UnsetNotificationChanges();

            this.Title.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(this.ProcessPropertyChanged));

            this.size.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(this.ProcessPropertyChanged));
            this.size.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.ProcessPropertyChanging));

            this.Title.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));

            this.Config.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
            this.Config.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));

        }

        public virtual object Clone()
        {
            // Creating the instance through GetType() gives a subclass a copy of its own type,
            // which needs a parameterless constructor.
            var copy = Activator.CreateInstance(this.GetType()) as RChart;
            copy.UnsetNotificationChanges();
            copy.Config = this.config.Clone() as PropChartConfig;
            copy.Title = this.title.Clone() as PropEdit;
            copy.Size = this.size.Clone() as GSize;
            copy.SetNotificationChanges();
            // string.Clone returns the same string, so the copy shares the name value. Chart is
            // not copied.
            copy.Name = this.name.Clone() as string;

            return copy;
        }


        /// <summary>
        /// Called at deserialize, for backwards compatibility
        /// </summary>
        /// <param name="ctx"></param>
        [OnDeserialized]
        void FixDeserialization(StreamingContext ctx)
        {
            // Runs after the data contract serializer has filled the fields. A missing config gets
            // a fresh default, and a missing series list becomes an empty collection.
            if (this.Config == null)
            {
                this.Config = new PropChartConfig();
            }
            if (this.Config.Series == null)
            {
                this.Config.Series = new RENRIVANObservableCollectionWpf<Serie>();
            }
            // Both display tags are switched on after every load, whatever state they had when
            // stored.
            this.Size.DisplayWidthTag.IsEnabled = true;
            this.Size.DisplayHeightTag.IsEnabled = true;
        }

        /// <summary>
        /// Standard dispose pattern. The managed child containers are disposed and released only
        /// when disposing is true, while base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing)
            {
                // Each child is disposed through its AbstractPropertyContainer base and its field
                // is then set to null, so this object keeps no reference to a disposed part.
                if (this.size != null)
                {
                    ((AbstractPropertyContainer)this.size).Dispose();

                }
                this.size = null;

                if (this.title != null)
                {
                    ((AbstractPropertyContainer)this.title).Dispose();

                }
                this.title = null;
                this.name = null;


                if (this.config != null)
                {
                    ((AbstractPropertyContainer)this.config).Dispose();

                }
                this.config = null;
            }

            base.Dispose(disposing);
            // The flag is set only after base.Dispose returns.
            this.disposed = true;
        }
    }

}
