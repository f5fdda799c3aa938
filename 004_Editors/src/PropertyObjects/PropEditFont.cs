/*
 * Holds font settings for an editor: family name and index, size, bold, italic, underline,
 * underline visibility and a horizontal layout flag. Every setter follows the same pattern. It
 * returns early when the value is unchanged. During undo or redo it writes the value and raises
 * only SetChanged. Otherwise it raises SetChanging before the write and SetChanged after it. Only
 * the five fields marked DataMember are part of the data contract, and all properties are excluded
 * from XML serialization.
 */
using System.Windows;

namespace Editors.PropertyObjects
{
	[System.Runtime.Serialization.DataContract(Name = nameof(PropEditFont), Namespace = "Editors.PropertyObjects")]
	public class PropEditFont : AbstractPropertyContainer, System.ICloneable
	{
		[System.Xml.Serialization.XmlIgnore]
		bool horizontalLayout;
		[System.Xml.Serialization.XmlIgnore]
		public bool HorizontalLayout
		{
			get => horizontalLayout;
			set
			{
				if (this.horizontalLayout == value)
					return;

				// SetChanging is skipped during undo or redo, while SetChanged still notifies
				// listeners of the new value.
				if (this.InUndoRedo)
				{
					horizontalLayout = value;
					SetChanged(nameof(HorizontalLayout));
					return;
				}
				SetChanging(nameof(HorizontalLayout));
				horizontalLayout = value;
				SetChanged(nameof(HorizontalLayout));
			}
		}

		/// <summary>
		/// The backing field is stored under the public property's name, FamilyIndex, so the
		/// contract name is independent of the field name. The other DataMember fields use the same
		/// approach.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = nameof(FamilyIndex))]
		int shapesnetFontIndex = 47;
		[System.Xml.Serialization.XmlIgnore]
		public int FamilyIndex
		{
			get { return shapesnetFontIndex; }
			set
			{
				if (this.shapesnetFontIndex == value)
					return;

				if (this.InUndoRedo)
				{
					shapesnetFontIndex = value;
					SetChanged(nameof(FamilyIndex));
					return;
				}
				SetChanging(nameof(FamilyIndex));
				shapesnetFontIndex = value;
				SetChanged(nameof(FamilyIndex));
			}
		}

		[System.Runtime.Serialization.DataMember(Name = nameof(Family))]
		string fontFamilyName = "Segoe UI";
		[System.Xml.Serialization.XmlIgnore]
		public string Family
		{
			get { return fontFamilyName; }
			set
			{
				if (this.fontFamilyName == value)
					return;

				// While the configuration helper reports that a property item editor change is in
				// progress, a new family name is discarded silently, with neither SetChanging nor
				// SetChanged.
				if (ConfigSuite.Configuration.ConfigHelper.ChangingPropertyItemEditor)
					return;

				if (this.InUndoRedo)
				{
					fontFamilyName = value;
					SetChanged(nameof(Family));
					return;
				}
				SetChanging(nameof(Family));
				fontFamilyName = value;
				SetChanged(nameof(Family));
			}
		}
		
		[System.Runtime.Serialization.DataMember(Name = nameof(Size))]
		double size = 12.0;
		[System.Xml.Serialization.XmlIgnore]
		public double Size
		{
			get { return size; }
			set
			{
				// The check uses exact double equality, so 12.0 and 12.000000001 count as
				// different values and both raise notifications.
				if (this.size == value)
					return;
				if (this.InUndoRedo)
				{
					size = value;
					SetChanged(nameof(Size));
					return;
				}
				SetChanging(nameof(Size));
				size = value;
				SetChanged(nameof(Size));
			}
		}

		[System.Runtime.Serialization.DataMember(Name = nameof(Bold))]
		bool bold;
		[System.Xml.Serialization.XmlIgnore]
		public bool Bold
		{
			get { return bold; }
			set
			{
				if (this.bold == value)
					return;

				if (this.InUndoRedo)
				{
					bold = value;
					SetChanged(nameof(Bold));
					return;
				}
				SetChanging(nameof(Bold));
				bold = value;
				SetChanged(nameof(Bold));
			}
		}

		[System.Runtime.Serialization.DataMember(Name = nameof(Italic))]
		bool italic;
		[System.Xml.Serialization.XmlIgnore]
		public bool Italic
		{
			get { return italic; }
			set
			{
				if (this.italic == value)
					return;

				if (this.InUndoRedo)
				{
					italic = value;
					SetChanged(nameof(Italic));
					return;
				}
				SetChanging(nameof(Italic));
				italic = value;
				SetChanged(nameof(Italic));
			}
		}

		[System.Runtime.Serialization.DataMember(Name = nameof(Underline))]
		bool underline;
		[System.Xml.Serialization.XmlIgnore]
		public bool Underline
		{
			get { return underline; }
			set
			{
				if (this.underline == value)
					return;

				if (this.InUndoRedo)
				{
					underline = value;
					SetChanged(nameof(Underline));
					return;
				}
				SetChanging(nameof(Underline));
				underline = value;
				SetChanged(nameof(Underline));
			}
		}

		/// <summary>
		/// This field and horizontalLayout have no DataMember attribute, so they fall back to their
		/// defaults when data is read back from the contract.
		/// </summary>
		Visibility underlineVisibility = Visibility.Collapsed;
		[System.Xml.Serialization.XmlIgnore]
		public Visibility UnderlineVisibility
		{
			get { return underlineVisibility; }
			set
			{
				if (this.underlineVisibility == value)
					return;

				if (this.InUndoRedo)
				{
					underlineVisibility = value;
					SetChanged(nameof(UnderlineVisibility));
					return;
				}
				SetChanging(nameof(UnderlineVisibility));
				underlineVisibility = value;
				SetChanged(nameof(UnderlineVisibility));
			}
		}

		#region ICloneable

		/// <summary>
		/// The copy is built through the public setters. Each value that differs from the defaults
		/// therefore raises SetChanging and SetChanged on the new object. If
		/// ChangingPropertyItemEditor is true at that moment, the clone's Family keeps its default
		/// of Segoe UI.
		/// </summary>
		public object Clone()
		{
			var clone = new PropEditFont()
			{
				HorizontalLayout = this.HorizontalLayout,
				FamilyIndex = this.FamilyIndex,
				Family = this.Family,
				Size = this.Size,
				Bold = this.Bold,
				Italic = this.Italic,
				Underline = this.Underline,
				UnderlineVisibility = this.UnderlineVisibility
			};

			return clone;
		}

		#endregion

	}
}
