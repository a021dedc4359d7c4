/*
 * Runs the program's own classes against the real hg repositories that the HgRepositories fixture
 * builds once for the whole class. Each test makes a Config in a fresh temporary folder and
 * registers fixture clones by title through Collection. Some tests drive RepositoryUpdater rounds
 * and read the resulting menu entry text. Others check that settings and repository changes reach
 * the file by opening a second Config on the same folder. Round turns the updater's asynchronous
 * check into a blocking call, so assertions run only after AfterTasksDone has fired.
 */
using System;
using System.Threading;
using hgAssist;
using hgAssist.Services;
using HgCli;
using Models;
using Xunit;

namespace HgAssist.Tests
{
    /// <summary>
    /// One test per job, through the program's own classes joined as HgAssist joins them.
    /// </summary>
    public class JobTests : IClassFixture<HgRepositories>
    {
        private readonly HgRepositories _repos;
        /// <summary>
        /// xUnit makes a new instance for each test, so changing the hg path in one test leaves the
        /// other tests' _hg untouched.
        /// </summary>
        private readonly IHg _hg = HgFactory.Create("hg");

        public JobTests(HgRepositories repos)
        {
            _repos = repos;
        }

        /// <summary>
        /// Gives the config this test's _hg before adding titles; each title is both the repository
        /// name and the fixture folder it points at, so "behind" maps to Root/behind.
        /// </summary>
        private RepositoryConfigCollection Collection(Config config, params string[] titles)
        {
            config.SetHg(_hg);
            foreach (string title in titles)
            {
                config.AddRepository(title, _repos.Path(title));
            }
            return new RepositoryConfigCollection(config);
        }

        /// <summary>
        /// Blocks until one full check round ends, failing the test after one minute instead of
        /// hanging.
        /// </summary>
        private static void Round(RepositoryUpdater updater)
        {
            using (var done = new ManualResetEventSlim())
            {
                // The handler is kept in a variable so it can be detached at the end; a handler
                // left attached would call Set on a disposed event when a later round on the same
                // updater finishes.
                EventHandler handler = (s, e) => done.Set();
                updater.AfterTasksDone += handler;
                updater.UpdateNow();
                Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
                updater.AfterTasksDone -= handler;
            }
        }

        private static string EntryText(IRepositoryCollection collection, string title)
        {
            // Reads the text the menu would show for this repository, in the form "title (counts
            // or error)".
            return new ToolStripMenuRepositoryItem(collection.FindRepository(title)).Text;
        }

        [Fact]
        public void CheckShowsCountsFromHgAndErrorsOfAFailedCheck()
        {
            var collection = Collection(new Config(HgRepositories.NewFolder()), "synced", "behind", "ahead", "remote");
            var updater = new RepositoryUpdater(collection);
            updater.Enable();

            // Expected texts follow the fixture: behind lacks one changeset, and ahead lacks one
            // and has one of its own. The ssh command of remote prints "Host does not exist" and
            // exits with 255.
            Round(updater);
            Assert.Equal("synced (synced)", EntryText(collection, "synced"));
            Assert.Equal("behind (in: 1)", EntryText(collection, "behind"));
            Assert.Equal("ahead (in: 1, out: 1)", EntryText(collection, "ahead"));
            Assert.Equal("remote (Host does not exist)", EntryText(collection, "remote"));

            // Pointing hg at a path with no program makes every check of the second round fail;
            // the error then replaces the counts that behind showed after the first round.
            _hg.SetHgPath(_repos.Path("no-hg-here"));
            Round(updater);
            _hg.SetHgPath("hg");
            updater.Disable();
            string error = collection.FindRepository("behind").Error;
            Assert.False(string.IsNullOrWhiteSpace(error));
            Assert.Equal("behind (" + error + ")", EntryText(collection, "behind"));
        }

        [Fact]
        public void ExactIncomingCountsEveryIncomingChangeset()
        {
            var collection = Collection(new Config(HgRepositories.NewFolder()), "behind2");
            var updater = new RepositoryUpdater(collection);
            // With exact values on, behind2 must show both of the two changesets it lacks from
            // origin's three.
            updater.SetExactValuesFlag(true);
            updater.Enable();

            Round(updater);
            updater.Disable();

            Assert.Equal("behind2 (in: 2)", EntryText(collection, "behind2"));
        }

