using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Example;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another; these tests share the console, the
    /// thread culture, the registry copy and DataHandler's static state.
    /// </summary>
    [Collection("Plug-in")]
    public class MidasExportTests
    {
        public MidasExportTests() { Settings.Load(); }

        public static string NewModel(bool useModelMerge = false)
        {
            // Each model gets its own folder named by a GUID, so results of different runs never
            // meet.
            string folder = Path.Combine(Path.GetTempPath(), "ts-link-" + Guid.NewGuid().ToString("N"));
            ExampleModel.Fill(folder, useModelMerge);
            return folder;
        }

        /// <summary>
        /// By default the choices are the GEN format, loads, rigid links and plates ticked, and
        /// offsets off.
        /// </summary>
        public static Dialogs Answer(bool gen = true, bool loads = true, bool rigidLinks = true, bool offsets = false)
        {
            return new Dialogs()
                .On("SelectionForm", f => { Dialogs.Check(f, gen ? "radioButtonGen" : "radioButtonCivil", true); Dialogs.Click(f, "buttonContinue"); })
                .On("ChoiceForm", f => { Dialogs.Check(f, "checkBoxLoads", loads); Dialogs.Check(f, "checkBoxRigidLink", rigidLinks); Dialogs.Check(f, "checkBoxPlates", true); Dialogs.Check(f, "checkBoxOffset", offsets); Dialogs.Click(f, "buttonContinue"); });
        }

        public static bool Run(string application, string task)
        {
            TaskData taskData = new TaskData { Task = task, AnalysisModelName = ExampleModel.AnalysisModelName };
            var plugin = Program.CreatePlugin(application, taskData);
            return plugin.Run(plugin.DefineInput());
        }

        public static string ResultFile(string folder, string extension = ".mgt")
        {
            // For example, folder/Analysis/<name>/<name>.mgt.
            return Path.Combine(folder, "Analysis", ExampleModel.AnalysisModelName, ExampleModel.AnalysisModelName + extension);
        }

        public static AnalysisNode NodeByLabel(int label)
        {
            AnalysisModel analysisModel = new AnalysisModel { AnalysisModelName = ExampleModel.AnalysisModelName };
            analysisModel.Select();
            // This returns null when no node carries the label.
            foreach (AnalysisNode node in analysisModel.AnalysisNodes) if (node.Label.Number == label) return node;
            return null;
        }

        [Fact]
        public void ExportWritesTheModelToMgt()
        {
            string folder = NewModel();
            using (Dialogs dialogs = Answer())
            {
                Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                // Order expected: format dialog, choice dialog, then the completion message box.
                Assert.Equal(new[] { "SelectionForm", "ChoiceForm", "MessageBoxForm" }, dialogs.Seen);
                Assert.Equal("Operation completed.", dialogs.Messages[0]);
                Assert.True(dialogs.Forms[0].IsDisposed && dialogs.Forms[1].IsDisposed); // the format and choice dialogs are released
            }
            // Tabs become single spaces so that the patterns below can use spaces only.
            string text = File.ReadAllText(ResultFile(folder)).Replace("\t", " ");
            Assert.Matches(@"\*NODE\s+1, 0 , 0 , 0 ;[^*]+6, 0 , 5000 , 4000 ;", text);
            Assert.Matches(@"3\s+,BEAM\s+,1\s+,2\s+,3\s+,4\s+,0", text);
            Assert.Matches(@"10001,\s+PLATE,\s+2,\s+1,\s+3,\s+4,\s+5,\s+6", text);
            Assert.Matches(@"1,\s+STEEL,\s+S355,.*EN05\(S\)", text);
            Assert.Matches(@"1,\s+DBUSER,\s+HE300A,", text);
            Assert.Matches(@"\*CONSTRAINT\s+1,\s+111111,", text);
            Assert.Matches(@"3\s+,\s+NO,\s+000010,", text);
            Assert.Matches(@"\*BEAMLOAD\s+3,\s+BEAM,\s+UNILOAD,\s+LZ,", text);
            Assert.Matches(@"\*CONLOAD\s+4,\s+0,\s+0,\s+-5000,", text);
            Assert.Matches(@"\*ELASTICLINK\s+\d+,\s+5,\s+6,\s+RIGID", text);
            Assert.True(File.Exists(Path.Combine(folder, "Analysis", ExampleModel.AnalysisModelName, "TS_MIDAS_PLUGIN.log")));

            // a beam load given from its end backwards: 3000 mm from the start to 4500 mm from the end is written from 1500 to 3000
            foreach (AnalysisDecomposedMemberLoad load in new AnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_MEMBERLOAD, ExampleModel.AnalysisModelName))
            {
                load.StartDistance = 3000;
                load.EndDistance = 4500;
            }
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            // With a 6000 mm member, 1500 mm and 3000 mm give 0.25 and 0.5; the load value -10 is
            // written as -0.01, the same 1/1000 factor seen in the test below.
            Assert.Contains("aDir[1],\t,\t,\t,0.25,\t-0.01,\t0.5,", File.ReadAllText(ResultFile(folder)));
        }

        [Fact]
        public void BeamEndsStandingOffTheirNodesAreWrittenAsOffsetsWhenTicked()
        {
            string folder = NewModel();
            Beam beam = new Beam { Identifier = new Identifier(3) };
            beam.Select();
            // The beam ends move 150 mm inwards from x 0 and x 6000, which gives the offsets +150
            // at the start and -150 at the end along global X.
            beam.StartPoint = new Point(150, 0, 4000);
            beam.EndPoint = new Point(5850, 0, 4000);
            beam.Modify();
            // a beam split into members 7 and 8 by a node in its middle, its ends 150 mm inwards
            AnalysisMember member = ExampleModel.AddBar(7, "IPE300", ExampleModel.AddNode(7, 0, 5000, 0, false), ExampleModel.AddNode(8, 3000, 5000, 0, false), ExampleModel.AddNode(9, 6000, 5000, 0, false));
            Beam split = (Beam)MidasImportTests.PartById(member.FatherObjectID.ID);
            split.StartPoint = new Point(150, 5000, 0);
            split.EndPoint = new Point(5850, 5000, 0);
            split.Modify();
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            // Ends that stand off their nodes give no *OFFSET section unless the offset box is
            // ticked.
            Assert.DoesNotContain("*OFFSET", File.ReadAllText(ResultFile(folder)));
            using (Answer(offsets: true)) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            string text = File.ReadAllText(ResultFile(folder)).Replace("\t", " ");
            Assert.Matches(@"\*OFFSET\s+3, GLOBAL, 150, 0, 0, -150, 0, 0,", text);
            // Only the end of member 8 is checked: the beam ends at x 5850 and node 9 sits at x
            // 6000, so the offset is -150.
            Assert.Matches(@"\n8, GLOBAL, [^\n]*, -150, 0, 0,", text);
        }

        [Fact]
        public void FractionalValuesAreWrittenWithADecimalPointOnACommaCulture()
        {
            string folder = NewModel();
            AnalysisModel analysisModel = new AnalysisModel { AnalysisModelName = ExampleModel.AnalysisModelName };
            analysisModel.Select();
            foreach (AnalysisPart part in analysisModel.AnalysisParts)
            {
                foreach (AnalysisArea area in part.AnalysisAreas) area.Thickness = 200.5;
                // The up direction is tilted 30.5° about global X, so that an angle with a
                // fraction is exported.
                if (part.PartID.ID == 3) part.UpDirection = new Vector(0, Math.Sin(30.5 * Math.PI / 180), Math.Cos(30.5 * Math.PI / 180));
            }
            foreach (AnalysisDecomposedMemberLoad load in new AnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_MEMBERLOAD, ExampleModel.AnalysisModelName))
            {
                load.StartValue = -10.5;
                load.EndValue = -10.5;
            }
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // it-IT writes decimals with a comma; the culture is restored in finally so that later
            // tests do not run with it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            string midas;
            try
            {
                using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                using (Answer()) Assert.True(Run("TS_MODEST_PLUGIN", "1"));
                midas = File.ReadAllText(ResultFile(folder));
                // element 3 given a section of its own dimensions, which the mapping does not name
                File.WriteAllText(ResultFile(folder), midas.Replace("\t3\t,BEAM\t,1\t,2\t", "\t3\t,BEAM\t,1\t,3\t")
                    .Replace("\tIPE300\n", "\tIPE300\n3,\tDBUSER,\tMYH,\tCC,\t1,\t0,\t0,\t0,\t0,\t0,\tYES,\tNO,\tH,\t2,\t300.5,\t150,\t7.1,\t10.7,\t0\n"));
                using (MidasImportTests.AcceptAll(Answer())) Assert.True(Run("TS_MIDAS_PLUGIN", "6"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // The profile string takes the dimensions of the section line written above: 300.5,
            // 7.1 and 10.7, then 150 after the '*'.
            Assert.Equal("HI300.5-7.1-10.7*150", MidasImportTests.PartById(3).Profile.ProfileString);
            // The thickness 200.5 is written with a point even though the culture uses a comma.
            Assert.Contains("YES,\t200.5,\t0,", midas);
            // The load -10.5 is written as -0.0105, a factor of 1/1000.
            Assert.Matches(@"\*BEAMLOAD\s+3,[^\n]*,-?0(\.0+)?,\t-0.0105,\t1,\t-0.0105,", midas);
            string modest = File.ReadAllText(ResultFile(folder, ".tsm"));
            Assert.Contains("\t1,2,200.5\n", modest.Replace("\r\n", "\n"));
            Assert.Matches(@"\t3\t,BEAM\t,1\t,2\t,3\t,4\t,\d+\.5\d*\t; \[3\]", modest);
        }

        [Fact]
        public void WallsAndComplexPlatesGetElementIdsOfTheirOwn()
        {
            string folder = NewModel();
            // a triangular wall under the beam, a member labelled 9999 and a five-sided slab above the frame
            ExampleModel.AddArea(2, AnalysisPart.AnalysisTypeEnum.WALL, NodeByLabel(1), NodeByLabel(2), NodeByLabel(4));
            ExampleModel.AddBar(9999, "IPE300", ExampleModel.AddNode(10, 0, 0, 8000, false), ExampleModel.AddNode(11, 6000, 0, 8000, false));
            ExampleModel.AddArea(3, AnalysisPart.AnalysisTypeEnum.SLAB, NodeByLabel(10), NodeByLabel(11), ExampleModel.AddNode(12, 6000, 5000, 8000, false),
                ExampleModel.AddNode(13, 3000, 7000, 8000, false), ExampleModel.AddNode(14, 0, 5000, 8000, false));
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            string text = File.ReadAllText(ResultFile(folder)).Replace("\t", " ");
            // The wall takes id 10002, the one after plate 10001.
            Assert.Matches(@"10002, +WALL, +2, +1, +1, +2, +4, +0, +2, +1", text);
            string elements = Regex.Match(text, @"\*ELEMENT\n([^*]*)").Groups[1].Value;
            List<string> ids = new List<string>();
            foreach (Match id in Regex.Matches(elements, @"(?m)^ *(\d+)")) ids.Add(id.Groups[1].Value);
            Assert.Equal(11, ids.Count); // 4 members, 2 plates, the five-sided slab's 5 contour beams
            // The ids must be unique, so the member labelled 9999 must not clash with the plate,
            // wall or contour-beam ids.
            Assert.Equal(ids.Count, new HashSet<string>(ids).Count);
        }

        [Fact]
        public void ExportWithMergeKeepsWhatTheAnalysisProgramAdded()
        {
            string folder = NewModel(true);
            string file = ResultFile(folder);
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            // This imitates a load combination added in the analysis program; the next export must
            // keep it.
            File.WriteAllText(file, File.ReadAllText(file).Replace("*ENDDATA", "*LOADCOMB\n   NAME=ULS, GEN, ACTIVE, 0, 0, , 0, 0\n        ST, LIVE, 1.5\n*ENDDATA"));
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            string text = File.ReadAllText(file);
            Assert.StartsWith("; MERGE active", text);
            Assert.Contains("NAME=ULS, GEN", text);
            // One *NODE and one *ENDDATA show that the new data was merged, not appended after the
            // old file.
            Assert.Single(Regex.Matches(text, @"\*NODE"));
            Assert.Single(Regex.Matches(text, @"\*ENDDATA"));

            // the old file cannot be pruned into its backup: the export stops and leaves the old file as it was
            Directory.CreateDirectory(file + "_bkp");
            using (Answer()) Assert.False(Run("TS_MIDAS_PLUGIN", "1"));
            Assert.Equal(text, File.ReadAllText(file));
        }

        [Fact]
        public void RigidLinkToANodeOutsideTheModelIsListedInTheExportErrors()
        {
            string folder = NewModel();
            AnalysisNode outside = new AnalysisNode { Label = new AnalysisLabel(99) };
            // Both ends point to label 99, which no node in the model carries.
            new AnalysisNodeLink { AnalysisModelName = ExampleModel.AnalysisModelName, StartNode = outside, EndNode = outside }.Insert();
            List<string> errors = new List<string>();
            using (Dialogs dialogs = Answer().On("LogForm", f =>
            {
                foreach (object item in ((ListBox)f.Controls.Find("listBoxMessages", true)[0]).Items) errors.Add(item.ToString());
                Dialogs.Click(f, "buttonClose");
            }))
            {
                Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                Assert.Contains("LogForm", dialogs.Seen);
            }
            Assert.Matches(@"^Rigid link \d+ skipped: start node not found\.$", errors[0]);
            Assert.Matches(@"^Rigid link \d+ skipped: end node not found\.$", errors[1]);
            // Only the model's own rigid link is written; the skipped link adds nothing.
            Assert.Single(Regex.Matches(File.ReadAllText(ResultFile(folder)), @"RIGID"));
        }

        [Fact]
        public void MissingMappingFileStopsTheRun()
        {
            string folder = NewModel();
            // This is the registry copy made by Settings; every value changed here is set back in
            // finally, so each case starts from the installed value.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS_MIDAS_PLUGIN", true))
            using (Dialogs dialogs = Answer())
            {
                foreach (string[] missing in new[] {
                    new[] { "MaterialMappingFile", "TS_ANALYSIS_LINK_PLUGIN/settings/NoSuchFile.txt" },
                    new[] { "MaterialMappingFile", "TS_ANALYSIS_LINK_PLUGIN/NoSuchFolder/MaterialMapping.txt" },
                    new[] { "ProfileMappingFile", "TS_ANALYSIS_LINK_PLUGIN/NoSuchFolder/ProfileMapping.txt" } })
                {
                    object mapping = key.GetValue(missing[0]);
                    key.SetValue(missing[0], missing[1]);
                    try
                    {
                        Assert.False(Run("TS_MIDAS_PLUGIN", "1"));
                    }
                    finally
                    {
                        key.SetValue(missing[0], mapping);
                    }
                }
                // One message per case: a missing file and a missing folder both count as a
                // missing material mapping file.
                Assert.Equal(new[] { "Material mapping file not found. Aborting", "Material mapping file not found. Aborting", "Section mapping file not found. Aborting" }, dialogs.Messages);
            }
            // Every run stopped before any result file was written.
            Assert.False(File.Exists(ResultFile(folder)));
        }
    }
}
