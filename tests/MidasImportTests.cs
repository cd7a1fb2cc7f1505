/*
 * Tests reading an analysis result file back into the model. Most tests export the example model
 * with the MIDAS plug-in and edit the written file as the analysis program would. They then run
 * the plug-in again with "6", answer its dialogs through AcceptAll, and check the model: profiles,
 * the TS-MIDAS_status user property, loads, bar releases and node supports. The last test checks
 * that a missing or broken file, in either the MIDAS or the ModeSt format, ends in the no-results
 * message with no result dialog.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using Example;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs one at a time with the other plug-in tests, since all share open forms, the console and
    /// the current folder.
    /// </summary>
    [Collection("Plug-in")]
    public class MidasImportTests
    {
        public MidasImportTests() { Settings.Load(); }

        public static Dialogs AcceptAll(Dialogs dialogs, Action<Form> review = null)
        {
            // Any review runs first, while the result form is still as the plug-in filled it,
            // before any selection is made.
            return dialogs.On("AggregatedResultForm", f =>
            {
                if (review != null) review(f);
                foreach (string button in new[] { "buttonProfilesSelectAll", "buttonThicknessSelectAll", "buttonNewsSelectAll", "buttonReleasesSelectAll", "buttonRestraintsSelectAll" })
                    Dialogs.Click(f, button);
                TabControl tabs = (TabControl)f.Controls.Find("tabControl", true)[0];
                // The second tab is present only when loads are managed; with one tab, only the
                // five list buttons are clicked.
                if (tabs.TabPages.Count > 1)
                {
                    tabs.SelectedIndex = 1; // the Loads tab, shown when loads are managed
                    foreach (string button in new[] { "buttonAddMemberLoadsSelectAll", "buttonDeleteMemberLoadsSelectAll", "buttonAddNodalLoadsSelectAll", "buttonDeleteNodalLoadsSelectAll" })
                        Dialogs.Click(f, button);
                }
                // Clicked last, after every list has been selected.
                Dialogs.Click(f, "button1");
            });
        }

        /// <summary>Exports the example model, then edits the file as MIDAS would.</summary>
        private static string ExportAndEdit(Func<string, string> edit)
        {
            string folder = MidasExportTests.NewModel();
            using (MidasExportTests.Answer()) Assert.True(MidasExportTests.Run("TS_MIDAS_PLUGIN", "1"));
            string file = MidasExportTests.ResultFile(folder);
            // The edit receives the whole file text, and its result replaces the file in place.
            File.WriteAllText(file, edit(File.ReadAllText(file)));
            return folder;
        }

        public static Part PartById(int id)
        {
            return (Part)new Model().SelectModelObject(new Identifier(id));
        }

        private static string Status(ModelObject part)
        {
            // Stays empty when the part has no TS-MIDAS_status property.
            string status = string.Empty;
            part.GetUserProperty("TS-MIDAS_status", ref status);
            return status;
        }

        [Fact]
        public void ImportAppliesTheAcceptedChanges()
        {
            // IPE300 becomes IPE360, and the slab thickness 200 becomes 250. A new element 4 of
            // type BEAM from node 5 to node 6 is added before the line starting "\t10001,". Its
            // fourth field, section 1, is the HEA300 section.
            ExportAndEdit(text => text.Replace("IPE300", "IPE360").Replace("YES,\t200,", "YES,\t250,")
                .Replace("\t10001,", "\t4\t,BEAM\t,1\t,1\t,5\t,6\t,0\n\t10001,"));
            // Counted after the export and before the import, so the import must add exactly one
            // beam.
            int partsBefore = new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM).GetSize();
            using (Dialogs dialogs = AcceptAll(MidasExportTests.Answer()))
            {
                Assert.True(MidasExportTests.Run("TS_MIDAS_PLUGIN", "6"));
                // The dialogs must appear in this order and no others.
                Assert.Equal(new[] { "SelectionForm", "ChoiceForm", "AggregatedResultForm", "MessageBoxForm" }, dialogs.Seen);
                Assert.Equal("Operation completed.", dialogs.Messages[0]);
            }
            Assert.Equal("IPE360", PartById(3).Profile.ProfileString);
            // Only the beam's section was renamed, so only part 3 is Modified; column 1 keeps
            // HEA300 and no status.
            Assert.Equal("Modified", Status(PartById(3)));
            Assert.Equal("HEA300", PartById(1).Profile.ProfileString);
            Assert.Equal(string.Empty, Status(PartById(1)));
            Assert.Equal("250", PartById(4).Profile.ProfileString);
            ModelObjectEnumerator beams = new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM);
            Assert.Equal(partsBefore + 1, beams.GetSize());
            Beam inserted = null;
            while (beams.MoveNext()) if (Status((Beam)beams.Current) == "New") inserted = (Beam)beams.Current;
            Assert.Equal("HEA300", inserted.Profile.ProfileString);
            // Nodes 5 (6000, 5000, 4000) and 6 (0, 5000, 4000) are 6000 apart; the 3 is the number
            // of decimals compared.
            Assert.Equal(6000, Distance.PointToPoint(inserted.StartPoint, inserted.EndPoint), 3);
        }

        [Fact]
        public void ImportWithLoadsManagedReplacesAnEditedNodeLoad()
        {
            // This line is the -5000 point load at node 4 from ExampleModel.Fill, now made -8000.
            ExportAndEdit(text => text.Replace("4,\t0,\t0,\t-5000,", "4,\t0,\t0,\t-8000,"));
            using (AcceptAll(MidasExportTests.Answer())) Assert.True(MidasExportTests.Run("TS_MIDAS_PLUGIN", "6"));
            List<string> forces = new List<string>();
            ModelObjectEnumerator points = new Model().GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_POINT);
            // Gathers every point load within 1 of node 4's position. Exactly one must remain, so
            // the edited load replaced the old one instead of being added beside it.
            while (points.MoveNext())
                if (Distance.PointToPoint(((LoadPoint)points.Current).Position, new Point(6000, 0, 4000)) < 1) forces.Add(((LoadPoint)points.Current).P.ToString());
            // The text follows Point.ToString's "(x, y, z)" form.
            Assert.Equal(new[] { "(0, 0, -8000)" }, forces);
        }

        [Fact]
        public void ComparerRules_MissingPartIsDeleted_ChangedReleasesAndRestraintsApplied()
        {
            // Four edits: remove element 1, the column from node 1 to 3; change node 2's supports
            // from 111111 to 111000; clear the beam's start and end releases from 000010 to
            // 000000; add element 7 of section 9.
            ExportAndEdit(text => text
                .Replace("\t1\t,BEAM\t,1\t,1\t,1\t,3\t,0\t; Tekla ID: 1\n", string.Empty)
                .Replace("\t2,\t111111,", "\t2,\t111000,").Replace("NO,\t000010,", "NO,\t000000,").Replace("\t\t\t\t000010,", "\t\t\t\t000000,")
                .Replace("\t10001,", "\t7\t,BEAM\t,1\t,9\t,5\t,6\t,0\n\t10001,")); // an element of a section the file lacks is left out
            List<string> details = new List<string>();
            // Each recorder notes what its dialog lists, then closes it so the result form can go
            // on.
            Action<Form> closeDetails = f => { details.Add(f.GetType().Name + ": " + ListText(f)); Dialogs.Click(f, "buttonClose"); };
            Action<Form> closeIssue = f => { details.Add(f.Controls.Find("labelIssue", true)[0].Text + ": " + ListText(f)); Dialogs.Click(f, "buttonClose"); };
            using (Dialogs dialogs = MidasExportTests.Answer().On("IssueDetailsForm", closeIssue).On("MemberReleasesChangesDetailsForm", closeDetails))
            {
                AcceptAll(dialogs, f =>
                {
                    // Selects the first issue and calls the non-public double-click handler as a
                    // user's double click would. The issue dialog it opens is answered by
                    // closeIssue.
                    ListView issues = (ListView)f.Controls.Find("listViewIssues", true)[0];
                    issues.Items[0].Selected = true;
                    f.GetType().GetMethod("ListViewIssues_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { issues, EventArgs.Empty });
                    // Opens the release changes dialog, recorded second in details.
                    Dialogs.Click(f, "buttonReleaseChangesDetails");
                });
                Assert.True(MidasExportTests.Run("TS_MIDAS_PLUGIN", "6"));
            }
            // The first issue reports part 1, the HEA300 S355 column whose element was removed, as
            // missing.
            Assert.Matches(@"^Missing - 1: 1 .*HEA300.*S355", details[0]);
            Assert.Matches(@"^MemberReleasesChangesDetailsForm: 3 Old start release .*FREE.*New start release (CONNECTED ; 0 ){6}", details[1]);
            // Opening the issue left part 1 selected in the model.
            Assert.Equal(1, Tekla.Structures.Model.UI.ModelObjectSelector.Selected[0].Identifier.ID);

            Assert.Equal("Deleted", Status(PartById(1)));
            Assert.Equal(string.Empty, Status(PartById(2)));
            AnalysisPart beam = new AnalysisPart { AnalysisModelName = ExampleModel.AnalysisModelName, PartID = new Identifier(3) };
            Assert.True(beam.Select());
            // In 000010 the 1 sat at position 4, the component Fill set to FREE. With 000000, both
            // ends come back FIXED.
            Assert.Equal(AnalysisConnectivity.ConnectivityEnum.FIXED, beam.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4]);
            Assert.Equal(AnalysisConnectivity.ConnectivityEnum.FIXED, beam.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4]);
            AnalysisModel analysisModel = new AnalysisModel { AnalysisModelName = ExampleModel.AnalysisModelName };
            analysisModel.Select();
            // Index 1 is the second node Fill inserted, node 2.
            AnalysisNode node2 = (AnalysisNode)analysisModel.AnalysisNodes[1];
            // Traced from 111000: positions 0 to 2 hold 1 and 3 to 5 hold 0, so Support[2] is
            // SUPPORTED_UNSPECIFIED and Support[3] is NO_CONNECTION.
            Assert.Equal(AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED, node2.Support.Support[2]);
            Assert.Equal(AnalysisSupport.SupportEnum.NO_CONNECTION, node2.Support.Support[3]);
        }

        [Fact]
        public void ImportWithoutAReadableResultFileShowsTheNoResultsMessage()
        {
            string folder = MidasExportTests.NewModel();
            using (Dialogs dialogs = MidasExportTests.Answer())
            {
                // The model was not exported beforehand, so no result file exists yet.
                Assert.True(MidasExportTests.Run("TS_MIDAS_PLUGIN", "6"));
                Assert.Equal(new[] { "SelectionForm", "ChoiceForm", "MessageBoxForm" }, dialogs.Seen);
                Assert.Equal(ExpectedText("albl_MsgNoResultsMessage"), dialogs.Messages[0]);
            }
            // Nothing was imported, so the beam has no status.
            Assert.Equal(string.Empty, Status(PartById(3)));

            // a file whose reading breaks off: at a malformed node number, in MIDAS's format and in ModeSt's; cut off before a VALUE section's further lines
            foreach (string[] broken in new[] {
                new[] { "TS_MIDAS_PLUGIN", "\t5, 6000 ,", "\t5x, 6000 ," },
                new[] { "TS_MODEST_PLUGIN", "\t5, 6000 ,", "\t5x, 6000 ," },
                new[] { "TS_MIDAS_PLUGIN", "2,\tDBUSER[\\s\\S]*", "2,\tVALUE,\tIPE300,\tCC,\t1,\t0,\t0,\t0,\t0,\t0,\tYES,\tNO,\tH,\t1,\tEN,\tIPE300\n" } })
            {
                string application = broken[0];
                // MIDAS writes .mgt and ModeSt writes .tsm; every case uses the same model folder.
                string extension = application == "TS_MIDAS_PLUGIN" ? ".mgt" : ".tsm";
                using (MidasExportTests.Answer()) Assert.True(MidasExportTests.Run(application, "1"));
                string file = MidasExportTests.ResultFile(folder, extension);
                // The first two patterns are literal text that puts an x into node 5's number. In
                // the third, [\s\S]* runs to the end of the file, so everything from section 2's
                // DBUSER line onward becomes one VALUE line.
                File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), broken[1], broken[2]));
                // Closes the result form if it ever appears, so the run cannot stall; the
                // assertion then requires that it never did.
                using (Dialogs dialogs = MidasExportTests.Answer().On("AggregatedResultForm", f => f.Close()))
                {
                    Assert.True(MidasExportTests.Run(application, "6"));
                    Assert.DoesNotContain("AggregatedResultForm", dialogs.Seen);
                    Assert.Equal(ExpectedText("albl_MsgNoResultsMessage"), dialogs.Messages[0]);
                }
            }
        }

        private static string ListText(Form form)
        {
            string text = string.Empty;
            // Reads listViewActual when the form has one, and listViewReleases otherwise.
            foreach (Control control in form.Controls.Find("listViewActual", true).Length > 0 ? form.Controls.Find("listViewActual", true) : form.Controls.Find("listViewReleases", true))
                foreach (ListViewItem item in ((ListView)control).Items)
                    foreach (ListViewItem.ListViewSubItem sub in item.SubItems) text += sub.Text + " ";
            return text;
        }

        private static string ExpectedText(string key)
        {
            // Returns the rest of the first line that starts with "key=", untrimmed, or null when
            // no line does.
            foreach (string line in File.ReadAllLines(Path.Combine(Settings.Root, "TS_ANALYSIS_LINK_PLUGIN", "settings", "Localization.txt")))
                if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
            return null;
        }
    }
}
