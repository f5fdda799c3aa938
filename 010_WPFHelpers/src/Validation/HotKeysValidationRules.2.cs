/*
 * Refuses a key name when it, together with the modifier flags given at construction, equals one
 * of four built-in reserved hotkey combinations. The constructor stores the Alt, Shift and Ctrl
 * flags and fills ListHK through AddHotKey. Validate then compares the bound value's ToString
 * against each entry's key name and all three flags. Each rule instance therefore judges keys for
 * one fixed modifier combination.
 */
using System;
using ConfigSuite.Internationalization;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPFHelpers.Validation
{
    public class HotKeysValidationRules : ValidationRule
    {
        /// <summary>
        /// One reserved combination: the exact Alt, Shift and Ctrl states plus the name of a WPF
        /// Key value.
        /// </summary>
        struct HotKeysValidation
        {

#pragma warning disable IDE1006 // Naming Styles

#pragma warning disable IDE0300 // Simplify collection initialization

            public bool ModAlt { get; set; }

#pragma warning restore IDE0300 // Simplify collection initialization

#pragma warning disable IDE0300 // Simplify collection initialization

            public bool ModShift { get; set; }

#pragma warning restore IDE0300 // Simplify collection initialization

#pragma warning disable IDE0300 // Simplify collection initialization

            public bool ModCtrl { get; set; }

#pragma warning restore IDE0300 // Simplify collection initialization

#pragma warning disable IDE0300 // Simplify collection initialization

            public String Key { get; set; }

#pragma warning restore IDE0300 // Simplify collection initialization

#pragma warning restore IDE1006 // Naming Styles
        }
        /// <summary>
        /// Public fields set from the constructor. Validate reads them on each call, so changing
        /// them later changes which entries match.
        /// </summary>
        public Boolean HasAltMod;
        public Boolean HasShiftMod;
        public Boolean HasCtrlMod;

        private List<HotKeysValidation> ListHK = new List<HotKeysValidation>();


        public HotKeysValidationRules( Boolean hasAltMod, Boolean hasShiftMod, Boolean hasCtrlMod)
        {
            HasAltMod = hasAltMod;
            HasShiftMod = hasShiftMod;
            HasCtrlMod = hasCtrlMod;

            // Reserves Ctrl+Alt+Delete, Ctrl+Shift+Escape, Ctrl+Escape and Alt+Space. Escape
            // appears twice, so it is refused with Ctrl alone and with Ctrl+Shift.
            AddHotKey(true, false, true, Key.Delete.ToString());
            AddHotKey(false, true, true, Key.Escape.ToString());
            AddHotKey(false, false, true, Key.Escape.ToString());
            AddHotKey(true, false, false, Key.Space.ToString());
        }

        private void AddHotKey(Boolean modAlt, Boolean modShift, Boolean modCtrl, String key)
        {
            HotKeysValidation hk = new HotKeysValidation();
            hk.ModAlt = modAlt;
            hk.ModCtrl = modCtrl;
            hk.ModShift = modShift;
            hk.Key = key;
            ListHK.Add(hk);
        }

        /// <summary>
        /// Starts from a valid result and switches to the invalid-hotkey message once any entry
        /// matches. A null value never matches, so it is always valid.
        /// </summary>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            ValidationResult res;  
            res = new ValidationResult(true, null);
            foreach (HotKeysValidation hk in ListHK)
            {
                if (value != null)
                {
                    // Plain case-sensitive string equality against the Key enum name. With Alt and
                    // Ctrl set and Shift clear, "Delete" matches the first entry and is refused,
                    // but "delete" is not.
                    if (value.ToString() == hk.Key)
                        if (HasAltMod == hk.ModAlt)
                        {
                            if (HasShiftMod == hk.ModShift)
                            {
                                if (HasCtrlMod == hk.ModCtrl)
                                    res = new ValidationResult(false, StringTable.HotKey_Invalid);
                            }
                        }

                }               
            }
            
            return res;
        }

    }
}
