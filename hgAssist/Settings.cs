/*
 * Edits the common options (hg path, check interval, tooltip interval, exact incoming flag,
 * autostart) and the list of repositories. Common options are written only by Save, while Apply
 * and Delete write repository edits straight to the repository collection. The saved field, the
 * newRepository field and the Apply button's enabled state together record whether the selected
 * repository has unapplied edits. ToggleCancelDeleteRepository turns that state into the UI: while
 * edits are pending, the combo and New are locked and the Delete link becomes Cancel.
 * CheckRepositoryChanges is consulted before switching, adding or closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Models;
using hgAssist.Properties;
using HgCli;


namespace hgAssist
{
    public partial class Settings : Form
    {
        private const string notSavedMessage = "You haven't saved repository settings. Do you want to save them first?";
        private const string notSavedCaption = "Changing repository";
        private const string deleteConfirmationMessage = "Do you really want to delete selected repository?";
        private const string deleteConfirmationCaption = "Delete confirmation";
        private const string linkCancelText = "Cancel";
        private const string linkDeleteText = "Delete";
        private const string newRepositoryName = "NewRepository";
        private const string repoNameInvalidError = "The name of repository is invalid. Allowed characters: a-Z, 0-9 and _ (underscore). No spaces allowed. Please, choose another name.";
        private const string repoNameExistsError = "The name already exists. Please, choose another name.";
        /// <summary>
        /// Matches any character outside digits and word characters. "my repo" matches on the space
        /// and is rejected, while "my_repo2" has no match. An empty name has no match either.
        /// </summary>
        private const string repoNameRegex = @"[^\d\w]";
        private const string wrongPathToHgError = "Please, specify correct path to hg.exe binary";
        private const string saveErrorCaption = "Saving settings";

        /// <summary>
        /// True when the selected repository's fields equal its stored config, or after Apply or
        /// Cancel. False while edits are pending.
        /// </summary>
        private bool saved = true;
        private IRepositoryCollection _repositoryCollection;
        private Config _config;
        private HgAssist _hgAssist;
        /// <summary>
        /// True while the selected combo item is a placeholder added by New that is not yet in the
        /// collection.
        /// </summary>
        private bool newRepository;

        public Settings(IRepositoryCollection repositoryCollection, Config config, HgAssist hgAssist)
        {
            InitializeComponent();
            _repositoryCollection = repositoryCollection;
            _config = config;
            _hgAssist = hgAssist;
            // The combo is still empty here, so the repository fields start disabled until Load
            // fills the list.
            BlockFormIfNoRepository();
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            Icon = Resources.HgAssistIcon;
            cbExactIncomingNumber.Checked = _config.IsExactIncomingNumber();
            spInterval.Value = _config.GetInterval();
            tooltipInterval.Value = _config.GetTooltipInterval();
            pathToHg.Text = _config.GetHgPath();
            InitializeListOfRepositories();

            // Setting the index raises cbRepositories_SelectedIndexChanged. On an empty list the
            // selection stays at -1.
            cbRepositories.SelectedIndex = cbRepositories.Items.Count > 0 ? 0 : -1;
            // With no selection, the name "-1" is looked up, and the fields stay unchanged if no
            // repository has that name.
            UpdateRepositoryConfigFields((cbRepositories.SelectedItem ?? -1).ToString());
            newRepository = false;
            BlockFormIfNoRepository();
            cbAutostart.Checked = hgAssist.Services.AutoStart.IsEnabled;
        }

        private void InitializeListOfRepositories()
        {
            // Combo items are titles, and later code uses the selected title as the key for
            // GetRepository, FindRepository and RemoveRepository.
            foreach (var item in _config.GetAllRepositories())
            {
                cbRepositories.Items.Add(item.Value.Title);
            }
        }

        private void UpdateRepositoryConfigFields(string name)
        {
            var repo = _config.GetRepository(name);
            if (repo != null)
            {
                tbRepositoryPath.Text = repo.Path;
                tbRepositoryTitle.Text = repo.Title;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Settings are written only after the hg path passes SetHgPath, so a bad path throws
            // before anything else is stored and the form stays open. Only that failure is shown
            // as a wrong path; a later one shows its own message and also leaves the form open.
            bool hgPathChecked = false;
            try{
                _hgAssist.SetHgPath(pathToHg.Text);
                hgPathChecked = true;
                _config.SetExactIncomingNumber(cbExactIncomingNumber.Checked);
                _config.SetInterval(Convert.ToInt32(spInterval.Value));
                _config.SetTooltipInterval(Convert.ToInt32(tooltipInterval.Value));
                _config.SetHgPath(pathToHg.Text);

                if (cbAutostart.Checked)
                {
                    hgAssist.Services.AutoStart.enable();
                }
                else
                {
                    hgAssist.Services.AutoStart.disable();
                }

                Close();
            }catch(Exception) when (!hgPathChecked){
                // The padding moves the error icon past the Browse button beside the path box.
                settingsErrorProvider.SetIconPadding(pathToHg, bBrowseHg.Width + 8);
                settingsErrorProvider.SetError(pathToHg, wrongPathToHgError);
            }catch(Exception ex){
                MessageBox.Show(ex.Message, saveErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRepositoryBrowser_Click(object sender, EventArgs e)
        {
            // The dialog opens at the path currently typed.
            repositoryFolderBrowserDialog.SelectedPath = tbRepositoryPath.Text;
            DialogResult result = repositoryFolderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                tbRepositoryPath.Text = repositoryFolderBrowserDialog.SelectedPath;
            }
        }

        private void linkCancelDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's text selects its role. In its Delete role it removes the selected
            // repository after a Yes confirmation. In its Cancel role it skips this block and
            // discards pending edits.
            if (linkDeleteCancel.Text == linkDeleteText)
            {
                if (cbRepositories.SelectedIndex < 0)
                {
                    return;
                }

                DialogResult result = MessageBox.Show(deleteConfirmationMessage,
                    deleteConfirmationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return;
                }
                
                string name = cbRepositories.SelectedItem.ToString();
                // Removed from the collection immediately, not at Save.
                _repositoryCollection.RemoveRepository(name);
            }
            // Clears any title error so it does not stay on the next item shown.
            settingsErrorProvider.SetError(tbRepositoryTitle, "");

            // A placeholder has no stored config, so it is marked saved and its item is removed
            // below instead of being reloaded.
            if (newRepository)
            {
                saved = true;
                ToggleCancelDeleteRepository();
            }

            if (saved)
            {
                cbRepositories.Items.RemoveAt(cbRepositories.SelectedIndex);
                // Selects the last remaining item. If the list is now empty, Count - 1 is -1 and
                // the selection is cleared.
                cbRepositories.SelectedIndex = cbRepositories.Items.Count - 1;
            }
            else
            {
                // Cancel on an existing repository restores its stored title and path. The text
                // changes fire RepositoryConfigChanged before saved is forced to true.
                var config = _config.GetRepository(cbRepositories.SelectedItem.ToString());
                tbRepositoryPath.Text = config.Path;
                tbRepositoryTitle.Text = config.Title;
                saved = true;
                ToggleCancelDeleteRepository();
            }

            // Disables the repository fields if the last item was just removed.
            BlockFormIfNoRepository();
        }

        private void buttonBrowseHg_Click(object sender, EventArgs e)
        {
            hgFileName.ShowDialog();
        }

        private void hgFileName_FileOk(object sender, CancelEventArgs e)
        {
            // Only the text is set here. The path is checked and stored when Save is pressed.
            Activate();
            pathToHg.Text = hgFileName.FileName;
        }

        private void cbRepositories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A Yes to "save first" returns without loading the newly selected repository.
            if (CheckRepositoryChanges() || cbRepositories.SelectedIndex == -1)
            {
                return;
            }
            UpdateRepositoryConfigFields(cbRepositories.SelectedItem.ToString());
            // The loaded fields equal the stored ones, so there is nothing to apply.
            bApplyChanges.Enabled = false;
            cbRepositories.Focus();
        }

        private void newRepository_Click(object sender, EventArgs e)
        {
            if (CheckRepositoryChanges())
            {
                return;
            }
            var name = newRepositoryName;
            saved = false;
            // Picks the first free name. If NewRepository and NewRepository1 exist, the loop tries
            // NewRepository1 and then settles on NewRepository2.
            for(int i=1; _config.GetRepository(name) != null; ){
                name = newRepositoryName + (i++);
            }
            cbRepositories.Items.Add(name);
            cbRepositories.SelectedIndex = cbRepositories.Items.Count - 1;
            // Enables the repository fields when this is the first item in the list.
            BlockFormIfNoRepository();
            // Setting the text fires RepositoryConfigChanged. It finds no stored config for the
            // placeholder, keeps saved false and enables Apply.
            tbRepositoryTitle.Text = name;
            tbRepositoryPath.Text = null;
            newRepository = true;
            ToggleCancelDeleteRepository();
            cbRepositories.Focus();
        }

        private void bApplyChanges_Click(object sender, EventArgs e)
        {
            saved = true;
            var index = cbRepositories.SelectedIndex;
            // For an existing repository, the combo still holds its old title, which locates the
            // stored entry so a rename updates it.
            if (newRepository)
            {
                _repositoryCollection.AddRepository(tbRepositoryTitle.Text, tbRepositoryPath.Text);
            }
            else
            {
                var title = cbRepositories.Items[index].ToString();
                _repositoryCollection.UpdateRepository(_repositoryCollection.FindRepository(title), tbRepositoryTitle.Text, tbRepositoryPath.Text);
            }
            // With saved true this also clears newRepository and disables Apply.
            ToggleCancelDeleteRepository();
            // Replaces the combo text so later lookups by SelectedItem use the new title.
            cbRepositories.Items[index] = tbRepositoryTitle.Text;
        }

        private void RepositoryConfigChanged(object sender, EventArgs e)
        {
            if (cbRepositories.SelectedItem == null)
            {
                return;
            }
            var config = _config.GetRepository(cbRepositories.SelectedItem.ToString());
            // Saved only when both title and path equal the stored values. For a placeholder,
            // which has no stored config, it is always false.
            saved = config != null && config.Title == tbRepositoryTitle.Text  && config.Path == tbRepositoryPath.Text;
            ToggleCancelDeleteRepository();
        }

        void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering Yes keeps the form open so the edits can be applied. Answering No closes
            // the form and drops them.
            e.Cancel = CheckRepositoryChanges();
        }

        private bool CheckRepositoryChanges()
        {
            // An enabled Apply button is the marker of unapplied repository edits.
            if (bApplyChanges.Enabled)
            {
                var result = MessageBox.Show(notSavedMessage, notSavedCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                return result == DialogResult.Yes;
            }
            return false;
        }

        private void ToggleCancelDeleteRepository()
        {
            if (!saved)
            {
                bAddNewRepo.Enabled = cbRepositories.Enabled = false;
                linkDeleteCancel.Text = linkCancelText;
                bApplyChanges.Enabled = true;
                return;
            }

            linkDeleteCancel.Text = linkDeleteText;
            bAddNewRepo.Enabled = cbRepositories.Enabled = true;
            // Chained assignment sets both newRepository and Apply's enabled state to false.
            newRepository = bApplyChanges.Enabled = false;
        }

        private void tbRepositoryTitle_Validating(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidRepositoryName(tbRepositoryTitle.Text, out errorMsg))
            {
                // Cancelling keeps focus in the title box until the name is valid, with the text
                // selected for replacement.
                e.Cancel = true;
                tbRepositoryTitle.Select(0, tbRepositoryTitle.Text.Length);
                settingsErrorProvider.SetError(tbRepositoryTitle, errorMsg);
            }
        }

        public bool ValidRepositoryName(string name, out string errorMsg)
        {
            if (Regex.Match(name, repoNameRegex).Success)
            {
                errorMsg = repoNameInvalidError;
                return false;
            }
            // The currently selected name is exempt, so keeping a repository's own title passes.
            // Renaming "A" to "B" fails when "B" is already stored.
            if (cbRepositories.SelectedItem != null && name != cbRepositories.SelectedItem.ToString()
                && _config.GetRepository(name) != null)
            {
                errorMsg = repoNameExistsError;
                return false;
            }
            errorMsg = "";
            return true;
        }

        private void BlockFormIfNoRepository()
        {
            bool enabled = !(cbRepositories.Items.Count == 0);
            if (!enabled)
            {
                // Clearing the text fires RepositoryConfigChanged, which returns early because
                // nothing is selected.
                tbRepositoryPath.Text = tbRepositoryTitle.Text = "";
            }
            tbRepositoryPath.Enabled = enabled;
            tbRepositoryTitle.Enabled = enabled;
            cbRepositories.Enabled = enabled;
            linkDeleteCancel.Enabled = enabled;
            bRepositoryPath.Enabled = enabled;
        }

        private void tbRepositoryTitle_Validated(object sender, EventArgs e)
        {
            // Removes the error icon once the title passes validation.
            settingsErrorProvider.SetError(tbRepositoryTitle, "");
        }
    }
}
