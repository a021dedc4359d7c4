/*
 * Keeps repository entries and application settings in two XML files under one directory, read and
 * written through Nini config sources. The constructor makes sure the directory and both files
 * exist before loading them. Each repository is a section named by its title, holding a "path"
 * key. General settings are keys of a single "common" section. Repository objects are rebuilt from
 * the sections on every read and get whatever IHg instance is held at that moment, so SetHg or the
 * two-argument constructor must run before repositories are read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HgCli;
using Nini.Config;


namespace Models
{
    public class Config
    {
        /// <summary>
        /// Passed to every Repository built by CreateRepository; with the one-argument constructor
        /// it stays null until SetHg is called.
        /// </summary>
        private IHg _hg;
        private IConfigSource _repositoriesConfigSource;
        
        private IConfigSource _commonConfigSource;


        public Config(string configPath)
        {
            string repositoriesConfigPath = System.IO.Path.Combine(configPath, "repositories.xml");
            string commonConfigPath = System.IO.Path.Combine(configPath, "common.xml");

            // XmlConfigSource loads existing files, so any missing directory or file is created
            // first.
            ConfigFilesInit(configPath, repositoriesConfigPath, commonConfigPath);

            _repositoriesConfigSource = new XmlConfigSource(repositoriesConfigPath);
            // AutoSave is on for both sources, so key changes made through Set are written to the
            // file without a Save call here.
            _repositoriesConfigSource.AutoSave = true;

            _commonConfigSource = new XmlConfigSource(commonConfigPath);
            _commonConfigSource.AutoSave = true;
        }

        public Config(IHg hg, string configPath) : this(configPath)
        {
            _hg = hg;
        }

        public void SetHg(IHg hg)
        {
            _hg = hg;
        }

        /// <summary>
        /// A new repositories file holds only a root Nini element. A new common file also gets an
        /// empty section named common, because every settings accessor below looks that section up
        /// by name.
        /// </summary>
        private void ConfigFilesInit(string baseConfigDir, string repositories, string common)
        {
            if (!System.IO.Directory.Exists(baseConfigDir))
            {
                System.IO.Directory.CreateDirectory(baseConfigDir);
            }

            if (!System.IO.File.Exists(repositories))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlElement root = doc.CreateElement("Nini");
                doc.AppendChild(root);

                System.IO.File.WriteAllText(repositories, doc.OuterXml);
            }

            if (!System.IO.File.Exists(common))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlElement root = doc.CreateElement("Nini");

                System.Xml.XmlElement eleConfig =  doc.CreateElement("Section");
                eleConfig.SetAttribute("Name", "common");

                root.AppendChild(eleConfig);

                doc.AppendChild(root);

                System.IO.File.WriteAllText(common, doc.OuterXml);
            }
        }

        /// <summary>
        /// Builds a fresh dictionary keyed by section name, with one Repository per section and
        /// LastUpdate at DateTime.MinValue; two calls return different objects for the same
        /// section.
        /// </summary>
        public Dictionary<string, Repository> GetAllRepositories()
        {
            Dictionary<string, Repository> repositories = new Dictionary<string, Repository>();
            foreach (IConfig config in _repositoriesConfigSource.Configs)
            {
                Repository repo = CreateRepository(config.Name, config.GetString("path"));
                repositories.Add(config.Name, repo);
            }

            return repositories;
        }

        public Repository GetRepository(string name)
        {
            Dictionary<string, Repository> repositories = GetAllRepositories();
            if (!repositories.ContainsKey(name))
                return null;

            return repositories[name];
        }

        /// <summary>
        /// The returned object is newly built and is not the instance that later reads create.
        /// </summary>
        public Repository AddRepository(string title, string path)
        {
            IConfig repository = _repositoriesConfigSource.AddConfig(title);
            repository.Set("path", path);

            return CreateRepository(title, path);
        }

        public Repository UpdateRepository(string oldName, string newName, string path)
        {
            // Removing the old section and adding one under the new name renames it. Save is
            // called because sections change here rather than a key being set.
            IConfig repository = _repositoriesConfigSource.Configs[oldName];
            _repositoriesConfigSource.Configs.Remove(repository);
            
            IConfig newRepository = _repositoriesConfigSource.Configs.Add(newName);
            newRepository.Set("path", path);
            _repositoriesConfigSource.Save();

            return GetRepository(newName);
        }

        public void RemoveRepository(string name)
        {
            _repositoriesConfigSource.Configs.Remove(_repositoriesConfigSource.Configs[name]);
            _repositoriesConfigSource.Save();
        }


        public string GetHgPath()
        {
            // Falls back to "hg.exe" when no hg_path key is set; the other getters likewise
            // default to 15, 1 and false.
            return _commonConfigSource.Configs["common"].GetString("hg_path", "hg.exe");
        }


        public void SetInterval(int interval)
        {
            _commonConfigSource.Configs["common"].Set("interval", interval);
        }

        public void SetTooltipInterval(int interval)
        {
            _commonConfigSource.Configs["common"].Set("tooltip_interval", interval);
        }

        public void SetHgPath(string path)
        {
            _commonConfigSource.Configs["common"].Set("hg_path", path);
        }

        public int GetInterval()
        {
            return _commonConfigSource.Configs["common"].GetInt("interval", 15);
        }

        public int GetTooltipInterval()
        {
            return _commonConfigSource.Configs["common"].GetInt("tooltip_interval", 1);
        }

        public void SetExactIncomingNumber(bool exactIncomingNumber)
        {
            _commonConfigSource.Configs["common"].Set("exact_incoming_number", exactIncomingNumber);
        }

        public bool IsExactIncomingNumber()
        {
            return _commonConfigSource.Configs["common"].GetBoolean("exact_incoming_number", false);
        }

        private Repository CreateRepository(string name, string path)
        {
            // A LastUpdate of DateTime.MinValue makes a new repository count as outdated at the
            // first check against any interval.
            return new Repository(_hg, path)
            {
                LastUpdate = DateTime.MinValue,
                Title = name
            };
        }
    }
}
