/*
 * Shows a table that compares original and new member end releases, and builds it all in the
 * constructor. Each member gets four rows: old start, new start, old end and new end. Each row has
 * six cells for Ux, Uy, Uz, Mx, My and Mz. A cell reads as a connectivity type and a spring value,
 * and a cell in a new row that differs from the old row's cell is drawn in blue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    /// <summary>
    /// Lists, for each member, the original and the new release types and spring values.
    /// </summary>
    public partial class MemberReleasesChangesDetailsForm : Form
    {
        public MemberReleasesChangesDetailsForm(string applicationName, Dictionary<int, MemberReleasesChange> releasesChanges)
        {
            InitializeComponent();
            Localization.Localize(this, applicationName);
            LocalizeList();
            SetReleasesChanges(releasesChanges);
        }

        private void SetReleasesChanges(Dictionary<int, MemberReleasesChange> releasesChanges)
        {
            listViewReleases.Items.Clear();
            // A null dictionary leaves the list empty.
            if (releasesChanges == null)
                return;

            foreach (KeyValuePair<int, MemberReleasesChange> releasesChange in releasesChanges)
            {
                MemberReleasesChange change = releasesChange.Value;
                FrameRls original = change.OriginalMemberReleases;
                FrameRls changed = change.NewMemberReleases;
                // A change that lacks either release set is skipped, so that member gets no rows
                // at all.
                if (original == null || changed == null)
                    continue;

                string[] originalStart = LogStartRelease(original);
                string[] newStart = LogStartRelease(changed);
                string[] originalEnd = LogEndRelease(original);
                string[] newEnd = LogEndRelease(changed);

                AddRow(releasesChange.Key, Localization.GetText("albl_OldStartReleaseChange"), originalStart, null);
                // The new rows pass the old values so that AddRow can highlight differences; the
                // old rows pass null and are never coloured.
                AddRow(releasesChange.Key, Localization.GetText("albl_NewStartReleaseChange"), newStart, originalStart);
                AddRow(releasesChange.Key, Localization.GetText("albl_OldEndReleaseChange"), originalEnd, null);
                AddRow(releasesChange.Key, Localization.GetText("albl_NewEndReleaseChange"), newEnd, originalEnd);
            }
        }

        private void AddRow(int memberId, string release, string[] values, string[] originalValues)
        {
            ListViewItem itemList = new ListViewItem(memberId.ToString());
            // If this stayed true, the item's style would override each subitem's ForeColor and
            // the blue highlight would not show.
            itemList.UseItemStyleForSubItems = false;
            itemList.SubItems.Add(release);
            for (int i = 0; i < values.Length; i++)
            {
                ListViewItem.ListViewSubItem subItem = itemList.SubItems.Add(values[i]);
                // Compares the formatted strings, so two values that format identically count as
                // unchanged. Both arrays have six entries, so the index stays in range.
                if (originalValues != null && originalValues[i] != values[i])
                    subItem.ForeColor = Color.Blue;
            }
            listViewReleases.Items.Add(itemList);
        }

        private string[] LogStartRelease(FrameRls memberReleases)
        {
            return new string[] {
                LogRelease(memberReleases.StartTypeUx, memberReleases.StartValueUx),
                LogRelease(memberReleases.StartTypeUy, memberReleases.StartValueUy),
                LogRelease(memberReleases.StartTypeUz, memberReleases.StartValueUz),
                LogRelease(memberReleases.StartTypeMx, memberReleases.StartValueMx),
                LogRelease(memberReleases.StartTypeMy, memberReleases.StartValueMy),
                LogRelease(memberReleases.StartTypeMz, memberReleases.StartValueMz)
            };
        }

        private string[] LogEndRelease(FrameRls memberReleases)
        {
            return new string[] {
                LogRelease(memberReleases.EndTypeUx, memberReleases.EndValueUx),
                LogRelease(memberReleases.EndTypeUy, memberReleases.EndValueUy),
                LogRelease(memberReleases.EndTypeUz, memberReleases.EndValueUz),
                LogRelease(memberReleases.EndTypeMx, memberReleases.EndValueMx),
                LogRelease(memberReleases.EndTypeMy, memberReleases.EndValueMy),
                LogRelease(memberReleases.EndTypeMz, memberReleases.EndValueMz)
            };
        }

        private string LogRelease(Tekla.Structures.Analysis.AnalysisConnectivity.ConnectivityEnum type, double value)
        {
            // A value of 2.5 gives "<type name> ; 2.5", with the invariant culture keeping "." as
            // the decimal separator.
            return type.ToString() + " ; " + value.ToString(CultureInfo.InvariantCulture);
        }

        private void LocalizeList()
        {
            this.listViewReleases.Columns[0].Text = Localization.GetText("albl_ReleaseElement");
            // Only the member and release headers are set here; the six axis headers are not
            // touched.
            this.listViewReleases.Columns[1].Text = Localization.GetText("albl_Release");
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
