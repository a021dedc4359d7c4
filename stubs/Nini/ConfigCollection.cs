// Stand-in for the Nini configuration library, which no registry serves: only the members that
// Models calls. See README.md.
using System.Collections;
using System.Collections.Generic;

namespace Nini.Config
{
    /// <summary>
    /// The configs of one source, in file order and found by name.
    /// </summary>
    public class ConfigCollection : IEnumerable
    {
        private readonly IConfigSource _source;
        private readonly List<IConfig> _configs = new List<IConfig>();

        /// <summary>
        /// Makes an empty collection for source.
        /// </summary>
        public ConfigCollection(IConfigSource source)
        {
            _source = source;
        }

        /// <summary>
        /// The config with this name, or null when there is none.
        /// </summary>
        public IConfig this[string name]
        {
            get { return _configs.Find(c => c.Name == name); }
        }

        /// <summary>
        /// Adds an empty config with this name and returns it.
        /// </summary>
        public IConfig Add(string name)
        {
            var config = new ConfigBase(name, _source);
            _configs.Add(config);
            return config;
        }

        /// <summary>
        /// Removes the config; a config that is not here is ignored.
        /// </summary>
        public void Remove(IConfig config)
        {
            _configs.Remove(config);
        }

        /// <inheritdoc />
        public IEnumerator GetEnumerator()
        {
            return _configs.GetEnumerator();
        }
    }
}
