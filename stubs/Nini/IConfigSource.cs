// Stand-in for the Nini configuration library, which no registry serves: only the members that
// Models calls. See README.md.
namespace Nini.Config
{
    /// <summary>
    /// A set of named configs kept in one file.
    /// </summary>
    public interface IConfigSource
    {
        /// <summary>
        /// The configs of this source, one per section.
        /// </summary>
        ConfigCollection Configs { get; }

        /// <summary>
        /// When true, each Set writes the file at once.
        /// </summary>
        bool AutoSave { get; set; }

        /// <summary>
        /// Adds an empty config with this name and returns it.
        /// </summary>
        IConfig AddConfig(string name);

        /// <summary>
        /// Writes every config to the file.
        /// </summary>
        void Save();
    }
}
