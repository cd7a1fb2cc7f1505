/*
 * Fills a two-pane dialog for one comparison issue. The caption shows the localized issue name and
 * a model ID, and each list gets one row per element of its model part. SetIssueInfo drives the
 * work through FillList, which uses LogNode to format positions. Either model part may be null,
 * which leaves its list empty.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    /// <summary>
    /// Shows the elements of the actual (Tekla) and of the external (analysis) model part of an issue, side by side.
    /// </summary>
    public partial class IssueDetailsForm : Form
    {
        public IssueDetailsForm(string applicationName)
        {
            InitializeComponent();
            Localization.Localize(this, applicationName);
            // Indexes columns 0 to 3, so it needs the columns that InitializeComponent has just
            // created.
            LocalizeList(listViewActual);
            LocalizeList(listViewExternal);
        }

        public void SetIssueInfo(AggregatedResultForm.IssueType issueType, ModelPart actualModelPart, ModelPart externalModelPart)
        {
            string issueText = LocalizeIssue(issueType);
            // Falls back to the enum name when the text is empty, as it is for any type other than
            // the three that LocalizeIssue handles.
            if (String.IsNullOrEmpty(issueText))
                issueText = issueType.ToString();

            // Uses the actual part's ID if there is one, otherwise the external part's. With both
            // null, the caption holds the issue name only.
            ModelPart modelPart = actualModelPart ?? externalModelPart;
            if (modelPart != null)
                issueText += " - " + modelPart.ModelID.ToString();

            labelIssue.Text = issueText;

            FillList(listViewActual, actualModelPart);
            FillList(listViewExternal, externalModelPart);
        }

        private void FillList(ListView listView, ModelPart modelPart)
        {
            // Clearing first stops rows from a previous issue staying when the form is filled
            // again.
            listView.Items.Clear();
            if (modelPart == null)
                return;

            foreach (ValueObject.Element element in modelPart.Elements)
            {
                string itemNodes = string.Empty;
                string itemProfile = string.Empty;

                // An element that is neither a Member nor a Plate still gets a row, with empty
                // position and profile cells.
                Member member = element as Member;
                if (member != null)
                {
                    itemNodes = LogNode(member.StartNode) + " ; " + LogNode(member.EndNode);
                    // Only the start section names the profile, and any "(rov)" marker is removed
                    // from it.
                    if (member.StartSection != null && member.StartSection.Name != null)
                        itemProfile = member.StartSection.Name.Replace("(rov)", string.Empty);
                }

                Plate plate = element as Plate;
                if (plate != null)
                {
                    if (plate.Nodes != null)
                    {
                        foreach (Node node in plate.Nodes)
                        {
                            // The separator goes only between nodes, so three nodes give "a ; b ;
                            // c".
                            if (itemNodes.Length > 0)
                                itemNodes += " ; ";
                            itemNodes += LogNode(node);
                        }
                    }
                    // For plates the thickness takes the place of a profile.
                    if (plate.Thickness != null)
                        itemProfile = plate.Thickness.Value.ToString(CultureInfo.InvariantCulture);
                }

                ListViewItem itemList = new ListViewItem(element.ID.ToString());
                itemList.SubItems.Add(itemNodes);
                itemList.SubItems.Add(itemProfile);
                itemList.SubItems.Add(element.Material != null ? element.Material.Name : string.Empty);
                itemList.Tag = element;
                listView.Items.Add(itemList);
            }
        }

        private string LogNode(Node node)
        {
            if (node == null)
                return string.Empty;

            // Node 5 at (0, 1.5, 3) gives "5 (0,1.5,3)"; the invariant culture keeps "." as the
            // decimal point. A null end node gives an empty string, so the row still shows " ; "
            // and the other end.
            return node.ID.ToString() + " (" +
                   node.X.ToString(CultureInfo.InvariantCulture) + "," +
                   node.Y.ToString(CultureInfo.InvariantCulture) + "," +
                   node.Z.ToString(CultureInfo.InvariantCulture) + ")";
        }

        private void LocalizeList(ListView listView)
        {
            listView.Columns[0].Text = Localization.GetText("albl_IssueElement");
            listView.Columns[1].Text = Localization.GetText("albl_IssuePosition");
            listView.Columns[2].Text = Localization.GetText("albl_IssueProfile");
            listView.Columns[3].Text = Localization.GetText("albl_IssueMaterial");
        }

        private string LocalizeIssue(AggregatedResultForm.IssueType type)
        {
            switch (type)
            {
                case AggregatedResultForm.IssueType.INVALID:
                    return Localization.GetText("albl_IssueInvalid");
                case AggregatedResultForm.IssueType.MISSING:
                    return Localization.GetText("albl_IssueMissing");
                case AggregatedResultForm.IssueType.NOT_ALIGNED:
                    return Localization.GetText("albl_IssueNotAlign");
            }
            return string.Empty;
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown modally.
            DialogResult = DialogResult.OK;
        }
    }
}
