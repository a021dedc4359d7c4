/*
 * Builds the default hg wrapper for a given executable path.
 */
namespace HgCli {
    public static class HgFactory {
        public static IHg Create(string path) {
            return new Hg(path);
        }
    }
}
