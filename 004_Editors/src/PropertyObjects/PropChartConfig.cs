/*
 * Holds a chart's editable settings as serializable property objects: chart type, series,
 * categories, colors, grid and marker switches, and a historical date range. Each stored field has
 * a fixed DataContract name, which is the key used when the settings are saved and read back.
 * Setters call SetChanging before a change, but skip it during undo/redo, and call SetChanged
 * after. StrCategories parses a semicolon-separated string into ChartValue items, checks entries
 * that start with "@" as tags, and then refreshes every series through UpdateSerie. The tag and
 * event subscription dictionaries are kept here, and their getters return the same instances.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Collections;
using System.Windows;
using System.Windows.Media.Effects;
namespace Editors.PropertyObjects
{
	[DataContract(Name = "PropChartConfig", Namespace = "Editors.PropertyObjects")]
	public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
	{
		[DataMember(Name = "ChartType")]
		protected PropCombo _chartType = new PropCombo();

		[DataMember(Name = "Series")]
		protected RENRIVANObservableCollectionWpf<Serie> _series = new RENRIVANObservableCollectionWpf<Serie>();

		[DataMember(Name = "ShowChartType")]
		protected Visibility m_vShowChartType = Visibility.Collapsed;

		[DataMember(Name = "Categories")]
		protected RENRIVANObservableCollectionWpf<ChartValue> _categories = new RENRIVANObservableCollectionWpf<ChartValue>();

		[DataMember(Name = "ShowLine")]
		protected PropBool m_bShowLine = new PropBool { Value = false };

		[DataMember(Name = "HistoricalData")]
		protected PropBool m_bHistoricalData = new PropBool {Value = false };

		/// <summary>
		/// Holds the validation text that the StrCategories setter builds; it is stored with the
		/// other data members.
		/// </summary>
		[DataMember(Name = "Error")]
		protected string error = string.Empty;
		public virtual string EditorName => StringTable.DisplayName_ReportDocument;

		[DataMember(Name = "InitialPointsCount")]
		protected PropEditInt m_iInitialPointsCount = new PropEditInt { Value = -1 };
		[DataMember(Name = "BackgroundColorEditors")]
		private PropBrush m_backgroundColor = new PropBrush
		{
			SelectedBrush = Brushes.Transparent
		};

		[DataMember(Name = "PlotAreaColorEditors")]
		private PropBrush m_plotAreaColor = new PropBrush
		{
			SelectedBrush = Brushes.Transparent
		};

		[DataMember(Name = "TitleColorEditors")]
		private PropBrush m_titleColor = new PropBrush
		{
			SelectedBrush = Brushes.Black
		};

		[DataMember(Name = "LegendColorEditors")]
		private PropBrush m_legendColor = new PropBrush
		{
			SelectedBrush = Brushes.Black
		};

		[DataMember(Name = "ShowGridBorderEditors")]
		protected PropBool m_bShowGridBorder = new PropBool { Value = false };

		[DataMember(Name = "ShowVerticalLines")]
		protected PropBool m_bShowVerticalLines = new PropBool { Value = false };

		[DataMember(Name = "ShowHorizontalLines")]
		protected PropBool m_bShowHorizontalLines = new PropBool { Value = true };

		[DataMember(Name = "AxisColorEditors")]
		private PropBrush m_axisColor = new PropBrush
		{
			SelectedBrush = Brushes.Black
		};

		[DataMember(Name = "ShowMarkers")]
		private PropBool m_bShowMarkers = new PropBool
		{
			Value = true
		};
		public const string COLUMN_CATEGORY_DYNAMIC_TYPE = "Category_Dynamic";
		public const string COLUMN_CATEGORY_TYPE = "Category";
		public const string COLUMN_VALUES_TYPE = "Values";
		public const string COLUMN_LEGEND_TYPE = "Legend";
		public const string COLUMN_VECTOR_INDEX_VALUES = "Vector_Index_Values";
		public const string COLUMN_VECTOR_INDEX_CATEGORY = "Vector_Index_Category";
		public const string COLUMN_VECTOR_INDEX_LEGEND = "Vector_Index_Legend";
		/// <summary>
		/// Defaults to the hour before the object is created, because DateTime.Now is read when the
		/// field is initialized.
		/// </summary>
		[DataMember(Name = "HistoricalDataDates")]
		private PropEditDateTime m_historicalDataDates = new PropEditDateTime
		{
			StartDate = DateTime.Now.AddHours(-1.0),
			EndDate = DateTime.Now,
			IndexCBStart = 0,
			IndexCBEnd = 0,
			TagNameStartDate = string.Empty,
			TagNameEndDate = string.Empty
		};

		private int m_iSelectedIndex = -1;

		private string m_sCategories;

		private List<object> m_lItems = new List<object>();

		private Serie m_currentSerie;

		private bool m_bIsFirstUpdate = true;

		protected Dictionary<string, ITagProperty> m_dTagsToSubscribe = new Dictionary<string, ITagProperty>();

		protected Dictionary<string, ITagProperty> m_dSubscribedTags = new Dictionary<string, ITagProperty>();

		protected Dictionary<string, IEvent> m_dSubscribedEvents = new Dictionary<string, IEvent>();

		/// <summary>
		/// Nested lookup keyed by a string, then two integers, down to a list of strings;
		/// SubscribedChartValues returns this same instance.
		/// </summary>
		private Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>> m_dSubscribedChartValues = new Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>>();

		private List<ChartVectorIndexItem> m_lVectorIndexItems = new List<ChartVectorIndexItem>();

		private List<string> m_lVectorIndexTags = new List<string>();

		private bool m_bSubscribed;
		private Dictionary<string, Dictionary<string, ITagProperty>> m_dChartValueTags = new Dictionary<string, Dictionary<string, ITagProperty>>();

		public Dictionary<string, Dictionary<int, Dictionary<int, List<string>>>> SubscribedChartValues => m_dSubscribedChartValues;

		public Dictionary<string, ITagProperty> SubscribedTags => m_dSubscribedTags;

		public Dictionary<string, IEvent> SubscribedEvents => m_dSubscribedEvents;

		/// <summary>
		/// The getter joins every category header with ';' and caches the result in m_sCategories,
		/// which the setter compares against.
		/// </summary>
		public string StrCategories
		{
			get
			{
				m_sCategories = "";
				using (IEnumerator<ChartValue> enumerator = _categories.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ChartValue current = enumerator.Current;
						m_sCategories = m_sCategories + current.Header + ";";
					}
				}
				// Drops the final ';'; for example, headers "A" and "B" give "A;B;" and then
				// "A;B". The single empty category seeded by the constructor gives ";" and then
				// "".
				m_sCategories = !string.IsNullOrEmpty(m_sCategories) ? m_sCategories.Substring(0, m_sCategories.Length - 1) : "";
				return m_sCategories;
			}
			set
			{
				// A null value never matches, because the null-conditional yields null rather than
				// 0, so null always clears the categories.
				if (value?.Trim().CompareTo(m_sCategories) == 0)
				{
					return;
				}
				if (!InUndoRedo)
				{
					SetChanging("Categories");
				}
				// Categories are rebuilt from scratch; with a null value the collection is left
				// empty.
				_categories.Clear();
				Error = "";
				StringBuilder errors = new StringBuilder();
				if (value != null)
				{
					// Every part becomes a trimmed category, including empty ones; for example,
					// "Jan;;@T1" gives "Jan", "" and "@T1".
					string[] parts = value.Trim().Split(';');
					for (int i = 0; i < parts.Length; i++)
					{
						string part = parts[i];
						// Only parts starting with "@" are checked as tags, and an invalid one is
						// still added as a category after its message is collected.
						if (part.Trim().StartsWith("@"))
						{
							string message = ValidationHelper.ValidateTag(part.Trim()) ? "" : string.Format(StringTable.Graphics_Chart_InvalidTagInCategory, part.Trim());
							if (!string.IsNullOrEmpty(message))
							{
								errors.AppendLine(message);
							}
						}
						_categories.Add(new ChartValue(part.Trim()));
					}
				}
				Error = errors.ToString();
				// AppendLine leaves a trailing line break, which is stripped here so the stored
				// and logged error ends with text.
				while (Error.EndsWith("\n") || Error.EndsWith("\r"))
				{
					Error = Error.Substring(0, Error.Length - 1);
				}
				if (!string.IsNullOrEmpty(Error))
				{
					Logger.Log(LogLevel.MessageSeverity.Warning, Error);
				}
				// Caches the untrimmed value, while the getter later rebuilds a trimmed, re-joined
				// string.
				m_sCategories = value;
				// Series are refreshed only when a new list was given, so that each series can
				// line up with the current categories.
				if (value != null)
				{
					foreach (Serie serie in Series)
					{
						UpdateSerie(serie);
					}
				}
				// Both names are raised because the collection and its string form change
				// together.
				SetChanged("Categories");
				SetChanged("StrCategories");
			}
		}

		/// <summary>
		/// Seeds one empty category so the getter returns "" rather than nothing for a new chart.
		/// </summary>
		public PropChartConfig()
		{
			_categories.Add(new ChartValue(""));
		}

		/// <summary>
		/// Base versions return null and -1; subclasses that expose screen tags or subtypes
		/// override them.
		/// </summary>
		public virtual Dictionary<string, string> item_getScreenTag()
		{
			return null;
		}

		public virtual int getSubTypeIndex()
		{
			return -1;
		}

		/// <summary>
		/// This setter only swaps the instance and raises no change or undo notification.
		/// </summary>
		public PropCombo ChartType
		{
			get
			{
				return _chartType;
			}
			set
			{
				_chartType = value;
			}
		}

		public RENRIVANObservableCollectionWpf<Serie> Series
		{
			get
			{
				return _series;
			}
			set
			{
				// Replacement and both notifications happen only when IsSeriesEquals reports the
				// new collection as different.
				if (!IsSeriesEquals(value))
				{
					if (!InUndoRedo)
					{
						SetChanging("Series");
					}
					_series = value;
					SetChanged("Series");
				}
			}
		}

		public PropEditInt InitialPointsCount
		{
			get
			{
				return m_iInitialPointsCount;
			}
			set
			{
				// The change is recorded only when != reports a difference, so assigning an equal
				// value raises nothing.
				if (m_iInitialPointsCount != value)
				{
					if (!InUndoRedo)
					{
						SetChanging("InitialPointsCount");
					}
					m_iInitialPointsCount = value;
					SetChanged("InitialPointsCount");
				}
			}
		}

		/// <summary>
		/// This setter and the ones below check m_bInUndoRedo directly and raise notifications on
		/// every assignment, even when the same instance is assigned again.
		/// </summary>
		public PropBool ShowGridBorder
		{
			get
			{
				return m_bShowGridBorder;
			}
			set
			{
				if (!m_bInUndoRedo)
				{
					SetChanging("ShowGridBorder");
				}
				m_bShowGridBorder = value;
				SetChanged("ShowGridBorder");
			}
		}

		public PropBool ShowVerticalLines
		{
			get
			{
				return m_bShowVerticalLines;
			}
			set
			{
				if (!m_bInUndoRedo)
				{
					SetChanging("ShowVerticalLines");
				}
				m_bShowVerticalLines = value;
				SetChanged("ShowVerticalLines");
			}
		}

		public PropBool ShowHorizontalLines
		{
			get
			{
				return m_bShowHorizontalLines;
			}
			set
			{
				if (!m_bInUndoRedo)
				{
					SetChanging("ShowHorizontalLines");
				}
				m_bShowHorizontalLines = value;
				SetChanged("ShowHorizontalLines");
			}
		}

		public PropBool ShowMarkers
		{
			get
			{
				return m_bShowMarkers;
			}
			set
			{
				if (!m_bInUndoRedo)
				{
					SetChanging("ShowMarkers");
				}
				m_bShowMarkers = value;
				SetChanged("ShowMarkers");
			}
		}

		public PropEditDateTime HistoricalDataDates
		{
			get
			{
				return m_historicalDataDates;
			}
			set
			{
				if (!m_bInUndoRedo)
				{
					SetChanging("HistoricalDataDates");
				}
				m_historicalDataDates = value;
				SetChanged("HistoricalDataDates");
			}
		}
	}
}
