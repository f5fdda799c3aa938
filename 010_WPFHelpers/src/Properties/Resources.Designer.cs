using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
namespace WPFHelpers.Properties;

[DebuggerNonUserCode()]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
public class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("WPFHelpers.Properties.Resources", typeof(global::WPFHelpers.Properties.Resources).Assembly);
                resourceMan = resourceManager;
            }
            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    public static string _0
    {
        get
        {
            return ResourceManager.GetString("_0", resourceCulture);
        }
    }

    public static string _1
    {
        get
        {
            return ResourceManager.GetString("_1", resourceCulture);
        }
    }

    public static string _2
    {
        get
        {
            return ResourceManager.GetString("_2", resourceCulture);
        }
    }

    public static string _3
    {
        get
        {
            return ResourceManager.GetString("_3", resourceCulture);
        }
    }

    public static string _4
    {
        get
        {
            return ResourceManager.GetString("_4", resourceCulture);
        }
    }

    public static string _5
    {
        get
        {
            return ResourceManager.GetString("_5", resourceCulture);
        }
    }

    public static string _6
    {
        get
        {
            return ResourceManager.GetString("_6", resourceCulture);
        }
    }

    public static string _7
    {
        get
        {
            return ResourceManager.GetString("_7", resourceCulture);
        }
    }

    public static string _8
    {
        get
        {
            return ResourceManager.GetString("_8", resourceCulture);
        }
    }

    public static string _9
    {
        get
        {
            return ResourceManager.GetString("_9", resourceCulture);
        }
    }

    public static global::System.Drawing.Icon Quamelin
    {
        get
        {
            object obj = ResourceManager.GetObject("Quamelin", resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
    }

    public static string AllPetiteCaps
    {
        get
        {
            return ResourceManager.GetString("AllPetiteCaps", resourceCulture);
        }
    }

    public static string AllSmallCaps
    {
        get
        {
            return ResourceManager.GetString("AllSmallCaps", resourceCulture);
        }
    }

    public static string AnnotationAlternates
    {
        get
        {
            return ResourceManager.GetString("AnnotationAlternates", resourceCulture);
        }
    }

    public static global::System.Drawing.Icon CALVILIN
    {
        get
        {
            object obj = ResourceManager.GetObject("CALVILIN", resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
    }

    public static string Capitals
    {
        get
        {
            return ResourceManager.GetString("Capitals", resourceCulture);
        }
    }

    public static string CapitalSpacing
    {
        get
        {
            return ResourceManager.GetString("CapitalSpacing", resourceCulture);
        }
    }

    public static string CaseSensitiveForms
    {
        get
        {
            return ResourceManager.GetString("CaseSensitiveForms", resourceCulture);
        }
    }

    public static string ContextualAlternates
    {
        get
        {
            return ResourceManager.GetString("ContextualAlternates", resourceCulture);
        }
    }

    public static string ContextualLigatures
    {
        get
        {
            return ResourceManager.GetString("ContextualLigatures", resourceCulture);
        }
    }

    public static string ContextualSwashes
    {
        get
        {
            return ResourceManager.GetString("ContextualSwashes", resourceCulture);
        }
    }

    public static string Digits
    {
        get
        {
            return ResourceManager.GetString("Digits", resourceCulture);
        }
    }

    public static string Disabled
    {
        get
        {
            return ResourceManager.GetString("Disabled", resourceCulture);
        }
    }

    public static string DiscretionaryLigatures
    {
        get
        {
            return ResourceManager.GetString("DiscretionaryLigatures", resourceCulture);
        }
    }

    public static string EastAsianExpertForms
    {
        get
        {
            return ResourceManager.GetString("EastAsianExpertForms", resourceCulture);
        }
    }

    public static string EastAsianLanguage
    {
        get
        {
            return ResourceManager.GetString("EastAsianLanguage", resourceCulture);
        }
    }

    public static string EastAsianWidths
    {
        get
        {
            return ResourceManager.GetString("EastAsianWidths", resourceCulture);
        }
    }

    public static string Enabled
    {
        get
        {
            return ResourceManager.GetString("Enabled", resourceCulture);
        }
    }

    public static string Fraction
    {
        get
        {
            return ResourceManager.GetString("Fraction", resourceCulture);
        }
    }

    public static string Full
    {
        get
        {
            return ResourceManager.GetString("Full", resourceCulture);
        }
    }

    public static string Half
    {
        get
        {
            return ResourceManager.GetString("Half", resourceCulture);
        }
    }

    public static string HistoricalForms
    {
        get
        {
            return ResourceManager.GetString("HistoricalForms", resourceCulture);
        }
    }

    public static string HistoricalLigatures
    {
        get
        {
            return ResourceManager.GetString("HistoricalLigatures", resourceCulture);
        }
    }

    public static string HojoKanji
    {
        get
        {
            return ResourceManager.GetString("HojoKanji", resourceCulture);
        }
    }

    public static string Inferior
    {
        get
        {
            return ResourceManager.GetString("Inferior", resourceCulture);
        }
    }

    public static string Jis04
    {
        get
        {
            return ResourceManager.GetString("Jis04", resourceCulture);
        }
    }

    public static string Jis78
    {
        get
        {
            return ResourceManager.GetString("Jis78", resourceCulture);
        }
    }

    public static string Jis83
    {
        get
        {
            return ResourceManager.GetString("Jis83", resourceCulture);
        }
    }

    public static string Jis90
    {
        get
        {
            return ResourceManager.GetString("Jis90", resourceCulture);
        }
    }

    public static string Kerning
    {
        get
        {
            return ResourceManager.GetString("Kerning", resourceCulture);
        }
    }

    public static string Lining
    {
        get
        {
            return ResourceManager.GetString("Lining", resourceCulture);
        }
    }

    public static string MathematicalGreek
    {
        get
        {
            return ResourceManager.GetString("MathematicalGreek", resourceCulture);
        }
    }

    public static string NlcKanji
    {
        get
        {
            return ResourceManager.GetString("NlcKanji", resourceCulture);
        }
    }

    public static string Normal
    {
        get
        {
            return ResourceManager.GetString("Normal", resourceCulture);
        }
    }

    public static string NumeralAlignment
    {
        get
        {
            return ResourceManager.GetString("NumeralAlignment", resourceCulture);
        }
    }

    public static string NumeralStyle
    {
        get
        {
            return ResourceManager.GetString("NumeralStyle", resourceCulture);
        }
    }

    public static string OldStyle
    {
        get
        {
            return ResourceManager.GetString("OldStyle", resourceCulture);
        }
    }

    public static string OneHalf
    {
        get
        {
            return ResourceManager.GetString("OneHalf", resourceCulture);
        }
    }

    public static string Ordinal
    {
        get
        {
            return ResourceManager.GetString("Ordinal", resourceCulture);
        }
    }

    public static string PetiteCaps
    {
        get
        {
            return ResourceManager.GetString("PetiteCaps", resourceCulture);
        }
    }

    public static global::System.Drawing.Icon JallaTra
    {
        get
        {
            object obj = ResourceManager.GetObject("JallaTra", resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
    }

    public static string Proportional
    {
        get
        {
            return ResourceManager.GetString("Proportional", resourceCulture);
        }
    }

    public static string Quarter
    {
        get
        {
            return ResourceManager.GetString("Quarter", resourceCulture);
        }
    }

    public static string Ruby
    {
        get
        {
            return ResourceManager.GetString("Ruby", resourceCulture);
        }
    }

    public static string Simplified
    {
        get
        {
            return ResourceManager.GetString("Simplified", resourceCulture);
        }
    }

    public static string simulated
    {
        get
        {
            return ResourceManager.GetString("simulated", resourceCulture);
        }
    }

    public static string Slashed
    {
        get
        {
            return ResourceManager.GetString("Slashed", resourceCulture);
        }
    }

    public static string SlashedZero
    {
        get
        {
            return ResourceManager.GetString("SlashedZero", resourceCulture);
        }
    }

    public static string SmallCaps
    {
        get
        {
            return ResourceManager.GetString("SmallCaps", resourceCulture);
        }
    }

    public static string Stacked
    {
        get
        {
            return ResourceManager.GetString("Stacked", resourceCulture);
        }
    }

    public static string StandardLigatures
    {
        get
        {
            return ResourceManager.GetString("StandardLigatures", resourceCulture);
        }
    }

    public static string StandardSwashes
    {
        get
        {
            return ResourceManager.GetString("StandardSwashes", resourceCulture);
        }
    }

    public static string StylisticAlternates
    {
        get
        {
            return ResourceManager.GetString("StylisticAlternates", resourceCulture);
        }
    }

    public static string StylisticSet1
    {
        get
        {
            return ResourceManager.GetString("StylisticSet1", resourceCulture);
        }
    }

    public static string StylisticSet10
    {
        get
        {
            return ResourceManager.GetString("StylisticSet10", resourceCulture);
        }
    }

    public static string StylisticSet11
    {
        get
        {
            return ResourceManager.GetString("StylisticSet11", resourceCulture);
        }
    }

    public static string StylisticSet12
    {
        get
        {
            return ResourceManager.GetString("StylisticSet12", resourceCulture);
        }
    }

    public static string StylisticSet13
    {
        get
        {
            return ResourceManager.GetString("StylisticSet13", resourceCulture);
        }
    }

    public static string StylisticSet14
    {
        get
        {
            return ResourceManager.GetString("StylisticSet14", resourceCulture);
        }
    }

    public static string StylisticSet15
    {
        get
        {
            return ResourceManager.GetString("StylisticSet15", resourceCulture);
        }
    }

    public static string StylisticSet16
    {
        get
        {
            return ResourceManager.GetString("StylisticSet16", resourceCulture);
        }
    }

    public static string StylisticSet17
    {
        get
        {
            return ResourceManager.GetString("StylisticSet17", resourceCulture);
        }
    }

    public static string StylisticSet18
    {
        get
        {
            return ResourceManager.GetString("StylisticSet18", resourceCulture);
        }
    }

    public static string StylisticSet19
    {
        get
        {
            return ResourceManager.GetString("StylisticSet19", resourceCulture);
        }
    }

    public static string StylisticSet2
    {
        get
        {
            return ResourceManager.GetString("StylisticSet2", resourceCulture);
        }
    }

    public static string StylisticSet20
    {
        get
        {
            return ResourceManager.GetString("StylisticSet20", resourceCulture);
        }
    }

    public static string StylisticSet3
    {
        get
        {
            return ResourceManager.GetString("StylisticSet3", resourceCulture);
        }
    }

    public static string StylisticSet4
    {
        get
        {
            return ResourceManager.GetString("StylisticSet4", resourceCulture);
        }
    }

    public static string StylisticSet5
    {
        get
        {
            return ResourceManager.GetString("StylisticSet5", resourceCulture);
        }
    }

    public static string StylisticSet6
    {
        get
        {
            return ResourceManager.GetString("StylisticSet6", resourceCulture);
        }
    }

    public static string StylisticSet7
    {
        get
        {
            return ResourceManager.GetString("StylisticSet7", resourceCulture);
        }
    }

    public static string StylisticSet8
    {
        get
        {
            return ResourceManager.GetString("StylisticSet8", resourceCulture);
        }
    }

    public static string StylisticSet9
    {
        get
        {
            return ResourceManager.GetString("StylisticSet9", resourceCulture);
        }
    }

    public static string Subscript
    {
        get
        {
            return ResourceManager.GetString("Subscript", resourceCulture);
        }
    }

    public static string Superscript
    {
        get
        {
            return ResourceManager.GetString("Superscript", resourceCulture);
        }
    }

    public static string Tabular
    {
        get
        {
            return ResourceManager.GetString("Tabular", resourceCulture);
        }
    }

    public static string Third
    {
        get
        {
            return ResourceManager.GetString("Third", resourceCulture);
        }
    }

    public static string Titling
    {
        get
        {
            return ResourceManager.GetString("Titling", resourceCulture);
        }
    }

    public static string Traditional
    {
        get
        {
            return ResourceManager.GetString("Traditional", resourceCulture);
        }
    }

    public static string TraditionalNames
    {
        get
        {
            return ResourceManager.GetString("TraditionalNames", resourceCulture);
        }
    }

    public static string Unicase
    {
        get
        {
            return ResourceManager.GetString("Unicase", resourceCulture);
        }
    }

    public static string Variants
    {
        get
        {
            return ResourceManager.GetString("Variants", resourceCulture);
        }
    }

    public static global::System.Drawing.Icon Viewer
    {
        get
        {
            object obj = ResourceManager.GetObject("Viewer", resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
    }

    public static global::System.Drawing.Icon Viewer_CALVILIN
    {
        get
        {
            object obj = ResourceManager.GetObject("Viewer_CALVILIN", resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
    }
}
