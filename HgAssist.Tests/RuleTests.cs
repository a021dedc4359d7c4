/*
 * Checks the rules the jobs rely on without running hg. It covers Hg's parsing of summary,
 * incoming and version output, and the interval cutoff for outdated repositories. It also covers
 * title lookup and how a menu entry chooses between counts and an error.
 */
using System;
using hgAssist;
using HgCli;
using Models;
using Xunit;

namespace HgAssist.Tests
{
    /// <summary>
    /// The parsing, due-check, lookup and entry-text rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        private readonly Hg _hg = new Hg();

        [Fact]
        public void ParseSummaryRaisesRemoteFailuresAndReadsCounts()
        {
            // Known failure lines in summary output become typed exceptions rather than zero
            // counts.
            Assert.Throws<KeyRefusedException>(() => _hg.ParseSummary("remote: Server refused our key"));
            Assert.Throws<HostDoesNotExistException>(() => _hg.ParseSummary("remote: Host does not exist"));
            Assert.Throws<NoSuitableResponseFromRemote>(() => _hg.ParseSummary("abort: no suitable response from remote hg!"));

            // "12 or more incoming" is read as 12, and "(synced)" yields 0 incoming and 0
            // outgoing.
            Summary both = _hg.ParseSummary("commit: (clean)\nremote: 12 or more incoming, 3 outgoing\n");
            Assert.Equal(12, both.Incoming);
            Assert.Equal(3, both.Outgoing);
            Summary synced = _hg.ParseSummary("commit: (clean)\nremote: (synced)\n");
            Assert.Equal(0, synced.Incoming);
            Assert.Equal(0, synced.Outgoing);
        }

        [Fact]
        public void ParseIncomingCountsChangesetLines()
        {
            // Two changeset entries among header and summary lines give 2; empty output gives 0.
            string output = "comparing with /origin\nsearching for changes\nchangeset:   1:04fd79cd7e49\nsummary:     two\n\n"
                + "changeset:   2:5a3c3a24a0a8\nsummary:     three\n";
            Assert.Equal(2, _hg.ParseIncoming(output));
            Assert.Equal(0, _hg.ParseIncoming(""));
        }

        [Fact]
        public void ParseVersionReadsBothForms()
        {
            Assert.Equal(new Version(6, 3, 2), _hg.ParseVersion("Mercurial Distributed SCM (version 6.3.2)"));
            // A development version such as 1.9+10-hash is read as 1.9.10.
            Assert.Equal(new Version(1, 9, 10), _hg.ParseVersion("Mercurial Distributed SCM (version 1.9+10-5a3c3a24a0a8)"));
        }

        [Fact]
        public void OutdatedRepositoriesStartAtTheInterval()
        {
            var config = new Config(HgRepositories.NewFolder());
            config.AddRepository("due", "/due");
            config.AddRepository("recent", "/recent");
            var collection = new RepositoryConfigCollection(config);
            // A repository last checked exactly 15 minutes ago is due, while one checked 14.9
            // minutes ago is not.
            collection.FindRepository("due").LastUpdate = DateTime.Now.AddMinutes(-15);
            collection.FindRepository("recent").LastUpdate = DateTime.Now.AddMinutes(-14.9);

            var outdated = collection.GetOutdatedRepositories(15);

            Assert.Equal("due", Assert.Single(outdated).Key);
            // An unknown title throws rather than returning null.
            Assert.Throws<InvalidOperationException>(() => collection.FindRepository("unknown"));
        }

        [Fact]
        public void ItemTextShowsCountsOrTheError()
        {
            var repo = new Models.Repository(_hg, "/repo") { Title = "repo" };
            var item = new ToolStripMenuRepositoryItem(repo);
            // The test changes the object LastSummary returns, so the item must read that same
            // object each time ItemText is called.
            Summary summary = repo.LastSummary;

            Assert.Equal("repo (synced)", item.ItemText());
            summary.Incoming = 3;
            Assert.Equal("repo (in: 3)", item.ItemText());
            summary.Outgoing = 5;
            Assert.Equal("repo (in: 3, out: 5)", item.ItemText());
            summary.Incoming = 0;
            Assert.Equal("repo (out: 5)", item.ItemText());
            // An error takes precedence over any counts.
            repo.Error = "failed";
            Assert.Equal("repo (failed)", item.ItemText());
        }
    }
}