        [Fact]
        public void NotificationRoundsCountUpToTheTooltipIntervalAndRestart()
        {
            var config = new Config(HgRepositories.NewFolder());
            // With a tooltip interval of 2, one round leaves the check count below it and a second
            // round brings it to at least 2.
            config.SetTooltipInterval(2);
            var updater = new RepositoryUpdater(Collection(config, "synced"));
            updater.SetInterval(config.GetInterval());
            updater.Enable();

            Round(updater);
            Assert.True(updater.GetNumberOfChecks() < config.GetTooltipInterval());
            // Nothing is outdated right after a round, so this starts no round and counts none.
            updater.Update();
            Round(updater);
            updater.Disable();
            Assert.True(updater.GetNumberOfChecks() >= config.GetTooltipInterval());

            // The count starts again from zero after a reset.
            updater.ResetNumberOfChecks();
            Assert.Equal(0, updater.GetNumberOfChecks());
        }

        [Fact]
        public void SettingsCommonAreCheckedStoredAndReadBack()
        {
            var app = new hgAssist.HgAssist();
            app.SetHgPath("hg");
            // origin/file is a plain text file written by the fixture, so it must be refused as an
            // hg path.
            Assert.ThrowsAny<Exception>(() => app.SetHgPath(_repos.Path("origin", "file")));
            // _hg is private, so reflection reads it to confirm that the accepted path yields a
            // version.
            var hg = (IHg)typeof(hgAssist.HgAssist)
                .GetField("_hg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(app);
            Assert.NotNull(hg.Version());

            string folder = HgRepositories.NewFolder();
            var config = new Config(folder);
            // These are the values of a Config in a folder with no saved settings.
            Assert.Equal(15, config.GetInterval());
            Assert.Equal(1, config.GetTooltipInterval());
            Assert.False(config.IsExactIncomingNumber());
            Assert.Equal("hg.exe", config.GetHgPath());
            config.SetInterval(7);
            config.SetTooltipInterval(3);
            config.SetExactIncomingNumber(true);
            config.SetHgPath("/usr/bin/hg");
            // A second Config on the same folder sees the new values only if each setter has
            // already written them out.
            var again = new Config(folder);
            Assert.Equal(7, again.GetInterval());
            Assert.Equal(3, again.GetTooltipInterval());
            Assert.True(again.IsExactIncomingNumber());
            Assert.Equal("/usr/bin/hg", again.GetHgPath());

            // This changes auto-start for the user running the tests; disabling it last leaves it
            // off.
            AutoStart.enable();
            Assert.True(AutoStart.IsEnabled);
            AutoStart.disable();
            Assert.False(AutoStart.IsEnabled);
        }

        [Fact]
        public void SettingsRepositoriesReachTheFileAndRaiseEvents()
        {
            string folder = HgRepositories.NewFolder();
            var config = new Config(folder);
            var collection = Collection(config, "synced");
            collection.GetAllRepositories();
            Models.Repository added = null, deleted = null;
            collection.RepositoryAdded += (s, e) => added = ((RepostioryEventArgs)e).Repo;
            collection.RepositoryDeleted += (s, e) => deleted = ((RepostioryEventArgs)e).Repo;

            // The event's repository must be the same object AddRepository returns, and the file
            // must hold the path without any explicit save.
            var repo = collection.AddRepository("first", _repos.Path("behind"));
            Assert.Same(repo, added);
            Assert.Equal(_repos.Path("behind"), new Config(folder).GetRepository("first").Path);

            // Renaming moves the entry: the old title is gone from the file, and FindRepository
            // returns the same object under the new title.
            collection.UpdateRepository(repo, "renamed", _repos.Path("ahead"));
            Assert.Null(new Config(folder).GetRepository("first"));
            Assert.Equal(_repos.Path("ahead"), new Config(folder).GetRepository("renamed").Path);
            Assert.Same(repo, collection.FindRepository("renamed"));

            collection.RemoveRepository("renamed");
            Assert.Same(repo, deleted);
            Assert.Null(new Config(folder).GetRepository("renamed"));

            using (var settings = new Settings(collection, config, null))
            {
                settings.Show();
                string error;
                Assert.True(settings.ValidRepositoryName("synced", out error));
                Assert.True(settings.ValidRepositoryName("New_1", out error));
                // Names with a space or a hyphen are refused, while letters, digits and
                // underscores pass.
                Assert.False(settings.ValidRepositoryName("with space", out error));
                Assert.False(settings.ValidRepositoryName("with-hyphen", out error));
                // A name added to the collection while the dialog is open is refused with a
                // message that mentions "exists".
                collection.AddRepository("other", _repos.Path("ahead"));
                Assert.False(settings.ValidRepositoryName("other", out error));
                Assert.Contains("exists", error);
            }
        }
    }
}
