/*
 * Shows a choice dialog: the constructor localizes the controls, sets the program label and, in
 * acquisition mode, disables the plate choice, while read-only properties expose the selections.
 * Closing is cancelled until Continue clears blockExit and sets DialogResult to OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;


namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    public partial class ChoiceForm : Form
    {
        public ChoiceForm(string applicationName, bool isAcquisition)
        {
            this.isAcquisition = isAcquisition;

            InitializeComponent();
            Localization.Localize(this, applicationName);
            labelProgram.Text = Handler.ExportFormatHandler.GetApplicationFriendlyName(applicationName);

            // In acquisition mode the plate box cannot be ticked, so PlateChecked stays false.
            if (isAcquisition)
                checkBoxPlates.Enabled = false;
            else
                checkBoxLoads.Text = Localization.GetText("albl_LoadsAndReleases");

            try
            {
                Assembly myAssembly = Assembly.Load("TS_ANALYSIS_LINK_PLUGIN");
                AssemblyName myAssemblyName = myAssembly.GetName();
                // The Tag prefix "v " plus Major.Minor.Build gives, for version 2.1.0, "v 2.1.0";
                // if loading fails the label is emptied.
                this.labelVersion.Text = labelVersion.Tag.ToString() + myAssemblyName.Version.Major.ToString() + "." + myAssemblyName.Version.Minor.ToString() + "." + myAssemblyName.Version.Build.ToString();
            }
            catch { this.labelVersion.Text = string.Empty; }
        }

        public bool LoadChecked => checkBoxLoads.Checked;
        public bool OffsetChecked => checkBoxOffset.Checked;
        public bool RigidLinkChecked => checkBoxRigidLink.Checked;
        public bool NoSectionOffsetChecked 
        { 
            get
            {
                bool ret = false;
                // True only for the neutral choice; the default reference button gives false.
                if (radioButtonNeutral.Checked)
                    ret = true;

                return ret;
            }
        }
        public bool PlateChecked => checkBoxPlates.Checked;

        private void ButtonContinue_Click(object sender, EventArgs e)
        {
            blockExit = false;
            DialogResult = DialogResult.OK;
        }

        private void ChoiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close request until Continue has cleared blockExit.
            if (blockExit)
                e.Cancel = true;
        }
    }
}
