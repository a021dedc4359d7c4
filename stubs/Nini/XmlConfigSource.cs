// Stand-in for the Nini configuration library, which no registry serves: only the members that
// Models calls. See README.md.
using System.Xml;

namespace Nini.Config
{
    /// <summary>
    /// Configs kept in an XML file of the form
    /// &lt;Nini&gt;&lt;Section Name="…"&gt;&lt;Key Name="…" Value="…" /&gt;&lt;/Section&gt;&lt;/Nini&gt;.
    /// </summary>
    public class XmlConfigSource : IConfigSource
    {
        private readonly string _path;

        /// <summary>
        /// Loads the configs of an existing file.
        /// </summary>
        public XmlConfigSource(string path)
        {
            _path = path;
            Configs = new ConfigCollection(this);

            var doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement section in doc.DocumentElement.SelectNodes("Section"))
            {
                var config = (ConfigBase)Configs.Add(section.GetAttribute("Name"));
                foreach (XmlElement key in section.SelectNodes("Key"))
                {
                    config.Keys[key.GetAttribute("Name")] = key.GetAttribute("Value");
                }
            }
        }

        /// <inheritdoc />
        public ConfigCollection Configs { get; private set; }

        /// <inheritdoc />
        public bool AutoSave { get; set; }

        /// <inheritdoc />
        public IConfig AddConfig(string name)
        {
            return Configs.Add(name);
        }

        /// <inheritdoc />
        public void Save()
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Nini");
            doc.AppendChild(root);
            foreach (ConfigBase config in Configs)
            {
                XmlElement section = doc.CreateElement("Section");
                section.SetAttribute("Name", config.Name);
                foreach (var pair in config.Keys)
                {
                    XmlElement key = doc.CreateElement("Key");
                    key.SetAttribute("Name", pair.Key);
                    key.SetAttribute("Value", pair.Value);
                    section.AppendChild(key);
                }
                root.AppendChild(section);
            }
            doc.Save(_path);
        }
    }
}
