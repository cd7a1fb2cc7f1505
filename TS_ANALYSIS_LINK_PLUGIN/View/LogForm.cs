using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    /// <summary>
    /// Lists the error messages of an export.
    /// </summary>
    public partial class LogForm : Form
    {
        public LogForm()
        {
            InitializeComponent();
            // No application name here: the texts come from the localization already loaded
            // by the forms shown before the export, in English when there is none.
            this.Text = GetText("albl_ExportErrors", "Export errors");
            this.buttonClose.Text = GetText("albl_Close", "Close");
        }

        /// <summary>
        /// The list must not be null. Old messages are cleared first.
        /// </summary>
        public void SetMessages(List<string> messages)
        {
            listBoxMessages.Items.Clear();
            foreach (string message in messages)
            {
                listBoxMessages.Items.Add(message);
            }
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Localization.GetText returning empty or the key itself means there is no translation, so
        /// the built-in English text is used.
        /// </summary>
        private static string GetText(string key, string defaultText)
        {
            string text = Localization.GetText(key);
            if (String.IsNullOrEmpty(text) || text == key)
                return defaultText;

            return text;
        }
    }
}
