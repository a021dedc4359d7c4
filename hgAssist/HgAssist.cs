/*
 * Builds the application core on construction. It reads configuration from a folder under the
 * user's application data and creates the hg command-line wrapper from the configured path. It
 * then wires a repository collection, a context menu and a periodic updater together. Before each
 * repository check the updater marks that item in the menu. After each round it refreshes the icon
 * and shows a notification once the check count reaches the tooltip interval. Menu and settings
 * handlers call back into this object to refresh, open windows, change the hg path or exit.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace hgAssist
{
    public class HgAssist
    {
        public const string APPLICATION_NAME = "HgAssist";

        private About _about;
        private Settings _settings;
        private HgCli.IHg _hg;
        private Models.Config _config;
        private Services.RepositoryUpdater _updater;
        private Models.IRepositoryCollection _repositoryCollection;
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public HgAssist()
        {
            string confDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                HgAssist.APPLICATION_NAME);

            _config = new Models.Config(confDirectory);
            _hg = HgCli.HgFactory.Create(_config.GetHgPath());
            _config.SetHg(_hg);
            // Cancelling _cts, which only Exit does, calls _hg.Cancel on the hg wrapper.
            _cts.Token.Register(() => { _hg.Cancel(); });
            _repositoryCollection = new Models.RepositoryConfigCollection(_config);
            var menu = new Views.HgContextMenu(_repositoryCollection, this);
            _updater = new Services.RepositoryUpdater(_repositoryCollection);
            _updater.SetInterval(_config.GetInterval());
            _updater.SetExactValuesFlag(_config.IsExactIncomingNumber());
            _updater.BeforeTask += (sender, e) => { menu.MarkRepositoryItemInProgress(((Models.RepostioryEventArgs)e).Repo); };
            _updater.AfterTasksDone += (sender, e) =>
            {
                menu.ChangeIconIfAnyRepositoryIsNotSynced();
                // With a tooltip interval of 3, the notification appears once the check count
                // reaches 3, and the count then starts again from reset.
                if (_updater.GetNumberOfChecks() >= _config.GetTooltipInterval())
                {
                    menu.ShowNotification();
                    _updater.ResetNumberOfChecks();
                }
            };
            _updater.Enable();
            _updater.UpdateNow();
        }

        public void Exit(){
           _cts.Cancel();
           // Blocks the calling thread for two seconds between cancelling hg work and ending the
           // application.
           Thread.Sleep(2000);
           Application.Exit();
        }

        public void ForceRefresh(object sender, EventArgs e){
            // Re-reads the interval so a value stored by Settings takes effect before the
            // immediate check.
            _updater.SetInterval(_config.GetInterval());
            _updater.UpdateNow();
        }

        public void About(object sender, EventArgs e)
        {
            // A closed form is disposed, so a new one is created rather than showing the old
            // instance.
            if (_about == null || _about.IsDisposed){
                _about = new About();
            }
            _about.Show();
            _about.Focus();
        }

        public void Settings(object sender, EventArgs e)
        {
            if (_settings == null || _settings.IsDisposed)
            {
                _settings = new Settings(_repositoryCollection, _config, this);
            }
            _settings.Show();
            _settings.Focus();
        }

        public void SetHgPath(string path){
            // SetHgPath returns the previous path. If Version fails on the new path, that path is
            // restored and the exception is rethrown to the caller.
            string old = _hg.SetHgPath(path);
            try{
                _hg.Version();
            }catch(Exception){
                _hg.SetHgPath(old);
                throw; 
            }
        }
    }
}
