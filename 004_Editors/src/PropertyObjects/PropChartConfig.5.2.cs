/*
 * Mirrors edits to the category collection into every entry of Series, which keep a quoted
 * category value and a bare data value at the same index. On Add, the first new item's header is
 * resolved through GeneralTagEnumerator, and each resulting tag adds one pair to every series: a
 * single tag, each element of a vector, or each flattened tag of a manager. On Remove, the
 * matching pair is taken out of both lists at the same index, or UpdateSerie is called when no
 * pair matches. RemovingChangingCategory and categoryChangeCompleted stay raised while the lists
 * are being changed.
 */
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
	public partial class PropChartConfig: AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
	{
		void SeriesCategoryCollectionChanged(object sender,
												 System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// This runs for every action, including Replace and Reset, which make no other change
			// here.
			SetChanged("Categories");

			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				// Returning here comes before either flag is set, so both keep their earlier
				// values.
				if (e.NewItems.Count <= 0)
				{ return; }

				foreach (ChartValue item in e.NewItems)
				{
					if (item != null)
					{
						item.RegisterOnPropertyChanged(CategoryPropertyChanged);
						item.RegisterOnPropertyChanging(CategoryPropertyChanging);
					}
				}

				RemovingChangingCategory = true;
				categoryChangeCompleted = false;

				// Only the first added item is resolved into tags, even when a notification
				// carries several.
				var newValue = e.NewItems[0] as ChartValue;

				if (newValue != null)
				{
					// Every "@" is stripped and exactly one is put in front, so both "@@Tank" and
					// "Tank" become "@Tank".
					GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + newValue.InitialHeader.Replace("@", ""), null);

					// The tag is looked up only when the first parsed element reports NO_STRING;
					// otherwise nothing is added to the series.
					if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NO_STRING)
					{
						var tag = tagEnumerator.FindTag(tagEnumerator.Current);

						if (tag is ITag singleTag)
						{
							foreach (var serie in Series)
							{
								// The second '/'-separated segment is used, so "A/Level/x" yields
								// "Level"; the name must contain at least one '/'.
								string name = singleTag.Name.ValueString.Split('/')[1];
								// Both lists grow together, which keeps category and data entries
								// aligned by index for the removal code below.
								serie.CategoryValues.Add(new ChartValue("\"" + name + "\""));
								serie.DataValues.Add(new ChartValue(name));
							}
						}
						// for vectors every element is added on its own
						else if (tag is AbstractVector vector)
						{
							vector.Reset();

							while (vector.MoveNext())
							{
								if (!(vector.Current is ITag itemTag))
								{ continue; }

								foreach (var serie in Series)
								{
									string name = itemTag.Name.ValueString.Split('/')[1];
									serie.CategoryValues.Add(new ChartValue("\"" + name + "\""));
									serie.DataValues.Add(new ChartValue(name));
								}
							}
						}
						// a tag manager has to be flattened to its tags
						else if (tag is TagManager manager)
						{
							foreach (var flatTag in manager.FlatTags)
							{
								foreach (var serie in Series)
								{
									string name = flatTag.Name.ValueString.Split('/')[1];
									serie.CategoryValues.Add(new ChartValue("\"" + name + "\""));
									serie.DataValues.Add(new ChartValue(name));
								}
							}
						}
					}

					// The enumerator is disposed only after the tag lookup has finished.
					tagEnumerator.Dispose();
				}

				categoryChangeCompleted = true;
				RemovingChangingCategory = false;
			}
			else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
			{
				if (e.OldItems.Count <= 0)
				{ return; }

				RemovingChangingCategory = true;
				categoryChangeCompleted = false;

				// As with Add, only the first removed item is handled.
				ChartValue oldItem = e.OldItems[0] as ChartValue;

				// Both flags are reset before this early return, so they are not left raised.
				if (oldItem == null)
				{
					categoryChangeCompleted = true;
					RemovingChangingCategory = false;
					return;
				}

				GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + oldItem.InitialHeader.Replace("@", ""), null);

				if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NO_STRING)
				{
					var tag = tagEnumerator.FindTag(tagEnumerator.Current);

					if (tag is ITag singleTag)
					{
						foreach (var serie in Series)
						{
							// Takes the first category whose value equals the quoted name, so
							// "b" matches only "\"b\"".
							int indexOfElement = serie.CategoryValues.IndexOf(serie.CategoryValues.FirstOrDefault(x => x.Value == "\"" + singleTag.Name.ValueString.Split('/')[1] + "\""));

							if (indexOfElement > -1)
							{
								// The pair is removed at the same index from both lists so they
								// stay aligned.
								serie.CategoryValues.RemoveAt(indexOfElement);
								serie.DataValues.RemoveAt(indexOfElement);
							}
							else
							{
								UpdateSerie(serie);
							}
						}
					}
					else if (tag is AbstractVector vector)
					{
						vector.Reset();

						while (vector.MoveNext())
						{
							var itemTag = vector.Current as ITag;

							if (itemTag == null)
							{ continue; }

							foreach (var serie in Series)
							{
								int indexOfElement = serie.CategoryValues.IndexOf(serie.CategoryValues.FirstOrDefault(x => x.Value == "\"" + itemTag.Name.ValueString.Split('/')[1] + "\""));

								if (indexOfElement > -1)
								{
									serie.CategoryValues.RemoveAt(indexOfElement);
									serie.DataValues.RemoveAt(indexOfElement);
								}
								else
								{
									UpdateSerie(serie);
								}
							}
						}
					}
					else if (tag is TagManager manager)
					{
						foreach (var flatTag in manager.FlatTags)
						{
							// The name is computed once for each flattened tag and reused for
							// every series.
							string name = flatTag.Name.ValueString.Split('/')[1];

							foreach (var serie in Series)
							{
								int indexOfElement = serie.CategoryValues.IndexOf(serie.CategoryValues.FirstOrDefault(x => x.Value == "\"" + name + "\""));

								if (indexOfElement > -1)
								{
									serie.CategoryValues.RemoveAt(indexOfElement);
									serie.DataValues.RemoveAt(indexOfElement);
								}
								else
								{
									UpdateSerie(serie);
								}
							}
						}
					}
				}
				else
				{
					// If the header does not resolve to a tag, the fallback matches by substring,
					// so "Tank" would also match "\"Tank2\"".
					foreach (var serie in Series)
					{
						int indexOfElement = serie.CategoryValues.IndexOf(serie.CategoryValues.FirstOrDefault(x => x.Value.Contains(oldItem.InitialHeader)));

						if (indexOfElement > -1)
						{
							serie.CategoryValues.RemoveAt(indexOfElement);
							serie.DataValues.RemoveAt(indexOfElement);
						}
						else
						{
							UpdateSerie(serie);
						}
					}
				}

				// Only the Remove path reports a change to Series.
				SetChanged("Series");

				tagEnumerator.Dispose();

				categoryChangeCompleted = true;
				RemovingChangingCategory = false;
			}
		}
	}
}
