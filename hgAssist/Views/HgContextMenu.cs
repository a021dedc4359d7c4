/*
 * Builds the tray icon and its context menu from a repository collection: one repository item per
 * repository, then a separator and Settings, Check, About and Exit commands that call into the
 * HgAssist application. It listens to the collection's add and delete events and to each
 * repository's PropertyChanged, and updates items on the menu's UI thread. Items are matched to
 * repositories by title. The icon colour and the balloon text come from repositories with pending
 * changes or an error.
 */
using hgAssist.Properties;
using HgCli;
using Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Repository = Models.Repository;

namespace hgAssist.Views
{
    class HgContextMenu
    {
        private ContextMenuStrip _mnuStripMenu;
        private NotifyIcon _niNotifyIcon;
        private Dictionary<string, Repository> _repos;
        private HgAssist _application;
        private IRepositoryCollection _repositoryCollection;

        public HgContextMenu(IRepositoryCollection repositoryCollection, HgAssist application)
        {
            // Read once here; GetNotSyncedRepositories works from this dictionary.
            _repos = repositoryCollection.GetAllRepositories();
            _repositoryCollection = repositoryCollection;
            _application = application;
            // These handlers may be raised off the UI thread, so OnModelAdded and OnModelRemoved
            // marshal their work through Invoke.
            _repositoryCollection.RepositoryAdded += (sender, e) => OnModelAdded(sender, (RepostioryEventArgs)e);
            _repositoryCollection.RepositoryDeleted += (sender, e) => OnModelRemoved(sender, (RepostioryEventArgs)e);

            // The menu must exist before InitializeIcon, which attaches _mnuStripMenu to the tray
            // icon; in the reverse order the icon would get a null menu.
            InitializeMenu();
            InitializeIcon();
        }

        /// <summary>
        /// Initialize menu
        /// </summary>
        private void InitializeMenu()
        {
            _mnuStripMenu = new ContextMenuStrip();

            // Each repository gets its PropertyChanged hook before its item is built, and all
            // repository items go ahead of the separator.
            _repos.Values.ToList()
                .ForEach(i => _mnuStripMenu.Items.Add(new ToolStripMenuRepositoryItem(AddEventsToRepository(i))));

            // The separator's index always equals the number of repository items, and
            // AddRepoToMenu relies on that.
            _mnuStripMenu.Items.Add(new ToolStripSeparator());
            _mnuStripMenu.Items.Add(new ToolStripMenuItem("Settings", Resources.settings.ToBitmap(), _application.Settings));
            _mnuStripMenu.Items.Add(new ToolStripMenuItem(@"Check", Resources.refresh.ToBitmap(), _application.ForceRefresh));
            _mnuStripMenu.Items.Add(new ToolStripMenuItem("About", Resources.about.ToBitmap(), _application.About));
            _mnuStripMenu.Items.Add(new ToolStripMenuItem("Exit", Resources.door.ToBitmap(), (s, e) =>
            {
                // Hides the tray icon before exiting so it is taken out of the notification area
                // first.
                Hide();
                _application.Exit();
            }));
        }

        public void ChangeIconIfAnyRepositoryIsNotSynced()
        {
            var notSynced = GetNotSyncedRepositories();

            if (notSynced.Count() == 0)
            {
                SetNormalNotifyIcon();
            }
            else
            {
                SetNotSyncedNotifyIcon();
            }
        }

        
        public void ShowNotification()
        {
            var notSynced = GetNotSyncedRepositories();

            if (notSynced.Count() == 0)
            {
                return;
            }

            StringBuilder balloonTipTextBuilder = new StringBuilder();

            // Joins dictionary keys against item titles, so only repositories whose key equals an
            // item's Title produce a line. For example, key "a" with 2 incoming gives "a (in: 2)".
            notSynced.Join(_mnuStripMenu.Items.OfType<ToolStripMenuRepositoryItem>(), 
                r => r.Key,
                i => i.Title, 
                (r, i) => i)
                .ToList()
                .ForEach(i => balloonTipTextBuilder.AppendLine(i.ItemText()));

            _niNotifyIcon.BalloonTipText = balloonTipTextBuilder.ToString();
            _niNotifyIcon.ShowBalloonTip(1);
        }

        private IEnumerable<KeyValuePair<string, Repository>> GetNotSyncedRepositories()
        {
            // A repository counts as unsynced when it has pending changes or a non-blank error.
            return _repos.Where(i => !i.Value.IsSynced() || !String.IsNullOrWhiteSpace(i.Value.Error));
        }

