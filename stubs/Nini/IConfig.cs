// Stand-in for the Nini configuration library, which no registry serves: only the members that
// Models calls. See README.md.
namespace Nini.Config
{
    /// <summary>
    /// One named section of keys and their values.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// The section name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns the value of the key, or null when it is not set.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// Returns the value of the key, or defaultValue when it is not set.
        /// </summary>
        string GetString(string key, string defaultValue);

        /// <summary>
        /// Returns the value of the key as a number, or defaultValue when it is not set.
        /// </summary>
        int GetInt(string key, int defaultValue);

        /// <summary>
        /// Returns the value of the key as a boolean, or defaultValue when it is not set.
        /// </summary>
        bool GetBoolean(string key, bool defaultValue);

        /// <summary>
        /// Sets the key to the value's text, writing the file at once when the source saves
        /// automatically.
        /// </summary>
        void Set(string key, object value);
    }
}
