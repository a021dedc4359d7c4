// Stand-in for the Nini configuration library, which no registry serves: only the members that
// Models calls. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nini.Config
{
    /// <summary>
    /// A config whose values are kept as text by key.
    /// </summary>
    public class ConfigBase : IConfig
    {
        private readonly IConfigSource _source;

        /// <summary>
        /// The keys and their values, read by the source when it writes the file.
        /// </summary>
        internal readonly Dictionary<string, string> Keys = new Dictionary<string, string>();

        /// <summary>
        /// Makes an empty config that belongs to source.
        /// </summary>
        public ConfigBase(string name, IConfigSource source)
        {
            Name = name;
            _source = source;
        }

        /// <inheritdoc />
        public string Name { get; private set; }

        /// <inheritdoc />
        public string GetString(string key)
        {
            return GetString(key, null);
        }

        /// <inheritdoc />
        public string GetString(string key, string defaultValue)
        {
            string value;
            return Keys.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <inheritdoc />
        public int GetInt(string key, int defaultValue)
        {
            string value = GetString(key);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public bool GetBoolean(string key, bool defaultValue)
        {
            string value = GetString(key);
            return value == null ? defaultValue : bool.Parse(value);
        }

        /// <inheritdoc />
        public void Set(string key, object value)
        {
            Keys[key] = Convert.ToString(value, CultureInfo.InvariantCulture);

            if (_source.AutoSave)
            {
                _source.Save();
            }
        }
    }
}
