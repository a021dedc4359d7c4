/*
 * Tracks one repository path and its latest summary for data binding. Summary asks the IHg for
 * counts, can replace the incoming estimate with an exact count, and raises PropertyChanged so
 * bound views refresh. Error raises PropertyChanged only when its text changes.
 */
using System.ComponentModel;
using System.IO;

namespace HgCli
{
	public class Repository : INotifyPropertyChanging, INotifyPropertyChanged	{
		public string Path { get; private set; }

		IHg _hg;
		public Summary LastSummary { get; private set; }
		private string _error;

		public string Error
		{
			get { return _error; }
			set { if(_error != value) { _error = value; OnPropertyChanged("Error"); } }
		}

		public Repository(IHg hg, string path)
		{
			_hg = hg;
            SetPath(path);
            // An empty summary has zero counts, so IsSynced returns true before the first refresh.
            LastSummary = new Summary(_hg);
		}

        public void SetPath(string path)
        {
            Path = path;
        }

        public void Summary(bool exactIncomingNumber = false)
        {
            LastSummary = _hg.Summary(Path);
            if (exactIncomingNumber)
                LastSummary.Incoming = _hg.GetExactIncomingNumber(Path);
            // Marks whether Incoming is an exact count or the summary's lower bound.
            LastSummary.IsExactIncoming = exactIncomingNumber;
            OnPropertyChanged("LastSummary");
        }

		public bool IsSynced()
		{
			return !LastSummary.IsIncoming && !LastSummary.IsOutgoing;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event PropertyChangingEventHandler PropertyChanging;

		protected void OnPropertyChanged(string propertyName)
		{
			if(PropertyChanged != null)
				PropertyChanged(this,  new PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanging(string propertyName)
		{
			if (PropertyChanging != null)
				PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
		}
	}
}
