/*
 * A dialog that, on load, takes its icon and logo from embedded resources and shows the
 * application name and the version of its own assembly.
 */
using System;
using System.Windows.Forms;
using hgAssist.Properties;

namespace hgAssist
{
    /// <summary>
    /// Shows the logo, the program's name and its version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void About_Load(object sender, EventArgs e)
        {
            Icon = Resources.HgAssistIcon;
            pbLogo.Image = Resources.Logo;
            lName.Text = HgAssist.APPLICATION_NAME;
            // The version comes from the assembly that contains this form.
            lVersion.Text = "Version " + typeof(About).Assembly.GetName().Version;
        }
    }
}
