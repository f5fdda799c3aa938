/*
 * Keeps a chart's category list in step with the tag database. Headers that begin with '#' or '@'
 * name tags, and vector tags expand into one category per member. UpdateCategories resolves the
 * headers, rebuilds m_dChartValueTags (each expanded member mapped to the index tags it depends
 * on) and returns the flattened list. RegisterCategories reads that map for one series, so it
 * relies on UpdateCategories having run first. UpdateSerie lines a series' semicolon-separated
 * values up with the flattened categories, and ExtractMembers does the expansion for all three.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Editors.PropertyObjects;
using Kernel;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
	public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
	{
		private void Categories_CollectionPropertyChanging(object sender, PropertyChangingEventArgs e)
		{
			// Changes made during undo/redo or while a category is being removed are not recorded,
			// so they create no undo step.
			if (InUndoRedo || RemovingChangingCategory)
				return;

			SetChanging("Categories");
		}

		public void SetCategories(RENRIVANObservableCollectionWpf<ChartValue> collection)
		{
			// Nothing is raised when the new list matches the current one; the changing notice is
			// skipped under the same conditions as in Categories_CollectionPropertyChanging.
			if (!IsCategoriesEquals(collection))
			{
				if (!RemovingChangingCategory && !InUndoRedo)
					SetChanging("Categories");

				Categories.SetCollection(collection);
				SetChanged("Categories");
			}
		}

		/// <summary>
		/// Check if Categories are equals to new Categories passed
		/// </summary>
		public bool IsCategoriesEquals(RENRIVANObservableCollectionWpf<ChartValue> oFiels)
		{
			// Comparison is positional, so the same values in another order count as different; a
			// null list is never equal.
			if (oFiels == null || oFiels.Count != Categories.Count)
				return false;

			for (int i = 0; i < oFiels.Count; i++)
			{
				if (oFiels[i].CompareTo(Categories[i]) != 0)
					return false;
			}

            return true;
		}

		public Collection<ChartValue> UpdateCategories()
		{
			// The tag map is rebuilt on every call, so entries for removed categories disappear;
			// allRead gathers the expanded members of all categories in order.
			var allRead = new object[0];

			// temporanea e contiene tutte le modifiche su base categorie
			this.m_dChartValueTags = new Dictionary<string, Dictionary<string, ITagProperty>>();
            var replaceCategories = new Dictionary<string, string>();

            foreach (var category in Categories)
			{
				var categoryWithAt = category.Header;

				var toAdd = new Dictionary<string, ITagProperty>();

				if (categoryWithAt.StartsWith('#'))
                {
					categoryWithAt = GetScreenTag(categoryWithAt, false);
					// An empty GetScreenTag result gets no '@' prefix, so that header skips the
					// tag handling below.
					if (!string.IsNullOrEmpty(categoryWithAt))
						categoryWithAt = "@" + categoryWithAt;
				}

				if (categoryWithAt.StartsWith('@'.ToString()))
				{
					// verifica se esiste tag variabile
					if (categoryWithAt.Contains('[') && categoryWithAt.LastIndexOf('@') > 1)
					{
						
						// Indexed headers hold an '@' tag inside brackets; each dot-separated
						// segment is checked for one.
						var split = categoryWithAt.Split('.');

						if (split != null)
						{
							var rename = string.Empty;

							foreach (var splitted in split)
							{
								if (splitted.Contains('@') && splitted.Contains('['))
								{
									// Takes the text between '[' and the segment's last character:
									// for "@V[@I]", '[' is at 2 and Length is 6, giving
									// Substring(3, 2) = "@I".
									var tagIndex = splitted.Substring(splitted.IndexOf('[') + 1, splitted.Length - splitted.IndexOf('[') - 2);

									// recupero le chiave searcher e sostituisco tutto il contenuto
									var foundedTags = ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(tagIndex) : TagManager.GetTagsPropertiesFromTagName(tagIndex);

									foreach (var _TagProperty in foundedTags)
									{
										var _tagKeyName = _TagProperty.Key.Name;

										if (!toAdd.ContainsKey(_tagKeyName))
											toAdd.Add(_tagKeyName, _TagProperty.Value);
									}
								}

								rename = rename + (string.IsNullOrEmpty(rename) ? "" : '.'.ToString()) + splitted;
							}

							rename = rename.ToUpper();

							foreach (var nameTag in toAdd)
								rename = rename.Replace("@" + nameTag.Key, nameTag.Value.ValueString);

							replaceCategories.Add(rename, categoryWithAt);

							categoryWithAt = rename;
						}
					}
					
					// Only tags with a dynamic vector size are registered through
					// InsertTagIfNotAdded, keyed by the upper-cased resolved name.
					var vector = ViewerTagManager.IsRunning ? ViewerTagManager.GetDynamicVectorSize(categoryWithAt) : TagManager.GetDynamicVectorSize(categoryWithAt);

					// aggiunge la chiave se è variabile
					if (vector != null)
					{
						InsertTagIfNotAdded(categoryWithAt.ToUpper(), vector);
					}
				}

				var allResults = new List<object>();

				if (allRead != null)
					allResults.AddRange(allRead);

				var extract = ExtractMembers(categoryWithAt);

                foreach (string extractValue in extract)
                {
					// Each expanded member maps to its category's index tags; a member already
					// mapped by an earlier category keeps its first mapping.
					if (!this.m_dChartValueTags.ContainsKey(extractValue.ToUpper()))
						this.m_dChartValueTags.Add(extractValue.ToUpper(), toAdd);
				}

				allResults.AddRange(extract);
				allRead = allResults.ToArray();
			}

            var newCategories = new Collection<ChartValue>();

            for (int i = 0; i < allRead.Length; i++)
            {
				var value = allRead[i].ToString();
                var chVal = new ChartValue(value);
				
                // Only values equal to a resolved name get the original header in HeaderWithAt,
                // which RegisterCategories passes to ChartVectorIndexItem.
                if (replaceCategories.ContainsKey(value))
					chVal.HeaderWithAt = replaceCategories[value];

                newCategories.Add(chVal);
            }

            return newCategories;
		}

		public List<object> RegisterCategories(Serie serie)
		{
			var serieIndex = Series.IndexOf(serie);
			var cEnum = serie.CategoryValues.GetEnumerator();
			var allRead = new List<object>();

			// i counts only tag categories, so it is a position among them rather than among all
			// categories, and it advances even when GetPropertyFromString finds nothing.
			var i = 0;
			while (cEnum.MoveNext())
			{
				var current = cEnum.Current;
				var categoryToAnalyze = current.Header;

                // Unlike UpdateCategories, '@' is added even when GetScreenTag returns empty, so
                // such a header enters the tag branch as a bare '@'.
                if (categoryToAnalyze.StartsWith('#'.ToString()))
                    categoryToAnalyze = "@" + GetScreenTag(categoryToAnalyze, false);

				if (categoryToAnalyze.StartsWith('@'.ToString()))
				{
					// Verifica se esistono dei tag aggiuntivi e nel caso li imposta
					var tagAdministration = GetPropertyFromString(categoryToAnalyze, out string tagName, out string tagNameWithoutVariable);

					if (tagAdministration != null)
					{
						// The result of processChartTag replaces the header; a non-string result
						// becomes null through the 'as' cast.
						categoryToAnalyze = processChartTag(serieIndex, i, categoryToAnalyze, tagName, tagAdministration, COLUMN_CATEGORY_TYPE, ProjectSettingsHandler.Decimals) as string;
						
						// se ci sono index legati alla chiave
						if (this.m_dChartValueTags.ContainsKey(tagName))
						{
							// One index item is created per index tag the category depends on,
							// tied to the series index, the tag-category position and the original
							// header; the list is created on first use.
							foreach (var _kIndexed in this.m_dChartValueTags[tagName])
							{
								var rowIndex = new ChartVectorIndexItem(_kIndexed.Key, current.HeaderWithAt, _kIndexed.Value, serieIndex, i, COLUMN_VECTOR_INDEX_CATEGORY);

								if (m_lVectorIndexItems == null)
									m_lVectorIndexItems = new List<ChartVectorIndexItem>();

								m_lVectorIndexItems.Add(rowIndex);
							}
						}
					}

					i++;
				}

				allRead.Add(categoryToAnalyze);
			}

			return allRead;
		}

		/// <summary>
		/// Aggiorna la serie, aggiorna anche il suo "categorie" e "series" in base alla ridenfinizione del valore
		/// viene preso il rif delle categorie per poi aggiornarle a tempo esec
		/// </summary>
		public void UpdateSerie(Serie oSerie)
		{
			var values = new object[0];
			var dataValues = new object[0];

			foreach (var oChartValue in this.Categories)
			{
				var allResults = new List<object>();

				if (values != null)
					allResults.AddRange(values);

				allResults.AddRange(ExtractMembers(oChartValue.Header));

				values = allResults.ToArray();
			}

			var newValues = new List<object>();
			var categoriesCount = values.Length;

			for (int p = 0; p < categoriesCount; p++)
			{
				string[] splitted = oSerie.Values.Trim().Split(';');
				ChartValue cValue;

				// A position with no matching value becomes '@' when the first value starts with
				// '@', otherwise '0'. For categories A, B, C and Values "1;2" this gives 1, 2, 0.
				if (p < splitted.Length)
				{
					cValue = new ChartValue(splitted[p]);
				}
				else if (splitted.Length > 0 && splitted[0].StartsWith('@'.ToString()))
					cValue = new ChartValue('@'.ToString());
				else
					cValue = new ChartValue("0");

				newValues.AddRange(ExtractMembers(cValue.Header));

				// A value that expands to several members is cut back, so the data list never
				// exceeds the category count.
				if (newValues.Count > categoriesCount)
					newValues.RemoveRange(categoriesCount, newValues.Count - categoriesCount);
			}

			dataValues = newValues.ToArray();

			if (values.Length != dataValues.Length)
				return;

			var newCategories = new Collection<ChartValue>();
			var newVal = new Collection<ChartValue>();

			for (int p = 0; p < values.Length; p++)
			{
				newCategories.Add(new ChartValue(values[p].ToString()));
				newVal.Add(new ChartValue(dataValues[p].ToString()));
			}

			oSerie.CategoryValues.SetCollection(newCategories);
			oSerie.DataValues.SetCollection(newVal);
		}

		public static List<object> ExtractMembers(string _tagName, bool returnDouble = false)
		{
			var returnTag = new List<object>();
			var tagName = _tagName;

			// At runtime with the viewer running, '@' names are expanded by the viewer. Each name
			// gets an '@' prefix if missing and, when it contains '/', keeps only its second
			// '/'-separated part.
			if (RuntimeConfiguration.Program.IsRuntime && ViewerTagManager.IsRunning && tagName.StartsWith('@'.ToString()))
			{
				// recupero nelle tag ricette e li aggiungo alle chiavi
				string[] getTagCategory = ViewerTagManager.GetChartCategoryTagNames(tagName);

				if (getTagCategory != null)
				{
					foreach (var tag in getTagCategory)
					{
						returnTag.Add((tag.StartsWith('@'.ToString()) ? "" : '@'.ToString()) + (tag.Contains('/') ? tag.Split('/')[1] : tag));
					}
				}
			}
			else
			{
				// Only the first tag the enumerator yields is used. A vector gives one entry per
				// member until a member that is not an ITag: '@' plus the second '/'-separated
				// part of its name, or its initial real value when returnDouble is set.
				var enumerator = new GeneralTagEnumerator(tagName, null);

				if (enumerator.MoveNext())
				{
					var source = enumerator.FindTag(enumerator.Current);

					if (source != null)
					{
						if (source is AbstractVector)
						{
							var members = source as AbstractVector;
							members.Reset();

							while (members.MoveNext())
							{
								var member = members.Current;

								if (!(member is ITag))
									break;

								if (returnDouble)
									returnTag.Add(((ITag)member).InitialValue.ValueReal);
								else
									returnTag.Add("@" + ((ITag)member).Name.ValueString.Split('/')[1]);
							}
						}
						else
						{
							// A single tag adds its current value, not its initial one, and only
							// when returnDouble is set.
							if (source is ITag && returnDouble)
								returnTag.Add(((ITag)source).Value.ValueReal);
						}
					}
				}

				enumerator.Dispose();
				enumerator = null;
			}

			// When nothing was collected, the input name itself is returned, so callers always get
			// at least one element.
			if (returnTag.Count == 0) // se non è un vettore lo aggiungo normalmente
				returnTag.Add(_tagName);

			return returnTag;
		}
	}
}
