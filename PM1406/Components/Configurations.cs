/*
 * Lets the user edit the saved list of configuration names and write it back to the application
 * settings. SetParam loads the names from settings and shows the manage panel. The add button
 * swaps in a second panel where a new name is typed; new or cancel swap back. Additions and
 * removals only change the list box until save writes the whole list to settings. Save also
 * switches to the first entry if the current configuration is no longer listed, then has the main
 * form reload its configurations and return to the main view; cancel returns without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PM1406.Forms;

namespace PM1406.Components
{
    public partial class Configurations : XtraUserControl, IView
    {
        public Configurations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list from saved settings.
        /// </summary>
        public void SetParam(object obj)
        {
            configList.Items.Clear();
            configList.Items.AddRange(
                    Properties.Settings.Default.ConfigurationList.Cast<string>().Cast<object>().ToArray());

            // Both panels fill the same area, so their visibility alone decides which one is
            // shown.
            addPanel.Dock = managePanel.Dock = DockStyle.Fill;
            addPanel.Visible = false;
            managePanel.Visible = true;
        }

        private void _CancelButtonClick(object sender, EventArgs e)
        {
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _AddButtonClick(object sender, EventArgs e)
        {
            addPanel.Visible = true;
            managePanel.Visible = false;
            // The handler ignores its arguments, so nulls are passed just to set the new button's
            // state for the current text.
            _NewConfigNameEditValueChanged(null, null);
        }

        private void _RemoveButtonClick(object sender, EventArgs e)
        {
            // Keeps at least one configuration, so the save step can always use item 0; with no
            // entry selected there is nothing to remove.
            if (configList.ItemCount == 1 || configList.SelectedIndex < 0) return;
            configList.Items.RemoveAt(configList.SelectedIndex);
        }

        private void _SaveButtonClick(object sender, EventArgs e)
        {
            var configurations = new System.Collections.Specialized.StringCollection();
            configurations.AddRange(configList.Items.Cast<string>().ToArray());
            Properties.Settings.Default.ConfigurationList = configurations;
            Properties.Settings.Default.Save();
            var sameConfigutationAsCurrentExist = false;
            // Matching ignores case under the current culture, so "lab" counts as the current
            // configuration "Lab".
            foreach (var s in configurations.Cast<string>().Where(str => str.Equals(Properties.Settings.Default.CurrentConfiguration, StringComparison.CurrentCultureIgnoreCase)))
            {
                sameConfigutationAsCurrentExist = true;
            }
            if (!sameConfigutationAsCurrentExist)
            {
                // The remove button never empties the list, so item 0 exists here.
                Program.SET_CONFIGURATION(configurations[0]);
            }
            Program.MAIN_FORM.LoadConfigurations();

            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _CancelAddButtonClick(object sender, EventArgs e)
        {
            addPanel.Visible = false;
            managePanel.Visible = true;
        }

        private void _NewButtonClick(object sender, EventArgs e)
        {
            // The name is added as typed and stays in the list box only, until save writes it to
            // settings.
            configList.Items.Add(newConfigName.Text);
            addPanel.Visible = false;
            managePanel.Visible = true;
        }

        private void _NewConfigNameEditValueChanged(object sender, EventArgs e)
        {
            // An empty name disables the new button, so blank entries can't be added.
            newButton.Enabled = newConfigName.Text.Length > 0;
        }
    }
}
