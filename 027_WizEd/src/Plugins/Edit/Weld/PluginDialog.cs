using System;

using System.Windows.Forms;

using WizEd.Core;
using WizEd.Core.Formats;

namespace WizEd.Plugins.Edit.Weld
{
    public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// Plugin that created this panel; assigned once in the constructor and never replaced.
        /// </summary>
        private WizEd.Plugin myPlugin;

        public PluginDialog(WizEd.Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();
        }

        private void cmdWeld_Click(object sender, EventArgs e)
        {

        }
    }
}
