/*
 * Holds font settings (family index, family name, size, bold, italic, underline), a
 * horizontal-layout flag and an underline visibility. Each property skips unchanged values and
 * otherwise wraps the assignment in SetChanging and SetChanged. Only the six fields marked
 * DataMember take part in data-contract serialization. The constructor fills in defaults, and
 * Clone builds a new instance through the same setters, so the copy depends on those defaults and
 * on the flag that gates Family notifications.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;

namespace Editors.PropertyObjects
{
    [DataContract(Namespace = "Editors.PropertyObjects", Name = "PropEditFont")]
    public class PropEditFont
        : AbstractPropertyContainer, ICloneable
    {
        [DataMember(Name = "FamilyIndex")]
        private int mFamilyIndex;
        [DataMember(Name = "Family")]
        private string mFamily;
        [DataMember(Name = "Size")]
        private double mSize;
        [DataMember(Name = "Bold")]
        private bool mBold;
        [DataMember(Name = "Italic")]
        private bool mItalic;
        [DataMember(Name = "Underline")]
        private bool mUnderline;

        public bool HorizontalLayout
        {
            get { return mHorizontalLayout; }
            set
            {
                if (mHorizontalLayout == value) return;
                SetChanging(nameof(HorizontalLayout));
                mHorizontalLayout = value;
                SetChanged(nameof(HorizontalLayout));
            }
        }
        private bool mHorizontalLayout;

        public int FamilyIndex
        {
            get { return mFamilyIndex; }
            set
            {
                if (mFamilyIndex == value) return;
                SetChanging(nameof(FamilyIndex));
                mFamilyIndex = value;
                SetChanged(nameof(FamilyIndex));
            }
        }

        public string Family
        {
            get { return mFamily; }
            set
            {
                // Family notifications are raised only while
                // ConfigHelper.ChangingPropertyItemEditor is set; otherwise the value is stored
                // silently, with no equality check and no SetChanging or SetChanged.
                if (ConfigSuite.Configuration.ConfigHelper.ChangingPropertyItemEditor)
                {
                    if (mFamily != value)
                    {
                        SetChanging(nameof(Family));
                        mFamily = value;
                        SetChanged(nameof(Family));
                    }
                }
                else
                {
                    mFamily = value;
                }
            }
        }

        public double Size
        {
            get { return mSize; }
            set
            {
                if (mSize == value) return;
                SetChanging(nameof(Size));
                mSize = value;
                SetChanged(nameof(Size));
            }
        }

        public bool Bold
        {
            get { return mBold; }
            set
            {
                if (mBold == value) return;
                SetChanging(nameof(Bold));
                mBold = value;
                SetChanged(nameof(Bold));
            }
        }

        public bool Italic
        {
            get { return mItalic; }
            set
            {
                if (mItalic == value) return;
                SetChanging(nameof(Italic));
                mItalic = value;
                SetChanged(nameof(Italic));
            }
        }

        public bool Underline
        {
            get { return mUnderline; }
            set
            {
                if (mUnderline == value) return;
                SetChanging(nameof(Underline));
                mUnderline = value;
                SetChanged(nameof(Underline));
            }
        }

        public Visibility UnderlineVisibility
        {
            get { return mUnderlineVisibility; }
            set
            {
                if (mUnderlineVisibility == value) return;
                SetChanging(nameof(UnderlineVisibility));
                mUnderlineVisibility = value;
                SetChanged(nameof(UnderlineVisibility));
            }
        }
        private Visibility mUnderlineVisibility;

        public object Clone()
        {
            // Each value goes through its setter on a new object whose constructor has already set
            // defaults, so values equal to those defaults raise no notifications. All members are
            // value types or strings, so the copy shares no mutable state with this instance.
            return new PropEditFont()
            {
                HorizontalLayout = HorizontalLayout,
                FamilyIndex = FamilyIndex,
                Family = Family,
                Size = Size,
                Bold = Bold,
                Italic = Italic,
                Underline = Underline,
                UnderlineVisibility = UnderlineVisibility
            };
        }

        public PropEditFont()
        {
            // Defaults are written straight to the fields, so they raise no change notifications,
            // unlike UnderlineVisibility below.
            mFamilyIndex = 47;
            mFamily = "Segoe UI";
            mSize = 12.0;
            // Set through the property rather than the field: the field starts at
            // Visibility.Visible, so this raises SetChanging and SetChanged during construction.
            // DataContractSerializer does not run constructors, so a deserialized object keeps
            // Visible and false for the two unserialized members.
            UnderlineVisibility = Visibility.Collapsed;
        }

    }
}
