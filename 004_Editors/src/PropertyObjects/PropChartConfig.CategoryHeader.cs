/*
 * Rebuilds a chart's categories when the header of one chart value changes. The handler removes
 * the categories that came from the value's initial header from every series. It then inserts the
 * categories of the new header at the same position, so CategoryValues and DataValues stay aligned
 * index by index across all series. Two flags mark the rebuild while it runs. Afterwards the
 * handler reports a Categories change.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Controls.DataVisualization.Charting;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;

namespace Editors.PropertyObjects {
	public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty {

		#region Delegate Functions

		/// <summary>
		/// Reacts to property changes raised by a chart value. Headers are rebuilt only for Header
		/// changes, but every property other than ShowTagPicker still ends in a Categories change
		/// notice.
		/// </summary>
		private void tmpDelegateChangedHeader(Object sender, PropertyChangedEventArgs e) {
			//do not react on specific prop
			if (e.PropertyName == "ShowTagPicker")
				return;

			//--- Kategorieänderung ---//
			if (e.PropertyName == "Header") {
				// Both flags hold their in-progress state until the rebuild finishes, and are
				// reset together at the end.
				RemovingChangingCategory = true;
				categoryChangeCompleted = false;

				ChartValue val = sender as ChartValue;

				// Series[0] is the reference for positions. The index found there is removed from
				// or inserted into every series, which assumes all series share one category
				// order.
				if (val != null && Series.Count > 0) {
					ChartValue old = null;
					int index = -1;
					string category;

					//--- remove categories of the previous header ---//
					GeneralTagEnumerator kaitag = new GeneralTagEnumerator(val.InitialHeader, null);
					ITypeString oldTag = null;
					category = "";

					// If the old header reads as a tag string without error, its categories come
					// from the tag it resolves to. Otherwise the header counts as literal category
					// text.
					if (kaitag.MoveNext() && kaitag.Current.ErrorCode.Key == EnumTagStringErrors.NoError) {
						oldTag = kaitag.FindTag(kaitag.Current);

						if (oldTag is ITag) {
							// A category header is the second slash-separated part of the tag name
							// in quotes. For example, a tag named "Plant/Pump1" gives "\"Pump1\"",
							// which matches what the insert step writes.
							category = "\"" + ((ITag) oldTag).Name.ValueString.Split('/')[1] + "\"";
							old = Series[0].CategoryValues.FirstOrDefault(c => c.Header == category);
							index = Series[0].CategoryValues.IndexOf(old);

							foreach (Serie ser in Series) {
								ser.CategoryValues.RemoveAt(index);
								ser.DataValues.RemoveAt(index);
							}
						}
						else if (oldTag is AbstractVector) {
							((AbstractVector) oldTag).Reset();
							while (((AbstractVector) oldTag).MoveNext()) {
								object x = ((AbstractVector) oldTag).Current;

								if (x is ITag) {
									category = "\"" + ((ITag) x).Name.ValueString.Split('/')[1] + "\"";
									old = Series[0].CategoryValues.FirstOrDefault(c => c.Header == category);

									// Only the first position found is kept, so the new categories
									// go in where the removed block began.
									if (index == -1)
										index = Series[0].CategoryValues.IndexOf(old);

									foreach (Serie ser in Series) {
										ser.CategoryValues.RemoveAt(index);
										ser.DataValues.RemoveAt(index);
									}
								}
							}
						}
						else if (oldTag is TagManager) {
							foreach (ITag subkattag in ((TagManager) oldTag).FlatTags) {
								category = "\"" + subkattag.Name.ValueString.Split('/')[1] + "\"";
								old = Series[0].CategoryValues.FirstOrDefault(c => c.Header == category);

								if (index == -1)
									index = Series[0].CategoryValues.IndexOf(old);

								foreach (Serie ser in Series) {
									ser.CategoryValues.RemoveAt(index);
									ser.DataValues.RemoveAt(index);
								}
							}
						}
					}
					else {
						// For a literal header, every category whose header equals the initial
						// header is removed.
						old = Series[0].CategoryValues.FirstOrDefault(c => c.Header == val.InitialHeader);

						if (index == -1)
							index = Series[0].CategoryValues.IndexOf(old);

						while (old != null) {
							// Each match is removed where it is; the new header goes in at the first.
							int at = Series[0].CategoryValues.IndexOf(old);
							foreach (Serie ser in Series) {
								ser.CategoryValues.RemoveAt(at);
								ser.DataValues.RemoveAt(at);
							}

							old = Series[0].CategoryValues.FirstOrDefault(c => c.Header == val.InitialHeader);
						}
					}

					//--- insert categories of the new header ---//
					GeneralTagEnumerator newkaitag = new GeneralTagEnumerator(val.Header, null);

					// Insertion uses the same three tag shapes as removal.
					if (newkaitag.MoveNext() && newkaitag.Current.ErrorCode.Key == EnumTagStringErrors.NoError) {
						ITypeString tag = newkaitag.FindTag(newkaitag.Current);

						if (tag is ITag) {
							string name = ((ITag) tag).Name.ValueString.Split('/')[1];

							foreach (Serie serie in Series) {
								serie.CategoryValues.Insert(index, new ChartValue("\"" + name + "\""));
								// Category cells hold the quoted name, while data cells hold the
								// bare name.
								serie.DataValues.Insert(index, new ChartValue(name));
							}
						}
						else if (tag is AbstractVector) {
							((AbstractVector) tag).Reset();
							while (((AbstractVector) tag).MoveNext()) {
								object x = ((AbstractVector) tag).Current;

								if (x is ITag) {
									string name = ((ITag) x).Name.ValueString.Split('/')[1];

									foreach (Serie serie in Series) {
										serie.CategoryValues.Insert(index, new ChartValue("\"" + name + "\""));
										serie.DataValues.Insert(index, new ChartValue(name));
									}

									// Advancing index keeps members in vector order; starting at 2
									// with tags A and B puts A at 2 and B at 3.
									index++;
								}
							}
						}
						else if (tag is TagManager) {
							foreach (ITag subkattag in ((TagManager) tag).FlatTags) {
								string name = subkattag.Name.ValueString.Split('/')[1];

								foreach (Serie serie in Series) {
									serie.CategoryValues.Insert(index, new ChartValue("\"" + name + "\""));
									serie.DataValues.Insert(index, new ChartValue(name));
								}

								index++;
							}
						}
					}
					else {
						// A header that is not a tag becomes one category with its literal text
						// and a data value of "0".
						foreach (Serie serie in Series) {
							serie.CategoryValues.Insert(index, new ChartValue(val.Header));
							serie.DataValues.Insert(index, new ChartValue("0"));
						}
					}

					// Both enumerators are disposed only after insertion, since the found tags
					// came from them.
					kaitag.Dispose();
					newkaitag.Dispose();
				}

				categoryChangeCompleted = true;
				RemovingChangingCategory = false;
			}

			SetChanged("Categories");
		}
		#endregion
	}
}
