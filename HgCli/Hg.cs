/*
 * Exposes the default hg wrapper, using the 1.9+10 version parsing.
 */
namespace HgCli {
    public class Hg : Hg_1_9_plus10 {
        public Hg(string path = "hg.exe")
            : base(path) {
        }
    }
}
