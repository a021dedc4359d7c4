using System;
using System.Drawing;
using System.Windows.Forms;
using hgAssist;
using hgAssist.Properties;

namespace hgAssist
{
    internal partial class ToolStripMenuRepositoryItem : ToolStripMenuItem
    {
        private Models.Repository _repo;

        /// <summary>
        /// Keep the repository and format its entry at once
        /// </summary>
        public ToolStripMenuRepositoryItem(Models.Repository repo)
        {
            _repo = repo;
            FormatItem();
        }

        /// <summary>
        /// Title of repository in the menu
        /// </summary>
        public String Title
        {
            get
            {
                return _repo.Title;
            }

            set
            {
                // The title is the key that links an entry to its repository, so it cannot be
                // replaced here.
                throw new MemberAccessException("You can't change toolstrip item title.");
            }
        }

        /// <summary>
        /// Format repository menu entry depending on existence of changes
        /// </summary>
        public void FormatItem()
        {
            // Text and image are set for the counts first. When an error is present, FormatError
            // then overwrites both.
            Text = ItemText();

            Image = ItemIcon(_repo.LastSummary.Incoming, _repo.LastSummary.Outgoing);

            if (!String.IsNullOrWhiteSpace(_repo.Error))
            {
                FormatError();
            }
        }

        private void FormatError()
        {
            Text = String.Format("{0} ({1})", _repo.Title, _repo.Error);
            Image = Resources.exclamation.ToBitmap();
        }

        /// <summary>
        /// Depending on counters of incoming and outgoing changes return matching icon
        /// </summary>
        /// <param name="incoming"></param>
        /// <param name="outcoming"></param>
        /// <returns></returns>
        private Image ItemIcon(int incoming = 0, int outcoming = 0)
        {
            // Zero or negative counts on both sides fall through to the synced icon.
            Icon icon;

            if (incoming > 0 && outcoming == 0)
            {
                icon = Resources.incoming;
            }
            else if (incoming == 0 && outcoming > 0)
            {
                icon = Resources.outcoming;
            }
            else if (incoming > 0 && outcoming > 0)
            {
                icon = Resources.inoutcoming;
            }
            else
            {
                icon = Resources.sync;
            }

            return icon.ToBitmap();
        }

        /// <summary>
        /// Mark items as "in progress"
        /// </summary>
        public void SetInProgress()
        {
            // This state stays until FormatItem runs again for the repository.
            Image = Resources.reload.ToBitmap();
            Text = Title + " (checking)";
        }

        /// <summary>
        /// Prepare item text "TITLE (in: N, out: N)" or "TITLE (Synced)"
        /// </summary>
        /// <returns></returns>
        public String ItemText()
        {
            // Error text wins over the counts. Unused format arguments are ignored, e.g. in 3 and
            // out 0 gives "repo (in: 3)", and in 2 and out 5 gives "repo (in: 2, out: 5)".
            String text = "{0} ";
            if (!String.IsNullOrWhiteSpace(_repo.Error))
            {
                return String.Format(text + "({1})", _repo.Title, _repo.Error);
            }

            var in_count = _repo.LastSummary.Incoming;
            var out_count = _repo.LastSummary.Outgoing;
            if (in_count > 0 && out_count == 0)
            {
                text += "(in: {1})";
            }
            else if (in_count == 0 && out_count > 0)
            {
                text += "(out: {2})";
            }
            else if (in_count > 0 && out_count > 0)
            {
                text += "(in: {1}, out: {2})";
            }
            else
            {
                text += "(synced)";
            }

            return String.Format(text, _repo.Title, in_count, out_count);
        }
    }
}
