/*
 * Keeps an in-memory dictionary of repositories in step with the Config store and raises events
 * carrying a RepostioryEventArgs when repositories are added or removed. The dictionary is loaded
 * once, on the first GetAllRepositories call. Later changes go to both Config and the dictionary,
 * so the objects handed out stay the same instances. AddRepository and UpdateRepository use the
 * dictionary directly, so GetAllRepositories must have run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nini.Config;

namespace Models
{
    public class RepostioryEventArgs : EventArgs 
    {
        public Repository Repo;

        public RepostioryEventArgs(Repository repo)
        {
            Repo = repo;
        }
    }

    public class RepositoryConfigCollection : IRepositoryCollection
    {
        
        public event EventHandler RepositoryDeleted;
        public event EventHandler RepositoryAdded;

        private Config _config;

        private Dictionary<string, Repository> _repositories;

        public RepositoryConfigCollection(Config config)
        {
            _config = config;
        }

        #region IRepositoryCollection Members

        public Dictionary<string, Repository> GetAllRepositories()
        {
            if (_repositories == null)
            {
                _repositories = _config.GetAllRepositories();
            }

            return _repositories;
        }

        public Repository FindRepository(string title)
        {
            // Called only to make sure the cache is loaded; Single throws when no key matches the
            // title.
            GetAllRepositories();

            return _repositories.Where(r => r.Key == title).Single().Value;
        }

        public List<KeyValuePair<string, Repository>> GetOutdatedRepositories(int interval)
        {
            // With interval 15, a repository updated 20 minutes ago is included and one updated 10
            // minutes ago is not; a LastUpdate of DateTime.MinValue is always included.
            return GetAllRepositories().Where(i => (DateTime.Now.Subtract(i.Value.LastUpdate).TotalMinutes >= interval)).ToList();
        }

        public bool UpdateRepository(Repository repo, string newTitle, string path)
        {
            _config.UpdateRepository(repo.Title, newTitle, path);

            // The key is the title, so the entry is removed under the old title before Title
            // changes and is then re-added under the new one.
            _repositories.Remove(repo.Title);
            
            repo.Title = newTitle;
            repo.SetPath(path);
            
            _repositories.Add(newTitle, repo);

            return true;
        }

        public Repository AddRepository(string title, string path)
        {
            Repository repo = _config.AddRepository(title, path);

            _repositories.Add(title, repo);

            OnAdd(repo);

            return repo;
        }

        public bool RemoveRepository(string title)
        {
            return RemoveRepository(FindRepository(title));
        }

        public bool RemoveRepository(Repository repo)
        {
            _config.RemoveRepository(repo.Title);

            // Handlers run while the repository is still in the dictionary.
            OnDelete(repo);

            _repositories.Remove(repo.Title);

            return true;

        }

        #endregion

        private void OnDelete(Repository repo)
        {
            EventHandler handler = RepositoryDeleted;
            if (handler != null)
                handler(this, new RepostioryEventArgs(repo));
        }

        private void OnAdd(Repository repo)
        {
            EventHandler handler = RepositoryAdded;
            if (handler != null)
                handler(this, new RepostioryEventArgs(repo));
        }
    }
}
