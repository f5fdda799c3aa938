using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Kernel.Tag
{
    /// <summary>
    /// Retentive values of viewer tags by tag name (names compare case-insensitively), kept in a
    /// file (ViewerTags.rv) so that they survive a restart.
    /// </summary>
    public class RetentiveValue
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The stored value of a tag, or null when none is stored.
        /// </summary>
        public object this[string tagName]
        {
            get
            {
                if (tagName == null)
                    return null;
                lock (_values)
                {
                    return _values.TryGetValue(tagName, out object value) ? value : null;
                }
            }
            set
            {
                lock (_values)
                {
                    _values[tagName] = value;
                }
            }
        }

        /// <summary>
        /// Writes every stored value to the file, replacing it.
        /// </summary>
        public void Save(string path)
        {
            string text;
            lock (_values)
            {
                text = JsonConvert.SerializeObject(_values);
            }
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Reads the values saved in the file; null when the file is missing or cannot be read.
        /// </summary>
        public static RetentiveValue Load(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                var values = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path));
                var result = new RetentiveValue();
                if (values != null)
                {
                    foreach (var pair in values)
                        result._values[pair.Key] = pair.Value;
                }
                return result;
            }
            catch
            {
                return null;
            }
        }
    }
}
