using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Controls;

using Kernel;
using Kernel.Helpers;
using WPFHelpers;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// TagPicker - Componente que auxilia a seleção/criação de marcas.
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Valida o nome da marca informado, atualiza o estado de erro e dispara o evento de validação - caso tenha sido definido.
        /// </summary>
        /// <param name="name">Nome da marca.</param>
        private void ValidateTagName(string name)
        {
            bool valid = IsValidTagName(name);

            // A literal is tried only when the name check failed and FcZpFxc2i9 is set.
            if (!valid && FcZpFxc2i9)
                valid = ValidatesGenericOrScreenTag(name);

            if (valid)
            {
                GWZpQ2tvtK = false;
                TPHasError = false;
                MMFpLMsJ63 = name;

                if (TPNameTag != MMFpLMsJ63)
                    TPNameTag = MMFpLMsJ63;

                // The notification is raised even when the name did not change.
                XE5xIFInuP("NameTag");

                if (sxVpUpltYD != null)
                    sxVpUpltYD.Invoke();

                return;
            }

            // A message that contains tpErrorTag or tpErrorPath still reaches the creation offer
            // below. Any other message marks the error and keeps MMFpLMsJ63 and TPNameTag
            // unchanged.
            if (!GSnp6aq5k5.Contains(ConfigSuite.Internationalization.StringTable.tpErrorTag)
                && !GSnp6aq5k5.Contains(ConfigSuite.Internationalization.StringTable.tpErrorPath))
            {
                GWZpQ2tvtK = true;
                TPHasError = true;
                return;
            }

            if (GSnp6aq5k5.Equals(ConfigSuite.Internationalization.StringTable.tpErrorTag)
                || GSnp6aq5k5.Equals(ConfigSuite.Internationalization.StringTable.tpErrorPath))
            {
                GSnp6aq5k5 = "";
            }

            // When this returns true, the method exits before the error flags, the stored name or
            // focus are touched.
            if (OnCanCreateNewTag())
                return;

            GWZpQ2tvtK = true;
            TPHasError = true;
            // On a failed name the stored name is cleared, so TPNameTag becomes empty as well.
            MMFpLMsJ63 = "";

            if (TPNameTag != MMFpLMsJ63)
                TPNameTag = MMFpLMsJ63;

            XE5xIFInuP("NameTag");
            // Focus goes back to the text box so the entry can be corrected.
            ptbTagName.Focus();
        }

        /// <summary>
        /// Determina se o nome da marca é válido.
        /// </summary>
        /// <param name="name">Nome da marca.</param>
        private bool IsValidTagName(string name)
        {
            // A Tag of boolean true skips every check, and GSnp6aq5k5 keeps its previous message.
            if (this.Tag is bool && (bool)this.Tag)
                return true;

            GSnp6aq5k5 = ViewerTagManager.IsValidTag(name, Type, AdressesITag, AcceptTagIndex, AcceptsScreenTag, AcceptsDynamicVector);
            bool valid = string.IsNullOrEmpty(GSnp6aq5k5);

            // The screen-tag fallback runs only when AcceptsScreenTag is set and the first check
            // reported an error.
            if (!DbHpppJ3oy || string.IsNullOrEmpty(GSnp6aq5k5))
                return valid;

            string screenTag = name;

            // Examples: "a@b" becomes "a#b", "@@x" becomes "##x" and then "#x", "x" becomes "#x",
            // and "#x" stays as is.
            if (screenTag.Contains('@'))
            {
                screenTag = screenTag.Replace('@', '#');

                if (screenTag.StartsWith("##"))
                    screenTag = screenTag.Substring(1);
            }
            else if (!screenTag.Contains('#'))
                screenTag = string.Concat("#", screenTag);

            ScreenTagEnumerator e = new ScreenTagEnumerator(screenTag);

            // Only the first element of the enumeration decides the result.
            if (!e.MoveNext())
            {
                GSnp6aq5k5 = ConfigSuite.Internationalization.StringTable.tpErrorSintax;
                valid = false;
            }
            else if (e.Current.IsValid(aWWpAhLYeY))
            {
                GSnp6aq5k5 = "";
                valid = true;
            }
            else
                valid = false;

            e.Dispose();
            return valid;
        }
        
        /// <summary>
        /// Determina se o texto é um valor constante válido para o tipo da marca.
        /// </summary>
        /// <param name="tag">Texto a ser avaliado.</param>
        private bool ValidatesGenericOrScreenTag(string tag)
        {
            switch (Type)
            {
                // An empty Type accepts any text as a literal.
                case "":
                    return true;
                case "Double":
                case "Single":
                    // Thousands separators are allowed, read with Constants.CurrentFloatFormat.
                    return double.TryParse(tag, NumberStyles.Float | NumberStyles.AllowThousands, Constants.CurrentFloatFormat, out _);
                case "Int16":
                case "Int32":
                    return int.TryParse(tag, out _);
                case "Int64":
                    return long.TryParse(tag, out _);
                case "UInt16":
                case "UInt32":
                    return uint.TryParse(tag, out _);
                case "UInt64":
                    return ulong.TryParse(tag, out _);
                case "Boolean":
                case "Nullable`1":
                    return bool.TryParse(tag, out _); //SIM. Se bool, tem de ser true ou false
                case "DateTime":
                    // Parsing uses the current culture.
                    return DateTime.TryParse(tag, out _);
                case "String":
                case "Object":
                    // The text must start and end with a double quote, e.g. "\"abc\"".
                    return tag.StartsWith("\"") && tag.EndsWith("\"");
                default:
                    // Any other type accepts no literal.
                    return false;
            }
        }

        /// <summary>
        /// CaretIndex do TAG.
        /// </summary>
        public int CaretIndex
        {
            get
            {
                return ptbTagName.CaretIndex;
            }
            set
            {
                ptbTagName.CaretIndex = value;
            }
        }
        
        /// <summary>
        /// Obter o TextBox em sí.
        /// </summary>
        public PhiTextBox GetTextObj()
        {
            return ptbTagName;
        }

        /// <summary>
        /// Obter texto do ptbTagName.
        /// </summary>
        public string GetText()
        {
            // The cast throws InvalidCastException unless ptbTagName is a TagAutoCompleteBox.
            return ((TagAutoCompleteBox)ptbTagName).Text;
        }

        /// <summary>
        /// Obter foco no ptbTagName.
        /// </summary>
        public bool GetFocus()
        {
            return ptbTagName.Focus();
        }

        /// <summary>
        /// Seleciona todo o texto da TextBox.
        /// </summary>
        public void SelectAllText()
        {
            ptbTagName.SelectAll();
        }

        /// <summary>
        /// Fixa o texto na posição especificada.
        /// </summary>
        /// <param name="pos">Posição.</param>
        /// <param name="theString">Texto a ser fixado</param>
        public void SetText(int pos, string theString)
        {
            ptbTagName.ForceFirstChar(pos, theString);
        }

        /// <summary>
        /// Determina se o TextBox está focado no momento.
        /// </summary>
        public bool IsTextboxFocused
        {
            get
            {
                // Returns false while ptbTagName is not yet set.
                if (ptbTagName == null)
                    return false;

                return ptbTagName.IsFocused;
            }
        }

        /// <summary>
        /// Getter/Setter para conjunto de tipos permitido no TagPicker.
        /// </summary>
        public HashSet<string> TagsTypeFilter
        {
            get
            {
                return VPFpk5k06S;
            }
            set
            {
                VPFpk5k06S = value;
            }
        }

        /// <summary>
        /// Idêntico ao TagsTypeFIlter mas em formato de texto.
        /// </summary>
        public string TagsExcludedTypesString
        {
            get
            {
                return qW9pZFTupv;
            }
            set
            {
                qW9pZFTupv = value;
                // Trim is called on value, so null throws. Entries are split on commas only, so
                // "A, B" gives "A" and " B".
                VPFpk5k06S = new HashSet<string>(value.Trim().Split(','));
            }
        }

        /// <summary>
        /// Uma indicação se a validação já foi realizado.
        /// </summary>
        public bool WasValidated
        {
            get
            {
                return kJSpxDxW50;
            }
            set
            {
                // Without a name, the flag is always forced to false.
                if (NameTag == "")
                {
                    kJSpxDxW50 = false;
                    return;
                }

                kJSpxDxW50 = value;
            }
        }

        /// <summary>
        /// Geta e seta se este componente aceita TAGs de tela.
        /// </summary>
        public bool AcceptsScreenTag
        {
            get
            {
                return DbHpppJ3oy;
            }
            set
            {
                DbHpppJ3oy = value;
            }
        }

        /// <summary>
        /// Geta e seta se este componente aceita TAGs de uso geral.
        /// </summary>
        public bool AcceptsGenericTag
        {
            get
            {
                return MHlpM40tQd;
            }
            set
            {
                MHlpM40tQd = value;
            }
        }
    }
}
