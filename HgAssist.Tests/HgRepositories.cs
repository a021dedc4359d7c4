using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HgAssist.Tests
{
    /// <summary>
    /// Real hg repositories in a temporary folder: origin with three changesets, and clones of it
    /// named synced, behind (one behind), behind2 (two behind) and ahead (one behind, one own); and
    /// remote, whose ssh remote fails with "Host does not exist" on stderr.
    /// </summary>
    public class HgRepositories : IDisposable
    {
        public readonly string Root = NewFolder();

        public HgRepositories()
        {
            Run(Root, "init origin");
            for (int i = 0; i < 3; i++)
            {
                File.WriteAllText(Path("origin", "file"), i.ToString());
                Run(Path("origin"), "commit -A -u you -m c" + i);
            }
            Run(Root, "clone origin synced");
            Run(Root, "clone -r 1 origin behind");
            Run(Root, "clone -r 0 origin behind2");
            Run(Root, "clone -r 1 origin ahead");
            File.WriteAllText(Path("ahead", "own"), "own");
            Run(Path("ahead"), "commit -A -u you -m own");
            Run(Root, "init remote");
            File.WriteAllText(Path("nohost.sh"), "echo 'Host does not exist' >&2\nexit 255\n");
            File.WriteAllText(Path("remote", ".hg", "hgrc"),
                "[paths]\ndefault = ssh://nohost/repo\n[ui]\nssh = sh " + Path("nohost.sh") + "\n");
        }

        public string Path(params string[] names)
        {
            return System.IO.Path.Combine(Root, System.IO.Path.Combine(names));
        }

        public static string NewFolder()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        private static void Run(string directory, string arguments)
        {
            var info = new ProcessStartInfo("hg", "-q " + arguments) { WorkingDirectory = directory, UseShellExecute = false };
            using (var process = Process.Start(info))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
