/*
 * Describes a title-keyed set of Repository objects with lookup, add, rename and remove, a query
 * for repositories due for refresh, and events raised on add and delete.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    public interface IRepositoryCollection
    {
        Dictionary<string, Repository> GetAllRepositories();
        List<KeyValuePair<string, Repository>> GetOutdatedRepositories(int interval);
        bool UpdateRepository(Repository repo, string newTitle, string path);
        Repository AddRepository(string title, string path);
        bool RemoveRepository(string title);
        bool RemoveRepository(Repository repo);
        Repository FindRepository(string title);

        event EventHandler RepositoryDeleted;
        event EventHandler RepositoryAdded;
    }
}
