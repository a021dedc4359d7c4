/*
 * Extends the HgCli repository with timestamps and a title. The Title setter raises a
 * property-change notification only when the value actually differs.
 */
using System;
using HgCli;

namespace Models
{
    public class Repository : HgCli.Repository
    {
        public DateTime LastUpdate;

        public DateTime LastNotified;

        public DateTime LastAccessed;

        private string _title;
        public string Title {
            get { 
                return _title;
            }
            set {
                if (_title != value) {
                   _title = value;
                   OnPropertyChanged("Title");
                }
            }
        }
     
        public Repository(IHg hg, string path):base(hg, path)
        {
        }
    }
}