        public void MarkRepositoryItemInProgress(Repository repo)
        {
            // Single throws when no item, or more than one, has this title. The lookup runs on the
            // calling thread, before any Invoke.
            var item = _mnuStripMenu.Items.OfType<ToolStripMenuRepositoryItem>()
                .Where(menuItem => menuItem.Title == repo.Title)
                .Single();

            Action setInProgress = () => item.SetInProgress();

            // InvokeRequired is true on threads other than the one that created the menu's handle;
            // Invoke blocks until the action has run there.
            if (_mnuStripMenu.InvokeRequired)
            {
                _mnuStripMenu.Invoke(setInProgress);
            }
            else
            {
                setInProgress();
            }
        }

        /// <summary>
        /// Initialize notify icon
        /// </summary>
        private void InitializeIcon()
        {
            _niNotifyIcon = new NotifyIcon();
            SetNormalNotifyIcon();
            _niNotifyIcon.Text = "HgAssist";
            _niNotifyIcon.ContextMenuStrip = _mnuStripMenu;
            _niNotifyIcon.BalloonTipTitle = "HgAssist";
            _niNotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            _niNotifyIcon.Visible = true;

        }

        private void SetNormalNotifyIcon()
        {
            _niNotifyIcon.Icon = Resources.notifyIcon;
        }

        private void SetNotSyncedNotifyIcon()
        {
            _niNotifyIcon.Icon = Resources.notifyIconOrange;
        }

        public void Hide()
        {
            _niNotifyIcon.Visible = false;
        }

        /// <summary>
        /// Remove repository entry from context menu
        /// </summary>
        /// <param name="repo">repository</param>
        /// <returns>index of removed item in the menu</returns>
        private int RemoveRepoFromMenu(Repository repo)
        {
            // Throws if the title matches no item or several items.
            var itemToBeRemoved = _mnuStripMenu.Items.OfType<ToolStripMenuRepositoryItem>()
                .Where(i => i.Title == repo.Title)
                .Single();

            var indexOfItemToBeRemoved = _mnuStripMenu.Items.IndexOf(itemToBeRemoved);

            _mnuStripMenu.Items.Remove(itemToBeRemoved);
            // Unhooks the handler so later changes to this repository no longer reformat a
            // disposed item.
            repo.PropertyChanged -= OnModelPropertyChanged;
            itemToBeRemoved.Dispose();

            return indexOfItemToBeRemoved;
        }

        /// <summary>
        /// Add repository entry to context menu
        /// </summary>
        /// <param name="repo">repository</param>
        private void AddRepoToMenu(Repository repo)
        {
            // The item is built after the hook is attached, so later property changes reach it.
            repo = AddEventsToRepository(repo);

            // Because every repository item precedes the separator, this count is the separator's
            // index. With 3 repositories the separator sits at 3; inserting at 3 shifts it to 4,
            // so it stays after the repositories.
            int currentSeparator = _mnuStripMenu.Items.OfType<ToolStripMenuRepositoryItem>().Count();
            //separator must be after all repositories
            _mnuStripMenu.Items.Insert(currentSeparator, 
                new ToolStripMenuRepositoryItem(repo));
        }

        /// <summary>
        /// Change repository item when it got modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var repo = (Repository)sender;
            var title = repo.Title;
            var item = _mnuStripMenu.Items.OfType<ToolStripMenuRepositoryItem>()
                .Where(i => i.Title == title)
                .SingleOrDefault();
            // A change for a repository with no menu item, such as one already removed, is
            // ignored.
            if (item == null)
            {
                return;
            }

            Action format = () => item.FormatItem();

            if (_mnuStripMenu.InvokeRequired)
            {
                _mnuStripMenu.Invoke(format);
            }
            else
            {
                format();
            }
        }

        /// <summary>
        /// Remove repository from menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModelRemoved(object sender, RepostioryEventArgs e)
        {
            // RemoveRepoFromMenu touches menu items, so it must run on the menu's thread.
            Action remove = () => RemoveRepoFromMenu(e.Repo);

            if (_mnuStripMenu.InvokeRequired)
            {
                _mnuStripMenu.Invoke(remove);
            }
            else
            {
                remove();
            }
        }

        /// <summary>
        /// Add new repository to menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModelAdded(object sender, RepostioryEventArgs e)
        {
            // Adding builds and inserts a control, so it is marshalled to the thread that owns the
            // menu.
            Action add = () => AddRepoToMenu(e.Repo);

            if (_mnuStripMenu.InvokeRequired)
            {
                _mnuStripMenu.Invoke(add);
            }
            else
            {
                add();
            }
        }

        /// <summary>
        /// Returns the same instance so the call can sit inline inside the item constructor call.
        /// </summary>
        private Repository AddEventsToRepository(Repository repo)
        {
            repo.PropertyChanged += OnModelPropertyChanged;
            return repo;
        }
    }
}
