/*
 * Asks the user to pick one of two formats with radio buttons before continuing. Continue accepts
 * only when one is checked and otherwise shows a localized warning. FormClosing cancels every
 * close attempt while neither is checked, so once the dialog returns, callers can read GenSelected
 * or CivilSelected.
 */
using System;
using System.Windows.Forms;

namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    /// <summary>
    ///This form allows the user to select which analyttype to choose with the analysis model.
    /// </summary>
    public partial class SelectionForm : Form
    {
        public SelectionForm(string applicationName)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls it localizes already exist.
            Localization.Localize(this, applicationName);
        }

        public bool GenSelected
        {
            get { return this.radioButtonGen.Checked; }
        }

        public bool CivilSelected
        {
            get { return this.radioButtonCivil.Checked; }
        }

        private void ButtonContinue_Click(object sender, EventArgs e)
        {
            if (!this.radioButtonGen.Checked && !this.radioButtonCivil.Checked )
            {
                string message = Localization.GetText("albl_ChooseFormat");
                MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // On a modal dialog this closes the form, and FormClosing lets it through because
                // a choice is made.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void SelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.radioButtonCivil.Checked && !this.radioButtonGen.Checked)
            {
                // User Selection is on so cancel the closing
                e.Cancel = true;
            }
        }
    }
}
