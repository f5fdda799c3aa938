using System.Collections.Generic;
using System.Windows.Input;
using WPFHelpers;
using ConfigSuite.Internationalization;
using System.Windows.Controls;

namespace WPFHelpers.Validation
{
    /// <summary>
    /// A classe faz a validação das teclas de atalho do sistema. 
    /// </summary>
    public class HotKeysValidationRules : ValidationRule
    {
        /// <summary>
        /// Parametro que define se o atalho tem a tecla ALT como uma de suas chaves.
        /// </summary>
        public bool HasAltMod;
        /// <summary>
        /// Parametro que define se o atalho tem a tecla SHIFT como uma de suas chaves.
        /// </summary>
        public bool HasShiftMod;
        /// <summary>
        /// Parametro que define se o atalho tem a tecla CTRL como uma de suas chaves.
        /// </summary>
        public bool HasCtrlMod;

        /// <summary>
        /// Reserved combinations. An entry matches only when the key name and all three modifier
        /// flags are equal.
        /// </summary>
        List<HotKeyApp> HotKeysValidation = new List<HotKeyApp>();

        /// <summary>
        /// The three flags describe the shortcut being entered. They are compared against every
        /// reserved entry.
        /// </summary>
        public HotKeysValidationRules(bool hasAltMod, bool hasShiftMod, bool hasCtrlMod)
            : base()
        {
            // Reserved combinations are Alt+Ctrl+Delete, Shift+Ctrl+Escape, Ctrl+Escape and
            // Alt+Space. Because flags must match exactly, Escape needs one entry for each
            // modifier set.
            HotKeysValidation = new List<HotKeyApp>(); 

            set(true, false, true, Key.Delete.ToString());
            set(false, true, true, Key.Escape.ToString());
            set(false, false, true, Key.Escape.ToString());
            set(true, false, false, Key.Space.ToString());
            
            // Variaveis passadas no construtor para fazer uma checagem se uma determinada chave que já existe no sistema não possua
            // o mesmo atalho.
            this.HasCtrlMod = hasCtrlMod;
            this.HasAltMod = hasAltMod;
            this.HasShiftMod = hasShiftMod;
        }

        /// <summary>
        /// Método que popula o atributo HotKeysValidation, os valores desse atributo são checados em tempo de execução 
        /// na classe para validação dos campos de atalho.
        /// </summary>
        /// <param name="hasAltMod">Se o atalho usa a tecla ALT.</param>
        /// <param name="hasShiftMod">Se o atalho usa a tecla SHIFT.</param>
        /// <param name="hasCtrlMod">Se o atalho usa a tecla CTRL.</param>
        /// <param name="key">Nome da tecla do atalho.</param>
        private void set(bool hasAltMod, bool hasShiftMod, bool hasCtrlMod, string key)
        {
            HotKeyApp value = new HotKeyApp();
            value.HasAltMod = hasAltMod;
            value.HasShiftMod = hasShiftMod;
            value.HasCtrlMod = hasCtrlMod;
            value.Key = key;

            HotKeysValidation.Add(value);
        }

        /// <summary>
        /// Método que faz a validação do TextBox. Checa as variadas teclas para no final que todos os atalhos da lista já 
        /// especificada no construtor da classe, faz o match com a entrada atual, caso haja um match resultado terá IsValid = false;
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            // The value is compared case-sensitively with Key enum names such as "Escape". A null
            // value never matches, so it passes. The first match ends the loop, since every match
            // gives the same message.
            foreach (HotKeyApp hk in HotKeysValidation)
            {
                if ((value != null) &&
                    (hk.Key == value.ToString()) && 
                    (HasAltMod == hk.HasAltMod) && 
                    (HasShiftMod == hk.HasShiftMod) && 
                    (HasCtrlMod == hk.HasCtrlMod))
                {
                    result = new ValidationResult(false, StringTable.HotKey_Invalid);
                    break;
                }
            }

            return result;
        }
    }
}
