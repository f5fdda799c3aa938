/*
 * Holds render settings as a value type: a shader-parameter owner, active flag, label, string
 * options and a view. Reading Options seeds an empty map with a default entry, and Reset drops the
 * map. The static instance slot belongs to the type rather than to any copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Graphics;

namespace RenderState
{
    internal struct RenderContext
    {
        public RenderData.ShaderParams Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        private RenderData.ShaderParams owner;

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
            }
        }

        private bool isActive;

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        private string label;

        public Dictionary<string, string> Options
        {
            get
            {
                // An existing but empty map gains a "_default_" key with a null value, so a read
                // can change it; a null map is returned unchanged.
                if (options != null && options.Count == 0 && !options.Keys.Contains("_default_"))
                {
                    options.Add("_default_", null);
                }
                return options;
            }
            set
            {
                options = value;
            }
        }

        public GRuntimeView view;

        public void Reset()
        {
            if (options != null)
            {
                // Clearing first also empties the map for any struct copy that shares this
                // reference.
                options.Clear();
                options = null;
            }
        }

        private Dictionary<string, string> options;
        internal static object instance;
        /// <summary>
        /// Checks only the static slot, not any struct's fields.
        /// </summary>
        internal static bool IsEmpty() => instance == null;
        internal static object GetInstance() => instance;
    }
}
